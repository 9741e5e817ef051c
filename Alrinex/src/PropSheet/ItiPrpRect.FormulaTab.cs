/*
 * Fills a formula editor and number-format controls from a list of selected rectangles, and writes
 * each edit back to every rectangle in that list (m_itiListRect). Keypad buttons and keystrokes
 * build the formula in txtFormula, and operator symbols are taken from the buttons' captions.
 * Enter or the settle button commits the formula through SetFormula, and cancel restores the
 * snapshot in str_old_formula, which is taken when the edit checkbox is turned on. Format controls
 * apply at once: they record an undo snapshot, store the choice in ItiRegistry.AutoValue and mark
 * the document modified. The shared IsLoading flag stops handlers from reacting to programmatic
 * control changes, and bIsChanged carries a keystroke from KeyDown into TextChanged.
 */
using FarPoint.Win.Spread;
using Alrinex.MainClasses;
using Alrinex.Objects;
using Alrinex.Properties;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Alrinex.PropSheet
{
    internal partial class ItiPrpRect : Form, InterfaceObjectProperty
    {
        /// <summary>
        /// Stores the selection in m_itiListRect for the other handlers and fills lstRectObject
        /// with rectangles that can be referenced. Each format control then shows the shared value,
        /// or a blank, -1 or Indeterminate state when the selected rectangles differ. An empty list
        /// makes the m_itiListRect[0] accesses throw, and the exception is only logged, so the
        /// controls keep their previous state.
        /// </summary>
        private void LoadFormulaInfo(List<ItiRect> itilistRect)
        {
            // Reused for each property: it is set to true before each scan and cleared when two
            // neighbouring rectangles differ.
            bool flag = true;
            try
            {
                if (this.chk_edit_formula.Checked)
                {
                    this.chk_edit_formula.Checked = false;
                }
                // Every later handler in this class iterates this list, so it must be set before
                // any control change can fire them.
                this.m_itiListRect = itilistRect;
                this.lstRectObject.Items.Clear();
                new CultureInfo("ja-JP", true).NumberFormat.NumberDecimalDigits = 99;
                // In forced label-table editing, only top-level rectangles marked IsInLabelTable
                // are offered. Otherwise, free rectangles and the rectangles owned by table links,
                // label tables and groups are offered.
                if (ItiApp.MainFrame != null && ItiApp.MainFrame.ForcedEdit_LabelTable != null)
                {
                    // Only the document's top-level object list is scanned here, so rectangles
                    // nested inside groups or tables are not added in this mode.
                    foreach (ItiDrawObject drawObject in this.m_itiListRect[0].m_pDocument.m_listObjects)
                    {
                        if (drawObject is ItiRect && (drawObject as ItiRect).IsInLabelTable)
                        {
                            this.InsertItemsToList(drawObject as ItiRect);
                        }
                    }
                }
                else
                {
                    // Top-level rectangles inside a label table are skipped here, but the same
                    // rectangles are still listed through their owning ItiLabelTable branch below.
                    foreach (ItiDrawObject drawObject2 in this.m_itiListRect[0].m_pDocument.m_listObjects)
                    {
                        if (drawObject2 is ItiRect && !(drawObject2 as ItiRect).IsInLabelTable)
                        {
                            this.InsertItemsToList(drawObject2 as ItiRect);
                        }
                        else if (drawObject2 is ItiTableLink)
                        {
                            ItiTableLink itiTableLink = drawObject2 as ItiTableLink;
                            foreach (ItiRect itiRect4 in itiTableLink.m_listLinkRect)
                            {
                                this.InsertItemsToList(itiRect4);
                            }
                        }
                        else if (drawObject2 is ItiLabelTable)
                        {
                            ItiLabelTable itiLabelTable = drawObject2 as ItiLabelTable;
                            foreach (ItiRect itiRect5 in itiLabelTable.m_listRects)
                            {
                                this.InsertItemsToList(itiRect5);
                            }
                        }
                        else if (drawObject2 is ItiGroup)
                        {
                            // Only one level of grouping is expanded: a group nested inside a
                            // group is not searched.
                            foreach (ItiDrawObject groupObject in (drawObject2 as ItiGroup).m_listGroupObject)
                            {
                                if (groupObject is ItiRect && !(groupObject as ItiRect).IsInLabelTable)
                                {
                                    this.InsertItemsToList(groupObject as ItiRect);
                                }
                                else if (groupObject is ItiLabelTable)
                                {
                                    ItiLabelTable itiLabelTable2 = groupObject as ItiLabelTable;
                                    foreach (ItiRect itiRect7 in itiLabelTable2.m_listRects)
                                    {
                                        this.InsertItemsToList(itiRect7);
                                    }
                                }
                                else if (groupObject is ItiTableLink)
                                {
                                    ItiTableLink itiTableLink2 = groupObject as ItiTableLink;
                                    foreach (ItiRect itiRect8 in itiTableLink2.m_listLinkRect)
                                    {
                                        this.InsertItemsToList(itiRect8);
                                    }
                                }
                            }
                        }
                    }
                }
                // Adjacent comparison is enough because equality is transitive. For example,
                // formulas A, A, B stop at index 2 and leave flag false. A single selected
                // rectangle skips the loop and counts as shared.
                for (int i = 1; i < this.m_itiListRect.Count; i++)
                {
                    if (this.m_itiListRect[i].Formula != this.m_itiListRect[i - 1].Formula)
                    {
                        flag = false;
                        break;
                    }
                }
                // The stored Formula is compared, but the display shows FormulaText after it
                // passes through NomalizeFormula.
                if (flag)
                {
                    this.txtFormula.Text = this.m_itiListRect[0].FormulaText;
                    this.txtFormula.Text = this.NomalizeFormula(this.txtFormula.Text, false);
                }
                else
                {
                    this.txtFormula.Text = "";
                }
                // In the preview panel the formula box is always blank, even when all selections
                // share a formula.
                if (ItiApp.IsPreviewObjectPanel)
                {
                    this.txtFormula.Text = "";
                }
                // Marks the input as settled, the same state that clear and cancel set and that
                // keypad entry clears.
                m_bInputSettle = true;
                flag = true;
                for (int j = 1; j < this.m_itiListRect.Count; j++)
                {
                    if (this.m_itiListRect[j].m_enumNumPoint != this.m_itiListRect[j - 1].m_enumNumPoint)
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    // The enum's integer value is used directly as the combo index, so the combo
                    // items must be in enum order.
                    this.cmbDecimalNum.SelectedIndex = (int)this.m_itiListRect[0].m_enumNumPoint;
                }
                else
                {
                    this.cmbDecimalNum.SelectedIndex = -1;
                }
                flag = true;
                for (int k = 1; k < this.m_itiListRect.Count; k++)
                {
                    if (this.m_itiListRect[k].m_enumRound != this.m_itiListRect[k - 1].m_enumRound)
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    this.cmbRound.SelectedIndex = (int)this.m_itiListRect[0].m_enumRound;
                }
                else
                {
                    this.cmbRound.SelectedIndex = -1;
                }
                flag = true;
                for (int l = 1; l < this.m_itiListRect.Count; l++)
                {
                    if (this.m_itiListRect[l].m_bUseComma != this.m_itiListRect[l - 1].m_bUseComma)
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    this.chk1000.CheckState = (this.m_itiListRect[0].m_bUseComma ? CheckState.Checked : CheckState.Unchecked);
                }
                else
                {
                    this.chk1000.CheckState = CheckState.Indeterminate;
                }
                flag = true;
                for (int m = 1; m < this.m_itiListRect.Count; m++)
                {
                    if (this.m_itiListRect[m].m_enumCurrencyIdx != this.m_itiListRect[m - 1].m_enumCurrencyIdx)
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    // Currency None shows as unchecked, yet its enum value is still written as the
                    // combo index.
                    this.chkCurrency.CheckState = ((this.m_itiListRect[0].m_enumCurrencyIdx == ItiCurrencySign.None) ? CheckState.Unchecked : CheckState.Checked);
                    this.cmbCurrency.SelectedIndex = (int)this.m_itiListRect[0].m_enumCurrencyIdx;
                }
                else
                {
                    // With mixed currencies the combo is enabled but unselected, so the user can
                    // pick one value for all.
                    this.chkCurrency.CheckState = CheckState.Indeterminate;
                    this.cmbCurrency.Enabled = true;
                    this.cmbCurrency.SelectedIndex = -1;
                }
                flag = true;
                for (int n = 1; n < this.m_itiListRect.Count; n++)
                {
                    if (this.m_itiListRect[n].m_bHideZero != this.m_itiListRect[n - 1].m_bHideZero)
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    this.chkZeroShow.CheckState = (this.m_itiListRect[0].m_bHideZero ? CheckState.Checked : CheckState.Unchecked);
                }
                else
                {
                    this.chkZeroShow.CheckState = CheckState.Indeterminate;
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading is written to the log file and not shown to the user.
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// Applies a character replacement for the key just typed and marks the document modified.
        /// Programmatic changes made while IsLoading is set are ignored.
        /// </summary>
        private void txtFormula_TextChanged(object sender, EventArgs e)
        {
            if (this.IsLoading)
            {
                return;
            }
            this.txtFormula.Font = this.Font;
            // Only true right after a KeyDown, so text set by code or buttons skips the
            // replacement. It is reset before Text is assigned, so the re-entrant TextChanged call
            // does not run the replacement again.
            if (this.bIsChanged)
            {
                this.bIsChanged = false;
                // The typed character sits just before the caret. At caret 0 this is -1, Substring
                // throws, and the empty catch leaves the text unchanged.
                int charIndex = this.txtFormula.SelectionStart - 1;
                try
                {
                    string text = this.txtFormula.Text.Substring(charIndex, 1);
                    int keyIndex = this.strD8Express.IndexOf(text);
                    // Positions 0–1, 2–3 and 4–5 in strD8Express map to the left-bracket, multiply
                    // and right-bracket button captions. The character is swapped in place, so the
                    // length does not change.
                    if (keyIndex >= 0 && keyIndex <= 1)
                    {
                        this.txtFormula.Text = this.txtFormula.Text.Substring(0, charIndex) + this.btnLeftBraket.Text + this.txtFormula.Text.Substring(charIndex + 1, this.txtFormula.Text.Length - charIndex - 1);
                    }
                    else if (keyIndex >= 2 && keyIndex <= 3)
                    {
                        this.txtFormula.Text = this.txtFormula.Text.Substring(0, charIndex) + this.btnMultiply.Text + this.txtFormula.Text.Substring(charIndex + 1, this.txtFormula.Text.Length - charIndex - 1);
                    }
                    else if (keyIndex >= 4 && keyIndex <= 5)
                    {
                        this.txtFormula.Text = this.txtFormula.Text.Substring(0, charIndex) + this.btnRightBraket.Text + this.txtFormula.Text.Substring(charIndex + 1, this.txtFormula.Text.Length - charIndex - 1);
                    }
                    // Assigning Text moves the caret, so it is put back just after the replaced
                    // character.
                    if (keyIndex > -1)
                    {
                        this.txtFormula.SelectionStart = charIndex + 1;
                    }
                }
                catch
                {
                }
            }
            string formulaText = this.txtFormula.Text;
            // Because of the early return at the top this branch runs on every handled change: it
            // flags the document as modified and refreshes the toolbar.
            if (!this.IsLoading)
            {
                this.bIsChanged = false;
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
                return;
            }
            this.txtFormula.Text = this.NomalizeFormula(formulaText, false);
        }

        /// <summary>
        /// Sets bIsChanged for TextChanged, then blocks or rewrites keys so that operators enter
        /// the formula as the button captions rather than as raw keyboard characters.
        /// </summary>
        private void txtFormula_KeyDown(object sender, KeyEventArgs e)
        {
            this.bIsChanged = true;
            if (e.Shift)
            {
                if (e.KeyCode == Keys.ShiftKey)
                {
                    return;
                }
                // Shift with the digits 1 to 7 is suppressed entirely, and so is any shifted key
                // listed in ShiftKeys.
                if (e.KeyCode >= Keys.D1 && e.KeyCode <= Keys.D7)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
                if (Enumerable.Contains<Keys>(ShiftKeys, e.KeyCode))
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
            }
            else
            {
                // The unshifted plus/equals key is blocked. Shift with the same key reaches the
                // plus branch below only if ShiftKeys does not list Oemplus.
                if (e.KeyCode == Keys.Oemplus)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
                if (e.KeyCode == Keys.OemQuestion)
                {
                    // Every operator insertion follows this pattern: the text before the caret,
                    // then the caption, then the text after the caret, with the caret moved one
                    // place right. For example, in "12|34" with the caret at 2, the result is
                    // "12÷34" with the caret at 3. Any selected text is kept, not replaced.
                    int selectionStart = this.txtFormula.SelectionStart;
                    this.txtFormula.Text = this.txtFormula.Text.Substring(0, this.txtFormula.SelectionStart) + this.btnDivide.Text + ((this.txtFormula.SelectionStart != this.txtFormula.Text.Length) ? this.txtFormula.Text.Substring(this.txtFormula.SelectionStart, this.txtFormula.Text.Length - this.txtFormula.SelectionStart) : "");
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    this.txtFormula.SelectionStart = selectionStart + 1;
                    return;
                }
            }
            if (e.KeyCode == Keys.Divide)
            {
                int selectionStart2 = this.txtFormula.SelectionStart;
                this.txtFormula.Text = this.txtFormula.Text.Substring(0, this.txtFormula.SelectionStart) + this.btnDivide.Text + ((this.txtFormula.SelectionStart != this.txtFormula.Text.Length) ? this.txtFormula.Text.Substring(this.txtFormula.SelectionStart, this.txtFormula.Text.Length - this.txtFormula.SelectionStart) : "");
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.txtFormula.SelectionStart = selectionStart2 + 1;
                return;
            }
            if (e.KeyCode == Keys.Multiply)
            {
                int selectionStart3 = this.txtFormula.SelectionStart;
                this.txtFormula.Text = this.txtFormula.Text.Substring(0, this.txtFormula.SelectionStart) + this.btnMultiply.Text + ((this.txtFormula.SelectionStart != this.txtFormula.Text.Length) ? this.txtFormula.Text.Substring(this.txtFormula.SelectionStart, this.txtFormula.Text.Length - this.txtFormula.SelectionStart) : "");
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.txtFormula.SelectionStart = selectionStart3 + 1;
                return;
            }
            if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
            {
                int selectionStart4 = this.txtFormula.SelectionStart;
                this.txtFormula.Text = this.txtFormula.Text.Substring(0, this.txtFormula.SelectionStart) + this.btnMinus.Text + ((this.txtFormula.SelectionStart != this.txtFormula.Text.Length) ? this.txtFormula.Text.Substring(this.txtFormula.SelectionStart, this.txtFormula.Text.Length - this.txtFormula.SelectionStart) : "");
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.txtFormula.SelectionStart = selectionStart4 + 1;
                return;
            }
            if (e.KeyCode == Keys.Add || (e.Shift && e.KeyCode == Keys.Oemplus))
            {
                int selectionStart5 = this.txtFormula.SelectionStart;
                this.txtFormula.Text = this.txtFormula.Text.Substring(0, this.txtFormula.SelectionStart) + this.btnPlus.Text + ((this.txtFormula.SelectionStart != this.txtFormula.Text.Length) ? this.txtFormula.Text.Substring(this.txtFormula.SelectionStart, this.txtFormula.Text.Length - this.txtFormula.SelectionStart) : "");
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.txtFormula.SelectionStart = selectionStart5 + 1;
                return;
            }
            // Enter commits the formula the same way the settle button does, except that the edit
            // mode is not closed through RestoreProperties.
            if (e.KeyCode == Keys.Return)
            {
                // An open in-place text editor is hidden first, so it does not hold a conflicting
                // edit while the formula is applied.
                if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
                {
                    ItiEditBox textEditor = ItiApp.MainFrame.TextEditor;
                    textEditor.Visible = false;
                }
                // Cleared so that the normalising Text assignment below is not treated as a typed
                // key in TextChanged.
                this.bIsChanged = false;
                this.txtFormula.Text = this.NomalizeFormula(this.txtFormula.Text, false);
                if (this.SetFormula(true))
                {
                    // An empty committed formula also clears each rectangle's TextFormat.
                    if (this.txtFormula.Text == "")
                    {
                        foreach (ItiRect itiRect in this.m_itiListRect)
                        {
                            itiRect.TextFormat = "";
                        }
                    }
                    // IsLoading is raised around these resets, the same guard that the handlers in
                    // this class check to return early, so clearing the date-format and link-table
                    // options does not trigger their change logic.
                    this.IsLoading = true;
                    this.comboBoxUseDateFormat.SelectedIndex = -1;
                    this.comboBoxUseDateFormat.Enabled = false;
                    this.checkBoxUseDateFormat.CheckState = CheckState.Unchecked;
                    this.comboBoxField.SelectedIndex = -1;
                    this.comboBoxField.Enabled = false;
                    this.checkBoxLinkTable.CheckState = CheckState.Unchecked;
                    this.IsLoading = false;
                }
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Empties the formula and puts the view into object-picking mode for formula editing.
        /// Nothing is committed until settle or Enter.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            this.txtFormula.Text = "";
            this.txtFormula.Focus();
            m_bInputSettle = true;
            ItiObjectView.IsSelectObjectModeForFormulaEdit = true;
        }

        /// <summary>
        /// Backspace-style removal. A trailing operator or closing bracket loses one character.
        /// Otherwise the whole trailing operand is cut back to just after the last operator or
        /// opening bracket.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            string text = this.txtFormula.Text;
            // On an empty formula the button only returns focus.
            if (text.Length < 1)
            {
                this.txtFormula.Focus();
                return;
            }
            if (this.IsLastOperator(text))
            {
                text = text.Substring(0, text.Length - 1);
            }
            else if (text.Substring(text.Length - 1, 1).IndexOf(strBracketClose) != -1)
            {
                text = text.Substring(0, text.Length - 1);
            }
            else
            {
                // If no operator or bracket exists, Max(-1, -1) is -1 and Substring(0, 0) empties
                // the text. If the last operator is at index 2, the first three characters are
                // kept.
                int lastOperator = Math.Max(text.LastIndexOfAny(strOperator.ToCharArray()), text.LastIndexOfAny(strBracketOpen.ToCharArray()));
                text = text.Substring(0, lastOperator + 1);
            }
            this.txtFormula.Text = text;
            this.txtFormula.SelectionStart = text.Length;
            this.txtFormula.Focus();
            // Removing the last character returns the input to the settled state, as clear does.
            if (this.txtFormula.Text == "")
            {
                m_bInputSettle = true;
            }
        }

        /// <summary>
        /// Shared click handler for every keypad button. The button's Name selects the character,
        /// and an unmatched name inserts '0'.
        /// </summary>
        private void btnMultiply_Click(object sender, EventArgs e)
        {
            char c = '0';
            switch (((Button)sender).Name)
            {
                case "btnNum0":
                    c = '0';
                    break;
                case "btnNum1":
                    c = '1';
                    break;
                case "btnNum2":
                    c = '2';
                    break;
                case "btnNum3":
                    c = '3';
                    break;
                case "btnNum4":
                    c = '4';
                    break;
                case "btnNum5":
                    c = '5';
                    break;
                case "btnNum6":
                    c = '6';
                    break;
                case "btnNum7":
                    c = '7';
                    break;
                case "btnNum8":
                    c = '8';
                    break;
                case "btnNum9":
                    c = '9';
                    break;
                case "btnNumPoint":
                    c = '.';
                    break;
                case "btnMultiply":
                    c = '×';
                    break;
                case "btnDivide":
                    c = '÷';
                    break;
                case "btnPlus":
                    c = '＋';
                    break;
                case "btnMinus":
                    c = '－';
                    break;
                case "btnLeftBraket":
                    c = '(';
                    break;
                case "btnRightBraket":
                    c = ')';
                    break;
            }
            // With the caret at the start of a non-empty formula the character is appended at the
            // end, not inserted at the front, and caret and focus are not adjusted.
            if (this.txtFormula.SelectionStart == 0 && this.txtFormula.Text != "")
            {
                this.txtFormula.Text += c;
            }
            else
            {
                int selectionStart = this.txtFormula.SelectionStart;
                // Inserts at the caret using the same before-caret + character + after-caret
                // splice as the key handlers, then places the caret after the new character.
                this.txtFormula.Text = this.txtFormula.Text.Substring(0, this.txtFormula.SelectionStart) + c + ((this.txtFormula.SelectionStart != this.txtFormula.Text.Length) ? this.txtFormula.Text.Substring(this.txtFormula.SelectionStart, this.txtFormula.Text.Length - this.txtFormula.SelectionStart) : "");
                this.txtFormula.Focus();
                this.txtFormula.SelectionStart = selectionStart + 1;
                this.txtFormula.SelectionLength = 0;
            }
            // Any keypad input marks the formula as unsettled.
            m_bInputSettle = false;
        }

        /// <summary>
        /// Commits the formula and leaves edit mode. If the formula was empty when editing began
        /// and is still empty, nothing is written and the mode is simply closed.
        /// </summary>
        private void btnSettle_Click(object sender, EventArgs e)
        {
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiEditBox textEditor = ItiApp.MainFrame.TextEditor;
                textEditor.Visible = false;
            }
            if (this.str_old_formula == "" && this.txtFormula.Text == "")
            {
                this.RestoreProperties();
                return;
            }
            // If SetFormula reports failure, the tab stays in edit mode so the user can correct
            // the text.
            if (this.SetFormula(true))
            {
                if (this.txtFormula.Text == "")
                {
                    // One region gathers the clip areas of every rectangle whose formula was
                    // cleared, so the workspace repaints them in one invalidation. The region is
                    // disposed after use.
                    Region region = new Region();
                    foreach (ItiRect itiRect in this.m_itiListRect)
                    {
                        itiRect.Formula = "";
                        itiRect.FormulaText = "";
                        region.Union(itiRect.ClipRegion());
                    }
                    ItiApp.MainFrame.Workspace.Invalidate(region);
                    region.Dispose();
                }
                this.RestoreProperties();
                ItiApp.MainFrame.UpdateToolStrip();
            }
        }

        /// <summary>
        /// Restores the snapshot taken when editing began, to both the text box and every selected
        /// rectangle's FormulaText, then leaves edit mode.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.txtFormula.Text = this.str_old_formula;
            // The guard is needed because the CheckedChanged handler would otherwise re-check the
            // box as soon as it is unchecked.
            this.IsLoading = true;
            this.chk_edit_formula.Checked = false;
            this.IsLoading = false;
            foreach (ItiRect itiRect in this.m_itiListRect)
            {
                itiRect.FormulaText = this.str_old_formula;
            }
            m_bInputSettle = true;
            ItiObjectView.IsSelectObjectModeForFormulaEdit = false;
            this.UpdateControls();
            ItiApp.MainFrame.UpdateToolStrip();
        }

        /// <summary>
        /// Turning edit mode on snapshots the current formula for cancel and settle. A user
        /// unchecking the box is undone at once, so leaving edit mode happens only through code
        /// that sets IsLoading first.
        /// </summary>
        private void chk_edit_formula_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsLoading)
            {
                return;
            }
            if (this.chk_edit_formula.Checked)
            {
                this.str_old_formula = this.txtFormula.Text;
                this.UpdateControls();
                ItiApp.MainFrame.UpdateToolStrip();
                this.txtFormula.Focus();
                // Puts the caret at the end so that typing continues the existing formula.
                this.txtFormula.SelectionStart = this.txtFormula.Text.Length;
                this.txtFormula.SelectionLength = 0;
                return;
            }
            this.IsLoading = true;
            this.chk_edit_formula.Checked = true;
            this.txtFormula.Focus();
            this.IsLoading = false;
        }

        /// <summary>
        /// Applies the thousands-separator choice to every selected rectangle after taking an undo
        /// snapshot, and remembers it as the default in the registry.
        /// </summary>
        private void chk1000_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsLoading)
            {
                return;
            }
            // An active in-place editor is disabled and hidden first. If it still reports EDITING
            // afterwards, the change is not applied.
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.Enabled = false;
                ItiApp.MainFrame.TextEditor.Visible = false;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                return;
            }
            ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
            foreach (ItiRect itiRect in this.m_itiListRect)
            {
                itiRect.m_bUseComma = this.chk1000.Checked;
                itiRect.Refresh();
            }
            ItiRegistry.AutoValue.Use1000 = this.chk1000.Checked;
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }

        /// <summary>
        /// Turning currency on selects index 0, and turning it off selects -1. The combo's handler
        /// does the actual work.
        /// </summary>
        private void chkCurrency_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsLoading)
            {
                return;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.Enabled = false;
                ItiApp.MainFrame.TextEditor.Visible = false;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                return;
            }
            // When the combo already holds the target index, setting it again would raise no
            // SelectedIndexChanged, so the handler is called directly.
            if (this.cmbCurrency.SelectedIndex == (this.chkCurrency.Checked ? 0 : -1))
            {
                this.cmbCurrency_SelectedIndexChanged(sender, e);
            }
            else
            {
                this.cmbCurrency.SelectedIndex = (this.chkCurrency.Checked ? 0 : -1);
            }
            ItiRegistry.AutoValue.CheckCurrency = this.chkCurrency.Checked;
            this.UpdateControls();
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }

        /// <summary>
        /// Applies zero-hiding to every selected rectangle and rebuilds each displayed number. The
        /// registry default is updated to match.
        /// </summary>
        private void chkZeroShow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsLoading)
            {
                return;
            }
            foreach (ItiRect itiRect in this.m_itiListRect)
            {
                itiRect.m_bHideZero = this.chkZeroShow.Checked;
                itiRect.MakeFormatNumber();
            }
            ItiRegistry.AutoValue.HideZero = this.chkZeroShow.Checked;
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }

        /// <summary>
        /// The combo index is cast straight to ItiNumPoint for every rectangle, so item order must
        /// match the enum. Values are reformatted and the document's formulas are refreshed.
        /// </summary>
        private void cmbDecimalNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IsLoading)
            {
                return;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.Enabled = false;
                ItiApp.MainFrame.TextEditor.Visible = false;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                return;
            }
            // The undo snapshot covers the whole document object list and is taken before any
            // rectangle is changed, so undo returns to the values before the change.
            ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
            foreach (ItiRect itiRect in this.m_itiListRect)
            {
                itiRect.m_enumNumPoint = (ItiNumPoint)this.cmbDecimalNum.SelectedIndex;
                itiRect.MakeFormatNumber();
            }
            ItiRegistry.AutoValue.DecimalPoint = this.cmbDecimalNum.SelectedIndex;
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            ItiApp.MainFrame.FormulaRefresh();
        }

        /// <summary>
        /// Same pattern as the decimal-places handler, but for the rounding method: the index is
        /// cast to ItiRoundMethod.
        /// </summary>
        private void cmbRound_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IsLoading)
            {
                return;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.Enabled = false;
                ItiApp.MainFrame.TextEditor.Visible = false;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                return;
            }
            ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
            foreach (ItiRect itiRect in this.m_itiListRect)
            {
                itiRect.m_enumRound = (ItiRoundMethod)this.cmbRound.SelectedIndex;
                itiRect.MakeFormatNumber();
            }
            ItiRegistry.AutoValue.DecimalRound = this.cmbRound.SelectedIndex;
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            ItiApp.MainFrame.FormulaRefresh();
        }

        /// <summary>
        /// Writes the chosen currency to every rectangle, or -1 when the currency checkbox is off.
        /// The registry still stores the raw combo index.
        /// </summary>
        private void cmbCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IsLoading)
            {
                return;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.Enabled = false;
                ItiApp.MainFrame.TextEditor.Visible = false;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                return;
            }
            ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
            int num;
            foreach (ItiRect itiRect in this.m_itiListRect)
            {
                // Evaluated for each rectangle, but it depends only on the controls, so every
                // rectangle receives the same value.
                num = (this.chkCurrency.Checked ? this.cmbCurrency.SelectedIndex : -1);
                itiRect.m_enumCurrencyIdx = (ItiCurrencySign)num;
                itiRect.MakeFormatNumber();
            }
            ItiRegistry.AutoValue.Currency = this.cmbCurrency.SelectedIndex;
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }

        /// <summary>
        /// Inserts the double-clicked list entry's name, in quotes, into the formula. The name is
        /// taken as everything before the space that precedes "=".
        /// </summary>
        private void lstRectObject_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                string str = (string)this.lstRectObject.SelectedItem;
                int nameStart = 0;
                // For "A1 = 5", IndexOf("=") is 3 and nameEnd is 2, giving "A1". An entry without
                // "=" gives -2, and Substring throws; that error and a null selection are only
                // logged.
                int nameEnd = str.IndexOf("=") - 1;
                str = str.Substring(nameStart, nameEnd - nameStart);
                this.txtFormula.Text = this.AddStringInEquation(this.txtFormula.Text, "\"" + str + "\"");
                this.txtFormula.SelectionStart = this.txtFormula.TextLength;
                this.txtFormula.Focus();
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// Turns each double-quoted name in a formula into a form the formula sheet can evaluate. A
        /// name that resolves to a sheet cell is unquoted, and a name the document knows becomes
        /// "n" followed by its index.
        /// </summary>
        private string MakeRealFormulaString(string strInput)
        {
            char[] separator = new char[]
            {
                '"'
            };
            // Splitting on quotes gives both quoted names and the text between them. Pieces
            // outside quotes are looked up too, but the replacements below only match a piece when
            // it is wrapped in quotes.
            string[] array = strInput.Split(separator);
            string text = strInput;
            bool flag = false;
            int num = -1;
            SheetView sheetView = ItiApp.MainFrame.fpSheetForFormula;
            Cell cell = null;
            foreach (string text2 in array)
            {
                string name = text2;
                // Every 't' is removed before the cell lookup, but the replacement below uses the
                // unmodified piece.
                name = name.Replace("t", "");
                cell = sheetView.Cells[name];
                if (cell != null)
                {
                    text = text.Replace("\"" + text2 + "\"", text2);
                }
                else
                {
                    // IsUsedName fills num through the ref argument, and that number is used to
                    // build the replacement.
                    flag = ItiApp.MainFrame.Document.IsUsedName(text2, ref num);
                    if (flag)
                    {
                        // Replace changes every quoted occurrence of the name at once, so a name
                        // that repeats is rewritten on its first pass.
                        text = text.Replace("\"" + text2 + "\"", "n" + num.ToString());
                    }
                }
            }
            return text;
        }
    }
}
