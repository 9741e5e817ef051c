/*
 * Implements a modeless find dialog that walks the editor's drawing objects first and then the
 * single spread sheet, giving one hit per Next click. Between clicks, fields hold search cursors:
 * an index into the object list, sub-indexes into a group and a label table, and a linear cell
 * index into the sheet. makeFindList must run before any search, and Load runs it. It fixes which
 * objects are searched and, when two or more sheet cells are selected, limits table hits to those
 * cells. The search text and every candidate get the same normalization from the checkboxes before
 * they are compared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alrinex.Extension;
using Alrinex.Objects;
using Alrinex.Properties;
using FarPoint.Win.Spread;

namespace Alrinex.PropSheet.Commons
{
    public class FindString : Form
    {
        private IContainer components;
        private Label label1;
        private GroupBox groupBox1;
        private CheckBox checkRect;
        private CheckBox checkTable;
        private CheckBox checkIdentCaptain;
        private CheckBox checkMatchAll;
        private CheckBox checkIdentWH;
        private TextBoxEx textFind;
        private Button butNext;
        private Button butClose;

        /// <summary>
        /// The objects searched, fixed at load. These are either the ItiRects selected when the
        /// dialog opened, if there are at least two, or the document's own whole object list.
        /// </summary>
        private List<ItiDrawObject> m_listSelectedObject;
        /// <summary>
        /// Snapshot of which sheet cells were selected, indexed [row][column]. Columns count from 1
        /// because column 0 is never searched. The array is one larger than needed on both axes.
        /// </summary>
        private bool[][] m_listSelectedCell;
        /// <summary>
        /// True when at least two sheet cells were selected at load; then only matches inside those
        /// cells count.
        /// </summary>
        private bool m_bEnable;
        /// <summary>
        /// Set once the object search has run past its last match. Later clicks then go straight to
        /// the sheet until the cycle ends or the text changes.
        /// </summary>
        private bool bIsNoInObject;

        //Khai bao - start
        private int m_nIdxItiRect = -1;
        /// <summary>
        /// Sub-cursors for the position inside the current ItiGroup and inside the current label
        /// table's m_listRects; -1 means start from the first item. They are kept only while the
        /// top-level cursor stays on the same container.
        /// </summary>
        private int m_nIdxGroupRect = -1;
        /// <summary>
        /// Column-major linear index of the last sheet hit, decoded as in FindInTable; -1 starts
        /// from the first cell.
        /// </summary>
        private int m_nIdxTableCell = -1;
        private int m_nIdxLabelTable = -1;
        //Khai bao - end

        public FindString()      
        {
            // InitializeComponent must run before UpdateControls, which reads the checkboxes and
            // text box. UpdateControls also needs ItiApp.MainFrame with its document and spread.
            InitializeComponent();
            textFind.Focus();
            UpdateControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            groupBox1 = new GroupBox();
            checkTable = new CheckBox();
            checkRect = new CheckBox();
            checkIdentCaptain = new CheckBox();
            checkMatchAll = new CheckBox();
            checkIdentWH = new CheckBox();
            textFind = new TextBoxEx();
            butNext = new Button();
            butClose = new Button();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(11, 18);
            label1.Name = "label1";
            label1.Size = new Size(64, 13);
            label1.TabIndex = 0;
            label1.Text = "検索単語 : ";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(checkTable);
            groupBox1.Controls.Add(checkRect);
            groupBox1.Location = new Point(14, 41);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(110, 82);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "検索領域";
            // 
            // checkTable
            // 
            checkTable.AutoSize = true;
            checkTable.Checked = true;
            checkTable.CheckState = CheckState.Checked;
            checkTable.Location = new Point(6, 49);
            checkTable.Name = "checkTable";
            checkTable.Size = new Size(66, 17);
            checkTable.TabIndex = 1;
            checkTable.Text = "表データ";
            checkTable.UseVisualStyleBackColor = true;
            checkTable.CheckedChanged += new EventHandler(checkTable_CheckedChanged);
            // 
            // checkRect
            // 
            checkRect.AutoSize = true;
            checkRect.Checked = true;
            checkRect.CheckState = CheckState.Checked;
            checkRect.Location = new Point(6, 24);
            checkRect.Name = "checkRect";
            checkRect.Size = new Size(101, 17);
            checkRect.TabIndex = 0;
            checkRect.Text = "文字オブジェクト";
            checkRect.UseVisualStyleBackColor = true;
            checkRect.CheckedChanged += new EventHandler(checkRect_CheckedChanged);
            // 
            // checkIdentCaptain
            // 
            checkIdentCaptain.AutoSize = true;
            checkIdentCaptain.Location = new Point(130, 55);
            checkIdentCaptain.Name = "checkIdentCaptain";
            checkIdentCaptain.Size = new Size(169, 17);
            checkIdentCaptain.TabIndex = 1;
            checkIdentCaptain.Text = "大文字と小文字を 区別する。";
            checkIdentCaptain.UseVisualStyleBackColor = true;
            // 
            // checkMatchAll
            // 
            checkMatchAll.AutoSize = true;
            checkMatchAll.Location = new Point(130, 78);
            checkMatchAll.Name = "checkMatchAll";
            checkMatchAll.Size = new Size(262, 17);
            checkMatchAll.TabIndex = 2;
            checkMatchAll.Text = "完全な同一オブジェクトまたはセルだけを検索する。";
            checkMatchAll.UseVisualStyleBackColor = true;
            // 
            // checkIdentWH
            // 
            checkIdentWH.AutoSize = true;
            checkIdentWH.Location = new Point(130, 101);
            checkIdentWH.Name = "checkIdentWH";
            checkIdentWH.Size = new Size(139, 17);
            checkIdentWH.TabIndex = 3;
            checkIdentWH.Text = "全角/半角を区別する。";
            checkIdentWH.UseVisualStyleBackColor = true;
            // 
            // textFind
            // 
            textFind.Location = new Point(81, 15);
            textFind.Name = "textFind";
            textFind.Size = new Size(310, 20);
            textFind.TabIndex = 0;
            textFind.TextChanged += new EventHandler(textFindString_TextChanged);
            // 
            // butNext
            // 
            butNext.Location = new Point(408, 15);
            butNext.Name = "butNext";
            butNext.Size = new Size(75, 32);
            butNext.TabIndex = 4;
            butNext.Text = "次を検索";
            butNext.UseVisualStyleBackColor = true;
            butNext.Click += new EventHandler(butNext_Click);
            // 
            // butClose
            // 
            butClose.DialogResult = DialogResult.OK;
            butClose.Location = new Point(408, 53);
            butClose.Name = "butClose";
            butClose.Size = new Size(75, 32);
            butClose.TabIndex = 5;
            butClose.Text = "閉じる";
            butClose.UseVisualStyleBackColor = true;
            butClose.Click += new EventHandler(butClose_Click);
            // 
            // FindString
            // 
            this.AcceptButton = butNext;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = butClose;
            this.ClientSize = new Size(494, 131);
            this.Controls.Add(butClose);
            this.Controls.Add(butNext);
            this.Controls.Add(textFind);
            this.Controls.Add(checkIdentWH);
            this.Controls.Add(checkMatchAll);
            this.Controls.Add(checkIdentCaptain);
            this.Controls.Add(groupBox1);
            this.Controls.Add(label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindString";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "検索";
            this.Load += new EventHandler(FindString_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //Update control 
        public void UpdateControls()
        {
            // Becomes true once any top-level ItiRect has non-empty text, or any cell rect of a
            // top-level label table does. Items inside groups are not looked at here.
            bool bIsTextRect = false;
            foreach (ItiDrawObject obj in ItiApp.MainFrame.Document.m_listObjects)
            {
                if (obj is ItiRect && ((ItiRect)obj).Text != "")
                {
                    bIsTextRect = true;
                    break;
                }
                else if(obj is ItiLabelTable)
                {
                    ItiLabelTable LabelObj = obj as ItiLabelTable;
                    foreach(ItiRect rect in LabelObj.m_listRects)
                    {
                        if (rect is ItiRect && ((ItiRect)rect).Text != "")
                        {
                            bIsTextRect = true;
                            break;
                        }
                    }
                }
            }

            // Objects can be searched only when some text exists. The table can be searched only
            // when the spread has exactly one sheet, the same condition FindInTable checks. Next
            // also needs non-empty text and at least one option that is both enabled and checked.
            checkRect.Enabled = ItiApp.MainFrame.Document.m_listObjects.Count <= 0 ? false : bIsTextRect;
            checkTable.Enabled = ItiApp.MainFrame.GetSpread().Sheets.Count == 1;
            butNext.Enabled = (textFind.Text != "" && ((checkTable.Enabled && checkTable.Checked) || (checkRect.Enabled && checkRect.Checked)));
        }

        //Event butNext click
        private void butNext_Click(object sender, EventArgs e)
        {
            string strFind = textFind.Text;
            if (strFind == "") return;
            // Objects are searched first. A hit returns at once, so the next click resumes right
            // after it.
            if (checkRect.Checked && !bIsNoInObject)
            {
                m_nIdxItiRect = FindInObject(m_nIdxItiRect, ref m_nIdxGroupRect, ref m_nIdxLabelTable, strFind);
                if (m_nIdxItiRect >= 0)
                {
                    ItiApp.MainFrame.Workspace.Invalidate();
                    ItiApp.MainFrame.ShowProperty();
                    this.Focus();

                    return;
                }
                else
                {
                    // No object hit is left. Any label-table editing is ended and the selection
                    // cleared so the table search starts from a clean view. This runs once per
                    // cycle because bIsNoInObject is then set.
                    if (ItiApp.MainFrame.ForcedEdit_LabelTable != null && ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                        ItiApp.MainFrame.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;

                    ItiApp.MainFrame.View.SelctedObjectAll.Clear();
                    ItiApp.MainFrame.Workspace.Invalidate();
                    ItiApp.MainFrame.ShowProperty();
                    this.Focus();
                    bIsNoInObject = true;
                }
            }
            
            if (checkTable.Checked)
            {
                // Resumes after the previous cell hit; -1 means the sheet is used up as well.
                m_nIdxTableCell = FindInTable(m_nIdxTableCell, strFind);
                if (m_nIdxTableCell >= 0)
                    return;
            }

            // Both sources are used up or unchecked. The cycle resets so the next click starts
            // again at the first object and the first cell.
            bIsNoInObject = false;
            m_nIdxItiRect = -1;
            m_nIdxTableCell = -1;

            // With the cursors just reset to -1, this is true whenever either option is checked.
            if ((checkRect.Checked && m_nIdxItiRect < 0) || (checkTable.Checked && m_nIdxTableCell < 0) || (checkRect.Checked && m_nIdxItiRect < 0 && checkTable.Checked && m_nIdxTableCell < 0))
            {
                if (ItiApp.MainFrame.ForcedEdit_LabelTable != null && ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                	ItiApp.MainFrame.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;

                // Yes keeps the dialog open for a new cycle; No closes it.
                if (MessageBox.Show(Alrinex.Properties.Resources.ReplaceString0, Application.ProductName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    return;
                }
                Close();
            }
        }

        //Find in object 
        private int FindInObject(int nIdxRect, ref int nSubGroupIdx, ref int nSubLabelTableIdx, string strFind)
        {
            // Returns the index in m_listSelectedObject of the object holding the next match after
            // nIdxRect, or -1. For a hit inside a group or label table the container's index is
            // returned, and the ref arguments hold the inner position. The hit is selected and
            // added to SelctedObjectAll.
            MainFrame frame = ItiApp.MainFrame;

            bool bIdentCaptain = checkIdentCaptain.Checked;
            bool bIdentWH = checkIdentWH.Checked;
            bool bMatchAll = checkMatchAll.Checked;


            // JaHalf2Full is applied unless width is distinguished, then lowercasing unless case
            // is distinguished. Every candidate text below gets the same steps.
            strFind = bIdentWH ? strFind : ItiDocument.JaHalf2Full(strFind);
            strFind = bIdentCaptain ? strFind : strFind.ToLower();

            bool bFind;
            string strText = "";

            try
            {
            // nIdx remembers which container the previous hit came from, so sub-cursors survive
            // only while the scan is still on it.
            int nIdx = nIdxRect;
            int nOldIdx = nIdxRect;
            nIdxRect = -1;
            // The previous selection is cleared before scanning, so after a miss nothing stays
            // selected.
            frame.View.ClearSelectObjectList(frame.Workspace);

            if (nOldIdx >= 0 && nOldIdx < m_listSelectedObject.Count)
            {
                // A container that gave the last hit must be rescanned from its next inner item,
                // so the outer start is stepped back by one. Example: last hit in a group at 4
                // makes nOldIdx 3, the loop starts at 4, and the group loop resumes after
                // nSubGroupIdx.
                if (m_listSelectedObject[nOldIdx] is ItiGroup || m_listSelectedObject[nOldIdx] is ItiLabelTable)
                {
                    nOldIdx = nOldIdx - 1;
                }
            }

            for (int i = Math.Max(0, nOldIdx + 1); i < m_listSelectedObject.Count; ++i)
            {
                if (m_listSelectedObject[i] is ItiRect)
                {
                    // ItiRects flagged IsInLabelTable are skipped here; label-table cells are
                    // searched through the ItiLabelTable branches below.
                    if (((ItiRect)m_listSelectedObject[i]).IsInLabelTable)
                        continue;

                    strText = ((ItiRect)m_listSelectedObject[i]).Text;
                    strText = bIdentWH ? strText : ItiDocument.JaHalf2Full(strText);
                    strText = bIdentCaptain ? strText : strText.ToLower();

                    // Whole-cell matching needs equality; otherwise any substring occurrence
                    // counts.
                    if (bMatchAll)
                        bFind = strText == strFind;
                    else
                        bFind = strText.IndexOf(strFind) != -1;

                    if (!bFind) continue;

                    if (frame.ForcedEdit_LabelTable != null && frame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                        frame.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                    nIdxRect = i;

                    m_listSelectedObject[nIdxRect].SetSelection = true;
                    frame.View.SelctedObjectAll.Add(m_listSelectedObject[nIdxRect]);
                    return nIdxRect;
                }
                else if (m_listSelectedObject[i] is ItiGroup)
                {
                    // Moving to a different top-level object drops the previous group's inner
                    // cursor.
                    if (i != nIdx) nSubGroupIdx = -1;
                    ItiGroup groupObj = m_listSelectedObject[i] as ItiGroup;
                    int nHitSubIdx = nSubGroupIdx;
                    // As at the top level, a last inner hit inside a nested label table steps back
                    // one, so that table is rescanned from its next cell.
                    if(nSubGroupIdx >= 0 && nSubGroupIdx < groupObj.m_listGroupObject.Count && groupObj.m_listGroupObject[nSubGroupIdx] is ItiLabelTable)
                    {
                        nSubGroupIdx = nSubGroupIdx - 1;
                    }
                    for (int j = Math.Max(0, nSubGroupIdx + 1); j < groupObj.m_listGroupObject.Count; ++j)
                    {
                        if (groupObj.m_listGroupObject[j] is ItiRect)
                        {
                            strText = ((ItiRect)groupObj.m_listGroupObject[j]).Text;
                            strText = bIdentWH ? strText : ItiDocument.JaHalf2Full(strText);
                            strText = bIdentCaptain ? strText : strText.ToLower();

                            if (bMatchAll)
                                bFind = strText == strFind;
                            else
                                bFind = strText.IndexOf(strFind) != -1;

                            if (!bFind) continue;

                            if (frame.ForcedEdit_LabelTable != null && frame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                                frame.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                            nIdxRect = i;
                            nSubGroupIdx = j;

                            groupObj.m_listGroupObject[j].SetSelection = true;
                            frame.View.SelctedObjectAll.Add(groupObj.m_listGroupObject[j]);
                            return nIdxRect;
                        }
                        else if (groupObj.m_listGroupObject[j] is ItiLabelTable)
                        {
                            // The cell cursor is kept only while still inside the group that gave
                            // the previous hit.
                            if (i != nIdx || j != nHitSubIdx) nSubLabelTableIdx = -1;
                            ItiLabelTable labelObj = groupObj.m_listGroupObject[j] as ItiLabelTable;
                            for (int k = Math.Max(0, nSubLabelTableIdx + 1); k < labelObj.m_listRects.Count; ++k)
                            {
                                // Null slots in m_listRects are passed over.
                                if (labelObj.m_listRects[k] != null)
                                {
                                    strText = ((ItiRect)labelObj.m_listRects[k]).Text;
                                    strText = bIdentWH ? strText : ItiDocument.JaHalf2Full(strText);
                                    strText = bIdentCaptain ? strText : strText.ToLower();

                                    if (bMatchAll)
                                        bFind = strText == strFind;
                                    else
                                        bFind = strText.IndexOf(strFind) != -1;

                                    if (bFind)
                                    {
                                        if (frame.ForcedEdit_LabelTable != null && frame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                                            frame.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                                        nIdxRect = i;
                                        nSubGroupIdx = j;
                                        nSubLabelTableIdx = k;

                                        labelObj.m_listRects[k].SetSelection = true;
                                        frame.View.SelctedObjectAll.Add(labelObj.m_listRects[k]);
                                        int nRows = labelObj.m_nNumRows;
                                        int nCols = labelObj.m_nNumColumns;
                                        // Cells are laid out row by row, with nContents
                                        // consecutive rects per cell. Example: 2 rows, 3 columns
                                        // and 12 rects give nContents 2; k = 7 gives row 7 / 6 = 1
                                        // and column (7 / 2) % 3 = 0.
                                        int nContents = labelObj.m_listRects.Count / (nRows * nCols);
                                        int nRowIdx = k / (nContents * nCols);
                                        int nColIdx = k / nContents % nCols;

                                        // Forcing the cell position and the EDITING state shows
                                        // the hit inside the table.
                                        labelObj.ForcedColIdx = nColIdx;
                                        labelObj.ForcedRowIdx = nRowIdx;
                                        labelObj.State = ItiLabelTable.ItiLabelTableState.EDITING;
                                        return nIdxRect;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (m_listSelectedObject[i] is ItiLabelTable)
                {
                    // Same scan as for a nested label table, but for one placed directly in the
                    // list.
                    if (i != nIdx) nSubLabelTableIdx = -1;
                    ItiLabelTable labelObj = m_listSelectedObject[i] as ItiLabelTable;
                    for (int k = Math.Max(0, nSubLabelTableIdx + 1); k < labelObj.m_listRects.Count; ++k)
                    {
                        if (labelObj.m_listRects[k] != null)
                        {
                            strText = ((ItiRect)labelObj.m_listRects[k]).Text;
                            strText = bIdentWH ? strText : ItiDocument.JaHalf2Full(strText);
                            strText = bIdentCaptain ? strText : strText.ToLower();

                            if (bMatchAll)
                                bFind = strText == strFind;
                            else
                                bFind = strText.IndexOf(strFind) != -1;

                            if (bFind)
                            {
                                if (frame.ForcedEdit_LabelTable != null && frame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                                    frame.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                                nIdxRect = i;
                                nSubLabelTableIdx = k;

                                labelObj.m_listRects[k].SetSelection = true;
                                frame.View.SelctedObjectAll.Add(labelObj.m_listRects[k]);
                                int nRows = labelObj.m_nNumRows;
                                int nCols = labelObj.m_nNumColumns;
                                // Same row and column mapping as for label tables inside groups.
                                int nContents = labelObj.m_listRects.Count / (nRows * nCols);
                                int nRowIdx = k / (nContents * nCols);
                                int nColIdx = k / nContents % nCols;

                                labelObj.ForcedColIdx = nColIdx;
                                labelObj.ForcedRowIdx = nRowIdx;
                                labelObj.State = ItiLabelTable.ItiLabelTableState.EDITING;
                                return nIdxRect;
                            }
                        }
                    }
                }
            }
            // A full pass found nothing. The inner cursors go back to -1 so the next cycle starts
            // at each container's first item.
            nSubGroupIdx = -1;
            nSubLabelTableIdx = -1;
            return -1;
            }
            catch (Exception e)
            {
                // Any exception is logged and reported as no match, which the caller treats as the
                // end of the object search.
                ItiApp.WriteBJYLogFile(e.ToString());
                nSubGroupIdx = -1;
            }
            return -1;
        }
       
        //Find in table 
        private int FindInTable(int nIdxTable,string strFind)
        {
            // Returns the linear index of the next matching cell after nIdxTable, or -1 when there
            // is none or the spread does not have exactly one sheet. On a hit, that cell becomes
            // active and is scrolled to the center.
            MainFrame frame = ItiApp.MainFrame;

            bool bIdentCaptain = checkIdentCaptain.Checked;
            bool bIdentWH = checkIdentWH.Checked;
            bool bMatchAll = checkMatchAll.Checked;
            strFind = bIdentWH ? strFind : ItiDocument.JaHalf2Full(strFind);
            strFind = bIdentCaptain ? strFind : strFind.ToLower();

            bool bFind;
            string strText = "";

            try
            {
            if (ItiApp.MainFrame.GetSpread().Sheets.Count == 1)
            {
                SheetView sheet = ItiApp.MainFrame.GetSpread().Sheets[0];
                // Column 0 is left out, so only columns 1 through ColumnCount - 1 are scanned.
                int nCols = sheet.ColumnCount - 1;
                int nRows = sheet.RowCount;
                int nCol = -1;
                int nRow = -1;
                int nOldIdx = nIdxTable;
                nIdxTable = -1;
                for (int i = Math.Max(0, nOldIdx + 1); i < nCols * nRows; ++i)
                {
                    // Indexes are decoded column by column. Example: 5 rows and ColumnCount 4 give
                    // 15 indexes; i = 7 maps to column 7 / 5 + 1 = 2 and row 7 % 5 = 2.
                    nCol = (i / nRows + 1);
                    nRow = i % nRows;
                    // Convert.ToString turns a null cell value into an empty string, so empty
                    // cells never match a non-empty search.
                    strText = Convert.ToString(sheet.GetValue(nRow, nCol));
                    strText = bIdentWH ? strText : ItiDocument.JaHalf2Full(strText);
                    strText = bIdentCaptain ? strText : strText.ToLower();

                    if (bMatchAll)
                        bFind = strText == strFind;
                    else
                        bFind = strText.IndexOf(strFind) != -1;

                    if (bFind)
                    {
                        // When a multi-cell selection was captured at load, matches outside it are
                        // skipped and the scan goes on.
                        if (m_bEnable == false || (m_bEnable == true && nRow < m_listSelectedCell.Length && nCol < m_listSelectedCell[nRow].Length && m_listSelectedCell[nRow][nCol] == true))
                        {
                            // Object selection is cleared so only the sheet hit stays shown.
                            frame.View.ClearSelectObjectList(frame.Workspace);
                            nIdxTable = i;
                            sheet.ClearSelection();
                            sheet.SetActiveCell(nRow, nCol, false);
                            sheet.FpSpread.ShowActiveCell(VerticalPosition.Center, HorizontalPosition.Center);
                            sheet.ShowRowSelector = true;
                            ItiApp.MainFrame.ShowTablePane();
                            return i;
                        }
                    }
                }
            }
            return -1;

            }
            catch (Exception e)
            {
                ItiApp.WriteBJYLogFile(e.ToString());
            }
            return -1;
        }

        //on close 
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The row selector that FindInTable turns on is hidden again at close, if the spread
            // has an active sheet.
            if (ItiApp.MainFrame.GetSpread().ActiveSheet == null) return;
            SheetView sheet = ItiApp.MainFrame.GetSpread().Sheets[0];
            sheet.ShowRowSelector = false;
        }

        private void textFindString_TextChanged(object sender, EventArgs e)
        {
            // Changing the text restarts the top-level object cursor and the sheet cursor, and
            // rechecks whether Next is allowed.
            UpdateControls();
            m_nIdxItiRect = -1;
            m_nIdxTableCell = -1;
            bIsNoInObject = false;
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override bool ShowWithoutActivation
        {
            // The dialog appears without taking activation away from the main window.
            get { return true; }
        }

        private void checkRect_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void checkTable_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void FindString_Load(object sender, EventArgs e)
        {
            textFind.Focus();
            // The search scope becomes whatever is selected at the moment the dialog loads.
            makeFindList();
        }


        public void makeFindList()
        {
            // Only selected ItiRects are collected; groups and label tables are reached only
            // through the full document list.
            m_listSelectedObject = new List<ItiDrawObject>();
            foreach (ItiDrawObject obj in ItiApp.MainFrame.View.SelctedObjectAll)
            {
                if ((obj is ItiRect) && obj.SetSelection == true)
                {
                    m_listSelectedObject.Add(obj);
                }
            }

            // With fewer than two selected rects the whole document is searched, using the
            // document's list itself.
            if (m_listSelectedObject.Count < 2)
                m_listSelectedObject = ItiApp.MainFrame.Document.m_listObjects;

            m_bEnable = true;
            if (ItiApp.MainFrame.GetSpread().Sheets.Count == 1)
            {
                SheetView sheet = ItiApp.MainFrame.GetSpread().Sheets[0];
                int nRows = sheet.RowCount;
                int nCols = sheet.ColumnCount - 1;
                int nRow = -1;
                int nCol = -1;
                int nSelectCount = 0;
                // The snapshot uses the same column-major decoding as FindInTable, so row and
                // column indexes line up.
                m_listSelectedCell = new bool[nRows + 1][];
                for (int k = 0; k < nRows + 1; ++k)
                    m_listSelectedCell[k] = new bool[nCols + 1];
                for (int i = 0; i < nCols * nRows; ++i)
                {
                    nRow = i % nRows;
                    nCol = (i / nRows + 1);
                    m_listSelectedCell[nRow][nCol] = sheet.IsSelected(nRow, nCol);
                    if (m_listSelectedCell[nRow][nCol]) nSelectCount++;
                }
                // A single selected cell or none does not limit the table search.
                if (nSelectCount < 2) m_bEnable = false;
            }
        }  
    }
}
