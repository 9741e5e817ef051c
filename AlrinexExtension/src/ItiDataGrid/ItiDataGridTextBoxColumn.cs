using System;
using System.Windows.Forms;

namespace Alrinex.extension.ItiDataGrid
{
    /// <summary>
    /// Сolumn of a <see cref="DataGridView"/> where the cells contain a text box.
    /// </summary>
    public class ItiDataGridTextBoxColumn : DataGridViewColumn
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of ItiDataGridTextBoxColumn
        /// </summary>
        public ItiDataGridTextBoxColumn()
            : base(new ItiDataGridTextBoxCell())
        {
        }
        #endregion Constructor
        #region Attributes
        /// <summary>
        /// Gets or sets the <seealso cref="ItiDataGridTextBoxCell"/> to use as a template when a new row is created.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            set
            {
                if (value != null && !value.GetType().IsAssignableFrom(typeof(ItiDataGridTextBoxCell))) // Determine if an assignment would actually work.
                {
                    string versionMessage = "Cell type is not based upon the MaskedTextBoxCell.";
                    throw new InvalidCastException(versionMessage);
                }
                base.CellTemplate = value;
            }
            get
            {
                if (base.CellTemplate == null)
                    this.CellTemplate = new ItiDataGridTextBoxCell();
                return base.CellTemplate;
            }
        }
        #endregion Attributes
    }
}
