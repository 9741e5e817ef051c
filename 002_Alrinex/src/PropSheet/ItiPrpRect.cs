/*
 * Holds the controls and state of the text-box property dialog: the formula tab with its keypad
 * and list of boxes, the font, alignment, rotation, margin and transparency controls, and the
 * data-field link and number or date format options. The form also keeps the list of edited boxes,
 * a few flags, a tick timer and a tooltip. Disposal releases the component container first, and
 * then the base form releases its window and child controls.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using Alrinex.Objects;
using Alrinex;
using Alrinex.Extension;

using FarPoint.Win.Spread;

namespace Alrinex.PropSheet
{
    internal partial class ItiPrpRect : System.Windows.Forms.Form, InterfaceObjectProperty
    {
        #region    ===    定义宣告    ===

        #region    变数宣告    ===

        /// <summary>
        /// Holds components that are not child controls but must be released with the form; it can
        /// stay null, so Dispose checks it before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Formula tab: a text box, a list of the layout's boxes, and digit, bracket, operator,
        /// back and clear buttons for building the formula by clicking.
        /// </summary>
        private TabPage tabPage_Formula;
        private GroupBox groupBox8;
        private Button btnSettle;
        private TextBoxEx txtFormula;
        private ListBox lstRectObject;
        private Button btnNumPoint;
        private Button btnNum0;
        private Button btnBack;
        private Button btnNum3;
        private Button btnNum2;
        private Button btnNum1;
        private Button btnRightBraket;
        private Button btnNum6;
        private Button btnNum5;
        private Button btnNum4;
        private Button btnLeftBraket;
        private Button btnPlus;
        private Button btnNum9;
        private Button btnMinus;
        private Button btnNum8;
        private Button btnMultiply;
        private Button btnNum7;
        private Button btnDivide;
        private Button btnClear;
        /// <summary>
        /// Starts false on each new form instance and keeps whatever value code last assigned,
        /// since nothing here resets it.
        /// </summary>
        private bool bIsChanged = false;

        private System.Windows.Forms.TabPage tabPage_1;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label labelFontColor;
        private NumericUpDownEx numericUpDownLetterDistance;
        private NumericUpDownEx numericUpDownLineSpace;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboBoxFontSize;
        private System.Windows.Forms.ComboBox comboBoxFontName;
        private System.Windows.Forms.Label label10;
        private NumericUpDownEx numBottom;
        private NumericUpDownEx numTop;
        private NumericUpDownEx numRight;
        private NumericUpDownEx numLeft;
        private System.Windows.Forms.TabControl tabRectPrp;
        private System.Windows.Forms.TabPage tabPage_2;
        private System.Windows.Forms.RadioButton radioButtonFontDirectVertical;
        private System.Windows.Forms.RadioButton radioButtonFontDirectNormal;
        private System.Windows.Forms.Button btnFontSizeDecrease;
        private System.Windows.Forms.Button btnFontSizeIncrease;
        private System.Windows.Forms.CheckBox checkBoxFontUnderline;
        private System.Windows.Forms.CheckBox checkBoxFontStrike;
        private System.Windows.Forms.CheckBox checkBoxFontItalic;
        private System.Windows.Forms.CheckBox checkBoxFontBold;
        private System.Windows.Forms.CheckBox checkBoxFontSizeAuto;

        /// <summary>
        /// Has no initializer, so it reads 0.0f until code assigns it.
        /// </summary>
        private float fIncrement;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox3;
        private NumericUpDownEx num_curl;
        private System.Windows.Forms.Button btn_rotate_W;
        private System.Windows.Forms.Button btn_rotate_CW;
        private System.Windows.Forms.RadioButton rd_h_left;
        private System.Windows.Forms.RadioButton rd_h_right;
        private System.Windows.Forms.RadioButton rd_h_center;
        private System.Windows.Forms.RadioButton rd_h_justify;
        private System.Windows.Forms.RadioButton rd_v_justify;
        private System.Windows.Forms.RadioButton rd_v_bottom;
        private System.Windows.Forms.RadioButton rd_v_center;
        private System.Windows.Forms.RadioButton rd_v_top;
        /// <summary>
        /// Transparency is offered through both a numeric box and a track bar.
        /// </summary>
        private NumericUpDownEx num_clarity;
        private System.Windows.Forms.TrackBar track_clarity;
        private CheckBox checkBoxLinkTable;
        private CheckBox checkBoxUseDateFormat;
        private CheckBox checkBoxNoBackground;
        private CheckBox checkBoxNoWrap;
        private ComboBox comboBoxUseDateFormat;
        private ComboBox comboBoxField;
        private CheckBox chk_trim;
        private CheckBox chk_Half_Fulll_Num;
        private GroupBox groupBox4;
        private RadioButton rd_num_full;
        private RadioButton rd_num_half;
        private GroupBox groupBox11;
        private GroupBox groupBox9;
        private ComboBox cmbCurrency;
        private CheckBox chkZeroShow;
        private CheckBox chk1000;
        private CheckBox chkCurrency;
        private ComboBox cmbRound;
        private ComboBox cmbDecimalNum;
        private CheckBox chk_edit_formula;
        private Button btn_cancel;
        private CheckBox chk_fix;
        private TextBoxEx txt_name;
        private CheckBox chk_print;
        string strTxtName = "";

        string strFontName = "";
        /// <summary>
        /// Starts false and keeps that value until code assigns it.
        /// </summary>
        bool bIsUserMouseClick = false;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can touch the
        /// dialog's controls without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer tmTickValue;
        /// <summary>
        /// 当前编辑的图形（克隆编辑）
        /// </summary>
        public System.Collections.Generic.List<ItiRect> m_itiListRect;
        private System.Windows.Forms.ToolTip toolTip;


        /// <summary>
        /// Receives true when called through Dispose() and false from finalization; the owned
        /// components are released only in the first case, because during finalization they may
        /// already have been collected. The base call runs in both cases, so the form always
        /// releases its own handle and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        //================================================================================
        #endregion



    }
}
