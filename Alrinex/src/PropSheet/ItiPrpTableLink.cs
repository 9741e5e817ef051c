/*
 * Declares the controls and working fields of a Windows Forms property dialog that implements
 * InterfaceObjectProperty for an ItiTableLink, and releases the form's resources when it is
 * disposed. The class is partial, so these declarations merge with the rest of the class at
 * compile time. Every control field is private to the form, and Dispose is the only member here
 * that acts on any of them.
 */
#region Using directives

using System.Windows.Forms;
using Alrinex.Objects;

using Alrinex.Extension;
#endregion

namespace Alrinex.PropSheet
{
    /// <summary>
    /// TableLink 
    /// </summary>
    internal partial class ItiPrpTableLink : Form, InterfaceObjectProperty
    {
        /// <summary>
        /// Container for designer-created components. Dispose below releases it, and it may be null
        /// when no such component was ever created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CheckBox checkBoxLinkTable;
        private CheckBox checkBoxNotPrint;
        private CheckBox checkBoxNoBackground;
        private CheckBox checkBoxNoWrap;
        private NumericUpDownEx numericUpDownLetterDistance;
        private NumericUpDownEx numericUpDownLineSpace;
        private ComboBox comboBoxField;
        private ComboBox comboBoxAlignVer;
        private ComboBox comboBoxAlignHor;
        private TabControl tabControl;
        private TabPage tabPage1;
        private Button buttonBackward;
        private Button buttonForward;
        private Button buttonSelectReversal;
        private Button buttonDeSelectAll;
        private Button buttonSelectAll;
        private CheckedListBox checkedListTableField;
        private NumericUpDownEx numericCharDistance;
        private NumericUpDownEx numericLineSpace;
        private Label labelEdgeColor;
        private NumericUpDownEx numericEdgeSize;
        private CheckBox checkEdge;
        private CheckBox checkNoBackPrint;
        private NumericUpDownEx numericRowNumPerPage;
        private TabPage tabPage2;
        private RadioButton radioButtonFontDirectVertical;
        private RadioButton radioButtonFontDirectNormal;
        private NumericUpDownEx numericDistanceALetter;
        private NumericUpDownEx numericLineSpaceACell;
        private NumericUpDown numericHeight;
        private NumericUpDown numericWidth;
        private ComboBox comboColumn;
        private GroupBox groupBox11;
        private CheckBox chk_fix;
        private TextBoxEx txt_name;
        private CheckBox chk_print;
        private Label label6;
        private Button btnFontSizeDecrease;
        private Button btnFontSizeIncrease;
        private CheckBox checkBoxUnderline;
        private CheckBox checkBoxFontStrike;
        private CheckBox checkBoxFontItalic;
        private CheckBox checkBoxFontBold;
        private CheckBox checkBoxFontSizeAuto;
        private Label labelFontColor;
        private ComboBox comboBoxFontSize;
        private ComboBox comboBoxFontName;
        private CheckBox chk_generalize_fontsize;
        private RadioButton rd_v_justify;
        private RadioButton rd_h_justify;
        private RadioButton rd_v_bottom;
        private RadioButton rd_h_right;
        private RadioButton rd_v_center;
        private RadioButton rd_h_center;
        private RadioButton rd_v_top;
        private RadioButton rd_h_left;
        private GroupBox groupBox9;
        private Label label1;
        private Label label13;
        private Label label12;
        private Label label10;
        private NumericUpDownEx numBottom;
        private NumericUpDownEx numTop;
        private NumericUpDownEx numRight;
        private NumericUpDownEx numLeft;
        private TrackBar track_clarity;
        private NumericUpDownEx num_clarity;
        private TabPage tabPage3;
        private ComboBox comboColTable3;
        private ComboBox cmbCurrency;
        private CheckBox checkUseThousandSign;
        private ComboBox comboRound;
        private CheckBox checkUseCurrecySign;
        private ComboBox comboNumPoint;
        private CheckBox chkHalfFullNum;
        private CheckBox chkTrim;
        private RadioButton rdFullNum;
        private RadioButton rdHaldecNum;
        private CheckBox chkZeroShow;
        private ToolTip toolTip;
        private Timer tmTickValue;

        /// <summary>
        /// The ItiTableLink instance referenced by the dialog. Dispose does not touch it, so it
        /// stays usable once the form is gone.
        /// </summary>
        ItiTableLink m_itiLink;
        private bool bIsExpand;
        private bool bItemChecked;
        private string strTxtName;
        private float fIncrement;
        private bool bIsUserMouseClick;
        private string strCellWidth;
        private string strCellHeight;
        private string strFontName;

        /// <summary>
        /// Standard disposal pattern. disposing is true when called through Dispose() and false on
        /// the finalizer path, where other managed objects may already be finalized and must not be
        /// touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both checks are needed: managed components are released only on an explicit dispose,
            // and the null test covers a form whose container was never created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Always runs, whichever branch was taken, so the Form base class still releases its
            // window handle and child controls. It comes after the form's own components are
            // released.
            base.Dispose(disposing);
        }
    }
}
