/*
 * Lays out a grid of text cells on the design surface and fills them from the rows of sheet 0
 * whose first column holds true, one grid column per entry of m_listSelectOrder. Column and row
 * dividers are kept as cumulative offsets from the grid's top-left corner in m_listWidth and
 * m_listHeight. UpdateCellRegion turns these into the regions of the ItiRect cells in
 * m_listLinkRect, which are stored row by row, and then resets the grid's own size to the last
 * divider. BeginRow and Refresh copy sheet text into the cells and into the formula sheet, at
 * addresses taken from the labels built by AssignCellLabel. Divider dragging is split between
 * IsMouseOnCrossLine, which picks a divider, and ResizeTexture, which previews or commits the
 * move. A layout loads either by serialization, finished in OnDeserialized, or from tagged text in
 * ParsingItiXML, which builds the first row of cells and then copies it down to the other rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Alrinex.Properties;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Alrinex.PropSheet;
using Alrinex;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace Alrinex.Objects
{
    /// <summary>
    /// Serializable so a whole layout can be saved and restored; fields marked NonSerialized hold
    /// drag state, which OnDeserialized resets after loading.
    /// </summary>
    [Serializable()]
    class ItiTableLink : ItiDrawObject
    {
        #region 属性变量

        /// <summary>
        /// Smallest distance, in layout units, that ResizeTexture keeps between a dragged divider
        /// and its neighbour or the grid edge. A drag that would come closer is answered with the
        /// last accepted mouse point instead.
        /// </summary>
        public const float MiniDistance             = 10f;
        /// <summary>
        /// Cumulative bottom edge of each grid row, measured from the grid's top, so entry i is the
        /// sum of the heights of rows 0..i. Five rows of 20 give 20,40,60,80,100, and the last
        /// entry is the grid height. UpdateCellRegion lays out cells only when this list has
        /// exactly m_nNumRows entries.
        /// </summary>
        public List<float> m_listHeight             = new List<float>();
        /// <summary>
        /// Cumulative right edge of each grid column from the grid's left, with one entry per entry
        /// of m_listSelectOrder. Columns 50, 70 and 80 wide give 50,120,200, and the last entry
        /// becomes the grid width. The list is sorted after every committed drag so it stays
        /// ascending.
        /// </summary>
        public List<float> m_listWidth              = new List<float>();
        /// <summary>
        /// Cells stored row by row: the cell for grid row r and column c sits at r *
        /// m_listSelectOrder.Count + c. Layout runs only when the count equals columns times rows.
        /// </summary>
        public List<ItiRect> m_listLinkRect          = new List<ItiRect>();
        /// <summary>
        /// Pen width of the dividers and the outer frame; while m_bShowEdge is set, the cells also
        /// take m_colorEdge as their edge colour.
        /// </summary>
        public int m_nWeightTextureLine             = 1;
        public Boolean m_bShowEdge;
        public Color m_colorEdge                    = Color.Black;
        /// <summary>
        /// Number of grid rows; the constructor lowers it to the sheet's row count when the sheet
        /// has fewer than five rows.
        /// </summary>
        public int m_nNumRows                       = 5;
        /// <summary>
        /// Inset between a cell and its column dividers. UpdateCellRegion lowers it so it never
        /// exceeds half the narrowest column minus three, and it never goes below one.
        /// </summary>
        public int m_nTextureHorizoDistance;
        /// <summary>
        /// Inset between a cell and its row dividers, lowered by UpdateCellRegion in the same way
        /// as the horizontal one, using the row heights.
        /// </summary>
        public int m_nTextureVerticDistance;
        /// <summary>
        /// Sheet columns available to the grid. The constructor fills it with 1 up to the last
        /// column, and RemoveColumns takes removed columns out and renumbers the ones after them.
        /// </summary>
        public List<int> m_listFieldOrder           = new List<int>();
        /// <summary>
        /// Sheet column shown by each grid column, left to right; its count is the number of grid
        /// columns. The constructor never adds sheet column 0, because that column holds each row's
        /// highlight flag.
        /// </summary>
        public List<int> m_listSelectOrder          = new List<int>();
        /// <summary>
        /// True while a divider is being dragged; Draw then paints the preview line and draws the
        /// cells with reduced alpha.
        /// </summary>
        [NonSerialized]
        public Boolean m_bIsMovingCrossLine;
        /// <summary>
        /// Preview of the dragged divider in layout units. It has zero width for a vertical divider
        /// and zero height for a horizontal one, so Draw paints it as a line from its location to
        /// its far corner.
        /// </summary>
        [NonSerialized]
        public RectangleF m_rtMovingCrossLine       = new RectangleF();
        //=====================================================
        //                          m_nFocusIdxX,m_nFocusIdxY分别指示鼠标抓到
        //   |<--||-->|
        //   o   |Width|  o    o    o
        //       | |   |
        //       | |---|
        //       | |   |
        //       | |   |
        //       | |---|
        //       | |   |
        //       |/|   |
        //       |_|   |
        //          |---|    
        //.
        //.
        //======================================================
        [NonSerialized]
        private int nFocusIdxX=-1;
        /// <summary>
        /// Index into m_listHeight of the horizontal divider under the mouse or being dragged, with
        /// -1 meaning none; nFocusIdxX does the same for m_listWidth. IsMouseOnCrossLine sets both,
        /// and ResizeTexture uses them and resets them to -1 on commit.
        /// </summary>
        [NonSerialized]
        private int nFocusIdxY=-1;
        /// <summary>
        /// Screen-pixel copy of the dragged divider. ResizeTexture sets it while previewing and
        /// clears it to an empty rectangle on commit.
        /// </summary>
        [NonSerialized]
        private Rectangle rtResizingLine            = new Rectangle();
        /// <summary>
        /// Only points that pass the MiniDistance checks are stored here, so this is where a drag
        /// falls back when it goes too far.
        /// </summary>
        [NonSerialized]
        private PointF ptOldMouse                   = new PointF();     //上次记录的鼠标位置
        //===============================================
        [NonSerialized]
        public Boolean m_bCellSizeAuto              = true;
        /// <summary>
        /// With m_bCellSizeAuto set, a resize of the grid scales every divider by the same ratio,
        /// and Initialize sizes columns by text length. With m_bCellSizeFit set, the grid's size
        /// follows its cells: the Region setter refuses size changes, and a committed drag shifts
        /// the later dividers and resizes the grid. OnDeserialized resets the two flags to true and
        /// false.
        /// </summary>
        [NonSerialized]
        public Boolean m_bCellSizeFit;  //当改变背景表大小时，由自己发起的动作
        //===============================================
        //序列化和反序列化时使用的信息
        [OptionalField(VersionAdded = 5)]
        protected bool _is_generalize_fontsize;
        #endregion

        /// <summary>
        /// First sheet row the grid scans for highlighted rows; it is set through BeginRow, which
        /// caps it at the active sheet's last row.
        /// </summary>
        int _nBeginRow = 0;
        /// <summary>
        /// The setter runs GeneralizeFontSize before storing the flag. Either way, every cell is
        /// set to the smallest font size among cells with text, so turning sharing off does not
        /// restore earlier sizes.
        /// </summary>
        public bool IsGeneralizedFontSize
        {
            get { return _is_generalize_fontsize; }
            set
            {
                GeneralizeFontSize(value);
                _is_generalize_fontsize = value;
            }
        }

        /// <summary>
        /// Rotation is refused; all layout here is built from axis-aligned offsets.
        /// </summary>
        public override bool CanRotate
        {
            get
            {
                return false;
            }
        }
        public override bool MustGenerateRegionChange
        {
            get
            {
                return true;
            }
        }
        //==================================================
        //                 制作表框的范围                            
        //==================================================
        public override SizeF MinimumSize()
        {
            // Reports the cell count as both minimum width and minimum height; the Region setter
            // applies its own minimum of one unit per column and per row.
            return new SizeF((float)m_listLinkRect.Count, (float)m_listLinkRect.Count);
        }
        //重载大小定义
        public override RectangleF Region
        {
            get
            {
                return _Position;
            }
            // Setting a region turns it into a rectangle with positive size, keeps at least one
            // unit per column and per row, rescales the dividers when auto sizing is on, and lays
            // out the cells again.
            set
            {
                // Minimum size is one unit per column in width and one per row in height, so a
                // 3-column, 5-row grid asked to shrink to 2 wide is held at 3.
                SizeF szfMinSize    = new SizeF(0,0);
                szfMinSize.Width    = (float)m_listWidth.Count;
                szfMinSize.Height   = (float)m_listHeight.Count;
                if (Math.Abs(value.Width) < szfMinSize.Width)
                    value.Width = szfMinSize.Width;
                if (Math.Abs(value.Height) < szfMinSize.Height)
                    value.Height = szfMinSize.Height;
                
                // A rectangle dragged up or to the left arrives with a negative size. Taking the
                // smaller edge as origin and the absolute size turns it into a normal rectangle.
                RectangleF rtNewPos = new RectangleF(
                    Math.Min(value.Left, value.Right),
                    Math.Min(value.Top, value.Bottom),
                    Math.Abs(value.Width),
                    Math.Abs(value.Height));
                try
                {
                    // Only an existing, non-empty position can be the base for rescaling, which
                    // also keeps the ratios below from dividing by zero.
                    if (m_listWidth != null && m_listHeight != null)
                        if (!_Position.IsEmpty)
                        {
                            // With the region locked, the setter returns before storing anything,
                            // so position and size stay unchanged.
                            if (SetLockRegion)
                                return;
                            // When the grid follows its cells, a new size is refused by returning
                            // without storing it; a move that keeps the same size still goes
                            // through.
                            if (m_bCellSizeFit)
                            {
                                if (_Position.Width != rtNewPos.Width ||
                                    _Position.Height != rtNewPos.Height)
                                    return;
                            }
                            // Every cumulative divider is multiplied by the ratio of new size to
                            // old size. Widths 50,120,200 on a grid going from 200 to 300 wide
                            // become 75,180,300, so the last divider still matches the width.
                            if (m_bCellSizeAuto)
                            {
                                float w = rtNewPos.Width / _Position.Width;
                                for (int i = 0; i < m_listWidth.Count; i++)
                                    m_listWidth[i] *= w;

                                float y = rtNewPos.Height / _Position.Height;
                                for (int i = 0; i < m_listHeight.Count; i++)
                                    m_listHeight[i] *= y;
                            }
                        }
                }
                catch (System.Exception eg)
                {
                    // A failure while rescaling is logged, and the new rectangle is still stored
                    // below.
                    ItiApp.WriteBJYLogFile (eg.ToString());
                }

                // Size and centre are derived from the stored position so that the three fields
                // agree.
                _Position   = rtNewPos;
                _szfsize    = new SizeF(Math.Abs(_Position.Width), Math.Abs(_Position.Height));
                _ptfcenter  = new PointF(Math.Min(_Position.Left, _Position.Right) + Math.Abs(_szfsize.Width) / 2,
                    Math.Min(_Position.Top, _Position.Bottom) + Math.Abs(_szfsize.Height) / 2);
                
                // Layout runs only once dividers exist. UpdateCellRegion then sets the size from
                // the last dividers, so when auto sizing is off the size snaps back to the
                // dividers rather than keeping the requested one.
                if (m_listWidth != null && m_listHeight != null)
                    if (m_listWidth.Count > 0 && m_listHeight.Count > 0)
                        if (!_Position.IsEmpty)
                        {
                            UpdateCellRegion();
                            if (_is_generalize_fontsize)
                                GeneralizeFontSize(_is_generalize_fontsize);
                        }
            }
        }
        public int BeginRow
        {
            get { return _nBeginRow; }
            // Storing a start row refills the whole grid from the sheet. The text of each
            // highlighted row goes into one grid row, and the value also goes into the formula
            // sheet cell named by each cell's label.
            set
            {
                // Capped at the active sheet's last row and published to ItiApp.m_nBeginRow before
                // any filling happens.
                _nBeginRow = value;
                if (!ItiApp.IsProcessCommandLine)
                    _nBeginRow = Math.Min(ItiApp.MainFrame.GetSpread().ActiveSheet.Rows.Count - 1, _nBeginRow);
                else
                    _nBeginRow = Math.Min(ItiApp.fpSpread.ActiveSheet.Rows.Count - 1, _nBeginRow);
                ItiApp.m_nBeginRow = _nBeginRow;

                int nTableCol;
                ItiRect itiRect;
                string strTxt;
                int nItirectCount = m_listSelectOrder.Count;
                // Without a document or its table, the start row is stored but nothing is filled.
                if (m_pDocument == null)
                    return;
                if (m_pDocument.m_itiTable == null)
                    return;
                // Values are read from the first sheet of the spread, while the results are
                // written to the separate formula sheet.
                SheetView sheetTable = ItiApp.IsProcessCommandLine ? ItiApp.fpSpread.Sheets[0] :
                    ItiApp.MainFrame.GetSpread().Sheets[0];
                int nColCount = sheetTable.ColumnCount;
                int nRowCount = sheetTable.RowCount;
                SheetView sheetFormula = ItiApp.IsProcessCommandLine ? ItiApp.fpSheetForFormula :
                    ItiApp.MainFrame.fpSheetForFormula;
                try
                {
                    // nRow counts filled grid rows and nTableRowIdx walks the sheet; a sheet row
                    // is used only if column 0 holds true. Example: start 0, three grid rows, four
                    // sheet rows flagged true,false,true,false. Grid row 0 takes sheet row 0, grid
                    // row 1 takes sheet row 2, and grid row 2 is blanked once the walk passes row
                    // 3.
                    int nTableRowIdx = _nBeginRow;
                    for (int nRow = 0; nRow < m_nNumRows; )
                    {
                        if (nTableRowIdx < nRowCount && sheetTable.GetValue(nTableRowIdx,0) != null &&
                            (bool) sheetTable.GetValue(nTableRowIdx, 0)==true)
                        { 
                            // Grid column nCol shows sheet column m_listSelectOrder[nCol]; a
                            // column beyond the sheet's last column shows empty text.
                            for (int nCol = 0; nCol < nItirectCount; nCol++)
                            {
                                nTableCol = nRow * nItirectCount + nCol;
                                itiRect = m_listLinkRect[nTableCol];
                                // The formula sheet address is the cell's label with its 't'
                                // characters removed, so label tA2 addresses A2.
                                Cell cell = sheetFormula.Cells[itiRect.m_TableCellLabel.Replace("t","")];
                                if (m_listSelectOrder[nCol] >= nColCount)
                                    strTxt = "";
                                else
                                    strTxt = Convert.ToString(sheetTable.GetValue(nTableRowIdx, m_listSelectOrder[nCol]));
                                // Trimming and half-width or full-width digit conversion follow
                                // the cell's own settings, before the text is formatted.
                                if (itiRect.Trim)
                                    strTxt = strTxt.Trim();
                                if (itiRect.NumericConvertState != CONVERT_HALF2FULL.KEEP)
                                    strTxt = ItiRect.ConvertNumberToHalfOrFull(strTxt, itiRect.NumericConvertState == CONVERT_HALF2FULL.FULL);
                                // First-row cells keep their own formatting. Each lower cell is
                                // replaced by a clone of the cell above and given back its own
                                // position and size, so formatting set on the first row spreads
                                // down the grid.
                                if (nRow == 0)
                                    itiRect.TextFormat = itiRect.UnifiedTextFormat(strTxt);
                                else
                                {
                                    ItiRect itiRectPrevious = m_listLinkRect[(nRow - 1) * nItirectCount + nCol];
                                    if (itiRectPrevious == null)
                                        itiRect.TextFormat = itiRect.UnifiedTextFormat(strTxt);
                                    else
                                    {
                                        RectangleF rt = itiRect.Region;
                                        // The clone gets Index -1 and IsPrinted, like every cell
                                        // this class creates, and then takes the old cell's slot
                                        // in the list.
                                        itiRect = (ItiRect)itiRectPrevious.Clone();
                                        itiRect.Index = -1;
                                        itiRect.Center = new PointF(Math.Min(rt.Left, rt.Right) + Math.Abs(rt.Width) / 2,
                                             Math.Min(rt.Top, rt.Bottom) + Math.Abs(rt.Height) / 2);
                                        itiRect.Size = new SizeF(Math.Abs(rt.Width), Math.Abs(rt.Height));
                                        itiRect.TextFormat = itiRect.UnifiedTextFormat(strTxt);
                                        itiRect.IsPrinted = true;
                                        m_listLinkRect[nTableCol] = itiRect;
                                    }
                                }
                                // The formula cell receives the text with its number formatting
                                // removed, or 0 when RemoveFormatNumber returns false.
                                if (cell != null)
                                    if (ItiRect.RemoveFormatNumber(ref strTxt))
                                        cell.Text = strTxt;
                                    else
                                        cell.Text = "0";
                            }
                            nRow++;
                        }
                        // Once the sheet is exhausted, each remaining grid row gets empty text and
                        // its formula cells are set to 0. This happens one grid row per pass,
                        // because nTableRowIdx no longer advances.
                        if (nTableRowIdx >= nRowCount)
                        {
                            for (int nCol = 0; nCol < nItirectCount; nCol++)//处理Column显示
                            {
                                nTableCol = nRow * nItirectCount + nCol;
                                itiRect = m_listLinkRect[nTableCol];
                                Cell cell = sheetFormula.Cells[itiRect.m_TableCellLabel.Replace("t", "")];
                                itiRect.TextFormat = itiRect.UnifiedTextFormat("");
                                if (cell != null)
                                    cell.Text = "0";
                            }
                            nRow++;
                        }
                        else nTableRowIdx++;
                    }
                    // Labels are reassigned after filling, so every cell, including the clones
                    // placed in lower rows, has a label for its own row.
                    AssignCellLabel();
                    if (_is_generalize_fontsize)
                        GeneralizeFontSize(_is_generalize_fontsize);
                }
                catch (System.Exception eg)
                {
                    ItiApp.WriteBJYLogFile(eg.ToString());
                }
            }
        }
        /// <summary>
        /// When read, the first cell stands for the whole grid. With no cells, the registry default
        /// is reported and a write is ignored.
        /// </summary>
        public override bool IsNoBackColor
        {
            get
            {
                if (m_listLinkRect.Count > 0)
                    return m_listLinkRect[0].IsNoBackColor;
                else
                    return ItiRegistry.Default.NoBackColor;
            }
            set
            {
                if (m_listLinkRect.Count < 1)
                    return;
                foreach (ItiRect it in m_listLinkRect)
                    it.IsNoBackColor = value;
            }
        }
        /// <summary>
        /// Same rule as IsNoBackColor: read from the first cell or the registry default, and
        /// written to every cell only when cells exist.
        /// </summary>
        public bool NoBackInPrint
        {
            get
            {
                if (m_listLinkRect.Count > 0)
                    return m_listLinkRect[0].m_bNoBackInPrint;
                else
                    return ItiRegistry.Default.NoBackInPrint;
            }
            set
            {
                if (m_listLinkRect.Count < 1)
                    return;
                foreach (ItiRect it in m_listLinkRect)
                    it.m_bNoBackInPrint = value;
            }
        }

        public override bool SetCopying
        {
            get
            {
                return m_bCopying;
            }
            // The copying state is pushed to every cell so that the cells draw the same way as the
            // grid.
            set
            {
                m_bCopying = value;
                foreach(ItiRect ir in m_listLinkRect)
                {
                    ir.SetCopying = value;
                }
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="itiDoc"></param>
        /// 
        public ItiTableLink(ItiDocument itiDoc ) : base( itiDoc)
        {
            // The document's table sheet is used first; if it has none, sheet 0 of the spread for
            // the current mode is used.
            SheetView sheet = itiDoc.m_itiTable.m_sheet;
            if (sheet == null)
                sheet = ItiApp.IsProcessCommandLine ? ItiApp.fpSpread.Sheets[0] :
                    ItiApp.MainFrame.GetSpread().Sheets[0];
            if (sheet == null)
                return;
            int columnCount = sheet .ColumnCount ;
            // Every other sheet column starts out both available and shown, in sheet order, so a
            // sheet with 6 columns gives 1..5.
            for(int nItr = 1;nItr<columnCount;nItr ++) //idx = 0的为是否高亮的选项
            {
                m_listFieldOrder.Add ( nItr);
                m_listSelectOrder.Add ( nItr);
            }
            // Five rows by default, or fewer when the sheet has fewer rows.
            if (sheet.RowCount < 5)
                m_nNumRows = sheet.RowCount;
            if (itiDoc == null)
                return;
            // Takes the next free object index for this type and the default name of the link
            // tool.
            Index = itiDoc.GetAvailableObjectIndex(typeof(ItiTableLink));

            Name = ItiDrawObject.ObjectDefaultNameArrray[(int)ToolID.Link];
        }

        /// <summary>
        /// Clears and drops the lists without disposing the cells; Dispose below also disposes each
        /// cell.
        /// </summary>
        ~ItiTableLink()
        {
            if (m_listFieldOrder != null) m_listFieldOrder.Clear();
            m_listFieldOrder = null;
            if (m_listHeight != null) m_listHeight.Clear();
            m_listHeight = null;
            if (m_listLinkRect != null) m_listLinkRect.Clear();
            m_listLinkRect = null;
            if (m_listSelectOrder != null) m_listSelectOrder.Clear();
            m_listSelectOrder = null;
            if (m_listWidth != null) m_listWidth.Clear();
            m_listWidth = null;
        }
        /// <summary>
        /// Runs only once, guarded by disposed. Every cell is disposed before the lists are
        /// dropped, so the object cannot be laid out or drawn afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (m_listFieldOrder != null) m_listFieldOrder.Clear();
                m_listFieldOrder = null;
                if (m_listHeight != null) m_listHeight.Clear();
                m_listHeight = null;
                if (m_listLinkRect != null)
                {
                    for (int i = 0; i < m_listLinkRect.Count; i++)
                        m_listLinkRect[i].Dispose();
                    m_listLinkRect.Clear();
                    m_listLinkRect = null;
                }
                if (m_listSelectOrder != null) m_listSelectOrder.Clear();
                m_listSelectOrder = null;
                if (m_listWidth != null) m_listWidth.Clear();
                m_listWidth = null;

                this.disposed = true;
            }
        }

        /// <summary>
        /// 复制目标
        /// </summary>
        /// <returns></returns>
        /// 
        public override Object Clone ()
        {
            // The copy is built through the constructor and then overwritten field by field. This
            // replaces the defaults it took from the sheet, and the transient drag state is copied
            // as well.
            ItiTableLink itiObj = new ItiTableLink(m_pDocument);
            itiObj.SetPreview = base.SetPreview;
            itiObj.m_bCopying = m_bCopying;
            itiObj.SetLockRate = base.SetLockRate;
            itiObj.SetLockRegion = base.SetLockRegion;
            itiObj.fObjectHW = this.fObjectHW;
            itiObj._ptfcenter = this._ptfcenter;
            itiObj._szfsize = this._szfsize;
            itiObj._fcurl = this._fcurl;
            // Lists are copied into the clone's own lists, so its dividers and column choices can
            // change independently of the original.
            itiObj.m_listHeight.Clear ();
            itiObj.m_listHeight.AddRange (m_listHeight);
            itiObj.m_listWidth.Clear ();
            itiObj.m_listWidth.AddRange (m_listWidth);
            itiObj.m_listFieldOrder.Clear ();
            itiObj.m_listFieldOrder.AddRange (m_listFieldOrder);
            itiObj.m_listSelectOrder.Clear ();
            itiObj.m_listSelectOrder.AddRange (m_listSelectOrder);
            itiObj.m_nNumRows = m_nNumRows;
            itiObj._nBeginRow = this._nBeginRow;
            itiObj.m_nWeightTextureLine = m_nWeightTextureLine;
            itiObj.m_bShowEdge = m_bShowEdge;
            itiObj.m_colorEdge = m_colorEdge;
            itiObj.m_nTextureHorizoDistance = m_nTextureHorizoDistance;
            itiObj.m_nTextureVerticDistance = m_nTextureVerticDistance;
            itiObj.m_bCellSizeAuto = m_bCellSizeAuto;
            itiObj.m_bCellSizeFit = m_bCellSizeFit;
            itiObj.m_bIsMovingCrossLine = m_bIsMovingCrossLine;
            itiObj.m_rtMovingCrossLine = m_rtMovingCrossLine;
            itiObj.nFocusIdxX = nFocusIdxX;
            itiObj.nFocusIdxY = nFocusIdxY;
            itiObj.rtResizingLine = rtResizingLine;
            itiObj.ptOldMouse = ptOldMouse;
            itiObj._Position = this._Position;

            // Cells are cloned one by one, so the copy does not share cell objects with the
            // original; EndResize runs only after all of them are in place.
            foreach (ItiRect rt in m_listLinkRect )
                itiObj.m_listLinkRect.Add((ItiRect)rt.Clone());
            itiObj.EndResize();
            return itiObj;
        }
        /// <summary>
        /// 绘制目标
        /// </summary>
        /// <param name="graphics"></param>
        /// 
        public override void Draw(object sender,System.Drawing.Graphics graphics,Boolean bprint,Boolean bPDF)
        {            
            // Paints the cells first, then the dividers and outer frame when m_bShowEdge is set,
            // then the preview of a dragged divider. When printing to anything other than PDF, a
            // print-scale transform is added for the frame and removed afterwards.
            Color c;
            SolidBrush br;
            int nAlpha;
            Pen pen,pen1;
            //绘制背景
            if (_Position.IsEmpty)
                return;
            // A grid without cells is shown as a filled green box, semi-transparent while being
            // created, with a black outline.
            if (m_listLinkRect.Count < 1)
            {
                if (m_bIsCreating)
                    c = Color.FromArgb(200, 0, 255, 0);
                else
                    c = Color.Green;
                br = new SolidBrush(c);
                graphics.FillRectangle(br, _Position);
                graphics.DrawRectangle(Pens.Black, _Position.X, _Position.Y, _Position.Width, _Position.Height);
                br.Dispose();
            }
            // Alpha drops to 200 while the grid is being created, while a divider is being
            // dragged, or while it or its group is being moved while selected. The cells learn of
            // this through m_bIsCellAndMoving.
            nAlpha = 255;
            if (m_bIsCreating || m_bIsMovingCrossLine || (!rtOldRegion.Location.IsEmpty || !rtOldRegion.Size.IsEmpty) && SetSelection ||
                (m_itiGroupParent != null && (!m_itiGroupParent.OldRegion.Location.IsEmpty || !m_itiGroupParent.OldRegion.Size.IsEmpty) &&
                m_itiGroupParent.SetSelection))
                nAlpha = 200;
            if (m_itiGroupParent != null)
            {
                if (!m_itiGroupParent.OldRegion.Location.IsEmpty || !m_itiGroupParent.OldRegion.Size.IsEmpty)
                    if (m_itiGroupParent.SetSelection)
                        nAlpha = 200;
            }
            // Before drawing, each cell takes the grid's lock, selection and copying state and its
            // edge colour, which is black when the frame is hidden.
            for (int i = 0; i < m_listLinkRect.Count; i++)
            {
                m_listLinkRect[i].m_bIsCellAndMoving    = (nAlpha < 255);
                m_listLinkRect[i].SetLockRegion         = SetLockRegion;
                m_listLinkRect[i].SetSelection          = SetSelection;
                m_listLinkRect[i].SetCopying            = SetCopying;
                m_listLinkRect[i].EdgeColor             = m_bShowEdge ? m_colorEdge : Color.Black;
                m_listLinkRect[i].Draw(sender ,graphics, bprint,bPDF);
            }
            if (m_bShowEdge )
            {
                // A locked grid shows a red frame on screen; in print, the frame always uses the
                // chosen colour.
                if (SetLockRegion  && !bprint)
                    pen = new Pen(Color.FromArgb(nAlpha, 255, 0, 0), m_nWeightTextureLine);
                else
                    pen = new Pen(Color.FromArgb(nAlpha, m_colorEdge.R, m_colorEdge.G, m_colorEdge.B), m_nWeightTextureLine);
                // For paper output, the print scale is appended to the graphics transform here and
                // undone with the reciprocal scale after the frame, so later drawing is
                // unaffected. Coordinates are also multiplied by the scale, or divided by it when
                // the background image is printed.
                if (bprint && !bPDF)
                    graphics.ScaleTransform(ItiApp.MainFrame.Document.m_szfPrintScale.Width,
                        ItiApp.MainFrame.Document.m_szfPrintScale.Height, 
                        System.Drawing.Drawing2D.MatrixOrder.Append);

                // A vertical line is drawn at every column divider; the last one coincides with
                // the right edge.
                for (int i = 0; i < m_listWidth.Count; i++)//竖线
                {
                    if (bprint && !bPDF)
                        if (!ItiApp.MainFrame.Document.m_bPrintBackImage)
                            graphics.DrawLine(pen, (_Position.Left + m_listWidth[i]) * ItiApp.MainFrame.Document.m_szfPrintScale.Width,
                                _Position.Top * ItiApp.MainFrame.Document.m_szfPrintScale.Height,
                                (_Position.Left + m_listWidth[i]) * ItiApp.MainFrame.Document.m_szfPrintScale.Width,
                                _Position.Bottom * ItiApp.MainFrame.Document.m_szfPrintScale.Height);
                        else
                            graphics.DrawLine(pen, (_Position.Left + m_listWidth[i])/ ItiApp.MainFrame.Document.m_szfPrintScale.Width,
                                _Position.Top / ItiApp.MainFrame.Document.m_szfPrintScale.Height,
                                (_Position.Left + m_listWidth[i]) / ItiApp.MainFrame.Document.m_szfPrintScale.Width,
                                _Position.Bottom / ItiApp.MainFrame.Document.m_szfPrintScale.Height);
                    else
                        graphics.DrawLine(pen, new PointF(_Position.Left + m_listWidth[i],_Position.Top), 
                            new PointF(_Position.Left + m_listWidth[i], _Position.Bottom ));
                }
                // Horizontal lines skip the last divider, because that is the bottom edge, which
                // the outer frame draws.
                for (int i = 0; i < m_listHeight.Count-1; i++)//横线
                {
                    if (bprint && !bPDF)
                        if (!ItiApp.MainFrame.Document.m_bPrintBackImage)
                            graphics.DrawLine(pen, _Position.Left * ItiApp.MainFrame.Document.m_szfPrintScale.Width,
                                (_Position.Top + m_listHeight[i]) * ItiApp.MainFrame.Document.m_szfPrintScale.Height,
                                _Position.Right * ItiApp.MainFrame.Document.m_szfPrintScale.Width,
                                (_Position.Top + m_listHeight[i]) * ItiApp.MainFrame.Document.m_szfPrintScale.Height);
                        else
                            graphics.DrawLine(pen, (_Position.Left) / ItiApp.MainFrame.Document.m_szfPrintScale.Width,
                                (_Position.Top + m_listHeight[i])  / ItiApp.MainFrame.Document.m_szfPrintScale.Height,
                                (_Position.Right)  / ItiApp.MainFrame.Document.m_szfPrintScale.Width,
                                (_Position.Top + m_listHeight[i])  / ItiApp.MainFrame.Document.m_szfPrintScale.Height);
                    else
                        graphics.DrawLine(pen, new PointF(_Position.Left, _Position.Top + m_listHeight[i]),
                            new PointF(_Position.Right, _Position.Top + m_listHeight[i]));
                }
                //外框
                if (bprint && !bPDF)
                {
                    if (!ItiApp.MainFrame.Document.m_bPrintBackImage)
                    graphics.DrawRectangle(pen, 
                        _Position.X  * ItiApp.MainFrame.Document.m_szfPrintScale.Width, 
                        _Position.Y * ItiApp.MainFrame.Document.m_szfPrintScale.Height, 
                        _Position.Width  * ItiApp.MainFrame.Document.m_szfPrintScale.Width, 
                        _Position.Height  * ItiApp.MainFrame.Document.m_szfPrintScale.Height);
                    else
                        graphics.DrawRectangle(pen, 
                            _Position.X / ItiApp.MainFrame.Document.m_szfPrintScale.Width, 
                            _Position.Y / ItiApp.MainFrame.Document.m_szfPrintScale.Height, 
                            _Position.Width / ItiApp.MainFrame.Document.m_szfPrintScale.Width, 
                            _Position.Height / ItiApp .MainFrame.Document.m_szfPrintScale.Height);
                }
                else
                    graphics.DrawRectangle(pen, _Position.X , _Position.Y , _Position.Width , _Position.Height );
                if (bprint && !bPDF)
                    graphics.ScaleTransform(1/ItiApp.MainFrame.Document.m_szfPrintScale.Width, 1/ItiApp.MainFrame.Document.m_szfPrintScale.Height,
                        MatrixOrder.Append );
                pen.Dispose();
            }
           // The preview runs from the location of m_rtMovingCrossLine to its opposite corner,
           // which gives a straight vertical or horizontal line because one side is zero.
           if (m_bIsMovingCrossLine)
            {
                 // The preview uses the frame colour when the frame is shown and the grid is
                 // unlocked or printing, red for a locked grid on screen, and otherwise black with
                 // the current alpha.
                 if (m_bShowEdge && (!SetLockRegion || bprint))
                    pen1 = new Pen(Color.FromArgb(m_colorEdge.R, m_colorEdge.G, m_colorEdge.B));
                else
                    if (m_bShowEdge && SetLockRegion && !bprint)
                        pen1 = new Pen(Color.FromArgb(nAlpha, 255, 0, 0));
                    else
                        pen1 = new Pen(Color.FromArgb(nAlpha, 0, 0, 0));
                if (bprint && !bPDF)
                    if (!ItiApp.MainFrame.Document.m_bPrintBackImage)
                    graphics.DrawLine(pen1,
                        m_rtMovingCrossLine.Location.X * ItiApp.MainFrame.Document.m_szfPrintScale.Width, 
                        m_rtMovingCrossLine.Location.Y * ItiApp.MainFrame.Document.m_szfPrintScale.Height, 
                        (m_rtMovingCrossLine.Left + m_rtMovingCrossLine.Width) * ItiApp.MainFrame.Document.m_szfPrintScale.Width, 
                        (m_rtMovingCrossLine.Top + m_rtMovingCrossLine.Height) * ItiApp.MainFrame.Document.m_szfPrintScale.Height);
                    else
                        graphics.DrawLine(pen1,
                            m_rtMovingCrossLine.Location.X / ItiApp.MainFrame.Document.m_szfPrintScale.Width,
                            m_rtMovingCrossLine.Location.Y / ItiApp.MainFrame.Document.m_szfPrintScale.Height,
                            (m_rtMovingCrossLine.Left + m_rtMovingCrossLine.Width) / ItiApp.MainFrame.Document.m_szfPrintScale.Width,
                            (m_rtMovingCrossLine.Top + m_rtMovingCrossLine.Height) / ItiApp.MainFrame.Document.m_szfPrintScale.Height);
                else
                    graphics.DrawLine(pen1, m_rtMovingCrossLine.Location, 
                        new PointF(m_rtMovingCrossLine.Left + m_rtMovingCrossLine.Width,
                        m_rtMovingCrossLine.Top + m_rtMovingCrossLine.Height));
                pen1.Dispose();
            }
        }
        /// <summary>
        /// Hit-tests the dividers at the mouse position, in layout units, and sets the split
        /// cursor. Returns true while the mouse is on a divider or while one is held.
        /// </summary>
        public Boolean IsMouseOnCrossLine(PointF ptMouse,ref Cursor cursor)
        {
            // While the left button is down, a divider already grabbed keeps its cursor, so the
            // drag continues even after the mouse leaves the line.
            if (nFocusIdxX >= 0 && Control.MouseButtons == MouseButtons.Left)
            {
                cursor = Cursors.VSplit;
                return true;
            }
            if (nFocusIdxY >= 0 && Control.MouseButtons == MouseButtons.Left)
            {
                cursor = Cursors.HSplit;
                return true;
            }
            // Pressing the left button away from any divider clears both focus indexes, so no drag
            // starts.
            if (Control.MouseButtons == MouseButtons.Left)
            {
                nFocusIdxX = -1;
                nFocusIdxY = -1;
                return false;
            }
            // Only inner dividers can be grabbed, since the last entry is the outer edge. A
            // divider counts as hit within 5 units: a divider at 120 on a grid at x=10 is hit for
            // mouse x strictly between 125 and 135.
            for (int i = 0; i < m_listWidth.Count - 1; i++)
                if (Math.Abs(m_listWidth[i] - (ptMouse.X - _Position.Left)) < 5)
                {
                    cursor = Cursors.VSplit ;
                    nFocusIdxX = i;
                    return true;
                }
            // Column dividers take priority; the column focus is cleared before rows are tested,
            // so at most one index is set.
            nFocusIdxX = -1;
            for (int i = 0; i < m_listHeight.Count-1; i++)
                if (Math.Abs(m_listHeight[i] - (ptMouse.Y - _Position.Top)) < 5)
                {
                    cursor = Cursors.HSplit;
                    nFocusIdxY = i;
                    return true;
                }
            nFocusIdxY = -1;
            return false;
        }
        /// <summary>
        /// Moves the divider picked by IsMouseOnCrossLine to the mouse. With bChangeSize false it
        /// only updates the preview; with true it commits the new offset and lays out the cells
        /// again. The sender is cast to the PictureBox that shows the layout.
        /// </summary>
        internal void ResizeTexture(object sender,PointF ptMouse, Boolean bChangeSize)
        {
            PointF ptf2 = ptMouse;
            // The mouse point is rejected, and the last accepted point reused, if the divider
            // would come within MiniDistance of a neighbour or the grid edge. With neighbours at
            // offsets 50 and 200, the divider can move between offsets 60 and 190.
            if (nFocusIdxX >= 0)
            {
                if ((nFocusIdxX == 0 && (_Position.X + (float)ItiTableLink.MiniDistance > ptf2.X)) ||
                    (nFocusIdxX == m_listWidth.Count - 1 && (_Position.Right - (float)ItiTableLink.MiniDistance < ptf2.X)) ||
                    ((nFocusIdxX > 0 && (m_listWidth[nFocusIdxX - 1] + (float)ItiTableLink.MiniDistance > ptf2.X - _Position.X)) ||
                    (nFocusIdxX < m_listWidth.Count - 1 && (m_listWidth[nFocusIdxX + 1] - (float)ItiTableLink.MiniDistance < ptf2.X - _Position.X))))
                {
                    ptf2 = ptOldMouse;
                }
                else
                {
                    ptOldMouse = ptf2;
                }
            }
            else if (nFocusIdxY >= 0 &&
                ((nFocusIdxY == 0 && (_Position.Y + (float)ItiTableLink.MiniDistance > ptf2.Y)) ||
                (nFocusIdxY == m_listHeight.Count - 1 && (_Position.Bottom - (float)ItiTableLink.MiniDistance < ptf2.Y)) ||
                ((nFocusIdxY > 0 && (m_listHeight[nFocusIdxY - 1] + (float)ItiTableLink.MiniDistance > ptf2.Y - _Position.Y)) ||
                (nFocusIdxY < m_listHeight.Count - 1 && (m_listHeight[nFocusIdxY + 1] - (float)ItiTableLink.MiniDistance < ptf2.Y - _Position.Y)))))
            {
                // The same rule applies to a horizontal divider, measured from the grid's top.
                ptf2 = ptOldMouse;
            }
            else
            {
                ptOldMouse = ptf2;
            }
            try
            {
                // Preview: the dragged line is stored both in screen pixels and in layout units,
                // and only this object is invalidated.
                if (!bChangeSize)
                {
                    if (nFocusIdxX >= 0)
                    {
                        // Without system pixel units, the shared converter maps layout units to
                        // pixels. With them, the position is multiplied by the document zoom and
                        // rounded.
                        if (!ItiDocument.DisplaySystemPixelUnit)
                        {
                            rtResizingLine.Location = ((PictureBox)sender).PointToScreen(ItiObjectView.ConvertToPhysicPixel(new PointF(ptf2.X, _Position.Top)));
                            rtResizingLine.Size = ItiObjectView.ConvertToPhysicPixel(new SizeF(0f, _Position.Height));
                        }
                        else
                        {
                            rtResizingLine.Location = ((PictureBox)sender).PointToScreen(new Point(Convert.ToInt32(ptf2.X * ItiApp.MainFrame.Document.m_fZoom), Convert.ToInt32(_Position.Top * ItiApp.MainFrame.Document.m_fZoom)));
                            rtResizingLine.Size = new Size(0, Convert.ToInt32(_Position.Height * ItiApp.MainFrame.Document.m_fZoom));
                        }
                        m_rtMovingCrossLine.Location = new PointF(ptf2.X, _Position.Top);
                        m_rtMovingCrossLine.Size = new SizeF(0f, _Position.Height);
                    }
                    else if (nFocusIdxY >= 0)
                    {
                        if (!ItiDocument.DisplaySystemPixelUnit)
                        {
                            rtResizingLine.Location = ((PictureBox)sender).PointToScreen(ItiObjectView.ConvertToPhysicPixel(new PointF(_Position.Left, ptf2.Y)));
                            rtResizingLine.Size = ItiObjectView.ConvertToPhysicPixel(new SizeF(_Position.Width, 0f));
                        }
                        else
                        {
                            rtResizingLine.Location = ((PictureBox)sender).PointToScreen(new Point(Convert.ToInt32(_Position.Left * ItiApp.MainFrame.Document.m_fZoom), Convert.ToInt32(ptf2.Y * ItiApp.MainFrame.Document.m_fZoom)));
                            rtResizingLine.Size = new Size(Convert.ToInt32(_Position.Width * ItiApp.MainFrame.Document.m_fZoom), 0);
                        }
                        m_rtMovingCrossLine.Location = new PointF(_Position.Left, ptf2.Y);
                        m_rtMovingCrossLine.Size = new SizeF(_Position.Width, 0f);
                    }
                    Invalidate();
                }
                else
                {
                    // Commit: the divider offset is clamped to the range 0 to the grid size, and
                    // the old value is kept so the change can be measured.
                    float fOldValueX = -1f, fOldValueY = -1f;
                    if (nFocusIdxX >= 0)
                    {
                        fOldValueX = m_listWidth[nFocusIdxX];
                        m_listWidth[nFocusIdxX] = (float)Math.Min(_Position.Width, Math.Max(0, ptf2.X - _Position.Left));
                    }
                    else if (nFocusIdxY >= 0)
                    {
                        fOldValueY = m_listHeight[nFocusIdxY];
                        m_listHeight[nFocusIdxY] = (float)Math.Min(_Position.Height, Math.Max(0, ptf2.Y - _Position.Top));
                    }
                    rtResizingLine = new Rectangle(0, 0, 0, 0);
                    // When the grid follows its cells, the later column dividers move by the same
                    // amount and the grid takes the last dividers as its size. Widths 50,120,200
                    // with the first divider dragged to 70 become 70,140,220, and the grid becomes
                    // 220 wide.
                    if (m_bCellSizeFit)
                    {
                        int i;
                        int j;
                        if (fOldValueX != -1f && nFocusIdxX != -1)
                        {
                            fOldValueX = m_listWidth[nFocusIdxX] - fOldValueX;
                            for (i = nFocusIdxX + 1; i < m_listWidth.Count; i++)
                                m_listWidth[i] += fOldValueX;
                        }
                        else if (fOldValueY != -1f && nFocusIdxY != -1)
                        {
                            fOldValueY = m_listHeight[nFocusIdxY] - fOldValueY;
                            for (j = nFocusIdxY + 1; j < m_listHeight.Count; j++)
                                m_listHeight[j] += fOldValueY;
                        }
                        _Position = new RectangleF(_Position.Location, new SizeF(m_listWidth[m_listWidth.Count - 1], m_listHeight[m_listHeight.Count - 1]));
                    }
                    // Focus is released and both lists are sorted, so the cumulative offsets stay
                    // ascending before the cells are laid out again.
                    nFocusIdxY = -1;
                    nFocusIdxX = -1;
                    m_listWidth.Sort();
                    m_listHeight.Sort();
                    UpdateCellRegion();
                    ((PictureBox)sender).Invalidate();
                }
            }
            catch (System.Exception eg)
            {
                ItiApp.WriteBJYLogFile(eg.ToString());
            }
        }
        //将ItiRect的数量调整到合理范围
        internal void RegulateItiRectCount()
        {
            try
            {
                if (Region.IsEmpty)
                    return;
                // The needed count is columns times rows. New cells are appended blank and show
                // zeros, and surplus cells are cut from the end, so existing cells keep their
                // slots; labels are then reassigned for the new shape.
                int nNeeded = m_listSelectOrder.Count * m_nNumRows;
                int nOldCnt = m_listLinkRect.Count;
                ItiRect itiRect = null;
                for (; nOldCnt < nNeeded; nOldCnt++)
                {
                    itiRect = new ItiRect(m_pDocument);
                    itiRect.Index = -1;
                    itiRect.IsPrinted = true;
                    itiRect.m_bHideZero = false;
                    m_listLinkRect.Add(itiRect);
                }
                if (nOldCnt > nNeeded)
                    m_listLinkRect.RemoveRange(nNeeded, nOldCnt - nNeeded);
                AssignCellLabel();
            }
            catch (System.Exception eg)
            {
                ItiApp.WriteBJYLogFile (eg.ToString());
            }
        }
        /// <summary>
        /// Forwards a background resize to every cell in row order; this needs at least columns
        /// times rows cells in the list.
        /// </summary>
        public void BackgroundResized()
        {
            ItiRect theItiRect;
            int nItiRectCount = m_listSelectOrder.Count;
            int nTableRowIdx;
            for (int nRow = 0; nRow < m_nNumRows; nRow++)
                for (int nCol = 0; nCol < nItiRectCount; nCol++)
                {
                    nTableRowIdx = nRow * nItiRectCount + nCol;
                    theItiRect = m_listLinkRect[nTableRowIdx];
                    theItiRect.BackgroundResized();
                }
        }
        /// <summary>
        /// Turns the cumulative dividers into cell regions and resizes the grid to the last
        /// divider. It does nothing unless there is exactly one cell per column and row, one width
        /// per column and one height per row.
        /// </summary>
        internal void UpdateCellRegion()
        {
            if (_Position.IsEmpty)
                return;
            try
            {
                int nTableRowIdx = 0;
                ItiRect itiRect;
                int nItiRectCount = m_listSelectOrder.Count;
                if (m_listLinkRect.Count != nItiRectCount * m_nNumRows || m_listWidth.Count != nItiRectCount || 
                    m_listHeight.Count != m_nNumRows)
                    return;
                // Gaps are lowered so that each cell keeps some room: a column 20 wide allows a
                // gap of 20/2-3 = 7, and a column 6 wide allows max(1, 0) = 1.
                for (int i = 0; i < nItiRectCount; i++)
                {
                    float w = (i == 0) ? m_listWidth[0] : m_listWidth[i] - m_listWidth[i - 1];
                    if ((float)(w / 2 - 3f) < m_nTextureHorizoDistance)
                        m_nTextureHorizoDistance = Convert.ToInt32(Math.Max(1f, w / 2 - 3f));
                }
                for (int i = 0; i < m_nNumRows; i++)
                {
                    float h = (i == 0) ? m_listHeight[0] : m_listHeight[i] - m_listHeight[i - 1];
                    if ((float)(h / 2 - 3f) < m_nTextureVerticDistance)
                        m_nTextureVerticDistance = Convert.ToInt32(Math.Max(1f, h / 2 - 3f));
                }
                // Negative offsets are raised to zero, except when the grid follows its cells.
                if (!m_bCellSizeFit)
                {
                    for (int i = 0; i < nItiRectCount; i++)
                        m_listWidth[i] = Math.Max(0f, m_listWidth[i]);
                    for (int i = 0; i < m_nNumRows; i++)
                        m_listHeight[i] = Math.Max(0f, m_listHeight[i]);
                }
                // Cell (r,c) spans from the previous divider to its own, offset by the grid
                // origin. It is then shrunk on each side by half the gap, using integer division,
                // so a gap of 7 trims 3 from each side.
                for (int nRow = 0; nRow < m_nNumRows; nRow++)
                    for (int nCol = 0; nCol < nItiRectCount; nCol++)
                    {
                        nTableRowIdx = nRow * nItiRectCount + nCol;
                        itiRect = m_listLinkRect[nTableRowIdx];
                        RectangleF rt1 = new RectangleF(new PointF((nCol == 0 ? 0 : m_listWidth[nCol - 1]) + Region.Left,
                            (nRow == 0 ? 0 : m_listHeight[nRow - 1]) + Region.Top),
                            new SizeF(Math.Abs(m_listWidth[nCol] - (nCol == 0 ? 0 : m_listWidth[nCol - 1])),
                            Math.Abs(m_listHeight[nRow] - (nRow == 0 ? 0 : m_listHeight[nRow - 1]))));
                        rt1.Inflate((float)(-m_nTextureHorizoDistance / 2), (float)(-m_nTextureVerticDistance / 2));
                        // Each cell is refreshed with its new region and deselected.
                        itiRect.Region = rt1;
                        itiRect.Refresh();
                        itiRect.SetSelection = false;
                    }

                // The grid then takes the last column and row dividers as its size, so the
                // dividers, not the requested region, decide the final size.
                if (nItiRectCount > 0 && m_nNumRows>0)
                {
                    _Position = new RectangleF (_Position.Location, 
                        new SizeF(m_listWidth[nItiRectCount - 1], m_listHeight[m_nNumRows - 1]));
                    _szfsize = new SizeF(m_listWidth[nItiRectCount - 1], m_listHeight[m_nNumRows - 1]);
                    _ptfcenter = new PointF(_Position.Left + _Position.Width / 2, _Position.Top + _Position.Height / 2);
                }
            }
            catch (System.Exception eg)
            {
                ItiApp.WriteBJYLogFile (eg.ToString());
            }
        }

        internal void ReSizeColumnsByPreferedSize()
        {
            if (_Position.IsEmpty)
                return;
            try
            {
                // Column widths follow the spreadsheet's preferred widths for the shown columns,
                // stacked and then scaled to the grid width. Preferred widths 30,50,20 on a grid
                // 200 wide give dividers 60,160,200.
                SheetView sheetTable = m_pDocument.m_itiTable.m_sheet;
                float totalWidth = (float)0f;
                m_listWidth.Clear();
                for (int i = 0; i < m_listSelectOrder.Count; i++)
                {
                    m_listWidth.Add(Convert.ToSingle(sheetTable.GetPreferredColumnWidth(m_listSelectOrder[i], false, false)));
                    totalWidth += m_listWidth[i];
                    m_listWidth[i] = (float)totalWidth;
                }
                for (int i = 0; i < m_listSelectOrder.Count; i++)
                    m_listWidth[i] = (float)m_listWidth[i] * Region.Width / (float)totalWidth;
                UpdateCellRegion();
            }
            catch (System.Exception eg)
            {
                // On failure, automatic column sizing is switched off.
                m_bCellSizeAuto = false;
                ItiApp.WriteBJYLogFile (eg.ToString());
            }

        }

        internal void EqualSecondsToFirstCell()
        {
            try
            {
                ItiRect itiRect = null;
                // Keeps the first row of cells and rebuilds every other row as clones of it with
                // empty text, so all rows share the first row's formatting; labels are then
                // reassigned for each row.
                m_listLinkRect.RemoveRange(m_listSelectOrder.Count, m_listLinkRect.Count - m_listSelectOrder.Count);
                for (int nRow = 1; nRow < m_nNumRows; nRow++)
                {
                    for (int nCol = 0; nCol < m_listSelectOrder.Count; nCol++)
                    {
                        itiRect = (ItiRect)m_listLinkRect[nCol].Clone();
                        itiRect.Index = -1;
                        itiRect.m_nTransparent = m_listLinkRect[nCol].m_nTransparent;
                        itiRect.IsPrinted = true;
                        itiRect.TextFormat = "";
                        itiRect.InitTxtBound();
                        m_listLinkRect.Add(itiRect);
                    }
                }
                AssignCellLabel();
            }
            catch (System.Exception eg)
            {
                ItiApp.WriteBJYLogFile (eg.ToString());
            }
        }
        /// <summary>
        /// 解析图框节点信息
        /// </summary>
        /// <param name="strItiRect"></param>
        /// 
        public override Boolean ParsingItiXML (string strItiRect)
        {
            // Reads the grid from the older tagged text format. The string is cut into entries at
            // END_ST3, each entry gives a tag name and its value, and known tags set fields.
            // Returns false on a parse error, or when position, columns, cells, widths or heights
            // are missing.
            string strInfo, strItem;
            string strArry;
            int nHeight;
            int nIndex = -1, nBreakIndex;

            string[] a;

            Boolean bBackImageStrench = false, bBackImageFit = false, bNoBackInPrint = false;
            int nItirectCount = 0;
            // Shown columns come only from the text, so the ones set by the constructor are
            // dropped.
            m_listSelectOrder.Clear();
            try
            {
                // Each pass consumes one entry, up to END_ST3 or to the end of the string when
                // none is left. The loop stops when no more than the length of the table-link
                // header remains, or when an entry has no tag.
                while (strItiRect.Length > Keyword.xmp_DocInfoTableLink.Length)
                {
                    nBreakIndex = strItiRect.IndexOf(Keyword.END_ST3);
                    if (nBreakIndex < 0)
                        nBreakIndex = strItiRect.Length;
                    strInfo = strItiRect.Substring(0, nBreakIndex);
                    strItiRect = strItiRect.Remove(0, Math.Min(strItiRect.Length, nBreakIndex + Keyword.END_ST3.Length));
                    nIndex = strInfo.IndexOf("<");
                    if (nIndex < 0)
                        break;
                    nBreakIndex = strInfo.IndexOf(">", nIndex);
                    if (nBreakIndex < 0)
                        break;
                    // The tag name is the text between the first < and >. The value runs from just
                    // after <name> to just before the < of its closing tag.
                    strArry = strInfo.Substring(nIndex + 1, nBreakIndex - nIndex - 1);
                    nIndex = strInfo.IndexOf("<" + strArry + ">") + strArry.Length + 2;
                    nBreakIndex = strInfo.IndexOf("/" + strArry);
                    // If the closing tag is not in this entry, the value continues into the rest
                    // of the input up to </name>. Entries with no closing tag anywhere are
                    // skipped, and so are empty values.
                    if (nBreakIndex < 0)
                    {
                        if (strItiRect.IndexOf("</" + strArry) > -1)
                            strItem = strInfo.Substring(nIndex, strInfo.Length - nIndex) + strItiRect.Substring(0, strItiRect.IndexOf("</" + strArry));
                        else
                            continue;
                    }
                    else
                        strItem = strInfo.Substring(nIndex, nBreakIndex - nIndex - 1);
                    if (strItem == "")
                        continue;
                    switch (strArry) //"m_curPos"
                    {
                        // Position is four integers x,y,w,h. 10,20,300,150 gives a 300 by 150 box
                        // at (10,20) with centre (160,95); negative sizes are made positive.
                        case Keyword.m_curPos:
                            nIndex = strItem.IndexOf(",");
                            int nex = strItem.IndexOf(",", nIndex + 1);
                            int pos = strItem.IndexOf(",", nex + 1);

                            int nX = Convert.ToInt32(strItem.Substring(0, nIndex));
                            int nY = Convert.ToInt32(strItem.Substring(nIndex + 1, nex - nIndex - 1));
                            int nW = Convert.ToInt32(strItem.Substring(nex + 1, pos - nex - 1));
                            int nH = Convert.ToInt32(strItem.Substring(pos + 1, strItem.Length - pos - 1));

                            _Position = new Rectangle(new Point(nX, nY), new Size(Math.Abs(nW), Math.Abs(nH)));
                            _szfsize = new SizeF(_Position.Width, _Position.Height);
                            _ptfcenter = new PointF(nX + _szfsize.Width / 2, nY + _szfsize.Height / 2);
                            break;
                        // A non-zero fix flag locks the region, and after the loop that lock is
                        // passed to every cell.
                        case Keyword.m_bIsFix://"m_bIsFix"
                            bBackImageFit = Convert.ToInt32(strItem) == 0 ? false : true;
                            SetLockRegion = bBackImageFit;                            
                            break;
                        case Keyword.m_bTrans://"m_bTrans"
                            bBackImageStrench = Convert.ToInt32(strItem) == 0 ? false : true;
                            break;
                        case Keyword.m_bReplace://"m_bReplace"
                            bNoBackInPrint = Convert.ToInt32(strItem) == 0 ? false : true;
                            break;
                        case Keyword.m_nRows://"m_nRows"
                            m_nNumRows = Convert.ToInt32(strItem);
                            break;
                        case Keyword.m_bShowFrame://"m_bShowFrame"
                            m_bShowEdge = (!(Convert.ToInt32(strItem) == 0));
                            break;
                        case Keyword.m_nFrameWidth://"m_nFrameWidth"
                            m_nWeightTextureLine = Convert.ToInt32(strItem);
                            break;
                        case Keyword.m_nFrameColor://"m_nFrameColor"
                            a = strItem.Split(',');
                            int nR = Convert.ToInt32(a[0]);
                            int nG = Convert.ToInt32(a[1]);
                            int nB = Convert.ToInt32(a[2]);

                            m_colorEdge = Color.FromArgb(255, nR, nG, nB);
                            break;
                        case Keyword.m_fHorGap://"m_fHorGap"
                            m_nTextureHorizoDistance = Convert.ToInt32(Convert.ToSingle(strItem));
                            break;
                        case Keyword.m_fVerGap://"m_fVerGap"
                            m_nTextureVerticDistance = Convert.ToInt32(Convert.ToSingle(strItem));
                            break;
                        case Keyword.m_bAutoWidth://"m_bAutoWidth"
                            m_bCellSizeAuto = (!(Convert.ToInt32(strItem) == 0));
                            break;
                        // All rows get the same height, stacked from the top, so height 20 with 3
                        // rows gives 20,40,60. It uses the row count read so far, so the m_nRows
                        // tag must come before this one.
                        case Keyword.m_fCellHeight://"m_fCellHeight"
                            nHeight = Convert.ToInt32(Convert.ToSingle(strItem));
                            m_listHeight.Clear();
                            for (int k = 0; k < m_nNumRows; k++)
                                m_listHeight.Add(nHeight * (k + 1)); 
                            break;
                        case Keyword.m_bMatchCellSize://"m_bMatchCellSize"
                            m_bCellSizeFit = (!(Convert.ToInt32(strItem) == 0));
                            break;
                        case Keyword.nColInfoCount://"nColInfoCount"
                            nItirectCount = Convert.ToInt32(strItem);
                            break;
                        // The column block is parsed separately; each column in it adds one cell,
                        // one shown column and one width.
                        case Keyword.DRAWBOOKCOLINFO:
                            ParsingItiXMLColumnData(strItem);
                            break;
                    }
                }
                // Background and lock flags are applied to all cells once every tag has been read,
                // since the cells may appear after the flags.
                foreach (ItiRect it in m_listLinkRect)
                {
                    it.IsNoBackColor = bBackImageStrench;
                    it.m_bNoBackInPrint = bNoBackInPrint;
                    it.SetLockRegion = SetLockRegion;
                }
            }
            catch (System.Exception eg)
            {
                ItiApp.WriteBJYLogFile(eg.ToString());
                return false;
            }
            // Without position, columns, cells, widths or heights, the grid is rejected instead of
            // being laid out.
            if (_Position.IsEmpty || nItirectCount < 1 || m_listSelectOrder.Count < 1 || m_listLinkRect.Count < 1 || 
                m_listWidth.Count < 1 || m_listHeight.Count<1)
                return false;

            // The parsed cells form the first row. They are copied to the other rows, laid out,
            // and filled from sheet row 0.
            EqualSecondsToFirstCell();
            UpdateCellRegion();
            BeginRow = 0;
            return true;
        }
        private void ParsingItiXMLColumnData(string strColumInfo)
        {
            // Parses the column block with the same entry and tag rules. A tag whose name contains
            // ColInfo starts a new cell, and each later tag sets a property of that cell until the
            // next ColInfo.
            string strInfo, strItem;
            string strNodeName;
            int nIndex = -1, nBreakIndex;
            int nColumnWidth;
            int nR = 0, nG = 0, nB = 0;
            int nColumnIndex;
            ItiRect itiRect=null;
            Boolean bIsDisplaySigh=false;
            try
            {
                while (strColumInfo.Length > Keyword.xmp_DocInfoTableLinkColInfo.Length)
                {
                    nBreakIndex = strColumInfo.IndexOf(Keyword.END_ST3);
                    if (nBreakIndex < 0)
                        nBreakIndex = strColumInfo.Length;
                    strInfo = strColumInfo.Substring(0, nBreakIndex);
                    strColumInfo = strColumInfo.Remove(0, Math.Min(strColumInfo.Length, nBreakIndex + 3));

                    nIndex = strInfo.IndexOf("<");
                    if (nIndex < 0)
                        break;
                    nBreakIndex = strInfo.IndexOf(">", nIndex);
                    if (nBreakIndex < 0)
                        break;
                    strNodeName = strInfo.Substring(nIndex + 1, nBreakIndex - nIndex - 1);
                    nIndex = strInfo.IndexOf("<" + strNodeName + ">") + strNodeName.Length + 2;
                    nBreakIndex = strInfo.IndexOf("/" + strNodeName);
                    if (nBreakIndex < 0)
                    {
                        if (strColumInfo.IndexOf("</" + strNodeName) > -1)
                            strItem = strInfo.Substring(nIndex, strInfo.Length - nIndex) + strColumInfo.Substring(0, strColumInfo.IndexOf("</" + strNodeName));
                        else
                            continue;
                    }
                    else
                        strItem = strInfo.Substring(nIndex, nBreakIndex - nIndex - 1);
                    if (strItem == "")
                        continue;
                    if (strNodeName.IndexOf("ColInfo") != -1)
                    {
                        itiRect = new ItiRect(m_pDocument);
                        itiRect.Index = -1;
                        itiRect.m_nTransparent = 0;
                        itiRect.IsPrinted = true;
                        itiRect.FontAutoSize = false;
                        strColumInfo.Replace("</" + strNodeName + ">", "");
                        m_listLinkRect.Add(itiRect);
                        bIsDisplaySigh = false;
                    }
                    else if (itiRect != null)
                        switch (strNodeName) //"nField"
                        {
                            // nField appends the sheet column that the current grid column shows.
                            case Keyword.nField://"nField"
                                nColumnIndex = Convert.ToInt32(strItem);
                                m_listSelectOrder.Add(nColumnIndex);
                                break;
                            // Widths arrive per column and are stacked into cumulative dividers,
                            // so 50, 70 and 80 become 50,120,200. The cell also takes its own
                            // width as its region width.
                            case Keyword.fCellWidth://"fCellWidth"
                                nColumnWidth = Convert.ToInt32(Convert.ToSingle(strItem));
                                if (m_listWidth.Count < 1)
                                    m_listWidth.Add(nColumnWidth);
                                else
                                    m_listWidth.Add(m_listWidth[m_listWidth.Count - 1] + nColumnWidth);
                                itiRect.Region = new RectangleF(itiRect.Region.Location, new SizeF(nColumnWidth, itiRect.Region.Size.Height));
                                break;
                            case Keyword.nHor://"nHor"
                                itiRect.AlignTextHorizon = (ItiTextAlignment)Convert.ToInt32(strItem);
                                break;
                            case Keyword.nVer://"nVer"
                                itiRect.AlignTextVertical = (ItiTextAlignment)Convert.ToInt32(strItem);
                                break;
                            case Keyword.nLine://"nLine"
                                itiRect.NoWrap = Convert.ToInt32(strItem) == 1;
                                break;
                            case Keyword.nLineDis://"nLineDis"
                                itiRect.LineSpace = Convert.ToInt32(strItem);
                                break;
                            case Keyword.nCharDis://"nCharDis"
                                itiRect.CharDistance = Convert.ToInt32(strItem);
                                break;
                            case Keyword.lfFaceName://"lfFaceName"
                                itiRect.fontName = strItem;
                                break;
                            // Font height is read as a number and rounded to an integer size.
                            case Keyword.lfHeight://"lfHeight"
                                itiRect.fontSize = Convert.ToInt32(Convert.ToSingle(strItem));
                               break;
                            case Keyword.lfItalic://"lfItalic"
                                Boolean italic = (Convert.ToInt32(strItem) == 0 ? false : true);
                                if (italic)
                                    itiRect.fontStyle = itiRect.fontStyle | System.Drawing.FontStyle.Italic;
                                else
                                    itiRect.fontStyle = itiRect.fontStyle & ~System.Drawing.FontStyle.Italic;
                               break;
                            case Keyword.lfUnderline://"lfUnderline"
                                italic = (Convert.ToInt32(strItem) == 0 ? false : true);
                                if (italic)
                                    itiRect.fontStyle = itiRect.fontStyle | System.Drawing.FontStyle.Underline;
                                else
                                    itiRect.fontStyle = itiRect.fontStyle & ~System.Drawing.FontStyle.Underline;
                                break;
                            // Weights above 400 turn bold on; lower weights turn it off.
                            case Keyword.lfWeight://Keyword.lfWeight
                                italic = (Convert.ToInt32(strItem) > 400 ? true : false);
                                if (italic)
                                    itiRect.fontStyle = itiRect.fontStyle | System.Drawing.FontStyle.Bold;
                                else
                                    itiRect.fontStyle = itiRect.fontStyle & ~System.Drawing.FontStyle.Bold;
                                break;
                            case Keyword.bAuto://"bAuto"
                                itiRect.FontAutoSize = (Convert.ToInt32(strItem) == 0 ? false : true);
                                break;
                            case Keyword.bVert://"bVert"
                                itiRect.Vertical = (Convert.ToInt32(strItem) == 0 ? false : true);
                                break;
                            case Keyword.cDigit://"cDigit"
                                itiRect.m_enumNumPoint = (ItiNumPoint )Convert.ToInt32(strItem);
                                break;
                            case Keyword.nCutFormat://"nCutFormat"
                                itiRect.m_enumRound = (ItiRoundMethod)Convert.ToInt32(strItem);
                                break;
                            case Keyword.bUseComma://Keyword.bUseComma
                                itiRect.m_bUseComma = (Convert.ToInt32(strItem) == 0 ? false : true);
                                break;
                            // The currency sign is kept only when bCurrencyAttach appeared earlier
                            // in the same column with a non-zero value; otherwise it is set to
                            // None.
                            case Keyword.bCurrencyAttach://Keyword.bCurrencyAttach
                                bIsDisplaySigh = (Convert.ToInt32(strItem) == 0 ? false : true);
                                break;
                            case Keyword.nCurecyIndex://Keyword.nCurecyIndex
                                itiRect.m_enumCurrencyIdx = (ItiCurrencySign)Convert.ToInt32(strItem);
                                if (!bIsDisplaySigh )
                                    itiRect.m_enumCurrencyIdx = ItiCurrencySign.None;
                                break;
                            // Font colour is given as r,g,b and is made fully opaque.
                            case Keyword.nColor://"nColor"
                                nIndex = strItem.IndexOf(",");
                                int nIndex2 = strItem.IndexOf(",", nIndex + 1);

                                nR = Convert.ToInt32(strItem.Substring(0, nIndex));
                                nG = Convert.ToInt32(strItem.Substring(nIndex + 1, nIndex2 - nIndex - 1));
                                nB = Convert.ToInt32(strItem.Substring(nIndex2 + 1, strItem.Length - nIndex2 - 1));
                                itiRect.fontColor = Color.FromArgb(255, nR, nG, nB); ;
                                break;
                        }
                }
                // Strikeout is cleared on every cell after parsing, and labels are assigned for
                // the new cells.
                foreach (ItiRect rt1 in m_listLinkRect)
                    rt1.fontStyle =  rt1.fontStyle & ~System.Drawing.FontStyle.Strikeout;
                AssignCellLabel();
            }
            catch (System.Exception eg)
            {
                ItiApp.WriteBJYLogFile (eg.ToString());
            }
        }
        [System.Runtime.Serialization.OnDeserializing()]
        private void OnDeserializing(StreamingContext context)
        {
        }
       
        [System.Runtime.Serialization.OnDeserialized()]
        private void OnDeserialized(StreamingContext context)
        {
            // Re-attaches the grid and every cell to the document of the current mode. Outside
            // command-line mode, cell indexes are reset to -1, and each cell takes the grid's
            // font-size sharing flag.
            m_pDocument = ItiApp.IsProcessCommandLine ? ItiApp.itiDoc : ItiApp.MainFrame.Document;
            if (Name == "")
                Name = ItiDrawObject.ObjectDefaultNameArrray[(int)ToolID.Link];
            foreach (ItiRect irt in m_listLinkRect)
            {
                irt.m_pDocument = m_pDocument;
                if(!ItiApp.IsProcessCommandLine )
                    irt.Index = -1;
                irt.IsGeneralizedFontSize = _is_generalize_fontsize;

            }
            // Sizing modes are reset to auto sizing on and follow-cells off, and the drag state is
            // cleared so that no divider is grabbed and no preview is drawn.
            m_bCellSizeAuto = true;
            m_bCellSizeFit = false;
            // Labels are rebuilt only when the first cell has none; this needs at least one cell
            // in the list.
            if(m_listLinkRect[0].m_TableCellLabel ==null || m_listLinkRect[0].m_TableCellLabel=="")
            AssignCellLabel();
            nFocusIdxX = -1;
            nFocusIdxY = -1;
            // Size and centre are recomputed from the stored region.
            _szfsize = new SizeF(Math.Abs(Region.Width), Math.Abs(Region.Height)); 
            _ptfcenter = new PointF(Math.Min(Region.Left, Region.Right) + _szfsize.Width / 2,
                Math.Min(Region.Top, Region.Bottom) + _szfsize.Height / 2);
            m_bIsMovingCrossLine = false;
        }
        [System.Runtime.Serialization.OnSerializing()]
        private void OnSerializing(StreamingContext context)
        {
        }

        [System.Runtime.Serialization.OnSerialized()]
        private void OnSerialized(StreamingContext context)
        {
        }
       
        internal void ReSizeColumnsByText()
        {
            // Sizes columns by the longest text each shows, counted in characters, and gives every
            // column at least half a unit's share. Lengths 4, 0 and 6 stack to 4, 4.5, 10.5, which
            // on a grid 210 wide become dividers 80, 90, 210.
            if (Region.IsEmpty)
                return;
            float totalWidth;
            int nTableRowIdx;
            ItiRect itiRect;
            try
            {
                SheetView sheetTable = m_pDocument.m_itiTable.m_sheet;
                // The start row is assigned again first, so each cell's text is current before the
                // lengths are measured.
                BeginRow = _nBeginRow;
                totalWidth = 0f;
                m_listWidth.Clear();
                nTableRowIdx = 0;
                for (int i = 0; i < m_listSelectOrder.Count; i++)
                {
                    m_listWidth.Add(0f);
                    for (int j = 0; j < m_nNumRows; j++)
                    {
                        nTableRowIdx = j * m_listSelectOrder.Count + i;
                        itiRect = m_listLinkRect[nTableRowIdx];
                        m_listWidth[i] = Math.Max(m_listWidth[i], itiRect.Text.Length);
                    }
                    totalWidth += Math.Max(0.5f, m_listWidth[i]);
                    m_listWidth[i] = totalWidth;
                }
                for (int i = 0; i < m_listSelectOrder.Count; i++)
                    m_listWidth[i] = m_listWidth[i] * _Position.Width / totalWidth;
                UpdateCellRegion();
            }
            catch (System.Exception eg)
            {
                // On failure, automatic column sizing is switched off so later resizes stop
                // relying on it.
                m_bCellSizeAuto = false;
                ItiApp.WriteBJYLogFile (eg.ToString());
            }
        }
        /// <summary>
        /// 初始化表框内的格子
        /// </summary>
        /// 
        internal void Initialize()
        {
            // Builds a fresh layout: the cell count is matched to columns times rows, rows get
            // equal heights, and columns are sized by text when auto sizing is on or split equally
            // otherwise. A grid 100 high with 5 rows gets 20,40,60,80,100, and 3 columns on a grid
            // 300 wide get 100,200,300.
            RegulateItiRectCount();
            m_listHeight.Clear();
            for (int nRow = 0; nRow < m_nNumRows; nRow++)
                m_listHeight.Add((nRow + 1) * _Position.Height / m_nNumRows);
            if (m_bCellSizeAuto)
                ReSizeColumnsByText();
            else
            {
                m_listWidth.Clear();
                for (int nCol = 0; nCol < m_listSelectOrder.Count; nCol++)
                    m_listWidth.Add((nCol + 1) * _Position.Width / m_listSelectOrder.Count);
                UpdateCellRegion();
            }
            // The main window's objects are refreshed at the end.
            ItiApp.MainFrame.RefreshObjects(false);
        }
        //删除列单元
        internal void RemoveColumns(int nBegin, int nCount)
        {
            // Removes sheet columns nBegin to nBegin+nCount-1 from the grid. Grid columns showing
            // them are dropped, and the sheet indexes of later columns are lowered by nCount so
            // they still point at the same data.
            try
            {
                List<int> idxListNeedRemove = new List<int>();
                for (int i = 0; i < m_listSelectOrder.Count; i++)
                {
                    // A removed column's width is subtracted from every later cumulative divider,
                    // and its own divider is set to zero. Dividers 50,120,200 with the middle
                    // column removed become 50,0,130, then 50,130 after removal.
                    if (nBegin <= m_listSelectOrder[i] && m_listSelectOrder[i] < nBegin + nCount)//查找并准备删除
                    {
                        idxListNeedRemove.Add(i);

                        for (int j = i + 1; j < m_listSelectOrder.Count; j++)
                            m_listWidth[j] -= i == 0 ? m_listWidth[i] : m_listWidth[i] - m_listWidth[i - 1];
                        m_listWidth[i] = 0f;
                    }
                    else if (m_listSelectOrder[i] >= nBegin + nCount)
                        m_listSelectOrder[i]=m_listSelectOrder[i] - nCount;
                }
                for (int i = 0; i < m_listFieldOrder.Count; i++)
                    if (m_listFieldOrder[i] >= nBegin + nCount)
                        m_listFieldOrder[i] = m_listFieldOrder[i] - nCount;
                for (int i = 0; i < nCount; i++)
                {
                    for (int j = 0; j < m_listFieldOrder.Count; j++)
                        if (m_listFieldOrder[j] == nBegin + i)
                        {
                            m_listFieldOrder.Remove(nBegin + i);
                            break;
                        }
                }
                // Removal goes from the highest position down so that the earlier positions stay
                // valid. Only first-row cells are removed here; the other rows are rebuilt below.
                for (int i = idxListNeedRemove.Count - 1; i >= 0; i--)//删除
                {
                    m_listSelectOrder.RemoveAt(idxListNeedRemove[i]);
                    m_listWidth.RemoveAt(idxListNeedRemove[i]);
                    m_listLinkRect.RemoveAt(idxListNeedRemove[i]);
                }
                // A grid left with no columns takes itself out of the document's object list.
                if (m_listSelectOrder.Count < 1)//一列也没有
                {
                    m_pDocument.m_listObjects.Remove(this);
                    return;
                }
                float totalWidth = m_listWidth[m_listWidth.Count - 1];
                // With auto sizing, the remaining dividers are stretched back to the grid width,
                // so 50,130 on a grid 200 wide become about 76.9,200. With follow-cells, the grid
                // shrinks to 130 wide instead.
                if (m_bCellSizeAuto)
                {
                    float k = _Position.Width / totalWidth;
                    for (int i = 0; i < m_listWidth.Count; i++)
                        m_listWidth[i] = m_listWidth[i] * k;
                }
                else if (m_bCellSizeFit)
                    _Position =  new RectangleF(_Position.Location, new SizeF(totalWidth, _Position.Height));
                // Rows are rebuilt from the first row, the cell count is matched to columns times
                // rows, and the cells are laid out again.
                EqualSecondsToFirstCell();
                RegulateItiRectCount();

                UpdateCellRegion();
            }
            catch (System.Exception eg)
            {
                ItiApp.WriteBJYLogFile(eg.ToString()); }
        }
        /// <summary>
        /// 给 theITIRect.m_TableCellLabel赋值
        /// </summary>
        /// <returns></returns>
        internal Boolean AssignCellLabel()
        {
            // Each cell gets 't', then the header text of its shown column on sheet 0, then its
            // 1-based grid row. For example, a cell in row 2 showing a column headed B becomes
            // tB2. Returns false when there are no columns or no sheet.
            ItiRect itiRect=null;
            int nItiRectCount = m_listSelectOrder.Count;
            if (nItiRectCount == 0)
                return false;
            if (!ItiApp.IsProcessCommandLine && ItiApp.MainFrame.GetSpread().Sheets.Count <1) return false;
            if (ItiApp.IsProcessCommandLine && ItiApp.fpSpread.Sheets.Count < 1) return false;
            SheetView sheetFormula = ItiApp.IsProcessCommandLine ? ItiApp.fpSpread.Sheets[0] :
                ItiApp.MainFrame.GetSpread().Sheets[0];
            int xx = -1, yy = -1;
            string strHeader = "";
            for (int i = 0; i < m_listLinkRect.Count; i++)
            {
                xx = i % nItiRectCount;// nField
                yy = i / nItiRectCount + 1;

                itiRect = m_listLinkRect[i];
                try
                {
                    if (m_listSelectOrder[xx] < sheetFormula.ColumnCount)
                    {
                        // The first header row's text is used; when it is null, the column's label
                        // is used instead.
                        strHeader = (string)sheetFormula.ColumnHeader.Cells.Get(0, m_listSelectOrder[xx]).Value;
                        if (strHeader == null)
                            strHeader = sheetFormula.Columns[m_listSelectOrder[xx]].Label;
                    }
                    else
                        strHeader = null;
                    itiRect.m_TableCellLabel = strHeader == null ? "" : "t" + strHeader + yy;
                }
                catch
                {
                    // If reading the header fails, the cell gets an empty label.
                    itiRect.m_TableCellLabel = "";
                }
            }
            return true;
        }
        public override System.Type GetPropertyType()
        {
            // The property sheet type used to edit this object.
            return typeof(ItiPrpTableLink);
        }
        /// <summary>
        /// Updates only the grid row that shows the sheet's active row. It walks the highlighted
        /// rows from the start row as BeginRow does, refills that row's text and formula cells, and
        /// stops. If the active row is not highlighted or lies beyond the rows shown, no text
        /// changes.
        /// </summary>
        public void Refresh()
        {
            int nTableCol;
            ItiRect itiRect ;
            string strTxt;
            int nItirectCount = m_listSelectOrder.Count;
            if (m_pDocument == null)
                return;
            if (m_pDocument.m_itiTable == null)
                return;
            SheetView sheetTable =ItiApp.IsProcessCommandLine ? ItiApp.fpSpread.Sheets[0] :
                    ItiApp.MainFrame.GetSpread().Sheets[0];
            int nColCount = sheetTable.ColumnCount;
            int nRowCount = sheetTable.RowCount;
            SheetView sheetFormula = ItiApp.IsProcessCommandLine ? ItiApp.fpSheetForFormula :
                ItiApp.MainFrame.fpSheetForFormula;
            try
            {
                int nTableRowIdx = _nBeginRow;
                for (int nRow = 0; nRow < m_nNumRows; )
                {
                    if (nTableRowIdx < nRowCount && sheetTable.GetValue(nTableRowIdx, 0) != null &&
                            (bool)sheetTable.GetValue(nTableRowIdx, 0) == true)
                    {
                        // Highlighted rows before the active one only advance the grid row count.
                        if (nTableRowIdx == sheetTable.ActiveRowIndex)
                        {
                            for (int nCol = 0; nCol < nItirectCount; nCol++)
                            {
                                nTableCol = nRow * nItirectCount + nCol;
                                itiRect = m_listLinkRect[nTableCol];
                                Cell cell = sheetFormula.Cells[itiRect.m_TableCellLabel.Replace("t", "")];
                                // Columns outside the sheet show a single space here, where
                                // BeginRow shows empty text.
                                if (m_listSelectOrder[nCol] >= nColCount)
                                    strTxt = " ";
                                else
                                    strTxt = Convert.ToString(sheetTable.GetValue(nTableRowIdx, m_listSelectOrder[nCol]));
                                if (itiRect.Trim)
                                    strTxt = strTxt.Trim();
                                if (itiRect.NumericConvertState != CONVERT_HALF2FULL.KEEP)
                                    strTxt = ItiRect.ConvertNumberToHalfOrFull(strTxt, itiRect.NumericConvertState == CONVERT_HALF2FULL.FULL);
                                itiRect.TextFormat = itiRect.UnifiedTextFormat(strTxt);
                                if (cell != null)
                                    if (ItiRect.RemoveFormatNumber(ref strTxt))
                                        cell.Text = strTxt;
                                    else
                                        cell.Text = "0";
                            }
                            break;
                        }
                        nRow++;
                    }
                    // Past the sheet's end, grid rows are counted off without filling, which ends
                    // the walk.
                    if (nTableRowIdx >= nRowCount)
                        nRow++;
                    else
                        nTableRowIdx++;
                }
            }
            catch (System.Exception eg)
            {
                ItiApp.WriteBJYLogFile(eg.ToString());
            }
            // Font sizes are equalised again afterwards when sharing is on.
            if (_is_generalize_fontsize)
                GeneralizeFontSize(_is_generalize_fontsize);
        }

        /// <summary>
        /// Sets the sharing flag on every cell, then gives every cell the smallest font size among
        /// cells with text. Cells at 12 and 10 plus an empty one at 9 all end at 10. With no text
        /// anywhere, the sizes are left alone; otherwise they change whatever the flag value.
        /// </summary>
        private void GeneralizeFontSize(bool bIsGeneralize)
        {
            foreach (var item in m_listLinkRect)
                item.IsGeneralizedFontSize = bIsGeneralize;
            float fSmall = float.MaxValue;
            foreach (var item in m_listLinkRect)
            {
                if (item.Text != string .Empty )
                    fSmall=Math.Min(fSmall, item.fontSize);
            }
            if (fSmall == float.MaxValue)
                return;
            foreach (var item in m_listLinkRect)
                item.fontSize = fSmall;
        }
    }
}
