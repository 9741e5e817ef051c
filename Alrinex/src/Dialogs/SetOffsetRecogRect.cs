/*
 * Dialog whose public numericOffset, 0 to 50 and 2 by default, the caller reads after OK.
 */
using System.Windows.Forms;

namespace Alrinex
{
    /// <summary>
    /// 認識した枠の内側への余白を指定するダイアログ
    /// </summary>
    public partial class SetOffsetRecogRect : Form
    {
        public SetOffsetRecogRect()
        {
            InitializeComponent();
        }
    }
}
