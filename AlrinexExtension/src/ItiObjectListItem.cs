/*
 * Shows one object as an editable row and reports changes to it through three events. Public
 * properties write values into the child controls and read them back. Each of the three toggles
 * treats its disabled state as Indeterminate. Control event handlers forward name, toggle and
 * selection changes to private events, which subscribers reach through the public event accessors.
 * The selection toggle controls the highlight color and the marker image. Only the IsSelected
 * setter also controls whether the name can be edited.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;



using Alrinex.Extension.ItiDataGrid;

namespace Alrinex.Extension
{
    /// /////////////////////////////////////////////////////
    /// <summary class="ItiObjectListItem">
    /// ItiObjectListItem.<br></br>
    /// Alrinex オブジェクト項目リスト項目ｺﾝﾄﾛｰﾙｽｸﾘｰﾝｵﾌﾞ<br></br>
    /// </summary>
    ////// ///////////////////////////////////////////////////
    public partial class ItiObjectListItem : UserControl
    {
        /// <summary>選択時の背景色</summary>
        public static Color SELECTED_BACK_COLOR = Color.Violet;
        /// <summary>非選択時の背景色</summary>
        public static Color UNSELECTED_BACK_COLOR = Color.WhiteSmoke;

       
        /// <summary>
        /// Private backing events for the public events below. The handlers invoke them directly
        /// and check them for null first, so a row with no subscribers raises nothing.
        /// </summary>
        private event ChangedObjectNameChangedEventHandler _changedObjectName;
        private event ChangedObjectAttributeEventHandler _changedObjectAttribute;
        private event ChangedObjectSelectEventHandler _changedSelection;

        /// <summary>ﾁｪｯｸ図形</summary>
        private Image ImgChecked;
        /// <summary>ｵﾌﾞｼﾞｪｸﾄ種別</summary>
        private ItiDataGridLabelBCell.OBJECT_TYPE _objectType;

        /// <value>ｵﾌﾞｼﾞｪｸﾄ名変更イベント</value>
        public event ChangedObjectNameChangedEventHandler ChangedObjectName
        {
            add { _changedObjectName += value; }
            remove { _changedObjectName -= value; }
        }

        /// <value>ｵﾌﾞｼﾞｪｸﾄ属性変更イベント</value>
        public event ChangedObjectAttributeEventHandler ChangedObjectAttribute
        {
            add { _changedObjectAttribute += value; }
            remove { _changedObjectAttribute -= value; }
        }

        /// <value>ｵﾌﾞｼﾞｪｸﾄ選択変更イベント</value>
        public event ChangedObjectSelectEventHandler ChangedSelection
        {
            add { _changedSelection += value; }
            remove { _changedSelection -= value; }
        }

        /// <summary>
        /// ItiObjectListItem 
        /// ｺﾝｽﾄﾗｸﾀ
        /// </summary>
        public ItiObjectListItem()
        {
            // Runs first because it creates the child controls that the following lines change.
            InitializeComponent();

            // 背景色の初期化
            this.tableLayoutPanel.BackColor = UNSELECTED_BACK_COLOR;
            // The text box has its own background, so it must be colored together with the panel
            // to look like part of the row.
            this.txtObjectName.BackColor = UNSELECTED_BACK_COLOR;

            // ﾁｪｯｸ図形の保存とｸﾘｱ
            this.ImgChecked = this.chkSelected.Image;
            // The designer loads the marker into chkSelected.Image. It is saved in ImgChecked
            // before being cleared, because otherwise chkSelected_CheckedChanged would have no
            // image to restore when the row is selected.
            this.chkSelected.Image = null;

            return;
        }

        /// <summary>
        /// ObjectName 
        /// 属性：ｵﾌﾞｼﾞｪｸﾄ名
        /// </summary>
        public String ObjectName
        {
            get
            {
                return this.txtObjectName.Text;
            }
            set
            {
                this.txtObjectName.Text = value;
            }
        }

        /// <summary>
        /// IsPrinted 
        /// 属性：印刷ﾌｫｰﾑの項目であることを示す値を取得、設定する
        /// </summary>
        public CheckState IsPrinted
        {
            get
            {
                // A disabled toggle always reads as Indeterminate, whatever CheckState it holds.
                if (this.chkIsPrint.Enabled == false)
                {
                    return CheckState.Indeterminate;
                }
                else
                {
                    return this.chkIsPrint.CheckState;
                }
            }
            set
            {
                // Indeterminate is stored as a disabled button that shows Checked. Setting
                // Indeterminate then reading the property returns Indeterminate, and setting
                // Unchecked enables the button again. Changing CheckState here can raise
                // CheckedChanged and therefore ChangedObjectAttribute.
                if (value == CheckState.Indeterminate)
                {
                    this.chkIsPrint.CheckState = CheckState.Checked;
                    this.chkIsPrint.Enabled = false;
                }
                else
                {
                    this.chkIsPrint.CheckState = value;
                    this.chkIsPrint.Enabled = true;
                }
            }
        }

        /// <summary>
        /// IsFixed 
        /// 属性：確定項目値を取得、設定する
        /// </summary>
        public CheckState IsFixed
        {
            get
            {
                if (this.chkIsFix.Enabled == false)
                {
                    return CheckState.Indeterminate;
                }
                else
                {
                    return this.chkIsFix.CheckState;
                }
            }
            set
            {
                if (value == CheckState.Indeterminate)
                {
                    // Unlike IsPrinted, the disabled state here shows Unchecked.
                    this.chkIsFix.CheckState = CheckState.Unchecked;
                    this.chkIsFix.Enabled = false;
                }
                else
                {
                    this.chkIsFix.CheckState = value;
                    this.chkIsFix.Enabled = true;
                }
            }
        }

        /// <summary>
        /// IsClarity 
        /// 属性：明確化項目値を取得、設定する
        /// </summary>
        public CheckState IsClarity
        {
            get
            {
                if (this.chkClarity.Enabled == false)
                {
                    return CheckState.Indeterminate;
                }
                else
                {
                    return this.chkClarity.CheckState;
                }
            }
            set
            {
                if (value == CheckState.Indeterminate)
                {
                    // The disabled state here also shows Unchecked, as with IsFixed.
                    this.chkClarity.CheckState = CheckState.Unchecked;
                    this.chkClarity.Enabled = false;
                }
                else
                {
                    this.chkClarity.CheckState = value;
                    this.chkClarity.Enabled = true;
                }
            }
        }

        /// <summary>
        /// IsSelected 
        /// 属性：項目選択値を取得、設定する
        /// </summary>
        public Boolean IsSelected
        {
            get
            {
                return this.chkSelected.Checked;
            }
            set
            {
                // Setting Checked runs chkSelected_CheckedChanged when the value changes, so
                // ChangedSelection handlers run before ReadOnly below is updated.
                this.chkSelected.Checked = value;
                // The name can be edited only while the row is selected. Clicking chkSelected
                // directly leaves ReadOnly as it was.
                this.txtObjectName.ReadOnly = (value == false);
            }
        }

        /// <summary>
        /// LinkedColumn 
        /// 属性：ﾘﾝｸ列ﾗﾍﾞﾙﾃｷｽﾄ
        /// </summary>
        public string LinkedColumn
        {
            get
            {
                String lvColumn = this.lblLinkedColumn.Text;
                // An empty label means no linked column, so the getter returns an empty string.
                if (lvColumn.Length < 1)
                {
                    return "";
                }
                else
                {
                    // Removes the single suffix character that the setter appends. For example,
                    // the label "B列" gives back "B".
                    return lvColumn.Substring(0, lvColumn.Length - 1);
                }
            }
            set
            {
                // An empty value clears the label and disables it. Any other value is shown with
                // the suffix. A null value fails this test and leaves the label showing only the
                // suffix, which the getter then reads back as an empty string.
                if (value == "")
                {
                    this.lblLinkedColumn.Enabled = false;
                    this.lblLinkedColumn.Text = "";
                }
                else
                {
                    this.lblLinkedColumn.Enabled = true;
                    this.lblLinkedColumn.Text = value + "列";
                }
            }
        }

        /// <summary>
        /// txtObjectName_TextChanged 
        /// </summary>
        private void txtObjectName_TextChanged(object sender, EventArgs e)
        {
            if (_changedObjectName != null)
            {
                // Passes the whole current text, not just the part that changed.
                _changedObjectName(this, new ItiObjectNameChangedEventArg(this.txtObjectName.Text));
            }

            return;
        }

        /// <summary>
        /// chkIsPrint_CheckedChanged 
        /// </summary>
        private void chkIsPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (_changedObjectAttribute != null)
            {
                // Reports only the Boolean Checked value, tagged with which toggle changed. The
                // three toggles share one event and are told apart by the OBJ_CHECKED_PR value.
                _changedObjectAttribute(this, new ItiObjectCheckChangedEventArg(OBJ_CHECKED_PR.PRINT, this.chkIsPrint.Checked));

            }
            return;
        }

        /// <summary>
        /// chkIsFix_CheckedChanged 
        /// </summary>
        private void chkIsFix_CheckedChanged(object sender, EventArgs e)
        {
            if (_changedObjectAttribute != null)
            {
                _changedObjectAttribute(this, new ItiObjectCheckChangedEventArg(OBJ_CHECKED_PR.FIX, this.chkIsFix.Checked));

            }
            return;
        }

        /// <summary>
        /// chkClarity_CheckedChanged 
        /// </summary>
        private void chkClarity_CheckedChanged(object sender, EventArgs e)
        {
            if (_changedObjectAttribute != null)
            {
                _changedObjectAttribute(this, new ItiObjectCheckChangedEventArg(OBJ_CHECKED_PR.CLARITY, this.chkClarity.Checked));

            }
            return;
        }

        /// <summary>
        /// chkSelected_CheckedChanged 
        /// </summary>
        private void chkSelected_CheckedChanged(object sender, EventArgs e)
        {
            // The panel, the text box and the marker image are updated together, so a row's colors
            // and marker always match chkSelected.Checked.
            if (this.chkSelected.Checked)
            {
                // 背景色選択時
                this.tableLayoutPanel.BackColor = SELECTED_BACK_COLOR;
                this.txtObjectName.BackColor = SELECTED_BACK_COLOR;

                // Restores the marker that the constructor saved.
                this.chkSelected.Image = ImgChecked;

            }
            else
            {
                this.tableLayoutPanel.BackColor = UNSELECTED_BACK_COLOR;
                this.txtObjectName.BackColor = UNSELECTED_BACK_COLOR;

                this.chkSelected.Image = null;
          }

            // Raised after the colors and image are updated, so subscribers see the row already
            // redrawn for its new state.
            if (_changedSelection != null)
            {
                _changedSelection(this, new ItiObjectSelectedEventArg(this.chkSelected.Checked));
            }
            return;
        }

        /// <summary>
        /// ObjectType 
        /// 属性：ｵﾌﾞｼﾞｪｸﾄ種別
        /// </summary>
        public ItiDataGridLabelBCell.OBJECT_TYPE ObjectType
        {
            get
            {
                return this._objectType;
            }
            set
            {
                this._objectType = value;
                // The enum's integer value is used directly as an index into both tables, so each
                // table needs an entry for every value that is assigned. The color and the caption
                // are taken from the same index.
                this.lblObjectType.BackColor = ItiDataGridLabelBCell.COLOR_BY_OBJECT_TYPE[(int)this._objectType];
                this.lblObjectType.Text = ItiDataGridLabelBCell.OBJECT_TYPE_NAMES[(int)this._objectType];
            }
        }

    }
}
