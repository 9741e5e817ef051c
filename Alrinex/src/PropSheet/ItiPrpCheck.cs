/*
 * Property pane for check marks (ItiCheck). RestoreProperties gathers the selected checks and
 * shows their shared values (blank or indeterminate where they differ) while IsLoading keeps the
 * handlers idle. Each handler writes its value to every selected check, records an undo step,
 * redraws them, marks the document modified and keeps the value as the default for new checks
 * (ItiRegistry.AutoValue.ItiCheck*). A check can be linked to a column of the table, so its mark
 * follows the TRUE/FALSE value of the current row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alrinex.Extension;
using Alrinex.MainClasses;
using Alrinex.Objects;
using Alrinex.ItiRegistry;

namespace Alrinex.PropSheet
{
    /// <summary>
    /// チェックオブジェクトのプロパティページ
    /// </summary>
    internal partial class ItiPrpCheck : System.Windows.Forms.Form, InterfaceObjectProperty
    {
        /// <summary>
        /// 選択中のチェックオブジェクト
        /// </summary>
        private List<ItiCheck> m_listCheck = new List<ItiCheck>();
        /// <summary>
        /// 名前欄がフォーカスを得たときの名前（変更できないときに戻す）
        /// </summary>
        private string strTxtName = "";

        public ItiPrpCheck()
        {
            InitializeComponent();
        }

        #region InterfaceObjectProperty メンバ

        /// <summary>
        /// Besides RestoreProperties, checkBoxLinkTable_CheckedChanged also sets this flag, around
        /// its own choice of a field, so that comboBoxField_SelectedIndexChanged does not apply the
        /// same field a second time.
        /// </summary>
        public bool IsLoading { get; set; }

        public TabControl PropertyContainer
        {
            get { return tabCheck; }
        }

        public Type GetOwnerItiDrawObjectType()
        {
            return typeof(ItiCheck);
        }

        /// <summary>
        /// 選択中のチェックから値を読み込む
        /// </summary>
        public void RestoreProperties()
        {
            // The flag is set before any control is touched. Otherwise each assignment of
            // SelectedIndex, Value or Checked below would fire its handler, and every handler
            // calls ApplyToChecks and adds an undo step for a value that was only read.
            IsLoading = true;
            // The list is rebuilt from the view's selection on each call, and objects that are not
            // checks are skipped. With a mixed selection, only the checks in it are edited.
            m_listCheck.Clear();
            foreach (ItiDrawObject obj in ItiApp.MainFrame.View.SelctedObjectAll)
            {
                if (obj is ItiCheck) m_listCheck.Add((ItiCheck)obj);
            }
            // With no checks selected, the controls keep what they last showed. Only
            // UpdateControls runs, and it disables the name box because the count is not 1.
            if (m_listCheck.Count > 0)
            {
                ItiCheck first = m_listCheck[0];
                // Names belong to single objects, so several selected checks show a blank name,
                // and UpdateControls disables the box.
                txt_name.Text = (m_listCheck.Count > 1) ? "" : first.Name;
                // The combo index is the CHECK_TYPE value cast to int. The value -1 clears the
                // selection when the types differ, and cmbCheckType_SelectedIndexChanged ignores
                // -1.
                cmbCheckType.SelectedIndex = IsSame(chk => chk.CheckType) ? (int)first.CheckType : -1;
                labelCheckColor.BackColor = IsSame(chk => chk.CheckColor) ? first.CheckColor : Control.DefaultBackColor;
                // Blank text, rather than any Value, marks mixed weights. numWeight_ValueChanged
                // treats "" as nothing to apply.
                if (IsSame(chk => chk.Weight)) numWeight.Value = Convert.ToDecimal(first.Weight); else numWeight.Text = "";
                SetCheck(chkFixRate, chk => chk.FixRateForCheck);
                SetCheck(chkChecked, chk => chk.IsChecked);
                SetCheck(chkShowOutline, chk => chk.ShowOutline);
                // TableFieldIndex is the sheet column number, and 0 means unlinked. For example, a
                // value of 3 selects list item 2, because LoadTableFields starts at column 1.
                SetCheck(checkBoxLinkTable, chk => chk.TableFieldIndex > 0);
                // This must run before the field selection below, since it clears and refills the
                // list and also sets whether linking is enabled.
                LoadTableFields();
                int nField = IsSame(chk => chk.TableFieldIndex) ? first.TableFieldIndex - 1 : -1;
                // An unlinked check, or a column number past the current list, leaves no
                // selection. For example, a TableFieldIndex of 0 gives nField -1, so nothing is
                // selected.
                comboBoxField.SelectedIndex = (nField >= 0 && nField < comboBoxField.Items.Count) ? nField : -1;
                if (IsSame(chk => chk.m_nTransparent)) num_clarity.Value = first.m_nTransparent; else num_clarity.Text = "";
            }
            IsLoading = false;
            // UpdateControls runs after the loading flag is cleared, and it reads
            // checkBoxLinkTable.Enabled, which LoadTableFields has just set.
            UpdateControls();
        }

        public void UpdateControls()
        {
            txt_name.Enabled = (m_listCheck.Count == 1);
            // The field list opens only when the link box is enabled and fully checked. The
            // Indeterminate state from a mixed selection keeps it disabled.
            comboBoxField.Enabled = checkBoxLinkTable.Enabled && checkBoxLinkTable.CheckState == CheckState.Checked;
        }

        #endregion

        /// <summary>
        /// 選択中の全チェックで値が同じか
        /// </summary>
        private bool IsSame<T>(Func<ItiCheck, T> getValue)
        {
            // Each check is compared with the first through object.Equals on the returned values.
            // The caller guarantees at least one check, so m_listCheck[0] exists.
            return m_listCheck.TrueForAll(chk => Equals(getValue(chk), getValue(m_listCheck[0])));
        }

        /// <summary>
        /// Shows the shared bool, or Indeterminate when the selected checks disagree.
        /// </summary>
        private void SetCheck(CheckBox chkBox, Func<ItiCheck, bool> getValue)
        {
            if (IsSame(getValue))
                chkBox.Checked = getValue(m_listCheck[0]);
            else
                chkBox.CheckState = CheckState.Indeterminate;
        }

        /// <summary>
        /// 表の列名（0 列目を除く）を連結先の一覧に入れる。表が 1 つでなければ連結できない
        /// </summary>
        private void LoadTableFields()
        {
            // The list is cleared first so that repeated RestoreProperties calls do not append
            // duplicate column names.
            comboBoxField.Items.Clear();
            FarPoint.Win.Spread.FpSpread spread = ItiApp.MainFrame.GetSpread();
            // Linking is offered only when a spread exists and has exactly one sheet. Otherwise
            // the list stays empty.
            checkBoxLinkTable.Enabled = (spread != null && spread.Sheets.Count == 1);
            if (!checkBoxLinkTable.Enabled) return;
            FarPoint.Win.Spread.SheetView sheet = spread.Sheets[0];
            // Column 0 is skipped, so list item i is sheet column i + 1.
            for (int c = 1; c < sheet.ColumnCount; c++)
            {
                string strHeader = sheet.Columns.Get(c).Label;
                // When a column has no label, the cell in header row 0 is used instead.
                if (string.IsNullOrEmpty(strHeader))
                    strHeader = Convert.ToString(sheet.ColumnHeader.Cells.Get(0, c).Value);
                comboBoxField.Items.Add(strHeader);
            }
        }

        /// <summary>
        /// 選択中の全チェックに変更を反映し、再描画する
        /// </summary>
        private void ApplyToChecks(Action<ItiCheck> action)
        {
            // The undo step is added before any check is changed, unless IsPreviewObjectPanel is
            // set.
            if (!ItiApp.IsPreviewObjectPanel)
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
            foreach (ItiCheck chk in m_listCheck)
            {
                action(chk);
            }
            // The redraw, the modified flag and the toolbar refresh happen once after all checks
            // change, not once per check.
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }

        #region event handler

        private void cmbCheckType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 comes from mixed types and is not a CHECK_TYPE, so it is not written.
            if (IsLoading || cmbCheckType.SelectedIndex < 0) return;
            ApplyToChecks(chk => chk.CheckType = (CHECK_TYPE)cmbCheckType.SelectedIndex);
            AutoValue.ItiCheckType = cmbCheckType.SelectedIndex;
        }

        private void labelCheckColor_Click(object sender, EventArgs e)
        {
            // Without a selection there is nothing to color. The dialog opens on the label's
            // color, which is the default back color when the checks' colors differ.
            if (m_listCheck.Count == 0) return;
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.ShowHelp = true;
            colorDialog.Color = labelCheckColor.BackColor;
            if (colorDialog.ShowDialog() != DialogResult.OK) return;

            // The label is set here because RestoreProperties is not run again after this change.
            labelCheckColor.BackColor = colorDialog.Color;
            ApplyToChecks(chk => chk.CheckColor = colorDialog.Color);
            AutoValue.ItiCheckColor = colorDialog.Color;
        }

        private void numWeight_ValueChanged(object sender, EventArgs e)
        {
            // Blank text means RestoreProperties found mixed weights, so nothing is written until
            // a number is entered.
            if (IsLoading || numWeight.Text == "") return;
            float fWeight = Convert.ToSingle(numWeight.Value);
            ApplyToChecks(chk => chk.Weight = fWeight);
            AutoValue.ItiCheckWeight = fWeight;
        }

        private void chkFixRate_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            // This handler keeps no AutoValue default; only the selected checks change.
            ApplyToChecks(chk => chk.FixRateForCheck = chkFixRate.Checked);
        }

        /// <summary>
        /// 表と連結しているチェックは、表の値も TRUE/FALSE に書き換わる
        /// </summary>
        private void chkChecked_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            ApplyToChecks(chk => chk.IsChecked = chkChecked.Checked);
            AutoValue.ItiCheckIsChecked = chkChecked.Checked;
        }

        private void chkShowOutline_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            ApplyToChecks(chk => chk.ShowOutline = chkShowOutline.Checked);
            AutoValue.ItiCheckShowOutline = chkShowOutline.Checked;
        }

        /// <summary>
        /// 連結すると選択中の列（未選択なら最初の列）の値を読み込む
        /// </summary>
        private void checkBoxLinkTable_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            // Linking needs at least one field. With an empty list, the else branch unlinks
            // instead.
            if (checkBoxLinkTable.Checked && comboBoxField.Items.Count > 0)
            {
                // When no field is chosen yet, the first one is picked. Because IsLoading is set,
                // comboBoxField_SelectedIndexChanged stays idle, and ApplyToChecks runs once,
                // giving one undo step. Index 0 becomes TableFieldIndex 1, which is sheet column
                // 1.
                if (comboBoxField.SelectedIndex < 0)
                {
                    IsLoading = true;
                    comboBoxField.SelectedIndex = 0;
                    IsLoading = false;
                }
                ApplyToChecks(chk => chk.TableFieldIndex = comboBoxField.SelectedIndex + 1);
            }
            else
            {
                // Unlinking goes through IsLink rather than through TableFieldIndex.
                ApplyToChecks(chk => chk.IsLink = false);
            }
            // Reloading shows the mark taken from the table and refreshes whether the field list
            // is enabled.
            RestoreProperties();
        }

        private void comboBoxField_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading || comboBoxField.SelectedIndex < 0) return;
            // Adding 1 turns the list position into the column number, so item 0 links column 1.
            ApplyToChecks(chk => chk.TableFieldIndex = comboBoxField.SelectedIndex + 1);
            RestoreProperties();
        }

        private void num_clarity_ValueChanged(object sender, EventArgs e)
        {
            // Blank text means mixed values, as with numWeight.
            if (IsLoading || num_clarity.Text == "") return;
            int nTransparent = Convert.ToInt32(num_clarity.Value);
            ApplyToChecks(chk => chk.m_nTransparent = nTransparent);
            AutoValue.ItiCheckTransparent = nTransparent;
        }

        #endregion

        #region 名前欄の処理

        private void txt_name_GotFocus(object sender, EventArgs e)
        {
            // The name is remembered so that txt_name_LostFocus can put it back when the document
            // refuses the new name.
            strTxtName = txt_name.Text;
        }

        private void txt_name_LostFocus(object sender, EventArgs e)
        {
            // Several checks have no single name to check, and their box is disabled anyway.
            if (m_listCheck.Count != 1) return;
            // 文書が名前を受け付けなければ元に戻す
            if (!ItiApp.MainFrame.Document.IsNameChangable(m_listCheck[0], txt_name.Text))
                txt_name.Text = strTxtName;
        }

        private void txt_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // フォーカスを移して名前の確認を行う
                tabCheck.Focus();
                // The key is left unhandled, so it still gets its default processing.
                e.Handled = false;
            }
        }

        #endregion

        private void tabPage1_Enter(object sender, EventArgs e)
        {
            // Both MainFrame flags are raised together on entering the page, and tabPage1_Leave
            // clears both.
            ItiApp.MainFrame.bIsPropertyPanelFocused = true;
            ItiApp.MainFrame.bIsTablePanelFocused = true;
        }

        private void tabPage1_Leave(object sender, EventArgs e)
        {
            ItiApp.MainFrame.bIsPropertyPanelFocused = false;
            ItiApp.MainFrame.bIsTablePanelFocused = false;
        }
    }
}
