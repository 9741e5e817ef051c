/*
 * Renders a rectangle object onto a GDI+ surface for screen, print or PDF output, and supplies its
 * equality test and selection setter. Draw first returns early while the object is the text
 * editor's target or is being copied. It then picks a translucent alpha while the object, its
 * group or its cell is moving or being created. It builds a device rectangle from the center,
 * size, screen resolution and zoom. On screen it fills and outlines that rectangle inside a
 * graphics container, rotated about the center; in print it only whites out the area when asked.
 * Text drawing is then handed to DrawWrite, after which screen output adds field labels and a
 * no-print cross before the container is ended.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alrinex.Objects
{
    internal partial class ItiRect : ItiDrawObject
    {
        /// <summary>
        /// Fill colors picked by Draw on screen: index 0 when the measured text bound overflows the
        /// rectangle, 2 when selected, and otherwise 1, or 3 inside a label table. Draw replaces
        /// their alpha with its own.
        /// </summary>
        [NonSerialized]
        public static Color[] ItiTxtColor = {Color.FromArgb(255, 192, 192), Color.FromArgb(255, 192, 255, 192), Color.FromArgb(255, 192, 192, 255),
            Color.FromArgb(255, 254, 228, 190), Color.FromArgb(255, 192, 255, 255)};
        [NonSerialized]
        public static List<string> ListDateTimeFormat = new List<string>();
        [NonSerialized]
        public static string SpecialYear = "";
        public override void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            // The owning document is required because its field display flag is read later in
            // Draw.
            if (m_pDocument == null)
                return;
            if (ItiApp.MainFrame != null && ItiApp.MainFrame.TextEditor.m_itiRect == this)
                return;//自分のテキスト編集中
            if (SetCopying)
                return;
            // The command-line check comes first, so MainFrame and its editor are only
            // dereferenced in interactive runs.
            if (!ItiApp.IsProcessCommandLine && ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiRect obj = ItiApp.MainFrame.TextEditor.m_itiRect;
                if (obj == this)
                    return;
            }
            // Alpha drops to 200 when the object is selected and has a non-empty old region, when
            // its selected group parent has one, or when it is moving as a cell or being created;
            // otherwise it stays fully opaque.
            int alpha = 255;
            if (rtOldRegion.Location.IsEmpty == false || rtOldRegion.Size.IsEmpty == false)
            {
                if (SetSelection)
                    alpha = 200;
            }
            if (m_itiGroupParent != null)
            {
                if (m_itiGroupParent.OldRegion.Location.IsEmpty == false ||
                    m_itiGroupParent.OldRegion.Size.IsEmpty == false)
                {
                    //移動中
                    if (m_itiGroupParent.SetSelection)
                        alpha = 200;
                }
            }

            if (m_bIsCellAndMoving)
                alpha = 200;
            else if (m_bIsCreating)
                alpha = 200;

            // Only assigned in the screen branch; the print branch never fills with it.
            Color colorTxt = new Color();

            if (ItiDocument.DisplaySystemPixelUnit == false)
            {
                graphics.PageUnit = GraphicsUnit.Point;
            }
            else
            {
                graphics.PageUnit = GraphicsUnit.Pixel;
            }

            // Device units per document unit. With points, 96 dpi and zoom 1.0 this gives 96 / 72
            // = 1.333; with pixel units it is just the zoom.
            SizeF fUnitSize = new SizeF(1.0f, 1.0f);
            if (ItiDocument.DisplaySystemPixelUnit == false)
            {
                if (ItiApp.MainFrame != null && ItiApp.MainFrame.Document != null)
                {
                    PointF fPoint = ItiApp.ScreenResolution;
                    fUnitSize = new SizeF(fPoint.X / 72.0f * ItiApp.MainFrame.Document.m_fZoom, ItiApp.ScreenResolution.Y / 72.0f * ItiApp.MainFrame.Document.m_fZoom);
                }
            }
            else
            {
                if (ItiApp.MainFrame != null && ItiApp.MainFrame.Document != null)
                {
                    fUnitSize = new SizeF(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom);
                }
            }

            // Example: center (100, 50), size (60, 20) and unit 1.333 give left 93, top 53, width
            // 80 and height 27, since Convert.ToInt32 rounds to the nearest integer.
            Rectangle r = new Rectangle(System.Convert.ToInt32(((_ptfcenter.X - _szfsize.Width / 2) * fUnitSize.Width)), System.Convert.ToInt32((_ptfcenter.Y - _szfsize.Height / 2.0f) * fUnitSize.Height),
                                        System.Convert.ToInt32((_szfsize.Width * fUnitSize.Width)), System.Convert.ToInt32(_szfsize.Height * fUnitSize.Height));

            GraphicsContainer gContainer = null;

            // Objects flagged as not printed produce no print output at all, not even text.
            if (bprint == true)
            {
                if (_is_printed == false)
                    return;
                if (ItiApp.IsProcessCommandLine == false)
                {
                    // When the document prints its back image and this object has no back in
                    // print, the area is whited out. This fill uses undeviced center and size, not
                    // r, and is not rotated.
                    if (m_bNoBackInPrint == true && ItiApp.MainFrame.Document.m_bPrintBackImage == true)
                    {
                        graphics.FillRectangle(Brushes.White, new RectangleF(_ptfcenter.X - _szfsize.Width / 2, _ptfcenter.Y - _szfsize.Height / 2, _szfsize.Width, _szfsize.Height));
                    }
                }
                else
                {
                    if (m_bNoBackInPrint == true && ItiApp.itiDoc.m_bPrintBackImage == true)
                    {
                        graphics.FillRectangle(Brushes.White, new RectangleF(_ptfcenter.X - _szfsize.Width / 2, _ptfcenter.Y - _szfsize.Height / 2, _szfsize.Width, _szfsize.Height));
                    }
                }
            }
            else
            {
                // Selection wins over overflow, and overflow wins over the normal color. Only the
                // normal color differs between table-cell and free rectangles.
                if (IsInLabelTable == false)
                {
                    if (SetSelection == true)
                        colorTxt = ItiTxtColor[2];
                    else if (m_rtTxtBound.Width > _szfsize.Width || m_rtTxtBound.Height > _szfsize.Height)
                        colorTxt = ItiTxtColor[0];
                    else
                        colorTxt = ItiTxtColor[1];
                }
                else
                {
                    if (SetSelection == true)
                        colorTxt = ItiTxtColor[2];
                    else if (m_rtTxtBound.Width > _szfsize.Width || m_rtTxtBound.Height > _szfsize.Height)
                        colorTxt = ItiTxtColor[0];
                    else
                        colorTxt = ItiTxtColor[3];
                }

                // Transparency is a percentage. For example, 25 gives 75 / 100 * 255 = 191.25,
                // stored as 191. The brush then takes the smaller of this and the movement alpha,
                // here 191 against 200.
                byte nTrans = (byte)((100 - m_nTransparent) / 100.0 * 255);
                SolidBrush brush = new SolidBrush(Color.FromArgb(Math.Min(alpha, nTrans), colorTxt.R, colorTxt.G, colorTxt.B));
                Pen pen;

                // A locked region is outlined in red, keeping the movement alpha; otherwise
                // EdgeColor is used with that alpha.
                if (SetLockRegion == true)
                    pen = new Pen(Color.FromArgb(alpha, 255, 0, 0));
                else
                    pen = new Pen(Color.FromArgb(alpha, EdgeColor.R, EdgeColor.G, EdgeColor.B));

                // Everything changed below, including transforms and smoothing mode, is undone by
                // the EndContainer call after the labels and cross.
                gContainer = graphics.BeginContainer();

                // Anti-aliasing is turned on only for angles that are not multiples of 90, such as
                // 45, so axis-aligned edges keep the default mode.
                if (_fcurl % 90 != 0)
                    graphics.SmoothingMode = SmoothingMode.HighQuality;

                graphics.ResetTransform();
                if (ItiApp.IsProcessCommandLine == true || ItiApp.MainFrame.TextEditor.State != EDITOR_STATE.EDITING || (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING && this != ItiApp.MainFrame.TextEditor.m_itiRect))
                {
                    // Rotation pivots on the object's center in undeviced coordinates, skipped
                    // only for the rectangle the editor is currently editing.
                    graphics.TranslateTransform(_ptfcenter.X, _ptfcenter.Y);
                    graphics.RotateTransform(_fcurl);
                    graphics.TranslateTransform(-_ptfcenter.X, -_ptfcenter.Y);
                }

                if (ItiDocument.DisplaySystemPixelUnit == false)
                {
                    // The scale is prepended, so it acts on r's coordinates before the rotation.
                    // Dividing by zoom cancels the zoom factor already folded into r through
                    // fUnitSize.
                    graphics.ScaleTransform(1.0f / ItiApp.MainFrame.Document.m_fZoom, 1.0f / ItiApp.MainFrame.Document.m_fZoom);
                }
                else
                {
                    graphics.ScaleTransform(1.0f / ItiApp.MainFrame.Document.m_fZoom, 1.0f / ItiApp.MainFrame.Document.m_fZoom);
                }

                if (IsNoBackColor == false)
                {
                    graphics.FillRectangle(brush, r);
                }
                
                // The outline is drawn even when the background fill is suppressed.
                graphics.DrawRectangle(pen, r);
                brush.Dispose();
                pen.Dispose();

                // The zoom scale is restored so DrawWrite receives the rotation without the extra
                // 1/zoom factor.
                if (ItiDocument.DisplaySystemPixelUnit == false)
                {
                    graphics.ScaleTransform(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom);
                }
                else
                {
                    graphics.ScaleTransform(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom);
                }
            }
            
            // In print mode no transform was set here, so DrawWrite works on the caller's graphics
            // state.
            DrawWrite(sender, graphics, bprint, bPDF); 

            if (bprint == false)
            {
                bool bSpecial = true;

                if (bSpecial)
                {
                    // The 1/zoom scale is reapplied so labels and the cross line up with r, which
                    // is in zoomed device units.
                    if (ItiDocument.DisplaySystemPixelUnit == false)
                    {
                        graphics.ScaleTransform(1.0f / ItiApp.MainFrame.Document.m_fZoom, 1.0f / ItiApp.MainFrame.Document.m_fZoom);
                    }
                    else
                    {
                        graphics.ScaleTransform(1.0f / ItiApp.MainFrame.Document.m_fZoom, 1.0f / ItiApp.MainFrame.Document.m_fZoom);
                    }

                    if (m_pDocument.m_bShowField == true)
                    {
                        // Without a cell label, the column label goes at the top-left and the
                        // object name at the top-right. With a cell label, only that label is
                        // drawn at the top-right.
                        if (m_TableCellLabel == null || m_TableCellLabel == "")
                        {
                            string strName = null;
                            string strTmp = null;
                            strName = this.Name;
                            // Only indexes above zero are looked up. An index of zero or no sheet
                            // leaves an empty column label, so only the name is shown.
                            if (GetTableSheet() != null && _tablefieldindex > 0)
                            {
                                try
                                {
                                    strTmp = GetTableSheet().Columns.Get(_tablefieldindex).Label;
                                    if (strTmp.Length < 1)
                                    {
                                        // An empty column label falls back to the header cell text
                                        // in row 0.
                                        strTmp = (string)GetTableSheet().ColumnHeader.Cells.Get(0, _tablefieldindex).Value;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    strTmp = ex.Message;
                                    // Any lookup failure yields a letter from the index. For
                                    // example, index 3 gives 'A' + 2 = 'C'.
                                    strTmp = new string((char)('A' + _tablefieldindex - 1), 1);
                                }
                                strTmp = " " + strTmp + " ";
                            }
                            else
                            {
                                strTmp = "";
                            }

                            Font font = new Font("ＭＳ Ｐゴシック", 9);
                            SolidBrush brushText = new SolidBrush(Color.FromArgb(alpha, 0, 0, 255));
                            StringFormat format = new StringFormat();
                            format.FormatFlags = StringFormatFlags.NoClip;
                            Size sizeMax = new Size(32767, 32767);
                            Pen penText;
                            if (SetLockRegion == false)
                                penText = new Pen(Color.FromArgb(alpha, 0, 0, 0));
                            else
                                penText = new Pen(Color.FromArgb(alpha, 255, 0, 0));
                            PointF pt = new PointF(r.X, r.Y);
                            // Measured against a very large bound, so the size is effectively
                            // unconstrained.
                            SizeF size = graphics.MeasureString(strTmp, font, sizeMax);
                            RectangleF rtF = new RectangleF(pt.X, pt.Y, size.Width + 6, size.Height + 2);

                            // Labels appear only if they take less than half the rectangle's
                            // device width and height. For example, a 45-wide label in an 80-wide
                            // rectangle gives 90, which is not less than 80, so it is hidden.
                            if (size.Width * 2 < _szfsize.Width * (double)fUnitSize.Width && size.Height * 2 < _szfsize.Height * (double)fUnitSize.Height)
                            {
                                graphics.DrawString(strTmp, font, brushText, new PointF(pt.X + 3, pt.Y + 2), format);
                                // A frame is drawn only around a non-empty column label, whose
                                // padding spaces already widen it.
                                if (strTmp != null && strTmp != "")
                                    graphics.DrawRectangle(penText, rtF.Left, rtF.Top, rtF.Width, rtF.Height);
                            }

                            size = graphics.MeasureString(strName, font, sizeMax);
                            // Right-aligns the name so its measured width ends at r's right edge.
                            pt = new PointF(r.Right - size.Width, r.Top);
                            rtF = new RectangleF(pt.X - 3, pt.Y, size.Width + 3, size.Height + 2);

                            if (size.Width * 2 < _szfsize.Width * (double)fUnitSize.Width && size.Height * 2 < _szfsize.Height * (double)fUnitSize.Height)
                            {
                                graphics.DrawString(strName, font, brushText, new PointF(pt.X, pt.Y + 2), format);
                                graphics.DrawRectangle(penText, rtF.Left, rtF.Top, rtF.Width, rtF.Height);
                            }
                            font.Dispose();
                            brushText.Dispose();
                            format.Dispose();
                            penText.Dispose();
                        }
                        else
                        {
                            Font font = new Font("ＭＳ Ｐゴシック", 9);
                            SolidBrush brushText = new SolidBrush(Color.FromArgb(alpha, 0, 0, 255));
                            StringFormat format = new StringFormat();
                            format.FormatFlags = StringFormatFlags.NoClip;
                            Size sizeMax = new Size(32767, 32767);
                            Pen penText;
                            if (SetLockRegion == false)
                                penText = new Pen(Color.FromArgb(alpha, 0, 0, 0));
                            else
                                penText = new Pen(Color.FromArgb(alpha, 255, 0, 0));
                            SizeF size = graphics.MeasureString(m_TableCellLabel, font, sizeMax);
                            PointF pt = new PointF(r.Right - size.Width, r.Top);
                            RectangleF rtF = new RectangleF(pt.X - 3, pt.Y, size.Width + 3, size.Height + 2);

                            if (size.Width * 2 < _szfsize.Width * (double)fUnitSize.Width && size.Height * 2 < _szfsize.Height * (double)fUnitSize.Height)
                            {
                                graphics.DrawString(m_TableCellLabel, font, brushText, new PointF(pt.X, pt.Y + 2), format);
                                graphics.DrawRectangle(penText, rtF.Left, rtF.Top, rtF.Width, rtF.Height);
                            }
                            font.Dispose();
                            brushText.Dispose();
                            format.Dispose();
                            penText.Dispose();
                        }
                    }

                    // Objects excluded from printing get a red X across their rectangle on screen.
                    if (_is_printed == false)
                    {
                        graphics.SmoothingMode = SmoothingMode.HighQuality;

                        using (Pen penCross = new Pen(Color.FromArgb(alpha, 255, 0, 0)))
                        {
                            graphics.DrawLine(penCross, r.Left, r.Top, r.Right, r.Bottom);
                            graphics.DrawLine(penCross, r.Right, r.Top, r.Left, r.Bottom);
                        }
                    }

                    // Closes the container opened in the screen branch, restoring the state from
                    // before the fill. This is reached only when bprint is false, the same
                    // condition under which the container was opened.
                    graphics.EndContainer(gContainer);
                }
            }
        }

        public override bool IsEquals(ItiDrawObject itiObj)
        {
            // The type check comes first so the cast below cannot fail.
            if (itiObj.GetType() != this.GetType())
                return false;

            ItiRect rect = (ItiRect)itiObj;

            // Two rectangles count as equal when type, Region, TextFormat and TextMode all match;
            // nothing else is compared here.
            if (rect.Region != Region)
                return false;

            if (rect.TextFormat != TextFormat)
                return false;

            if (rect.TextMode != TextMode)
                return false;

            return true;
        }

        public override bool SetSelection
        {
            get { return base.SetSelection; }
            set
            {
                base.SetSelection = value;
                // Deselecting also clears the text input status; selecting leaves it as it was.
                if (value == false)
                    m_bInputTextStatus = false;
            }
        }
    }
}
