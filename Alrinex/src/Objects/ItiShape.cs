/*
 * Defines one drawable page object that is either a straight line or a centred shape. A line
 * stores its two end points as the corners of _Position, and a negative width or height in that
 * rectangle gives the line its direction. Every other kind stores a centre (_ptfcenter), a size
 * (_szfsize) and a rotation in degrees (_fcurl), and GetItiShapeGraphicsPath builds its outline
 * around the origin. Draw asks GetItiShapePen and GetItiShapeBrush for styling. For lines,
 * GetHandlePoint feeds IsMouseOnHandle, and Resize turns a drag into a new Region, while every
 * other kind hands these calls to the base class. ParsingItiXML fills the fields from the older
 * text format, and OnDeserialized rebuilds derived state after binary deserialization.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Alrinex.Objects;

namespace Alrinex.Objects
{
    /// <summary>
    /// Binary serialization saves and restores the fields. OnDeserialized then recomputes the
    /// centre, reattaches the document and fills in a missing index or name.
    /// </summary>
    [Serializable]
    internal class ItiShape : ItiDrawObject
    {

        #region " Public Properties "

        /// <summary>
        /// Chooses the branch that almost every override takes. The line kind works on the end
        /// points in _Position, and every other kind works on centre, size and rotation. With none,
        /// DrawOutline draws nothing and ParsingItiXML rejects the result.
        /// </summary>
        public ItiKindShape m_shape = ItiKindShape.none;

        /// <summary>
        /// Number of outer points of a star. GetItiShapeGraphicsPath builds twice this many
        /// vertices, so the default of 5 gives a ten-vertex outline.
        /// </summary>
        public int m_nNumberOfBorn = 5;

        /// <summary>
        /// Size of the corner arcs of a rounded rectangle. The path builder raises it to at least 5
        /// and lowers it to one less than the smaller side. ParsingItiXML also caps it at half the
        /// smaller side.
        /// </summary>
        public int m_nRoundedSize = 20;

        /// <summary>
        /// Style code for the cap at the line's start point, from 0 (plain) to 5. Any other value
        /// makes GetItiShapePen return null.
        /// </summary>
        public int m_nLineStyleBegin = 0;

        /// <summary>
        /// Style code for the cap at the line's end point, from 0 to 5, with the same rule as the
        /// start cap.
        /// </summary>
        public int m_nLineStyleEnd = 0;

        /// <summary>
        /// Outline colour. Draw rewrites its alpha to 200 or 255 on every call, so the alpha stored
        /// here is never kept.
        /// </summary>
        public Color m_colorPen = Color.FromArgb(77, 115, 153);

        /// <summary>
        /// Fill colour. Draw rewrites its alpha in the same way as the outline colour.
        /// </summary>
        public Color m_colorBrush = Color.FromArgb(79, 129, 189);

        /// <summary>
        /// Fill pattern for GetItiShapeBrush: 0 is solid and 1 to 6 are hatch styles. Any other
        /// value leaves the white default brush.
        /// </summary>
        public int m_nFillPattern = 0;

        /// <summary>
        /// Pen width in page units. GetItiShapePen also divides the dash lengths by it, and a width
        /// of exactly 1 is widened to 1.5 there.
        /// </summary>
        public float m_fPenWidth = 7;

        /// <summary>
        /// WidthScale of the start cap, so the arrow head grows with this value. The triangle style
        /// divides it by 2.2.
        /// </summary>
        public float m_fSizeBeginPt = 1f;

        /// <summary>
        /// WidthScale of the end cap, used the same way as the start size.
        /// </summary>
        public float m_fSizeEndPt = 1f;

        /// <summary>
        /// Dash length. Dashes apply only when this value, the gap and m_bDashLine are all set.
        /// </summary>
        public float m_fDash1 = 1f;

        /// <summary>
        /// Gap between dashes, which must also be nonzero for dashes to apply.
        /// </summary>
        public float m_fDash2 = 1f;

        /// <summary>
        /// Outline switch. When it is false, shapes are filled only, and a line drawn on screen or
        /// to PDF is not drawn at all.
        /// </summary>
        public bool m_bEdged = true;

        public bool m_bDashLine = false;

        /// <summary>
        /// Fill switch. It is ignored for lines and check marks. It also decides whether
        /// GetItiShapePen widens the pen for hit testing.
        /// </summary>
        public bool m_bFilled = false;

        /// <summary>
        /// Read only by OnDeserialized, which copies it into _fcurl when _fcurl is zero and this
        /// value is not.
        /// </summary>
        float _fAngle;

        private PointF _centre = new PointF();

        /// <summary>
        /// Fallback size. OnDeserialized copies it into _szfsize when the deserialized size is
        /// empty.
        /// </summary>
        private SizeF _sizeShape = new SizeF();

        #endregion

        #region " Public Properties for LINE and SHAPE "

        /// <summary>
        /// The getter returns the stored centre. For non-line kinds the setter moves _Position so
        /// that it stays centred at the same size. Example: centre (100,50) with a 40x20 rectangle
        /// gives _Position (80,40,40,20).
        /// </summary>
        public override PointF Center
        {
            get
            {
                return _ptfcenter;
            }
            set
            {
                _ptfcenter = value;
                // A line's geometry is its end points in _Position, so setting the centre of a
                // line changes only the stored centre and leaves the drawn line where it was.
                if (m_shape != ItiKindShape.line)
                {
                    _Position = new RectangleF(_ptfcenter.X - _Position.Width / 2f,
                    _ptfcenter.Y - _Position.Height / 2f, _Position.Width,
                    _Position.Height);
                }
            }
        }

        /// <summary>
        /// Rotation in degrees. For a line it is derived from the end points each time it is read,
        /// and for other kinds it is the stored _fcurl.
        /// </summary>
        public override float Curl  //Angle
        {
            get
            {
                if (m_shape == ItiKindShape.line)
                {
                    // A line shorter than one unit on both axes reports 0, so a degenerate line
                    // still has an angle.
                    if (Math.Abs(_Position.Bottom - _Position.Top) > 1f || Math.Abs(_Position.Right - _Position.Left)
                    > 1f)
                    {
                        // Atan2 returns a value in (-180,180] after conversion to degrees; adding
                        // 360 and taking the remainder maps it into [0,360). Example: Left=0,
                        // Top=0, Right=0, Bottom=-10 gives -90, which becomes 270.
                        return Convert.ToSingle((Math.Atan2(_Position.Bottom - _Position.Top, _Position.Right - _Position.Left)
                    * 180 / Math.PI + 360) % 360);
                    }
                    return 0f;
                }
                return _fcurl;
            }
            set  //Curl
            {
                // Rotating a line keeps its midpoint and its length and lays the two end points on
                // either side of the midpoint along the new angle.
                if (m_shape == ItiKindShape.line)
                {
                    PointF ptfLocation = new PointF((_Position.Left + _Position.Right) / 2f, (_Position.Top + _Position.Bottom) / 2f);
                    PointF ptfByCurl = new PointF(_Position.Width, _Position.Height);
                    // Half the line length, taken from the absolute extent of the rectangle.
                    // Example: width 6 and height 8 give a length of 10 and a half-length of 5.
                    float fDistance = Convert.ToSingle(Math.Sqrt(ptfByCurl.X * ptfByCurl.X + ptfByCurl.Y * ptfByCurl.Y) / 2.0);
                    // The offset from the midpoint to the end point, in standard angle convention
                    // where 0 points right and 90 points down on screen. Example: value 90 with
                    // half-length 5 gives an offset of (0,5).
                    ptfByCurl.X = fDistance * Convert.ToSingle(Math.Cos(value * Math.PI / 180.0));
                    ptfByCurl.Y = fDistance * Convert.ToSingle(Math.Sin(value * Math.PI / 180.0));
                    // The rectangle runs from the midpoint minus the offset to the midpoint plus
                    // the offset, so width and height may become negative. Example: midpoint
                    // (10,10) and offset (0,5) give (10,5,0,10), a vertical line from y=5 to y=15.
                    _Position = new RectangleF(ptfLocation.X - ptfByCurl.X, ptfLocation.Y - ptfByCurl.Y, 2f * ptfByCurl.X, 2f * ptfByCurl.Y);
                    return;
                }
                // Other kinds store the angle and call ResetRegion, just as the Size setter does.
                _fcurl = value;
                ResetRegion();
            }
        }


        /// <summary>
        /// Setting the size of a line is ignored, because its extent comes only from _Position.
        /// </summary>
        public override SizeF Size
        {
            get
            {
                return _szfsize;
            }
            set
            {
                if (m_shape != ItiKindShape.line)
                {
                    _szfsize = value;
                    ResetRegion();
                }
            }
        }

        #endregion

        #region "Constructor"

        /// <summary>
        /// With a null document the object gets no index or name. OnDeserialized later fills in an
        /// Index of -1 and an empty Name.
        /// </summary>
        public ItiShape(ItiDocument itiDoc)
            : base(itiDoc)
        {
            m_shape = ItiKindShape.none;
            if (itiDoc == null) { return; }
            // The index is requested from the document per object type. The default name is entry
            // 2 of ObjectDefaultNameArrray followed by that index, for example the entry text plus
            // "3".
            this.Index = itiDoc.GetAvailableObjectIndex(typeof(ItiShape));
            this.Name = ObjectDefaultNameArrray[2] + this.Index.ToString();
        }

        #endregion

        #region " Public Override Methods "

        /// <summary>
        /// The copy is built through the constructor, so it gets a fresh index and name from the
        /// same document rather than this object's. After that, the inherited editing state, every
        /// style field and the raw geometry are copied across.
        /// </summary>
        public override object Clone()
        {
            ItiShape cObj = new ItiShape(m_pDocument);

            cObj.SetPreview = this.SetPreview;
            cObj.m_bCopying = this.m_bCopying;

            //inherited PROPERTIES
            cObj.SetLockRate = this.SetLockRate;
            cObj.SetLockRegion = this.SetLockRegion;
            cObj.rtOldRegion = this.rtOldRegion;
            cObj.fObjectHW = this.fObjectHW;

            //class's PROPERTIES
            cObj.m_shape = m_shape;
            cObj.m_bDashLine = m_bDashLine;
            cObj.m_fDash1 = m_fDash1;  //dash length
            cObj.m_fDash2 = m_fDash2;  //dash Interval
            cObj.m_fPenWidth = m_fPenWidth;
            cObj.m_colorPen = m_colorPen;
            cObj.m_colorBrush = m_colorBrush;
            cObj.m_bFilled = m_bFilled;
            cObj.m_nFillPattern = m_nFillPattern;
            cObj.m_bEdged = m_bEdged; //outline
            cObj.m_nNumberOfBorn = m_nNumberOfBorn;
            cObj.m_nRoundedSize = m_nRoundedSize;
            cObj.m_nLineStyleBegin = m_nLineStyleBegin;
            cObj.m_nLineStyleEnd = m_nLineStyleEnd;
            cObj.m_fSizeBeginPt = m_fSizeBeginPt;
            cObj.m_fSizeEndPt = m_fSizeEndPt;

            // The geometry fields are copied directly rather than through Center, Curl or Size.
            // This avoids their side effects, such as re-centring _Position or calling
            // ResetRegion, while the copy is only half filled.
            cObj._Position = _Position;
            cObj._fcurl = _fcurl;
            cObj._ptfcenter = _ptfcenter;
            cObj._szfsize = _szfsize;

            // EndResize runs only after every field has been assigned, so it sees the final
            // geometry of the copy.
            cObj.EndResize();  //required

            return cObj;
        }

        /// <summary>
        /// Tells the property sheet which editor type to show for this object.
        /// </summary>
        public override Type GetPropertyType()
        {
            return typeof(PropSheet.ItiPrpShape);
        }

        /// <summary>
        /// Nothing is drawn while the object is being copied. A line is stroked straight from its
        /// end points. Other kinds are translated to their centre, rotated by _fcurl, and then
        /// filled and outlined from a path built around the origin.
        /// </summary>
        public override void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            if (SetCopying) { return; }
            // Page unit, smoothing and transforms are all set inside this container, and
            // EndContainer restores the caller's Graphics state afterwards.
            GraphicsContainer gc = graphics.BeginContainer();
            // libgdiplus scales a nested container's clip by the zoom (shapes past width x zoom vanish).
            graphics.ResetClip();
            // Coordinates are in points unless the document uses system pixel units.
            if (ItiDocument.DisplaySystemPixelUnit == false)
            {
                graphics.PageUnit = GraphicsUnit.Point;
            }
            else
            {
                graphics.PageUnit = GraphicsUnit.Pixel;
            }
            graphics.SmoothingMode = SmoothingMode.HighQuality;

            // While a drag is in progress on this selected object (rtOldPos is set by Resize when
            // a drag starts), or on its selected group, both colours are drawn at alpha 200.
            // Because the alpha is written back into the fields, the next ordinary draw resets it
            // to 255.
            if ((this.rtOldPos.Location.IsEmpty == false || this.rtOldPos.Size.IsEmpty == false) && this.SetSelection)
            {
                this.m_colorBrush = Color.FromArgb(200, m_colorBrush.R, m_colorBrush.G, m_colorBrush.B);
                this.m_colorPen = Color.FromArgb(200, m_colorPen.R, m_colorPen.G, m_colorPen.B);
            }
            else if (this.m_itiGroupParent != null && (this.m_itiGroupParent.OldRegion.Location.IsEmpty == false || this.m_itiGroupParent.OldRegion.Size.IsEmpty == false) && this.m_itiGroupParent.SetSelection)
            {
                this.m_colorBrush = Color.FromArgb(200, m_colorBrush.R, m_colorBrush.G, m_colorBrush.B);
                this.m_colorPen = Color.FromArgb(200, m_colorPen.R, m_colorPen.G, m_colorPen.B);
            }
            else
            {
                this.m_colorBrush = Color.FromArgb(255, m_colorBrush.R, m_colorBrush.G, m_colorBrush.B);
                this.m_colorPen = Color.FromArgb(255, m_colorPen.R, m_colorPen.G, m_colorPen.B);
            }

            if (m_shape == ItiKindShape.line)
            {
                // Printing to a printer, but not to PDF, adds the document's print scale to the
                // transform. The end points are then multiplied by the scale, or divided by it
                // when a background image is printed. Example: a scale of 2 and Left 10 give 20,
                // or 5 in the second case.
                if (bprint && !bPDF)
                {
                    graphics.ScaleTransform(ItiApp.MainFrame.Document.m_szfPrintScale.Width, ItiApp.MainFrame.Document.m_szfPrintScale.Height, MatrixOrder.Append);
                    if (!ItiApp.MainFrame.Document.m_bPrintBackImage)
                    {
                        using (Pen penLine = GetItiShapePen(false)) graphics.DrawLine(penLine,
                                _Position.Left * ItiApp.MainFrame.Document.m_szfPrintScale.Width,
                                _Position.Top * ItiApp.MainFrame.Document.m_szfPrintScale.Height,
                                _Position.Right * ItiApp.MainFrame.Document.m_szfPrintScale.Width,
                                _Position.Bottom * ItiApp.MainFrame.Document.m_szfPrintScale.Height);
                    }
                    else
                    {
                        using (Pen penLine = GetItiShapePen(false)) graphics.DrawLine(penLine,  //line
                                _Position.Left / ItiApp.MainFrame.Document.m_szfPrintScale.Width,
                                _Position.Top / ItiApp.MainFrame.Document.m_szfPrintScale.Height,
                                _Position.Right / ItiApp.MainFrame.Document.m_szfPrintScale.Width,
                                _Position.Bottom / ItiApp.MainFrame.Document.m_szfPrintScale.Height);
                    }
                }
                else if (m_bEdged)
                {
                    // On screen and in PDF output the stored end points are drawn unchanged, and
                    // only when the outline switch is on.
                    using (Pen penLine = GetItiShapePen(false)) graphics.DrawLine(penLine, _Position.Left, _Position.Top, _Position.Right, _Position.Bottom);
                }
            }
            else
            {
                SizeF sfSize = new SizeF();

                // Shapes use the same print scaling as lines, applied to the centre translation
                // and to the size the path is built at. Example: a scale of 2 turns a 40x20 shape
                // into 80x40 without a background image, and into 20x10 with one.
                if (bprint && !bPDF)
                {
                    graphics.ScaleTransform(ItiApp.MainFrame.Document.m_szfPrintScale.Width, ItiApp.MainFrame.Document.m_szfPrintScale.Height, MatrixOrder.Append);
                    if (!ItiApp.MainFrame.Document.m_bPrintBackImage)
                    {
                        graphics.TranslateTransform(_ptfcenter.X * ItiApp.MainFrame.Document.m_szfPrintScale.Width, _ptfcenter.Y * ItiApp.MainFrame.Document.m_szfPrintScale.Height);
                        sfSize.Width = _szfsize.Width * ItiApp.MainFrame.Document.m_szfPrintScale.Width;
                        sfSize.Height = _szfsize.Height * ItiApp.MainFrame.Document.m_szfPrintScale.Height;
                    }
                    else
                    {
                        graphics.TranslateTransform(_ptfcenter.X / ItiApp.MainFrame.Document.m_szfPrintScale.Width, _ptfcenter.Y / ItiApp.MainFrame.Document.m_szfPrintScale.Height);
                        sfSize.Width = _szfsize.Width / ItiApp.MainFrame.Document.m_szfPrintScale.Width;
                        sfSize.Height = _szfsize.Height / ItiApp.MainFrame.Document.m_szfPrintScale.Height;
                    }

                }
                else
                {
                    graphics.TranslateTransform(_ptfcenter.X, _ptfcenter.Y);
                    sfSize = _szfsize;
                }
                // The path is centred on the origin, so rotating after the translation turns the
                // shape about its own centre.
                graphics.RotateTransform(_fcurl);
                GraphicsPath pathShape = GetItiShapeGraphicsPath(m_shape, sfSize, m_nRoundedSize, m_nNumberOfBorn);

                // Check marks are open polylines and are never filled. Lines never reach this
                // branch.
                if (m_bFilled && m_shape != ItiKindShape.check1 && m_shape != ItiKindShape.check2
                    && m_shape != ItiKindShape.line)
                {
                    Brush brushShape = this.GetItiShapeBrush();
                    graphics.FillPath(brushShape, pathShape);
                    if (brushShape != Brushes.White) brushShape.Dispose();
                }

                // then outline the shape
                if (this.m_bEdged)
                {
                    // Check2 is drawn as two paths: its own left-hand V and the mirrored check3 V.
                    // The two meet at the centre.
                    if (m_shape == ItiKindShape.check2)
                    {
                        GraphicsPath pathCheck = GetItiShapeGraphicsPath(ItiKindShape.check3, sfSize, m_nRoundedSize, m_nNumberOfBorn);
                        using (Pen penCheck = GetItiShapePen(false)) graphics.DrawPath(penCheck, pathCheck);
                        pathCheck.Dispose();
                    }
                    using (Pen penOutline = GetItiShapePen(false)) graphics.DrawPath(penOutline, pathShape);  //draw outline of a shape
                }
                pathShape.Dispose();
            }

            graphics.EndContainer(gc);
        }

        /// <summary>
        /// For lines this returns three hit rectangles in document units: [0] at the start point,
        /// [1] at the end point and [2] the rotate handle. IsMouseOnHandle relies on this order.
        /// </summary>
        public override RectangleF[] GetHandlePoint()
        {
            if (m_shape != ItiKindShape.line)
            {
                return base.GetHandlePoint();
            }

            SizeF sfMouseToleranceSize;
            if (ItiDocument.DisplaySystemPixelUnit == false)
            {
                sfMouseToleranceSize = new SizeF(ItiApp.ScreenResolution.X / 72f * ItiApp.MainFrame.Document.m_fZoom,
                   ItiApp.ScreenResolution.Y / 72f * ItiApp.MainFrame.Document.m_fZoom);
            }
            else
            {
                sfMouseToleranceSize = new SizeF(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom);
            }
            PointF pt = this._ptfcenter;
            SizeF size = this._szfsize;
            // Dividing by the zoom keeps the end handles about the same size on screen. Example:
            // at zoom 2 the value is 1.5, so each handle is 3x3 units.
            float fToleranceByMinHandle = 3f / ItiApp.MainFrame.Document.m_fZoom;
            SizeF sizeHandle = new SizeF(2f * fToleranceByMinHandle, 2f * fToleranceByMinHandle); //for Line end-handle

            float fDist = Convert.ToSingle(Math.Sqrt(size.Width * size.Width / 4f + size.Height * size.Height /
            4f));
            float fAngle = Convert.ToSingle(Math.Atan2(_szfsize.Height, _szfsize.Width));
            float fRotAngle = Convert.ToSingle(_fcurl * Math.PI / 180f);
            RectangleF rectf = this._Position;
            pt = new PointF((rectf.Left + rectf.Right) / 2f, (rectf.Top + rectf.Bottom) / 2f); //for Rotate-handle

            // The rotate handle lies perpendicular to the line, so Curl+90 is used. Example: a
            // horizontal line with Curl 0 gives 90 degrees, so the handle sits 17/zoom units above
            // the midpoint, because the sine is subtracted from Y.
            fRotAngle = Convert.ToSingle((Curl + 90f) * Math.PI / 180f);  //for Rotate-handle
            float fToleranceRotating = 3f;


            // The rotate-handle rectangle is 18x18 units, six times the fixed tolerance of 3, and
            // is positioned from the point 17/zoom units out from the midpoint.
            return new RectangleF[]{ new RectangleF(new PointF(rectf.Left-fToleranceByMinHandle, rectf.Top-fToleranceByMinHandle), sizeHandle),
									 new RectangleF(new PointF(rectf.Right-fToleranceByMinHandle, rectf.Bottom-fToleranceByMinHandle), sizeHandle),
								     new RectangleF(new PointF(pt.X-Convert.ToSingle(17f/ItiApp.MainFrame.Document.m_fZoom*Math.Cos(fRotAngle))
							         -1.5f*fToleranceRotating,
							         pt.Y-Convert.ToSingle(17f / ItiApp.MainFrame.Document.m_fZoom * Math.Sin(fRotAngle)) -
							         1.5f * fToleranceRotating), new SizeF(6f * fToleranceRotating, 6f * fToleranceRotating))
											 };
        }

        /// <summary>
        /// For lines this draws the selection decoration in device pixels rather than through the
        /// document transform. It builds four rectangles: [0] start, [1] end, [2] midpoint and [3]
        /// rotate handle. These indexes differ from the three returned by GetHandlePoint.
        /// </summary>
        public override void DrawOutline(object sender, Graphics graphics)
        {
            if (m_shape == ItiKindShape.none) { return; }

            if (m_shape != ItiKindShape.line)
            {
                base.DrawOutline(sender, graphics);
                return;
            }

            graphics.SmoothingMode = SmoothingMode.HighQuality;

            SizeF sfMouseToleranceSize;
            if (ItiDocument.DisplaySystemPixelUnit == false)
            {
                // Document points are converted to screen pixels using the DPI and the zoom.
                // Example: 96 DPI at zoom 1 gives 96/72, about 1.33 pixels per point.
                sfMouseToleranceSize = new SizeF(ItiApp.ScreenResolution.X / 72f * ItiApp.MainFrame.Document.m_fZoom,
                   ItiApp.ScreenResolution.Y / 72f * ItiApp.MainFrame.Document.m_fZoom);
            }
            else
            {
                sfMouseToleranceSize = new SizeF(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom);
            }
            // The centre, size and end-point rectangle are all scaled into pixels, so the fixed
            // handle sizes below stay a constant number of pixels.
            PointF pt = new PointF(this._ptfcenter.X * sfMouseToleranceSize.Width, this._ptfcenter.Y * sfMouseToleranceSize.Height);
            SizeF size = new SizeF(this._szfsize.Width * sfMouseToleranceSize.Width, this._szfsize.Height * sfMouseToleranceSize.Height);
            float fToleranceByMinHandle = 3f;
            SizeF sizeHandle = new SizeF(2f * fToleranceByMinHandle, 2f * fToleranceByMinHandle); //for Line end-handle
            RectangleF rectf = new RectangleF(this._Position.Left * sfMouseToleranceSize.Width, this._Position.Top * sfMouseToleranceSize.Height,
                this._Position.Width * sfMouseToleranceSize.Width, this._Position.Height * sfMouseToleranceSize.Height);
            RectangleF[] rectfs = null;

            float fDist = Convert.ToSingle(Math.Sqrt(size.Width * size.Width / 4f + size.Height * size.Height /
                4f));
            float fAngle = Convert.ToSingle(Math.Atan2(_szfsize.Height, _szfsize.Width));
            float fRotAngle = Convert.ToSingle(_fcurl * Math.PI / 180f);
            pt = new PointF((rectf.Left + rectf.Right) / 2f, (rectf.Top + rectf.Bottom) / 2f); //for Rotate-handle

            //rotate-handle for Line
            fRotAngle = Convert.ToSingle((Math.Atan2((rectf.Bottom - rectf.Top), (rectf.Right - rectf.Left)) * 180 / Math.PI
                + 360f) % 360f);
            fRotAngle = Convert.ToSingle((fRotAngle + 90f) * Math.PI / 180f);

            // End and midpoint handles are 6 pixels square. The rotate handle is 9 pixels square
            // and sits 17 times scale/zoom pixels from the midpoint. That is about 22.7 pixels at
            // 96 DPI in point mode, and exactly 17 in pixel mode.
            rectfs = new RectangleF[] {new RectangleF(new PointF(rectf.Left-fToleranceByMinHandle,rectf.Top-fToleranceByMinHandle),sizeHandle),
									   new RectangleF(new PointF(rectf.Right-fToleranceByMinHandle,rectf.Bottom-fToleranceByMinHandle),sizeHandle),
								       new RectangleF(new PointF(pt.X-fToleranceByMinHandle,
							           pt.Y-fToleranceByMinHandle),sizeHandle),
								       new RectangleF(new PointF(pt.X-Convert.ToSingle(17f*sfMouseToleranceSize.Width/
							           ItiApp.MainFrame.Document.m_fZoom*Math.Cos(fRotAngle))-1.5f*fToleranceByMinHandle,
							           pt.Y-Convert.ToSingle(17f*sfMouseToleranceSize.Height/ItiApp.MainFrame.Document.m_fZoom*
							           Math.Sin(fRotAngle))-1.5f*fToleranceByMinHandle),new SizeF(3f*fToleranceByMinHandle,
							           3f*fToleranceByMinHandle))
											 };

            // While the object is being copied, only a thin black line between the centres of the
            // two end handles is shown.
            if (SetCopying)
            {
                PointF ptStart = new PointF(rectfs[0].Left + rectfs[0].Width / 2, rectfs[0].Top + rectfs[0].Height / 2);
                PointF ptEnd = new PointF(rectfs[1].Left + rectfs[1].Width / 2, rectfs[1].Top + rectfs[1].Height / 2);
                graphics.DrawLine(Pens.Black, ptStart, ptEnd);
            }
            else
            {
                // The rotate handle and its connector from the midpoint are shown only when
                // exactly one object is selected.
                if (ItiApp.MainFrame.View.SelctedObjectAll.Count == 1)
                {
                    //for Rotate Line
                    graphics.DrawLine(Pens.Black, rectfs[2].Left + rectfs[2].Width / 2, rectfs[2].Top + rectfs[2].Height / 2,
                        rectfs[3].Left + rectfs[3].Width / 2, rectfs[3].Top + rectfs[3].Height / 2);

                    graphics.FillEllipse(m_bIsGroupMember ? Brushes.LightGray : Brushes.Yellow, rectfs[3]);  //rotate handle
                    graphics.DrawEllipse(Pens.Black, rectfs[3]);  //rotate handle
                }
                if (m_bIsGroupMember)  //member of a group : cross out the rotate handle
                {
                    graphics.DrawLine(Pens.Black, rectfs[3].Left + 1.5f, rectfs[3].Top + 1.5f, rectfs[3].Right - 1.5f,
                    rectfs[3].Bottom - 1.5f);
                    graphics.DrawLine(Pens.Black, rectfs[3].Right - 1.5f, rectfs[3].Top + 1.5f, rectfs[3].Left + 1.5f,
                    rectfs[3].Bottom - 1.5f);
                }
                // Only the two end handles are drawn here; the midpoint rectangle [2] is used only
                // as the start of the rotate connector. A handle turns yellow when it can serve as
                // an alignment reference and the align-handle setting is on.
                for (int i = 0; i < 2; i++)
                {
                    if (can_reference_handle_of_arrange(rectfs[i]) && ItiRegistry.AutoValue.ItiShowAlignHandle)
                    {
                        graphics.FillRectangle(Brushes.Yellow, rectfs[i]);  //reference object; handle
                        graphics.DrawRectangle(Pens.Black, Convert.ToInt32(rectfs[i].X), Convert.ToInt32(rectfs[i].Y),
                                              Convert.ToInt32(rectfs[i].Width), Convert.ToInt32(rectfs[i].Height));
                    }
                    else
                    {
                        graphics.FillRectangle(m_bIsGroupMember ? Brushes.LightGray : Brushes.White, rectfs[i]);  //first/end handle
                        graphics.DrawRectangle(Pens.Black, Convert.ToInt32(rectfs[i].X), Convert.ToInt32(rectfs[i].Y),
                                              Convert.ToInt32(rectfs[i].Width), Convert.ToInt32(rectfs[i].Height));
                        // Group members get grey end handles crossed with an X, matching the
                        // crossed-out rotate handle.
                        if (m_bIsGroupMember)
                        {
                            graphics.DrawLine(Pens.Black, Convert.ToInt32(rectfs[i].Left), Convert.ToInt32(rectfs[i].Top),
                                              Convert.ToInt32(rectfs[i].Right), Convert.ToInt32(rectfs[i].Bottom));
                            graphics.DrawLine(Pens.Black, Convert.ToInt32(rectfs[i].Right), Convert.ToInt32(rectfs[i].Top),
                                              Convert.ToInt32(rectfs[i].Left), Convert.ToInt32(rectfs[i].Bottom));
                        }
                    }
                    // When equal-size referencing is possible and the size-handle setting is on,
                    // the start handle gets a red frame.
                    if (can_reference_object_of_equal_size() && ItiRegistry.AutoValue.ItiShowSizeHandle)
                    {
                        graphics.DrawRectangle(Pens.Red, Convert.ToInt32(rectfs[0].X), Convert.ToInt32(rectfs[0].Y),
                                              Convert.ToInt32(rectfs[0].Width), Convert.ToInt32(rectfs[0].Height));
                    }
                }
            }
        }

        /// <summary>
        /// For lines, the mouse is treated as a 1x1 rectangle and tested against the start, end and
        /// rotate handles in that order, and the first hit wins. The rotate handle counts only
        /// while m_bIsSelecting is set. Any other point returns none with the default cursor.
        /// </summary>
        public override ItiEnumResize IsMouseOnHandle(PointF ptMouseLocation, out Cursor cursor)
        {
            if (m_shape != ItiKindShape.line)
            {
                return base.IsMouseOnHandle(ptMouseLocation, out cursor);
            }

            RectangleF rectf = new RectangleF(ptMouseLocation, new SizeF(1, 1));
            RectangleF[] rectfs = GetHandlePoint();

            // As a side effect, the stored angle is normalised in one pass, which maps values from
            // -360 up to 720 into [0,360). Example: -30 becomes 330 and 400 becomes 40.
            _fcurl = _fcurl < 0f ? _fcurl + 360f : _fcurl;
            _fcurl = _fcurl >= 360f ? _fcurl % 360f : _fcurl;

            // The cursor depends on which quadrant around the centre the handle's corner lies in.
            // Lower-right or upper-left gives the NW-SE arrow, the other two quadrants give NE-SW,
            // and a handle exactly on an axis keeps SizeAll.
            if (rectf.IntersectsWith(rectfs[0]))
            {
                cursor = Cursors.SizeAll;
                if (rectfs[0].X > _ptfcenter.X && rectfs[0].Y > _ptfcenter.Y) { cursor = Cursors.SizeNWSE; }
                else if (rectfs[0].X < _ptfcenter.X && rectfs[0].Y < _ptfcenter.Y) { cursor = Cursors.SizeNWSE; }
                else if (rectfs[0].X > _ptfcenter.X && rectfs[0].Y < _ptfcenter.Y) { cursor = Cursors.SizeNESW; }
                else if (rectfs[0].X < _ptfcenter.X && rectfs[0].Y > _ptfcenter.Y) { cursor = Cursors.SizeNESW; }
                return ItiEnumResize.resizeLeftTop;
            }
            else if (rectf.IntersectsWith(rectfs[1]))
            {
                cursor = Cursors.SizeAll;
                if (rectfs[1].X > _ptfcenter.X && rectfs[1].Y > _ptfcenter.Y) { cursor = Cursors.SizeNWSE; }
                else if (rectfs[1].X < _ptfcenter.X && rectfs[1].Y < _ptfcenter.Y) { cursor = Cursors.SizeNWSE; }
                else if (rectfs[1].X > _ptfcenter.X && rectfs[1].Y < _ptfcenter.Y) { cursor = Cursors.SizeNESW; }
                else if (rectfs[1].X < _ptfcenter.X && rectfs[1].Y > _ptfcenter.Y) { cursor = Cursors.SizeNESW; }
                return ItiEnumResize.resizeRightBottom;
            }
            else if (rectf.IntersectsWith(rectfs[2]) && m_bIsSelecting)
            {
                // The plain move cursor stands in when no custom rotate cursor is loaded.
                cursor = MainFrame.m_cursorRotate != null ? MainFrame.m_cursorRotate : Cursors.SizeAll;
                return ItiEnumResize.resizeRotate;
            }
            cursor = Cursors.Default;
            return ItiEnumResize.none;
        }

        /// <summary>
        /// Reads one object from the older text format. Records are separated by "\r\r\n", and each
        /// record holds a &lt;name&gt;value&lt;/name&gt; pair whose name selects a field in the
        /// switch below. Any exception is logged and returns false, and fields assigned before the
        /// error keep their new values. Afterwards a line's direction is rebuilt from the two
        /// invert flags, and non-line kinds must have a position, kind, size and centre.
        /// </summary>
        public override bool ParsingItiXML(String strItiRect)
        {

            bool bLinkedLeft = false; //make line as arrow
            bool bLinkedRight = false; //make line as arrow
            String strData = strItiRect;
            String strArray;
            String strName;
            int nStart;
            int nEnd;
            int nPOne;
            int nPTwo;
            int nPThree;
            int nPFour;
            int nPFive;
            String strFloat;
            float fSize;
            int nR;
            int nG;
            int nB;

            try
            {
                while (strData.Length > 0)
                {

                    // The last record has no separator, so the rest of the text is taken as one
                    // record.
                    nEnd = strData.IndexOf("\r\r\n");
                    if (nEnd < 0)
                    {
                        nEnd = strData.Length;
                    }

                    strArray = strData.Substring(0, nEnd);
                    // Removes the record together with its three-character separator. Math.Min
                    // stops the removal at the end of the text when the final record has no
                    // separator.
                    strData = strData.Remove(0, Math.Min(strData.Length, nEnd + 3));

                    // A record without a tag stops parsing of all remaining records, not just this
                    // one.
                    nStart = strArray.IndexOf("<");
                    if (nStart < 0)
                    {
                        break;
                    }
                    nEnd = strArray.IndexOf(">", nStart);
                    if (nEnd < 0)
                    {
                        break;
                    }
                    // The tag name is the text between the first < and the next >. Example:
                    // "<m_nVertex>5</m_nVertex>" gives m_nVertex.
                    strName = strArray.Substring(nStart + 1, nEnd - nStart - 1);

                    // The value starts after the opening tag, whose length is the name length plus
                    // 2 for < and >. In the example above that is index 11.
                    nStart = strArray.IndexOf("<" + strName + ">") + strName.Length + 2;
                    nEnd = strArray.IndexOf("</" + strName + ">");
                    // When the closing tag is not in this record, the value runs on into the
                    // remaining text up to the first closing tag found there, and the record is
                    // skipped if none is found. The remaining text is not consumed, so those later
                    // records are still read on their own on later passes.
                    if (nEnd < 0)
                    {
                        if (strData.IndexOf("</" + strName + ">") <= -1) { continue; }

                        strArray = strArray.Substring(nStart, strArray.Length - nStart) +
                                   strData.Substring
                                   (
                                       0,
                                       strData.IndexOf("</" + strName + ">")
                                   );
                    }
                    else
                    {
                        strArray = strArray.Substring(nStart, nEnd - nStart);
                    }

                    // Empty values are skipped, so the field keeps its default.
                    if (strArray != "")
                    {
                        switch (strName)
                        {
                            // Four comma-separated integers: X, Y, width and height. Width and
                            // height are made positive, and the centre is derived from the result.
                            // Example: "10,20,-30,40" gives the rectangle (10,20,30,40) with
                            // centre (25,40).
                            case "m_curPos":
                                nPOne = strArray.IndexOf(",");
                                nPTwo = strArray.IndexOf(",", nPOne + 1);
                                nPThree = strArray.IndexOf(",", nPTwo + 1);
                                nPFour = Convert.ToInt32(strArray.Substring(0, nPOne));
                                nPFive = Convert.ToInt32(strArray.Substring(nPOne + 1, nPTwo - nPOne - 1));
                                int nPSix = Convert.ToInt32(strArray.Substring(nPTwo + 1, nPThree - nPTwo - 1));
                                int nPSeven = Convert.ToInt32(strArray.Substring(nPThree + 1, strArray.Length - nPThree - 1));

                                this._Position = new Rectangle(new Point(nPFour, nPFive), new Size(Math.Abs(nPSix),
                                Math.Abs(nPSeven)));
                                this._ptfcenter = new PointF(this._Position.Left + this._Position.Width / 2f,
                                this._Position.Top + this._Position.Height / 2f);
                                break;

                            // The two invert flags are true only for the exact text "1". They are
                            // applied after the loop to orient a line.
                            case "PosW_Invert_EVNETEC":
                                bLinkedLeft = (strArray == "1" ? true : false);
                                break;

                            case "PosH_Invert_EVNETEC":
                                bLinkedRight = (strArray == "1" ? true : false);
                                break;

                            // Stored kind numbers are one lower than ItiKindShape values, so a
                            // stored 0 becomes (ItiKindShape)1.
                            case "m_nShape":
                                this.m_shape = (ItiKindShape)(Convert.ToInt32(strArray) + 1);
                                break;

                            // Height and width arrive as separate records, and each one keeps the
                            // other dimension already read.
                            case "m_fHeight":
                                this._szfsize = new SizeF(_szfsize.Width, Convert.ToSingle(strArray));
                                break;

                            case "m_fWidth":
                                this._szfsize = new SizeF(Convert.ToSingle(strArray), _szfsize.Height);
                                break;

                            // The value holds two nested point records. Only the angle from point
                            // 0 to point 1 is used, plus 180 degrees and wrapped below 360.
                            // Example: (0,0) to (10,0) gives 180, and (0,0) to (0,10) gives 270.
                            case "m_realRect":
                                PointF ptf1 = new PointF(); PointF ptf2 = new PointF();
                                // The 13 is the length of the text "<m_realRect0>", so the search
                                // lands on the first number of the pair.
                                nPOne = strArray.IndexOf("<m_realRect0>") + 13;
                                nPTwo = strArray.IndexOf(",", nPOne + 1);
                                strFloat = strArray.Substring(nPOne, nPTwo - nPOne);
                                ptf1.X = Convert.ToSingle(strFloat);
                                // The text already parsed is removed, so the second pair is
                                // searched for only after the first.
                                strArray = strArray.Remove(0, nPTwo + 1);
                                nPOne = strArray.IndexOf("</m_realRect0>");
                                strFloat = strArray.Substring(0, nPOne);
                                ptf1.Y = Convert.ToSingle(strFloat);
                                strArray = strArray.Remove(0, nPOne);

                                nPOne = strArray.IndexOf("<m_realRect1>") + 13;
                                nPTwo = strArray.IndexOf(",", nPOne + 1);
                                strFloat = strArray.Substring(nPOne, nPTwo - nPOne);
                                ptf2.X = Convert.ToSingle(strFloat);
                                strArray = strArray.Remove(0, nPTwo + 1);
                                nPOne = strArray.IndexOf("</m_realRect1>");
                                strFloat = strArray.Substring(0, nPOne);
                                ptf2.Y = Convert.ToSingle(strFloat);

                                this._fcurl = Convert.ToSingle(180 + Math.Atan2(ptf2.Y - ptf1.Y, ptf2.X - ptf1.X) * 180 / Math.PI) % 360;
                                break;

                            // Two comma-separated numbers, of which only the first is kept, as the
                            // corner size. It is clamped to 0 or more and to at most half of each
                            // side. The clamp uses the size read so far, so this record has to
                            // come after m_fWidth and m_fHeight, or the result is 0.
                            case "m_ptRound":
                                nPTwo = strArray.IndexOf(",");
                                fSize = Convert.ToSingle(strArray.Substring(0, nPTwo));
                                nPOne = nPTwo;
                                Convert.ToSingle(strArray.Substring(nPOne + 1, strArray.Length - (nPOne + 1)));
                                nPOne = nPTwo;
                                // Example: size 100x40 and a stored 30 give min(20, min(50, 30)) =
                                // 20.
                                this.m_nRoundedSize = Convert.ToInt32(Math.Min(_szfsize.Height / 2f, Math.Min(_szfsize.Width / 2f, Math.Max(0, fSize))));
                                break;

                            case "m_nVertex":
                                this.m_nNumberOfBorn = Convert.ToInt32(strArray);
                                break;

                            // Six comma-separated values: red, green, blue, width, one value that
                            // is ignored, and a dash flag. A colour component outside 0 to 255
                            // throws, which makes the whole parse return false.
                            case "m_logpen":
                                nPTwo = strArray.IndexOf(",");
                                nR = Convert.ToInt32(strArray.Substring(0, nPTwo));
                                nPOne = nPTwo;
                                nPTwo = strArray.IndexOf(",", nPOne + 1);
                                nG = Convert.ToInt32(strArray.Substring(nPOne + 1, nPTwo - nPOne - 1));
                                nPOne = nPTwo;
                                nPTwo = strArray.IndexOf(",", nPOne + 1);
                                nB = Convert.ToInt32(strArray.Substring(nPOne + 1, nPTwo - nPOne - 1));
                                nPOne = nPTwo;
                                nPTwo = strArray.IndexOf(",", nPOne + 1);
                                fSize = Convert.ToSingle(strArray.Substring(nPOne + 1, nPTwo - nPOne - 1));
                                nPOne = nPTwo;
                                nPTwo = strArray.IndexOf(",", nPOne + 1);
                                Convert.ToSingle(strArray.Substring(nPOne + 1, nPTwo - nPOne - 1));
                                nPOne = nPTwo;
                                nPTwo = strArray.IndexOf(",", nPOne + 1);
                                int nPoint = Convert.ToInt32(strArray.Substring(nPOne + 1, strArray.Length - (nPOne + 1)));
                                nPOne = nPTwo;
                                this.m_colorPen = Color.FromArgb(255, nR, nG, nB);
                                // The pen width is at least 1, so 0 or a negative stored width
                                // becomes 1.
                                this.m_fPenWidth = Math.Max(1, Math.Max(fSize, fSize));
                                // A later m_bDashLine record overrides this dash flag.
                                this.m_bDashLine = Convert.ToInt32(nPoint) == 0 ? false : true;
                                break;

                            // Five comma-separated values: red, green, blue, a pattern code and a
                            // no-colour flag.
                            case "m_logbrush":
                                nPTwo = strArray.IndexOf(",");
                                nR = Convert.ToInt32(strArray.Substring(0, nPTwo));
                                nPOne = nPTwo;
                                nPTwo = strArray.IndexOf(",", nPOne + 1);
                                nG = Convert.ToInt32(strArray.Substring(nPOne + 1, nPTwo - nPOne - 1));
                                nPOne = nPTwo;
                                nPTwo = strArray.IndexOf(",", nPOne + 1);
                                nB = Convert.ToInt32(strArray.Substring(nPOne + 1, nPTwo - nPOne - 1));
                                nPOne = nPTwo;
                                nPTwo = strArray.IndexOf(",", nPOne + 1);
                                int nP = Convert.ToInt32(strArray.Substring(nPOne + 1, nPTwo - nPOne - 1));
                                nPOne = nPTwo;
                                nPTwo = strArray.IndexOf(",", nPOne + 1);
                                int noColor = Convert.ToInt32(strArray.Substring(nPOne + 1, strArray.Length - nPOne - 1));
                                nPOne = nPTwo;
                                this.m_colorBrush = Color.FromArgb(255, nR, nG, nB);
                                // Stored pattern codes are one lower than m_nFillPattern, and the
                                // result is floored at 0. Example: -1 and -5 both become 0
                                // (solid), and 0 becomes 1 (horizontal hatch).
                                this.m_nFillPattern = Math.Max(0, nP + 1);
                                // A no-colour flag of exactly 1 means the shape is not filled. Any
                                // other number turns filling on.
                                this.m_bFilled = Convert.ToInt32(noColor) == 1 ? false : true;
                                break;

                            case "m_bOutline":
                                this.m_bEdged = Convert.ToInt32(strArray) == 0 ? false : true;
                                break;

                            case "m_bDashLine":
                                this.m_bDashLine = Convert.ToInt32(strArray) == 0 ? false : true;
                                break;

                            case "m_nDashLength":
                                this.m_fDash1 = Convert.ToSingle(strArray);
                                break;

                            case "m_nDashGap":
                                this.m_fDash2 = Convert.ToSingle(strArray);
                                break;

                            case "m_nLineSizeEnd":
                                this.m_fSizeEndPt = Convert.ToSingle(strArray);
                                break;

                            case "m_nLineSizeStart":
                                this.m_fSizeBeginPt = Convert.ToSingle(strArray);
                                break;

                            case "m_nLineStyleEnd":
                                this.m_nLineStyleEnd = Convert.ToInt32(strArray);
                                break;

                            case "m_nLineStyleStart":
                                this.m_nLineStyleBegin = Convert.ToInt32(strArray);
                                break;
                        }
                    }
                }
            }

            catch (Exception x)
            {
                // The exception is only logged, and the partly filled object is reported as
                // unusable through the false return.
                ItiApp.WriteEVNETECLogFile(x.ToString());
                return false;
            }

            //m_shape==line: correct position
            if (m_shape == ItiKindShape.line)
            {
                // m_curPos stored a positive width and height. A flag that is missing or not "1"
                // mirrors the end points on that axis. Example: (10,20,30,40) with the first flag
                // off becomes (40,20,-30,40), a line starting at x=40 and ending at x=10. With
                // both flags on it stays (10,20) to (40,60).
                if (bLinkedLeft == false)
                {
                    _Position = new RectangleF(_Position.Right, _Position.Top, -_Position.Width, _Position.Height);
                }
                if (bLinkedRight == false)
                {
                    _Position = new RectangleF(_Position.Left, _Position.Bottom, _Position.Width, -_Position.Height);
                }
            }

            //m_shape!=Line:
            if (m_shape != ItiKindShape.line)
            {
                // Non-line kinds need a position, a kind, a size and a centre, or the object is
                // rejected. Lines are not checked here.
                if (this._Position.IsEmpty || this.m_shape == ItiKindShape.none || this._szfsize.IsEmpty ||
                   this._ptfcenter.IsEmpty)
                {
                    return false;
                }
            }

            //exit
            return true;
        }

        /// <summary>
        /// For lines, only moving mode 2 changes anything. Each call measures from the geometry
        /// saved when the drag began, so offsets never build up. The start handle moves the
        /// Left/Top corner, the end handle moves the Right/Bottom corner, the rotate handle sets
        /// Curl, and any other state moves the whole line. The result is assigned to Region.
        /// </summary>
        public override void Resize(ItiEnumResize m_itiResizeState, PointF ptMouseDown, PointF ptMousePoint, int nIsMovingMode)
        {
            if (m_shape != ItiKindShape.line)
            {
                base.Resize(m_itiResizeState, ptMouseDown, ptMousePoint, nIsMovingMode);
                return;
            }

            if (nIsMovingMode != 2) { return; }

            if (this.m_shape != ItiKindShape.line)
            {
                ptMousePoint = m_pDocument.ThroughSnap(ptMousePoint, "BOTH");
            }

            // The mouse offset since the drag began, and its negation, which is used to shrink the
            // size when the start corner moves.
            PointF ptOffset = new PointF(ptMousePoint.X - ptMouseDown.X, ptMousePoint.Y - ptMouseDown.Y);
            PointF ptOffset1 = new PointF(ptMouseDown.X - ptMousePoint.X, ptMouseDown.Y - ptMousePoint.Y);

            RectangleF rectfDraw = new RectangleF(); //rectfDraw

            // When rtOldPos is empty, this call is the first of a drag. The centre and size, the
            // angle and the end-point rectangle are saved so that every later call measures from
            // them. Draw also treats a non-empty rtOldPos as a drag in progress.
            if (this.rtOldPos.Location.IsEmpty && this.rtOldPos.Size.IsEmpty)
            {
                this.rtOldPos = new RectangleF(new PointF(this._ptfcenter.X, this._ptfcenter.Y), this._szfsize);
                this.fOldAngle = this._fcurl;
                this.rtOldRegion = this._Position;
            }

            // Midpoint of the current line, which is the pivot for rotation.
            PointF pt = new PointF((_Position.Left + _Position.Right) / 2, (_Position.Top + _Position.Bottom) / 2);

            RectangleF rectReg = new RectangleF();
            // The current slope |height/width|, which Shift keeps constant. Example: a 30x10 line
            // gives 0.333.
            float fHeight1 = Math.Abs(_Position.Height / _Position.Width);  //row case: fHeight1= 0
            float fHeight;

            switch (m_itiResizeState)
            {
                // The start point follows the mouse, is snapped, and the rectangle is rebuilt from
                // it to the original end point. Example: original (10,10,20,20) and offset (5,-3)
                // give a start of (15,7), and the end stays at (30,30).
                case ItiEnumResize.resizeLeftTop: //[=Line head]
                    rectReg = rtOldRegion;
                    rectReg.Location = new PointF(rectReg.Location.X + ptOffset.X, rectReg.Location.Y + ptOffset.Y);
                    rectReg.Size = new SizeF(rectReg.Width + ptOffset1.X, rectReg.Height + ptOffset1.Y);
                    rectfDraw.Location = m_pDocument.ThroughSnap(new PointF(rectReg.Left, rectReg.Top), "BOTH");
                    rectfDraw = new RectangleF(rectfDraw.X, rectfDraw.Y, rectReg.Right - rectfDraw.X, -rectfDraw.Y + rectReg.Bottom);
                    // With Shift held, the slope is restored. If the new slope is flatter, the
                    // width is recomputed from the height; otherwise the height is recomputed from
                    // the width, and the signs are kept. Example: with a slope of 0.5, width 20
                    // and height 4 become width 8.
                    if (Control.ModifierKeys == Keys.Shift && rectfDraw.Width != 0)
                    {
                        if (Region.Width != 0)
                        {
                            fHeight = Math.Abs(rectfDraw.Height / rectfDraw.Width);
                            if (fHeight < fHeight1)
                            {
                                if (fHeight1 != 0) rectfDraw.Width = Math.Abs(rectfDraw.Height) / fHeight1 * Math.Sign(rectfDraw.Width);
                            }
                            else
                            {
                                rectfDraw.Height = Math.Abs(rectfDraw.Width) * fHeight1 * Math.Sign(rectfDraw.Height);
                            }
                            // The rectangle is placed so that its far corner stays on the original
                            // end point, which means only the start point moves.
                            rectfDraw.Location = new PointF(rtOldRegion.Right - rectfDraw.Width, rtOldRegion.Bottom -
                                rectfDraw.Height);
                        }
                    }
                    break;

                // The end point follows the mouse and is snapped, while the original start point
                // stays fixed.
                case ItiEnumResize.resizeRightBottom: //[=Line endup]
                    rectReg = rtOldRegion;
                    rectReg.Size = new SizeF(rectReg.Width + ptOffset.X, rectReg.Height + ptOffset.Y);
                    rectfDraw.Location = this.m_pDocument.ThroughSnap(new PointF(rectReg.Right, rectReg.Bottom), "BOTH");
                    rectfDraw = new RectangleF(rectReg.Left, rectReg.Top, rectfDraw.X - rectReg.Left, rectfDraw.Y - rectReg.Top);
                    if (Control.ModifierKeys == Keys.Shift && rectfDraw.Width != 0 && Region.Width != 0)
                    {
                        fHeight = Math.Abs(rectfDraw.Height / rectfDraw.Width);
                        if (fHeight < fHeight1)
                        {
                            if (fHeight1 != 0) rectfDraw.Width = Math.Abs(rectfDraw.Height) / fHeight1 * Math.Sign(rectfDraw.Width);
                        }
                        else
                        {
                            rectfDraw.Height = Math.Abs(rectfDraw.Width) * fHeight1 * Math.Sign(rectfDraw.Height);
                        }
                        // After the slope is restored, the rectangle starts again at the original
                        // start point.
                        rectfDraw.Location = new PointF(rtOldRegion.Left, rtOldRegion.Top);
                    }
                    break;

                // The angle from the midpoint to the mouse, measured clockwise from straight up.
                // Example: mouse directly right of the midpoint gives 90, and mouse directly above
                // gives 0.
                case ItiEnumResize.resizeRotate:
                    float fCurl = Convert.ToSingle(Math.Atan2(ptMousePoint.X - pt.X, -ptMousePoint.Y + pt.Y) * 180 /
                    Math.PI);
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        // Shift rounds to the nearest multiple of 15. Example: 52/15 = 3.47, which
                        // rounds to 3 and gives 45.
                        fCurl = Convert.ToInt32(fCurl / 15f) * 15; //snapping in every 15 degree
                    }
                    // The Curl setter rebuilds _Position around the midpoint, and the method
                    // returns without assigning Region.
                    this.Curl = fCurl;
                    return;

                // Moving the whole line keeps its shape and shifts the saved rectangle by the
                // mouse offset.
                default: //move-handle
                    rectfDraw = rtOldRegion;
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        // Shift keeps only the larger component. Example: (8,3) becomes (8,0).
                        // Because X is cleared first, equal components such as (8,8) become (0,8),
                        // a vertical move.
                        ptOffset.X = Math.Abs(ptOffset.X) > Math.Abs(ptOffset.Y) ? ptOffset.X : 0f;
                        ptOffset.Y = Math.Abs(ptOffset.Y) > Math.Abs(ptOffset.X) ? ptOffset.Y : 0f;
                    }
                    rectfDraw.Offset(ptOffset);
                    break;
            }

            // Any extent smaller than one unit, including a small negative one, is set to exactly
            // 1. Example: a width of 0.4 becomes 1.
            if (Math.Abs(rectfDraw.Width) < 1) { rectfDraw.Width = 1; }
            if (Math.Abs(rectfDraw.Height) < 1) { rectfDraw.Height = 1; }

            // Assigning Region hands the new end-point rectangle to the base class.
            this.Region = rectfDraw;
        }

        /// <summary>
        /// A shape is never reported as equal to another object, including an identical copy.
        /// </summary>
        public override bool IsEquals(ItiDrawObject itiObj)
        {
            return false;
        }

        #endregion

        #region " Public Methods "

        /// <summary>
        /// Maps the path's points from world to page space with the graphics object's current
        /// transform and returns their integer bounding box. Any exception is logged and returns
        /// _Position.
        /// </summary>
        public RectangleF MeasureItiShapeRegion(Graphics graphics, GraphicsPath grppathDrawSahpe)
        {
            try
            {
                PointF[] points = grppathDrawSahpe.PathPoints;
                // The path's world coordinates become page coordinates here, so the result already
                // includes any translation and rotation on the Graphics.
                using (Matrix matrixWorld = graphics.Transform) matrixWorld.TransformPoints(points);

                // The extremes start at the opposite float limits. An empty path leaves them
                // there, Convert.ToInt32 then overflows, and the catch returns _Position.
                float fMinX = float.MaxValue;
                float fMaxX = float.MinValue;
                float fMinY = float.MaxValue;
                float fMaxY = float.MinValue;
                foreach (PointF pt1 in points)
                {
                    fMinX = Math.Min(pt1.X, fMinX);  //Left
                    fMaxX = Math.Max(pt1.X, fMaxX);   //Right
                    fMinY = Math.Min(pt1.Y, fMinY); //Top
                    fMaxY = Math.Max(pt1.Y, fMaxY); //Bottom
                }

                // Each value is rounded on its own. Example: points (0.4,1.6) and (10.6,5.2) give
                // the rectangle (0,2,10,4).
                return new Rectangle(Convert.ToInt32(fMinX), Convert.ToInt32(fMinY), Convert.ToInt32(fMaxX - fMinX),
                Convert.ToInt32(fMaxY - fMinY));
            }
            catch (Exception x)
            {
                ItiApp.WriteEVNETECLogFile(x.ToString());
                return this._Position;
            }
        }

        /// <summary>
        /// Returns a new brush on each call, with white hatch backgrounds. An unfilled shape and
        /// any pattern code outside 0 to 6 both give the shared white brush.
        /// </summary>
        public Brush GetItiShapeBrush()
        {
            Brush brush = Brushes.White;

            if (m_bFilled)
            {
                switch (m_nFillPattern)
                {
                    case 0:   //Solid without Alpha
                        brush = new SolidBrush(m_colorBrush);
                        break;

                    case 1:  //Horizontal hatch
                        brush = new HatchBrush(HatchStyle.Horizontal, m_colorBrush, Color.White);
                        break;

                    case 2:  //Vertical hatch
                        brush = new HatchBrush(HatchStyle.Vertical, m_colorBrush, Color.White);
                        break;

                    case 3:  //45 degree hatch
                        brush = new HatchBrush(HatchStyle.ForwardDiagonal, m_colorBrush, Color.White);
                        break;

                    case 4:  //135 degree hatch
                        brush = new HatchBrush(HatchStyle.BackwardDiagonal, m_colorBrush, Color.White);
                        break;

                    case 5:  //Horizontal and Vertical hatch
                        brush = new HatchBrush(HatchStyle.Cross, m_colorBrush, Color.White);
                        break;

                    case 6:  //45 degree and 135 degree hatch
                        brush = new HatchBrush(HatchStyle.OutlinedDiamond, m_colorBrush, Color.White);
                        break;
                }
            }
            return brush;
        }

        /// <summary>
        /// Builds a new pen from the width and colour. For lines it adds start and end caps, and it
        /// applies a dash pattern when one is set. When the pen is for selection and the shape is
        /// unfilled, the width is at least 10, so a 2-unit line is hit-tested as 10 wide.
        /// </summary>
        public Pen GetItiShapePen(bool bIsUsedForSelect)
        {
            float w = m_fPenWidth;

            if (bIsUsedForSelect && !this.m_bFilled) //to imporve Line's X/Y mouse-detecting ability
            {
                w = (m_fPenWidth >= 10 ? m_fPenWidth : 10);
            }

            Pen penShape = new Pen(m_colorPen, w);

            // Caps are added only for lines, so every other kind gets a plain pen with the same
            // dash rules.
            if (m_shape == ItiKindShape.line)
            {
                Point[] lineArray;
                GraphicsPath grapPath;
                CustomLineCap customLineCap;
                PointF[] lineStartArray;
                GraphicsPath grppaStart;
                CustomLineCap customStart;
                Point[] customStartArray;
                GraphicsPath grppaStartArraw;
                CustomLineCap customStartArraw;
                Point[] customStartArrow1;
                GraphicsPath grppaStart2Arrow;
                CustomLineCap customStart2Arrow;
                GraphicsPath grppaStart2ArrowC;
                CustomLineCap customStart2ArrowC;

                #region "Line Head by Sharp"
                // Start cap by style. Each cap outline is drawn in units of the pen width around a
                // tip at (0,0) and scaled by m_fSizeBeginPt. Style 0 leaves the plain start, and
                // unknown codes return null.
                switch (m_nLineStyleBegin)
                {
                    case 1:  //Line head by filled arrow
                        lineArray = new Point[]
                             {
                                   new Point(-1, -2),
                                   new Point(0, 0),
                                   new Point(1, -2),
                                   new Point(-1, -2)
                              };
                        grapPath = new GraphicsPath();
                        grapPath.AddPolygon(lineArray);
                        // The polygon is passed as the fill path, so the arrow head is solid. The
                        // base inset of 2 is the library's distance between the cap and the line.
                        customLineCap = new CustomLineCap(grapPath, null, LineCap.Custom, 2.0f);
                        customLineCap.WidthScale = m_fSizeBeginPt;
                        penShape.CustomStartCap = customLineCap;
                        customLineCap.Dispose(); grapPath.Dispose();
                        break;

                    case 2:  //Line head by Triangle
                        lineStartArray = new PointF[]
                            {
                                new PointF(-2, -4),
                                new PointF( 0,  0),
                                new PointF( 2, -4)
                            };
                        grppaStart = new GraphicsPath();
                        grppaStart.AddLines(lineStartArray);
                        // Here the V is passed as the stroke path, so the cap is an open outline
                        // rather than a solid head.
                        customStart = new CustomLineCap(null, grppaStart, LineCap.Triangle, 0.0f);
                        // Example: a size of 1 gives a WidthScale of about 0.45, because this
                        // outline spans 4 units where the other styles span 2.
                        customStart.WidthScale = m_fSizeBeginPt / 2.2f;
                        penShape.CustomStartCap = customStart;
                        customStart.Dispose(); grppaStart.Dispose();
                        break;

                    case 3:  //Line head by Double-Sharp; middle-empty
                        customStartArray = new Point[]
                            {
                               new Point(-1, -2),
                               new Point(0, 0),
                               new Point(1,-2),
                               new Point(0,-1),
                               new Point(-1, -2)
                           };
                        grppaStartArraw = new GraphicsPath();
                        grppaStartArraw.AddPolygon(customStartArray);
                        grppaStartArraw.AddPolygon(customStartArray);
                        // The notched arrow and the styles after it use an inset of 1 instead of
                        // 2.
                        customStartArraw = new CustomLineCap(grppaStartArraw, null, LineCap.Custom, 1.0f);
                        customStartArraw.WidthScale = m_fSizeBeginPt;  //Line head/endup size
                        penShape.CustomStartCap = customStartArraw;
                        customStartArraw.Dispose(); grppaStartArraw.Dispose();
                        break;

                    case 4:  //Line head by Drill
                        customStartArrow1 = new Point[]
                             {
                                  new Point(-1, -1),
                                  new Point(0, 0),
                                  new Point(1, -1),
                                  new Point(0, -2),
                                  new Point(-1, -1)
                             };
                        grppaStart2Arrow = new GraphicsPath();
                        grppaStart2Arrow.AddPolygon(customStartArrow1);
                        grppaStart2Arrow.AddPolygon(customStartArrow1);
                        customStart2Arrow = new CustomLineCap(grppaStart2Arrow, null, LineCap.Custom, 1.0f);
                        customStart2Arrow.WidthScale = m_fSizeBeginPt;
                        penShape.CustomStartCap = customStart2Arrow;
                        customStart2Arrow.Dispose(); grppaStart2Arrow.Dispose();
                        break;

                    case 5:  //Line head by ball
                        grppaStart2ArrowC = new GraphicsPath();
                        // The ball is a 2-unit circle that ends at the cap's tip point.
                        grppaStart2ArrowC.AddEllipse(-1, -2, 2, 2);
                        customStart2ArrowC = new CustomLineCap(grppaStart2ArrowC, null, LineCap.Custom, 1.0f);
                        customStart2ArrowC.WidthScale = m_fSizeBeginPt;
                        penShape.CustomStartCap = customStart2ArrowC;
                        customStart2ArrowC.Dispose(); grppaStart2ArrowC.Dispose();
                        break;

                    case 0:
                        break;

                    default:
                        // A start style code other than 0 to 5 produces no pen at all.
                        return null;
                }
                #endregion

                #region "Line Endup by Sharp"
                // End cap, built with the same shapes as the start cap for each code but sized by
                // m_fSizeEndPt.
                switch (m_nLineStyleEnd)
                {
                    case 0:
                        break;

                    case 1:
                        Point[] lineArrayEnd = new Point[] 
                            {
                               new Point(-1, -2),
                               new Point(0, 0),
                               new Point(1, -2),
                               new Point(-1, -2)
                           };
                        GraphicsPath grapPathEnd = new GraphicsPath();
                        grapPathEnd.AddPolygon(lineArrayEnd);
                        CustomLineCap customLineCapEnd = new CustomLineCap(grapPathEnd, null, LineCap.Custom, 2.0f);
                        customLineCapEnd.WidthScale = m_fSizeEndPt;
                        penShape.CustomEndCap = customLineCapEnd;
                        customLineCapEnd.Dispose(); grapPathEnd.Dispose();
                        break;


                    case 2:
                        PointF[] lineEndArray = new PointF[]  
                            {
                               new PointF(-2, -4),
                               new PointF(0, 0),
                               new PointF(2, -4)
                           };
                        GraphicsPath grppaEnd = new GraphicsPath();
                        grppaEnd.AddLines(lineEndArray);
                        CustomLineCap customEnd = new CustomLineCap(null, grppaEnd, LineCap.Triangle, 0.0f);
                        customEnd.WidthScale = m_fSizeEndPt / 2.2f;
                        penShape.CustomEndCap = customEnd;
                        customEnd.Dispose(); grppaEnd.Dispose();
                        break;

                    case 3:
                        Point[] customEndArray = new Point[] 
                            {
                               new Point(-1, -2),
                               new Point(0, 0),
                               new Point(1,-2),
                               new Point(0,-1),
                               new Point(-1, -2)
                           };
                        GraphicsPath grppaEndArraw = new GraphicsPath();
                        grppaEndArraw.AddPolygon(customEndArray);
                        grppaEndArraw.AddPolygon(customEndArray);
                        CustomLineCap customEndArraw = new CustomLineCap(grppaEndArraw, null, LineCap.Custom, 1.0f);
                        customEndArraw.WidthScale = m_fSizeEndPt;
                        penShape.CustomEndCap = customEndArraw;
                        customEndArraw.Dispose(); grppaEndArraw.Dispose();
                        break;

                    case 4:
                        Point[] customEndArrow1 = new Point[]
                             {
                                  new Point(-1, -1),
                                  new Point(0, 0),
                                  new Point(1, -1),
                                  new Point(0, -2),
                                  new Point(-1, -1)
                             };
                        GraphicsPath grppaEnd2Arrow = new GraphicsPath();
                        grppaEnd2Arrow.AddPolygon(customEndArrow1);
                        grppaEnd2Arrow.AddPolygon(customEndArrow1);
                        CustomLineCap customEnd2Arrow = new CustomLineCap(grppaEnd2Arrow, null, LineCap.Custom, 1.0f);
                        customEnd2Arrow.WidthScale = m_fSizeEndPt;
                        penShape.CustomEndCap = customEnd2Arrow;
                        customEnd2Arrow.Dispose(); grppaEnd2Arrow.Dispose();
                        break;

                    case 5:
                        GraphicsPath grppaEnd2ArrowC = new GraphicsPath();
                        grppaEnd2ArrowC.AddEllipse(-1, -2, 2, 2);
                        CustomLineCap customEnd2ArrowC = new CustomLineCap(grppaEnd2ArrowC, null, LineCap.Custom, 1.0f);
                        customEnd2ArrowC.WidthScale = m_fSizeEndPt;
                        penShape.CustomEndCap = customEnd2ArrowC;
                        customEnd2ArrowC.Dispose(); grppaEnd2ArrowC.Dispose();
                        break;

                    default:
                        // An end style code other than 0 to 5 also produces no pen, even when the
                        // start cap is valid.
                        return null;
                }
                #endregion
            }

            // DashPattern is measured in pen widths, so dividing by the width makes each dash
            // about three times m_fDash1 page units at any width. Example: a dash of 2 with width
            // 4 gives 1.5 widths, or 6 units.
            float[] dashArray = new float[] { m_fDash1 / m_fPenWidth * 3, m_fDash2 / m_fPenWidth * 3 };
            // At width 1 the pen becomes 1.5 wide and the pattern is recomputed against that
            // width, so a dash of 2 is 4 widths, which is still 6 units.
            if (m_fPenWidth == 1) //to make dash-line as wider as.
            {
                penShape.Width = 1.5f;
                dashArray[0] = m_fDash1 * 3 / penShape.Width;
                dashArray[1] = m_fDash2 * 3 / penShape.Width;
            }
            // The dash pattern is applied only when both lengths are nonzero and the dash flag is
            // on; otherwise the line is solid.
            if (m_fDash1 != 0 && m_fDash2 != 0 && m_bDashLine)
            {
                penShape.DashPattern = dashArray;
            }

            // The stroke straddles the path, so half the pen width falls outside the shape's size.
            penShape.Alignment = PenAlignment.Center;

            return penShape;
        }

        /// <summary>
        /// Builds the outline of the given kind at the given size, centred on the origin, so
        /// callers translate and rotate it into place. Kinds with no case, such as none, give an
        /// empty path. An exception is logged, and whatever was built up to that point is returned.
        /// </summary>
        public static GraphicsPath GetItiShapeGraphicsPath(ItiKindShape shape, SizeF sizeShape, float fRoundedSize, int nNumberOfBorn)
        {
            GraphicsPath graphicsPath = new GraphicsPath();

            try
            {
                switch (shape)
                {
                    case ItiKindShape.line:
                        // A line path lies along the X axis and spans the width; the height is not
                        // used.
                        graphicsPath.AddLine(-sizeShape.Width / 2f, 0f, sizeShape.Width / 2f, 0f);
                        break;

                    case ItiKindShape.rectangle:
                        graphicsPath.AddRectangle(new RectangleF(-sizeShape.Width / 2f, -sizeShape.Height / 2f,
                        sizeShape.Width, sizeShape.Height));
                        break;

                    case ItiKindShape.ellipse:
                        graphicsPath.AddEllipse(-sizeShape.Width / 2f, -sizeShape.Height / 2f, sizeShape.Width, sizeShape.Height);
                        break;

                    case ItiKindShape.roundedrectangle:
                        // The arc size is raised to at least 5 and then lowered to one less than
                        // the smaller side. Example: with a 100x40 shape, 20 stays 20 and 60
                        // becomes 39; a 3x3 shape gives 2.
                        fRoundedSize = Math.Max(5f, fRoundedSize);
                        fRoundedSize = Math.Min(fRoundedSize, Math.Min(sizeShape.Height - 1f, sizeShape.Width - 1f));
                        graphicsPath.StartFigure();
                        if (fRoundedSize <= 0) fRoundedSize = 1;
                        // Each arc has a diameter of fRoundedSize, so the corner radius is half of
                        // it. The arcs run clockwise from the top-right corner, and CloseFigure
                        // joins them with straight edges.
                        graphicsPath.AddArc(sizeShape.Width / 2f - fRoundedSize ,
                            -sizeShape.Height / 2f  , fRoundedSize , fRoundedSize , 270f, 90f);
                        graphicsPath.AddArc(sizeShape.Width / 2f - fRoundedSize ,
                            sizeShape.Height / 2f - fRoundedSize    , fRoundedSize , fRoundedSize , 0f, 90f);
                        graphicsPath.AddArc(-sizeShape.Width / 2f , sizeShape.Height  / 2f - fRoundedSize           , fRoundedSize , fRoundedSize , 90f, 90f);
                        graphicsPath.AddArc(-sizeShape.Width / 2f , -sizeShape.Height / 2f , fRoundedSize , fRoundedSize , 180f , 90f);
                        graphicsPath.CloseFigure();
                        break;

                    // A star alternates outer points on an ellipse of half the size with inner
                    // points at 40 percent of that radius. The first outer point is at the top.
                    case ItiKindShape.star:
                        graphicsPath.StartFigure();
                        // The size is rounded to whole numbers, and the radii below use integer
                        // halves. Example: a width of 101 gives a radius of 50.
                        Rectangle rectShape = new Rectangle(Convert.ToInt32(-sizeShape.Width / 2f), Convert.ToInt32(-sizeShape.Height /
                        2f), Convert.ToInt32(sizeShape.Width), Convert.ToInt32(sizeShape.Height));
                        float fPercent = 0.4f;
                        float nRadiusX = (rectShape.Width / 2);
                        float nRadiusY = (rectShape.Height / 2);
                        float nsRadiusX = nRadiusX * fPercent;
                        float nsRadiusY = nRadiusY * fPercent;
                        PointF[] pts = new PointF[2 * nNumberOfBorn];
                        int i = 0;
                        // Starting at 90 degrees, with Y negated because screen Y grows downward,
                        // puts the first outer point straight up.
                        float th = Convert.ToSingle(Math.PI / 2);
                        for (; i < nNumberOfBorn; i++)
                        {
                            pts[i * 2].X = nRadiusX * Convert.ToSingle(Math.Cos(th));
                            pts[i * 2].Y = -nRadiusY * Convert.ToSingle(Math.Sin(th));
                            float TestX1 = pts[i * 2].X;
                            float TestY1 = pts[i * 2].Y;
                            // Each inner point lies halfway to the next outer point, pi/n further
                            // on. Example: with n=5 the outer points are at 90, 162, 234 and so
                            // on, and the inner points at 126, 198 and so on.
                            pts[i * 2 + 1].X = nsRadiusX * Convert.ToSingle(Math.Cos(th + Math.PI /
                            nNumberOfBorn));
                            pts[i * 2 + 1].Y = -nsRadiusY * Convert.ToSingle(Math.Sin(th + Math.PI /
                            nNumberOfBorn));
                            // Each turn of the loop advances to the next outer point, one full
                            // step of 2pi/n.
                            th += Convert.ToSingle(2 * Math.PI / nNumberOfBorn);
                        }
                        graphicsPath.AddPolygon(pts);
                        graphicsPath.CloseFigure();
                        break;

                    // A heart is a start point plus six cubic Bezier segments, which is the 3n+1 =
                    // 19 points that AddBeziers needs. Points 0 to 9 form the left half from the
                    // top dip to the bottom tip. Points 10 to 17 mirror them, and point 18 returns
                    // to the start.
                    case ItiKindShape.heart:
                        graphicsPath.StartFigure();
                        Rectangle rectHeart = new Rectangle(Convert.ToInt32(-sizeShape.Width / 2f), Convert.ToInt32(-sizeShape.Height /
                        2f), Convert.ToInt32(sizeShape.Width), Convert.ToInt32(sizeShape.Height));
                        Point[] point = new Point[19];
                        // All coordinates use integer arithmetic on a whole-number rectangle, so
                        // fractions such as Height/5 are truncated.
                        point[0] = new Point(0, rectHeart.Top + rectHeart.Height / 5);
                        point[3] = new Point(rectHeart.Left + rectHeart.Width / 5, rectHeart.Top);
                        point[1] = new Point(point[0].X - (point[0].X - point[3].X) * 4 / 9, point[3].Y + (point[0].Y - point[3].Y) / 6);
                        point[2] = new Point(point[0].X - (point[0].X - point[3].X) * 2 / 3, point[3].Y);
                        point[6] = new Point(rectHeart.Left, rectHeart.Top + rectHeart.Height * 4 / 15);
                        point[4] = new Point(point[3].X - (point[3].X - point[6].X) / 3, point[3].Y);
                        point[5] = new Point(point[6].X, point[3].Y + (point[6].Y - point[3].Y) / 5);
                        point[9] = new Point(0, rectHeart.Bottom);
                        point[7] = new Point(point[6].X, point[6].Y + (point[9].Y - point[6].Y) * 6 / 22);
                        point[8] = new Point(point[6].X + (point[9].X - point[6].X) / 5, point[6].Y + (point[9].Y - point[6].Y) *
                        14 / 22);
                        // Mirrors a left-half point across the vertical centre. Example: with
                        // width 100, Left is -50 and Right is 50, so x=-40 becomes 50-(-40+50) =
                        // 40.
                        for (int j = 10; j < 18; j++)
                        {
                            point[j].X = rectHeart.Right - (point[18 - j].X - rectHeart.Left);
                            point[j].Y = point[18 - j].Y;
                        }
                        point[18] = point[0];
                        graphicsPath.AddBeziers(point);
                        graphicsPath.CloseFigure();
                        break;

                    // A diamond runs through the midpoints of the four sides.
                    case ItiKindShape.diamond:
                        graphicsPath.StartFigure();
                        graphicsPath.AddLine(-sizeShape.Width / 2f, 0f, 0f, -sizeShape.Height / 2f);
                        // Within one figure the path joins the end of the first segment to the
                        // start of the second, so the top-to-right edge is added automatically.
                        // CloseFigure then adds the bottom-to-left edge.
                        graphicsPath.AddLine(sizeShape.Width / 2f, 0f, 0f, sizeShape.Height / 2f);
                        graphicsPath.CloseFigure();
                        break;

                    // A single tick: from the left edge at one sixth of the height below centre,
                    // down to the bottom edge at one sixth of the width left of centre, then up to
                    // the top-right corner. The path is open, and Draw never fills it.
                    case ItiKindShape.check1:
                        graphicsPath.AddLine(-sizeShape.Width / 2f, sizeShape.Height / 6f, -sizeShape.Width / 6f, sizeShape.Height /
                        2f);
                        graphicsPath.AddLine(-sizeShape.Width / 6f, sizeShape.Height / 2f, sizeShape.Width / 2f, -sizeShape.Height /
                        2f);
                        break;

                    // A V in the left half, pointing at the centre. Draw adds its mirror check3
                    // beside it.
                    case ItiKindShape.check2:
                        graphicsPath.AddLine(-sizeShape.Width / 2f, -sizeShape.Height / 2f, 0f, 0f);
                        graphicsPath.AddLine(0f, 0f, -sizeShape.Width / 2f, sizeShape.Height / 2f);
                        break;

                    case ItiKindShape.check3:
                        graphicsPath.AddLine(sizeShape.Width / 2f, sizeShape.Height / 2f, 0f, 0f); //for drawing shape's outline
                        graphicsPath.AddLine(0f, 0f, sizeShape.Width / 2f, -sizeShape.Height / 2f);
                        break;
                }
            }
            catch (Exception x)
            {
                // The error is only logged, and the possibly partial path is still returned.
                ItiApp.WriteEVNETECLogFile(x.ToString());
            }

            return graphicsPath;
        }

        #endregion

        #region " Event "

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {

        }

        /// <summary>
        /// Rebuilds state after deserialization: the centre, the size from the older field, the
        /// document reference, any missing index or name, and the angle from the older field.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // The centre is always recomputed as the midpoint of _Position, which is correct even
            // for a line with negative width or height.
            _ptfcenter = new PointF(_Position.Left + _Position.Width / 2f, _Position.Top + _Position.Height / 2f);

            if (_szfsize.IsEmpty && !_sizeShape.IsEmpty)
            {
                _szfsize = _sizeShape;
            }

            // During command-line processing the application's own document is attached; otherwise
            // the main frame's document is used.
            m_pDocument = ItiApp.IsProcessCommandLine ? ItiApp.itiDoc : ItiApp.MainFrame.Document;
            if (this.Index == -1)
            {
                this.Index = m_pDocument.GetAvailableObjectIndex(typeof(ItiShape));
            }
            if (this.Name == "")
            {
                this.Name = ObjectDefaultNameArrray[2] + Index.ToString();
            }
            // The older angle field is used only when the current angle is zero, so a rotation
            // that was already set is kept.
            if (_fAngle != 0 && _fcurl == 0) _fcurl = _fAngle;
        }

        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {

        }

        [OnSerialized]
        private void OnSerialized(StreamingContext context)
        {

        }

        #endregion
    }
}
