/*
 * Searches the text of drawing objects and the cells of the single data sheet for the find string,
 * selects each match in turn, and replaces text in one match or in all of them. The cursor fields
 * m_nIdxItiRect, m_nIdxGroupRect, m_nIdxLabelTable and m_nIdxTableCell hold the last hit, so each
 * Next or Replace click resumes after it. bIsNoInObject marks that the object pass is used up, so
 * the next click moves on to the sheet. makeFindAndReplaceList must run on Load before any search,
 * because it builds the object list and selected-cell map that both Find methods read. Both sides
 * of a comparison go through JaHalf2Full unless width must match, and through ToLower unless case
 * must match.
 */
namespace Alrinex.PropSheet.Commons
{
    using FarPoint.Win.Spread;
    using Alrinex;
    using Alrinex.Extension;
    using Alrinex.Objects;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Returning true from ShowWithoutActivation means showing the dialog does not take activation
    /// away from the window behind it.
    /// </summary>
    public class ReplaceString : Form
    {
        private IContainer components;
        private Button butClose;
        private Button butNext;
        private TextBoxEx textFind;
        private CheckBox checkIdentWH;
        private CheckBox checkMatchAll;
        private GroupBox groupBox1;
        private CheckBox checkTable;
        private CheckBox checkRect;
        private Label label1;
        private CheckBox checkIdentCaptain;
        private Button butReplace;
        private Button butRplaceAll;
        private Label label2;
        private TextBoxEx textReplace;
        /// <summary>
        /// When at least two ItiRect objects are selected, this holds only those objects. Otherwise
        /// it is the document's own m_listObjects list, the same reference and not a copy.
        /// Top-level indexes in FindInObject and ReplaceInItiRect refer to this list.
        /// </summary>
        private List<ItiDrawObject> m_listSelectedObject;
        /// <summary>
        /// Indexed [row][column] with sheet column numbers, so column 0 is never set. It is read
        /// only while m_bEnable is true.
        /// </summary>
        private bool[][] m_listSelectedCell;
        /// <summary>
        /// True when two or more sheet cells were selected at load. FindInTable then accepts only
        /// matches inside m_listSelectedCell.
        /// </summary>
        private bool m_bEnable;
        /// <summary>
        /// Set once the object pass finds nothing, so later clicks skip straight to the sheet until
        /// the cursors are reset.
        /// </summary>
        private bool bIsNoInObject;
        /// <summary>
        /// Top-level index of the current object hit, or -1 to start from the beginning.
        /// </summary>
        private int m_nIdxItiRect = -1;
        /// <summary>
        /// Position of the hit inside an ItiGroup's m_listGroupObject. It is meaningful only while
        /// m_nIdxItiRect points at that group.
        /// </summary>
        private int m_nIdxGroupRect = -1;
        /// <summary>
        /// Linear, column-major index of the current sheet cell hit, or -1. See FindInTable for how
        /// it is mapped to a row and column.
        /// </summary>
        private int m_nIdxTableCell = -1;
        /// <summary>
        /// Index of the hit in a label table's m_listRects, or -1.
        /// </summary>
        private int m_nIdxLabelTable = -1;

        public ReplaceString()
        {
            // The control list is not built until Load (makeFindAndReplaceList), so UpdateControls
            // here only reads the document and the sheet count.
            this.InitializeComponent();
            this.textFind.Focus();
            this.UpdateControls();
        }

        /// <summary>
        /// checkRect is enabled only when the document has at least one object and some top-level
        /// ItiRect, or some cell of a top-level ItiLabelTable, has non-empty text. Members of
        /// groups are not inspected. checkTable needs exactly one sheet. The three action buttons
        /// need non-empty find text and at least one scope that is both enabled and checked.
        /// </summary>
        public void UpdateControls()
        {
            bool bHasText = false;
            foreach (ItiDrawObject obj in ItiApp.MainFrame.Document.m_listObjects)
            {
                if (((obj is ItiRect) && (((ItiRect) obj).Text != "")) && (((ItiRect) obj).Text != ""))
                {
                    bHasText = true;
                    break;
                }
                if (obj is ItiLabelTable)
                {
                    ItiLabelTable table = obj as ItiLabelTable;
                    foreach (ItiDrawObject current in table.m_listRects)
                    {
                        if ((current is ItiRect) && (((ItiRect) current).Text != ""))
                        {
                            bHasText = true;
                            // This break leaves only the cell loop; the outer loop keeps scanning
                            // the objects.
                            break;
                        }
                    }
                }
            }
            this.checkRect.Enabled = (ItiApp.MainFrame.Document.m_listObjects.Count <= 0) ? false : bHasText;
            this.checkTable.Enabled = ItiApp.MainFrame.GetSpread().Sheets.Count == 1;
            this.butNext.Enabled = (this.textFind.Text != "") && ((this.checkTable.Enabled && this.checkTable.Checked) || (this.checkRect.Enabled && this.checkRect.Checked));
            this.butReplace.Enabled = this.butNext.Enabled;
            this.butRplaceAll.Enabled = this.butNext.Enabled;
        }

        /// <summary>
        /// Searches objects first and then the sheet, so one click can fall through from an empty
        /// object pass into the table search. When both passes fail, the cursors wrap to -1 and the
        /// user is asked whether to keep the dialog open.
        /// </summary>
        private void butNext_Click(object sender, EventArgs e)
        {
            string strFind = this.textFind.Text;
            if (strFind != "")
            {
                if (this.checkRect.Checked && !this.bIsNoInObject)
                {
                    // The previous index is passed back in so the search resumes just after the
                    // last hit. The sub-cursors are updated by reference.
                    this.m_nIdxItiRect = this.FindInObject(this.m_nIdxItiRect, ref this.m_nIdxGroupRect, ref this.m_nIdxLabelTable, strFind);
                    if (this.m_nIdxItiRect >= 0)
                    {
                        ItiApp.MainFrame.Workspace.Invalidate();
                        ItiApp.MainFrame.ShowProperty();
                        base.Focus();
                        return;
                    }
                    // When no further object matches, any label table still held in EDITING by a
                    // previous hit is returned to NORMAL before the selection is cleared.
                    if ((ItiApp.MainFrame.ForcedEdit_LabelTable != null) && (ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING))
                    {
                        ItiApp.MainFrame.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                    }
                    ItiApp.MainFrame.View.SelctedObjectAll.Clear();
                    ItiApp.MainFrame.Workspace.Invalidate();
                    ItiApp.MainFrame.ShowProperty();
                    base.Focus();
                    // The object pass is marked done, so the next click goes straight to the sheet
                    // instead of restarting at the first object.
                    this.bIsNoInObject = true;
                }
                if (this.checkTable.Checked)
                {
                    this.m_nIdxTableCell = this.FindInTable(this.m_nIdxTableCell, strFind);
                    if (this.m_nIdxTableCell >= 0)
                    {
                        // The sheet hit is left active and the flags stay as they are, so the next
                        // click continues within the sheet.
                        return;
                    }
                }
                // Both cursors wrap to -1 so the next click starts again from the first object.
                this.bIsNoInObject = false;
                this.m_nIdxItiRect = -1;
                this.m_nIdxTableCell = -1;
                // The cursors were reset just above, so this test holds whenever at least one of
                // checkRect and checkTable is checked.
                if ((!this.checkTable.Checked && (this.checkRect.Checked && (this.m_nIdxItiRect < 0))) || ((!this.checkRect.Checked && (this.checkTable.Checked && (this.m_nIdxTableCell < 0))) || ((this.checkRect.Checked && (this.m_nIdxItiRect < 0)) && (this.checkTable.Checked && (this.m_nIdxTableCell < 0)))))
                {
                    ItiApp.MainFrame.View.SelctedObjectAll.Clear();
                    ItiApp.MainFrame.Workspace.Invalidate();
                    ItiApp.MainFrame.ShowProperty();
                    base.Focus();
                    // Answering Yes keeps the dialog open with the cursors wrapped. Any other
                    // answer closes the form.
                    if (DialogResult.Yes == MessageBox.Show(Properties.Resources.ReplaceString0, Application.ProductName, MessageBoxButtons.YesNo))
                    {
                        return;
                    }
                    base.Close();
                }
            }
        }

        /// <summary>
        /// Returns the index in m_listSelectedObject of the next match after nIdxRect, or -1. A hit
        /// inside a group or label table also returns the position within that container through
        /// nSubGroupIdx and nSubLabelTableIdx. The matched rect is selected and added to
        /// SelctedObjectAll. A label table cell also switches its table into EDITING at that cell.
        /// </summary>
        private int FindInObject(int nIdxRect, ref int nSubGroupIdx, ref int nSubLabelTableIdx, string strFind)
        {
            MainFrame mainFrame = ItiApp.MainFrame;
            bool bMatchCase = this.checkIdentCaptain.Checked;
            bool bMatchWidth = this.checkIdentWH.Checked;
            bool bMatchAll = this.checkMatchAll.Checked;
            // The find text gets the same normalisation as each candidate text below, so the
            // comparisons ignore width and case as the check boxes say.
            strFind = bMatchWidth ? strFind : ItiDocument.JaHalf2Full(strFind);
            strFind = bMatchCase ? strFind : strFind.ToLower();
            string strText = "";
            try
            {
                bool bFound;
                int nPrevIdx = nIdxRect;
                int nStartIdx = nIdxRect;
                nIdxRect = -1;
                // The selection is cleared up front, so a call that finds nothing leaves nothing
                // selected.
                mainFrame.View.ClearSelectObjectList(mainFrame.Workspace);
                if ((nStartIdx >= 0) && (nStartIdx < this.m_listSelectedObject.Count))
                {
                    // When the last hit was a group or label table, the start is moved back one so
                    // the loop visits the same container again and resumes from its sub-cursor.
                    // For example, with a previous hit of group 3 at member 2, the loop starts at
                    // 3 and the member loop starts at 3.
                    if ((this.m_listSelectedObject[nStartIdx] is ItiGroup) || (this.m_listSelectedObject[nStartIdx] is ItiLabelTable))
                    {
                        nStartIdx--;
                    }
                }
                for (int i = Math.Max(0, nStartIdx + 1); i < this.m_listSelectedObject.Count; i++)
                {
                    if (this.m_listSelectedObject[i] is ItiRect)
                    {
                        // Rects flagged IsInLabelTable are skipped here; they are reached through
                        // their table's m_listRects instead.
                        if (((ItiRect) this.m_listSelectedObject[i]).IsInLabelTable)
                        {
                            continue;
                        }
                        strText = ((ItiRect) this.m_listSelectedObject[i]).Text;
                        strText = bMatchWidth ? strText : ItiDocument.JaHalf2Full(strText);
                        strText = bMatchCase ? strText : strText.ToLower();
                        // With match-all, the whole normalised text must equal the find text.
                        // Otherwise any substring occurrence counts.
                        if (bMatchAll)
                        {
                            bFound = strText == strFind;
                        }
                        else
                        {
                            bFound = strText.IndexOf(strFind) != -1;
                        }
                        if (!bFound)
                        {
                            continue;
                        }
                        // A table left in EDITING by an earlier hit is set back to NORMAL before a
                        // different object is selected.
                        if ((mainFrame.ForcedEdit_LabelTable != null) && (mainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING))
                        {
                            mainFrame.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                        }
                        nIdxRect = i;
                        this.m_listSelectedObject[nIdxRect].SetSelection = true;
                        mainFrame.View.SelctedObjectAll.Add(this.m_listSelectedObject[nIdxRect]);
                        return nIdxRect;
                    }
                    if (this.m_listSelectedObject[i] is ItiGroup)
                    {
                        // The member cursor carries over only when revisiting the same group. Any
                        // other group starts at its first member.
                        if (i != nPrevIdx)
                        {
                            nSubGroupIdx = -1;
                        }
                        ItiGroup group = this.m_listSelectedObject[i] as ItiGroup;
                        if ((nSubGroupIdx >= 0) && (nSubGroupIdx < group.m_listGroupObject.Count))
                        {
                            // When the last member hit was a label table, the cursor steps back so
                            // that table is entered again and its cell cursor resumes.
                            if (group.m_listGroupObject[nSubGroupIdx] is ItiLabelTable)
                            {
                                nSubGroupIdx--;
                            }
                        }
                        for (int nGroupIdx = Math.Max(0, nSubGroupIdx + 1); nGroupIdx < group.m_listGroupObject.Count; nGroupIdx++)
                        {
                            if (group.m_listGroupObject[nGroupIdx] is ItiRect)
                            {
                                strText = ((ItiRect) group.m_listGroupObject[nGroupIdx]).Text;
                                strText = bMatchWidth ? strText : ItiDocument.JaHalf2Full(strText);
                                strText = bMatchCase ? strText : strText.ToLower();
                                if (bMatchAll)
                                {
                                    bFound = strText == strFind;
                                }
                                else
                                {
                                    bFound = strText.IndexOf(strFind) != -1;
                                }
                                if (!bFound)
                                {
                                    continue;
                                }
                                if ((mainFrame.ForcedEdit_LabelTable != null) && (mainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING))
                                {
                                    mainFrame.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                                }
                                nIdxRect = i;
                                nSubGroupIdx = nGroupIdx;
                                group.m_listGroupObject[nGroupIdx].SetSelection = true;
                                mainFrame.View.SelctedObjectAll.Add(group.m_listGroupObject[nGroupIdx]);
                                return nIdxRect;
                            }
                            if (group.m_listGroupObject[nGroupIdx] is ItiLabelTable)
                            {
                                // The cell cursor is reset only when the enclosing group changed
                                // since the previous hit.
                                if (i != nPrevIdx)
                                {
                                    nSubLabelTableIdx = -1;
                                }
                                ItiLabelTable table = group.m_listGroupObject[nGroupIdx] as ItiLabelTable;
                                for (int nCellIdx = Math.Max(0, nSubLabelTableIdx + 1); nCellIdx < table.m_listRects.Count; nCellIdx++)
                                {
                                    if (table.m_listRects[nCellIdx] != null)
                                    {
                                        strText = table.m_listRects[nCellIdx].Text;
                                        strText = bMatchWidth ? strText : ItiDocument.JaHalf2Full(strText);
                                        strText = bMatchCase ? strText : strText.ToLower();
                                        if (bMatchAll)
                                        {
                                            bFound = strText == strFind;
                                        }
                                        else
                                        {
                                            bFound = strText.IndexOf(strFind) != -1;
                                        }
                                        if (bFound)
                                        {
                                            if ((mainFrame.ForcedEdit_LabelTable != null) && (mainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING))
                                            {
                                                mainFrame.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                                            }
                                            nIdxRect = i;
                                            nSubGroupIdx = nGroupIdx;
                                            nSubLabelTableIdx = nCellIdx;
                                            table.m_listRects[nCellIdx].SetSelection = true;
                                            mainFrame.View.SelctedObjectAll.Add(table.m_listRects[nCellIdx]);
                                            // The cell index is turned into a grid row and column.
                                            // The list is treated as rows × columns items, each
                                            // holding nCellsPerItem consecutive rects in row-major
                                            // order. Example: 2 rows, 3 columns and 12 rects give
                                            // 2 per item, so cell 9 is row 9/6 = 1 and column
                                            // (9/2)%3 = 1. A zero row or column count throws
                                            // DivideByZeroException, and the catch turns that into
                                            // -1.
                                            int nRows = table.m_nNumRows;
                                            int nColumns = table.m_nNumColumns;
                                            int nCellsPerItem = table.m_listRects.Count / (nRows * nColumns);
                                            int nRow = nCellIdx / (nCellsPerItem * nColumns);
                                            int nCol = (nCellIdx / nCellsPerItem) % nColumns;
                                            table.ForcedColIdx = nCol;
                                            table.ForcedRowIdx = nRow;
                                            // Setting EDITING after ForcedColIdx and ForcedRowIdx
                                            // puts the table into editing at the found cell.
                                            table.State = ItiLabelTable.ItiLabelTableState.EDITING;
                                            return nIdxRect;
                                        }
                                    }
                                }
                                nSubLabelTableIdx = -1;
                            }
                        }
                        // A group with no further match falls through to the next top-level
                        // object.
                        continue;
                    }
                    if (this.m_listSelectedObject[i] is ItiLabelTable)
                    {
                        // As with groups, the cell cursor is kept only when the same table is
                        // revisited.
                        if (i != nPrevIdx)
                        {
                            nSubLabelTableIdx = -1;
                        }
                        ItiLabelTable table2 = this.m_listSelectedObject[i] as ItiLabelTable;
                        for (int nCellIdx = Math.Max(0, nSubLabelTableIdx + 1); nCellIdx < table2.m_listRects.Count; nCellIdx++)
                        {
                            if (table2.m_listRects[nCellIdx] != null)
                            {
                                strText = table2.m_listRects[nCellIdx].Text;
                                strText = bMatchWidth ? strText : ItiDocument.JaHalf2Full(strText);
                                strText = bMatchCase ? strText : strText.ToLower();
                                if (bMatchAll)
                                {
                                    bFound = strText == strFind;
                                }
                                else
                                {
                                    bFound = strText.IndexOf(strFind) != -1;
                                }
                                if (bFound)
                                {
                                    if ((mainFrame.ForcedEdit_LabelTable != null) && (mainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING))
                                    {
                                        mainFrame.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                                    }
                                    nIdxRect = i;
                                    nSubLabelTableIdx = nCellIdx;
                                    table2.m_listRects[nCellIdx].SetSelection = true;
                                    mainFrame.View.SelctedObjectAll.Add(table2.m_listRects[nCellIdx]);
                                    int nRows = table2.m_nNumRows;
                                    int nColumns = table2.m_nNumColumns;
                                    int nCellsPerItem = table2.m_listRects.Count / (nRows * nColumns);
                                    int nRow = nCellIdx / (nCellsPerItem * nColumns);
                                    int nCol = (nCellIdx / nCellsPerItem) % nColumns;
                                    table2.ForcedColIdx = nCol;
                                    table2.ForcedRowIdx = nRow;
                                    table2.State = ItiLabelTable.ItiLabelTableState.EDITING;
                                    return nIdxRect;
                                }
                            }
                        }
                    }
                }
                // When the list is used up, both sub-cursors return to -1 so a later call starts
                // fresh inside any container.
                nSubGroupIdx = -1;
                nSubLabelTableIdx = -1;
                return -1;
            }
            catch (Exception exception)
            {
                // Any exception is logged through WriteBJYLogFile and reported as no match.
                ItiApp.WriteBJYLogFile(exception.ToString());
                nSubGroupIdx = -1;
                return -1;
            }
        }

        /// <summary>
        /// Scans data cells in column-major order from nIdxTable + 1 and returns the linear index
        /// of the first match, or -1. Column 0 is excluded: column = i / rowCount + 1 and row = i %
        /// rowCount. For example, with 10 rows, i = 23 is column 3, row 3. With zero rows the bound
        /// is zero and nothing is divided. On a match the cell is made active and centred, and the
        /// table pane is shown.
        /// </summary>
        private int FindInTable(int nIdxTable, string strFind)
        {
            MainFrame mainFrame = ItiApp.MainFrame;
            bool bMatchCase = this.checkIdentCaptain.Checked;
            bool bMatchWidth = this.checkIdentWH.Checked;
            bool bMatchAll = this.checkMatchAll.Checked;
            strFind = bMatchWidth ? strFind : ItiDocument.JaHalf2Full(strFind);
            strFind = bMatchCase ? strFind : strFind.ToLower();
            string strText = "";
            try
            {
                if (ItiApp.MainFrame.GetSpread().Sheets.Count == 1)
                {
                    SheetView view = ItiApp.MainFrame.GetSpread().Sheets[0];
                    int nColCount = view.ColumnCount - 1;
                    int rowCount = view.RowCount;
                    int column = -1;
                    int row = -1;
                    int nStartIdx = Math.Max(0, nIdxTable + 1);
                    nIdxTable = -1;
                    for (int i = nStartIdx; i < (nColCount * rowCount); i++)
                    {
                        bool bFound;
                        column = (i / rowCount) + 1;
                        row = i % rowCount;
                        // Compares the cell's display text from GetText, not its underlying value.
                        strText = Convert.ToString(view.GetText(row, column));
                        strText = bMatchWidth ? strText : ItiDocument.JaHalf2Full(strText);
                        strText = bMatchCase ? strText : strText.ToLower();
                        if (bMatchAll)
                        {
                            bFound = strText == strFind;
                        }
                        else
                        {
                            bFound = strText.IndexOf(strFind) != -1;
                        }
                        // A match counts only if no multi-cell selection restricts the search, or
                        // if this cell was selected when the dialog loaded.
                        if (bFound && (!this.m_bEnable || (this.m_bEnable && this.m_listSelectedCell[row][column])))
                        {
                            // The object selection is cleared so only the sheet cell appears as
                            // the current hit.
                            mainFrame.View.ClearSelectObjectList(mainFrame.Workspace);
                            nIdxTable = i;
                            view.SetActiveCell(row, column, false);
                            view.FpSpread.ShowActiveCell(VerticalPosition.Center, HorizontalPosition.Center);
                            // The row selector turned on here is turned off again in
                            // OnFormClosing.
                            view.ShowRowSelector = true;
                            ItiApp.MainFrame.ShowTablePane();
                            return i;
                        }
                    }
                }
                return -1;
            }
            catch (Exception exception)
            {
                ItiApp.WriteBJYLogFile(exception.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Finds the first occurrence of strFind in strSource after both are passed through
        /// JaHalf2Full, and reports it in positions of the unconverted source. That way the start
        /// and length stay valid for Substring on the original string even if the conversion
        /// changes lengths. It grows a prefix until its converted form contains the find text, then
        /// walks the start back to the latest position that still contains it. Example, assuming
        /// one output character per input character: source "abcabc" and find "ca" first match at
        /// prefix "abca", and j = 2 gives nStart 2 and length 2.
        /// </summary>
        public static int GetSourceLength(string strFind, string strSource, ref int nStart)
        {
            int nResult = -1;
            try
            {
                for (int i = 0; i < strSource.Length; i++)
                {
                    string strFindFull;
                    string strHead = ItiDocument.JaHalf2Full(strSource.Substring(0, i + 1));
                    if (strHead.IndexOf(strFindFull = ItiDocument.JaHalf2Full(strFind)) >= 0)
                    {
                        for (int j = i; j >= 0; j--)
                        {
                            string strPart = strSource.Substring(j, (i + 1) - j);
                            strPart = ItiDocument.JaHalf2Full(strPart);
                            if (strPart.IndexOf(strFindFull) != -1)
                            {
                                nStart = j;
                                return (i - j) + 1;
                            }
                        }
                    }
                }
                // Not found: nStart is -1 and the method returns nResult, which is -1. After an
                // exception nStart keeps whatever value the caller passed in.
                nStart = -1;
            }
            catch (Exception exception)
            {
                ItiApp.WriteBJYLogFile(exception.ToString());
            }
            return nResult;
        }

        /// <summary>
        /// Works as a step-and-replace. With no current hit it only locates the first match. With a
        /// current hit it replaces that hit and then searches on from it. The object pass runs only
        /// when the document has a BackgroundImage and the object search is not yet used up. After
        /// it, the same end-of-search handling as the Next button applies.
        /// </summary>
        private void butReplace_Click(object sender, EventArgs e)
        {
            MainFrame mainFrame = ItiApp.MainFrame;
            string strFind = this.textFind.Text;
            string strReplace = this.textReplace.Text;
            bool bReplaced = false;
            if (((mainFrame.Document != null) && (mainFrame.Document.BackgroundImage != null)) && (this.checkRect.Checked && !this.bIsNoInObject))
            {
                if (this.m_nIdxItiRect < 0)
                {
                    this.m_nIdxGroupRect = -1;
                    this.m_nIdxLabelTable = -1;
                    // The first press only selects a match, so the user sees it before anything is
                    // changed.
                    this.m_nIdxItiRect = this.FindInObject(-1, ref this.m_nIdxGroupRect, ref this.m_nIdxLabelTable, strFind);
                }
                else
                {
                    bReplaced = this.ReplaceInItiRect(this.m_nIdxItiRect, this.m_nIdxGroupRect, this.m_nIdxLabelTable, strFind, strReplace);
                }
                if (bReplaced)
                {
                    // The current index is passed back, so the search resumes within the same
                    // group or label table, or else at the next object.
                    this.m_nIdxItiRect = this.FindInObject(this.m_nIdxItiRect, ref this.m_nIdxGroupRect, ref this.m_nIdxLabelTable, strFind);
                }
                if (this.m_nIdxItiRect >= 0)
                {
                    mainFrame.Workspace.Invalidate();
                    mainFrame.ShowProperty();
                    base.Focus();
                    return;
                }
                if ((mainFrame.ForcedEdit_LabelTable != null) && (mainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING))
                {
                    mainFrame.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                }
                mainFrame.View.SelctedObjectAll.Clear();
                mainFrame.Workspace.Invalidate();
                mainFrame.ShowProperty();
                base.Focus();
                this.bIsNoInObject = true;
            }
            if ((mainFrame.GetSpread().Sheets.Count > 0) && this.checkTable.Checked)
            {
                // With the cursor at -1, ReplaceInTable changes nothing but still returns true.
                // The first press therefore just finds the first cell, and later presses replace
                // and advance.
                bReplaced = this.ReplaceInTable(this.m_nIdxTableCell, strFind, strReplace);
                if (bReplaced)
                {
                    this.m_nIdxTableCell = this.FindInTable(this.m_nIdxTableCell, strFind);
                }
                if (this.m_nIdxTableCell >= 0)
                {
                    return;
                }
            }
            // Same wrap-around and prompt as in butNext_Click.
            this.bIsNoInObject = false;
            this.m_nIdxItiRect = -1;
            this.m_nIdxTableCell = -1;
            if ((!this.checkTable.Checked && (this.checkRect.Checked && (this.m_nIdxItiRect < 0))) || ((!this.checkRect.Checked && (this.checkTable.Checked && (this.m_nIdxTableCell < 0))) || ((this.checkRect.Checked && (this.m_nIdxItiRect < 0)) && (this.checkTable.Checked && (this.m_nIdxTableCell < 0)))))
            {
                mainFrame.View.SelctedObjectAll.Clear();
                mainFrame.Workspace.Invalidate();
                mainFrame.ShowProperty();
                base.Focus();
                if (DialogResult.Yes == MessageBox.Show(Properties.Resources.ReplaceString0, Application.ProductName, MessageBoxButtons.YesNo))
                {
                    return;
                }
                base.Close();
            }
        }

        /// <summary>
        /// Rewrites the text of the rect that the cursors point to, and returns true unless an
        /// exception is thrown. It also returns true when no rect was reached, such as a negative
        /// sub-cursor. Without match-all, ReplaceText substitutes occurrences using the case and
        /// width flags. With match-all, the whole text becomes strReplace through
        /// UnifiedTextFormat.
        /// </summary>
        private bool ReplaceInItiRect(int nIdxRect, int nSubGroupIdx, int nSubLabelidx, string strFind, string strReplace)
        {
            try
            {
                ItiRect itiRect = null;
                if (!this.checkMatchAll.Checked)
                {
                    if (nIdxRect >= 0)
                    {
                        if (this.m_listSelectedObject[nIdxRect] is ItiGroup)
                        {
                            if (nSubGroupIdx >= 0)
                            {
                                ItiGroup group = this.m_listSelectedObject[nIdxRect] as ItiGroup;
                                ItiDrawObject iTiRct = group.m_listGroupObject[nSubGroupIdx];
                                if (iTiRct is ItiLabelTable)
                                {
                                    ItiLabelTable table = iTiRct as ItiLabelTable;
                                    itiRect = table.m_listRects[nSubLabelidx] as ItiRect;
                                    itiRect.ReplaceText(strFind, strReplace, this.checkIdentCaptain.Checked, this.checkIdentWH.Checked);
                                    // This branch runs for a cell index greater than zero and
                                    // below ForcedEdit_LabelTable.NewCellRects.Count, because the
                                    // integer division is then zero. It reads the forced column
                                    // and row before setting NORMAL, writes them back, and then
                                    // re-enters EDITING.
                                    if ((nSubLabelidx > 0) && ((nSubLabelidx / ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellRects.Count) == 0))
                                    {
                                        int forcedColIdx = ItiApp.MainFrame.ForcedEdit_LabelTable.ForcedColIdx;
                                        int forcedRowIdx = ItiApp.MainFrame.ForcedEdit_LabelTable.ForcedRowIdx;
                                        table.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                                        table.ForcedColIdx = forcedColIdx;
                                        table.ForcedRowIdx = forcedRowIdx;
                                        table.State = ItiLabelTable.ItiLabelTableState.EDITING;
                                    }
                                }
                                else if (group.m_listGroupObject[nSubGroupIdx] is ItiRect)
                                {
                                    itiRect = group.m_listGroupObject[nSubGroupIdx] as ItiRect;
                                    itiRect.ReplaceText(strFind, strReplace, this.checkIdentCaptain.Checked, this.checkIdentWH.Checked);
                                }
                            }
                        }
                        else if (this.m_listSelectedObject[nIdxRect] is ItiLabelTable)
                        {
                            if (nSubLabelidx >= 0)
                            {
                                ItiLabelTable table2 = this.m_listSelectedObject[nIdxRect] as ItiLabelTable;
                                itiRect = table2.m_listRects[nSubLabelidx];
                                itiRect.ReplaceText(strFind, strReplace, this.checkIdentCaptain.Checked, this.checkIdentWH.Checked);
                            }
                        }
                        else
                        {
                            itiRect = this.m_listSelectedObject[nIdxRect] as ItiRect;
                            itiRect.ReplaceText(strFind, strReplace, this.checkIdentCaptain.Checked, this.checkIdentWH.Checked);
                        }
                    }
                }
                else if (nIdxRect >= 0)
                {
                    if (this.m_listSelectedObject[nIdxRect] is ItiGroup)
                    {
                        if (nSubGroupIdx >= 0)
                        {
                            ItiGroup group2 = this.m_listSelectedObject[nIdxRect] as ItiGroup;
                            // A label table member gives its cell at nSubLabelidx. If the member is
                            // neither that nor an ItiRect, the as-cast gives null and the next line
                            // throws. The catch then returns false, which ends Replace All.
                            ItiDrawObject member2 = group2.m_listGroupObject[nSubGroupIdx];
                            itiRect = (member2 is ItiLabelTable) ? (member2 as ItiLabelTable).m_listRects[nSubLabelidx] : member2 as ItiRect;
                            itiRect.TextFormat = itiRect.UnifiedTextFormat(strReplace);
                        }
                    }
                    else if (this.m_listSelectedObject[nIdxRect] is ItiLabelTable)
                    {
                        if (nSubLabelidx >= 0)
                        {
                            itiRect = (this.m_listSelectedObject[nIdxRect] as ItiLabelTable).m_listRects[nSubLabelidx];
                            itiRect.TextFormat = itiRect.UnifiedTextFormat(strReplace);
                        }
                    }
                    else if (this.m_listSelectedObject[nIdxRect] is ItiRect)
                    {
                        itiRect = this.m_listSelectedObject[nIdxRect] as ItiRect;
                        itiRect.TextFormat = itiRect.UnifiedTextFormat(strReplace);
                    }
                }
                if (itiRect != null)
                {
                    // Invalidate redraws only the rect that was actually edited.
                    itiRect.Invalidate();
                }
                return true;
            }
            catch (Exception exception)
            {
                ItiApp.WriteBJYLogFile(exception.ToString());
                return false;
            }
        }

        /// <summary>
        /// Rewrites the sheet cell at the linear index nIdxTable: col = nIdxTable / rowCount and
        /// row = nIdxTable % rowCount, with sheet column col + 1, the same mapping FindInTable
        /// uses. It returns true after writing, and also returns true without writing when the
        /// index is negative or the sheet count is not one. It returns false with no sheets or
        /// after an exception.
        /// </summary>
        private bool ReplaceInTable(int nIdxTable, string strFind, string strReplace)
        {
            if (ItiApp.MainFrame.GetSpread().Sheets.Count < 1)
            {
                return false;
            }
            bool bMatchCase = this.checkIdentCaptain.Checked;
            bool bMatchWidth = this.checkIdentWH.Checked;
            bool bMatchAll = this.checkMatchAll.Checked;
            strFind = bMatchWidth ? strFind : ItiDocument.JaHalf2Full(strFind);
            strFind = bMatchCase ? strFind : strFind.ToLower();
            try
            {
                SheetView view = ItiApp.MainFrame.GetSpread().Sheets[0];
                if ((this.checkTable.Checked && (ItiApp.MainFrame.GetSpread().Sheets.Count == 1)) && (nIdxTable >= 0))
                {
                    int rowCount = view.RowCount;
                    int col = nIdxTable / rowCount;
                    int row = nIdxTable % rowCount;
                    // The cell's display text is read with GetText, the same text FindInTable
                    // matched against.
                    string stdText = Convert.ToString(view.GetText(row, col + 1));
                    int nStart = 0;
                    string strResult = "";
                    string strSource = stdText;
                    int length = GetSourceLength(strFind, stdText, ref nStart);
                    if (!bMatchAll)
                    {
                        // Each pass finds the next occurrence in the remaining text, appends the
                        // text before it plus strReplace, and drops everything up to the end of
                        // the match. Example, with case and width checked: "aXbXc", find "X" and
                        // replace "Y" become "aY" with "bXc" left, then "aYbY" with "c" left, then
                        // "aYbYc".
                        while (strSource.Length > 0)
                        {
                            if (this.checkIdentWH.Checked)
                            {
                                // Only the search copy is lower-cased. The pieces kept come from
                                // strSource, so text that is not replaced keeps its original case.
                                nStart = (bMatchCase ? strSource : strSource.ToLower()).IndexOf(strFind);
                                length = strFind.Length;
                            }
                            else
                            {
                                // When width does not matter, GetSourceLength gives the start and
                                // length in the unconverted text, because the converted find text
                                // may not line up with the raw characters.
                                length = GetSourceLength(strFind, bMatchCase ? strSource : strSource.ToLower(), ref nStart);
                            }
                            // No further match, or a zero-length one, ends the loop by appending
                            // the rest of the text.
                            if ((length < 1) || (nStart < 0))
                            {
                                strResult = strResult + strSource;
                                strSource = "";
                            }
                            else
                            {
                                strResult = strResult + strSource.Substring(0, nStart) + strReplace;
                                strSource = strSource.Substring(nStart + length, strSource.Length - (nStart + length));
                            }
                        }
                    }
                    else
                    {
                        // With match-all, the cell was found only as a whole-text match, so the
                        // whole value becomes strReplace.
                        strResult = strReplace;
                    }
                    // When the table's m_bSetSeperator is set, numeric results are written with
                    // SetText and all other results with SetValue. When it is not set, SetValue is
                    // always used.
                    if (ItiApp.MainFrame.Document.m_itiTable.m_bSetSeperator)
                    {
                        if (ItiApp.IsNumeric(strResult, false))
                        {
                            view.SetText(row, col + 1, strResult);
                        }
                        else
                        {
                            view.SetValue(row, col + 1, strResult);
                        }
                    }
                    else
                    {
                        view.SetValue(row, col + 1, strResult);
                    }
                    // After the sheet changes, RefreshObjects(false) runs on the main frame.
                    ItiApp.MainFrame.RefreshObjects(false);
                }
                return true;
            }
            catch (Exception exception)
            {
                ItiApp.WriteBJYLogFile(exception.ToString());
                return false;
            }
        }

        /// <summary>
        /// Changing the find text restarts both passes from the beginning, because the old cursors
        /// belong to the old search.
        /// </summary>
        private void textFind_TextChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
            this.bIsNoInObject = false;
            this.m_nIdxItiRect = -1;
            this.m_nIdxTableCell = -1;
        }

        /// <summary>
        /// The replace text also resets the cursors, so the next Replace press first locates a
        /// match before changing anything.
        /// </summary>
        private void textReplace_TextChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
            this.bIsNoInObject = false;
            this.m_nIdxItiRect = -1;
            this.m_nIdxTableCell = -1;
        }

        /// <summary>
        /// Alternates find and replace from the start of each scope until no match is left or a
        /// replace returns false. Each find resumes after the hit just replaced, so the loop
        /// advances even when the replacement text contains the find text. m_nIdxGroupRect and
        /// m_nIdxLabelTable are not reset here. They still take no effect, because with a previous
        /// index of -1 FindInObject resets them whenever it enters a group or table.
        /// </summary>
        private void butRplaceAll_Click(object sender, EventArgs e)
        {
            string strFind = this.textFind.Text;
            string strReplace = this.textReplace.Text;
            this.bIsNoInObject = false;
            this.m_nIdxItiRect = -1;
            this.m_nIdxTableCell = -1;
            if (this.checkRect.Checked)
            {
                do
                {
                    this.m_nIdxItiRect = this.FindInObject(this.m_nIdxItiRect, ref this.m_nIdxGroupRect, ref this.m_nIdxLabelTable, strFind);
                    // A failed object replace ends the object loop, and the table loop still runs.
                    if ((this.m_nIdxItiRect >= 0) && !this.ReplaceInItiRect(this.m_nIdxItiRect, this.m_nIdxGroupRect, this.m_nIdxLabelTable, strFind, strReplace))
                    {
                        break;
                    }
                }
                while (this.m_nIdxItiRect >= 0);
            }
            if (this.checkTable.Checked)
            {
                do
                {
                    this.m_nIdxTableCell = this.FindInTable(this.m_nIdxTableCell, strFind);
                    if ((this.m_nIdxTableCell >= 0) && !this.ReplaceInTable(this.m_nIdxTableCell, strFind, strReplace))
                    {
                        break;
                    }
                }
                while (this.m_nIdxTableCell >= 0);
            }
            // The cursors are reset and the selection cleared, so a later Next or Replace starts
            // over.
            this.bIsNoInObject = false;
            this.m_nIdxItiRect = -1;
            this.m_nIdxTableCell = -1;
            ItiApp.MainFrame.View.SelctedObjectAll.Clear();
            ItiApp.MainFrame.Workspace.Invalidate();
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // With no active sheet there is no row selector to hide.
            if (ItiApp.MainFrame.GetSpread().ActiveSheet == null)
            {
                return;
            }
            SheetView view = ItiApp.MainFrame.GetSpread().Sheets[0];
            // Hides the row selector that FindInTable turned on.
            view.ShowRowSelector = false;
        }

        private void checkRect_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        private void checkTable_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        private void ReplaceString_Load(object sender, EventArgs e)
        {
            this.textFind.Focus();
            // The search scope is captured once at load. Selections made while the dialog is open
            // are not picked up.
            this.makeFindAndReplaceList();
        }

        /// <summary>
        /// Sets the object scope and the cell scope for the searches. Objects: only selected
        /// ItiRect entries are collected, and with fewer than two the whole document list is used.
        /// Cells: when there is one sheet, the selection state of every data cell is recorded with
        /// the same column-major walk FindInTable uses. Fewer than two selected cells turns the
        /// restriction off, so a single active cell does not confine the search.
        /// </summary>
        public void makeFindAndReplaceList()
        {
            int nSelectedCount;
            this.m_listSelectedObject = new List<ItiDrawObject>();
            foreach (ItiDrawObject current in ItiApp.MainFrame.View.SelctedObjectAll)
            {
                if ((current is ItiRect) && current.SetSelection)
                {
                    this.m_listSelectedObject.Add(current);
                }
            }
            if (this.m_listSelectedObject.Count < 2)
            {
                this.m_listSelectedObject = ItiApp.MainFrame.Document.m_listObjects;
            }
            this.m_bEnable = true;
            nSelectedCount = 0;
            if (ItiApp.MainFrame.GetSpread().Sheets.Count == 1)
            {
                SheetView view = ItiApp.MainFrame.GetSpread().Sheets[0];
                int rowCount = view.RowCount;
                int nColCount = view.ColumnCount - 1;
                int nRow = -1;
                int nCol = -1;
                // The array has one extra row and one slot per sheet column including column 0, so
                // [row][column] indexing with sheet column numbers stays inside the bounds.
                this.m_listSelectedCell = new bool[rowCount + 1][];
                for (nCol = 0; nCol < (rowCount + 1); nCol++)
                {
                    this.m_listSelectedCell[nCol] = new bool[nColCount + 1];
                }
                for (int i = 0; i < (nColCount * rowCount); i++)
                {
                    nRow = i % rowCount;
                    nCol = (i / rowCount) + 1;
                    this.m_listSelectedCell[nRow][nCol] = view.IsSelected(nRow, nCol);
                    if (this.m_listSelectedCell[nRow][nCol])
                    {
                        nSelectedCount++;
                    }
                }
                if (nSelectedCount < 2)
                {
                    // With fewer than two selected cells, m_bEnable is false and FindInTable
                    // searches every data cell.
                    this.m_bEnable = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires their event handlers. checkRect and checkTable
        /// both start checked. butNext is the AcceptButton and butClose the CancelButton, so Enter
        /// searches and Escape closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.butClose = new Button();
            this.butNext = new Button();
            this.textFind = new TextBoxEx();
            this.checkIdentWH = new CheckBox();
            this.checkMatchAll = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.checkTable = new CheckBox();
            this.checkRect = new CheckBox();
            this.label1 = new Label();
            this.checkIdentCaptain = new CheckBox();
            this.butReplace = new Button();
            this.butRplaceAll = new Button();
            this.label2 = new Label();
            this.textReplace = new TextBoxEx();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.butClose.DialogResult = DialogResult.OK;
            this.butClose.Location = new Point(0x197, 0x35);
            this.butClose.Name = "butClose";
            this.butClose.Size = new Size(0x4b, 0x20);
            this.butClose.TabIndex = 6;
            this.butClose.Text = "閉じる";
            this.butClose.UseVisualStyleBackColor = true;
            this.butClose.Click += new EventHandler(this.butClose_Click);
            this.butNext.Location = new Point(0x197, 15);
            this.butNext.Name = "butNext";
            this.butNext.Size = new Size(0x4b, 0x20);
            this.butNext.TabIndex = 5;
            this.butNext.Text = "次を検索";
            this.butNext.UseVisualStyleBackColor = true;
            this.butNext.Click += new EventHandler(this.butNext_Click);
            this.textFind.Location = new Point(0x51, 15);
            this.textFind.Name = "textFind";
            this.textFind.Size = new Size(310, 20);
            this.textFind.TabIndex = 0;
            this.textFind.TextChanged += new EventHandler(this.textFind_TextChanged);
            this.checkIdentWH.AutoSize = true;
            this.checkIdentWH.Location = new Point(0x89, 0x7f);
            this.checkIdentWH.Name = "checkIdentWH";
            this.checkIdentWH.Size = new Size(0x8b, 0x11);
            this.checkIdentWH.TabIndex = 4;
            this.checkIdentWH.Text = "全角/半角を区別する。";
            this.checkIdentWH.UseVisualStyleBackColor = true;
            this.checkMatchAll.AutoSize = true;
            this.checkMatchAll.Location = new Point(0x89, 0x68);
            this.checkMatchAll.Name = "checkMatchAll";
            this.checkMatchAll.Size = new Size(0x106, 0x11);
            this.checkMatchAll.TabIndex = 3;
            this.checkMatchAll.Text = "完全な同一オブジェクトまたはセルだけを検索する。";
            this.checkMatchAll.UseVisualStyleBackColor = true;
            this.groupBox1.Controls.Add(this.checkTable);
            this.groupBox1.Controls.Add(this.checkRect);
            this.groupBox1.Location = new Point(14, 0x45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x75, 0x4c);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "検索領域";
            this.checkTable.AutoSize = true;
            this.checkTable.Checked = true;
            this.checkTable.CheckState = CheckState.Checked;
            this.checkTable.Location = new Point(6, 0x31);
            this.checkTable.Name = "checkTable";
            this.checkTable.Size = new Size(0x42, 0x11);
            this.checkTable.TabIndex = 1;
            this.checkTable.Text = "表データ";
            this.checkTable.UseVisualStyleBackColor = true;
            this.checkTable.CheckedChanged += new EventHandler(this.checkTable_CheckedChanged);
            this.checkRect.AutoSize = true;
            this.checkRect.Checked = true;
            this.checkRect.CheckState = CheckState.Checked;
            this.checkRect.Location = new Point(6, 0x18);
            this.checkRect.Name = "checkRect";
            this.checkRect.Size = new Size(0x65, 0x11);
            this.checkRect.TabIndex = 0;
            this.checkRect.Text = "文字オブジェクト";
            this.checkRect.UseVisualStyleBackColor = true;
            this.checkRect.CheckedChanged += new EventHandler(this.checkRect_CheckedChanged);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 0x12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x40, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "検索単語 : ";
            this.checkIdentCaptain.AutoSize = true;
            this.checkIdentCaptain.Location = new Point(0x89, 0x51);
            this.checkIdentCaptain.Name = "checkIdentCaptain";
            this.checkIdentCaptain.Size = new Size(0xa9, 0x11);
            this.checkIdentCaptain.TabIndex = 2;
            this.checkIdentCaptain.Text = "大文字と小文字を 区別する。";
            this.checkIdentCaptain.UseVisualStyleBackColor = true;
            this.butReplace.Location = new Point(0x197, 0x5b);
            this.butReplace.Name = "butReplace";
            this.butReplace.Size = new Size(0x4b, 0x20);
            this.butReplace.TabIndex = 7;
            this.butReplace.Text = "置換";
            this.butReplace.UseVisualStyleBackColor = true;
            this.butReplace.Click += new EventHandler(this.butReplace_Click);
            this.butRplaceAll.Location = new Point(0x197, 0x81);
            this.butRplaceAll.Name = "butRplaceAll";
            this.butRplaceAll.Size = new Size(0x4b, 0x20);
            this.butRplaceAll.TabIndex = 8;
            this.butRplaceAll.Text = "すべて 置換";
            this.butRplaceAll.UseVisualStyleBackColor = true;
            this.butRplaceAll.Click += new EventHandler(this.butRplaceAll_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(11, 0x2c);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x40, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "置換単語 : ";
            this.textReplace.Location = new Point(0x51, 0x29);
            this.textReplace.Name = "textReplace";
            this.textReplace.Size = new Size(310, 20);
            this.textReplace.TabIndex = 1;
            this.textReplace.TextChanged += new EventHandler(this.textReplace_TextChanged);
            base.AcceptButton = this.butNext;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.butClose;
            base.ClientSize = new Size(0x1ee, 0xac);
            base.Controls.Add(this.butRplaceAll);
            base.Controls.Add(this.butReplace);
            base.Controls.Add(this.butClose);
            base.Controls.Add(this.butNext);
            base.Controls.Add(this.textReplace);
            base.Controls.Add(this.textFind);
            base.Controls.Add(this.checkIdentWH);
            base.Controls.Add(this.checkMatchAll);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.checkIdentCaptain);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ReplaceString";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "置換";
            base.Load += new EventHandler(this.ReplaceString_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Returning true lets the dialog be shown without being activated.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }
    }
}
