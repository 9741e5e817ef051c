using System.Windows.Forms;

namespace Alrinex.Extension.BrivirenDataGrid
{
    /// <summary>
    /// BrivirenDataGridLabelACellの編集コントロール（セルは読み取り専用）
    /// </summary>
    public class BrivirenDataGridButtonCellEditor : DataGridViewTextBoxEditingControl
    {
    }
}
