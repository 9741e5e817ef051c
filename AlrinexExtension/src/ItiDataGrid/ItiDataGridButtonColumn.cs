/*
 * A grid column whose template cell is an ItiDataGridButtonCell and whose ButtonImage is handed to
 * that template. It also declares an empty TextBox editing control for that cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alrinex.Extension.ItiDataGrid
{
    /// <summary>
    /// セルがItiDataGridButtonCellである列。ButtonImageはテンプレートのセルに渡します。
    /// </summary>
    public class ItiDataGridButtonColumn : DataGridViewColumn
    {
        private Image _button_image = null;

        public ItiDataGridButtonColumn() : base(new ItiDataGridButtonCell())
        {
        }

        public Image ButtonImage
        {
            get
            {
                return _button_image;
            }
            // A null value is stored here but not passed on, so the template keeps its last image.
            // Only rows the grid adds later get the template's image, because new cells are cloned
            // from the template.
            set
            {
                _button_image = value;
                ItiDataGridButtonCell cell = base.CellTemplate as ItiDataGridButtonCell;
                if (cell != null && value != null)
                {
                    cell.ButtonImage = value;
                }
            }
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template is accepted. A non-null one is rejected with
                // InvalidCastException unless its type is assignable from ItiDataGridButtonCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(ItiDataGridButtonCell)))
                {
                    throw new InvalidCastException("Cell type is not based upon the ItiDataGridButtonCell.");
                }
                base.CellTemplate = value;
            }
        }
    }

    /// <summary>
    /// ItiDataGridButtonCellの編集コントロール
    /// </summary>
    public class ItiDataGridButtonCellEditor : DataGridViewTextBoxEditingControl
    {
    }
}
