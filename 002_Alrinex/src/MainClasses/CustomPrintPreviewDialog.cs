using System.Windows.Forms;

namespace Alrinex.MainClasses
{
    /// <summary>
    /// 様式・表データの印刷プレビュー画面。
    /// </summary>
    public class CustomPrintPreviewDialog : PrintPreviewDialog
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomPrintPreviewDialog()
        {
            this.Text = "印刷プレビュー";
        }
    }
}
