/*
 * Previews a document and makes the toolbar's first button print it. On load, the document's print
 * controller is saved and replaced by a StandardPrintController for the preview. The print button
 * puts the saved controller back before printing, and closing the dialog restores it as well.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Alrinex.MainClasses
{
    /// <summary>
    /// 様式・表データの印刷プレビュー画面。
    /// ツールバーの印刷ボタンでプレビュー中のドキュメントを印刷する
    /// (Mono の PrintPreviewDialog では印刷ボタンが何もしないため、ここで印刷する)。
    /// </summary>
    public class CustomPrintPreviewDialog : PrintPreviewDialog
    {
        /// <summary>
        /// プレビュー前の印刷コントローラー(Mono はプレビュー用に差し替えたまま戻さないので、印刷と終了時に戻す)
        /// </summary>
        private PrintController printController;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomPrintPreviewDialog()
        {
            this.Text = "印刷プレビュー";
        }

        /// <summary>
        /// ツールバー(ToolBar 版)の印刷ボタンに印刷処理をつなぐ。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (this.Document != null)
            {
                // Kept so that printing and closing can put back the controller the document had
                // before the preview.
                printController = this.Document.PrintController;
                // 印刷後は PrintControllerWithStatusDialog になっており、Mono はそれをプレビュー用に差し替えず印刷してしまう
                this.Document.PrintController = new StandardPrintController();
            }
            base.OnLoad(e);
            // Each ToolBar child that has buttons gets the print handler; other controls are left
            // as they are.
            foreach (Control ctrl in this.Controls)
            {
                ToolBar toolBar = ctrl as ToolBar;
                if (toolBar != null && toolBar.Buttons.Count > 0)
                    toolBar.ButtonClick += new ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
            }
        }

        /// <summary>
        /// 先頭のボタン(印刷)が押されたらドキュメントを印刷する。
        /// </summary>
        private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            ToolBar toolBar = (ToolBar)sender;
            // Only the first button prints; the other buttons keep their default behaviour.
            if (toolBar.Buttons.IndexOf(e.Button) == 0 && this.Document != null)
            {
                // The saved controller is set before Print, so the real print goes through the
                // document's own controller and not the preview replacement.
                this.Document.PrintController = printController;
                this.Document.Print();
            }
        }

        /// <summary>
        /// 閉じる時にドキュメントの印刷コントローラーを戻す。
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // printController stays null when there was no Document at load, and then nothing is
            // restored.
            if (this.Document != null && printController != null)
                this.Document.PrintController = printController;
            base.OnFormClosed(e);
        }
    }
}
