/*
 * プロパティ欄を切り離したときに表示するフローティングのツールウィンドウ(ItiTblDlgFrame の対)。
 * ユーザーが閉じたときは、閉じずにプロパティ欄をメインウィンドウのパネルに戻す。
 */
using System;
using System.Windows.Forms;
using Alrinex;

namespace Alrinex.PropSheet.Commons
{
    /// <summary>
    /// フローティングのプロパティウィンドウ
    /// </summary>
    public partial class ItiPrpDlgFrame : Form
    {
        /// <summary>
        /// ドッキング先のプロパティパネル
        /// </summary>
        private Panel m_prpPanel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="prpPanel">ドッキング先のプロパティパネル</param>
        public ItiPrpDlgFrame(Panel prpPanel)
        {
            InitializeComponent();
            m_prpPanel = prpPanel;
        }

        /// <summary>
        /// 表示してもメインウィンドウからフォーカスを奪わない。
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ユーザーが閉じたときは、ウィンドウを閉じずにプロパティ欄をパネルに戻す(ドッキング)。
        /// </summary>
        private void ItiPrpDlgFrame_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close the user starts is turned into docking; closes for any other reason
            // pass through and really close the form.
            if (e.CloseReason != CloseReason.UserClosing)
                return;

            // Cancelling keeps this instance and its m_prpPanel reference alive, so the same
            // window can be shown again later.
            e.Cancel = true;
            if (ItiApp.MainFrame != null)
            {
                // When a main window exists, putting the pane back is left to it.
                ItiApp.MainFrame.ShowPropertyWnd(true);
            }
            else
            {
                // Controls[0] is read again on each pass because adding a control to another
                // parent removes it from this form's collection, so the count falls to zero.
                while (Controls.Count > 0)
                    m_prpPanel.Controls.Add(Controls[0]);
                // The form is hidden, not closed, so it can be reused.
                Hide();
            }
        }
    }
}
