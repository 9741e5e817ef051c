/*
 * Property pane for shapes (ItiShape: line, rectangle, ellipse, rounded rectangle, star, diamond,
 * heart and check marks). RestoreProperties gathers the selected shapes and shows their shared
 * values (blank or indeterminate where they differ) while IsLoading keeps the handlers idle. Each
 * handler writes its value to every selected shape, records an undo step, redraws, marks the
 * document modified and keeps the value as the default for new shapes
 * (ItiRegistry.AutoValue.ItiShape*). Controls that do not apply to the selected kinds (line ends
 * for non-lines, fill for lines and check marks, rounding, star points) are disabled.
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
    /// 図形オブジェクトのプロパティページ
    /// </summary>
    internal partial class ItiPrpShape : System.Windows.Forms.Form, InterfaceObjectProperty
    {
        /// <summary>
        /// 選択中の図形オブジェクト
        /// </summary>
        private List<ItiShape> m_listShape = new List<ItiShape>();
        /// <summary>
        /// 名前欄がフォーカスを得たときの名前（変更できないときに戻す）
        /// </summary>
        private string strTxtName = "";

        public ItiPrpShape()
        {
            InitializeComponent();
        }

        #region InterfaceObjectProperty メンバ

        public bool IsLoading { get; set; }

        public TabControl PropertyContainer
        {
            get { return tabShape; }
        }

        public Type GetOwnerItiDrawObjectType()
        {
            return typeof(ItiShape);
        }

        /// <summary>
        /// 選択中の図形から値を読み込む
        /// </summary>
        public void RestoreProperties()
        {
            // IsLoading is raised before anything is touched, so each value assignment below fires
            // its control's change handler, which returns at once without writing back to the
            // shapes.
            IsLoading = true;
            m_listShape.Clear();
            // Only ItiShape objects are kept from the selection; other selected kinds are ignored.
            // If none remain, the controls keep whatever they last showed.
            foreach (ItiDrawObject obj in ItiApp.MainFrame.View.SelctedObjectAll)
            {
                if (obj is ItiShape) m_listShape.Add((ItiShape)obj);
            }
            if (m_listShape.Count > 0)
            {
                ItiShape first = m_listShape[0];
                // A name is shown only for a single shape, because several shapes have no single
                // name to edit.
                txt_name.Text = (m_listShape.Count > 1) ? "" : first.Name;
                SetCheck(chkEdged, s => s.m_bEdged);
                // Colours are compared by ToArgb, so alpha counts. For example, red and blue pens
                // show the default back colour, which marks a mixed value. A shared colour is
                // shown with alpha forced to 255.
                labelPenColor.BackColor = IsSame(s => s.m_colorPen.ToArgb()) ? Color.FromArgb(255, first.m_colorPen) : Control.DefaultBackColor;
                SetNumber(numPenWidth, s => s.m_fPenWidth);
                SetCheck(chkDashLine, s => s.m_bDashLine);
                SetNumber(numDash1, s => s.m_fDash1);
                SetNumber(numDash2, s => s.m_fDash2);
                SetCheck(chkFilled, s => s.m_bFilled);
                labelBrushColor.BackColor = IsSame(s => s.m_colorBrush.ToArgb()) ? Color.FromArgb(255, first.m_colorBrush) : Control.DefaultBackColor;
                SetIndex(cmbFillPattern, s => s.m_nFillPattern);
                SetIndex(cmbLineBegin, s => s.m_nLineStyleBegin);
                SetIndex(cmbLineEnd, s => s.m_nLineStyleEnd);
                SetNumber(numSizeBegin, s => s.m_fSizeBeginPt);
                SetNumber(numSizeEnd, s => s.m_fSizeEndPt);
                SetNumber(numRoundedSize, s => s.m_nRoundedSize);
                SetNumber(numBorn, s => s.m_nNumberOfBorn);
                // The angle is rounded before it is compared, so 9.6 and 10.4 both become 10 and
                // count as the same value.
                SetNumber(numAngle, s => (float)Math.Round(s.Curl));
            }
            // IsLoading is cleared before UpdateControls, which reads the check states just set
            // above.
            IsLoading = false;
            UpdateControls();
        }

        /// <summary>
        /// 図形の種類と各チェックボックスに合わせてコントロールを有効にする
        /// </summary>
        public void UpdateControls()
        {
            txt_name.Enabled = (m_listShape.Count == 1);
            // The Count check is needed because TrueForAll on an empty list returns true, which
            // would enable the line-end controls with nothing selected.
            bool bAllLine = m_listShape.Count > 0 && m_listShape.TrueForAll(s => s.m_shape == ItiKindShape.line);
            // 直線とチェックマークは塗りつぶさない
            bool bCanFill = !m_listShape.Exists(s => s.m_shape == ItiKindShape.line || s.m_shape >= ItiKindShape.check1);
            // An Indeterminate edge box still enables the pen controls, so a mixed selection can
            // get one pen value. Only Unchecked turns them off.
            labelPenColor.Enabled = numPenWidth.Enabled = chkDashLine.Enabled = chkEdged.CheckState != CheckState.Unchecked;
            // The dash lengths need the dash box enabled and fully Checked; a mixed
            // (Indeterminate) dash state disables them.
            numDash1.Enabled = numDash2.Enabled = chkDashLine.Enabled && chkDashLine.CheckState == CheckState.Checked;
            chkFilled.Enabled = bCanFill;
            labelBrushColor.Enabled = cmbFillPattern.Enabled = bCanFill && chkFilled.CheckState == CheckState.Checked;
            cmbLineBegin.Enabled = cmbLineEnd.Enabled = numSizeBegin.Enabled = numSizeEnd.Enabled = bAllLine;
            // Rounding and star points apply only when the selection is non-empty and every shape
            // is of that one kind.
            numRoundedSize.Enabled = m_listShape.Count > 0 && m_listShape.TrueForAll(s => s.m_shape == ItiKindShape.roundedrectangle);
            numBorn.Enabled = m_listShape.Count > 0 && m_listShape.TrueForAll(s => s.m_shape == ItiKindShape.star);
            // The angle cannot be changed if even one selected shape has a locked region or
            // belongs to a group.
            numAngle.Enabled = !m_listShape.Exists(s => s.SetLockRegion || s.m_bIsGroupMember);
        }

        #endregion

        #region 値の表示

        /// <summary>
        /// 選択中の全図形で値が同じか
        /// </summary>
        private bool IsSame<T>(Func<ItiShape, T> getValue)
        {
            // Each value is compared with the first shape's value through object.Equals, so floats
            // must match exactly. For example, 1.0 and 1.0000001 count as different and show as
            // blank. Callers use this only when the list is non-empty.
            return m_listShape.TrueForAll(s => Equals(getValue(s), getValue(m_listShape[0])));
        }

        private void SetCheck(CheckBox chkBox, Func<ItiShape, bool> getValue)
        {
            // Assigning Checked gives a plain Checked or Unchecked state, clearing any earlier
            // Indeterminate.
            if (IsSame(getValue))
                chkBox.Checked = getValue(m_listShape[0]);
            else
                chkBox.CheckState = CheckState.Indeterminate;
        }

        private void SetNumber(NumericUpDownEx num, Func<ItiShape, float> getValue)
        {
            // Blank text marks mixed values. Every numeric handler tests Text == "" so that this
            // blank is never written back.
            if (IsSame(getValue))
                num.Value = Convert.ToDecimal(getValue(m_listShape[0]));
            else
                num.Text = "";
        }

        private void SetIndex(ComboBox cmb, Func<ItiShape, int> getValue)
        {
            // The index is read from the first shape. A mismatch, or a value outside the item
            // list, selects -1. For example, a stored 6 with only 4 items shows no item, and the
            // handlers ignore -1.
            int nIndex = getValue(m_listShape[0]);
            cmb.SelectedIndex = (IsSame(getValue) && nIndex >= 0 && nIndex < cmb.Items.Count) ? nIndex : -1;
        }

        #endregion

        /// <summary>
        /// 選択中の全図形に変更を反映し、再描画する
        /// </summary>
        private void ApplyToShapes(Action<ItiShape> action)
        {
            // The undo record is added before the loop changes any shape. It is skipped while the
            // preview object panel is active.
            if (!ItiApp.IsPreviewObjectPanel)
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
            foreach (ItiShape shape in m_listShape)
            {
                action(shape);
            }
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            // The enabled states are computed again because a change such as unticking Edged or
            // Filled turns dependent controls on or off.
            UpdateControls();
        }

        /// <summary>
        /// 色の選択。OK のときだけ色を返す
        /// </summary>
        private bool SelectColor(Label label)
        {
            // With no shapes selected, no dialog opens and the caller applies nothing.
            if (m_listShape.Count == 0) return false;
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.ShowHelp = true;
            // The dialog starts from the label's colour, which is the default back colour when the
            // selection's colours differ.
            colorDialog.Color = label.BackColor;
            if (colorDialog.ShowDialog() != DialogResult.OK) return false;
            // The label is recoloured only on OK, and the caller then copies this colour to the
            // shapes.
            label.BackColor = colorDialog.Color;
            return true;
        }

        #region event handler

        private void chkEdged_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            // Checked is true for both Checked and Indeterminate. The shape default is updated
            // only after the change has been applied.
            ApplyToShapes(s => s.m_bEdged = chkEdged.Checked);
            AutoValue.ItiShapeIsEdged = chkEdged.Checked;
        }

        private void labelPenColor_Click(object sender, EventArgs e)
        {
            // Nothing happens when the label is disabled or the colour dialog is cancelled.
            if (!labelPenColor.Enabled || !SelectColor(labelPenColor)) return;
            ApplyToShapes(s => s.m_colorPen = labelPenColor.BackColor);
            AutoValue.ItiShapePenColor = labelPenColor.BackColor;
        }

        private void numPenWidth_ValueChanged(object sender, EventArgs e)
        {
            // Value is a decimal and is converted to float once, outside the lambda, so every
            // shape gets the same number.
            if (IsLoading || numPenWidth.Text == "") return;
            float fWidth = Convert.ToSingle(numPenWidth.Value);
            ApplyToShapes(s => s.m_fPenWidth = fWidth);
            AutoValue.ItiShapeFPenWidth = fWidth;
        }

        private void chkDashLine_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            ApplyToShapes(s => s.m_bDashLine = chkDashLine.Checked);
            AutoValue.ItiShapeIsDashLine = chkDashLine.Checked;
        }

        private void numDash1_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading || numDash1.Text == "") return;
            float fDash = Convert.ToSingle(numDash1.Value);
            ApplyToShapes(s => s.m_fDash1 = fDash);
            AutoValue.ItiShapeFDash1 = fDash;
        }

        private void numDash2_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading || numDash2.Text == "") return;
            float fDash = Convert.ToSingle(numDash2.Value);
            ApplyToShapes(s => s.m_fDash2 = fDash);
            AutoValue.ItiShapeFDash2 = fDash;
        }

        private void chkFilled_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            ApplyToShapes(s => s.m_bFilled = chkFilled.Checked);
            AutoValue.ItiShapeIsFilled = chkFilled.Checked;
        }

        private void labelBrushColor_Click(object sender, EventArgs e)
        {
            if (!labelBrushColor.Enabled || !SelectColor(labelBrushColor)) return;
            ApplyToShapes(s => s.m_colorBrush = labelBrushColor.BackColor);
            AutoValue.ItiShapeBrushColor = labelBrushColor.BackColor;
        }

        /// <summary>
        /// 項目の番号がそのまま ItiShape.m_nFillPattern になる（0 = 単色、1～6 = 模様）
        /// </summary>
        private void cmbFillPattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 appears when RestoreProperties found mixed or out-of-range values; it is not a
            // user choice.
            if (IsLoading || cmbFillPattern.SelectedIndex < 0) return;
            ApplyToShapes(s => s.m_nFillPattern = cmbFillPattern.SelectedIndex);
            AutoValue.ItiShapeNFillPattern = cmbFillPattern.SelectedIndex;
        }

        /// <summary>
        /// 項目の番号がそのまま線の端の形の番号になる（0 = なし、1～5）
        /// </summary>
        private void cmbLineBegin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading || cmbLineBegin.SelectedIndex < 0) return;
            ApplyToShapes(s => s.m_nLineStyleBegin = cmbLineBegin.SelectedIndex);
            AutoValue.ItiShapeLineStyleBegin = cmbLineBegin.SelectedIndex;
        }

        private void cmbLineEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading || cmbLineEnd.SelectedIndex < 0) return;
            ApplyToShapes(s => s.m_nLineStyleEnd = cmbLineEnd.SelectedIndex);
            AutoValue.ItiShapeLineStyleEnd = cmbLineEnd.SelectedIndex;
        }

        private void numSizeBegin_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading || numSizeBegin.Text == "") return;
            float fSize = Convert.ToSingle(numSizeBegin.Value);
            ApplyToShapes(s => s.m_fSizeBeginPt = fSize);
            AutoValue.ItiShapeSizeBeginPt = fSize;
        }

        private void numSizeEnd_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading || numSizeEnd.Text == "") return;
            float fSize = Convert.ToSingle(numSizeEnd.Value);
            ApplyToShapes(s => s.m_fSizeEndPt = fSize);
            AutoValue.ItiShapeSizeEndPt = fSize;
        }

        private void numRoundedSize_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading || numRoundedSize.Text == "") return;
            // Convert.ToInt32 rounds any fractional Value to the nearest whole number, with halves
            // going to the even one, before it is stored.
            int nSize = Convert.ToInt32(numRoundedSize.Value);
            ApplyToShapes(s => s.m_nRoundedSize = nSize);
            AutoValue.ItiShapeRoundedSize = nSize;
        }

        private void numBorn_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading || numBorn.Text == "") return;
            int nBorn = Convert.ToInt32(numBorn.Value);
            ApplyToShapes(s => s.m_nNumberOfBorn = nBorn);
            AutoValue.ItiShapeNumOfBorn = nBorn;
        }

        /// <summary>
        /// 角度は 0 以上 360 未満にして設定する（370 → 10、-15 → 345）
        /// </summary>
        private void numAngle_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading || numAngle.Text == "") return;
            // C# % keeps the sign of the dividend, so 360 is added before taking % again. For
            // example, 720 gives 0, then 360, then 0.
            float fAngle = (Convert.ToSingle(numAngle.Value) % 360f + 360f) % 360f;
            // Writing the normalised value raises ValueChanged again. The raised IsLoading makes
            // that nested call return instead of applying twice.
            IsLoading = true;
            numAngle.Value = Convert.ToDecimal(fAngle);
            IsLoading = false;
            // Shapes receive the normalised angle, matching what the box now shows.
            ApplyToShapes(s => s.Curl = fAngle);
            AutoValue.ItiShapeAngle = fAngle;
        }

        #endregion

        #region 名前欄の処理

        private void txt_name_GotFocus(object sender, EventArgs e)
        {
            // The text at focus time is kept so that an unacceptable edit can be restored on
            // LostFocus.
            strTxtName = txt_name.Text;
        }

        private void txt_name_LostFocus(object sender, EventArgs e)
        {
            // The name can only be edited for exactly one shape, matching the enabled state set in
            // UpdateControls.
            if (m_listShape.Count != 1) return;
            // 文書が名前を受け付けなければ元に戻す
            if (!ItiApp.MainFrame.Document.IsNameChangable(m_listShape[0], txt_name.Text))
                txt_name.Text = strTxtName;
        }

        private void txt_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // フォーカスを移して名前の確認を行う
                tabShape.Focus();
                // The key is left unhandled so its normal processing continues after the focus
                // move.
                e.Handled = false;
            }
        }

        #endregion

        private void tabPage1_Enter(object sender, EventArgs e)
        {
            // Both main-frame flags are set on Enter and cleared on Leave, so they stay true only
            // while this page holds focus.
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
