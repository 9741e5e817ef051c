/*
 * Handles the column and row context menus of the spreadsheet grid fpSpread and keeps the
 * document's drawn objects in step with the grid's column layout. Each click handler turns the
 * current selection into a begin/count pair, and the column commands keep column 0 out of that
 * range; new rows put a check cell type in column 0 and set it to true. Before the sheet changes,
 * a handler records an undo action through _itidocument.m_itiTable.AddAction, and column changes
 * are wrapped in SetHeader(false)/SetHeader(true) when the sheet has more than one header row. The
 * column handlers then call the matching *_TableLink method to shift ItiRect.TableFieldIndex and
 * the ItiTableLink column lists. The Opening handlers enable or disable menu items from the column
 * or row count, the clipboard contents and the undo/redo state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using System.Drawing;
using FarPoint.Win.Spread.CellType;
using System.Xml.Serialization;

namespace Alrinex
{
    partial class MainFrame : Form, IMessageFilter
    {
        /// <summary>
        /// Takes a label or table object out of the selection, clears the sheet formulas a table
        /// link fed, and detaches it from its group or from the document's top-level object list.
        /// </summary>
        public void RemoveTableObject(Objects.ItiDrawObject itiLabelOrTable)
        {
            // Remove returns true only when the object was selected, so the property panel is
            // cleared only in that case.
            if (ItiApp.MainFrame.View.SelctedObjectAll.Remove(itiLabelOrTable) == true)
                ItiApp.MainFrame.ClearProperty();

            if (itiLabelOrTable is Objects.ItiTableLink)
            {
                Objects.ItiTableLink itiLink = itiLabelOrTable as Objects.ItiTableLink;
                // In command-line mode the formula sheet is taken from ItiApp rather than from the
                // main frame.
                SheetView sheet = ItiApp.IsProcessCommandLine ? ItiApp.fpSheetForFormula : ItiApp.MainFrame.fpSheetForFormula;

                // For every one of m_nNumRows rows, each 1-based column number in
                // m_listSelectOrder gets its formula cleared and its value set to "0"; for
                // example, select order [2,5] with 3 rows resets cells (0..2, 1) and (0..2, 4).
                for (int nRowIndex = 0; nRowIndex < itiLink.m_nNumRows; nRowIndex++)
                {

                    for (int idx = 0; idx < itiLink.m_listSelectOrder.Count; idx++)
                    {
                        // A failure on one cell is logged and the loop moves on to the next cell.
                        try
                        {
                            sheet.SetFormula(nRowIndex, itiLink.m_listSelectOrder[idx] - 1, "");
                            sheet.SetValue(nRowIndex, itiLink.m_listSelectOrder[idx] - 1, "0");
                        }
                        catch (Exception ex)
                        {
                            ItiApp.WriteBJYLogFile(ex.ToString());
                        }
                    }
                }
            }

            // A grouped object is only taken out of its group's member list; it is removed from
            // m_listObjects only in the ungrouped branch.
            if (itiLabelOrTable.m_bIsGroupMember == true && itiLabelOrTable.m_itiGroupParent != null)
            {
                Objects.ItiGroup itiGroupParent = itiLabelOrTable.m_itiGroupParent as Objects.ItiGroup;
                itiGroupParent.m_listGroupObject.Remove(itiLabelOrTable);
                // m_bChildResize stays true only while the group region is recomputed from the
                // remaining members.
                itiGroupParent.m_bChildResize = true;
                itiGroupParent.SetSelection = false;
                itiGroupParent.Region = ItiApp.MainFrame.View.CalcGroupRegion(itiGroupParent.m_listGroupObject);
                itiGroupParent.m_bChildResize = false;


                // A group with no members left is dropped from the document.
                if (itiGroupParent.m_listGroupObject.Count == 0)
                {
                    ItiApp.MainFrame.Document.m_listObjects.Remove(itiGroupParent);
                }

                else if (itiGroupParent.m_listGroupObject.Count == 1)
                {
                    // A group with one member left is dissolved: the group leaves the top-level
                    // list, the survivor is appended to it, and its group link and member flag are
                    // cleared so it is treated as a standalone object.
                    ItiApp.MainFrame.Document.m_listObjects.Remove(itiGroupParent);
                    ItiApp.MainFrame.Document.m_listObjects.Add(itiGroupParent.m_listGroupObject[0]);
                    itiGroupParent.m_listGroupObject[0].m_itiGroupParent = null;
                    itiGroupParent.m_listGroupObject[0].m_bIsGroupMember = false;
                    itiGroupParent.m_listGroupObject.Clear();
                }
            }
            else
                ItiApp.MainFrame.Document.m_listObjects.Remove(itiLabelOrTable);
        }

        /// <summary>
        /// Columns are always appended at the end of the sheet, so only nCount matters here. The
        /// new indexes are computed from the sheet's current ColumnCount, so the sheet must already
        /// be widened; for example, 8 columns after adding 3 gives indexes 5, 6, 7 appended to
        /// every table link's m_listFieldOrder.
        /// </summary>
        public void ColumnAdd_TableLink(int nBegin, int nCount)
        {
            Objects.ItiTableLink itilink = null;
            foreach (Objects.ItiDrawObject drawobject in _itidocument.m_listObjects)
            {
                if (drawobject is Objects.ItiTableLink)
                {
                    itilink = drawobject as Objects.ItiTableLink;

                    List<int> list = new List<int>();
                    int start = fpSpread.ActiveSheet.ColumnCount - nCount;
                    for (int j = 0; j < nCount; j++)
                        list.Add(start + j);
                    itilink.m_listFieldOrder.AddRange(list);
                    itilink.AssignCellLabel();
                }
            }

            // The modified flag is set here only when the document has a background image.
            if (_itidocument.BackgroundImage != null)
            {
                _itidocument.IsModified = true;
            }

            ShowProperty();
            UpdateToolStrip();
            // Clears the remembered column index that the column handlers fall back on when there
            // is no selection.
            nColumnIdx = -1;

        }
        /// <summary>
        /// Shifts every stored column index at or after nBegin up by nCount, then places the new
        /// column indexes into each table link's field order. Example: with nBegin 3 and nCount 2,
        /// a TableFieldIndex of 4 becomes 6 and one of 2 stays.
        /// </summary>
        public void ColumnInsert_TableLink(int nBegin, int nCount)
        {

            Objects.ItiRect rect;
            Objects.ItiTableLink itilink = null;

            foreach (Objects.ItiDrawObject drawobject in _itidocument.m_listObjects)
            {
                if (drawobject is Objects.ItiRect)
                {
                    rect = drawobject as Objects.ItiRect;
                    // Only positive field indexes are shifted; 0 and -1 (the value that column
                    // deletion assigns) stay as they are.
                    if (rect.TableFieldIndex > 0)
                    {
                        if (rect.TableFieldIndex >= nBegin)
                            rect.TableFieldIndex = rect.TableFieldIndex + nCount;
                    }
                }

                if (drawobject is Objects.ItiTableLink)
                {
                    itilink = drawobject as Objects.ItiTableLink;

                    // Select order and field order are both shifted, so later formula clearing in
                    // RemoveTableObject still hits the moved columns.
                    for (int i = 0; i < itilink.m_listSelectOrder.Count; i++)
                    {
                        if (itilink.m_listSelectOrder[i] >= nBegin)
                            itilink.m_listSelectOrder[i] += nCount;
                    }

                    for (int j = 0; j < itilink.m_listFieldOrder.Count; j++)
                    {
                        if (itilink.m_listFieldOrder[j] >= nBegin)
                            itilink.m_listFieldOrder[j] += nCount;
                    }

                    // The new indexes go right after the entry for column nBegin-1. If that entry
                    // is missing, IndexOf gives -1 and the insert position is 0. Example:
                    // [1,2,3,4] shifted for nBegin 3, count 2 becomes [1,2,5,6]; IndexOf(2)+1 = 2,
                    // and inserting [3,4] there gives [1,2,3,4,5,6].
                    int insert = itilink.m_listFieldOrder.IndexOf(nBegin - 1) + 1;

                    if (insert < 0) insert = 1;
                    List<int> orders = new List<int>();
                    for (int i = 0; i < nCount; i++)
                        orders.Add(nBegin + i);
                    itilink.m_listFieldOrder.InsertRange(insert, orders);
                    // AssignCellLabel is called after the lists change; its result is not checked
                    // here, unlike in column deletion.
                    itilink.AssignCellLabel();

                }
            }

            if (_itidocument.BackgroundImage != null)
            {
                _itidocument.IsModified = true;
            }

            RefreshObjects(false);
            ShowProperty();
            UpdateToolStrip();
            nColumnIdx = -1;
        }
        /// <summary>
        /// Rects bound to a deleted column become unbound (-1), and those past the deleted block
        /// move down by nCount. Example: nBegin 3, nCount 2 turns indexes 3 and 4 into -1, 6 into
        /// 4, and leaves 2 unchanged.
        /// </summary>
        public void ColumnDelete_TableLink(int nBegin, int nCount)
        {

            Objects.ItiRect rect;
            Objects.ItiTableLink itilink = null;
            foreach (Objects.ItiDrawObject drawobject in _itidocument.m_listObjects)
            {
                if (drawobject is Objects.ItiRect)
                {
                    rect = drawobject as Objects.ItiRect;
                    if (rect.TableFieldIndex > 0)
                    {
                        if (nBegin <= rect.TableFieldIndex && rect.TableFieldIndex < nBegin + nCount)
                            rect.TableFieldIndex = -1;
                        else if (rect.TableFieldIndex >= nBegin + nCount)
                            rect.TableFieldIndex -= nCount;
                    }
                }
                // itilink ends up holding the last ItiTableLink in the object list, and only that
                // link is updated below.
                if (drawobject is Objects.ItiTableLink)
                {
                    itilink = drawobject as Objects.ItiTableLink;
                }
            }
            bool isSuccess = true;
            // A false result from AssignCellLabel after the columns are removed marks the link for
            // removal.
            if (itilink != null)
            {
                itilink.RemoveColumns(nBegin, nCount);
                isSuccess = itilink.AssignCellLabel();
            }
            // The link is dropped when fewer than 2 columns remain (only column 0 left) or its
            // labels could not be assigned.
            if (fpSpread.ActiveSheet.ColumnCount < 2 || isSuccess == false)
            {
                _itidocument.m_listObjects.Remove(itilink);

                // The removed link also leaves the viewer's selection, and the property panel is
                // cleared once nothing is selected.
                if (_itiobject_viewer.SelctedObjectAll.IndexOf(itilink) != -1)
                {
                    _itiobject_viewer.SelctedObjectAll.Remove(itilink);
                    if (_itiobject_viewer.ObjectCount < 1)
                        ClearProperty();
                }
            }

            RefreshObjects(false);
            ShowProperty();

            
            if (_itidocument.BackgroundImage != null)
            {
                _itidocument.IsModified = true;
            }
    
            UpdateToolStrip();
            nColumnIdx = -1;
        }

        #region context event
        /// <summary>
        /// Works out begin/count from the selection. With no selection it uses nColumnIdx and 1. A
        /// whole-row or whole-sheet selection (Column or ColumnCount of -1) covers all columns from
        /// 1. A selection of column 0 alone does nothing. A selection starting at 0 drops column 0,
        /// e.g. columns 0..3 give begin 1, count 3. The new columns are then appended at the end
        /// whatever begin is.
        /// </summary>
        private void contextColumnAdd_Click(object sender, EventArgs e)
        {
            CellRange range = fpSpread.ActiveSheet.GetSelection(0);
            int begin = 0;
            int count = 0;

            if (range == null)
            {
                begin = nColumnIdx;
                count = 1;
            }
            else if (range.Column == -1 || range.ColumnCount == -1)
            {
                begin = 1;
                count = fpSpread.ActiveSheet.ColumnCount - 1;
            }
            else
            {
                if (range.Column == 0 && range.ColumnCount == 1)
                {
                    fpSpread.ActiveSheet.ClearSelection();
                    return;
                }
                else if (range.Column == 0 && range.ColumnCount > 1)
                {
                    begin = 1;
                    count = range.ColumnCount - 1;
                }
                else
                {
                    begin = range.Column;
                    count = range.ColumnCount;
                }
            }

            // The undo range starts at the current ColumnCount, the index the first new column
            // will get, and is recorded before the sheet grows.
            CellRange _range = new CellRange(-1, fpSpread.ActiveSheet.ColumnCount, -1, count);
            _itidocument.m_itiTable.AddAction(_range, ItiUnRedoAction.AddColumns);

            SheetView sheet = _itidocument.m_itiTable.m_sheet;
            // With more than one header row, the header is switched off while the column count
            // changes and restored afterwards.
            if (sheet.ColumnHeaderRowCount > 1)
            {
                _itidocument.m_itiTable.SetHeader(false);
                fpSpread.ActiveSheet.ColumnCount = fpSpread.ActiveSheet.ColumnCount + count;
                _itidocument.m_itiTable.SetHeader(true);
            }
            else
                fpSpread.ActiveSheet.ColumnCount = fpSpread.ActiveSheet.ColumnCount + count;

            // Every row of the new trailing columns, ColumnCount-count to ColumnCount-1, gets a
            // cell type with format string "N".
            CustomCellType custype = new CustomCellType();
            custype.FormatString = "N";
            for (int j = 0; j < fpSpread.ActiveSheet.Rows.Count; j++)
            {
                for (int k = 0; k < count; k++)
                {
                    fpSpread.ActiveSheet.Cells[j, fpSpread.ActiveSheet.ColumnCount - count + k].CellType = custype;
                }
            }

            // The table links are updated only after the sheet has grown, because
            // ColumnAdd_TableLink computes its indexes from the new ColumnCount.
            ColumnAdd_TableLink(begin, count);
            fpSpread.ActiveSheet.ClearSelection();
        }

        /// <summary>
        /// With fewer than 2 columns only Add stays enabled and the undo/redo labels are reset to
        /// their plain text.
        /// </summary>
        private void contextTableColumn_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (fpSpread.ActiveSheet.ColumnCount < 2)
            {
                contextColumnAdd.Enabled = true;
                contextColumnInsert.Enabled = false;
                contextColumnCopy.Enabled = false;
                contextColumnClear.Enabled = false;
                contextColumnDelete.Enabled = false;
                contextColumnCut.Enabled = false;

                contextColumnUndo.Enabled = false;
                contextColumnRedo.Enabled = false;
                contextColumnPaste.Enabled = false;

                contextColumnUndo.Text = "元に戻す(&U)";
                contextColumnRedo.Text = "繰り返す(&R)";
            }
            else
            {
                CellRange range = fpSpread.ActiveSheet.GetSelection(0);

                // When the clipboard has no data object, an empty DataObject stands in so
                // GetDataPresent simply returns false.
                DataObject oClip = (DataObject)Clipboard.GetDataObject() ?? new DataObject();
                // Paste is enabled only when the clipboard holds a CellInfoRange.
                bool bCutRow = oClip.GetDataPresent(typeof(CellInfoRange));

                contextColumnUndo.Enabled = _itidocument.m_itiTable.CanUndo();
                contextColumnRedo.Enabled = _itidocument.m_itiTable.CanRedo();
                // When undo or redo is available, its menu label gets the pending action's name
                // appended.
                contextColumnUndo.Text = contextColumnUndo.Enabled ? ("元に戻す(&U) -" + _itidocument.m_itiTable.GetUndoActionName()) : "元に戻す(&U)";
                contextColumnRedo.Text = contextColumnRedo.Enabled ? ("繰り返す(&R) -" + _itidocument.m_itiTable.GetRedoActionName()) : "繰り返す(&R)";
                contextColumnPaste.Enabled = bCutRow;

                contextColumnInsert.Enabled = true;
                contextColumnCopy.Enabled = true;
                contextColumnClear.Enabled = true;
                // Delete is disabled when the sheet has exactly 2 columns or the selection would
                // leave fewer than 2; for example, with 5 columns and 4 selected, 5 - 4 = 1, so
                // Delete is disabled.
                if (fpSpread.ActiveSheet.ColumnCount == 2 || (range != null && fpSpread.ActiveSheet.ColumnCount - range.ColumnCount < 2))
                {
                    contextColumnDelete.Enabled = false;
                }
                else
                {
                    contextColumnDelete.Enabled = true;
                }
                contextColumnCut.Enabled = true;



            }
        }
        /// <summary>
        /// Uses the same selection-to-range rules as Add, but inserts the new columns at begin
        /// instead of appending them.
        /// </summary>
        private void contextColumnInsert_Click(object sender, EventArgs e)
        {

            CellRange range = fpSpread.ActiveSheet.GetSelection(0);
            int begin = 0;
            int count = 0;

            if (range == null)
            {
                begin = nColumnIdx;
                count = 1;
            }
            else if (range.Column == -1 || range.ColumnCount == -1)
            {
                begin = 1;
                count = fpSpread.ActiveSheet.ColumnCount - 1;
            }
            else
            {
                if (range.Column == 0 && range.ColumnCount == 1)
                {
                    fpSpread.ActiveSheet.ClearSelection();
                    return;
                }
                else if (range.Column == 0 && range.ColumnCount > 1)
                {
                    begin = 1;
                    count = range.ColumnCount - 1;
                }
                else
                {
                    begin = range.Column;
                    count = range.ColumnCount;
                }
            }

            // A begin of 0 ends the command, so nothing is inserted in front of column 0.
            if (begin == 0)
                return;

            // The undo range is recorded at begin before any columns are inserted.
            CellRange _range = new CellRange(-1, begin, -1, count);
            _itidocument.m_itiTable.AddAction(_range, ItiUnRedoAction.InsertColumns);

            SheetView sheet = _itidocument.m_itiTable.m_sheet;

            // The inserted columns get the "N" cell type inside the header toggle when there are
            // several header rows.
            if (sheet.ColumnHeaderRowCount > 1)
            {
                _itidocument.m_itiTable.SetHeader(false);
                fpSpread.ActiveSheet.Columns.Add(begin, count);
                CustomCellType custype = new CustomCellType();
                custype.FormatString = "N";
                for (int j = begin; j < begin + count; j++)
                {
                    for (int k = 0; k < fpSpread.ActiveSheet.Rows.Count; k++)
                    {
                        fpSpread.ActiveSheet.Cells[k, j].CellType = custype;
                    }
                }
                _itidocument.m_itiTable.SetHeader(true);
            }
            else
            {
                fpSpread.ActiveSheet.Columns.Add(begin, count);
                CustomCellType custype = new CustomCellType();
                custype.FormatString = "N";
                for (int j = begin; j < begin + count; j++)
                {
                    for (int k = 0; k < fpSpread.ActiveSheet.Rows.Count; k++)
                    {
                        fpSpread.ActiveSheet.Cells[k, j].CellType = custype;
                    }
                }
            }


            // The same block, every row of columns begin to begin+count-1, receives a fresh "N"
            // cell type again after the header branch.
            CustomCellType custype1 = new CustomCellType();
            custype1.FormatString = "N";
            for (int i = 0; i < fpSpread.ActiveSheet.Rows.Count; i++)
            {
                for (int j = 0; j < count; j++)
                {
                    fpSpread.ActiveSheet.Cells[i, begin + j].CellType = custype1;
                }
            }

            // Stored column indexes are shifted only after the sheet has its new columns.
            ColumnInsert_TableLink(begin, count);
            fpSpread.ActiveSheet.ClearSelection();
        }

        /// <summary>
        /// Runs only when a column index of 1 or more is remembered, then turns the selection into
        /// begin/count by the same rules as Add and Insert.
        /// </summary>
        private void contextColumnDelete_Click(object sender, EventArgs e)
        {
            if (nColumnIdx >= 1)
            {
                CellRange range = fpSpread.ActiveSheet.GetSelection(0);
                int begin = 0;
                int count = 0;

                if (range == null)
                {
                    begin = nColumnIdx;
                    count = 1;
                }
                else if (range.Column == -1 || range.ColumnCount == -1)
                {
                    begin = 1;
                    count = fpSpread.ActiveSheet.ColumnCount - 1;
                }
                else
                {
                    if (range.Column == 0 && range.ColumnCount == 1)
                    {
                        fpSpread.ActiveSheet.ClearSelection();
                        return;
                    }
                    else if (range.Column == 0 && range.ColumnCount > 1)
                    {
                        begin = 1;
                        count = range.ColumnCount - 1;
                    }
                    else
                    {
                        begin = range.Column;
                        count = range.ColumnCount;
                    }
                }


                SheetView sheet = _itidocument.m_itiTable.m_sheet;

                CellRange _range = new CellRange(-1, begin, -1, count);
                // The delete action is recorded while the columns are still on the sheet.
                _itidocument.m_itiTable.AddAction(_range, ItiUnRedoAction.DeleteColumns);

                if (sheet.ColumnHeaderRowCount > 1)
                {
                    _itidocument.m_itiTable.SetHeader(false);
                    fpSpread.ActiveSheet.Columns.Remove(begin, count);
                    _itidocument.m_itiTable.SetHeader(true);
                }
                else
                    fpSpread.ActiveSheet.Columns.Remove(begin, count);

                // ColumnDelete_TableLink runs after the removal because it reads the reduced
                // ColumnCount to decide whether the link stays.
                fpSpread.ActiveSheet.ClearSelection();
                ColumnDelete_TableLink(begin, count);
            }
        }
        /// <summary>
        /// Any selection that touches column 0 cancels the copy. For Column -1 with ColumnCount -1
        /// the sum is -2, so a whole-row selection passes the check.
        /// </summary>
        private void contextColumnCopy_Click(object sender, EventArgs e)
        {
            bool nameColRangeSelected = false;
            CellRange[] range = fpSpread.ActiveSheet.GetSelections();
            foreach (CellRange rg in range)
            {
                if (rg.Column <= 0 && 0 <= rg.Column + rg.ColumnCount)
                {
                    nameColRangeSelected = true;
                    break;
                }
            }
            if (nameColRangeSelected == true)
            {
                return;
            }

            SheetView sheet = _itidocument.m_itiTable.m_sheet;

            // An empty selection array has passed the loop above harmlessly and ends the copy
            // here.
            if (range.Length < 1)
                return;

            int iRow = range[0].Row;
            int iColumn = range[0].Column;
            int iRowCount = range[0].RowCount;
            int iColumnCount = range[0].ColumnCount;

            // A count of -1 means the whole dimension, so it is expanded to an explicit range
            // starting at 0.
            if (iRowCount == -1)
            {
                iRow = 0;
                iRowCount = fpSpread.ActiveSheet.Rows.Count;

            }
            if (iColumnCount == -1)
            {
                iColumn = 0;
                iColumnCount = fpSpread.ActiveSheet.Columns.Count;
            }

            // Only the first selection is copied.
            fpSpread.ActiveSheet.ClipboardCopy(new CellRange(iRow, iColumn, iRowCount, iColumnCount));

        }

        /// <summary>
        /// Pastes only when the clipboard holds a CellInfoRange. The undo range starts at the
        /// active cell with the clipboard block's size, while the paste target is the current
        /// selection.
        /// </summary>
        private void contextColumnPaste_Click(object sender, EventArgs e)
        {
            DataObject oClip = (DataObject)Clipboard.GetDataObject() ?? new DataObject();
            CellInfoRange cellinfo = (CellInfoRange)oClip.GetData(typeof(CellInfoRange));
            if (cellinfo == null)
                return;

            CellRange range = new CellRange(fpSpread.ActiveSheet.ActiveRowIndex, fpSpread.ActiveSheet.ActiveColumnIndex, cellinfo.RowCount, cellinfo.ColumnCount);

            CellRange rangeSelection = fpSpread.ActiveSheet.GetSelection(0);
            if (rangeSelection == null)
                return;
            // The same column-0 check as Copy and Cut blocks pasting over that column.
            if (rangeSelection.Column <= 0 && 0 <= rangeSelection.ColumnCount + rangeSelection.Column)
            {
                return;
            }
            _itidocument.m_itiTable.AddAction(range);
            SheetView sheet = _itidocument.m_itiTable.m_sheet;

            int iRow = rangeSelection.Row;
            int iColumn = rangeSelection.Column;
            int iRowCount = rangeSelection.RowCount;
            int iColumnCount = rangeSelection.ColumnCount;

            if (iRowCount == -1)
            {
                iRow = 0;
                iRowCount = fpSpread.ActiveSheet.Rows.Count;

            }
            if (iColumnCount == -1)
            {
                iColumn = 0;
                iColumnCount = fpSpread.ActiveSheet.Columns.Count;
            }

            // The clipboard is read again for the paste, and -1 counts in the selection have
            // already been expanded to the full sheet.
            fpSpread.ActiveSheet.ClipboardPaste(ClipboardPasteOptions.All, Clipboard.GetDataObject(),
                        new CellRange(iRow, iColumn, iRowCount, iColumnCount));

            if (_itidocument.BackgroundImage != null)
            {
                _itidocument.IsModified = true;
            }
            ShowProperty();

        }
        /// <summary>
        /// Narrows the selection to leave out column 0, then clears the cells by sending a Delete
        /// key to the table.
        /// </summary>
        private void contextColumnClear_Click(object sender, EventArgs e)
        {
            if (nColumnIdx >= 1)
            {

                CellRange range = fpSpread.ActiveSheet.GetSelection(0);
                if (range == null)
                    return;


                if (range.Column == -1 || range.ColumnCount == -1)
                {
                    fpSpread.ActiveSheet.ClearSelection();
                    // A whole-row selection is replaced by the same rows across columns 1 to
                    // ColumnCount-1.
                    fpSpread.ActiveSheet.AddSelection(range.Row, 1, range.RowCount, fpSpread.ActiveSheet.ColumnCount - 1);
                }
                else
                {
                    if (range.Column == 0 && range.ColumnCount == 1)
                    {
                        fpSpread.ActiveSheet.ClearSelection();
                        return;
                    }
                    else if (range.Column == 0 && range.ColumnCount > 1)
                    {
                        fpSpread.ActiveSheet.ClearSelection();
                        fpSpread.ActiveSheet.AddSelection(range.Row, 1, range.RowCount, range.ColumnCount - 1);
                    }
                }

                // The undo action gets the selection as captured before the narrowing above.
                _itidocument.m_itiTable.AddAction(range);

                SheetView sheet = _itidocument.m_itiTable.m_sheet;
                if (sheet.ColumnHeaderRowCount > 1)
                {
                    _itidocument.m_itiTable.SetHeader(false);
                    // The Delete key goes through m_itiTable.KeyDown, inside the header toggle
                    // when there are several header rows.
                    _itidocument.m_itiTable.KeyDown(new KeyEventArgs(Keys.Delete));
                    _itidocument.m_itiTable.SetHeader(true);
                }
                else
                    _itidocument.m_itiTable.KeyDown(new KeyEventArgs(Keys.Delete));
               

                if (_itidocument.BackgroundImage != null)
                {
                    _itidocument.IsModified = true;
                }
                ItiApp.MainFrame.UpdateToolStrip();
            }
        }

        /// <summary>
        /// Copies the selection to the clipboard and then clears it with a Delete key, after the
        /// same column-0 check as Copy.
        /// </summary>
        private void contextColumnCut_Click(object sender, EventArgs e)
        {

            bool nameColRangeSelected = false;
            CellRange[] range = fpSpread.ActiveSheet.GetSelections();
            foreach (CellRange rg in range)
            {
                if (rg.Column <= 0 && 0 <= rg.Column + rg.ColumnCount)
                {
                    nameColRangeSelected = true;
                    break;
                }
            }
            if (nameColRangeSelected == true)
            {
                return;
            }
            CellRange rangeSelection = fpSpread.ActiveSheet.GetSelection(0);

            if (rangeSelection == null)
                return;

            // The undo action is recorded before the selection is narrowed or any cell is cleared.
            _itidocument.m_itiTable.AddAction(rangeSelection);
            if (rangeSelection.Column == -1 || rangeSelection.ColumnCount == -1)
            {
                fpSpread.ActiveSheet.ClearSelection();
                fpSpread.ActiveSheet.AddSelection(rangeSelection.Row, 1, rangeSelection.RowCount, fpSpread.ActiveSheet.ColumnCount - 1);
            }
            else
            {
                if (rangeSelection.Column == 0 && rangeSelection.ColumnCount == 1)
                {
                    fpSpread.ActiveSheet.ClearSelection();
                    return;
                }
                else if (rangeSelection.Column == 0 && rangeSelection.ColumnCount > 1)
                {
                    fpSpread.ActiveSheet.ClearSelection();
                    fpSpread.ActiveSheet.AddSelection(rangeSelection.Row, 1, rangeSelection.RowCount, rangeSelection.ColumnCount - 1);
                }
            }

            SheetView sheet = _itidocument.m_itiTable.m_sheet;

            // The copied range comes from the selection captured before the narrowing, with -1
            // counts expanded to the full sheet; the Delete below acts on the current selection.
            int iRow = rangeSelection.Row;
            int iColumn = rangeSelection.Column;
            int iRowCount = rangeSelection.RowCount;
            int iColumnCount = rangeSelection.ColumnCount;
            if (iRowCount == -1)
            {
                iRow = 0;
                iRowCount = fpSpread.ActiveSheet.Rows.Count;

            }
            if (iColumnCount == -1)
            {
                iColumn = 0;
                iColumnCount = fpSpread.ActiveSheet.Columns.Count;
            }
            fpSpread.ActiveSheet.ClipboardCopy(new CellRange(iRow, iColumn, iRowCount, iColumnCount));

            _itidocument.m_itiTable.KeyDown(new KeyEventArgs(Keys.Delete));
            if (_itidocument.BackgroundImage != null)
            {
                _itidocument.IsModified = true;
            }
            ItiApp.MainFrame.UpdateToolStrip();
        }
        /// <summary>
        /// Paste is enabled only when the clipboard holds a RowClipInfoRange. Delete is disabled
        /// for a one-row sheet or when the selection covers every row; for example, 3 rows with 3
        /// selected gives 3 - 3 = 0, which is less than 1.
        /// </summary>
        private void contextTableRow_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CellRange range = fpSpread.ActiveSheet.GetSelection(0);

            DataObject oClip = (DataObject)Clipboard.GetDataObject() ?? new DataObject();
            bool bCutRow = oClip.GetDataPresent(typeof(RowClipInfoRange));

            contextRowUndo.Enabled = _itidocument.m_itiTable.CanUndo();
            contextRowRedo.Enabled = _itidocument.m_itiTable.CanRedo();
            contextRowUndo.Text = contextRowUndo.Enabled ? ("元に戻す(&U) -" + _itidocument.m_itiTable.GetUndoActionName()) : "元に戻す(&U)";
            contextRowRedo.Text = contextRowRedo.Enabled ? ("繰り返す(&R) -" + _itidocument.m_itiTable.GetRedoActionName()) : "繰り返す(&R)";
            contextRowPaste.Enabled = bCutRow;

            if (fpSpread.ActiveSheet.RowCount == 1 || (range != null && fpSpread.ActiveSheet.RowCount - range.RowCount < 1))
            {
                contextRowDelete.Enabled = false;
            }
            else
                contextRowDelete.Enabled = true;

        }
        #endregion

        /// <summary>
        /// Appends rows at the end: one row with no selection, as many rows as the sheet has for a
        /// whole-sheet or whole-column selection (4 rows become 8), otherwise the selected row
        /// count.
        /// </summary>
        private void contextRowAdd_Click(object sender, EventArgs e)
        {
            CellRange range = fpSpread.ActiveSheet.GetSelection(0);

            int count = 0;
            if (range == null)
            {
                count = 1;
            }
            else if (range.Row == -1 || range.RowCount == -1)
            {
                count = fpSpread.ActiveSheet.RowCount;
            }
            else
            {
                count = range.RowCount;
            }

            // The undo range starts at the current RowCount, the index of the first new row,
            // before the sheet grows.
            CellRange _range = new CellRange(fpSpread.ActiveSheet.RowCount, -1, count, -1);
            _itidocument.m_itiTable.AddAction(_range, ItiUnRedoAction.AddRows);

            fpSpread.ActiveSheet.RowCount += count;
            int end = fpSpread.ActiveSheet.RowCount;
            CustomCellType custype = new CustomCellType();
            custype.FormatString = "N";
            // Walks the new rows from the last one back; for example, growing to 6 rows with count
            // 2 visits rows 5 and 4. Columns 1 and up get the "N" type.
            for (int i = end - 1; i >= end - count; i--)
            {
                for (int j = 1; j < fpSpread.ActiveSheet.Columns.Count; j++)
                {
                    fpSpread.ActiveSheet.Cells[i, j].CellType = custype;
                }
            }
            // Column 0 of each new row gets the check cell type and is set to true.
            CustomCheckCellType custype1 = new CustomCheckCellType();
            for (int i = end - 1; i >= end - count; i--)
            {
                fpSpread.ActiveSheet.Cells[i, 0].CellType = custype1;
                fpSpread.ActiveSheet.SetValue(i, 0, true);
            }
            fpSpread.ActiveSheet.ClearSelection();
            if (_itidocument.BackgroundImage != null)
            {
                _itidocument.IsModified = true;
            }

            RefreshObjects(false);
            ShowProperty();
            UpdateToolStrip();
            nColumnIdx = -1;
        }

        /// <summary>
        /// Runs only when a row index is remembered. A whole-sheet or whole-column selection
        /// inserts RowCount rows at 0; otherwise the selection or the remembered row gives begin
        /// and count.
        /// </summary>
        private void contextRowInsert_Click(object sender, EventArgs e)
        {
            if (nRowIdx >= 0)
            {
                CellRange range = fpSpread.ActiveSheet.GetSelection(0);

                int begin = 0;
                int count = 0;
                if (range == null)
                {
                    begin = nRowIdx;
                    count = 1;
                }
                else if (range.Row == -1 || range.RowCount == -1)
                {
                    begin = 0;
                    count = fpSpread.ActiveSheet.RowCount;
                }
                else
                {
                    begin = range.Row;
                    count = range.RowCount;
                }

                // The insert action is recorded before Rows.Add pushes the existing rows down.
                CellRange _range = new CellRange(begin, -1, count, -1);
                _itidocument.m_itiTable.AddAction(_range, ItiUnRedoAction.InsertRows);

                fpSpread.ActiveSheet.Rows.Add(begin, count);
                CustomCellType custype = new CustomCellType();
                custype.FormatString = "N";
                for (int i = 0; i < count; i++)
                {
                    for (int j = 1; j < fpSpread.ActiveSheet.Columns.Count; j++)
                    {
                        fpSpread.ActiveSheet.Cells[begin + i, j].CellType = custype;
                    }
                }
                // Column 0 of each inserted row gets the check cell type and is set to true, as
                // for appended rows.
                CustomCheckCellType custype1 = new CustomCheckCellType();
                for (int i = begin; i < begin + count; i++)
                {
                    fpSpread.ActiveSheet.Cells[i, 0].CellType = custype1;
                    fpSpread.ActiveSheet.SetValue(i, 0, true);
                }
                fpSpread.ActiveSheet.ClearSelection();
                if (_itidocument.BackgroundImage != null)
                {
                    _itidocument.IsModified = true;
                }

                RefreshObjects(false);
                ShowProperty();
                UpdateToolStrip();
                nColumnIdx = -1;
            }
        }

        /// <summary>
        /// A selection of whole rows (columns -1, with explicit rows) deletes those rows; any other
        /// selection deletes only the remembered row nRowIdx.
        /// </summary>
        private void contextRowDelete_Click(object sender, EventArgs e)
        {
            if (nRowIdx >= 0)
            {
                CellRange range = fpSpread.ActiveSheet.GetSelection(0);
                if (range != null && range.Column == -1 && range.ColumnCount == -1 &&
                   range.Row != -1 && range.RowCount != -1)
                {
                    CellRange _range = new CellRange(range.Row, -1, range.RowCount, -1);
                    _itidocument.m_itiTable.AddAction(_range, ItiUnRedoAction.DeleteRows);

                    fpSpread.ActiveSheet.Rows.Remove(range.Row, range.RowCount);
                    fpSpread.ActiveSheet.ClearSelection();
                }
                else
                {
                    CellRange _range = new CellRange(nRowIdx, -1, 1, -1);
                    _itidocument.m_itiTable.AddAction(_range, ItiUnRedoAction.DeleteRows);
                    fpSpread.ActiveSheet.Rows.Remove(nRowIdx, 1);
                    fpSpread.ActiveSheet.ClearSelection();
                }
                if (_itidocument.BackgroundImage != null)
                {
                    _itidocument.IsModified = true;
                }

                ItiApp.MainFrame.UpdateToolStrip();
                ItiApp.MainFrame.RefreshObjects(false);
                ShowProperty();
                // The remembered row index is cleared so a later command does not reuse a row that
                // may no longer exist.
                nRowIdx = -1;
            }

        }

        /// <summary>
        /// The undo action takes the original selection before it is narrowed to leave out column
        /// 0. The cells are then cleared with a Delete key and the drawn objects are refreshed.
        /// </summary>
        private void contextRowClear_Click(object sender, EventArgs e)
        {
            if (nRowIdx >= 0)
            {
                CellRange range = fpSpread.ActiveSheet.GetSelection(0);
                if (range == null)
                    return;

                _itidocument.m_itiTable.AddAction(range);

                if (range.Column == -1 || range.ColumnCount == -1)
                {
                    fpSpread.ActiveSheet.ClearSelection();
                    fpSpread.ActiveSheet.AddSelection(range.Row, 1, range.RowCount, fpSpread.ActiveSheet.ColumnCount - 1);
                }
                else
                {
                    if (range.Column == 0 && range.ColumnCount == 1)
                    {
                        fpSpread.ActiveSheet.ClearSelection();
                        return;
                    }
                    else if (range.Column == 0 && range.ColumnCount > 1)
                    {
                        fpSpread.ActiveSheet.ClearSelection();
                        fpSpread.ActiveSheet.AddSelection(range.Row, 1, range.RowCount, range.ColumnCount - 1);
                    }
                }

                _itidocument.m_itiTable.KeyDown(new KeyEventArgs(Keys.Delete));
                RefreshObjects(false);
                if (_itidocument.BackgroundImage != null)
                {
                    _itidocument.IsModified = true;
                }
                ItiApp.MainFrame.UpdateToolStrip();
            }

        }



    }
}
