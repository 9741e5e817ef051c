/*
 * Renders a document page view to the screen or a printer: background image, dot grid, drawing
 * objects, selection outlines, guides and page frame. It also converts coordinates between points,
 * screen pixels and zoomed pixels. Paint is the central routine: it builds a world transform from
 * zoom or print settings inside a graphics container and draws the background and objects. It then
 * restores the caller's state and adds the screen-only overlays. PaintToPrinter routes a printed
 * page through Paint into a bitmap at printer resolution. Shared state lives on ItiApp and the
 * document: zoom, screen DPI, stretch and offset values Paint stores before objects draw, and the
 * printable area DrawPageArea caches.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Alrinex.Objects;

namespace Alrinex
{
    internal partial class ItiObjectView : IDisposable
    {
        /// <summary>
        /// Converts a position in points (1/72 inch) to screen pixels at the current zoom: screen
        /// DPI times value over 72 times zoom, rounded. With 96 DPI and zoom 2, X = 72 pt gives
        /// 96*72/72*2 = 192.
        /// </summary>
        public static Point ConvertToPhysicPixel(PointF ptPointUnit)
        {
            Point result = default(Point);
            PointF screenResolution = ItiApp.ScreenResolution;
            result.X = Convert.ToInt32(Math.Round(screenResolution.X * ptPointUnit.X / 72f * ItiApp.MainFrame.Document.m_fZoom));
            result.Y = Convert.ToInt32(Math.Round((double)(ItiApp.ScreenResolution.Y * ptPointUnit.Y / 72f * ItiApp.MainFrame.Document.m_fZoom)));
            return result;
        }
        /// <summary>
        /// Size counterpart of the point conversion above, using the same formula per axis; a 36 x
        /// 18 pt size at 96 DPI and zoom 1 becomes 48 x 24 pixels.
        /// </summary>
        public static Size ConvertToPhysicPixel(SizeF ptPointUnit)
        {
            Size result = default(Size);
            PointF screenResolution = ItiApp.ScreenResolution;
            result.Width = Convert.ToInt32(Math.Round(screenResolution.X * ptPointUnit.Width / 72f * ItiApp.MainFrame.Document.m_fZoom));
            result.Height = Convert.ToInt32(Math.Round((double)(ItiApp.ScreenResolution.Y * ptPointUnit.Height / 72f * ItiApp.MainFrame.Document.m_fZoom)));
            return result;
        }

        /// <summary>
        /// Inverse of ConvertToPhysicPixel: X, Y, width and height are each multiplied by 72 and
        /// divided by screen DPI and zoom, so 192 px at 96 DPI and zoom 2 gives 72 pt. A zoom of 0
        /// yields infinite values.
        /// </summary>
        public static RectangleF ConvertToUnitPoint(Rectangle ptPhysical)
        {
            return new RectangleF(72f * Convert.ToSingle(ptPhysical.Location.X) / ItiApp.ScreenResolution.X / ItiApp.MainFrame.Document.m_fZoom, 72f * Convert.ToSingle(ptPhysical.Location.Y) / ItiApp.ScreenResolution.Y / ItiApp.MainFrame.Document.m_fZoom, 72f * Convert.ToSingle(ptPhysical.Width) / ItiApp.ScreenResolution.X / ItiApp.MainFrame.Document.m_fZoom, 72f * Convert.ToSingle(ptPhysical.Height) / ItiApp.ScreenResolution.Y / ItiApp.MainFrame.Document.m_fZoom);
        }

        /// <summary>
        /// Rectangle form of the points-to-screen-pixels conversion. Position and size are rounded
        /// separately, so the right edge can land one pixel away from a separately converted corner
        /// point.
        /// </summary>
        public static Rectangle ConvertToPhysicPixel(RectangleF rtPointUnit)
        {
            PointF screenResolution = ItiApp.ScreenResolution;
            return new Rectangle(Convert.ToInt32(Math.Round((double)(screenResolution.X * rtPointUnit.Location.X / 72f * ItiApp.MainFrame.Document.m_fZoom))), (int)Math.Round((double)(ItiApp.ScreenResolution.Y * rtPointUnit.Location.Y / 72f * ItiApp.MainFrame.Document.m_fZoom)), (int)Math.Round((double)(ItiApp.ScreenResolution.X * rtPointUnit.Width / 72f * ItiApp.MainFrame.Document.m_fZoom)), (int)Math.Round((double)(ItiApp.ScreenResolution.Y * rtPointUnit.Height / 72f * ItiApp.MainFrame.Document.m_fZoom)));
        }

        /// <summary>
        /// Removes zoom only, with no DPI or 72 factor, mapping zoomed screen pixels to unzoomed
        /// pixels; 300 at zoom 1.5 gives 200.
        /// </summary>
        public static PointF ConvertToLogicPixel(Point ptPhysical)
        {
            PointF result = ptPhysical;
            result.X = Convert.ToSingle(ptPhysical.X) / ItiApp.MainFrame.Document.m_fZoom;
            result.Y = Convert.ToSingle(ptPhysical.Y) / ItiApp.MainFrame.Document.m_fZoom;
            return result;
        }

        /// <summary>
        /// Same division by zoom for each rectangle field. Convert.ToInt32 rounds to nearest with
        /// ties to even, and throws OverflowException when a zoom of 0 makes a value infinite.
        /// </summary>
        public static Rectangle ConvertToLogicPixel(Rectangle ptPhysical)
        {
            Point location = ptPhysical.Location;
            return new Rectangle(Convert.ToInt32(Convert.ToSingle(location.X) / ItiApp.MainFrame.Document.m_fZoom), Convert.ToInt32(Convert.ToSingle(ptPhysical.Location.Y) / ItiApp.MainFrame.Document.m_fZoom), Convert.ToInt32(Convert.ToSingle(ptPhysical.Width) / ItiApp.MainFrame.Document.m_fZoom), Convert.ToInt32(Convert.ToSingle(ptPhysical.Height) / ItiApp.MainFrame.Document.m_fZoom));
        }

        /// <summary>
        /// bprint selects the printer path and bPDF changes the stored stretch values. ptMargin is
        /// used as hundredths of an inch and ptCoordinate as points.
        /// </summary>
        public void Paint(object sender, System.Drawing.Graphics graphics, bool bprint, bool bPDF, PointF ptMargin, PointF ptCoordinate)
        {
            // Without a background image nothing is drawn, not even objects or overlays, because
            // every size below derives from the image.
            if (_document.BackgroundImage == null)
            {
                return;
            }
            float imageScale = 1f;
            // Outer container: the transforms and page unit set from here until the matching
            // EndContainer apply only to background and objects, and the caller's state returns
            // for the outlines and overlays.
            GraphicsContainer transparentContainer = graphics.BeginContainer();
            graphics.ResetTransform();
            if (!ItiDocument.DisplaySystemPixelUnit)
            {
                graphics.PageUnit = GraphicsUnit.Point;
            }
            else
            {
                graphics.PageUnit = GraphicsUnit.Pixel;
            }
            // Printing in pixel units maps one image pixel to its physical size on the device by
            // the ratio of printer DPI to image DPI, e.g. 600 / 300 = 2.
            if (bprint && ItiDocument.DisplaySystemPixelUnit)
            {
                graphics.ScaleTransform(graphics.DpiX / _document.BackgroundImage.HorizontalResolution, graphics.DpiY / _document.BackgroundImage.VerticalResolution, MatrixOrder.Append);
            }
            // On screen only the document zoom is applied. MatrixOrder.Append makes each later
            // transform act after the earlier ones.
            if (!bprint)
            {
                graphics.ScaleTransform(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom, MatrixOrder.Append);
            }
            else
            {
                if (!ItiDocument.DisplaySystemPixelUnit)
                {
                    // Margins are hundredths of an inch and 72/100 turns them into points, so a
                    // margin of 25 shifts by -18 pt before the page coordinate is added.
                    graphics.TranslateTransform(-72 * ptMargin.X / 100f, -72 * ptMargin.Y / 100f, MatrixOrder.Append);
                    graphics.TranslateTransform(ptCoordinate.X, ptCoordinate.Y, MatrixOrder.Append);
                }
                else
                {
                    // Pixel-unit equivalent: margin times device DPI over 100, coordinate times
                    // DPI over 72. At 600 DPI a margin of 25 shifts by -150 px and a 36 pt
                    // coordinate by +300 px.
                    graphics.TranslateTransform((0f - graphics.DpiX) * ptMargin.X / 100f, (0f - graphics.DpiY) * ptMargin.Y / 100f, MatrixOrder.Append);
                    graphics.TranslateTransform(graphics.DpiX * ptCoordinate.X / 72f, graphics.DpiY * ptCoordinate.Y / 72f, MatrixOrder.Append);
                }
                // Without stretch-to-page, output is divided by the print scale; with it, the
                // image is fitted to the paper instead.
                if (!_document.m_bStretchToPage)
                {
                    graphics.ScaleTransform(1f / _document.m_szfPrintScale.Width, 1f / _document.m_szfPrintScale.Height, MatrixOrder.Append);
                }
                else
                {
                    SizeF szfPageSize;
                    // Paper size in hundredths of an inch becomes points or image pixels, with
                    // width and height swapped for landscape.
                    if (_document.m_bPrintPortrait)
                    {
                        if (!ItiDocument.DisplaySystemPixelUnit)
                        {
                            szfPageSize = new SizeF((float)_document.m_PaperSize.Width * 72f / 100f, (float)_document.m_PaperSize.Height * 72f / 100f);
                        }
                        else
                        {
                            szfPageSize = new SizeF((float)_document.m_PaperSize.Width * _document.BackgroundImage.HorizontalResolution / 100f, (float)_document.m_PaperSize.Height * _document.BackgroundImage.VerticalResolution / 100f);
                        }
                    }
                    else if (!ItiDocument.DisplaySystemPixelUnit)
                    {
                        szfPageSize = new SizeF((float)_document.m_PaperSize.Height * 72f / 100f, (float)_document.m_PaperSize.Width * 72f / 100f);
                    }
                    else
                    {
                        szfPageSize = new SizeF((float)_document.m_PaperSize.Height * _document.BackgroundImage.HorizontalResolution / 100f, (float)_document.m_PaperSize.Width * _document.BackgroundImage.VerticalResolution / 100f);
                    }
                    Bitmap backgroundImage = _document.BackgroundImage;
                    SizeF szfImageSize;
                    // Image size in the same unit as the page: points from pixel count and image
                    // DPI, or raw pixels.
                    if (!ItiDocument.DisplaySystemPixelUnit)
                    {
                        szfImageSize = new SizeF(72f * (float)backgroundImage.Width / backgroundImage.HorizontalResolution, 72f * (float)backgroundImage.Height / backgroundImage.VerticalResolution);
                    }
                    else
                    {
                        szfImageSize = backgroundImage.Size;
                    }
                    // With a locked ratio one factor serves both axes, taken from the limiting
                    // axis. Example: 850 x 1100 paper is 612 x 792 pt and a 2400 x 3000 image at
                    // 300 DPI is 576 x 720 pt. 792/612 ≈ 1.294 exceeds 720/576 = 1.25, so the
                    // factor is 612/576 = 1.0625.
                    if (_document.SetLockRate)
                    {
                        if (szfPageSize.Height / szfPageSize.Width > szfImageSize.Height / szfImageSize.Width)
                        {
                            imageScale = szfPageSize.Width / szfImageSize.Width;
                            graphics.ScaleTransform(imageScale, imageScale, MatrixOrder.Append);
                        }
                        else
                        {
                            imageScale = szfPageSize.Height / szfImageSize.Height;
                            graphics.ScaleTransform(imageScale, imageScale, MatrixOrder.Append);
                        }
                    }
                    else
                    {
                        // Unlocked, each axis is stretched on its own, so the image can change its
                        // proportions.
                        graphics.ScaleTransform(szfPageSize.Width / szfImageSize.Width, szfPageSize.Height / szfImageSize.Height, MatrixOrder.Append);
                    }
                }
            }
            // The background always appears on screen, and on paper only when background printing
            // is enabled.
            if (!bprint || _document.m_bPrintBackImage)
            {
                DrawBackImage(sender, graphics, bprint, bPDF);
            }
            // The page and printable-area frame is a screen aid and is not printed.
            if (!bprint)
            {
                DrawPageArea(graphics);
            }
            // Grid extents in screen pixels at the current zoom. In point mode both scale by zoom
            // times screen DPI over image DPI, with one extra pixel. Example: a 1000 px image at
            // 300 DPI, 96 DPI screen, zoom 1 gives 96*1001/300 ≈ 320; a grid step of 10 gives
            // 96*11/300 = 3.52, rounded to 4.
            Size s_imageui_nogapsize = new Size(0, 0);
            SizeF s_gridsize = new SizeF(0f, 0f);
            if (!ItiDocument.DisplaySystemPixelUnit)
            {
                // Interactive runs take zoom from the main frame's document and check each piece
                // for null first. Command-line runs read ItiApp.itiDoc without those checks.
                if (!ItiApp.IsProcessCommandLine)
                {
                    if (ItiApp.MainFrame != null && _document != null && _document.m_ptGridSize != null && _document.BackgroundImage != null)
                    {
                        s_imageui_nogapsize = new Size(Convert.ToInt32((float)ItiApp.MainFrame.Document.m_fZoom * ItiApp.ScreenResolution.X * (float)(_document.BackgroundImage.Width + 1) / _document.BackgroundImage.HorizontalResolution), Convert.ToInt32((float)ItiApp.MainFrame.Document.m_fZoom * ItiApp.ScreenResolution.Y * (float)(_document.BackgroundImage.Height + 1) / _document.BackgroundImage.VerticalResolution));
                        s_gridsize = new Size(Convert.ToInt32((float)ItiApp.MainFrame.Document.m_fZoom * ItiApp.ScreenResolution.X * ((float)_document.m_ptGridSize.Width + 1f) / _document.BackgroundImage.HorizontalResolution), Convert.ToInt32((float)ItiApp.MainFrame.Document.m_fZoom * ItiApp.ScreenResolution.Y * ((float)_document.m_ptGridSize.Height + 1f) / _document.BackgroundImage.VerticalResolution));
                    }
                }
                else
                {
                    s_imageui_nogapsize = new Size(Convert.ToInt32((float)ItiApp.itiDoc.m_fZoom * ItiApp.ScreenResolution.X * (float)(_document.BackgroundImage.Width + 1) / _document.BackgroundImage.HorizontalResolution), Convert.ToInt32((float)ItiApp.itiDoc.m_fZoom * ItiApp.ScreenResolution.Y * (float)(_document.BackgroundImage.Height + 1) / _document.BackgroundImage.VerticalResolution));
                    s_gridsize = new Size(Convert.ToInt32((float)ItiApp.itiDoc.m_fZoom * ItiApp.ScreenResolution.X * ((float)_document.m_ptGridSize.Width + 1f) / _document.BackgroundImage.HorizontalResolution), Convert.ToInt32((float)ItiApp.itiDoc.m_fZoom * ItiApp.ScreenResolution.Y * ((float)_document.m_ptGridSize.Height + 1f) / _document.BackgroundImage.VerticalResolution));
                }
            }
            else if (!ItiApp.IsProcessCommandLine)
            {
                if (ItiApp.MainFrame != null && _document != null && _document.m_ptGridSize != null && _document.BackgroundImage != null)
                {
                    // In pixel mode extents are image pixels times zoom with no extra pixel: 1000
                    // px at zoom 1.5 gives 1500, and a grid step of 10 gives 15.
                    s_imageui_nogapsize = new Size(Convert.ToInt32((float)_document.BackgroundImage.Width * ItiApp.MainFrame.Document.m_fZoom), Convert.ToInt32((float)_document.BackgroundImage.Height * ItiApp.MainFrame.Document.m_fZoom));
                    s_gridsize = new SizeF(ItiApp.MainFrame.Document.m_fZoom * (float)_document.m_ptGridSize.Width, ItiApp.MainFrame.Document.m_fZoom * (float)_document.m_ptGridSize.Height);
                }
            }
            else
            {
                s_imageui_nogapsize = new Size(Convert.ToInt32((float)_document.BackgroundImage.Width * ItiApp.itiDoc.m_fZoom), Convert.ToInt32((float)_document.BackgroundImage.Height * ItiApp.itiDoc.m_fZoom));
                s_gridsize = new SizeF(ItiApp.itiDoc.m_fZoom * (float)_document.m_ptGridSize.Width, ItiApp.itiDoc.m_fZoom * (float)_document.m_ptGridSize.Height);
            }
            // A zero step, left over when the guards above skip or the grid size is 0, becomes 1
            // so the dot loops advance and end.
            s_gridsize = new SizeF((s_gridsize.Width == 0f) ? 1f : s_gridsize.Width, (s_gridsize.Height == 0f) ? 1f : s_gridsize.Height);
            // Grid under objects: drawn on screen before the objects when the grid is on and not
            // set to lie on top.
            if (!bprint && _document.m_bIsGridOn && !_document.m_bIsGridOnTopOfObject)
            {
                GraphicsContainer transparentContainer2 = graphics.BeginContainer();
                graphics.ResetTransform();
                graphics.ScaleTransform(1f / ItiApp.MainFrame.Document.m_fZoom, 1f / ItiApp.MainFrame.Document.m_fZoom);
                IntPtr hdc = graphics.GetHdc();
                // Packs the grid color into the Win32 COLORREF layout 0x00BBGGRR; R 255, G 128, B
                // 0 gives 32768 + 255 = 33023.
                int colorref = 65536 * _document.m_colorGrid.B + 256 * _document.m_colorGrid.G + _document.m_colorGrid.R;
                // One dot per grid intersection, set pixel by pixel through the device context
                // from the top-left corner up to the image extent.
                for (float i = 0f; i < (float)s_imageui_nogapsize.Width; i += s_gridsize.Width)
                {
                    for (float j = 0f; j < (float)s_imageui_nogapsize.Height; j += s_gridsize.Height)
                    {
                        Win32.GDI.SetPixel(hdc, Convert.ToInt32(i), Convert.ToInt32(j), colorref);
                    }
                }
                // The HDC must be released before GDI+ drawing on this Graphics resumes.
                graphics.ReleaseHdc(hdc);
                graphics.EndContainer(transparentContainer2);
            }
            // The background's DPI is stored on ItiApp before any object Draw call runs.
            ItiApp.fSolutionX = _document.BackgroundImage.HorizontalResolution;
            ItiApp.fSolutionY = _document.BackgroundImage.VerticalResolution;
            // Recomputes the same page-to-image fit as the print transform above, without touching
            // the graphics, and stores it as fStrechX/Y. In the earlier example both become
            // 1.0625.
            if (_document.m_bStretchToPage)
            {
                SizeF szfPageSize2;
                if (_document.m_bPrintPortrait)
                {
                    if (!ItiDocument.DisplaySystemPixelUnit)
                    {
                        szfPageSize2 = new SizeF((float)_document.m_PaperSize.Width * 72f / 100f, (float)_document.m_PaperSize.Height * 72f / 100f);
                    }
                    else
                    {
                        szfPageSize2 = new SizeF((float)_document.m_PaperSize.Width * _document.BackgroundImage.HorizontalResolution / 100f, (float)_document.m_PaperSize.Height * _document.BackgroundImage.VerticalResolution / 100f);
                    }
                }
                else if (!ItiDocument.DisplaySystemPixelUnit)
                {
                    szfPageSize2 = new SizeF((float)_document.m_PaperSize.Height * 72f / 100f, (float)_document.m_PaperSize.Width * 72f / 100f);
                }
                else
                {
                    szfPageSize2 = new SizeF((float)_document.m_PaperSize.Height * _document.BackgroundImage.HorizontalResolution / 100f, (float)_document.m_PaperSize.Width * _document.BackgroundImage.VerticalResolution / 100f);
                }
                Bitmap backgroundImage = _document.BackgroundImage;
                SizeF szfImageSize2;
                if (!ItiDocument.DisplaySystemPixelUnit)
                {
                    szfImageSize2 = new SizeF(72f * (float)backgroundImage.Width / backgroundImage.HorizontalResolution, 72f * (float)backgroundImage.Height / backgroundImage.VerticalResolution);
                }
                else
                {
                    szfImageSize2 = backgroundImage.Size;
                }
                if (_document.SetLockRate)
                {
                    if (szfPageSize2.Height / szfPageSize2.Width > szfImageSize2.Height / szfImageSize2.Width)
                    {
                        ItiApp.fStrechX = szfPageSize2.Width / szfImageSize2.Width;
                        ItiApp.fStrechY = ItiApp.fStrechX;
                    }
                    else
                    {
                        ItiApp.fStrechY = szfPageSize2.Height / szfImageSize2.Height;
                        ItiApp.fStrechX = ItiApp.fStrechY;
                    }
                }
                else
                {
                    ItiApp.fStrechX = szfPageSize2.Width / szfImageSize2.Width;
                    ItiApp.fStrechY = szfPageSize2.Height / szfImageSize2.Height;
                }
            }
            else if (!_document.m_bPrintBackImage && !bPDF)
            {
                // Without stretch the stored value is the print scale itself when neither the
                // background nor PDF output applies. Otherwise it is the reciprocal, matching the
                // 1/scale transform used for printing.
                ItiApp.fStrechX = _document.m_szfPrintScale.Width;
                ItiApp.fStrechY = _document.m_szfPrintScale.Height;
            }
            else
            {
                ItiApp.fStrechX = 1f / _document.m_szfPrintScale.Width;
                ItiApp.fStrechY = 1f / _document.m_szfPrintScale.Height;
            }
            // Page offset in image pixels: coordinate inches minus margin inches, times image DPI.
            // 36 pt with a margin of 25 at 300 DPI gives 300*(0.5-0.25) = 75.
            ItiApp.fCrdX = _document.BackgroundImage.HorizontalResolution * (ptCoordinate.X / 72f - ptMargin.X / 100f);
            ItiApp.fCrdY = _document.BackgroundImage.VerticalResolution * (ptCoordinate.Y / 72f - ptMargin.Y / 100f);
            // Objects draw in list order, so later ones cover earlier ones; preview objects are
            // skipped here and in every pass below.
            foreach (ItiDrawObject item in _document.m_listObjects)
            {
                if (!item.SetPreview)
                {
                    item.Draw(sender, graphics, bprint, bPDF);
                }
            }
            // While copied objects exist, the selected objects are drawn a second time, last, so
            // they appear above everything else.
            if (m_listCopiedObj.Count > 0)
            {
                foreach (ItiDrawObject item2 in _selected_objects)
                {
                    if (!item2.SetPreview)
                    {
                        item2.Draw(sender, graphics, bprint, bPDF);
                    }
                }
            }
            // Restores the caller's transform and page unit. Everything below works in the
            // caller's coordinates, which is why guides and the editing overlay apply zoom
            // themselves.
            graphics.EndContainer(transparentContainer);
            // Printing stops here: outlines, guides, the editing overlay and the top grid are
            // screen-only.
            if (bprint)
            {
                return;
            }
            // While copies exist, both the copies and the selection are outlined; in this method
            // copied objects appear only as outlines.
            if (m_listCopiedObj.Count > 0)
            {
                foreach (ItiDrawObject item3 in m_listCopiedObj)
                {
                    if (!item3.SetPreview)
                    {
                        item3.DrawOutline(sender, graphics);
                    }
                }
                foreach (ItiDrawObject item4 in _selected_objects)
                {
                    if (!item4.SetPreview)
                    {
                        item4.DrawOutline(sender, graphics);
                    }
                }
            }
            else
            {
                foreach (ItiDrawObject item5 in _selected_objects)
                {
                    // A label table in editing state gets no outline. A selected group member also
                    // outlines its parent, so a parent can be outlined once per selected member.
                    if (!item5.SetPreview && (!(item5 is ItiLabelTable) || (item5 as ItiLabelTable).State != ItiLabelTable.ItiLabelTableState.EDITING))
                    {
                        item5.DrawOutline(sender, graphics);
                        if (item5.m_bIsGroupMember && item5.m_itiGroupParent != null)
                        {
                            item5.m_itiGroupParent.DrawOutline(sender, graphics);
                        }
                    }
                }
            }
            if (_document.m_bIsGuideOn)
            {
                DrawGuideLine(sender, graphics);
            }
            // Overlay for a table forced into cell editing. An index of -1 on either axis returns
            // the table to NORMAL and draws nothing.
            if (ItiApp.MainFrame.ForcedEdit_LabelTable != null && ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
            {
                ItiLabelTable forcedEdit_LabelTable = ItiApp.MainFrame.ForcedEdit_LabelTable;
                if (forcedEdit_LabelTable.ForcedRowIdx == -1 || forcedEdit_LabelTable.ForcedColIdx == -1)
                {
                    forcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                }
                else
                {
                    // The overlay needs the PictureBox client area; any other sender returns here,
                    // which also skips the on-top grid further down.
                    if (!(sender is PictureBox))
                    {
                        return;
                    }
                    PictureBox pictureBox = sender as PictureBox;
                    RectangleF rectangleF = forcedEdit_LabelTable.Region;
                    // The table region is scaled by zoom and split into equal cells. Example: 200
                    // x 100 at zoom 1.5 becomes 300 x 150; with 3 columns and 5 rows cells are 100
                    // x 30, and column 1, row 2 starts at left+100, top+60.
                    RectangleF zoomedRegion = new RectangleF(rectangleF.Left * ItiApp.MainFrame.Document.m_fZoom, forcedEdit_LabelTable.Region.Top * ItiApp.MainFrame.Document.m_fZoom, forcedEdit_LabelTable.Region.Width * ItiApp.MainFrame.Document.m_fZoom, forcedEdit_LabelTable.Region.Height * ItiApp.MainFrame.Document.m_fZoom);
                    SizeF cellSize = new SizeF(zoomedRegion.Width / (float)forcedEdit_LabelTable.m_nNumColumns, zoomedRegion.Height / (float)forcedEdit_LabelTable.m_nNumRows);
                    RectangleF forcedCellRegion = new RectangleF(zoomedRegion.Left + cellSize.Width * (float)forcedEdit_LabelTable.ForcedColIdx, zoomedRegion.Top + cellSize.Height * (float)forcedEdit_LabelTable.ForcedRowIdx, cellSize.Width, cellSize.Height);
                    // Half-transparent gray strips (alpha 100) above, below, left and right of the
                    // cell dim the rest of the view.
                    SolidBrush brush = new SolidBrush(Color.FromArgb(100, Color.DarkGray.R, Color.DarkGray.G, Color.DarkGray.B));
                    graphics.FillRectangle(brush, new RectangleF(0f, 0f, pictureBox.ClientRectangle.Width, forcedCellRegion.Top));
                    graphics.FillRectangle(brush, new RectangleF(0f, forcedCellRegion.Bottom, pictureBox.ClientRectangle.Width, pictureBox.ClientRectangle.Bottom - forcedCellRegion.Bottom));
                    graphics.FillRectangle(brush, new RectangleF(0f, forcedCellRegion.Top, forcedCellRegion.Left, forcedCellRegion.Height));
                    graphics.FillRectangle(brush, new RectangleF(forcedCellRegion.Right, forcedCellRegion.Top, pictureBox.ClientRectangle.Width - forcedCellRegion.Width, forcedCellRegion.Height));
                    // The cell gets a faint yellow tint (alpha 20) and a 2-unit red frame; the
                    // brushes and pen are disposed once drawing ends.
                    SolidBrush editingBackgroundBrush = new SolidBrush(Color.FromArgb(20, Color.Yellow.R, Color.Yellow.G, Color.Yellow.B));
                    Pen outlinePen = new Pen(Color.Red, 2f);
                    graphics.FillRectangle(editingBackgroundBrush, forcedCellRegion);
                    graphics.DrawRectangle(outlinePen, forcedCellRegion.X, forcedCellRegion.Y, forcedCellRegion.Width, forcedCellRegion.Height);
                    brush.Dispose();
                    editingBackgroundBrush.Dispose();
                    outlinePen.Dispose();
                }
            }
            // Grid on top: the same dot pattern drawn last, over objects and overlays, with no
            // container or transform change unlike the earlier pass.
            if (!bprint && _document.m_bIsGridOn && _document.m_bIsGridOnTopOfObject)
            {
                IntPtr hdc = graphics.GetHdc();
                int colorref2 = 65536 * _document.m_colorGrid.B + 256 * _document.m_colorGrid.G + _document.m_colorGrid.R;
                for (float k = 0f; k < (float)s_imageui_nogapsize.Width; k += s_gridsize.Width)
                {
                    for (float l = 0f; l < (float)s_imageui_nogapsize.Height; l += s_gridsize.Height)
                    {
                        Win32.GDI.SetPixel(hdc, Convert.ToInt32(k), Convert.ToInt32(l), colorref2);
                    }
                }
                graphics.ReleaseHdc(hdc);
            }
        }
        /// <summary>
        /// 印刷：ページをプリンターの解像度の画像に描いてから貼る（Mono の PostScript 出力では
        /// DrawString の文字だけ 1/72 インチ単位になり、線や画像とずれるため）
        /// </summary>
        public void PaintToPrinter(object sender, PrintPageEventArgs e, PointF ptCoordinate)
        {
            // Page bounds in hundredths of an inch become bitmap pixels at printer DPI; 850 x 1100
            // at 600 DPI gives 5100 x 6600. DpiX serves both axes.
            float fDpi = e.Graphics.DpiX;
            Rectangle rtPage = e.PageBounds;
            using (Bitmap bmp = new Bitmap((int)(rtPage.Width * fDpi / 100f), (int)(rtPage.Height * fDpi / 100f)))
            {
                // The bitmap's resolution becomes the DPI of the Graphics made from it, which
                // Paint reads in pixel mode for its scale and offsets.
                bmp.SetResolution(fDpi, fDpi);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // White fill, since a new bitmap starts transparent.
                    g.Clear(Color.White);
                    // Paint runs in print mode with bPDF set and the printer's hard margins as the
                    // margin.
                    Paint(sender, g, true, true, new PointF(e.PageSettings.HardMarginX, e.PageSettings.HardMarginY), ptCoordinate);
                }
                // Drawing into PageBounds scales the high-resolution bitmap back to page size.
                e.Graphics.DrawImage(bmp, rtPage);
            }
        }
        /// <summary>
        /// Draws the screen page frame: a solid red rectangle for the paper at print scale and a
        /// dashed one for the printable area. The printable area is read from printer settings once
        /// and then cached.
        /// </summary>
        private void DrawPageArea(System.Drawing.Graphics graphics)
        {
            if (_document.BackgroundImage == null)
            {
                return;
            }
            SizeF szfPageSize;
            if (_document.m_bPrintPortrait)
            {
                if (!ItiDocument.DisplaySystemPixelUnit)
                {
                    szfPageSize = new SizeF((float)_document.m_PaperSize.Width * 72f / 100f, (float)_document.m_PaperSize.Height * 72f / 100f);
                }
                else
                {
                    szfPageSize = new SizeF((float)_document.m_PaperSize.Width * _document.BackgroundImage.HorizontalResolution / 100f, (float)_document.m_PaperSize.Height * _document.BackgroundImage.VerticalResolution / 100f);
                }
            }
            else if (!ItiDocument.DisplaySystemPixelUnit)
            {
                szfPageSize = new SizeF((float)_document.m_PaperSize.Height * 72f / 100f, (float)_document.m_PaperSize.Width * 72f / 100f);
            }
            else
            {
                szfPageSize = new SizeF((float)_document.m_PaperSize.Height * _document.BackgroundImage.HorizontalResolution / 100f, (float)_document.m_PaperSize.Width * _document.BackgroundImage.VerticalResolution / 100f);
            }
            // The cache fills on the first pass that finds a printer. With no printer installed
            // the area is emptied, nothing is drawn, and the flag stays false so the next paint
            // tries again.
            if (!bIsGot_print_area_info)
            {
                if (PrinterSettings.InstalledPrinters.Count < 1)
                {
                    rtfRealPrintArea = default(RectangleF);
                    return;
                }
                // The configured printer must match an installed name exactly.
                bool bPrinterExist = false;
                foreach (string item in PrinterSettings.InstalledPrinters)
                {
                    if (ItiApp.MainFrame.Document.m_strPrinterName == item)
                    {
                        bPrinterExist = true;
                        break;
                    }
                }
                PrintDocument printDocument = ItiApp.MainFrame.printDocument;
                // If the configured printer is missing, a fresh PrintDocument for the default
                // printer supplies the paper size. That size overwrites the document's, so the
                // page size is recomputed.
                if (!bPrinterExist)
                {
                    printDocument = new PrintDocument();
                    _document.m_PaperSize = printDocument.DefaultPageSettings.PaperSize;
                    printDocument.DefaultPageSettings.Landscape = !_document.m_bPrintPortrait;
                    if (_document.m_bPrintPortrait)
                    {
                        if (!ItiDocument.DisplaySystemPixelUnit)
                        {
                            szfPageSize = new SizeF((float)_document.m_PaperSize.Width * 72f / 100f, (float)_document.m_PaperSize.Height * 72f / 100f);
                        }
                        else
                        {
                            szfPageSize = new SizeF((float)_document.m_PaperSize.Width * _document.BackgroundImage.HorizontalResolution / 100f, (float)_document.m_PaperSize.Height * _document.BackgroundImage.VerticalResolution / 100f);
                        }
                    }
                    else if (!ItiDocument.DisplaySystemPixelUnit)
                    {
                        szfPageSize = new SizeF((float)_document.m_PaperSize.Height * 72f / 100f, (float)_document.m_PaperSize.Width * 72f / 100f);
                    }
                    else
                    {
                        szfPageSize = new SizeF((float)_document.m_PaperSize.Height * _document.BackgroundImage.HorizontalResolution / 100f, (float)_document.m_PaperSize.Width * _document.BackgroundImage.VerticalResolution / 100f);
                    }
                }
                else
                {
                    // Otherwise the main frame's print document is pointed at the configured
                    // printer.
                    printDocument.PrinterSettings.PrinterName = ItiApp.MainFrame.Document.m_strPrinterName;
                }
                RectangleF rectangleF = default(RectangleF);
                // For landscape the printable width and height are swapped while left and top are
                // kept.
                if (printDocument.DefaultPageSettings.Landscape)
                {
                    rectangleF = printDocument.DefaultPageSettings.PrintableArea;
                    rectangleF = new RectangleF(rectangleF.Left, rectangleF.Top, rectangleF.Height, rectangleF.Width);
                }
                else
                {
                    rectangleF = printDocument.DefaultPageSettings.PrintableArea;
                }
                float unitScale = 0f;
                // Hundredths of an inch become points (factor 0.72) or image pixels (DPI/100, e.g.
                // 3 at 300 DPI).
                unitScale = ((!ItiDocument.DisplaySystemPixelUnit) ? 72f / 100f : (_document.BackgroundImage.HorizontalResolution / 100f));
                rtfRealPrintArea = new RectangleF(rectangleF.Left * unitScale, rectangleF.Top * unitScale, rectangleF.Width * unitScale, rectangleF.Height * unitScale);
                bIsGot_print_area_info = true;
            }
            SizeF szfPageSize2 = new SizeF(szfPageSize);
            GraphicsContainer transparentContainer = graphics.BeginContainer();
            graphics.ResetTransform();
            // The reset drops zoom, and this 1/zoom scale cancels the zoom multiplied into the
            // sizes below. The frames therefore end at page size times print scale in page units.
            graphics.ScaleTransform(1f / _document.m_fZoom, 1f / _document.m_fZoom, MatrixOrder.Append);
            szfPageSize2 = new SizeF(szfPageSize2.Width * _document.m_szfPrintScale.Width, szfPageSize2.Height * _document.m_szfPrintScale.Height);
            // Per-axis factor equal to zoom times print scale, so the printable area stays in
            // proportion to the page frame; zoom 2 with print scale 0.5 gives 1.
            float scaleX = _document.m_fZoom * szfPageSize2.Width / szfPageSize.Width;
            float scaleY = _document.m_fZoom * szfPageSize2.Height / szfPageSize.Height;
            Pen pen = new Pen(Color.Red);
            pen.DashStyle = DashStyle.Dash;
            szfPageSize2 = new SizeF(_document.m_fZoom * szfPageSize2.Width, _document.m_fZoom * szfPageSize2.Height);
            // A stock solid pen draws the paper edge and the dashed pen draws the printable area.
            graphics.DrawRectangle(Pens.Red, 0f, 0f, szfPageSize2.Width, szfPageSize2.Height);
            graphics.DrawRectangle(pen, rtfRealPrintArea.Left * scaleX, rtfRealPrintArea.Top * scaleY, rtfRealPrintArea.Width * scaleX, rtfRealPrintArea.Height * scaleY);
            pen.Dispose();
            graphics.EndContainer(transparentContainer);
        }

        /// <summary>
        /// Guide positions are stored in points or image pixels. Each is converted to screen pixels
        /// with zoom and drawn across the whole image.
        /// </summary>
        private void DrawGuideLine(object sender, System.Drawing.Graphics graphics)
        {
            Size backgroundImageSize;
            // Image extent in the same unit as the guides, so each line spans exactly the image.
            if (!ItiDocument.DisplaySystemPixelUnit)
            {
                backgroundImageSize = new Size(Convert.ToInt32(72f * (float)_document.BackgroundImage.Width / _document.BackgroundImage.HorizontalResolution), Convert.ToInt32(72f * (float)_document.BackgroundImage.Height / _document.BackgroundImage.VerticalResolution));
            }
            else
            {
                backgroundImageSize = _document.BackgroundImage.Size;
            }
            Pen normalVLineEffectPen = Pens.Red;
            Pen normalHLineEffectPen = Pens.Blue;
            SizeF screenRatio;
            // Guide-to-screen factor: in point mode screen DPI over 72 times zoom (96 DPI at zoom
            // 1.5 gives 2); in pixel mode zoom alone.
            if (!ItiDocument.DisplaySystemPixelUnit)
            {
                PointF screenResolution = ItiApp.ScreenResolution;
                screenRatio = new SizeF(screenResolution.X / 72f * ItiApp.MainFrame.Document.m_fZoom, ItiApp.ScreenResolution.Y / 72f * ItiApp.MainFrame.Document.m_fZoom);
            }
            else
            {
                screenRatio = new SizeF(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom);
            }
            // Vertical guides: one that exactly equals an entry in the selected list is drawn red,
            // the rest blue.
            foreach (float listVGuide in _document.m_listVGuide)
            {
                float vguideLine = listVGuide;
                bool bSelected = false;
                foreach (float item in m_listSelectedVGuide)
                {
                    float selectedVguide = item;
                    if ((double)vguideLine == (double)selectedVguide)
                    {
                        bSelected = true;
                        break;
                    }
                }
                if (bSelected)
                {
                    graphics.DrawLine(normalVLineEffectPen, vguideLine * screenRatio.Width, 0f, vguideLine * screenRatio.Width, (float)backgroundImageSize.Height * screenRatio.Height);
                }
                else
                {
                    graphics.DrawLine(normalHLineEffectPen, vguideLine * screenRatio.Width, 0f, vguideLine * screenRatio.Width, (float)backgroundImageSize.Height * screenRatio.Height);
                }
            }
            // Horizontal guides follow the same selection and color rules across the image width.
            foreach (float listHGuide in _document.m_listHGuide)
            {
                float hguideLine = listHGuide;
                bool bSelected2 = false;
                foreach (float item2 in m_listSelectedHGuide)
                {
                    float selectedHguide = item2;
                    if ((double)hguideLine == (double)selectedHguide)
                    {
                        bSelected2 = true;
                        break;
                    }
                }
                if (bSelected2)
                {
                    graphics.DrawLine(normalVLineEffectPen, 0f, hguideLine * screenRatio.Height, (float)backgroundImageSize.Width * screenRatio.Width, hguideLine * screenRatio.Height);
                }
                else
                {
                    graphics.DrawLine(normalHLineEffectPen, 0f, hguideLine * screenRatio.Height, (float)backgroundImageSize.Width * screenRatio.Width, hguideLine * screenRatio.Height);
                }
            }
        }
    }
}
