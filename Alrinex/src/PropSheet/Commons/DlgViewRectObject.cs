/*
 * 文字オブジェクトの一覧と、数式による参照関係を表示するモードレスウィンドウ。
 * 一覧で選んだオブジェクトは背景ビューで選択され、下の一覧にはそのオブジェクトを数式で参照している
 * オブジェクトが表示される。ドキュメントが変わったときは MainFrame が Restore を呼ぶ。
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alrinex.Objects;

namespace Alrinex.PropSheet.Commons
{
    /// <summary>
    /// 文字オブジェクトの相関関係の表示
    /// </summary>
    internal partial class DlgViewRectObject : Form
    {
        /// <summary>
        /// 一覧の再読込中(選択イベントを無視する)
        /// </summary>
        private bool m_bLoading = false;

        /// <summary>
        /// 一覧に表示中の文字オブジェクト
        /// </summary>
        private List<ItiRect> m_listRects = new List<ItiRect>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DlgViewRectObject()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ドキュメントの文字オブジェクトを読み直して表示を更新する。
        /// 背景ビューで 1 つだけ選択されている文字オブジェクトがあれば、その行を選択する。
        /// </summary>
        public void Restore()
        {
            // m_bLoading is needed because Items.Clear and Selected = true raise
            // SelectedIndexChanged. Without it the handler would reset the view's selection and
            // refresh the main window in the middle of the reload.
            MainFrame frame = ItiApp.MainFrame;
            m_bLoading = true;
            listViewRects.BeginUpdate();
            listViewRects.Items.Clear();
            m_listRects.Clear();
            // Only top-level objects and the direct members of groups are collected, so a group
            // inside a group is not searched. Row i of listViewRects always stands for
            // m_listRects[i], and the selection handler relies on this.
            if (frame != null && frame.Document != null)
            {
                foreach (ItiDrawObject obj in frame.Document.m_listObjects)
                {
                    if (obj is ItiRect)
                        m_listRects.Add((ItiRect)obj);
                    else if (obj is ItiGroup)
                    {
                        foreach (ItiDrawObject member in ((ItiGroup)obj).m_listGroupObject)
                        {
                            if (member is ItiRect)
                                m_listRects.Add((ItiRect)member);
                        }
                    }
                }
            }
            foreach (ItiRect rect in m_listRects)
            {
                ListViewItem item = new ListViewItem(rect.Name);
                item.SubItems.Add(GetModeName(rect.TextMode));
                item.SubItems.Add(rect.Text);
                item.SubItems.Add(rect.TextMode == ItiRectTextMode.Formula ? rect.FormulaText : "");
                listViewRects.Items.Add(item);
            }
            ItiRect selected = null;
            // A row is preselected only when exactly one object is selected and it is an ItiRect
            // in the list. For example, with two objects selected no row is marked and the lower
            // list is cleared.
            if (frame != null && frame.View != null && frame.View.SelctedObjectAll != null && frame.View.SelctedObjectAll.Count == 1)
                selected = frame.View.SelctedObjectAll[0] as ItiRect;
            int idx = selected == null ? -1 : m_listRects.IndexOf(selected);
            if (idx >= 0)
            {
                listViewRects.Items[idx].Selected = true;
                listViewRects.Items[idx].EnsureVisible();
            }
            listViewRects.EndUpdate();
            // Passing null when no row matched clears the lower list and resets its label.
            ShowReferences(idx >= 0 ? selected : null);
            m_bLoading = false;
        }

        /// <summary>
        /// 文字の種類の表示名
        /// </summary>
        private static string GetModeName(ItiRectTextMode mode)
        {
            switch (mode)
            {
                case ItiRectTextMode.Field:
                    return "表フィールド";
                case ItiRectTextMode.Formula:
                    return "数式";
                case ItiRectTextMode.Date:
                    return "日付";
                default:
                    return "文字";
            }
        }

        /// <summary>
        /// rect を数式で参照しているオブジェクトを下の一覧に表示する。
        /// 数式の表示文字列では参照先の名前が「"名前"」の形で、数式ではキーボードで入力した「n番号」の形でも入っている。
        /// </summary>
        private void ShowReferences(ItiRect rect)
        {
            listReferences.Items.Clear();
            labelReferences.Text = rect == null ? "参照しているオブジェクト" : "「" + rect.Name + "」を参照しているオブジェクト";
            if (rect == null)
                return;
            // A reference is found in one of two ways. The first is the quoted name in
            // FormulaText. The second is "n" plus Index in Formula, not preceded by a letter and
            // not followed by a digit. With Index 3 this matches "n3+1" and "(n3)" but not "n30"
            // or "an3".
            string strKey = "\"" + rect.Name + "\"";
            System.Text.RegularExpressions.Regex regIndex = new System.Text.RegularExpressions.Regex(@"(?<![A-Za-z])n" + rect.Index + @"(?!\d)");
            foreach (ItiRect other in m_listRects)
            {
                // The object itself is skipped, and only formula-mode objects are tested.
                if (other != rect && other.TextMode == ItiRectTextMode.Formula && ((other.FormulaText != null && other.FormulaText.Contains(strKey)) || regIndex.IsMatch(other.Formula)))
                    listReferences.Items.Add(other.Name + " : " + other.FormulaText);
            }
        }

        /// <summary>
        /// 一覧で選んだオブジェクトを背景ビューで選択する。
        /// </summary>
        private void listViewRects_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is done during Restore. Nothing is done either when the selection count is
            // 0, which happens while one row is deselected before another is selected.
            if (m_bLoading || listViewRects.SelectedIndices.Count != 1)
                return;
            // The row index maps straight into m_listRects, so the lists must not be changed
            // outside Restore.
            ItiRect rect = m_listRects[listViewRects.SelectedIndices[0]];
            ShowReferences(rect);
            MainFrame frame = ItiApp.MainFrame;
            if (frame == null || frame.View == null)
                return;
            // Clearing first makes the picked object the only selection. Then the workspace is
            // repainted and the property panel and toolbar are refreshed to match it.
            frame.View.ClearSelectObjectList(frame.Workspace);
            frame.View.SelctedObjectAll.Add(rect);
            frame.Workspace.Invalidate();
            frame.ShowProperty();
            frame.UpdateToolStrip();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            Restore();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DlgViewRectObject_Load(object sender, EventArgs e)
        {
            // The list is filled when the window first opens. After that, only Restore calls or
            // the refresh button update it.
            Restore();
        }

        /// <summary>
        /// 閉じたらメインウィンドウの参照を外し、メニューの状態を更新する。
        /// </summary>
        private void DlgViewRectObject_FormClosed(object sender, FormClosedEventArgs e)
        {
            MainFrame frame = ItiApp.MainFrame;
            // The reference is cleared only while MainFrame still points to this instance, so it
            // cannot clear a newer window's reference.
            if (frame != null && frame.form_view_text_object == this)
            {
                frame.form_view_text_object = null;
                // The toolbar is updated only when the user closes the window. For other close
                // reasons, such as application shutdown, this is skipped.
                if (e.CloseReason == CloseReason.UserClosing)
                    frame.UpdateToolStrip();
            }
        }
    }
}
