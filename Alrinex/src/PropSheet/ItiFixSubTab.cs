/*
 * The "配置" tab shared by every property pane: MainFrame.AddNewPropertyDlg moves the first
 * TabPage of a fresh ItiFixSubTab into each pane and keeps the ItiFixSubTab in its size list, so
 * this class keeps driving the moved controls. The pane itself is shown when the selection mixes
 * objects of different property types. It shows and edits, for every selected object, the
 * position and size (in the document unit), the lock, the print flag and the transparency;
 * differing values are shown blank or indeterminate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alrinex.Extension;
using Alrinex.MainClasses;
using Alrinex.Objects;

namespace Alrinex.PropSheet
{
    /// <summary>
    /// 位置・サイズ・固定・印刷・透明度のプロパティページ
    /// </summary>
    internal partial class ItiFixSubTab : System.Windows.Forms.Form, InterfaceObjectProperty
    {
        /// <summary>
        /// 表示中の選択オブジェクト
        /// </summary>
        private List<ItiDrawObject> m_listObjects = new List<ItiDrawObject>();

        public ItiFixSubTab()
        {
            InitializeComponent();
        }

        #region InterfaceObjectProperty メンバ

        /// <summary>
        /// コントロールを更新中（変更をオブジェクトに反映しない）
        /// </summary>
        public bool IsLoading { get; set; }

        public TabControl PropertyContainer
        {
            // The pages of tabFix may be shown inside another container, but their controls stay
            // wired to the handlers below, which act on this instance's m_listObjects.
            get { return tabFix; }
        }

        public Type GetOwnerItiDrawObjectType()
        {
            // The base drawing-object type is returned, so the page applies to objects of any
            // kind.
            return typeof(ItiDrawObject);
        }

        /// <summary>
        /// 選択中のオブジェクトから値を読み込む
        /// </summary>
        public void RestoreProperties()
        {
            // IsLoading is raised first because setting Value, Text, Checked and CheckState below
            // fires the change handlers, which would otherwise write the loaded values back to the
            // objects and add undo entries.
            IsLoading = true;
            // The list is rebuilt on every call; with no view or no selection it stays empty, and
            // the controls keep what they showed before.
            m_listObjects.Clear();
            if (ItiApp.MainFrame.View != null)
                m_listObjects.AddRange(ItiApp.MainFrame.View.SelctedObjectAll);
            // SetNumber and SetCheck read m_listObjects[0], so they only run when at least one
            // object is selected.
            if (m_listObjects.Count > 0)
            {
                // The document's unit enum value is used as an index into the table of unit texts.
                labelUnitPos.Text = labelUnitSize.Text = ItiDocument.UNIT_TEXT_ENGLISH[(int)ItiApp.MainFrame.Document.m_enumUnit];
                SetNumber(numX, obj => ToUnit(GetBounds(obj).Location).X);
                SetNumber(numY, obj => ToUnit(GetBounds(obj).Location).Y);
                // Width and height go through the same point conversion as the position, with X
                // carrying the width and Y the height.
                SetNumber(numWidth, obj => ToUnit(new PointF(GetBounds(obj).Width, GetBounds(obj).Height)).X);
                SetNumber(numHeight, obj => ToUnit(new PointF(GetBounds(obj).Width, GetBounds(obj).Height)).Y);
                SetCheck(chk_fix, obj => obj.SetLockRegion);
                SetCheck(chk_print, obj => obj.IsPrinted);
                // Transparency is shown as stored, with no unit conversion and with num_clarity's
                // zero decimal places.
                SetNumber(num_clarity, obj => obj.m_nTransparent);
                track_clarity.Value = (int)num_clarity.Value;
            }
            // The flag is cleared before UpdateControls, which only changes Enabled and fires no
            // value handlers.
            IsLoading = false;
            UpdateControls();
        }

        /// <summary>
        /// 固定されているときは位置とサイズを変更できない
        /// </summary>
        public void UpdateControls()
        {
            // The four boxes can be edited only when something is selected and no selected object
            // is locked or a group member; for example, three free objects plus one locked object
            // disable all four.
            bool bCanMove = m_listObjects.Count > 0 && !m_listObjects.Exists(obj => obj.SetLockRegion || obj.m_bIsGroupMember);
            numX.Enabled = numY.Enabled = numWidth.Enabled = numHeight.Enabled = bCanMove;
        }

        #endregion

        #region 値の変換

        /// <summary>
        /// 外枠（左上が原点、幅・高さは正）
        /// </summary>
        private static RectangleF GetBounds(ItiDrawObject obj)
        {
            // A Region may have a negative width or height (the resize code keeps the sign), so
            // displayed and compared values are taken from the normalized rectangle.
            return ItiDrawObject.Normalize(obj.Region);
        }

        /// <summary>
        /// 文書の座標 → 現在の単位
        /// </summary>
        private static PointF ToUnit(PointF pt)
        {
            // The second argument tells the conversion whether the document has a background
            // image.
            return ItiDocument.GetValueInCurrentUnit(pt, ItiApp.MainFrame.Document.BackgroundImage != null);
        }

        /// <summary>
        /// 全オブジェクトで同じ値なら表示し、違えば空欄にする
        /// </summary>
        private void SetNumber(NumericUpDownEx num, Func<ItiDrawObject, float> getValue)
        {
            float fValue = getValue(m_listObjects[0]);
            // Values within 0.05 of the first object's value count as equal; for example, 12.02
            // and 12.06 match, and the box shows 12.0 after rounding to one decimal place.
            if (m_listObjects.Exists(obj => Math.Abs(getValue(obj) - fValue) > 0.05f))
                num.Text = "";
            else
                num.Value = Math.Round(Convert.ToDecimal(fValue), num.DecimalPlaces);
        }

        /// <summary>
        /// 全オブジェクトで同じ値ならその状態、違えば中間状態にする
        /// </summary>
        private void SetCheck(CheckBox chk, Func<ItiDrawObject, bool> getValue)
        {
            bool bValue = getValue(m_listObjects[0]);
            // A single object that differs from the first one puts the box into the mixed state.
            if (m_listObjects.Exists(obj => getValue(obj) != bValue))
                chk.CheckState = CheckState.Indeterminate;
            else
                chk.Checked = bValue;
        }

        #endregion

        #region event handler

        /// <summary>
        /// 位置・サイズの変更（sender で X, Y, 幅, 高さを区別する）
        /// </summary>
        private void numPosition_ValueChanged(object sender, EventArgs e)
        {
            // A blank box means the selection has mixed values, and its Value must not be applied
            // to the objects.
            if (IsLoading || m_listObjects.Count == 0 || ((Control)sender).Text == "") return;

            // A snapshot of the document's object list is taken for undo before any change, except
            // in the preview object panel.
            if (!ItiApp.IsPreviewObjectPanel)
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
            // The boxes are converted back to pixels, but for each object only the value of the
            // box that raised the event is applied.
            PointF ptPos = ItiDocument.GetValueInPixel(new PointF((float)numX.Value, (float)numY.Value));
            PointF ptSize = ItiDocument.GetValueInPixel(new PointF((float)numWidth.Value, (float)numHeight.Value));
            foreach (ItiDrawObject obj in m_listObjects)
            {
                // Locked objects are left unchanged.
                if (obj.SetLockRegion) continue;
                RectangleF rt = obj.Region;
                RectangleF rtBounds = GetBounds(obj);
                // Moves shift Region by the gap between the target and the normalized edge; for
                // example, X=50 and Width=-30 give a left edge of 20, and entering 25 adds 5, so X
                // becomes 55. Resizes keep the sign of the width or height and never go below
                // MinimumSize.
                if (sender == numX)
                    rt.X += ptPos.X - rtBounds.X;
                else if (sender == numY)
                    rt.Y += ptPos.Y - rtBounds.Y;
                else if (sender == numWidth)
                    rt.Width = (rt.Width < 0 ? -1f : 1f) * Math.Max(ptSize.X, obj.MinimumSize().Width);
                else
                    rt.Height = (rt.Height < 0 ? -1f : 1f) * Math.Max(ptSize.Y, obj.MinimumSize().Height);
                // 大きさは Size で、位置は Region で反映する（ItiGroup と同じ）
                if (!obj.MustGenerateRegionChange && rt.Size != obj.Region.Size)
                    obj.Size = new SizeF(Math.Abs(rt.Width), Math.Abs(rt.Height));
                // Region is assigned last, after Size has been set, so the edited rectangle is
                // what remains on the object.
                obj.Region = rt;
            }
            // Position and size edits do not rebuild the object list window.
            ApplyChanges(false);
        }

        private void chk_fix_CheckedChanged(object sender, EventArgs e)
        {
            // The box's state is copied to every selected object.
            if (IsLoading) return;
            foreach (ItiDrawObject obj in m_listObjects)
            {
                obj.SetLockRegion = chk_fix.Checked;
            }
            // Lock changes also restore the object list window.
            ApplyChanges(true);
        }

        private void chk_print_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            foreach (ItiDrawObject obj in m_listObjects)
            {
                obj.IsPrinted = chk_print.Checked;
            }
            ApplyChanges(true);
        }

        private void num_clarity_ValueChanged(object sender, EventArgs e)
        {
            // A blank box means mixed values and is ignored.
            if (IsLoading || num_clarity.Text == "") return;
            foreach (ItiDrawObject obj in m_listObjects)
            {
                SetTransparent(obj, Convert.ToInt32(num_clarity.Value));
            }
            // The flag surrounds the slider update so that no handler treats it as a user edit.
            IsLoading = true;
            track_clarity.Value = (int)num_clarity.Value;
            IsLoading = false;
            ApplyChanges(false);
        }

        private void track_clarity_Scroll(object sender, EventArgs e)
        {
            // Setting Value raises num_clarity_ValueChanged, which writes the objects and syncs
            // the slider back; assigning an equal value raises no event.
            if (IsLoading) return;
            // 数値ボックスの変更処理で反映する
            num_clarity.Value = track_clarity.Value;
        }

        /// <summary>
        /// 透明度を設定する（グループはメンバーに、表は各セルにも設定する）
        /// </summary>
        private static void SetTransparent(ItiDrawObject obj, int nTransparent)
        {
            // Groups recurse, so members of nested groups are reached as well; table cells only
            // get their own field set.
            obj.m_nTransparent = nTransparent;
            if (obj is ItiGroup)
                foreach (ItiDrawObject member in ((ItiGroup)obj).m_listGroupObject) SetTransparent(member, nTransparent);
            if (obj is ItiTableLink)
                foreach (ItiRect cell in ((ItiTableLink)obj).m_listLinkRect) cell.m_nTransparent = nTransparent;
        }

        /// <summary>
        /// 変更後の再描画・変更フラグ・表示の更新
        /// </summary>
        private void ApplyChanges(bool bRestoreObjectList)
        {
            // The object list window is refreshed only when the caller asks for it and the window
            // exists.
            if (bRestoreObjectList && ItiApp.MainFrame.form_view_objects != null) ItiApp.MainFrame.form_view_objects.Restore();
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            // 他のページの値も合わせる（フォーカスは移さない）
            ItiApp.MainFrame.m_bItiRectIsRotatingByAngleNumeric = true;
            // The rotation flag set above is raised right before this refresh of the other pages.
            ItiApp.MainFrame.RefreshProperty();
        }

        private void tabPage1_Enter(object sender, EventArgs e)
        {
            // Both focus flags are set when the page is entered and cleared together when it is
            // left.
            ItiApp.MainFrame.bIsPropertyPanelFocused = true;
            ItiApp.MainFrame.bIsTablePanelFocused = true;
        }

        private void tabPage1_Leave(object sender, EventArgs e)
        {
            ItiApp.MainFrame.bIsPropertyPanelFocused = false;
            ItiApp.MainFrame.bIsTablePanelFocused = false;
        }

        #endregion
    }
}
