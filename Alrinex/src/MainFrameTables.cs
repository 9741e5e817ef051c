/*
 * Handles the table side of the main window: menu commands that create, open, save and size the
 * document's table, and events from the FarPoint spread that shows it. New and Open first put a
 * clone of the active sheet into the print spread as a backup. The document's table then rebuilds
 * the sheet, and the clone is restored on failure or linked drawing objects are refreshed on
 * success; the backup is discarded either way. Column 0 holds row checkboxes, which mouse handlers
 * toggle one by one or for all rows through its header. Right clicks on row headers, column
 * headers and cells open separate context menus, with nRowIdx and nColumnIdx set for their
 * handlers. Edits, checkbox toggles and auto-sizing push undo records through the table's
 * AddAction before cells change, and formula results are turned back into number formats on the
 * matching ItiRect objects.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using System.Drawing;

using Alrinex.PropSheet.TableView;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;


namespace Alrinex
{
    partial class MainFrame
    {
        public bool NotRefreshProperty { get; set; }


        
        #region Table Menu

        /// <summary>
        /// Asks for the new size and drops a linked table object if the column count will differ.
        /// It then rebuilds the sheet, putting the previous sheet back from the backup clone if
        /// that fails.
        /// </summary>
        void toolStripTableNew_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender))
                return;

            if (_itidocument != null && _itidocument.m_itiTable != null)
            {
                ItiNewTableDlg dlg = new ItiNewTableDlg();
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                int nColumns = Convert.ToInt32(dlg.numericUpDownNColumns.Value); 
                int nRows = Convert.ToInt32(dlg.numericUpDownNRows.Value);

                Alrinex.Objects.ItiDrawObject itiObjTable = isTableOrLabelObjectExist(false);
                if (itiObjTable != null)
                {
                    // The sheet keeps one column more than the data columns, column 0 holding
                    // checkboxes, so asking for 4 columns matches an existing ColumnCount of 5.
                    // Any other count removes the linked object after the user confirms; Cancel
                    // returns with nothing changed.
                    if (ItiApp.MainFrame.Document.m_itiTable.m_sheet.ColumnCount != nColumns + 1)
                    {
                        if (MessageBox.Show(Properties.Resources.MsgDeleteTableLink, Application.ProductName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                            return;

                        RemoveTableObject(itiObjTable);
                    }
                }

                // The print spread serves as a backup here: it is emptied and given a clone of the
                // current sheet, so fpSpread can be restored if NewTable fails.
                fpSpreadForPrint.Sheets.Clear();
                if (fpSpread.Sheets.Count > 0)
                    fpSpreadForPrint.Sheets.Add(fpSpread.ActiveSheet.Clone() as SheetView);

                // On failure the half-built sheet is emptied and discarded, and the clone is moved
                // back into fpSpread with its tab strip and split boxes turned on. The backup is
                // then cleared; errors while removing rows are only logged so the restore still
                // runs.
                if (!_itidocument.m_itiTable.NewTable(nColumns,nRows))
                {
                    try
                    {
                        if (fpSpread.Sheets.Count > 0)
                            fpSpread.Sheets[0].RemoveRows(0, fpSpread.Sheets[0].Rows.Count);
                    }
                    catch (Exception ex)
                    {
                        ItiApp.WriteEVNETECLogFile(ex.ToString());
                    }
                    fpSpread.Reset();
                    fpSpread.Sheets.Clear();   
                    if (fpSpreadForPrint.Sheets.Count > 0)
                    {
                        fpSpread.Sheets.Add(fpSpreadForPrint.ActiveSheet.Clone() as SheetView);
                        if(fpSpread.Sheets.Count>0)
                            _itidocument.m_itiTable.m_sheet = fpSpread.Sheets[0];
                        
                        fpSpread.TabStripPolicy = TabStripPolicy.Always;
                        fpSpread.ColumnSplitBoxPolicy = SplitBoxPolicy.Always;
                        fpSpread.RowSplitBoxPolicy = SplitBoxPolicy.Always;

                        fpSpread.Visible = true;
                    }

                    try
                    {
                        if(fpSpreadForPrint.Sheets.Count>0)
                           fpSpreadForPrint.Sheets[0].RemoveRows(0, fpSpreadForPrint.Sheets[0].Rows.Count);
                    }
                    catch (Exception ex)
                    {
                        ItiApp.WriteEVNETECLogFile(ex.ToString());
                    }
                    fpSpreadForPrint.Sheets.Clear();
                    
                    // Forces a collection after the discarded sheets have been released.
                    GC.Collect();
                    return;
                }
                else
                {
                    // On success the backup clone is no longer needed, so it is emptied and
                    // dropped, and linked objects are redrawn from the new sheet.
                    try
                    {
                        if(fpSpreadForPrint.Sheets.Count>0)
                            fpSpreadForPrint.Sheets[0].RemoveRows(0, fpSpreadForPrint.Sheets[0].Rows.Count);
                    }
                    catch(Exception ex)
                    {
                        ItiApp.WriteEVNETECLogFile(ex.ToString());
                    }
                    fpSpreadForPrint.Sheets.Clear();
                    
                    GC.Collect();
                    RefreshObjects(false);
                }
            }
            // Reached on every path that does not return early, including when there is no table;
            // the document is marked modified only when it has a background image.
            ShowStartUpDlg(false);
            if (_itidocument.BackgroundImage != null)
                _itidocument.IsModified = true;
            UpdateToolStrip();
            ShowTablePane();
        }

        /// <summary>
        /// Works like New, but first reads the chosen file's column count into a temporary sheet,
        /// so a linked table object is kept when the count does not change.
        /// </summary>
        void toolStripTableOpen_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender))
                return;

            if (_itidocument != null && _itidocument.m_itiTable != null)
            {
                OpenFileDialog dlgTableOpen = new OpenFileDialog();

                string previousPath = ItiRegistry.AutoValue.PreviousTablePath;
                // Takes the folder of the last opened table up to and including its last
                // path separator. For a path with no path separator, LastIndexOf gives -1, so the start
                // directory is the empty string.
                dlgTableOpen.InitialDirectory = previousPath.Substring(0, previousPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
                dlgTableOpen.Title = "表データの読み込み";
                dlgTableOpen.Filter = Properties.Resources.FilterTableFile;
                dlgTableOpen.FilterIndex = 5;

                if (dlgTableOpen.ShowDialog() != DialogResult.OK)
                    return;

                


                Alrinex.Objects.ItiDrawObject itiObjTable = isTableOrLabelObjectExist(false);
                if (itiObjTable != null)
                {
                    int nCColumnsNow = _itidocument.m_itiTable.m_sheet.ColumnCount;
                    int nColumnsNext = - 1;

                    ItiApp.IsTempSpread = true;
                    // IsTempSpread is on only for this call. A result of -2 means the file is not
                    // a valid table and is reported; -1 returns without a message; both reset
                    // IsTempSheetIndex.
                    nColumnsNext = _itidocument.m_itiTable.GetTempColumnCount(dlgTableOpen.FileName);
                    ItiApp.IsTempSpread = false;
                    if (nColumnsNext == -1 || nColumnsNext == -2)
                    {
                        if (nColumnsNext == -2)
                            MessageBox.Show(Properties.Resources.InvalidTableFile, Application.ProductName);
                        ItiApp.IsTempSheetIndex = -1;
                        return;
                    }
                    // Example: a linked sheet with 5 columns and a file giving 5 keeps the link; a
                    // file giving 7 asks the user and removes the link on OK.
                    if (nColumnsNext != -1 && nColumnsNext != nCColumnsNow)
                    {
                        if (MessageBox.Show(Properties.Resources.MsgDeleteTableLink, Application.ProductName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                            {
                                ItiApp.IsTempSheetIndex = -1;
                                return;
                            }
                        RemoveTableObject(itiObjTable);

                        itiObjTable = null;
                        
                    }
                }

                fpSpreadForPrint.Sheets.Clear();
                if (fpSpread.Sheets.Count > 0)
                    fpSpreadForPrint.Sheets.Add(fpSpread.ActiveSheet.Clone() as SheetView);  
                
                string fullPath = dlgTableOpen.FileName;

                // On failure the clone goes back into fpSpread and the table's m_sheet is pointed
                // at it again, so the table refers to the sheet on screen. On success linked
                // objects are refreshed.
                if (!_itidocument.m_itiTable.OpenTable(fullPath))
                {
                    fpSpread.Reset();
                    fpSpread.Sheets.Clear();
                    if (fpSpreadForPrint.Sheets.Count > 0)
                    {
                        fpSpread.Sheets.Add(fpSpreadForPrint.ActiveSheet.Clone() as SheetView);
                        if(fpSpread.Sheets.Count>0)
                            _itidocument.m_itiTable.m_sheet = fpSpread.Sheets[0];

                        fpSpread.TabStripPolicy = TabStripPolicy.Always;
                        fpSpread.ColumnSplitBoxPolicy = SplitBoxPolicy.Always;
                        fpSpread.RowSplitBoxPolicy = SplitBoxPolicy.Always;

                        fpSpread.Visible = true;
                    }
                    fpSpreadForPrint.Sheets.Clear();
                }
                else
                {
                    RefreshObjects(false);
                }

                // Reached on both paths; with no sheet left, the zoom, tab stops and remembered
                // path are left as they were.
                if (fpSpread.ActiveSheet == null)
                    return;

                // Shows the zoom as a whole percent, e.g. a ZoomFactor of 1.25 gives "125%".
                toolStripComboBoxTableZoom.Text = Convert.ToString(Convert.ToInt32(fpSpread.ActiveSheet.ZoomFactor * 100.0f)) + "%";

                fpSpreadForPrint.TabStop = false;
                fpSpread.TabStop = false;

                // The path is stored only after a sheet is shown, so the next Open starts in this
                // file's folder.
                ItiRegistry.AutoValue.PreviousTablePath = fullPath;
            }
            if (_itidocument.BackgroundImage != null)
                _itidocument.IsModified = true;
            UpdateToolStrip();
            ShowStartUpDlg(false);
            ShowTablePane();
        }

        /// <summary>
        /// A failed save shows a message and returns before the tool strip is updated.
        /// </summary>
        void toolStripTableSave_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender))
                return;

            if (_itidocument != null && _itidocument.m_itiTable != null)
            {
                if (!_itidocument.m_itiTable.SaveTable())
                {
                    MessageBox.Show(Properties.Resources.FailureSaveTable, Application.ProductName);
                    return;
                }
            }

            UpdateToolStrip();
        }

        void toolStripTableSize_Click(object sender, EventArgs e)
        {
            // Runs only when the table has a sheet; the resizing itself is done by ReSizeColumns.
            if (_itidocument != null && _itidocument.m_itiTable != null && _itidocument.m_itiTable.m_sheet != null)
            {
                _itidocument.m_itiTable.ReSizeColumns();
            }
        }

        /// <summary>
        /// Records the current sizes as one undo step before AutoSize changes them, so undo can
        /// bring back every row height and column width.
        /// </summary>
        void toolStripTableAutoSize_Click(object sender, EventArgs e)
        {
            if (fpSpread.Sheets.Count < 1)
                return; 

            if (_itidocument != null && _itidocument.m_itiTable != null
                && _itidocument.m_itiTable.m_sheet != null)
            {
                ItiUnRedoInstance itiNewUnRedoInstance = new ItiUnRedoInstance();
                itiNewUnRedoInstance.ActionName = Properties.Resources.ContextMenuChangeCellSizes;
                itiNewUnRedoInstance.Action = ItiUnRedoAction.ChangeCellSizes;
                 
                // The range spans the whole sheet, and Changes lists all row heights first, then
                // all column widths. With 3 rows and 2 columns it holds h0, h1, h2, w0, w1 in that
                // order.
                itiNewUnRedoInstance.Range = new CellRange(0, 0, fpSpread.ActiveSheet.RowCount, fpSpread.ActiveSheet.ColumnCount);
                itiNewUnRedoInstance.Changes = new List<int>();

                for (int i = 0; i < fpSpread.ActiveSheet.RowCount; i++)
                {
                    itiNewUnRedoInstance.Changes.Add(fpSpread.ActiveSheet.GetRowHeight(i));
                }

                for (int j = 0; j < fpSpread.ActiveSheet.ColumnCount; j++)
                {
                    itiNewUnRedoInstance.Changes.Add(fpSpread.ActiveSheet.GetColumnWidth(j));
                }

                _itidocument.m_itiTable.AddAction(itiNewUnRedoInstance);

                _itidocument.m_itiTable.AutoSize(false);
            }
        }

        #endregion


        #region Table Events


        /// <summary>
        /// Applies a zoom picked from the list. It runs only with a single sheet and with box text
        /// that is not empty once the percent sign is removed.
        /// </summary>
        void toolStripComboBoxTableZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_itidocument != null && _itidocument.m_itiTable != null
           && toolStripComboBoxTableZoom.Text.Replace("%", "") != ""
            && fpSpread.Sheets.Count==1)
            {   
                ItiTableView.m_nIdxZoomTable = toolStripComboBoxTableZoom.SelectedIndex;
                // Clamps the index into the zoom list, so a SelectedIndex of -1 becomes 0, the
                // first entry.
                ItiTableView.m_nIdxZoomTable = Math.Max(0, Math.Min(ItiTableView.m_nlistZoomTable.Length - 1, ItiTableView.m_nIdxZoomTable));
                float fZoom = Convert.ToSingle(ItiTableView.m_nlistZoomTable[ItiTableView.m_nIdxZoomTable]);
                fpSpread.ActiveSheet.ZoomFactor = fZoom / 100f;
                // The zoom is kept on the document as well as the sheet. The box text is rewritten
                // from the list entry, so it shows the value actually used.
                _itidocument.m_fTableZoom = fpSpread.ActiveSheet.ZoomFactor;

                toolStripComboBoxTableZoom.Text = ItiTableView.m_nlistZoomTable[ItiTableView.m_nIdxZoomTable].ToString() + "%";
                if (_itidocument.BackgroundImage != null)
                    _itidocument.IsModified = true;
                UpdateToolStrip();
            }
        }

        /// <summary>
        /// Enter applies a typed zoom: the percent sign is removed and the text parsed; text that
        /// does not parse puts back the current zoom display.
        /// </summary>
        void toolStripComboBoxTableZoom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                if (fpSpread.ActiveSheet == null)
                    return;
                toolStripComboBoxTableZoom.Text = toolStripComboBoxTableZoom.Text.Replace("%", "");

                float fZoom;
                bool bSuccess = float.TryParse(toolStripComboBoxTableZoom.Text, out fZoom);
                if (!bSuccess)
                {
                    toolStripComboBoxTableZoom.Text = Convert.ToString(Convert.ToInt32(fpSpread.ActiveSheet.ZoomFactor * 100.0f)) + "%";
                    return;
                }

                // The first and last list entries bound the value: a typed "150%" inside them
                // becomes a ZoomFactor of 1.5, and anything outside is pulled to the first or last
                // entry. The displayed text is cut to an integer, while the factor keeps the
                // fraction.
                float fZMin = ItiTableView.m_nlistZoomTable[0];
                float fZMax = ItiTableView.m_nlistZoomTable[ItiTableView.m_nlistZoomTable.Length - 1];
                fZoom = Math.Min(fZMax, Math.Max(fZMin, fZoom));
                toolStripComboBoxTableZoom.Text = Convert.ToString((int)(fZoom)) + "%";

                fpSpread.ActiveSheet.ZoomFactor = fZoom / 100f;
                _itidocument.m_fTableZoom = fpSpread.ActiveSheet.ZoomFactor;
                if (_itidocument.BackgroundImage != null)
                    _itidocument.IsModified = true;
                UpdateToolStrip();

            }
        }

        void toolStripComboBoxTableZoom_GotFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = true;
            bIsTablePanelFocused = true;
        }

        void toolStripComboBoxTableZoom_LostFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = false;
            bIsTablePanelFocused = false;
        }


        /// <summary>
        /// Prepares right clicks: it ends any text-editor session, keeps a multi-cell selection and
        /// remembers which column header was pressed, for MouseUp to use.
        /// </summary>
        void fpSpread_MouseDown(object sender, MouseEventArgs e)
        {
            if (fpSpread.Sheets.Count < 1)
                return;


            // Cleared on every press, so MouseUp can tell whether a column width changed after
            // this press.
            bIsColumnWidthChanged = false;
            if (TextEditor.State == Alrinex.Objects.EDITOR_STATE.EDITING)
            {
                TextEditor.State = Alrinex.Objects.EDITOR_STATE.HIDE;
                fpSpread.Focus();
            }

            var cellPoint = fpSpread.GetCellFromPixel(0, 0, e.X, e.Y);
            CellRange cr = null;
            if (fpSpread.ActiveSheet != null)
            {
                cr = fpSpread.ActiveSheet.GetSelection(0);
            }

            if (e.Button == MouseButtons.Right && cellPoint.Row != -1 && cellPoint.Column != -1)
            {

                // Right clicking a cell moves the active cell only when there is no selection or
                // just one cell, so a larger selection stays for the context menu.
                if (cr == null || (cr != null && cr.RowCount == 1 && cr.ColumnCount == 1))
                {
                    fpSpread.ActiveSheet.SetActiveCell(cellPoint.Row, cellPoint.Column);
                }
            }


            // For a right click in the column header, the pixel is moved down by the header height
            // so GetCellFromPixel hits the first data row and gives the header's column. Column 0,
            // the checkbox column, returns without recording it.
            var rp = fpSpread.GetColumnHeaderRectangle(0);
            if (e.Button == MouseButtons.Right && rp.Contains(e.Location))
            {
                var headerP = fpSpread.GetCellFromPixel(0, 0, e.X, e.Y + rp.Height);
                if (headerP != null)
                {
                    if (headerP.Column == 0) return;

                    m_nRDownCol = headerP.Column;
                }
                else
                {
                    m_nRDownCol = -1;
                }

                if (m_nRDownCol > 0)
                    fpSpread.SetCursor(CursorType.Normal, Cursors.Hand);
            }
        }

        /// <summary>
        /// Ends a right header press, then handles left clicks on the checkbox column and right
        /// clicks that open the row, column or cell menus. Any exception is logged and the handler
        /// ends.
        /// </summary>
        void fpSpread_MouseUp(object sender, MouseEventArgs e)
        {
            if (fpSpread.Sheets.Count < 1)
                return;

            // Only a right release after a header press (m_nRDownCol > 0) goes to the object
            // viewer; the column and cursor are reset on every release.
            if (m_nRDownCol > 0 && e.Button == MouseButtons.Right)
                _itiobject_viewer.On_RButtonUp(sender, e);
            m_nRDownCol = -1;
            fpSpread.SetCursor(CursorType.Normal, spreadNormalCursor);

            try
            {

                if (e.Button == MouseButtons.Left)
                {
                    CellRange cr = fpSpread.ActiveSheet.GetSelection(0);
                    CellRange pt = fpSpread.GetCellFromPixel(0, 0, e.X, e.Y);
                    // A left click on one cell of column 0 toggles that row's checkbox. A null or
                    // non-bool value counts as unchecked.
                    if (pt.Column == 0 && pt.ColumnCount == 1 && pt.RowCount == 1)
                    {
                        bool bChecked = fpSpread.Sheets[0].GetValue(pt.Row, 0) as bool? ?? false;
                        // The undo record is added before the value changes, so it captures the
                        // old state.
                        _itidocument.m_itiTable.AddAction(pt.Row, pt.Column);
                        fpSpread.Sheets[0].SetValue(pt.Row, 0, !bChecked);
                        // Cells without the custom check type get one, so the new value is drawn
                        // as a checkbox.
                        if (!(fpSpread.Sheets[0].Cells[pt.Row, 0].CellType is CustomCheckCellType))
                        {
                            CustomCheckCellType checkCell = new CustomCheckCellType();
                            fpSpread.Sheets[0].Cells[pt.Row, 0].CellType = checkCell;
                        }

                        // Each linked table or label object is refreshed by assigning BeginRow its
                        // own value, which runs its setter, and is then repainted. At top level
                        // the break ends the whole loop at the first such object; inside a group
                        // it ends only that group's loop, so later objects are still checked.
                        foreach (Alrinex.Objects.ItiDrawObject objDraw in _itidocument.m_listObjects)
                        {
                            if (objDraw is Alrinex.Objects.ItiTableLink)
                            {
                                Alrinex.Objects.ItiTableLink objTable = objDraw as Alrinex.Objects.ItiTableLink;
                                objTable.BeginRow = objTable.BeginRow;
                                objTable.Invalidate();
                                break;
                            }


                            if (objDraw is Alrinex.Objects.ItiLabelTable)
                            {
                                Alrinex.Objects.ItiLabelTable objLabel = objDraw as Alrinex.Objects.ItiLabelTable;
                                objLabel.BeginRow = objLabel.BeginRow;
                                objLabel.Invalidate();
                                break;
                            }


                            if (objDraw is Alrinex.Objects.ItiGroup)
                            {
                                foreach (Alrinex.Objects.ItiDrawObject objChild in ((Alrinex.Objects.ItiGroup)objDraw).m_listGroupObject)
                                {
                                    if (objChild is Alrinex.Objects.ItiTableLink)
                                    {
                                        Alrinex.Objects.ItiTableLink objTable = objChild as Alrinex.Objects.ItiTableLink;
                                        objTable.BeginRow = objTable.BeginRow;
                                        objTable.Invalidate();
                                        break;
                                    }


                                    if (objChild is Alrinex.Objects.ItiLabelTable)
                                    {
                                        Alrinex.Objects.ItiLabelTable objLabel = objChild as Alrinex.Objects.ItiLabelTable;
                                        objLabel.BeginRow = objLabel.BeginRow;
                                        objLabel.Invalidate();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // A selection of all of column 0 (Row and RowCount -1) comes from a click on
                    // its header, which toggles every row. If that click was a column-width drag,
                    // nothing is toggled.
                    if (cr != null && cr.Row == -1 && cr.RowCount == -1 && cr.Column == 0 && cr.ColumnCount == 1)
                    {
                        if (bIsColumnWidthChanged)
                        {
                            bIsColumnWidthChanged = false;
                            return;
                        }

                        // Hit area of the header checkbox: it starts at the row header's right
                        // edge, is column 0's width times the zoom less 4 pixels wide, and is as
                        // tall as the header. For example, width 40 at zoom 1.5 gives 56 pixels.
                        Rectangle rc = new Rectangle(fpSpread.GetRowHeaderRectangle(0).Right, 0, Convert.ToInt32(fpSpread.Sheets[0].GetColumnWidth(0) * fpSpread.ActiveSheet.ZoomFactor) - 4, fpSpread.GetColumnHeaderRectangle(0).Height);
                        if (rc.Contains(e.Location))
                        {
                            int nVal;
                            // Every row takes the opposite of row 0: if row 0 is checked all rows
                            // are cleared, otherwise all are checked. An empty row 0 counts as
                            // unchecked, and one undo action covers the whole column.
                            bool bCheck = fpSpread.ActiveSheet.GetValue(0, 0) != null && (bool)fpSpread.ActiveSheet.GetValue(0, 0);

                            CellRange crAll = new CellRange(0, 0, fpSpread.ActiveSheet.RowCount, 1);
                            _itidocument.m_itiTable.AddAction(crAll);
                            for (nVal = 0; nVal < fpSpread.ActiveSheet.RowCount; nVal++)
                                fpSpread.ActiveSheet.SetValue(nVal, 0, !bCheck);

                            RefreshObjects(false);
                        }
                        bIsColumnWidthChanged = false;
                        return;
                    }

                }
                bIsColumnWidthChanged = false;

                if (e.Button == MouseButtons.Right)
                {
                    // nRowIdx and nColumnIdx tell the context menu handlers where the click
                    // landed; -1 means none.
                    nRowIdx = nColumnIdx = -1;

                    Rectangle rowRect = fpSpread.GetRowHeaderRectangle(0);
                    var cr = fpSpread.ActiveSheet.GetSelection(0);
                    if (rowRect.Contains(e.Location))
                    {
                        // Adding the row header width to x maps the header pixel onto the cell
                        // beside it to find the row.
                        CellRange pt = fpSpread.GetCellFromPixel(0, 0, e.X + rowRect.Width, e.Y);
                        if (pt != null)
                        {
                            nRowIdx = pt.Row;
                           
                        }
                        else
                        {
                            nRowIdx = -1;
                        }

                        //行選択によって列選択が書き換えられないようにする（複数列選択中の時）
                        if (cr == null ||
                            (!(cr != null && cr.Column == -1 && cr.ColumnCount == -1 && cr.RowCount > 1)))
                        {
                            //複数行選択の状態で列選択しても先頭行の表示のみでメニューを出してしまうので、個別行選択にしてからメニューを出す。
                            if (nRowIdx >= 0)
                            {
                                fpSpread.ActiveSheet.ClearSelection();
                                // Column 1 is the first data column past the checkboxes; the whole
                                // clicked row is then selected.
                                fpSpread.ActiveSheet.SetActiveCell(pt.Row, 1);
                                fpSpread.ActiveSheet.AddSelection(nRowIdx, -1, 1, -1);
                            }
                        }

                        contextTableRow.Show(((Control)sender).PointToScreen(e.Location));
                        return;
                    }

                    rowRect = fpSpread.GetColumnHeaderRectangle(0);
                    if (rowRect.Contains(e.Location))
                    {
                        // As in MouseDown, the y offset maps the header pixel onto the first data
                        // row to find the column.
                        CellRange pt = fpSpread.GetCellFromPixel(0, 0, e.X, e.Y + rowRect.Height);
                        if (pt != null)
                        {
                            // A click on column 0's header goes on only when there is a
                            // whole-column selection that is not just column 0; otherwise no menu
                            // opens.
                            if (pt.Column == 0 && pt.ColumnCount == 1)
                            {
                                var crAll = fpSpread.ActiveSheet.GetSelection(0);
                                if (crAll == null || !(crAll.Row == -1 && crAll.RowCount == -1) || (crAll.Column == 0 && crAll.ColumnCount == 1))
                                   return; 
                            }
                            nColumnIdx = pt.Column;
                        }
                        else
                        {
                            nColumnIdx = -1;
                        }

                        //列選択によって行選択が書き換えられないようにする（複数行選択中の時）
                        if (cr == null || (cr == null || 
                            (!(cr != null && cr.Row == -1 && cr.RowCount == -1 && cr.ColumnCount > 1))
                            &&  nColumnIdx >= 1))
                        {
                            // Reached when the clicked column is 1 or more and several whole
                            // columns are not already selected; column 0 never replaces the
                            // selection here.
                            fpSpread.ActiveSheet.ClearSelection();
                            fpSpread.ActiveSheet.SetActiveCell(0, pt.Column);
                            fpSpread.ActiveSheet.AddSelection(-1, nColumnIdx, -1, 1);
                        }
                        contextTableColumn.Show(((Control)sender).PointToScreen(e.Location));
                        return;
                    }
                    // Elsewhere, a right click on a data cell outside the selection makes that
                    // cell active and adds it as a one-cell selection. Clicks that give a negative
                    // row or column return without a menu.
                    var pt2 = fpSpread.GetCellFromPixel(0, 0, e.X, e.Y);
                    if (pt2 != null)
                    {
                        if (pt2.Column < 0 || pt2.Row < 0)
                            return;

                        if (cr == null || !cr.Contains(pt2.Row, pt2.Column))
                        {
                            fpSpread.ActiveSheet.SetActiveCell(pt2.Row, pt2.Column);
                            fpSpread.ActiveSheet.AddSelection(pt2.Row, pt2.Column, 1, 1);
                        }
                        nColumnIdx = pt2.Column;
                        nRowIdx = pt2.Row;
                        contextTableCell.Show(((Control)sender).PointToScreen(e.Location));
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }

        }

        /// <summary>
        /// Fills the custom editor with the cell's text before editing begins; other double clicks
        /// in column 0 only make sure the cell is a checkbox.
        /// </summary>
        void fp_CellDoubleClick(object sender, FarPoint.Win.Spread.CellClickEventArgs e)
        {
            if (fpSpread.Sheets[0].ActiveCell.CellType is CustomCellType)
            {
                CustomCellType ct = fpSpread.Sheets[0].ActiveCell.CellType as CustomCellType;


                string strText = fpSpread.Sheets[0].ActiveCell.Text;
                // For text longer than two characters, string values keep their displayed text and
                // other values drop commas, e.g. "1,234,567" becomes "1234567".
                if (strText.Length > 2)
                {
                    strText = strText.Substring(1, strText.Length - 2).Replace(",", "");
                    object value = fpSpread.Sheets[0].ActiveCell.Value;
                    if (value is string)
                    {
                        strText = fpSpread.Sheets[0].ActiveCell.Text;
                    }
                    else
                    {
                        strText = fpSpread.Sheets[0].ActiveCell.Text.Replace(",", "");
                    }
                }

                // Line breaks become CRLF for the edit control: a\r\nb and a\nb both end up as
                // a\r\nb.
                strText = strText.Replace("\r", "");
                strText = strText.Replace("\n", "\r\n");
                // The edit control is created on demand here before its text is set.
                if (ct.editControl == null)
                {
                    ct.CreateEditControl();
                }
                if (ct.editControl != null)
                {
                    ct.editControl.Text = strText;
                }


            }
            else if (e.Column == 0 && e.Row < fpSpread.Sheets[0].Rows.Count)
            {
                // A double click on a checkbox-column cell without the custom type gives it one.
                if (!(fpSpread.Sheets[0].Cells[e.Row, 0].CellType is CustomCheckCellType))
                {
                    CustomCheckCellType checkCell = new CustomCheckCellType();
                    fpSpread.Sheets[0].Cells[e.Row, 0].CellType = checkCell;
                }
            }
        }

        /// <summary>
        /// Lets the table handle the key first, then maps Ctrl shortcuts; IsLoading is set while
        /// the key is handled.
        /// </summary>
        void fpSpread_KeyDown(object sender, KeyEventArgs e)
        {
            IsLoading = true;
            if (_itidocument == null || _itidocument.m_itiTable == null)
                return;


            if (fpSpread.Sheets.Count < 1)
                return;

            var cr = fpSpread.ActiveSheet.GetSelection(0);


            if (_itidocument != null)
            {
                _itidocument.m_itiTable.KeyDown(e);
            }


            if (e.Control)
            {
                // Control and Shift are masked out so Ctrl+Z and Ctrl+Shift+Z both reach case Z,
                // where Shift picks Redo over Undo.
                switch (e.KeyData & ~(Keys.Control | Keys.Shift))
                {
                    // Ctrl+W and Ctrl+Y do nothing here and are not marked handled.
                    case Keys.W:
                    case Keys.Y:
                        break;
                    case Keys.Z:
                        if (e.Shift)
                        {
                            _itidocument.m_itiTable.Redo();
                            if (_itidocument.BackgroundImage != null)
                                _itidocument.IsModified = true;
                        }
                        else
                        {
                            _itidocument.m_itiTable.Undo();
                            if (_itidocument.BackgroundImage != null)
                                _itidocument.IsModified = true;
                        }

                        // After undo or redo, linked objects are redrawn and the key is consumed
                        // so the grid does not also act on it.
                        RefreshObjects(false);
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        bIsTablePanelFocused = true;
                        break;
                    // Copy, paste and cut reuse the context menu handlers, passing this sender and
                    // the key arguments.
                    case Keys.C:
                        contextCellCopy_Click(sender, e);
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.V:
                        contextCellPaste_Click(sender, e);
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.X:
                        contextCellCut_Click(sender, e);
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        break;

                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// F2 is marked as an input key so the grid gets it, the custom editor is prefilled as on
        /// double click, and editing starts. Delete clears cells through the context menu handler.
        /// </summary>
        void fpSpread_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (fpSpread.Sheets.Count < 1)
                return;

            if (e.KeyData == Keys.F2)
            {
                if (fpSpread.Sheets.Count < 1)
                    return;

                e.IsInputKey = true;

                if (fpSpread.Sheets[0].ActiveCell.CellType is CustomCellType)
                {
                    CustomCellType ct = fpSpread.Sheets[0].ActiveCell.CellType as CustomCellType;

                    string strText = fpSpread.Sheets[0].ActiveCell.Text;
                    if (strText.Length > 2)
                    {
                        strText = strText.Substring(1, strText.Length - 2).Replace(",", "");
                        object value = fpSpread.Sheets[0].ActiveCell.Value;
                        if (value is string)
                        {
                            strText = fpSpread.Sheets[0].ActiveCell.Text;
                        }
                        else
                        {
                            strText = fpSpread.Sheets[0].ActiveCell.Text.Replace(",", "");
                        }
                    }
                    strText = strText.Replace("\r", "");
                    strText = strText.Replace("\n", "\r\n");
                    // Unlike double click, no edit control is created here; the text is set only
                    // if one already exists.
                    if (ct.editControl != null)
                    {
                        ct.editControl.Text = strText;
                    }
                }


                fpSpread.StartCellEditing(new System.EventArgs(), false);
            }

            if (e.KeyData == Keys.Delete)
            {
                contextCellClear_Click(sender, e);
            }

        }

        /// <summary>
        /// Rebuilds number formatting for each changed cell in the range that has an ItiRect in
        /// formula mode. The result is read from the window's formula sheet, or from ItiApp's sheet
        /// in command-line runs.
        /// </summary>
        void fpSheetFormula_CellChanged(object sender, SheetViewEventArgs e)
        {
            if (e.Row < 0 || e.Column < 0)
                return;
            if (ItiApp.MainFrame == null)
                return;
            SheetView sheetFormula = (!ItiApp.IsProcessCommandLine) ? ItiApp.MainFrame.fpSheetForFormula : ItiApp.fpSheetForFormula;
            if (sheetFormula == null)
                return;
            string strValue = "";
            double fValue = 0.0;

            for (int rtRow = e.Row; rtRow < e.Row + e.RowCount; rtRow++)
            {
                for (int rtCol = e.Column; rtCol < e.Column + e.ColumnCount; rtCol++)
                {
                    Alrinex.Objects.ItiRect rt = _itidocument.GetCellRect(rtRow, rtCol);
                    if (rt != null)
                    {
                        strValue = Convert.ToString(sheetFormula.GetValue(rtRow, rtCol));
                        Alrinex.Objects.ItiRectTextMode itiMode = rt.TextMode;
                        if (itiMode == Alrinex.Objects.ItiRectTextMode.Formula)
                        {
                            fValue = (strValue.Length > 0 && strValue[0] == '#') ? 0.0 : Convert.ToDouble(sheetFormula.GetValue(rtRow, rtCol));
                            // Values with 0 < |v| <= 0.0001 can print in exponent form with "r",
                            // so the sign is added and the leading 1 replaced by 0. For example,
                            // 0.00005 becomes 1.00005, prints as "1.00005", then becomes
                            // "0.00005"; -0.00005 gives "-1.00005" and then "-0.00005".
                            if (fValue != 0.0 && Math.Abs(fValue) <= Math.Pow(10, -4))
                            {
                                fValue = fValue + 1.0 * Math.Abs(fValue) / fValue;
                                strValue = fValue.ToString("r");
                                if (fValue > 0.0)
                                    strValue = "0" + strValue.Substring(1);
                                else
                                    strValue = strValue[0] + "0" + strValue.Substring(2);
                            }

                            rt.m_strNumerical = strValue;

                            // A result starting with # and ending in ! or ?, such as #DIV/0! or
                            // #NAME?, is a spreadsheet error. Its number is cleared and the format
                            // is rebuilt from the empty string.
                            if (strValue.Length > 0 && strValue[0] == '#')
                            {
                                if (strValue[strValue.Length - 1] == '!' || strValue[strValue.Length - 1] == '?')
                                {
                                    rt.m_strNumerical = "";
                                    rt.TextFormat = rt.UnifiedTextFormat(rt.m_strNumerical);
                                    rt.Invalidate();
                                    continue;
                                }
                            }

                            // When RemoveFormatNumber succeeds, the cleaned number is formatted;
                            // otherwise the value becomes "0" first. An empty format throws, which
                            // stops the remaining cells from being processed.
                            if (Alrinex.Objects.ItiRect.RemoveFormatNumber(ref rt.m_strNumerical))
                            {
                                if ("" == rt.MakeFormatNumber())
                                    throw new Exception();
                            }
                            else
                            {
                                rt.m_strNumerical = "0";
                                if ("" == rt.MakeFormatNumber())
                                    throw new Exception();
                            }
                        }
                    }
                }
            }

            return;
        }

        /// <summary>
        /// The field menu item is enabled only for a single sheet with at least one data row, and
        /// its check mark follows the table's header setting.
        /// </summary>
        void fpSpread_Change(object sender, ChangeEventArgs e)
        {
            if (fpSpread.Sheets.Count != 1 || fpSpread.ActiveSheet.GetLastNonEmptyRow(NonEmptyItemFlag.Data) < 0
                || _itidocument == null || _itidocument.m_itiTable == null)
            {
                menuTableViewField.Enabled = false;
                return;
            }
            menuTableViewField.Enabled = true;
            menuTableViewField.Checked = _itidocument.m_itiTable.m_bSetHeader;

            if (_itidocument.BackgroundImage != null)
                _itidocument.IsModified = true;
            UpdateToolStrip();
        }

        /// <summary>
        /// Starts an edit session: clearing the flag lets the next EditChange record exactly one
        /// undo action, however many keystrokes follow.
        /// </summary>
        void fpSpread_EditModeOn(object sender, System.EventArgs e)
        {
            bIsApplyedEditorChange = false;
            IsLoading = true;
        }
        void fpSpread_EditChange(object sender, EditorNotifyEventArgs e)
        {
            if (bIsApplyedEditorChange)
                return;
            bIsApplyedEditorChange = true;
            IsLoading = false;

            // Recorded on the first change of the session, so one undo covers the whole edit of
            // this cell.
            _itidocument.m_itiTable.AddAction(e.Row, e.Column);
        }


        #endregion
    }
}
