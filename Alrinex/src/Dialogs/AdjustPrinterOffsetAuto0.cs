/*
 * Asks whether to print a test page first, giving Yes, No or Cancel.
 */
using System.Windows.Forms;

namespace Alrinex
{
    /// <summary>
    /// 印刷位置の自動調整：テストページを印刷するかを選ぶダイアログ
    /// </summary>
    public partial class AdjustPrinterOffsetAuto0 : Form
    {
        public AdjustPrinterOffsetAuto0()
        {
            InitializeComponent();
        }
    }
}
