/*
 * Edits a table-linked layout object through a property form. A checked list of sheet columns
 * decides which columns show and in what order, and numeric and combo controls write widths,
 * heights, spacing, margins, fonts, number formats, row count and transparency straight into the
 * link and its per-cell ItiRect list. Column widths and row heights are kept as cumulative right
 * and bottom edges, and cell rects are addressed row-major as row times selected-column count plus
 * column. Leaving the first tab runs MakeFieldOrdder and then MakeColumnFieldCombobox, so the
 * later tabs' column pickers match the current selection; in those pickers, entry 0 means every
 * column. IsLoading and bLoadingPage2 are raised while the form changes its own controls, so the
 * value-changed handlers skip their writes. Most edits end by marking the document modified,
 * refreshing the tool strip and redrawing.
 */
namespace Alrinex.PropSheet
{
    using FarPoint.Win.Spread;
    using Alrinex;
    using Alrinex.Extension;
    using Alrinex.Objects;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    internal partial class ItiPrpTableLink : Form, InterfaceObjectProperty
    {
        /// <summary>
        /// Matches each control's enabled state to the checkbox that governs it. As a side effect
        /// it may write the generalized-font-size flag back to the link. It is called after nearly
        /// every edit in this form.
        /// </summary>
        public void UpdateControls()
        {
            numericEdgeSize.Enabled = checkEdge.Checked;
            labelEdgeColor.Enabled = checkEdge.Checked;
            comboBoxFontSize.Enabled = !checkBoxFontSizeAuto.Checked;
            btnFontSizeIncrease.Enabled = !checkBoxFontSizeAuto.Checked;
            btnFontSizeDecrease.Enabled = !checkBoxFontSizeAuto.Checked;
            // The half/full-width radio buttons stay enabled for both the Checked and
            // Indeterminate states; only Unchecked disables them.
            rdHaldecNum.Enabled = rdFullNum.Enabled = !(chkHalfFullNum.CheckState == CheckState.Unchecked);
            // The generalize option is offered only when every cell rect auto-sizes its font; an
            // empty rect list leaves bSet true.
            bool bSet = true;
            foreach (ItiRect rect in m_itiLink.m_listLinkRect)
            {
                if (!rect.FontAutoSize)
                {
                    bSet = false;
                    break;
                }
            }
            chk_generalize_fontsize.Enabled = bSet;
            // Only a link already marked as generalized is touched, so this step can turn the flag
            // off from the checkbox but never turn it on; the redraw happens only in that case.
            if (chk_generalize_fontsize.Enabled && m_itiLink.IsGeneralizedFontSize)
            {
                m_itiLink.IsGeneralizedFontSize = chk_generalize_fontsize.Checked;
                m_itiLink.Invalidate();
            }
        }

        /// <summary>
        /// Rebuilds the field and selection orders from the checked list, then carries the old
        /// column widths and rects over to the new selection. Orders hold one-based column numbers,
        /// each being a label's position in listTableColLabel plus one. Widths are rebuilt as
        /// cumulative right edges and finally scaled so that the last edge equals the region width.
        /// </summary>
        private void MakeFieldOrdder()
        {
            try
            {
                int index = -1;
                List<int> oldFieldOrder = new List<int>();
                oldFieldOrder.AddRange(m_itiLink.m_listFieldOrder);
                List<int> oldSelectOrder = new List<int>();
                // Snapshot of the previous selection; the width carry-over below maps each newly
                // selected column to a slot in it.
                oldSelectOrder.AddRange(m_itiLink.m_listSelectOrder);
                m_itiLink.m_listFieldOrder.Clear();
                m_itiLink.m_listSelectOrder.Clear();
                SheetView sheet = m_itiLink.m_pDocument.m_itiTable.m_sheet;
                int k;
                for (k = 0; k < checkedListTableField.Items.Count; k++)
                {
                    // Items are matched by label text, so the checked list's item order becomes
                    // the field order, and its checked items form the selection in that same
                    // order.
                    index = listTableColLabel.IndexOf((string) checkedListTableField.Items[k]) + 1;
                    if (index >= 0)
                    {
                        m_itiLink.m_listFieldOrder.Add(index);
                        if (checkedListTableField.GetItemChecked(k))
                        {
                            m_itiLink.m_listSelectOrder.Add(index);
                        }
                    }
                }
                // bIsExpand records whether more columns are selected now than before.
                this.bIsExpand = m_itiLink.m_listSelectOrder.Count > oldSelectOrder.Count;
                List<float> oldEdges = new List<float>();
                // Copy of the old cumulative edges; it is read and adjusted as widths are handed
                // out below.
                oldEdges.AddRange(m_itiLink.m_listWidth);
                List<ItiRect> oldRects = new List<ItiRect>();
                // Keeps the rects in slots 0 through the previous selection count minus one before
                // RegulateItiRectCount runs and those slots are reassigned below.
                for (k = 0; k < oldSelectOrder.Count; k++)
                {
                    oldRects.Add(m_itiLink.m_listLinkRect[k]);
                }
                m_itiLink.m_listWidth.Clear();
                int slot = -1;
                float edge = 0f;
                m_itiLink.RegulateItiRectCount();

                for (k = 0; k < m_itiLink.m_listSelectOrder.Count; k++)
                {
                    // A column that was selected before reuses its old slot. A new column takes
                    // the slot after the last one used, capped at the last old slot, and splits
                    // that slot's width.
                    int oldSlot = oldSelectOrder.IndexOf(m_itiLink.m_listSelectOrder[k]);
                    if (oldSelectOrder.Count == 0)
                    {
                        // With no previous selection, every column starts with an equal share.
                        edge += m_itiLink.Region.Width;
                        m_itiLink.m_listWidth.Add(edge);
                        continue;
                    }
                    if (oldSlot < 0)
                    {
                        slot++;
                        if (slot >= oldSelectOrder.Count)
                        {
                            slot = oldSelectOrder.Count - 1;
                        }
                    }
                    else
                    {
                        slot = oldSlot;
                    }

                    // 列幅をいくつにするかの処理
                    float slotWidth = oldEdges[slot] - ((slot != 0) ? oldEdges[slot - 1] : 0f);
                    // slotWidth is the width of the old slot, the difference between its edge and the
                    // previous edge. When this old column survives but its left neighbour was
                    // dropped, it also takes the neighbour's width. Example: old selection 1, 2, 3
                    // with edges 100, 250, 300 and new selection 1, 3; column 3 gets slot 2, and
                    // since column 2 is gone its width becomes 300 minus 100, which is 200.
                    if (((slot > 0) && (m_itiLink.m_listSelectOrder.IndexOf(oldSelectOrder[slot]) >= 0)) && (m_itiLink.m_listSelectOrder.IndexOf(oldSelectOrder[slot - 1]) < 0))
                    {
                        slotWidth = oldEdges[slot] - ((slot >= 2) ? oldEdges[slot - 2] : 0f);
                    }
                    // Same column as the old slot, so its width and rect are kept as they were.
                    if (oldSelectOrder[slot] == m_itiLink.m_listSelectOrder[k])
                    {
                        m_itiLink.m_listWidth.Add(slotWidth);
                        m_itiLink.m_listLinkRect[k] = oldRects[slot];
                    }
                    else
                    {
                        // An added column gets half of the slot's width and a fresh rect with
                        // Index -1, zero values shown, printing on, and the first old rect's
                        // transparency. The other half goes onto the edge before the slot in
                        // oldEdges, so the slot reads narrower for any later column that uses it.
                        m_itiLink.m_listWidth.Add(slotWidth / 2f);
                        m_itiLink.m_listLinkRect[k] = new ItiRect(m_itiLink.m_pDocument);
                        m_itiLink.m_listLinkRect[k].Index = -1;
                        if (oldRects.Count > 0)
                        {
                            m_itiLink.m_listLinkRect[k].m_nTransparent = oldRects[0].m_nTransparent;
                        }
                        m_itiLink.m_listLinkRect[k].m_bHideZero = false;
                        m_itiLink.m_listLinkRect[k].IsPrinted = true;
                        if (slot > 0)
                        {
                            int leftSlot = slot - 1;
                            oldEdges[leftSlot] += slotWidth / 2f;
                        }
                        else
                        {
                           oldEdges[slot] = slotWidth;
                        }
                    }
                    // Turns each width into a cumulative right edge; edge ends as the total of all
                    // widths.
                    edge += m_itiLink.m_listWidth[k];
                    m_itiLink.m_listWidth[k] = edge;
                }
                for (k = 0; k < m_itiLink.m_listSelectOrder.Count; k++)
                {
                    // Scales every edge to the region width and rounds it to a whole number.
                    // Example: edges 100 and 300 with a region width of 600 become 200 and 600.
                    m_itiLink.m_listWidth[k] = Convert.ToInt32(m_itiLink.m_listWidth[k] * m_itiLink.Region.Width / edge);
                }
            }
            catch (Exception exception)
            {
                // Failures are only logged; whatever was rebuilt before the exception stays in
                // place.
                ItiApp.WriteEVNETECLogFile(exception.ToString());
            }
        }

        /// <summary>
        /// Resizes the link's region to fit its cells. With false, column widths come from the
        /// sheet's preferred column widths. With true, every row and column gets the uniform height
        /// and width from the numeric controls. Both paths write cumulative edges, and the region
        /// keeps its origin but takes the last column edge and the last row edge as its size.
        /// </summary>
        private void MakeRegionFitwithCellSize(bool isSetCellSize)
        {
            SheetView sheet;
            if (!isSetCellSize)
            {
                sheet = m_itiLink.m_pDocument.m_itiTable.m_sheet;
                float num = 0f;
                for (int j = 0; j < m_itiLink.m_listSelectOrder.Count; j++)
                {
                     // Each edge is the previous edge plus the rounded preferred width of the
                     // sheet column that the selection entry numbers.
                     m_itiLink.m_listWidth[j] = num + Convert.ToInt32(sheet.GetPreferredColumnWidth(m_itiLink.m_listSelectOrder[j], false, false));
                     num = m_itiLink.m_listWidth[j];
                }
            }
            else
            {
                for (int i = 0; i < m_itiLink.m_nNumRows; i++)
                {
                    // Uniform edges: with a height of 20 and three rows, the edges are 20, 40 and
                    // 60.
                    m_itiLink.m_listHeight[i] = Convert.ToInt32((i + 1) * numericHeight.Value);
                }
                for (int j = 0; j < m_itiLink.m_listSelectOrder.Count; j++)
                {
                    m_itiLink.m_listWidth[j] = Convert.ToInt32((j + 1) * numericWidth.Value);
                }
            }
            // Reads the last entries, so at least one width and one row must exist.
            float x = m_itiLink.m_listWidth[m_itiLink.m_listWidth.Count - 1];
            float height = m_itiLink.m_listHeight[m_itiLink.m_nNumRows - 1];
            // m_bCellSizeFit is cleared before the region is replaced.
            m_itiLink.m_bCellSizeFit = false;
            m_itiLink.Region = new RectangleF(m_itiLink.Region.X, m_itiLink.Region.Y, x, height);
        }

        /// <summary>
        /// Refills the two column pickers on the later tabs with an entry for all columns, followed
        /// by the labels of the selected columns in selection order. It then restores each picker's
        /// previous selection.
        /// </summary>
        private void MakeColumnFieldCombobox()
        {
            try
            {
                int selected = comboColumn.SelectedIndex;
                comboColumn.Items.Clear();
                comboColumn.Items.Add("全体");
                for (int i = 0; i < m_itiLink.m_listSelectOrder.Count; i++)
                {
                    // Selection entries are one-based, hence the minus one when reading the label
                    // list.
                    comboColumn.Items.Add(listTableColLabel[m_itiLink.m_listSelectOrder[i] - 1]);
                }

                // IsLoading is raised while the index is set, so comboColumn_SelectedIndexChanged
                // does not reload column info. The flag is then put back to its earlier value
                // rather than cleared, which keeps any outer caller's setting.
                bool wasLoading = IsLoading;
                IsLoading = true;
                // An old index past the new end selects the last entry, and -1 selects entry 0.
                // Example: index 4 with only three items left selects 2.
                comboColumn.SelectedIndex = comboColumn.Items.Count <= selected ? comboColumn.Items.Count - 1 : Math.Max(0, selected);
                IsLoading = wasLoading;

                // comboColTable3 scopes the number-point and rounding edits, while comboColumn
                // scopes width, spacing, margin and font edits.
                selected = comboColTable3.SelectedIndex;
                comboColTable3.Items.Clear();
                comboColTable3.Items.Add("全体");
                for (int i = 0; i < m_itiLink.m_listSelectOrder.Count; i++)
                {
                    comboColTable3.Items.Add(listTableColLabel[m_itiLink.m_listSelectOrder[i] - 1]);
                }
                wasLoading = IsLoading;
                IsLoading = true;
                comboColTable3.SelectedIndex = comboColTable3.Items.Count <= selected ? comboColTable3.Items.Count - 1 : Math.Max(0, selected);
                IsLoading = wasLoading;
            }
            catch (Exception exception)
            {
                ItiApp.WriteEVNETECLogFile(exception.ToString());
            }
        }

        /// <summary>
        /// Unchecks every field except the first, so at least one column always stays selected, and
        /// then applies the result once.
        /// </summary>
        private void buttonDeSelectAll_Click(object sender, EventArgs ea)
        {
            // IsLoading is held over the whole batch so handlers gated on it stay idle, leaving a
            // single Apply at the end.
            IsLoading = true;
            checkedListTableField.SetItemChecked(0, true);
            for (int i = 1; i < checkedListTableField.Items.Count; i++)
            {
                checkedListTableField.SetItemChecked(i, false);
            }
            IsLoading = false;
            UpdateControls();
            // NotRefreshProperty is set only around Apply and is cleared right after it.
            ItiApp.MainFrame.NotRefreshProperty = true;
            Apply();
            ItiApp.MainFrame.NotRefreshProperty = false;
        }

        /// <summary>
        /// Checks every field and applies the result once.
        /// </summary>
        private void buttonSelectAll_Click(object sender, EventArgs ea)
        {
            IsLoading = true;
            for (int i = 0; i < checkedListTableField.Items.Count; i++)
            {
                checkedListTableField.SetItemChecked(i, true);
            }
            IsLoading = false;
            UpdateControls();
            ItiApp.MainFrame.NotRefreshProperty = true;
            Apply();
            ItiApp.MainFrame.NotRefreshProperty = false;
        }

        /// <summary>
        /// Inverts the check of every field; unlike buttonDeSelectAll_Click, this can leave no
        /// field checked.
        /// </summary>
        private void buttonSelectReversal_Click(object sender, EventArgs ea)
        {
            IsLoading = true;
            for (int i = 0; i < checkedListTableField.Items.Count; i++)
            {
                checkedListTableField.SetItemChecked(i, !checkedListTableField.GetItemChecked(i));
            }
            IsLoading = false;
            UpdateControls();
            ItiApp.MainFrame.NotRefreshProperty = true;
            Apply();
            ItiApp.MainFrame.NotRefreshProperty = false;
        }

        /// <summary>
        /// Moves the highlighted field one place up in the order and applies the result.
        /// </summary>
        private void buttonForward_Click(object sender, EventArgs ea)
        {
            try
            {
                int selectedIndex = checkedListTableField.SelectedIndex;
                // Index -1 means nothing is highlighted, and index 0 is already at the top; both
                // leave the list untouched.
                if (selectedIndex < 1)
                {
                    return;
                }
                IsLoading = true;
                object item = checkedListTableField.Items[selectedIndex];
                // The check state is read before the move, because an item inserted into a
                // CheckedListBox comes back unchecked.
                bool itemChecked = checkedListTableField.GetItemChecked(selectedIndex);
                checkedListTableField.Items.Remove(item);
                checkedListTableField.Items.Insert(selectedIndex - 1, item);
                checkedListTableField.SelectedIndex = selectedIndex - 1;
                checkedListTableField.SetItemChecked(selectedIndex - 1, itemChecked);
                IsLoading = false;
                ItiApp.MainFrame.NotRefreshProperty = true;
                Apply();
                ItiApp.MainFrame.NotRefreshProperty = false;
            }
            catch (Exception exception)
            {
                ItiApp.WriteEVNETECLogFile(exception.ToString());
            }
        }

        /// <summary>
        /// Moves the highlighted field one place down in the order and applies the result.
        /// </summary>
        private void buttonBackward_Click(object sender, EventArgs ea)
        {
            try
            {
                int selectedIndex = checkedListTableField.SelectedIndex;
                // Needs a highlighted item that is not the last one; with fewer than two items
                // there is nothing to swap.
                if (selectedIndex >= 0 && checkedListTableField.Items.Count >= 2 && selectedIndex <= checkedListTableField.Items.Count - 2)
                {
                    IsLoading = true;
                    object item = checkedListTableField.Items[selectedIndex];
                    bool itemChecked = checkedListTableField.GetItemChecked(selectedIndex);
                    checkedListTableField.Items.Remove(item);
                    checkedListTableField.Items.Insert(selectedIndex + 1, item);
                    checkedListTableField.SelectedIndex = selectedIndex + 1;
                    checkedListTableField.SetItemChecked(selectedIndex + 1, itemChecked);
                    IsLoading = false;
                    ItiApp.MainFrame.NotRefreshProperty = true;
                    Apply();
                    ItiApp.MainFrame.NotRefreshProperty = false;
                }
            }
            catch (Exception exception)
            {
                ItiApp.WriteEVNETECLogFile(exception.ToString());
            }
        }

        /// <summary>
        /// Switching to any tab but the first refreshes the orders and the column pickers, so the
        /// later tabs reflect edits made on the field list.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs ea)
        {
            try
            {
                if (tabControl.SelectedIndex != 0)
                {
                    int selectedColumn;
                    int selectedColTable3;
                    int selectedNow;
                    // bLoadingPage2 silences the value-changed handlers while the pickers are
                    // rebuilt and reselected.
                    bLoadingPage2 = true;
                    selectedColumn = comboColumn.SelectedIndex;
                    MakeFieldOrdder();
                    MakeColumnFieldCombobox();
                    // A highlighted field that is checked is preselected in the picker; an
                    // unchecked field has no entry there.
                    if (checkedListTableField.SelectedIndex >= 0 && checkedListTableField.GetItemChecked(checkedListTableField.SelectedIndex))
                    {
                        comboColumn.SelectedItem = checkedListTableField.SelectedItem;
                    }

                    selectedNow = comboColumn.SelectedIndex;
                    if (selectedNow < 0)
                    {
                        IsLoading = true;
                        // With no selection, falls back to the saved index, clamped to 0 through
                        // the field count minus one.
                        comboColumn.SelectedIndex = Math.Min(m_itiLink.m_listFieldOrder.Count - 1, Math.Max(0, selectedColumn));
                        UpdateControls();
                        IsLoading = false;
                    }

                    selectedColTable3 = comboColTable3.SelectedIndex;
                    if (checkedListTableField.SelectedIndex >= 0 && checkedListTableField.GetItemChecked(checkedListTableField.SelectedIndex))
                    {
                        comboColTable3.SelectedItem = checkedListTableField.SelectedItem;
                    }

                    selectedNow = comboColTable3.SelectedIndex;
                    if (selectedNow < 0)
                    {
                        IsLoading = true;
                        comboColTable3.SelectedIndex = Math.Min(m_itiLink.m_listFieldOrder.Count - 1, Math.Max(0, selectedColTable3));
                        UpdateControls();
                        IsLoading = false;
                    }
                }
            }
            catch (Exception exception)
            {
                ItiApp.WriteEVNETECLogFile(exception.ToString());
            }
            finally
            {
                // Both flags are cleared on every exit, so IsLoading ends false even if it was set
                // on entry.
                bLoadingPage2 = false;
                IsLoading = false;
            }
        }

        /// <summary>
        /// Saves the width, height and font name texts on focus so they can be restored if left
        /// blank.
        /// </summary>
        private void numericWidth_GotFocus(object sender, EventArgs e)
        {
            strCellWidth = numericWidth.Text;
            strCellHeight = numericHeight.Text;
            strFontName = comboBoxFontName.Text;
        }

        /// <summary>
        /// Puts back any of the three texts that was left empty, using its value at focus time.
        /// </summary>
        private void numericWidth_LostFocus(object sender, EventArgs e)
        {
            if ((numericWidth.Text == "") && (strCellWidth != ""))
            {
                numericWidth.Text = strCellWidth;
            }
            if ((numericHeight.Text == "") && (strCellHeight != ""))
            {
                numericHeight.Text = strCellHeight;
            }
            if ((comboBoxFontName.Text == "") && (strFontName != ""))
            {
                comboBoxFontName.Text = strFontName;
            }
        }
                        
        /// <summary>
        /// Return reapplies the width even when the value did not change, since ValueChanged would
        /// not fire in that case.
        /// </summary>
        private void numericWidth_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                numericWidth_ValueChanged(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Writes the width to every column when the picker shows entry 0, or to the picked column
        /// only. Because edges are cumulative, a column's edge is its left neighbour's edge plus
        /// the width. Later edges are left as they are, so the next column absorbs the difference.
        /// Example: edges 100, 250, 300 and a width of 100 for the second column give 100, 200,
        /// 300, making the third column 100 wide.
        /// </summary>
        private void numericWidth_ValueChanged(object sender, EventArgs ea)
        {
            if (!bLoadingPage2)
            {
                try
                {
                    int index = comboColumn.SelectedIndex - 1;
                    // Rounds the control value to a whole number; that rounded value is also
                    // written back to the text below.
                    int width = Convert.ToInt32(numericWidth.Value);
                    if (index < 0)
                    {
                        for (int i = 0; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            m_itiLink.m_listWidth[i] = (i == 0) ? width : (m_itiLink.m_listWidth[i - 1] + width);
                        }
                    }
                    else
                    {
                        m_itiLink.m_listWidth[index] = (index == 0) ? width : (m_itiLink.m_listWidth[index - 1] + width);
                    }
                    m_itiLink.UpdateCellRegion();
                    numericWidth.Text = Convert.ToString(width);
                    ItiApp.MainFrame.Workspace.Invalidate();
                    UpdateControls();
                    ItiApp.MainFrame.Document.IsModified = true;
                    ItiApp.MainFrame.UpdateToolStrip();
                }
                catch (Exception exception)
                {
                    ItiApp.WriteEVNETECLogFile(exception.ToString());
                }
            }
        }

        private void numericHeight_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                numericHeight_ValueChanged(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Gives every row the same height as cumulative edges, then recomputes the cell regions
        /// and redraws.
        /// </summary>
        private void numericHeight_ValueChanged(object sender, EventArgs ea)
        {
            if (!bLoadingPage2)
            {
                try
                {
                    int num = Convert.ToInt32(numericHeight.Value);
                    for (int i = 0; i < m_itiLink.m_nNumRows; i++)
                    {
                        m_itiLink.m_listHeight[i] = (i == 0) ? num : (m_itiLink.m_listHeight[i - 1] + num);
                    }
                    m_itiLink.UpdateCellRegion();
                    numericHeight.Text = Convert.ToString(num);
                    ItiApp.MainFrame.Workspace.Invalidate();
                    UpdateControls();
                    ItiApp.MainFrame.Document.IsModified = true;
                    ItiApp.MainFrame.UpdateToolStrip();
                }
                catch (ArgumentOutOfRangeException exception)
                {
                    ItiApp.WriteEVNETECLogFile(exception.ToString());
                }
                catch (Exception exception2)
                {
                    ItiApp.WriteEVNETECLogFile(exception2.ToString());
                }
            }
        }

        /// <summary>
        /// Sets the line spacing inside cells. Entry 0 applies it to all rects; otherwise it
        /// applies to the picked column in every row. Only the union of the changed rects' clip
        /// regions is redrawn.
        /// </summary>
        private void numericLineSpaceACell_ValueChanged(object sender, EventArgs ea)
        {
            if (!bLoadingPage2)
            {
                try
                {
                    int index = comboColumn.SelectedIndex - 1;
                    ItiRect rect;
                    int columnCount = m_itiLink.m_listSelectOrder.Count;
                    int lineSpace = Convert.ToInt32(numericLineSpaceACell.Value);
                    System.Drawing.Region region = new System.Drawing.Region();
                    if (index < 0)
                    {
                        for (int i = 0; i < m_itiLink.m_listLinkRect.Count; i++)
                        {
                            rect = m_itiLink.m_listLinkRect[i];
                            rect.LineSpace = lineSpace;
                            System.Drawing.Region clip = rect.ClipRegion();
                            region.Union(clip);
                            clip.Dispose();
                        }
                    }
                    else
                    {
                        for (int j = 0; j < m_itiLink.m_nNumRows; j++)
                        {
                            // Row-major lookup: for row j, the picked column sits at j times the
                            // selected count plus the index.
                            rect = m_itiLink.m_listLinkRect[(j * columnCount) + index];
                            rect.LineSpace = lineSpace;
                            System.Drawing.Region clip = rect.ClipRegion();
                            region.Union(clip);
                            clip.Dispose();
                        }
                    }
                    UpdateControls();
                    ItiApp.MainFrame.Workspace.Invalidate(region);
                    region.Dispose();
                    ItiApp.MainFrame.Document.IsModified = true;
                    ItiApp.MainFrame.UpdateToolStrip();
                }
                catch (Exception exception)
                {
                    ItiApp.WriteEVNETECLogFile(exception.ToString());
                }
            }
        }

        /// <summary>
        /// Sets the vertical gap used for the texture lines, rejecting any value above half a row's
        /// height minus 3. Example: a region height of 300 with 10 rows allows up to 12; entering
        /// 13 restores the stored m_nTextureVerticDistance.
        /// </summary>
        private void numericLineSpace_ValueChanged(object sender, EventArgs ea)
        {
            if (!bLoadingPage2)
            {
                if ((m_itiLink.Region.Height / m_itiLink.m_nNumRows) / 2f - 3f < Convert.ToInt32(numericLineSpace.Value))
                {
                    try
                    {
                        // The flag stops this handler from acting again when the control is reset
                        // below.
                        bLoadingPage2 = true;
                        numericLineSpace.Value = m_itiLink.m_nTextureVerticDistance;
                        bLoadingPage2 = false;
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message);
                        bLoadingPage2 = false;
                    }
                }
                else
                {
                    try
                    {
                        m_itiLink.m_nTextureVerticDistance = Convert.ToInt32(numericLineSpace.Value);
                    }
                    catch (Exception exception2)
                    {
                        MessageBox.Show(exception2.Message);
                        return;
                    }
                    m_itiLink.UpdateCellRegion();
                    m_itiLink.Invalidate();
                    ItiApp.MainFrame.Document.IsModified = true;
                    ItiApp.MainFrame.UpdateToolStrip();
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Sets the horizontal gap. The limit is checked against the first selected-count rects:
        /// each rect's width halved, minus 3. Example: a rect 40 wide allows up to 17.
        /// </summary>
        private void numericCharDistance_ValueChanged(object sender, EventArgs ea)
        {
            if (!bLoadingPage2)
            {
                for (int i = 0; i < m_itiLink.m_listSelectOrder.Count; i++)
                {
                    if ((m_itiLink.m_listLinkRect[i].Region.Width / 2f) - 3f < Convert.ToInt32(numericCharDistance.Value))
                    {
                        try
                        {
                            bLoadingPage2 = true;
                            numericCharDistance.Value = m_itiLink.m_nTextureHorizoDistance;
                            bLoadingPage2 = false;
                        }
                        catch (Exception exception)
                        {
                            MessageBox.Show(exception.Message);
                            bLoadingPage2 = false;
                        }
                        // A single rect that is too narrow rejects the value and ends the handler.
                        return;
                    }
                }
                try
                {
                    m_itiLink.m_nTextureHorizoDistance = Convert.ToInt32(numericCharDistance.Value);
                }
                catch (Exception exception2)
                {
                    MessageBox.Show(exception2.Message);
                    return;
                }
                m_itiLink.UpdateCellRegion();
                m_itiLink.Invalidate();
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
                UpdateControls();
            }
        }

        /// <summary>
        /// Uses the same column scoping and targeted redraw as the cell line-spacing handler, but
        /// writes CharDistance.
        /// </summary>
        private void numericDistanceALetter_ValueChanged(object sender, EventArgs ea)
        {
            if (!bLoadingPage2)
            {
                try
                {
                    int index = comboColumn.SelectedIndex - 1;
                    ItiRect rect;
                    int columnCount = m_itiLink.m_listSelectOrder.Count;
                    int charDistance = Convert.ToInt32(numericDistanceALetter.Value);
                    System.Drawing.Region region = new System.Drawing.Region();
                    if (index < 0)
                    {
                        for (int i = 0; i < m_itiLink.m_listLinkRect.Count; i++)
                        {
                            rect = m_itiLink.m_listLinkRect[i];
                            rect.CharDistance = charDistance;
                            System.Drawing.Region clip = rect.ClipRegion();
                            region.Union(clip);
                            clip.Dispose();
                        }
                    }
                    else
                    {
                        for (int j = 0; j < m_itiLink.m_nNumRows; j++)
                        {
                            rect = m_itiLink.m_listLinkRect[(j * columnCount) + index];
                            rect.CharDistance = charDistance;
                            System.Drawing.Region clip = rect.ClipRegion();
                            region.Union(clip);
                            clip.Dispose();
                        }
                    }
                    UpdateControls();
                    ItiApp.MainFrame.Workspace.Invalidate(region);
                    region.Dispose();
                    ItiApp.MainFrame.Document.IsModified = true;
                    ItiApp.MainFrame.UpdateToolStrip();
                }
                catch (Exception exception)
                {
                    ItiApp.WriteEVNETECLogFile(exception.ToString());
                }
            }
        }        

        /// <summary>
        /// Sets the texture line weight and redraws the whole link; it is gated on IsLoading only.
        /// </summary>
        private void numericEdgeSize_ValueChanged(object sender, EventArgs ea)
        {
            if (!IsLoading)
            {
                m_itiLink.m_nWeightTextureLine = Convert.ToInt32(numericEdgeSize.Value);
                m_itiLink.Invalidate();
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
                UpdateControls();
            }
        }

        /// <summary>
        /// Changes the rows per page. All row heights are reset to equal shares of the region
        /// height as cumulative edges, and the link then adjusts its rects and cell regions. When
        /// rows were removed, the formula sheet cells for those rows are cleared. Example: a height
        /// of 300 with 4 rows gives edges 75, 150, 225 and 300.
        /// </summary>
        private void numericRowNumPerPage_ValueChanged(object sender, EventArgs e)
        {
            if (!IsLoading)
            {
                // The old count is kept to find the rows that fell off.
                int num = m_itiLink.m_nNumRows;
                m_itiLink.m_nNumRows = Convert.ToInt32((decimal) numericRowNumPerPage.Value);
                float rowHeight = m_itiLink.Region.Height / m_itiLink.m_nNumRows;
                m_itiLink.m_listHeight.Clear();
                for (int i = 0; i < m_itiLink.m_nNumRows; i++)
                {
                    m_itiLink.m_listHeight.Add(((i + 1) * rowHeight));
                }
                m_itiLink.RegulateItiRectCount();
                m_itiLink.UpdateCellRegion();
                // BeginRow is assigned through its own setter with its current value.
                m_itiLink.BeginRow = m_itiLink.BeginRow;
                m_itiLink.Invalidate();
                if (num > m_itiLink.m_nNumRows)
                {
                    SheetView sheet;
                    // The formula sheet comes from the main frame in interactive runs and from
                    // ItiApp when processing a command line.
                    if (!ItiApp.IsProcessCommandLine)
                    {
                        sheet = ItiApp.MainFrame.fpSheetForFormula;
                    }
                    else
                    {
                        sheet = ItiApp.fpSheetForFormula;
                    }
                    // Covers rows from the new count up to the old count, zero-based, for each
                    // selected column (its one-based number minus one). Each cell's formula is
                    // cleared and its value set to "0". Example: cutting 10 rows to 8 clears rows
                    // 8 and 9.
                    for (int j = m_itiLink.m_nNumRows; j < num; j++)
                    {
                        for (int k = 0; k < m_itiLink.m_listSelectOrder.Count; k++)
                        {
                            // Each cell is tried on its own, so a failure is logged without
                            // stopping the rest.
                            try
                            {
                                sheet.SetFormula(j, m_itiLink.m_listSelectOrder[k] - 1, "");
                                sheet.SetValue(j, m_itiLink.m_listSelectOrder[k] - 1, "0");
                            }
                            catch (Exception exception)
                            {
                                ItiApp.WriteEVNETECLogFile(exception.ToString());
                            }
                        }
                    }
                }
                UpdateControls();
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
        }

        /// <summary>
        /// Return in a blank box puts the current Value back into the text.
        /// </summary>
        private void numericRowNumPerPage_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) && (((Control) sender).Text == ""))
            {
                ((Control) sender).Text = Convert.ToString(((NumericUpDown) sender).Value);
            }
        }

        /// <summary>
        /// Shared restore for blank text when a box loses focus; it handles both NumericUpDown and
        /// NumericUpDownEx senders.
        /// </summary>
        private void numericRowNumPerPage_LostFocus(object sender, EventArgs e)
        {
            if (((Control) sender).Text == "")
            {
                if (sender is NumericUpDown)
                {
                    ((Control) sender).Text = Convert.ToString((sender as NumericUpDown).Value);
                }
                else if (sender is NumericUpDownEx)
                {
                    ((Control) sender).Text = Convert.ToString((sender as NumericUpDownEx).Value);
                }
            }
        }

        /// <summary>
        /// Applies one transparency to every rect, mirrors it on the track bar, and stores it as
        /// the default in ItiRegistry.AutoValue.
        /// </summary>
        private void num_clarity_ValueChanged(object sender, EventArgs e)
        {
            if (!IsLoading && !bLoadingPage2)
            {
                foreach (ItiRect rect in m_itiLink.m_listLinkRect)
                {
                    rect.m_nTransparent = Convert.ToInt16(num_clarity.Value);
                }
                // IsLoading guards the track bar update so handlers gated on it do not write back.
                IsLoading = true;
                track_clarity.Value = (int) num_clarity.Value;
                IsLoading = false;
                ItiRegistry.AutoValue.DecimalTransparent = Convert.ToInt16(num_clarity.Value);
                m_itiLink.Invalidate();
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
        }

        /// <summary>
        /// Shared by the four margin boxes, with the sender choosing which side changes. With entry
        /// 0, the first rect's margin is the base, it is applied to every rect, and the whole
        /// region is redrawn. For a picked column, the base is that column's rect in the first
        /// slots; it is set in every row, and only those rects are redrawn.
        /// </summary>
        private void numLeft_ValueChanged(object sender, EventArgs e)
        {
            if (!bLoadingPage2)
            {
                Padding margin;
                System.Drawing.Region region = new System.Drawing.Region();
                int column = comboColumn.SelectedIndex;
                if (column == 0)
                {
                    margin = m_itiLink.m_listLinkRect[0].GetMargin();
                    if (sender == numLeft)
                    {
                        margin.Left = Convert.ToInt32((decimal) numLeft.Value);
                    }
                    if (sender == numRight)
                    {
                        margin.Right = Convert.ToInt32((decimal) numRight.Value);
                    }
                    if (sender == numTop)
                    {
                        margin.Top = Convert.ToInt32((decimal) numTop.Value);
                    }
                    else
                    {
                        margin.Bottom = Convert.ToInt32((decimal) numBottom.Value);
                    }
                    foreach (ItiRect rect in m_itiLink.m_listLinkRect)
                    {
                        rect.SetMargin(margin);
                    }
                    region.Union(m_itiLink.Region);
                }
                else
                {
                    margin = m_itiLink.m_listLinkRect[column - 1].GetMargin();
                    if (sender == numLeft)
                    {
                        margin.Left = Convert.ToInt32((decimal) numLeft.Value);
                    }
                    if (sender == numRight)
                    {
                        margin.Right = Convert.ToInt32((decimal) numRight.Value);
                    }
                    if (sender == numTop)
                    {
                        margin.Top = Convert.ToInt32((decimal) numTop.Value);
                    }
                    else
                    {
                        margin.Bottom = Convert.ToInt32((decimal) numBottom.Value);
                    }
                    for (int i = 0; i < m_itiLink.m_nNumRows; i++)
                    {
                        ItiRect cell = m_itiLink.m_listLinkRect[(i * m_itiLink.m_listSelectOrder.Count) + (column - 1)];
                        cell.SetMargin(margin);
                        region.Union(cell.Region);
                    }
                }
                ItiApp.MainFrame.Workspace.Invalidate(region);
                region.Dispose();
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
        }

        /// <summary>
        /// Sets the font name from the combo text, either for all rects or for the picked column in
        /// every row, then redraws the link.
        /// </summary>
        private void comboBoxFontName_SelectedIndexChanged(object sender, EventArgs ea)
        {
            if (!bLoadingPage2)
            {
                try
                {
                    int index = comboColumn.SelectedIndex - 1;
                    ItiRect rect;
                    if (index < 0)
                    {
                        for (int i = 0; i < m_itiLink.m_listLinkRect.Count; i++)
                        {
                            rect = m_itiLink.m_listLinkRect[i];
                            rect.fontName = comboBoxFontName.Text;
                        }
                    }
                    else
                    {
                        for (int j = 0; j < m_itiLink.m_nNumRows; j++)
                        {
                            rect = m_itiLink.m_listLinkRect[(j * m_itiLink.m_listSelectOrder.Count) + index];
                            rect.fontName = comboBoxFontName.Text;
                        }
                    }
                    UpdateControls();
                    ItiApp.MainFrame.Document.IsModified = true;
                    ItiApp.MainFrame.UpdateToolStrip();
                    m_itiLink.Invalidate();
                }
                catch (Exception exception)
                {
                    ItiApp.WriteEVNETECLogFile(exception.ToString());
                }
            }
        }

        /// <summary>
        /// Scoped by comboColTable3. The combo index is cast straight to ItiNumPoint, so the item
        /// order must follow that enum. MakeFormatNumber is called on each changed rect so its
        /// number format follows the new setting.
        /// </summary>
        private void comboNumPoint_SelectedIndexChanged(object sender, EventArgs ea)
        {
            try
            {
                if (!bLoadingPage2)
                {
                    int index = comboColTable3.SelectedIndex - 1;
                    ItiRect rect;
                    ItiNumPoint point = (ItiNumPoint) comboNumPoint.SelectedIndex;
                    if (index < 0)
                    {
                        for (int i = 0; i < m_itiLink.m_listLinkRect.Count; i++)
                        {
                            rect = m_itiLink.m_listLinkRect[i];
                            rect.m_enumNumPoint = point;
                            rect.MakeFormatNumber();
                        }
                    }
                    else
                    {
                        for (int j = 0; j < m_itiLink.m_nNumRows; j++)
                        {
                            rect = m_itiLink.m_listLinkRect[(j * m_itiLink.m_listSelectOrder.Count) + index];
                            rect.m_enumNumPoint = point;
                            rect.MakeFormatNumber();
                        }
                    }
                    UpdateControls();
                    ItiApp.MainFrame.Document.IsModified = true;
                    ItiApp.MainFrame.UpdateToolStrip();
                }
            }
            catch (Exception exception)
            {
                ItiApp.WriteEVNETECLogFile(exception.ToString());
            }
        }

        /// <summary>
        /// Works like the number-point handler but sets ItiRoundMethod from the combo index, which
        /// must likewise follow the enum order, and then redraws the link.
        /// </summary>
        private void comboRound_SelectedIndexChanged(object sender, EventArgs ea)
        {
            try
            {
                if (!bLoadingPage2)
                {
                    int index = comboColTable3.SelectedIndex - 1;
                    ItiRect rect;
                    ItiRoundMethod method = (ItiRoundMethod) comboRound.SelectedIndex;
                    if (index < 0)
                    {
                        for (int i = 0; i < m_itiLink.m_listLinkRect.Count; i++)
                        {
                            rect = m_itiLink.m_listLinkRect[i];
                            rect.m_enumRound = method;
                            rect.MakeFormatNumber();
                        }
                    }
                    else
                    {
                        for (int j = 0; j < m_itiLink.m_nNumRows; j++)
                        {
                            rect = m_itiLink.m_listLinkRect[(j * m_itiLink.m_listSelectOrder.Count) + index];
                            rect.m_enumRound = method;
                            rect.MakeFormatNumber();
                        }
                    }
                    UpdateControls();
                    m_itiLink.Invalidate();
                    ItiApp.MainFrame.Document.IsModified = true;
                    ItiApp.MainFrame.UpdateToolStrip();
                }
            }
            catch (Exception exception)
            {
                ItiApp.WriteEVNETECLogFile(exception.ToString());
            }
        }

        /// <summary>
        /// Loads the picked column's settings into the controls, with the index clamped to the
        /// range -1 through the field count.
        /// </summary>
        private void comboColumn_SelectedIndexChanged(object sender, EventArgs ea)
        {
            if (!IsLoading)
            {
                try
                {
                    // IsLoading is held during the load so handlers gated on it ignore the values
                    // being written; finally clears it on every exit.
                    IsLoading = true;
                    LoadTableLinkColumnInfo(Math.Min(m_itiLink.m_listFieldOrder.Count, Math.Max(-1, comboColumn.SelectedIndex)));
                    ItiApp.MainFrame.Document.IsModified = true;
                    ItiApp.MainFrame.UpdateToolStrip();
                    UpdateControls();
                }
                catch (Exception exception)
                {
                    ItiApp.WriteEVNETECLogFile(exception.ToString());
                }
                finally
                {
                    IsLoading = false;
                }
            }
        }
    }
}
