/*
 * Event handlers for the text-box property panel apply each control change either to the live text
 * editor or to every box in m_itiListRect. Most handlers follow one path. They return while
 * IsLoading is set, change only the editor when it is in EDITING state, and otherwise record an
 * undo step and set the property on each box. They then union the boxes' clip regions, invalidate
 * that area of the workspace, mark the document modified and refresh the tool strip. Many also
 * copy the new value into ItiRegistry.AutoValue, so later boxes start with it. Code raises
 * IsLoading around its own writes to controls so those writes do not re-enter the handlers, and
 * bIsUserMouseClick makes the field combo act only on selections the user commits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alrinex.Extension;
using Alrinex.MainClasses;
using Alrinex.Objects;
namespace Alrinex.PropSheet
{
    internal partial class ItiPrpRect : Form, InterfaceObjectProperty
    {
        private void checkBoxFontStrike_CheckedChanged(object sender, EventArgs e)
        {
            // IsLoading is set while the panel writes to its own controls, so a change made by
            // code is not applied to the boxes a second time.
            if (IsLoading) return;

            // There are three cases. With the editor open and holding text, only the selected text
            // changes. With the editor open but empty, the style is set for text still to be
            // typed. Otherwise every selected box changes.
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING && ItiApp.MainFrame.TextEditor.Text != "")
            {
                //Only edits the currently selected text
                ItiApp.MainFrame.TextEditor.SetSelectionFontStyle(FontStyle.Strikeout, checkBoxFontStrike.Checked);
                // After the selection changes, the box behind the editor gets the editor's first
                // size, style, name and color through UpdateUserText, so the box matches the
                // edited text.
                if (ItiApp.MainFrame.TextEditor.m_itiRect != null)
                {
                    ItiEditBox itiEditBox1 = ItiApp.MainFrame.TextEditor;
                    itiEditBox1.m_itiRect.UpdateUserText(itiEditBox1.GetFirstFontSize(), itiEditBox1.GetFirstFontStyle(), itiEditBox1.GetFirstFontName(), itiEditBox1.GetFirstFontColor());
                }
                ItiApp.MainFrame.TextEditor.Invalidate();
                // Returning here skips the AutoValue update at the end, so striking out part of
                // the text never changes the default style used for new boxes.
                return;
            }
            else
            {
                if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING && ItiApp.MainFrame.TextEditor.Text == "")
                {
                    ItiApp.MainFrame.TextEditor.SetFontStrikeStyle(checkBoxFontStrike.Checked);
                    // Focus goes back to the editor so the user can keep typing with the new
                    // style.
                    ItiApp.MainFrame.TextEditor.Focus();
                }
                else
                {
                    if (!ItiApp.IsPreviewObjectPanel)
                    {
                        // The document's object list is added to the undo history before any box
                        // changes; in the preview panel no undo step is recorded.
                        ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
                    }
                    Region invalidRegion = new Region();
                    foreach (ItiRect itiRect in this.m_itiListRect)
                    {
                        itiRect.SetFontStyle(FontStyle.Strikeout, checkBoxFontStrike.Checked);
                        // UpdateUserText is given the box's own first font values after the style
                        // change, so the box's stored text picks up the new style.
                        itiRect.UpdateUserText(itiRect.GetFirstFontSize(), itiRect.GetFirstFontStyle(), itiRect.GetFirstFontName(), itiRect.GetFirstFontColor());
                        // Each box adds its clip region, so one Invalidate call covers all the
                        // changed boxes.
                        invalidRegion.Union(itiRect.ClipRegion());
                    }
                    ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
                    ItiApp.MainFrame.Document.IsModified = true;
                    ItiApp.MainFrame.UpdateToolStrip();
                }
            }
            if (checkBoxFontStrike.Checked)
            {
                // Only the strikeout bit of the default style is set or cleared, so other bits
                // stay as they are: Bold|Strikeout becomes Bold when the box is unchecked.
                ItiRegistry.AutoValue.FontStyle |= FontStyle.Strikeout;
            }
            else
            {
                ItiRegistry.AutoValue.FontStyle &= ~FontStyle.Strikeout;
            }
        }
        private void checkBoxNoWrap_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;

            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                // In editing mode only the editor changes, and the return also leaves the undo
                // history, the boxes and the saved default untouched.
                ItiApp.MainFrame.TextEditor.NoWrap = checkBoxNoWrap.Checked;
                return;
            }
            if (!ItiApp.IsPreviewObjectPanel)
            {
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
            }
            Region invalidRegion = new Region();
            foreach (ItiRect itiRect in this.m_itiListRect)
            {
                itiRect.NoWrap = checkBoxNoWrap.Checked;
                invalidRegion.Union(itiRect.ClipRegion());
            }
            ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
            ItiRegistry.AutoValue.NoWrap = checkBoxNoWrap.Checked;
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        private void checkBoxNoBackground_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            // Unlike most handlers, this one invalidates no region and records no undo step; it
            // only sets the flag on each box and on the saved default.
            foreach (ItiRect itiRect in this.m_itiListRect)
            {
                itiRect.m_bNoBackInPrint = checkBoxNoBackground.Checked;
            }
            ItiRegistry.AutoValue.NoBackInPrint = checkBoxNoBackground.Checked;
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        private void checkBoxLinkTable_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            // An open editor is hidden before relinking, so the change goes to the boxes rather
            // than to text being edited.
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING) ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;

            if (!checkBoxLinkTable.Checked)
            {
                if (comboBoxField.Items.Count > 0)
                {
                    // bIsUserMouseClick is cleared so that resetting the field combo to its first
                    // item does not relink the boxes through comboBoxField_SelectedIndexChanged.
                    bIsUserMouseClick = false;
                    comboBoxField.SelectedIndex = 0;
                }
                Region invalidRegion = new Region();
                foreach (ItiRect itiRect in this.m_itiListRect)
                {
                    // A TableFieldIndex of -1 marks a box as not linked to any spreadsheet field.
                    itiRect.TableFieldIndex = -1;
                    invalidRegion.Union(itiRect.ClipRegion());
                }
                ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
            }
            else
            {
                // Linking turns the date format off in the panel. The checkbox write happens under
                // IsLoading, so checkBoxUseDateFormat_CheckedChanged does not run and this step
                // changes no DateTimeFormat on the boxes.
                IsLoading = true;

                checkBoxUseDateFormat.Checked = false;
                comboBoxUseDateFormat.Enabled = false;

                IsLoading = false;

                if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING) ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;

                Region invalidRegion2 = new Region();
                foreach (ItiRect itiRect2 in this.m_itiListRect)
                {
                    // The link takes the spreadsheet's active row; a negative index is clamped to
                    // 0, so the stored row is never negative.
                    itiRect2.TableRowIndex = ItiApp.MainFrame.GetSpread().ActiveSheet.ActiveRowIndex;
                    if (itiRect2.TableRowIndex < 0) itiRect2.TableRowIndex = 0;
                    // Field indexes on a box are one-based, with -1 meaning no link: combo item 0
                    // stores 1 and combo item 2 stores 3.
                    itiRect2.TableFieldIndex = this.comboBoxField.SelectedIndex + 1;

                    invalidRegion2.Union(itiRect2.ClipRegion());
                }
                ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion2);
            }
            // Both branches end by marking the document modified, refreshing the main frame's list
            // of text boxes and re-evaluating which panel controls are enabled.
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            ItiApp.MainFrame.RefreshObjectRectList();
            UpdateControls();
        }
        private void checkBoxUseDateFormat_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            // As with linking, an open editor is hidden so the format change goes to the boxes.
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING) ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;

            Region invalidRegion = new Region();
            if (!checkBoxUseDateFormat.Checked)
            {
                foreach (ItiRect itiRect in this.m_itiListRect)
                {
                    // An empty DateTimeFormat marks a box as having no date format.
                    itiRect.DateTimeFormat = "";
                    invalidRegion.Union(itiRect.ClipRegion());
                }
            }
            else
            {
                // With no format chosen, the combo is set to its first item instead. That
                // assignment is not under IsLoading, so it raises
                // comboBoxUseDateFormat_SelectedIndexChanged, which applies format 0 to the boxes.
                if (comboBoxUseDateFormat.SelectedIndex >= 0)
                {
                    foreach (ItiRect itiRect2 in this.m_itiListRect)
                    {
                        // The combo index picks an entry of ItiRect.ListDateTimeFormat, so the
                        // combo items must stay in the same order and count as that list.
                        itiRect2.DateTimeFormat = Objects.ItiRect.ListDateTimeFormat[comboBoxUseDateFormat.SelectedIndex];
                        invalidRegion.Union(itiRect2.ClipRegion());
                    }
                }
                else comboBoxUseDateFormat.SelectedIndex = 0;
            }
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            // RestoreProperties and UpdateControls run after every box has its new DateTimeFormat,
            // and the workspace is redrawn last.
            RestoreProperties();
            UpdateControls();
            ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
        }
        private void chk_print_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            Region invalidRegion = new Region();
            foreach (ItiRect itiRect in this.m_itiListRect)
            {
                // The printed flag is applied to each box, and each box's clip region is collected
                // for the redraw.
                itiRect.IsPrinted = chk_print.Checked;
                invalidRegion.Union(itiRect.ClipRegion());
            }
            ItiRegistry.AutoValue.IsPrinted = chk_print.Checked;
            // form_view_objects may be null, and then no object view is refreshed.
            if (ItiApp.MainFrame.form_view_objects != null) ItiApp.MainFrame.form_view_objects.Restore();
            ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        private void chk_fix_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            foreach (ItiRect itiRect in m_itiListRect)
            {
                // Each box's lock is set from the checkbox; the workspace is then invalidated as a
                // whole rather than by region, and ShowProperty runs last so the panel is rebuilt
                // for the new lock state.
                itiRect.SetLockRegion = chk_fix.Checked;
            }
            UpdateControls();
            if (ItiApp.MainFrame.form_view_objects != null) ItiApp.MainFrame.form_view_objects.Restore();
            ((Control)ItiApp.MainFrame.Workspace).Invalidate();
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            ItiApp.MainFrame.ShowProperty();
        }
        private void chk_Half_Fulll_Num_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            // The full/half radios are enabled for Checked and Indeterminate and disabled only for
            // Unchecked.
            rd_num_full.Enabled = rd_num_half.Enabled = (chk_Half_Fulll_Num.CheckState == CheckState.Unchecked ? false : true);
            // If rd_num_full was unchecked, this assignment raises rd_num_full_CheckedChanged.
            // When the radios are enabled, that handler calls makeNumToFullHalf with HALF_TO_FULL
            // before the call below runs.
            rd_num_full.Checked = true;
            // Only a fully Checked box requests HALF_TO_FULL; Indeterminate sends NO_CHECKED, the
            // same as Unchecked.
            makeNumToFullHalf(chk_Half_Fulll_Num.CheckState == CheckState.Checked ? CONVERT_HALF2FULL.HALF_TO_FULL : CONVERT_HALF2FULL.NO_CHECKED);
        }
        private void chk_trim_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            foreach (ItiRect itiRect in m_itiListRect)
            {
                // Only the Checked state turns trimming on; Indeterminate and Unchecked both store
                // false.
                itiRect.Trim = (chk_trim.CheckState == CheckState.Checked ? true : false);
            }
            ((Control)ItiApp.MainFrame.Workspace).Invalidate();
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        private void numericUpDownLineSpace_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            // The decimal control value is converted to float once and used for the editor, the
            // boxes and the saved default.
            float lineSpace = Convert.ToSingle(numericUpDownLineSpace.Value);
            // In editing mode only the editor's line spacing changes; no redraw, modified flag or
            // default update happens here.
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.LineSpace = lineSpace;
            }
            else
            {
                Region invalidRegion = new Region();
                foreach (ItiRect itiRect in this.m_itiListRect)
                {
                    itiRect.LineSpace = lineSpace;
                    invalidRegion.Union(itiRect.ClipRegion());
                }
                IsLoading = true;
                // The first box's stored value is written back to the control under IsLoading, so
                // any adjustment the box makes shows in the panel without re-entering this
                // handler. This line needs m_itiListRect to hold at least one box.
                numericUpDownLineSpace.Value = Convert.ToDecimal(this.m_itiListRect[0].LineSpace);
                IsLoading = false;
                ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
                // The saved default gets the requested value, not the value read back from the
                // first box.
                ItiRegistry.AutoValue.LineSpace = lineSpace;
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
        }
        private void numericUpDownLetterDistance_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            float letterDistance = Convert.ToSingle(numericUpDownLetterDistance.Value);
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                // As with line spacing, editing mode changes only the editor's letter spacing.
                ItiApp.MainFrame.TextEditor.CharDistance = letterDistance;
            }
            else
            {
                Region invalidRegion = new Region();
                foreach (ItiRect itiRect in this.m_itiListRect)
                {
                    itiRect.CharDistance = letterDistance;
                    invalidRegion.Union(itiRect.ClipRegion());
                }
                IsLoading = true;
                // The same echo as for line spacing: the first box's CharDistance goes back into
                // the control under IsLoading, and it needs at least one selected box.
                numericUpDownLetterDistance.Value = Convert.ToDecimal(this.m_itiListRect[0].CharDistance);
                IsLoading = false;
                ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
                ItiRegistry.AutoValue.CharDistance = letterDistance;
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
        }
        private void numericUpDownTransparent_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            Region invalidRegion = new Region();
            foreach (ItiRect itiRect in this.m_itiListRect)
            {
                // num_clarity's value is converted to a 16-bit integer for each box; for example,
                // 40.0 becomes 40.
                itiRect.m_nTransparent = Convert.ToInt16(num_clarity.Value);
                invalidRegion.Union(itiRect.ClipRegion());
            }
            IsLoading = true;
            // track_clarity is moved to the same value under IsLoading, so the slider's own
            // handlers see IsLoading set while it is updated.
            track_clarity.Value = (int)num_clarity.Value;
            IsLoading = false;
            ItiRegistry.AutoValue.DecimalTransparent = Convert.ToInt16(num_clarity.Value);
            ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        private void numLeft_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiEditBox itiEditBox = ItiApp.MainFrame.TextEditor;
                // Padding is a value type, so the margin is read, one side is changed and the
                // whole value is written back with SetMargin; changing the copy alone would leave
                // the editor unchanged.
                Padding margin = itiEditBox.GetMargin();
                margin.Left = Convert.ToInt32(numLeft.Value);
                itiEditBox.SetMargin(margin);
            }
            else
            {
                Region invalidRegion = new Region();
                foreach (ItiRect itiRect in m_itiListRect)
                {
                    // The boxes get the same read-modify-write, one side at a time. Margin changes
                    // add no undo step and no saved default.
                    Padding margin2 = itiRect.GetMargin();
                    margin2.Left = Convert.ToInt32(numLeft.Value);
                    itiRect.SetMargin(margin2);
                    invalidRegion.Union(itiRect.ClipRegion());
                }
                ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
        }
        private void numRight_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiEditBox itiEditBox = ItiApp.MainFrame.TextEditor;
                // The right side uses the same read-modify-write of the Padding as the left side
                // in numLeft_ValueChanged.
                Padding margin = itiEditBox.GetMargin();
                margin.Right = Convert.ToInt32(numRight.Value);
                itiEditBox.SetMargin(margin);
            }
            else
            {
                Region invalidRegion = new Region();
                foreach (ItiRect itiRect in m_itiListRect)
                {
                    Padding margin2 = itiRect.GetMargin();
                    margin2.Right = Convert.ToInt32(numRight.Value);
                    itiRect.SetMargin(margin2);
                    invalidRegion.Union(itiRect.ClipRegion());
                }
                ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
        }
        private void numTop_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiEditBox itiEditBox = ItiApp.MainFrame.TextEditor;
                // The top margin follows the same pattern; the other three sides keep the values
                // returned by GetMargin.
                Padding margin = itiEditBox.GetMargin();
                margin.Top = Convert.ToInt32(numTop.Value);
                itiEditBox.SetMargin(margin);
            }
            else
            {
                Region invalidRegion = new Region();
                foreach (ItiRect itiRect in m_itiListRect)
                {
                    Padding margin2 = itiRect.GetMargin();
                    margin2.Top = Convert.ToInt32(numTop.Value);
                    itiRect.SetMargin(margin2);
                    invalidRegion.Union(itiRect.ClipRegion());
                }
                ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
        }
        private void numBottom_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiEditBox itiEditBox = ItiApp.MainFrame.TextEditor;
                // The bottom margin follows the same pattern, and editing mode again touches only
                // the editor.
                Padding margin = itiEditBox.GetMargin();
                margin.Bottom = Convert.ToInt32(numBottom.Value);
                itiEditBox.SetMargin(margin);
            }
            else
            {
                Region invalidRegion = new Region();
                foreach (ItiRect itiRect in m_itiListRect)
                {
                    Padding margin2 = itiRect.GetMargin();
                    margin2.Bottom = Convert.ToInt32(numBottom.Value);
                    itiRect.SetMargin(margin2);
                    invalidRegion.Union(itiRect.ClipRegion());
                }
                ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
        }
        private void numRight_LostFocus(object sender, EventArgs e)
        {
            // A numeric box left blank is refilled with the text of its current Value when it
            // loses focus, so the control does not stay empty.
            if (((Control)sender).Text == "")
            {
                if (sender is NumericUpDown)
                {
                    ((Control)sender).Text = Convert.ToString(((NumericUpDown)sender).Value);
                    return;
                }
                if (sender is NumericUpDownEx)
                {
                    ((Control)sender).Text = Convert.ToString(((NumericUpDownEx)sender).Value);
                }
            }
        }
        private void num_curl_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            // The angle is wrapped into 0 up to but not including 360: 370 becomes 10 and -15
            // becomes 345. Each assignment raises ValueChanged again inside this call, so the
            // nested call applies the wrapped angle before this one continues; for example, 720
            // becomes 360 and then 0 in the nested call.
            if (num_curl.Value >= 360) num_curl.Value -= 360;
            if (num_curl.Value < 0) num_curl.Value = 360 + num_curl.Value;

            ItiRect itiRect = null;
            foreach (ItiDrawObject itidrawObject in this.m_itiListRect)
            {
                // The boxes are iterated as ItiDrawObject and cast back to ItiRect before Curl is
                // set.
                itiRect = (ItiRect)itidrawObject;
                itiRect.Curl = Convert.ToSingle(num_curl.Value);
            }
            ((Control)ItiApp.MainFrame.Workspace).Invalidate();
            ItiApp.MainFrame.Document.IsModified = true;
            // m_bItiRectIsRotatingByAngleNumeric is set before RefreshProperty runs, so that call
            // sees it; focus then returns to num_curl.
            ItiApp.MainFrame.m_bItiRectIsRotatingByAngleNumeric = true;
            ItiApp.MainFrame.RefreshProperty();
            ItiApp.MainFrame.UpdateToolStrip();
            ((Control)num_curl).Focus();
        }
        private void radioButtonFontDirectVertical_Click(object sender, EventArgs e)
        {
            if (IsLoading) return;
            // The Click handlers set both radios themselves, so exactly one text direction stays
            // checked.
            radioButtonFontDirectVertical.Checked = true;
            if (radioButtonFontDirectNormal.Checked == radioButtonFontDirectVertical.Checked)
            {
                radioButtonFontDirectNormal.Checked = !radioButtonFontDirectVertical.Checked;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                // In editing mode only the editor's direction changes; the return skips undo, the
                // boxes and the saved default.
                ItiApp.MainFrame.TextEditor.Vertical = radioButtonFontDirectVertical.Checked;
                return;
            }
            if (!ItiApp.IsPreviewObjectPanel)
            {
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
            }
            Region invalidRegion = new Region();
            foreach (ItiRect itiRect in m_itiListRect)
            {
                itiRect.Vertical = radioButtonFontDirectVertical.Checked;
                invalidRegion.Union(itiRect.ClipRegion());
            }
            ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
            ItiRegistry.AutoValue.StringVertical = radioButtonFontDirectVertical.Checked;
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        private void radioButtonFontDirectNormal_Click(object sender, EventArgs e)
        {
            if (IsLoading) return;
            radioButtonFontDirectNormal.Checked = true;
            if (radioButtonFontDirectVertical.Checked == radioButtonFontDirectNormal.Checked)
            {
                radioButtonFontDirectVertical.Checked = !radioButtonFontDirectNormal.Checked;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                // Choosing normal direction stores Vertical as false on the editor, the boxes and
                // the default.
                ItiApp.MainFrame.TextEditor.Vertical = !radioButtonFontDirectNormal.Checked;
                return;
            }
            if (!ItiApp.IsPreviewObjectPanel)
            {
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
            }
            Region invalidRegion = new Region();
            foreach (ItiRect itiRect in m_itiListRect)
            {
                itiRect.Vertical = !radioButtonFontDirectNormal.Checked;
                invalidRegion.Union(itiRect.ClipRegion());
            }
            ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
            ItiRegistry.AutoValue.StringVertical = !radioButtonFontDirectNormal.Checked;
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        private void rd_num_full_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;

            if (!rd_num_half.Enabled) return;
            makeNumToFullHalf(rd_num_full.Checked ? CONVERT_HALF2FULL.HALF_TO_FULL : CONVERT_HALF2FULL.FULL_TO_HALF);
        }
        private void rd_h_left_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            ItiTextAlignment itiTextAlign;
            // One handler serves all four horizontal alignment radios. The sender's Name picks the
            // alignment, and any other name returns with nothing changed.
            switch (((Control)sender).Name)
            {
                case "rd_h_left":
                    itiTextAlign = ItiTextAlignment.left;
                    break;
                case "rd_h_center":
                    itiTextAlign = ItiTextAlignment.centre;
                    break;
                case "rd_h_right":
                    itiTextAlign = ItiTextAlignment.right;
                    break;
                case "rd_h_justify":
                    itiTextAlign = ItiTextAlignment.justify;
                    break;
                default:
                    itiTextAlign = ItiTextAlignment.none;
                    break;
            }
            if (itiTextAlign == ItiTextAlignment.none)
            {
                return;
            }
            SetAlignHorizonal(itiTextAlign);
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                // Unlike font and spacing changes, alignment is never applied to the open editor:
                // the editor is hidden and the boxes change instead.
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;
            }
            if (!ItiApp.IsPreviewObjectPanel)
            {
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
            }
            Region invalidRegion = new Region();
            foreach (ItiRect itiRect in this.m_itiListRect)
            {
                itiRect.AlignTextHorizon = itiTextAlign;
                invalidRegion.Union(itiRect.ClipRegion());
            }
            ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
            // The default is saved as the enum's integer value.
            ItiRegistry.AutoValue.AlignTextHorizon = (int)itiTextAlign;
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        private void rd_v_top_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;

            ItiTextAlignment itiTextAlign;
            // The vertical radios reuse the horizontal alignment enum: top is stored as left,
            // bottom as right, and centre and justify as themselves.
            switch (((Control)sender).Name)
            {
                case "rd_v_top":
                    itiTextAlign = ItiTextAlignment.left;
                    break;
                case "rd_v_center":
                    itiTextAlign = ItiTextAlignment.centre;
                    break;
                case "rd_v_bottom":
                    itiTextAlign = ItiTextAlignment.right;
                    break;
                case "rd_v_justify":
                    itiTextAlign = ItiTextAlignment.justify;
                    break;
                default:
                    itiTextAlign = ItiTextAlignment.none;
                    break;
            }
            if (itiTextAlign == ItiTextAlignment.none)
            {
                return;
            }
            SetAlignVertical(itiTextAlign);
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;
            }
            if (!ItiApp.IsPreviewObjectPanel)
            {
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
            }
            Region invalidRegion = new Region();
            foreach (ItiRect itiRect in this.m_itiListRect)
            {
                itiRect.AlignTextVertical = itiTextAlign;
                invalidRegion.Union(itiRect.ClipRegion());
            }
            ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
            ItiRegistry.AutoValue.AlignTextVertical = (int)itiTextAlign;
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        private void comboBoxUseDateFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING) ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;
            if (comboBoxUseDateFormat.SelectedIndex >= 0)
            {
                // Choosing a format ticks the checkbox. If the checkbox was unchecked, this raises
                // checkBoxUseDateFormat_CheckedChanged, which applies the same format and
                // refreshes the panel before the loop below runs.
                checkBoxUseDateFormat.CheckState = CheckState.Checked;
                Region invalidRegion = new Region();
                foreach (ItiRect itiRect in this.m_itiListRect)
                {
                    itiRect.DateTimeFormat = Objects.ItiRect.ListDateTimeFormat[comboBoxUseDateFormat.SelectedIndex];

                    invalidRegion.Union(itiRect.ClipRegion());
                }
                ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
            }
        }
        private void comboBoxField_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted is raised for selections the user commits, not for
            // SelectedIndex writes made by code. It arms bIsUserMouseClick; a field pick is applied
            // at once, as Mono raises SelectedIndexChanged before this event, not after. The date
            // format combo shares this handler.
            bIsUserMouseClick = true;
            if (sender == comboBoxField) comboBoxField_SelectedIndexChanged(sender, e);
        }
        private void comboBoxField_KeyDown(object sender, KeyEventArgs e)
        {
            // Mono raises no SelectionChangeCommitted for an arrow key, so Up and Down commit here.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) comboBoxField_SelectionChangeCommitted(sender, e);
        }
        private void comboBoxField_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            // The flag is used once and cleared, so a later change to SelectedIndex by code is
            // ignored until the user selects again.
            if (!bIsUserMouseClick) return;
            bIsUserMouseClick = false;

            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING) ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;

            Region invalidRegion = new Region();
            foreach (ItiRect itiRect in this.m_itiListRect)
            {
                // Relinking takes the spreadsheet's active row, clamps a negative index to 0 and
                // stores the combo index plus one, just as when the link checkbox is ticked.
                itiRect.TableRowIndex = ItiApp.MainFrame.GetSpread().ActiveSheet.ActiveRowIndex;
                if (itiRect.TableRowIndex < 0) itiRect.TableRowIndex = 0;
                itiRect.TableFieldIndex = this.comboBoxField.SelectedIndex + 1;

                invalidRegion.Union(itiRect.ClipRegion());
            }
            ((Control)ItiApp.MainFrame.Workspace).Invalidate(invalidRegion);
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            ItiApp.MainFrame.RefreshObjectRectList();
        }

        private void comboBoxFontName_GotFocus(object sender, EventArgs e)
        {
            // The font name is remembered when the combo gains focus, so it can be put back if the
            // user leaves the combo blank.
            strFontName = comboBoxFontName.Text;
        }

        private void comboBoxFontName_LostFocus(object sender, EventArgs e)
        {
            // The text is restored only when the combo was emptied and a non-empty name was
            // remembered; nothing is applied to the boxes here.
            if (comboBoxFontName.Text == "" && strFontName != "") comboBoxFontName.Text = strFontName;
        }
    }
}
