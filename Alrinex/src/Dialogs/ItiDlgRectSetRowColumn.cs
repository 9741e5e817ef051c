/*
 * Callers read the public numRow and numCol spinners, each limited from 1 to 100.
 */
using System.Windows.Forms;

namespace Alrinex
{
    /// <summary>
    /// 枠の行数と列数を指定するダイアログ
    /// </summary>
    public partial class ItiDlgRectSetRowColumn : Form
    {
        public ItiDlgRectSetRowColumn()
        {
            InitializeComponent();
        }
    }
}
