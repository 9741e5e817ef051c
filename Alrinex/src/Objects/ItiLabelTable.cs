/*
 * Maintains a grid of label cells that each hold the same set of ItiRect items, and fills them
 * with values read from spreadsheet rows. BeginRow walks the data rows from a starting row and
 * uses only rows whose first column holds true. It writes each bound field into the matching
 * cell's rects and mirrors the text into a formula sheet. The State property moves one focused
 * cell into editing by adding its rects to the document's object list. On leaving editing, that
 * cell's layout is copied back into every cell and the data is refilled through BeginRow; Region
 * rescales all child rects, Draw paints the grid and its rects, and loading resets the editing
 * fields.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

using System.Runtime.Serialization;

using Alrinex.Objects;

namespace Alrinex.Objects
{
    [Serializable]
    class ItiLabelTable : ItiDrawObject
    {
        /// <summary>
        /// CREATING draws only a yellow fill and red outline; NORMAL and EDITING draw the gray
        /// grid, and EDITING also highlights the focused cell.
        /// </summary>
        public enum ItiLabelTableState
        { 
            CREATING,
            NORMAL,
            EDITING
        }

        /// <summary>
        /// NOTSELECTED has the same value as NONE, so the two compare equal.
        /// </summary>
        public enum ItiLabelSel
        {
            NONE,
            SELECTED,
            EDITING,
            NOTSELECTED = NONE
        }
        
        /// <summary>
        /// Set to EDITING when State enters editing and back to NONE when it leaves. It is not
        /// saved, so after loading it holds its default NONE, which is 0.
        /// </summary>
        [NonSerialized]
        public ItiLabelSel SelState;

        public ItiLabelTableState State
        {
            get { return _state; }
            set
            {
                // Taken only when the state actually changes to EDITING; setting EDITING while
                // already editing matches neither branch and does nothing.
                if ((_state != ItiLabelTableState.EDITING) && (value == ItiLabelTableState.EDITING))
                {
                    // Without a focused cell the request is logged and turned into NORMAL, so
                    // EDITING is not entered without a cell to edit.
                    if (ForcedColIdx == -1 || ForcedRowIdx == -1)
                    {
                        ItiApp.WriteBJYLogFile("There is no the focus cell.");
                        _state = ItiLabelTableState.NORMAL;
                        return;
                    }

                    NewCellRects.Clear();

                    // Rects per cell. Example: 2 rows by 3 columns holding 12 rects gives 2 per
                    // cell.
                    int nperrow = m_listRects.Count / (m_nNumRows * m_nNumColumns);

                    if( nperrow > 0 )
                    {
                        // The focused cell's rects start at (row * columns + col) * nperrow; for
                        // row 1, column 2 in the example that is (1*3+2)*2 = 10, so rects 10 and
                        // 11 are taken. They are the same objects as in m_listRects and are also
                        // added to the document's object list for editing.
                        for (int j = (ForcedRowIdx * m_nNumColumns + ForcedColIdx) * nperrow, i = 0; i < nperrow; i++, j++)
                        {
                            NewCellRects.Add(m_listRects[j]);
                            m_pDocument.m_listObjects.Add((ItiDrawObject)m_listRects[j]);
                        }
                    }

                    // m_bIsSelecting stays raised for the editing session, and
                    // MainFrame.ForcedEdit_LabelTable records this table as the one being edited.
                    m_bIsSelecting = true;
                    ItiApp.MainFrame.ForcedEdit_LabelTable = this;
                    _state = value;
                    SelState = ItiLabelSel.EDITING;
                }
                else if (value != ItiLabelTableState.EDITING)
                {
                    // Any non-EDITING value, CREATING included, leaves the table in NORMAL and
                    // clears the selection before any of the early returns below.
                    _state = ItiLabelTableState.NORMAL;
                    SelState = ItiLabelSel.NONE;

                    // In command-line processing the layout rebuild is skipped.
                    if (true == ItiApp.IsProcessCommandLine)
                    {
                        return;
                    }

                    // Rebuild only after an edit session was started; after loading, for instance,
                    // both indices are -1 and this returns.
                    if ((ItiApp.MainFrame.ForcedEdit_LabelTable == null) ||
                        ForcedColIdx < 0 || ForcedRowIdx < 0)
                    {
                        return;
                    }

                    // The whole list is rebuilt from the edited cell, so per-cell differences in
                    // the old rects are discarded.
                    m_listRects.Clear();

                    // Cell size and the focused cell's top-left corner. Example: a 300 by 200
                    // table with 3 columns and 2 rows has 100 by 100 cells, and cell (row 1,
                    // column 2) starts at Left + 200, Top + 100.
                    SizeF szfreg = new SizeF(
                            this._Position.Width / m_nNumColumns,
                            this._Position.Height / m_nNumRows);

                    PointF ptfedit = new PointF(this._Position.Left + ForcedColIdx * szfreg.Width,
                                this._Position.Top + ForcedRowIdx * szfreg.Height);

                    // Each edited rect becomes an offset inside its cell, so a rect at Left + 230,
                    // Top + 110 becomes 30, 10. It is then taken back out of the document's object
                    // list.
                    foreach(ItiRect iti in NewCellRects)
                    {
                        iti.Region = new RectangleF(
                            new PointF(iti.Region.Left - ptfedit.X,
                                       iti.Region.Top - ptfedit.Y),
                            iti.Region.Size);

                        m_pDocument.m_listObjects.Remove((ItiDrawObject)iti);
                    }

                    ItiRect trect = null;
                    // A clone of every edited rect is stamped into each cell in row-major order.
                    // The list again holds cells times rects-per-cell entries, in the layout that
                    // State and BeginRow index by.
                    for (int i = 0; i < m_nNumRows; i++)
                    {
                        for (int j = 0; j < m_nNumColumns; j++)
                        {
                            foreach (ItiRect newitirect in NewCellRects)
                            {
                                trect = (ItiRect)newitirect.Clone();

                                trect.Region = new RectangleF(this._Position.X + j * szfreg.Width + newitirect.Region.Left,
                                                                this._Position.Y + i * szfreg.Height + newitirect.Region.Top,
                                                                newitirect.Region.Width, newitirect.Region.Height);

                                m_listRects.Add(trect);
                            }
                        }
                    }

                    m_bIsSelecting = false;

                    // Assigning BeginRow to itself reruns its setter, which refills every cell's
                    // text from the data rows and renumbers LabelIndex.
                    this.BeginRow = BeginRow;

                    NewCellRects.Clear();

                    // Clearing the indices and ForcedEdit_LabelTable ends the session, so a later
                    // non-EDITING assignment returns early.
                    ForcedColIdx = ForcedRowIdx = -1;
                    ItiApp.MainFrame.ForcedEdit_LabelTable = null;
                }
            }
        }

        [NonSerialized]
        private ItiLabelTableState _state;

        private int _nBeginRow = 0;    //라벨이 나타내게될 DB의 행 

        /// <summary>
        /// Their product is the cell count. The rects of cell (r, c) are read as the nperrow
        /// consecutive entries of m_listRects starting at (r * m_nNumColumns + c) * nperrow, where
        /// nperrow is the list length divided by the cell count.
        /// </summary>
        public int m_nNumColumns = 1;       //가로넓이 방향으로 배치되는 라벨의 수
        public int m_nNumRows = 1;          //세로넓이 방향으로 배치되는 라벨의 수 
        /// <summary>
        /// 개별적인 라벨들의 로컬정보.
        /// </summary>
        public List<ItiRect> m_listRects = new List<ItiRect>();

        /// <summary>
        /// Setting this refills the cells from the spreadsheet's data. The value is capped at the
        /// last row index of the active sheet and also stored in ItiApp.m_nBeginRow.
        /// </summary>
        public int BeginRow
        {
            get { return _nBeginRow; }
            set
            {
                int cnt;
                ItiRect tRect = null;

                // The spreadsheet comes from the main frame in the interactive app and from
                // ItiApp.fpSpread in command-line processing; the data sheet and formula sheet
                // below are chosen the same way.
                if (false == ItiApp.IsProcessCommandLine)
                {
                    _nBeginRow = Math.Min(
                        ItiApp.MainFrame.GetSpread().ActiveSheet.Rows.Count - 1,
                        value);
                }
                else
                {
                    _nBeginRow = Math.Min(
                        ItiApp.fpSpread.ActiveSheet.Rows.Count - 1,
                        value);
                }
          
                ItiApp.m_nBeginRow = _nBeginRow;

                string tstr;

                int nPerRow = m_listRects.Count / (m_nNumColumns * m_nNumRows);

                // Without a document or its table nothing is filled, and AssignCellLabel is not
                // reached because this return comes before the try.
                if (m_pDocument == null || m_pDocument.m_itiTable == null)
                    return;
                FarPoint.Win.Spread.SheetView ddditable =
                    (false == ItiApp.IsProcessCommandLine) ?
                    ItiApp.MainFrame.GetSpread().Sheets[0] :
                    ItiApp.fpSpread.Sheets[0];
                FarPoint.Win.Spread.SheetView pformulatable =
                    (false == ItiApp.IsProcessCommandLine) ?
                    ItiApp.MainFrame.fpSheetForFormula :
                    ItiApp.fpSheetForFormula;

                int deColumnCount = ddditable.ColumnCount;
                int deRowCount = ddditable.RowCount;

                try
                {
                    // start_row walks the data rows, count is the index of the next cell to fill,
                    // and the loop runs until every cell has been handled.
                    int start_row = _nBeginRow;
                    int count = 0;

                    while (count < m_nNumColumns * m_nNumRows)
                    {
                        // Only rows whose first column holds true are used; other rows are skipped
                        // without using up a cell. A value there that is not a bool throws and
                        // ends the fill through the catch below.
                        if (start_row < deRowCount && ddditable.GetValue(start_row, 0) != null && ((bool)ddditable.GetValue(start_row, 0) == true))
                        {
                            for (int j = 0; j < nPerRow; j++)
                            {
                                // cnt is the j-th rect of cell count. m_listRects[j] is the same
                                // slot in the first cell, and its TableFieldIndex decides whether
                                // the slot is bound to a data column.
                                cnt = count * nPerRow + j;

                                tRect = m_listRects[cnt];

                                ItiRect prect;
                                RectangleF fRegion;

                                if (m_listRects[j].TableFieldIndex > 0)
                                {
                                    // A field index past the last column yields an empty string
                                    // instead of a read.
                                    if (m_listRects[j].TableFieldIndex >= deColumnCount)
                                    {
                                        tstr = "";
                                    }
                                    else
                                    {
                                        tstr = Convert.ToString(ddditable.GetValue(start_row, m_listRects[j].TableFieldIndex));
                                    }

                                    // Trimming and half-width or full-width number conversion
                                    // follow the settings of this cell's own rect.
                                    if (tRect.Trim) tstr = tstr.Trim();
                                    if (tRect.NumericConvertState != CONVERT_HALF2FULL.DO_NOT_CONVERT)
                                        tstr = ItiRect.ConvertNumberToHalfOrFull(tstr,
                                        (tRect.NumericConvertState == CONVERT_HALF2FULL.FULL));

                                    // The first cell keeps its rect and only gets new text. Later
                                    // cells are replaced by a clone of the first cell's rect that
                                    // keeps their own region and m_TableCellLabel, so formatting
                                    // follows the first cell.
                                    if (count == 0)
                                    {
                                        tRect.TextFormat = tRect.UnifiedTextFormat(tstr);
                                    }
                                    else
                                    {
                                        prect = m_listRects[j];
                                        if (prect == null)
                                        {
                                            tRect.TextFormat = tRect.UnifiedTextFormat(tstr);
                                        }
                                        else
                                        {
                                            fRegion = tRect.Region;

                                            tRect = (ItiRect)prect.Clone();

                                            tRect.Region = fRegion;
                                            tRect.TextFormat = tRect.UnifiedTextFormat(tstr);
                                            tRect.m_TableCellLabel = m_listRects[cnt].m_TableCellLabel;
                                            m_listRects[cnt] = tRect;
                                        }
                                    }
                                }

                                // Every rect of the cell, bound or not, is mirrored to the formula
                                // sheet at row Index - 1, column ItiDocument.MaxColumns.
                                tstr = tRect.Text;
                                if (tstr == null) tstr = "";
                                bool tbool = ItiRect.RemoveFormatNumber(ref tstr);

                                // When RemoveFormatNumber reports true, the stripped text is
                                // written and the formula cleared; otherwise the formula is set to
                                // "0" and the rect's full text is written as the value.
                                if (tbool)
                                {
                                    pformulatable.SetFormula(m_listRects[cnt].Index - 1, ItiDocument.MaxColumns, "");
                                    pformulatable.SetValue(m_listRects[cnt].Index - 1, ItiDocument.MaxColumns, tstr);
                                }
                                else
                                {
                                    pformulatable.SetFormula(m_listRects[cnt].Index - 1, ItiDocument.MaxColumns, "0");
                                    pformulatable.SetValue(m_listRects[cnt].Index - 1, ItiDocument.MaxColumns, m_listRects[cnt].Text);
                                }
                            } // for (int j = 0; j < nPerRow; j++)

                            count++;

                        } // if (start_row < deRowCount && ddditable.GetValue(start_row, 0) != null && ((bool)ddditable.GetValue(start_row, 0) == true))

                        // Past the end of the data, each remaining cell still takes one pass. Its
                        // bound rects are blanked on the label and in the formula sheet, and both
                        // count and start_row advance so the loop ends.
                        if (start_row >= deRowCount)
                        {
                            for (int j = 0; j < nPerRow; j++)
                            {
                                cnt = count * nPerRow + j;
                                tRect = m_listRects[cnt];

                                if (tRect.TableFieldIndex >= 1)
                                {
                                    tRect.TextFormat = tRect.UnifiedTextFormat("");
                                    pformulatable.SetFormula(tRect.Index - 1, ItiDocument.MaxColumns, "");
                                    pformulatable.SetValue(tRect.Index - 1, ItiDocument.MaxColumns, "");
                                }
                            }

                            count++;
                            start_row++;
                        } // if (start_row >= deRowCount)
                        else
                        {
                            ++start_row;
                        }

                        // When the row just passed was used or lay past the data, the bound rects
                        // of the cell filled last get that row in TableRowIndex. Example: BeginRow
                        // 4 with row 4 checked fills cell 0, start_row becomes 5, and cell 0's
                        // bound rects get TableRowIndex 4.
                        if (((start_row - 1) >= deRowCount) ||
                            ((start_row - 1 < deRowCount) &&
                             (ddditable.GetValue(start_row - 1, 0) != null) &&
                             ((bool)ddditable.GetValue(start_row - 1, 0) == true)))
                        {
                            for (int jj = 0; jj < nPerRow; jj++)
                            {
                                cnt = (count - 1) * nPerRow + jj;
                                tRect = m_listRects[cnt];

                                if (tRect.TableFieldIndex >= 1)
                                {
                                    tRect.TableRowIndex = start_row - 1;
                                }
                            }
                        } //  if (((start_row - 1) >= deRowCount) ||
                          //       ((start_row - 1 < deRowCount) && ... )
                    } // while (count < m_nNumColumns * m_nNumRows)
                }
                catch (Exception ex)
                {
                    // Errors are only logged, and the finally block still renumbers the labels.
                    ItiApp.WriteBJYLogFile(ex.ToString());
                }
                finally
                {
                    AssignCellLabel();
                }
            }
        }

        /// <summary>
        /// 라벨리스트를 정리해준다.
        /// </summary>
        internal void AssignCellLabel()
        {
            // Numbers the labels 1-based in list order, so a rect's LabelIndex is its position in
            // m_listRects plus one.
            for (int i = 0; i < m_listRects.Count; i++)
            {
                m_listRects[i].LabelIndex = i + 1;
            }
        }

        /// <summary>
        /// A value of -1 means no focused cell. State refuses EDITING while either index is -1 and
        /// resets both to -1 when editing ends.
        /// </summary>
        [NonSerialized]
        public int ForcedColIdx = -1;
        [NonSerialized]
        public int ForcedRowIdx = -1;
        /// <summary>
        /// Holds the focused cell's rects while editing; Draw skips them, and they become the
        /// template for every cell when editing ends.
        /// </summary>
        [NonSerialized]
        public List<ItiRect> NewCellRects = new List<ItiRect>();

        /// <summary>
        /// Returns the cell count when any rect of the first cell is bound to a data column
        /// (TableFieldIndex 1 or more), else 0; a 2 by 3 table with a bound field gives 6. nn only
        /// reaches 1 because the loop stops at the first hit.
        /// </summary>
        public int GetPrintableRectsPerPage()
        {
            int retval = 0;
            int nperrow = m_listRects.Count / (m_nNumRows * m_nNumColumns);
            int i, nn = 0;

            for (i = 0; i < nperrow; i++)
            {
                if (m_listRects[i].TableFieldIndex >= 1)
                {
                    nn++;
                    break;
                }
            } // for (i = 0; i < nperrow; i++)

            retval = (nn > 0) ? m_nNumRows * m_nNumColumns : 0;

            return retval;
        }

        /// <summary>
        /// With a null document nothing else is set. Otherwise the index is the document's free
        /// index for ItiTableLink objects and the name is the default for ID_TABLELINK.
        /// </summary>
        public ItiLabelTable(ItiDocument itiDoc) : base(itiDoc)
        {
            if (itiDoc == null) return;
            Index = itiDoc.GetAvailableObjectIndex(typeof(ItiTableLink));
            Name = ItiDrawObject.ObjectDefaultNameArrray[(int)ItiDrawObjectType.ID_TABLELINK];
        }



        /// <summary>
        /// Both minimum dimensions equal the number of child rects.
        /// </summary>
        public override SizeF MinimumSize()
        {
            return new SizeF(m_listRects.Count, m_listRects.Count);
        }

        public override RectangleF Region
        {
            get { return _Position; }
            // Resizing moves and scales every child rect with the table. The new size is first
            // raised to at least the summed minimum sizes of all rects.
            set
            {
                if (_Position == value)
                    return;

                PointF pt;
                pt = new PointF();
                foreach (ItiDrawObject rc in m_listRects)
                {
                    pt.X = pt.X + rc.MinimumSize().Width;
                    pt.Y = pt.Y + rc.MinimumSize().Height;
                }

                if (Math.Abs(value.Width) < pt.X) value.Width = pt.X;
                if (Math.Abs(value.Height) < pt.Y) value.Height = pt.Y;

                // Scale factors are taken against the old size. Example: widening from 200 to 300
                // gives xscale 1.5, so a rect 40 units from the old left edge ends up 60 units
                // from the new one and 1.5 times as wide.
                float xscale = Convert.ToSingle(Math.Abs(value.Width)) / Convert.ToSingle(_Position.Width);
                float yscale = Convert.ToSingle(Math.Abs(value.Height)) / Convert.ToSingle(_Position.Height);

                int nPerRow = m_listRects.Count / (m_nNumRows * m_nNumColumns);

                foreach (ItiRect rc in m_listRects)
                {
                    rc.Region = new RectangleF(
                        new PointF(value.Left + (rc.Region.X - _Position.Left) * xscale,
                                   value.Top + (rc.Region.Y - _Position.Top) * yscale),
                        new SizeF(rc.Region.Width * xscale, rc.Region.Height * yscale)
                        );

                    // Auto-sized fonts are refreshed only when the size really changed, and a
                    // bound rect only while its TableRowIndex is still within the table sheet's
                    // rows.
                    if (rc.FontAutoSize)
                    {
                        if ((xscale != 1.0) || (yscale != 1.0))
                        {
                            if ((rc.TableFieldIndex < 1) ||
                                ((m_pDocument.m_itiTable.SheetView.RowCount - 1 >= rc.TableRowIndex)))
                            {
                                rc.Refresh();
                            }
                        }
                    }
                }

                // The stored position is normalised to a positive width and height, and the centre
                // and size fields are derived from it.
                _Position = new RectangleF(Math.Min(value.Left, value.Right),
                   Math.Min(value.Top, value.Bottom),
                   Math.Abs(value.Width),
                   Math.Abs(value.Height));

                _ptfcenter = new PointF(_Position.Left + (_Position.Width > 0 ? _Position.Width / 2 : _Position.Width),
                                        _Position.Top + (_Position.Height > 0 ? _Position.Height / 2 : _Position.Height));

                _szfsize = new SizeF(_Position.Width,
                                     _Position.Height);
            }
        }

        /// <summary>
        /// Copies the grid settings and a clone of each child rect into a new table on the same
        /// document, starting in NORMAL. _Position is not assigned here; only the centre and size
        /// are copied before EndResize runs.
        /// </summary>
        public override object Clone()
        {
            ItiLabelTable newlabelTable = new ItiLabelTable(m_pDocument);

            newlabelTable._state = ItiLabelTableState.NORMAL;
            newlabelTable._nBeginRow = _nBeginRow;
            newlabelTable.m_nNumColumns = m_nNumColumns;
            newlabelTable.m_nNumRows = m_nNumRows;


            foreach (ItiRect rc in m_listRects)
            {
                newlabelTable.m_listRects.Add((ItiRect)rc.Clone());
            }

            newlabelTable._ptfcenter = _ptfcenter;
            newlabelTable._szfsize = _szfsize;

            newlabelTable.EndResize();

            return newlabelTable;
        }


public override void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
        {

        // In the interactive app, the outer container undoes the document zoom, and the outline is
        // drawn in zoomed units so the 2-unit pens keep the same on-screen width at any zoom.
        GraphicsContainer c1 = graphics.BeginContainer();
        // libgdiplus scales a nested container's clip by the zoom (tables past width x zoom vanish).
        graphics.ResetClip();

            if (false == ItiApp.IsProcessCommandLine)
            {
                graphics.ScaleTransform(1f / ItiApp.MainFrame.Document.m_fZoom, 1f / ItiApp.MainFrame.Document.m_fZoom);
            }

            RectangleF fRegion = Region;
            // Region scaled by the zoom, or left unscaled in command-line processing, where no
            // zoom transform is applied.
            RectangleF fRect = new RectangleF(
                fRegion.Left * (false == ItiApp.IsProcessCommandLine ? ItiApp.MainFrame.Document.m_fZoom : 1f), 
                Region.Top * (false == ItiApp.IsProcessCommandLine ? ItiApp.MainFrame.Document.m_fZoom : 1f), 
                Region.Width * (false == ItiApp.IsProcessCommandLine ? ItiApp.MainFrame.Document.m_fZoom : 1f), 
                Region.Height * (false == ItiApp.IsProcessCommandLine ? ItiApp.MainFrame.Document.m_fZoom : 1f)
                );

            SolidBrush bkBrush = new SolidBrush(Color.FromArgb(90, Color.Yellow));
            Pen yellowPen = new Pen(Color.Red, 2);

            switch (_state)
            {
                // While the table is being created only a translucent yellow fill and red outline
                // are shown, and nothing is drawn when printing.
                case ItiLabelTableState.CREATING:
                    if (bprint == false)
                    {
                        graphics.FillRectangle(bkBrush, fRect);
                        graphics.DrawRectangle(yellowPen, fRect.X, fRect.Y, fRect.Width, fRect.Height);
                    }
                    break;
                // The gray fill, grid and outline appear only on screen; child rects are drawn in
                // both cases.
                default:
                    SolidBrush grayBrush = new SolidBrush(Color.FromArgb(90, Color.Gray));
                    if (bprint == false)
                    {
                        graphics.FillRectangle(grayBrush, fRect);
                    }
                    Pen grayPen = new Pen(Color.Gray, 2);
                    SizeF fSize = new SizeF(fRect.Width / m_nNumColumns, fRect.Height / m_nNumRows);
                    if (bprint == false)
                    {
                        // One vertical line per column boundary, stepping by the cell width. The
                        // outer rectangle drawn after the loops covers the right and bottom edges
                        // if the float steps overshoot them.
                        for (float ycoor = fRect.Left; ycoor <= fRect.Right; ycoor = ycoor + fSize.Width)
                        {
                            graphics.DrawLine(
                                grayPen,
                                ycoor,
                                fRect.Top,
                                ycoor,
                                fRect.Bottom
                                );
                        }
                        for (float ycoor = fRect.Top; ycoor <= fRect.Bottom; ycoor = ycoor + fSize.Height)
                        {
                            graphics.DrawLine(
                                grayPen,
                                fRect.Left,
                                ycoor,
                                fRect.Right,
                                ycoor
                            );
                        }

                        graphics.DrawRectangle(grayPen, fRect.X, fRect.Y, fRect.Width, fRect.Height);
                    }

                    // The inner container reapplies the zoom so each ItiRect draws in document
                    // units.
                    GraphicsContainer drawcontainer = graphics.BeginContainer();
                    if( false == ItiApp.IsProcessCommandLine) graphics.ScaleTransform(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom);

                    foreach (ItiRect iti in m_listRects)
                    {
                        // Rects of the cell being edited are skipped here; they were added to the
                        // document's object list when editing began.
                        int iidx = NewCellRects.IndexOf(iti);
                        if (iidx <= -1)
                        {
                            iti.Draw(sender, graphics, bprint, bPDF);
                        }
                    }

                    graphics.EndContainer(drawcontainer);
                    grayBrush.Dispose();
                    grayPen.Dispose();

                    // In EDITING the focused cell is highlighted like a table being created. If
                    // the focus indices have been cleared, the state field is set to NORMAL
                    // directly, without running the State setter.
                    if (_state == ItiLabelTableState.EDITING)
                    {
                        if (ForcedRowIdx != -1 && ForcedColIdx != -1)
                        {
                            RectangleF fRegionForEdit = new RectangleF(
                                fRect.Left + fSize.Width * ForcedColIdx,
                                fRect.Top + fSize.Height * ForcedRowIdx,
                                fSize.Width,
                                fSize.Height);
                            if (bprint == false)
                            {
                                graphics.FillRectangle(bkBrush, fRegionForEdit);
                                graphics.DrawRectangle(yellowPen, fRegionForEdit.X, fRegionForEdit.Y, fRegionForEdit.Width, fRegionForEdit.Height);
                            }
                        }
                        else
                        {
                            _state = ItiLabelTableState.NORMAL;
                        }
                    }

                    break;
            }

            graphics.EndContainer(c1);
            bkBrush.Dispose();
            yellowPen.Dispose();
        }


        public override bool CanRotate
        {
            get { return false; }
        }

        public override bool MustGenerateRegionChange
        {
            get { return true; }
        }

        /// <summary>
        /// True only when every child rect reports true; mixed settings report false, and an empty
        /// table falls back to whether m_nTransparent is 100.
        /// </summary>
        public override bool IsNoBackColor
        {
            get
            {
                if (m_listRects.Count == 0) return m_nTransparent == 100;

                bool fulltrans = true;
                bool first = m_listRects[0].IsNoBackColor;

                foreach (ItiRect iti in m_listRects)
                {
                    if (first != iti.IsNoBackColor) { fulltrans = false; break; }
                }

                if (fulltrans) return first;

                return false;
            }
            set
            {
                // Stores 100 or 0 in m_nTransparent and pushes the same value to every child rect.
                m_nTransparent = value ? 100 : 0;

                foreach (ItiRect iti in m_listRects)
                {
                    iti.IsNoBackColor = value;
                }
            }
        }

        /// <summary>
        /// Runs after loading. The formatter does not restore NonSerialized fields, so the focus
        /// indices and NewCellRects are recreated here and the document is taken from the running
        /// app. Setting State to NORMAL then clears the selection and returns before rebuilding any
        /// rects.
        /// </summary>
        [OnDeserialized()]
        void OnDeserialized(StreamingContext context)
        {
            ForcedColIdx = ForcedRowIdx = -1;
            NewCellRects = new List<ItiRect>();
            m_pDocument =  ItiApp.IsProcessCommandLine ? ItiApp.itiDoc : ItiApp.MainFrame.Document;

            State = ItiLabelTableState.NORMAL;
        }
    }
}
