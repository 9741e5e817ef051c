using System.Windows.Forms;

namespace Alrinex.extension.ItiDataGrid
{
    /// <summary>
    /// ItiDataGridTextBoxColumnのテキストボックスセル
    /// </summary>
    public class ItiDataGridTextBoxCell : DataGridViewTextBoxCell
    {
    }
}
