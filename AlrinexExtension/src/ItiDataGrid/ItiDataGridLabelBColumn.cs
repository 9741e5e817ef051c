/*
 * Grid column whose cells are ItiDataGridLabelBCell instances, one of which becomes its template
 * at construction and again whenever the template is read.
 */
using System;
using System.Windows.Forms;

namespace Alrinex.Extension.ItiDataGrid
{
    public class ItiDataGridLabelBColumn : DataGridViewColumn
    {
        #region Methods
        public ItiDataGridLabelBColumn() : base(new ItiDataGridLabelBCell())
        {

        }



        public override DataGridViewCell CellTemplate
        {
            get
            {
                // Each read swaps in a fresh cell, so the returned template never carries settings
                // made on an earlier one.
                CellTemplate = new ItiDataGridLabelBCell();
                return base.CellTemplate;
            }
            set
            {
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(ItiDataGridLabelBCell)))
                {
                    string i_exception = "Cell type is not based upon the MaskedTextBoxCell.";
                    throw new InvalidCastException(i_exception);
                }

                base.CellTemplate = value;
            }
        }
        #endregion
    }
}
