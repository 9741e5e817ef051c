/*
 * Prompts to set the printed test page in the scanner, giving Yes or Cancel.
 */
using System.Windows.Forms;

namespace Alrinex
{
    /// <summary>
    /// 印刷位置の自動調整：テストページの読み取りを始めるダイアログ
    /// </summary>
    public partial class AdjustPrinterOffsetAuto1 : Form
    {
        public AdjustPrinterOffsetAuto1()
        {
            InitializeComponent();
        }
    }
}
