/*
 * Callers read numericUpDownNColumns (1–499) and numericUpDownNRows (1–2000) after OK.
 */
using System.Windows.Forms;

namespace Alrinex
{
    /// <summary>
    /// 新しい表の行数と列数を指定するダイアログ
    /// </summary>
    public partial class ItiNewTableDlg : Form
    {
        public ItiNewTableDlg()
        {
            InitializeComponent();
        }
    }
}
