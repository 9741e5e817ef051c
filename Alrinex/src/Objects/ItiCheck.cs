/*
 * Places a checkbox mark on a form page and can bind its checked state to one cell of the data
 * spreadsheet. Assigning TableFieldIndex or TableRowIndex reads that cell through IsTrue into the
 * checked state. Assigning IsChecked directly writes "TRUE" or "FALSE" back to the same cell. Both
 * directions resolve the sheet through GetTableSheet and share the _isCheckedByTable flag, which
 * stops a value just read from the table from being written straight back. Draw paints the
 * on-screen frame and then calls DrawCheck for the mark itself, which is the only part that
 * reaches the printer.
 */
using System;
using System.Linq;

using Alrinex.ItiRegistry;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using Alrinex.PropSheet;

namespace Alrinex.Objects
{
    [Serializable]
    class ItiCheck : ItiDrawObject
    {
        /// <summary>
        /// A null document skips index and name assignment, leaving only the base construction and
        /// field defaults; otherwise the object gets the document's next free index for this type
        /// and a default name built from it.
        /// </summary>
        public ItiCheck(ItiDocument itiDoc)
            : base(itiDoc)
        {
            if (itiDoc == null) return;
            Index = itiDoc.GetAvailableObjectIndex(typeof(ItiCheck));
            this.Name = ObjectDefaultNameArrray[8] + Index.ToString();
            base.m_nTransparent = ItiRegistry.AutoValue.ItiCheckTransparent;
        }

        public bool FixRateForCheck
        {
            get { return this.m_bIsFixRate; }
            set { this.m_bIsFixRate = value; }
        } 

        public CHECK_TYPE CheckType
        {
            get { return _check_type; }
            set { _check_type = value; }
        }
        public Color CheckColor
        {
            get { return _check_color; }
            set { _check_color = value; }
        }
        public float Weight
        {
            get { return _fweight; }
            set { _fweight = value; }
        }
        public bool ShowOutline
        {
            get { return _bshow_outline; }
            set { _bshow_outline = value; }
        }
        /// <summary>
        /// Linked means a column index of zero or more is stored; setting true restores the
        /// remembered column (or 0) without reading the sheet, setting false goes through
        /// TableFieldIndex to clear both indexes.
        /// </summary>
        public bool IsLink
        {
            get { return _tablefieldindex >= 0; }
            set
            {
                if (value)
                {
                    if (_nold_table_field >= 0)
                    {
                        _tablefieldindex = _nold_table_field;
                    }
                    else
                        _tablefieldindex = 0;
                }
                else
                    this.TableFieldIndex = -1;
            }
        }
        /// <summary>
        /// Set only while TableFieldIndex loads a value from the sheet, so the IsChecked setter
        /// knows not to write that same value back; not saved with the object.
        /// </summary>
        [NonSerialized]
        private bool _isCheckedByTable = false;
        public bool IsChecked
        {
            get { return _bis_checked; }
            set
            {
                _bis_checked = value;
                if (_tablefieldindex > 0 &&
                    (!_isCheckedByTable))
                {
                    SheetView sheet = GetTableSheet();
                    if (sheet == null) return;

                    // An unset row, or one below the last non-empty data row, falls back to the
                    // sheet's active row. For example, stored row 12 with data ending at row 9
                    // writes to the active row instead.
                    if (_tablerowindex < 0)
                    {
                        _tablerowindex = sheet.ActiveRowIndex;
                    }

                    if (_tablerowindex > sheet.GetLastNonEmptyRow(NonEmptyItemFlag.Data))
                    {
                        _tablerowindex = sheet.ActiveRowIndex;
                    }
                    sheet.SetValue(_tablerowindex, _tablefieldindex, _bis_checked ? "TRUE" : "FALSE");
                }
                _isCheckedByTable = false;
            }
        }

        /// <summary>
        /// Storing a new row reruns the column setter with the current column, so the checked state
        /// is reloaded from the new row's cell.
        /// </summary>
        public int TableRowIndex
        {
            get { return _tablerowindex; }
            set
            {
                _tablerowindex = value;
                this.TableFieldIndex = this._tablefieldindex;
            }
        }
        /// <summary>
        /// Only values above 0 create a link; 0 or a negative value clears both the column and the
        /// row. Any exception is logged and shown in a message box rather than thrown.
        /// </summary>
        public int TableFieldIndex
        {
            get { return _tablefieldindex; }
            set
            {
                try
                {
                    if (value > 0)
                    {
                        // Cleared before any check, so an early return below leaves the object
                        // unlinked.
                        int nOldField = _tablefieldindex;
                        _tablefieldindex = -1;


                        FarPoint.Win.Spread.FpSpread spread = ItiApp.IsProcessCommandLine ? ItiApp.fpSpread : ItiApp.MainFrame.GetSpread();

                        // A column at or past the first sheet's column count is rejected; with 5
                        // columns, value 5 returns and leaves the object unlinked.
                        if (spread.Sheets.Count < 1 ||
                            spread.Sheets[0].ColumnCount <= value) return;

                        SheetView sheet = GetTableSheet();
                        if (sheet == null) return;

                        if (_tablerowindex < 0)
                        {
                            _tablerowindex = sheet.ActiveRowIndex;
                        }

                        if (_tablerowindex > sheet.GetLastNonEmptyRow(NonEmptyItemFlag.Data))
                        {
                            _tablerowindex = sheet.ActiveRowIndex;
                        }

                        // The resolved row is also published to shared application state.
                        ItiApp.m_nBeginRow = _tablerowindex;

                        // Raises the flag before assigning IsChecked so the value read here is not
                        // written back; Convert.ToString turns an empty cell into an empty string,
                        // which reads as unchecked.
                        _isCheckedByTable = true;
                        this.IsChecked = IsTrue(Convert.ToString(sheet.GetValue(_tablerowindex, value)));
                        _nold_table_field = nOldField;
                        _tablefieldindex = value;
                    }
                    else
                    {
                        _tablefieldindex = -1;
                        _tablerowindex = -1;
                    }
                }
                catch (Exception ex)
                {
                    ItiApp.WriteBJYLogFile(ex.ToString());
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Column to restore when IsLink is set back to true; not saved with the object.
        /// </summary>
        [NonSerialized]
        protected int _nold_table_field = -1;
        /// <summary>
        /// Mark shape, color, line weight, outline and initial checked state all start from the
        /// registry's default values.
        /// </summary>
        protected CHECK_TYPE _check_type = (CHECK_TYPE)AutoValue.ItiCheckType;
        protected bool _bis_checked = AutoValue.ItiCheckIsChecked;
        protected Color _check_color = AutoValue.ItiCheckColor;
        protected float _fweight = AutoValue.ItiCheckWeight;
        protected bool _bshow_outline = AutoValue.ItiCheckShowOutline;
        /// <summary>
        /// Both indexes use -1 for "not linked"; the row is filled in lazily from the active row
        /// when a link is made.
        /// </summary>
        private int _tablerowindex = -1;
        private int _tablefieldindex = -1; 
       
        /// <summary>
        /// When set, the mark is drawn in a square whose side is the shorter side of the element.
        /// </summary>
        private bool m_bIsFixRate; 

        public override SizeF MinimumSize()
        {
            return new SizeF(1, 1);
        }

        public override object Clone()
        {
            // The constructor gives the copy a fresh index and default name from the same
            // document; the remaining state is copied field by field.
            ItiCheck itichk = new ItiCheck(this.m_pDocument);
            itichk._bis_checked = _bis_checked;
            itichk._bshow_outline = _bshow_outline;
            itichk._fweight = _fweight;
            itichk._nold_table_field = _nold_table_field;
            // Assigned directly, not through TableFieldIndex, so cloning never reads from or
            // writes to the sheet.
            itichk._tablefieldindex = _tablefieldindex;
            itichk._tablerowindex = _tablerowindex;
            itichk.m_nTransparent = m_nTransparent;
            itichk._check_type = _check_type;
            itichk._check_color = _check_color;
            itichk._szfsize = _szfsize;
            itichk._ptfcenter = _ptfcenter;
            itichk._Position = _Position;
            itichk._fcurl = _fcurl;
            itichk.m_bIsFixRate = m_bIsFixRate;
            // Called once the size, center, position and rotation have been copied.
            itichk.EndResize();
            return itichk;
        }

        /// <summary>
        /// Screen output is a translucent frame, the mark, and a red diagonal cross when the
        /// element is excluded from printing; printing and PDF output get only the mark from
        /// DrawCheck. All transforms are made inside a graphics container so the caller's state is
        /// restored at the end.
        /// </summary>
        public override void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
        {

            if (this.m_pDocument == null)
                return;

            if (SetCopying)
            {

                return;
            }

            // Frame alpha is 255 normally and 200 while the element or its group is selected with
            // a stored region, or while it is being created.
            int nTransparent = 255;
            Color clrText;
            if ((rtOldRegion.Location.IsEmpty == false || rtOldRegion.Size.IsEmpty == false) && SetSelection)
            {
                nTransparent = 200;
            }
            else
                if (m_itiGroupParent != null && (m_itiGroupParent.OldRegion.Location.IsEmpty == false || m_itiGroupParent.OldRegion.Size.IsEmpty == false))
                {
                    if (m_itiGroupParent.SetSelection)
                    {
                        nTransparent = 200;
                    }
                }

            if (m_bIsCreating)
            {
                nTransparent = 200;
            }

            GraphicsContainer container = graphics.BeginContainer();

            graphics.ResetTransform();
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            SizeF szFactor = new SizeF(1.0f, 1.0f);
            // The factor maps document units to display units. In point mode at 96 dpi and zoom 1,
            // 96 / 72 gives 1.333, so a 30-unit wide element becomes 40 wide.
            if (ItiDocument.DisplaySystemPixelUnit == false)
            {
                if (ItiApp.MainFrame != null && ItiApp.MainFrame.Document != null)
                {
                    szFactor = new SizeF((ItiApp.ScreenResolution.X / 72.0f) * ItiApp.MainFrame.Document.m_fZoom,
                        (ItiApp.ScreenResolution.Y / 72.0f) * ItiApp.MainFrame.Document.m_fZoom);

                }
                graphics.PageUnit = GraphicsUnit.Point;
            }
            else
            {
                if (ItiApp.MainFrame != null && ItiApp.MainFrame.Document != null)
                {
                    szFactor = new SizeF(ItiApp.MainFrame.Document.m_fZoom,
                        ItiApp.MainFrame.Document.m_fZoom);
                }
                graphics.PageUnit = GraphicsUnit.Pixel;
            }
            RectangleF rtfDraw = new RectangleF(_ptfcenter.X - _szfsize.Width / 2,
                _ptfcenter.Y - _szfsize.Height / 2,
                _szfsize.Width, _szfsize.Height);
            Rectangle rtDraw = new Rectangle(Convert.ToInt32(rtfDraw.Left * szFactor.Width)
                , Convert.ToInt32(rtfDraw.Top * szFactor.Height)
                , Convert.ToInt32(rtfDraw.Width * szFactor.Width)
                , Convert.ToInt32(rtfDraw.Height * szFactor.Height));
            // A nonzero angle rotates the drawing by _fcurl degrees about the center of _Position.
            if (_fcurl != 0)
            {
                graphics.TranslateTransform(_Position.X + _Position.Width / 2, _Position.Y + _Position.Height / 2);
                graphics.RotateTransform(_fcurl);
                graphics.TranslateTransform(-(_Position.X + _Position.Width / 2), -(_Position.Y + _Position.Height / 2));
            }
            if (bprint == false)
            {
                if (SetSelection)
                {
                    clrText = ItiRect.ItiTxtColor[2];
                }
                else
                {
                    clrText = ItiRect.ItiTxtColor[1];
                }
                // The fill alpha is the smaller of the selection alpha and the element's
                // transparency percentage mapped to 0..255; 50 percent gives (50 / 100) × 255 =
                // 127.
                SolidBrush drawBrush = new SolidBrush(Color.FromArgb(Math.Min(nTransparent, (int)(((100 - (float)m_nTransparent) / 100.0) * 255)), clrText.R, clrText.G, clrText.B));
                Pen drawPen;
                if (SetLockRegion)
                {
                    drawPen = new Pen(Color.FromArgb(nTransparent, 255, 0, 0));
                }
                else
                {
                    drawPen = new Pen(Color.FromArgb(nTransparent, 0, 0, 0));
                }
                if (ItiDocument.DisplaySystemPixelUnit == false)
                {
                    // rtDraw already includes the zoom, so the zoom is divided out for the frame
                    // and multiplied back before DrawCheck runs.
                    graphics.ScaleTransform(1f / ItiApp.MainFrame.Document.m_fZoom, 1f / ItiApp.MainFrame.Document.m_fZoom);

                }
                else
                {
                    graphics.ScaleTransform(1f / ItiApp.MainFrame.Document.m_fZoom, 1f / ItiApp.MainFrame.Document.m_fZoom);
                }
                graphics.FillRectangle(drawBrush, rtDraw);
                graphics.DrawRectangle(drawPen, rtDraw);
                drawBrush.Dispose();
                drawPen.Dispose();
                if (ItiDocument.DisplaySystemPixelUnit == false)
                {
                    graphics.ScaleTransform(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom);
                }
                else
                {
                    graphics.ScaleTransform(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom);
                }

            }

            DrawCheck(sender, graphics, bprint, bPDF);
           
            // Elements that will not print are marked on screen with red diagonals across their
            // frame.
            if (bprint == false && IsPrinted == false)
            {
                if (ItiDocument.DisplaySystemPixelUnit == false)
                {
                    graphics.ScaleTransform(1f / ItiApp.MainFrame.Document.m_fZoom, 1f / ItiApp.MainFrame.Document.m_fZoom);
                }
                else
                {
                    graphics.ScaleTransform(1f / ItiApp.MainFrame.Document.m_fZoom, 1f / ItiApp.MainFrame.Document.m_fZoom);
                }
                using (Pen crossPen = new Pen(Color.FromArgb(nTransparent, 255, 0, 0)))
                {
                    graphics.DrawLine(crossPen, rtDraw.Left, rtDraw.Top, rtDraw.Right, rtDraw.Bottom);
                    graphics.DrawLine(crossPen, rtDraw.Right, rtDraw.Top, rtDraw.Left, rtDraw.Bottom);
                }
            }
            graphics.EndContainer(container);
        }

        public override Type GetPropertyType()
        {
            return typeof(ItiPrpCheck);
        }

        /// <summary>
        /// Draws the mark inside the element's center-based rectangle; when printing, the unchecked
        /// mark has alpha 0 and so adds nothing visible.
        /// </summary>
        private void DrawCheck(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            // Non-printable elements produce nothing at all on the printer.
            if (bprint && this._is_printed == false) return;

            Pen pen;
            Brush brush;
            SizeF szfsize = this._szfsize;
            RectangleF rtf = new RectangleF(_ptfcenter.X - _szfsize.Width / 2,
                _ptfcenter.Y - _szfsize.Height / 2,
                _szfsize.Width, _szfsize.Height);
            // A thin black frame is printed only when ShowOutline is on.
            if (bprint && this.ShowOutline && _is_printed)
            {
                pen = new Pen(Color.Black, 1);
                graphics.DrawRectangle(pen, rtf.X, rtf.Y, rtf.Width, rtf.Height);
                pen.Dispose();
            }

            // A checked mark uses CheckColor at full opacity with the chosen line weight;
            // unchecked shows light gray on screen.
            if (_bis_checked)
            {
                pen = new Pen(Color.FromArgb(255, CheckColor.R, CheckColor.G, CheckColor.B), _fweight);
                brush = new SolidBrush(Color.FromArgb(255, CheckColor.R, CheckColor.G, CheckColor.B));
            }
            else
            {
                pen = new Pen(Color.FromArgb(bprint ? 0 : 255, 192, 192, 192), _fweight);
                brush = new SolidBrush(Color.FromArgb(bprint ? 0 : 255, 192, 192, 192));
            }

            if (this.m_bIsFixRate)
            {
                // Squares the area on the shorter side: a 40 by 20 element draws its mark in 20 by
                // 20.
                szfsize = new SizeF(this._szfsize.Width > this._szfsize.Height ? this._szfsize.Height : this._szfsize.Width,
                     this._szfsize.Width > this._szfsize.Height ? this._szfsize.Height : this._szfsize.Width);
            }


            // The mark fills 80 percent of the area and stays centered, so a 20 by 20 area gives a
            // 16 by 16 mark inset by 2 on each side.
            rtf = new RectangleF(_ptfcenter.X - szfsize.Width / 2 * 0.8f,
               _ptfcenter.Y - szfsize.Height / 2 * 0.8f,
               szfsize.Width * 0.8f, szfsize.Height * 0.8f);

            switch (this.CheckType)
            {
                case CHECK_TYPE.CHECK:
                    // Tick from the left edge at two thirds of the height, down to the bottom at
                    // one third of the width, up to the top-right corner.
                    PointF[] pfs = new PointF[]{new PointF(rtf.X, rtf.Y + rtf.Height * 2 / 3),
                    new PointF(rtf.X + rtf.Width / 3, rtf.Bottom),
                    new PointF(rtf.Right, rtf.Y)};
                    graphics.DrawLines(pen, pfs);
                    break;
                case CHECK_TYPE.CROSS:
                    graphics.DrawLine(pen, rtf.Location, new PointF(rtf.Right, rtf.Bottom));
                    graphics.DrawLine(pen, new PointF(rtf.Left, rtf.Bottom),
                       new PointF(rtf.Right, rtf.Top));
                    break;
                case CHECK_TYPE.CIRCLE:
                    graphics.DrawEllipse(pen, rtf);
                    break;
                case CHECK_TYPE.RECTANGLE:
                    graphics.DrawRectangle(pen, rtf.X, rtf.Y, rtf.Width, rtf.Height);
                    break;
                case CHECK_TYPE.CIRCLE_FILL:
                    graphics.FillEllipse(brush, rtf);
                    break;
                case CHECK_TYPE.RECTANGLE_FILL:
                    graphics.FillRectangle(brush, rtf);
                    break;
            }
            pen.Dispose();
            brush.Dispose();
        }
        /// <summary>
        /// Accepts "1", "ON" and "TRUE" after trimming and upper-casing, plus their full-width
        /// forms; anything else, including an empty string, is false, and a null argument throws at
        /// Trim.
        /// </summary>
        public static bool IsTrue(string strTrue)
        {
            strTrue = strTrue.Trim();
            strTrue = strTrue.ToUpper();
            return strTrue == "1" || strTrue == "１"
                 || strTrue == "ON" || strTrue == "ＯＮ"
                 || strTrue == "ON" || strTrue == "TRUE"
                 || strTrue == "ＴＲＵＥ" || strTrue == "TRUE";
        }
        /// <summary>
        /// In command-line mode the document's own table sheet is preferred, then the first sheet
        /// of the shared spread, or null if that spread has none. In the interactive case a sheet
        /// is returned only when the spread has exactly one.
        /// </summary>
        private FarPoint.Win.Spread.SheetView GetTableSheet()
        {
            if (ItiApp.IsProcessCommandLine)
            {
                if (m_pDocument != null &&
                    m_pDocument.m_itiTable != null &&
                    m_pDocument.m_itiTable.m_sheet != null)
                {
                    return m_pDocument.m_itiTable.m_sheet;
                }
                else
                {
                    if (1 > ItiApp.fpSpread.Sheets.Count)
                    {
                        return null;
                    }
                    else
                    {
                        return ItiApp.fpSpread.Sheets[0];
                    }
                }

            }
            else
            {
                if (ItiApp.MainFrame.GetSpread().Sheets.Count != 1)
                {
                    return null;
                }
                return ItiApp.MainFrame.GetSpread().Sheets[0];
            }
        }
        /// <summary>
        /// After loading, the document reference is taken from the application's current document,
        /// the command-line one or the main frame's.
        /// </summary>
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            m_pDocument = ItiApp.IsProcessCommandLine ? ItiApp.itiDoc : ItiApp.MainFrame.Document;

        }

    }
}
