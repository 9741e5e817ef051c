namespace Alrinex.PropSheet
{
    partial class ItiPrpTableLink
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。フィールドは ItiPrpTableLink.cs にあります。
        /// comboNumPoint と comboRound の項目の順番は ItiNumPoint と ItiRoundMethod と同じです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.GroupBox groupBoxFields;
            System.Windows.Forms.Label labelRows;
            System.Windows.Forms.GroupBox groupBoxEdge;
            System.Windows.Forms.Label labelEdgeSize;
            System.Windows.Forms.Label labelLineSpace;
            System.Windows.Forms.Label labelCharDistance;
            System.Windows.Forms.Label labelClarity;
            System.Windows.Forms.Label labelColumn;
            System.Windows.Forms.GroupBox groupBoxCell;
            System.Windows.Forms.Label labelCellWidth;
            System.Windows.Forms.Label labelCellHeight;
            System.Windows.Forms.GroupBox groupBoxFont;
            System.Windows.Forms.GroupBox groupBoxDirect;
            System.Windows.Forms.GroupBox groupBoxAlign;
            System.Windows.Forms.Label labelAlignH;
            System.Windows.Forms.Label labelAlignV;
            System.Windows.Forms.Label labelLineSpaceACell;
            System.Windows.Forms.Label labelDistanceALetter;
            System.Windows.Forms.GroupBox groupBoxMargin;
            System.Windows.Forms.Label labelColTable3;
            System.Windows.Forms.Label labelNumPoint;
            System.Windows.Forms.Label labelRound;
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txt_name = new Alrinex.Extension.TextBoxEx();
            this.chk_print = new System.Windows.Forms.CheckBox();
            this.chk_fix = new System.Windows.Forms.CheckBox();
            groupBoxFields = new System.Windows.Forms.GroupBox();
            this.checkedListTableField = new System.Windows.Forms.CheckedListBox();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.buttonDeSelectAll = new System.Windows.Forms.Button();
            this.buttonSelectReversal = new System.Windows.Forms.Button();
            this.buttonForward = new System.Windows.Forms.Button();
            this.buttonBackward = new System.Windows.Forms.Button();
            labelRows = new System.Windows.Forms.Label();
            this.numericRowNumPerPage = new Alrinex.Extension.NumericUpDownEx();
            this.checkBoxLinkTable = new System.Windows.Forms.CheckBox();
            this.comboBoxField = new System.Windows.Forms.ComboBox();
            groupBoxEdge = new System.Windows.Forms.GroupBox();
            this.checkEdge = new System.Windows.Forms.CheckBox();
            this.labelEdgeColor = new System.Windows.Forms.Label();
            labelEdgeSize = new System.Windows.Forms.Label();
            this.numericEdgeSize = new Alrinex.Extension.NumericUpDownEx();
            labelLineSpace = new System.Windows.Forms.Label();
            this.numericLineSpace = new Alrinex.Extension.NumericUpDownEx();
            labelCharDistance = new System.Windows.Forms.Label();
            this.numericCharDistance = new Alrinex.Extension.NumericUpDownEx();
            this.checkNoBackPrint = new System.Windows.Forms.CheckBox();
            this.checkBoxNoBackground = new System.Windows.Forms.CheckBox();
            this.checkBoxNoWrap = new System.Windows.Forms.CheckBox();
            this.checkBoxNotPrint = new System.Windows.Forms.CheckBox();
            labelClarity = new System.Windows.Forms.Label();
            this.num_clarity = new Alrinex.Extension.NumericUpDownEx();
            this.track_clarity = new System.Windows.Forms.TrackBar();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            labelColumn = new System.Windows.Forms.Label();
            this.comboColumn = new System.Windows.Forms.ComboBox();
            groupBoxCell = new System.Windows.Forms.GroupBox();
            labelCellWidth = new System.Windows.Forms.Label();
            this.numericWidth = new System.Windows.Forms.NumericUpDown();
            labelCellHeight = new System.Windows.Forms.Label();
            this.numericHeight = new System.Windows.Forms.NumericUpDown();
            groupBoxFont = new System.Windows.Forms.GroupBox();
            this.comboBoxFontName = new System.Windows.Forms.ComboBox();
            this.comboBoxFontSize = new System.Windows.Forms.ComboBox();
            this.btnFontSizeDecrease = new System.Windows.Forms.Button();
            this.btnFontSizeIncrease = new System.Windows.Forms.Button();
            this.checkBoxFontSizeAuto = new System.Windows.Forms.CheckBox();
            this.checkBoxFontBold = new System.Windows.Forms.CheckBox();
            this.checkBoxFontItalic = new System.Windows.Forms.CheckBox();
            this.checkBoxUnderline = new System.Windows.Forms.CheckBox();
            this.checkBoxFontStrike = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.labelFontColor = new System.Windows.Forms.Label();
            this.chk_generalize_fontsize = new System.Windows.Forms.CheckBox();
            groupBoxDirect = new System.Windows.Forms.GroupBox();
            this.radioButtonFontDirectNormal = new System.Windows.Forms.RadioButton();
            this.radioButtonFontDirectVertical = new System.Windows.Forms.RadioButton();
            groupBoxAlign = new System.Windows.Forms.GroupBox();
            labelAlignH = new System.Windows.Forms.Label();
            this.rd_h_left = new System.Windows.Forms.RadioButton();
            this.rd_h_center = new System.Windows.Forms.RadioButton();
            this.rd_h_right = new System.Windows.Forms.RadioButton();
            this.rd_h_justify = new System.Windows.Forms.RadioButton();
            labelAlignV = new System.Windows.Forms.Label();
            this.rd_v_top = new System.Windows.Forms.RadioButton();
            this.rd_v_center = new System.Windows.Forms.RadioButton();
            this.rd_v_bottom = new System.Windows.Forms.RadioButton();
            this.rd_v_justify = new System.Windows.Forms.RadioButton();
            this.comboBoxAlignHor = new System.Windows.Forms.ComboBox();
            this.comboBoxAlignVer = new System.Windows.Forms.ComboBox();
            labelLineSpaceACell = new System.Windows.Forms.Label();
            this.numericLineSpaceACell = new Alrinex.Extension.NumericUpDownEx();
            labelDistanceALetter = new System.Windows.Forms.Label();
            this.numericDistanceALetter = new Alrinex.Extension.NumericUpDownEx();
            this.numericUpDownLineSpace = new Alrinex.Extension.NumericUpDownEx();
            this.numericUpDownLetterDistance = new Alrinex.Extension.NumericUpDownEx();
            groupBoxMargin = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.numLeft = new Alrinex.Extension.NumericUpDownEx();
            this.label12 = new System.Windows.Forms.Label();
            this.numRight = new Alrinex.Extension.NumericUpDownEx();
            this.label13 = new System.Windows.Forms.Label();
            this.numTop = new Alrinex.Extension.NumericUpDownEx();
            this.label1 = new System.Windows.Forms.Label();
            this.numBottom = new Alrinex.Extension.NumericUpDownEx();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            labelColTable3 = new System.Windows.Forms.Label();
            this.comboColTable3 = new System.Windows.Forms.ComboBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            labelNumPoint = new System.Windows.Forms.Label();
            this.comboNumPoint = new System.Windows.Forms.ComboBox();
            labelRound = new System.Windows.Forms.Label();
            this.comboRound = new System.Windows.Forms.ComboBox();
            this.checkUseCurrecySign = new System.Windows.Forms.CheckBox();
            this.cmbCurrency = new System.Windows.Forms.ComboBox();
            this.checkUseThousandSign = new System.Windows.Forms.CheckBox();
            this.chkZeroShow = new System.Windows.Forms.CheckBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.chkHalfFullNum = new System.Windows.Forms.CheckBox();
            this.rdHaldecNum = new System.Windows.Forms.RadioButton();
            this.rdFullNum = new System.Windows.Forms.RadioButton();
            this.chkTrim = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tmTickValue = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericRowNumPerPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEdgeSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLineSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCharDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_clarity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.track_clarity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLineSpaceACell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDistanceALetter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLetterDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBottom)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            groupBoxFields.SuspendLayout();
            groupBoxEdge.SuspendLayout();
            this.tabPage2.SuspendLayout();
            groupBoxCell.SuspendLayout();
            groupBoxFont.SuspendLayout();
            groupBoxDirect.SuspendLayout();
            groupBoxAlign.SuspendLayout();
            groupBoxMargin.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Size = new System.Drawing.Size(312, 418);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Name = "tabControl";
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txt_name);
            this.tabPage1.Controls.Add(this.chk_print);
            this.tabPage1.Controls.Add(this.chk_fix);
            this.tabPage1.Controls.Add(groupBoxFields);
            this.tabPage1.Controls.Add(labelRows);
            this.tabPage1.Controls.Add(this.numericRowNumPerPage);
            this.tabPage1.Controls.Add(this.checkBoxLinkTable);
            this.tabPage1.Controls.Add(this.comboBoxField);
            this.tabPage1.Controls.Add(groupBoxEdge);
            this.tabPage1.Controls.Add(this.checkNoBackPrint);
            this.tabPage1.Controls.Add(this.checkBoxNoBackground);
            this.tabPage1.Controls.Add(this.checkBoxNoWrap);
            this.tabPage1.Controls.Add(this.checkBoxNotPrint);
            this.tabPage1.Controls.Add(labelClarity);
            this.tabPage1.Controls.Add(this.num_clarity);
            this.tabPage1.Controls.Add(this.track_clarity);
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Size = new System.Drawing.Size(304, 392);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Text = "表";
            this.tabPage1.Name = "tabPage1";
            // 
            // txt_name
            // 
            this.txt_name.Location = new System.Drawing.Point(17, 11);
            this.txt_name.Size = new System.Drawing.Size(224, 20);
            this.txt_name.MaxLength = 16;
            this.txt_name.ReadOnly = true;
            this.txt_name.Name = "txt_name";
            this.txt_name.TabIndex = 0;
            this.toolTip.SetToolTip(this.txt_name, "オブジェクトの名前");
            // 
            // chk_print
            // 
            this.chk_print.Appearance = System.Windows.Forms.Appearance.Button;
            this.chk_print.Location = new System.Drawing.Point(244, 9);
            this.chk_print.Size = new System.Drawing.Size(24, 24);
            this.chk_print.Visible = false;
            this.chk_print.Name = "chk_print";
            this.chk_print.TabIndex = 1;
            this.chk_print.UseVisualStyleBackColor = true;
            // 
            // chk_fix
            // 
            this.chk_fix.Appearance = System.Windows.Forms.Appearance.Button;
            this.chk_fix.Location = new System.Drawing.Point(269, 9);
            this.chk_fix.Size = new System.Drawing.Size(24, 24);
            this.chk_fix.Visible = false;
            this.chk_fix.Name = "chk_fix";
            this.chk_fix.TabIndex = 2;
            this.chk_fix.UseVisualStyleBackColor = true;
            // 
            // groupBoxFields
            // 
            groupBoxFields.Controls.Add(this.checkedListTableField);
            groupBoxFields.Controls.Add(this.buttonSelectAll);
            groupBoxFields.Controls.Add(this.buttonDeSelectAll);
            groupBoxFields.Controls.Add(this.buttonSelectReversal);
            groupBoxFields.Controls.Add(this.buttonForward);
            groupBoxFields.Controls.Add(this.buttonBackward);
            groupBoxFields.Location = new System.Drawing.Point(6, 37);
            groupBoxFields.Size = new System.Drawing.Size(292, 170);
            groupBoxFields.Text = "表示する列";
            groupBoxFields.Name = "groupBoxFields";
            groupBoxFields.TabIndex = 3;
            groupBoxFields.TabStop = false;
            // 
            // checkedListTableField
            // 
            this.checkedListTableField.CheckOnClick = true;
            this.checkedListTableField.FormattingEnabled = true;
            this.checkedListTableField.Location = new System.Drawing.Point(8, 18);
            this.checkedListTableField.Size = new System.Drawing.Size(190, 144);
            this.checkedListTableField.Name = "checkedListTableField";
            this.checkedListTableField.TabIndex = 0;
            this.toolTip.SetToolTip(this.checkedListTableField, "表示する列にチェックを付けます（ボタンで反映します）");
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Location = new System.Drawing.Point(206, 18);
            this.buttonSelectAll.Size = new System.Drawing.Size(78, 23);
            this.buttonSelectAll.Text = "すべて選択";
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.TabIndex = 1;
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.buttonSelectAll, "すべての列を表示します");
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // buttonDeSelectAll
            // 
            this.buttonDeSelectAll.Location = new System.Drawing.Point(206, 44);
            this.buttonDeSelectAll.Size = new System.Drawing.Size(78, 23);
            this.buttonDeSelectAll.Text = "選択解除";
            this.buttonDeSelectAll.Name = "buttonDeSelectAll";
            this.buttonDeSelectAll.TabIndex = 2;
            this.buttonDeSelectAll.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.buttonDeSelectAll, "最初の列だけを表示します");
            this.buttonDeSelectAll.Click += new System.EventHandler(this.buttonDeSelectAll_Click);
            // 
            // buttonSelectReversal
            // 
            this.buttonSelectReversal.Location = new System.Drawing.Point(206, 70);
            this.buttonSelectReversal.Size = new System.Drawing.Size(78, 23);
            this.buttonSelectReversal.Text = "反転";
            this.buttonSelectReversal.Name = "buttonSelectReversal";
            this.buttonSelectReversal.TabIndex = 3;
            this.buttonSelectReversal.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.buttonSelectReversal, "表示する列を反転します");
            this.buttonSelectReversal.Click += new System.EventHandler(this.buttonSelectReversal_Click);
            // 
            // buttonForward
            // 
            this.buttonForward.Location = new System.Drawing.Point(206, 110);
            this.buttonForward.Size = new System.Drawing.Size(78, 23);
            this.buttonForward.Text = "上へ";
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.TabIndex = 4;
            this.buttonForward.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.buttonForward, "選択した列を前に移動します");
            this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
            // 
            // buttonBackward
            // 
            this.buttonBackward.Location = new System.Drawing.Point(206, 136);
            this.buttonBackward.Size = new System.Drawing.Size(78, 23);
            this.buttonBackward.Text = "下へ";
            this.buttonBackward.Name = "buttonBackward";
            this.buttonBackward.TabIndex = 5;
            this.buttonBackward.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.buttonBackward, "選択した列を後ろに移動します");
            this.buttonBackward.Click += new System.EventHandler(this.buttonBackward_Click);
            // 
            // labelRows
            // 
            labelRows.AutoSize = true;
            labelRows.Location = new System.Drawing.Point(12, 216);
            labelRows.Text = "1ページの行数 :";
            labelRows.Name = "labelRows";
            labelRows.TabIndex = 4;
            // 
            // numericRowNumPerPage
            // 
            this.numericRowNumPerPage.Location = new System.Drawing.Point(110, 213);
            this.numericRowNumPerPage.Size = new System.Drawing.Size(60, 20);
            this.numericRowNumPerPage.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericRowNumPerPage.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericRowNumPerPage.UnitString = "";
            this.numericRowNumPerPage.Name = "numericRowNumPerPage";
            this.numericRowNumPerPage.TabIndex = 5;
            this.toolTip.SetToolTip(this.numericRowNumPerPage, "1ページに表示する行数を設定します");
            this.numericRowNumPerPage.ValueChanged += new System.EventHandler(this.numericRowNumPerPage_ValueChanged);
            this.numericRowNumPerPage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericRowNumPerPage_KeyUp);
            this.numericRowNumPerPage.LostFocus += new System.EventHandler(this.numericRowNumPerPage_LostFocus);
            // 
            // checkBoxLinkTable
            // 
            this.checkBoxLinkTable.AutoSize = true;
            this.checkBoxLinkTable.Location = new System.Drawing.Point(180, 215);
            this.checkBoxLinkTable.Text = "表と連結する";
            this.checkBoxLinkTable.Visible = false;
            this.checkBoxLinkTable.Name = "checkBoxLinkTable";
            this.checkBoxLinkTable.TabIndex = 6;
            this.checkBoxLinkTable.UseVisualStyleBackColor = true;
            // 
            // comboBoxField
            // 
            this.comboBoxField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxField.Location = new System.Drawing.Point(180, 213);
            this.comboBoxField.Size = new System.Drawing.Size(100, 21);
            this.comboBoxField.Visible = false;
            this.comboBoxField.Name = "comboBoxField";
            this.comboBoxField.TabIndex = 7;
            // 
            // groupBoxEdge
            // 
            groupBoxEdge.Controls.Add(this.checkEdge);
            groupBoxEdge.Controls.Add(this.labelEdgeColor);
            groupBoxEdge.Controls.Add(labelEdgeSize);
            groupBoxEdge.Controls.Add(this.numericEdgeSize);
            groupBoxEdge.Controls.Add(labelLineSpace);
            groupBoxEdge.Controls.Add(this.numericLineSpace);
            groupBoxEdge.Controls.Add(labelCharDistance);
            groupBoxEdge.Controls.Add(this.numericCharDistance);
            groupBoxEdge.Location = new System.Drawing.Point(6, 240);
            groupBoxEdge.Size = new System.Drawing.Size(292, 74);
            groupBoxEdge.Text = "罫線";
            groupBoxEdge.Name = "groupBoxEdge";
            groupBoxEdge.TabIndex = 8;
            groupBoxEdge.TabStop = false;
            // 
            // checkEdge
            // 
            this.checkEdge.AutoSize = true;
            this.checkEdge.Location = new System.Drawing.Point(10, 20);
            this.checkEdge.Text = "罫線を表示する";
            this.checkEdge.Name = "checkEdge";
            this.checkEdge.TabIndex = 0;
            this.checkEdge.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.checkEdge, "セルの罫線を表示します（ボタンで反映します）");
            // 
            // labelEdgeColor
            // 
            this.labelEdgeColor.BackColor = System.Drawing.Color.Black;
            this.labelEdgeColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelEdgeColor.Location = new System.Drawing.Point(130, 17);
            this.labelEdgeColor.Size = new System.Drawing.Size(50, 23);
            this.labelEdgeColor.Name = "labelEdgeColor";
            this.labelEdgeColor.TabIndex = 1;
            this.toolTip.SetToolTip(this.labelEdgeColor, "罫線の色");
            // 
            // labelEdgeSize
            // 
            labelEdgeSize.AutoSize = true;
            labelEdgeSize.Location = new System.Drawing.Point(190, 22);
            labelEdgeSize.Text = "太さ :";
            labelEdgeSize.Name = "labelEdgeSize";
            labelEdgeSize.TabIndex = 2;
            // 
            // numericEdgeSize
            // 
            this.numericEdgeSize.Location = new System.Drawing.Point(230, 19);
            this.numericEdgeSize.Size = new System.Drawing.Size(50, 20);
            this.numericEdgeSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericEdgeSize.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericEdgeSize.UnitString = "";
            this.numericEdgeSize.Name = "numericEdgeSize";
            this.numericEdgeSize.TabIndex = 3;
            this.toolTip.SetToolTip(this.numericEdgeSize, "罫線の太さを設定します");
            this.numericEdgeSize.ValueChanged += new System.EventHandler(this.numericEdgeSize_ValueChanged);
            this.numericEdgeSize.LostFocus += new System.EventHandler(this.numericRowNumPerPage_LostFocus);
            // 
            // labelLineSpace
            // 
            labelLineSpace.AutoSize = true;
            labelLineSpace.Location = new System.Drawing.Point(10, 48);
            labelLineSpace.Text = "行の余白 :";
            labelLineSpace.Name = "labelLineSpace";
            labelLineSpace.TabIndex = 4;
            // 
            // numericLineSpace
            // 
            this.numericLineSpace.Location = new System.Drawing.Point(80, 45);
            this.numericLineSpace.Size = new System.Drawing.Size(50, 20);
            this.numericLineSpace.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericLineSpace.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericLineSpace.UnitString = "";
            this.numericLineSpace.Name = "numericLineSpace";
            this.numericLineSpace.TabIndex = 5;
            this.toolTip.SetToolTip(this.numericLineSpace, "罫線と文字の上下の間隔を設定します");
            this.numericLineSpace.ValueChanged += new System.EventHandler(this.numericLineSpace_ValueChanged);
            this.numericLineSpace.LostFocus += new System.EventHandler(this.numericRowNumPerPage_LostFocus);
            // 
            // labelCharDistance
            // 
            labelCharDistance.AutoSize = true;
            labelCharDistance.Location = new System.Drawing.Point(145, 48);
            labelCharDistance.Text = "列の余白 :";
            labelCharDistance.Name = "labelCharDistance";
            labelCharDistance.TabIndex = 6;
            // 
            // numericCharDistance
            // 
            this.numericCharDistance.Location = new System.Drawing.Point(215, 45);
            this.numericCharDistance.Size = new System.Drawing.Size(50, 20);
            this.numericCharDistance.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericCharDistance.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericCharDistance.UnitString = "";
            this.numericCharDistance.Name = "numericCharDistance";
            this.numericCharDistance.TabIndex = 7;
            this.toolTip.SetToolTip(this.numericCharDistance, "罫線と文字の左右の間隔を設定します");
            this.numericCharDistance.ValueChanged += new System.EventHandler(this.numericCharDistance_ValueChanged);
            this.numericCharDistance.LostFocus += new System.EventHandler(this.numericRowNumPerPage_LostFocus);
            // 
            // checkNoBackPrint
            // 
            this.checkNoBackPrint.AutoSize = true;
            this.checkNoBackPrint.Location = new System.Drawing.Point(12, 320);
            this.checkNoBackPrint.Text = "背景を印刷しない";
            this.checkNoBackPrint.Name = "checkNoBackPrint";
            this.checkNoBackPrint.TabIndex = 9;
            this.checkNoBackPrint.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.checkNoBackPrint, "セルの背景を印刷しません（ボタンで反映します）");
            // 
            // checkBoxNoBackground
            // 
            this.checkBoxNoBackground.AutoSize = true;
            this.checkBoxNoBackground.Location = new System.Drawing.Point(150, 320);
            this.checkBoxNoBackground.Text = "背景を透明にする";
            this.checkBoxNoBackground.AutoCheck = false;
            this.checkBoxNoBackground.Name = "checkBoxNoBackground";
            this.checkBoxNoBackground.TabIndex = 10;
            this.checkBoxNoBackground.UseVisualStyleBackColor = true;
            // 
            // checkBoxNoWrap
            // 
            this.checkBoxNoWrap.AutoSize = true;
            this.checkBoxNoWrap.Location = new System.Drawing.Point(12, 342);
            this.checkBoxNoWrap.Text = "折り返さない";
            this.checkBoxNoWrap.AutoCheck = false;
            this.checkBoxNoWrap.Name = "checkBoxNoWrap";
            this.checkBoxNoWrap.TabIndex = 11;
            this.checkBoxNoWrap.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotPrint
            // 
            this.checkBoxNotPrint.AutoSize = true;
            this.checkBoxNotPrint.Location = new System.Drawing.Point(150, 342);
            this.checkBoxNotPrint.Text = "印刷しない";
            this.checkBoxNotPrint.Visible = false;
            this.checkBoxNotPrint.Name = "checkBoxNotPrint";
            this.checkBoxNotPrint.TabIndex = 12;
            this.checkBoxNotPrint.UseVisualStyleBackColor = true;
            // 
            // labelClarity
            // 
            labelClarity.AutoSize = true;
            labelClarity.Location = new System.Drawing.Point(12, 368);
            labelClarity.Text = "透明度 :";
            labelClarity.Name = "labelClarity";
            labelClarity.TabIndex = 13;
            // 
            // num_clarity
            // 
            this.num_clarity.Location = new System.Drawing.Point(70, 365);
            this.num_clarity.Size = new System.Drawing.Size(50, 20);
            this.num_clarity.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.num_clarity.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.num_clarity.UnitString = "";
            this.num_clarity.Name = "num_clarity";
            this.num_clarity.TabIndex = 14;
            this.toolTip.SetToolTip(this.num_clarity, "セル背景の透明度を設定します");
            this.num_clarity.ValueChanged += new System.EventHandler(this.num_clarity_ValueChanged);
            this.num_clarity.LostFocus += new System.EventHandler(this.numericRowNumPerPage_LostFocus);
            // 
            // track_clarity
            // 
            this.track_clarity.AutoSize = false;
            this.track_clarity.Enabled = false;
            this.track_clarity.Location = new System.Drawing.Point(125, 360);
            this.track_clarity.Size = new System.Drawing.Size(170, 30);
            this.track_clarity.Maximum = 100;
            this.track_clarity.TickFrequency = 10;
            this.track_clarity.Name = "track_clarity";
            this.track_clarity.TabIndex = 15;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(labelColumn);
            this.tabPage2.Controls.Add(this.comboColumn);
            this.tabPage2.Controls.Add(groupBoxCell);
            this.tabPage2.Controls.Add(groupBoxFont);
            this.tabPage2.Controls.Add(groupBoxDirect);
            this.tabPage2.Controls.Add(groupBoxAlign);
            this.tabPage2.Controls.Add(groupBoxMargin);
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Size = new System.Drawing.Size(304, 392);
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Text = "文字";
            this.tabPage2.Name = "tabPage2";
            // 
            // labelColumn
            // 
            labelColumn.AutoSize = true;
            labelColumn.Location = new System.Drawing.Point(10, 12);
            labelColumn.Text = "対象の列 :";
            labelColumn.Name = "labelColumn";
            labelColumn.TabIndex = 0;
            // 
            // comboColumn
            // 
            this.comboColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboColumn.FormattingEnabled = true;
            this.comboColumn.Location = new System.Drawing.Point(80, 9);
            this.comboColumn.Size = new System.Drawing.Size(200, 21);
            this.comboColumn.Name = "comboColumn";
            this.comboColumn.TabIndex = 1;
            this.toolTip.SetToolTip(this.comboColumn, "設定する列を選択します（全体はすべての列）");
            this.comboColumn.SelectedIndexChanged += new System.EventHandler(this.comboColumn_SelectedIndexChanged);
            // 
            // groupBoxCell
            // 
            groupBoxCell.Controls.Add(labelCellWidth);
            groupBoxCell.Controls.Add(this.numericWidth);
            groupBoxCell.Controls.Add(labelCellHeight);
            groupBoxCell.Controls.Add(this.numericHeight);
            groupBoxCell.Location = new System.Drawing.Point(6, 36);
            groupBoxCell.Size = new System.Drawing.Size(292, 48);
            groupBoxCell.Text = "セルの大きさ";
            groupBoxCell.Name = "groupBoxCell";
            groupBoxCell.TabIndex = 2;
            groupBoxCell.TabStop = false;
            // 
            // labelCellWidth
            // 
            labelCellWidth.AutoSize = true;
            labelCellWidth.Location = new System.Drawing.Point(10, 20);
            labelCellWidth.Text = "幅 :";
            labelCellWidth.Name = "labelCellWidth";
            labelCellWidth.TabIndex = 0;
            // 
            // numericWidth
            // 
            this.numericWidth.Location = new System.Drawing.Point(40, 17);
            this.numericWidth.Size = new System.Drawing.Size(70, 20);
            this.numericWidth.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericWidth.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericWidth.Name = "numericWidth";
            this.numericWidth.TabIndex = 1;
            this.toolTip.SetToolTip(this.numericWidth, "列の幅を設定します");
            this.numericWidth.ValueChanged += new System.EventHandler(this.numericWidth_ValueChanged);
            this.numericWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericWidth_KeyDown);
            this.numericWidth.GotFocus += new System.EventHandler(this.numericWidth_GotFocus);
            this.numericWidth.LostFocus += new System.EventHandler(this.numericWidth_LostFocus);
            // 
            // labelCellHeight
            // 
            labelCellHeight.AutoSize = true;
            labelCellHeight.Location = new System.Drawing.Point(130, 20);
            labelCellHeight.Text = "高さ :";
            labelCellHeight.Name = "labelCellHeight";
            labelCellHeight.TabIndex = 2;
            // 
            // numericHeight
            // 
            this.numericHeight.Location = new System.Drawing.Point(170, 17);
            this.numericHeight.Size = new System.Drawing.Size(70, 20);
            this.numericHeight.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericHeight.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericHeight.Name = "numericHeight";
            this.numericHeight.TabIndex = 3;
            this.toolTip.SetToolTip(this.numericHeight, "行の高さを設定します");
            this.numericHeight.ValueChanged += new System.EventHandler(this.numericHeight_ValueChanged);
            this.numericHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericHeight_KeyDown);
            this.numericHeight.GotFocus += new System.EventHandler(this.numericWidth_GotFocus);
            this.numericHeight.LostFocus += new System.EventHandler(this.numericWidth_LostFocus);
            // 
            // groupBoxFont
            // 
            groupBoxFont.Controls.Add(this.comboBoxFontName);
            groupBoxFont.Controls.Add(this.comboBoxFontSize);
            groupBoxFont.Controls.Add(this.btnFontSizeDecrease);
            groupBoxFont.Controls.Add(this.btnFontSizeIncrease);
            groupBoxFont.Controls.Add(this.checkBoxFontSizeAuto);
            groupBoxFont.Controls.Add(this.checkBoxFontBold);
            groupBoxFont.Controls.Add(this.checkBoxFontItalic);
            groupBoxFont.Controls.Add(this.checkBoxUnderline);
            groupBoxFont.Controls.Add(this.checkBoxFontStrike);
            groupBoxFont.Controls.Add(this.label6);
            groupBoxFont.Controls.Add(this.labelFontColor);
            groupBoxFont.Controls.Add(this.chk_generalize_fontsize);
            groupBoxFont.Location = new System.Drawing.Point(6, 88);
            groupBoxFont.Size = new System.Drawing.Size(292, 92);
            groupBoxFont.Text = "フォントの設定";
            groupBoxFont.Name = "groupBoxFont";
            groupBoxFont.TabIndex = 3;
            groupBoxFont.TabStop = false;
            // 
            // comboBoxFontName
            // 
            this.comboBoxFontName.FormattingEnabled = true;
            this.comboBoxFontName.Location = new System.Drawing.Point(9, 15);
            this.comboBoxFontName.Size = new System.Drawing.Size(166, 21);
            this.comboBoxFontName.Name = "comboBoxFontName";
            this.comboBoxFontName.TabIndex = 0;
            this.toolTip.SetToolTip(this.comboBoxFontName, "フォント");
            this.comboBoxFontName.SelectedIndexChanged += new System.EventHandler(this.comboBoxFontName_SelectedIndexChanged);
            this.comboBoxFontName.GotFocus += new System.EventHandler(this.numericWidth_GotFocus);
            this.comboBoxFontName.LostFocus += new System.EventHandler(this.numericWidth_LostFocus);
            // 
            // comboBoxFontSize
            // 
            this.comboBoxFontSize.FormattingEnabled = true;
            this.comboBoxFontSize.Location = new System.Drawing.Point(181, 15);
            this.comboBoxFontSize.Size = new System.Drawing.Size(54, 21);
            this.comboBoxFontSize.Name = "comboBoxFontSize";
            this.comboBoxFontSize.TabIndex = 1;
            this.toolTip.SetToolTip(this.comboBoxFontSize, "フォントサイズ");
            // 
            // btnFontSizeDecrease
            // 
            this.btnFontSizeDecrease.Location = new System.Drawing.Point(237, 13);
            this.btnFontSizeDecrease.Size = new System.Drawing.Size(24, 24);
            this.btnFontSizeDecrease.Text = "-";
            this.btnFontSizeDecrease.Name = "btnFontSizeDecrease";
            this.btnFontSizeDecrease.TabIndex = 2;
            this.btnFontSizeDecrease.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.btnFontSizeDecrease, "フォントサイズを小さくします");
            // 
            // btnFontSizeIncrease
            // 
            this.btnFontSizeIncrease.Location = new System.Drawing.Point(262, 13);
            this.btnFontSizeIncrease.Size = new System.Drawing.Size(24, 24);
            this.btnFontSizeIncrease.Text = "+";
            this.btnFontSizeIncrease.Name = "btnFontSizeIncrease";
            this.btnFontSizeIncrease.TabIndex = 3;
            this.btnFontSizeIncrease.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.btnFontSizeIncrease, "フォントサイズを大きくします");
            // 
            // checkBoxFontSizeAuto
            // 
            this.checkBoxFontSizeAuto.Location = new System.Drawing.Point(9, 41);
            this.checkBoxFontSizeAuto.Size = new System.Drawing.Size(24, 24);
            this.checkBoxFontSizeAuto.Text = "A";
            this.checkBoxFontSizeAuto.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxFontSizeAuto.AutoCheck = false;
            this.checkBoxFontSizeAuto.Name = "checkBoxFontSizeAuto";
            this.checkBoxFontSizeAuto.TabIndex = 4;
            this.checkBoxFontSizeAuto.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.checkBoxFontSizeAuto, "フォントサイズをセルに合わせます");
            // 
            // checkBoxFontBold
            // 
            this.checkBoxFontBold.Location = new System.Drawing.Point(39, 41);
            this.checkBoxFontBold.Size = new System.Drawing.Size(24, 24);
            this.checkBoxFontBold.Text = "B";
            this.checkBoxFontBold.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxFontBold.AutoCheck = false;
            this.checkBoxFontBold.Name = "checkBoxFontBold";
            this.checkBoxFontBold.TabIndex = 5;
            this.checkBoxFontBold.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.checkBoxFontBold, "太字");
            // 
            // checkBoxFontItalic
            // 
            this.checkBoxFontItalic.Location = new System.Drawing.Point(69, 41);
            this.checkBoxFontItalic.Size = new System.Drawing.Size(24, 24);
            this.checkBoxFontItalic.Text = "I";
            this.checkBoxFontItalic.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxFontItalic.AutoCheck = false;
            this.checkBoxFontItalic.Name = "checkBoxFontItalic";
            this.checkBoxFontItalic.TabIndex = 6;
            this.checkBoxFontItalic.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.checkBoxFontItalic, "斜体");
            // 
            // checkBoxUnderline
            // 
            this.checkBoxUnderline.Location = new System.Drawing.Point(99, 41);
            this.checkBoxUnderline.Size = new System.Drawing.Size(24, 24);
            this.checkBoxUnderline.Text = "U";
            this.checkBoxUnderline.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxUnderline.AutoCheck = false;
            this.checkBoxUnderline.Name = "checkBoxUnderline";
            this.checkBoxUnderline.TabIndex = 7;
            this.checkBoxUnderline.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.checkBoxUnderline, "下線");
            // 
            // checkBoxFontStrike
            // 
            this.checkBoxFontStrike.Location = new System.Drawing.Point(129, 41);
            this.checkBoxFontStrike.Size = new System.Drawing.Size(24, 24);
            this.checkBoxFontStrike.Text = "S";
            this.checkBoxFontStrike.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxFontStrike.AutoCheck = false;
            this.checkBoxFontStrike.Name = "checkBoxFontStrike";
            this.checkBoxFontStrike.TabIndex = 8;
            this.checkBoxFontStrike.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.checkBoxFontStrike, "取り消し線");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(166, 46);
            this.label6.Text = "色";
            this.label6.Name = "label6";
            this.label6.TabIndex = 9;
            // 
            // labelFontColor
            // 
            this.labelFontColor.BackColor = System.Drawing.SystemColors.ControlText;
            this.labelFontColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelFontColor.Location = new System.Drawing.Point(191, 41);
            this.labelFontColor.Size = new System.Drawing.Size(47, 22);
            this.labelFontColor.Name = "labelFontColor";
            this.labelFontColor.TabIndex = 10;
            this.toolTip.SetToolTip(this.labelFontColor, "フォントの色");
            // 
            // chk_generalize_fontsize
            // 
            this.chk_generalize_fontsize.AutoSize = true;
            this.chk_generalize_fontsize.Location = new System.Drawing.Point(9, 68);
            this.chk_generalize_fontsize.Text = "フォントサイズをそろえる";
            this.chk_generalize_fontsize.Name = "chk_generalize_fontsize";
            this.chk_generalize_fontsize.TabIndex = 11;
            this.chk_generalize_fontsize.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.chk_generalize_fontsize, "自動サイズのセルのフォントサイズを一番小さいものにそろえます");
            // 
            // groupBoxDirect
            // 
            groupBoxDirect.Controls.Add(this.radioButtonFontDirectNormal);
            groupBoxDirect.Controls.Add(this.radioButtonFontDirectVertical);
            groupBoxDirect.Location = new System.Drawing.Point(6, 184);
            groupBoxDirect.Size = new System.Drawing.Size(140, 42);
            groupBoxDirect.Text = "文字の方向";
            groupBoxDirect.Name = "groupBoxDirect";
            groupBoxDirect.TabIndex = 4;
            groupBoxDirect.TabStop = false;
            // 
            // radioButtonFontDirectNormal
            // 
            this.radioButtonFontDirectNormal.AutoCheck = false;
            this.radioButtonFontDirectNormal.AutoSize = true;
            this.radioButtonFontDirectNormal.Location = new System.Drawing.Point(10, 18);
            this.radioButtonFontDirectNormal.Text = "横書き";
            this.radioButtonFontDirectNormal.Name = "radioButtonFontDirectNormal";
            this.radioButtonFontDirectNormal.TabIndex = 0;
            this.radioButtonFontDirectNormal.UseVisualStyleBackColor = true;
            // 
            // radioButtonFontDirectVertical
            // 
            this.radioButtonFontDirectVertical.AutoCheck = false;
            this.radioButtonFontDirectVertical.AutoSize = true;
            this.radioButtonFontDirectVertical.Location = new System.Drawing.Point(72, 18);
            this.radioButtonFontDirectVertical.Text = "縦書き";
            this.radioButtonFontDirectVertical.Name = "radioButtonFontDirectVertical";
            this.radioButtonFontDirectVertical.TabIndex = 1;
            this.radioButtonFontDirectVertical.UseVisualStyleBackColor = true;
            // 
            // groupBoxAlign
            // 
            groupBoxAlign.Controls.Add(labelAlignH);
            groupBoxAlign.Controls.Add(this.rd_h_left);
            groupBoxAlign.Controls.Add(this.rd_h_center);
            groupBoxAlign.Controls.Add(this.rd_h_right);
            groupBoxAlign.Controls.Add(this.rd_h_justify);
            groupBoxAlign.Controls.Add(labelAlignV);
            groupBoxAlign.Controls.Add(this.rd_v_top);
            groupBoxAlign.Controls.Add(this.rd_v_center);
            groupBoxAlign.Controls.Add(this.rd_v_bottom);
            groupBoxAlign.Controls.Add(this.rd_v_justify);
            groupBoxAlign.Controls.Add(this.comboBoxAlignHor);
            groupBoxAlign.Controls.Add(this.comboBoxAlignVer);
            groupBoxAlign.Controls.Add(labelLineSpaceACell);
            groupBoxAlign.Controls.Add(this.numericLineSpaceACell);
            groupBoxAlign.Controls.Add(labelDistanceALetter);
            groupBoxAlign.Controls.Add(this.numericDistanceALetter);
            groupBoxAlign.Controls.Add(this.numericUpDownLineSpace);
            groupBoxAlign.Controls.Add(this.numericUpDownLetterDistance);
            groupBoxAlign.Location = new System.Drawing.Point(6, 230);
            groupBoxAlign.Size = new System.Drawing.Size(292, 74);
            groupBoxAlign.Text = "整列";
            groupBoxAlign.Name = "groupBoxAlign";
            groupBoxAlign.TabIndex = 5;
            groupBoxAlign.TabStop = false;
            // 
            // labelAlignH
            // 
            labelAlignH.AutoSize = true;
            labelAlignH.Location = new System.Drawing.Point(10, 22);
            labelAlignH.Text = "横 :";
            labelAlignH.Name = "labelAlignH";
            labelAlignH.TabIndex = 0;
            // 
            // rd_h_left
            // 
            this.rd_h_left.Location = new System.Drawing.Point(40, 17);
            this.rd_h_left.Size = new System.Drawing.Size(24, 24);
            this.rd_h_left.Text = "左";
            this.rd_h_left.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_h_left.AutoCheck = false;
            this.rd_h_left.Name = "rd_h_left";
            this.rd_h_left.TabIndex = 1;
            this.rd_h_left.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.rd_h_left, "左詰め");
            // 
            // rd_h_center
            // 
            this.rd_h_center.Location = new System.Drawing.Point(65, 17);
            this.rd_h_center.Size = new System.Drawing.Size(24, 24);
            this.rd_h_center.Text = "中";
            this.rd_h_center.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_h_center.AutoCheck = false;
            this.rd_h_center.Name = "rd_h_center";
            this.rd_h_center.TabIndex = 2;
            this.rd_h_center.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.rd_h_center, "中央揃え");
            // 
            // rd_h_right
            // 
            this.rd_h_right.Location = new System.Drawing.Point(90, 17);
            this.rd_h_right.Size = new System.Drawing.Size(24, 24);
            this.rd_h_right.Text = "右";
            this.rd_h_right.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_h_right.AutoCheck = false;
            this.rd_h_right.Name = "rd_h_right";
            this.rd_h_right.TabIndex = 3;
            this.rd_h_right.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.rd_h_right, "右詰め");
            // 
            // rd_h_justify
            // 
            this.rd_h_justify.Location = new System.Drawing.Point(115, 17);
            this.rd_h_justify.Size = new System.Drawing.Size(24, 24);
            this.rd_h_justify.Text = "均";
            this.rd_h_justify.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_h_justify.AutoCheck = false;
            this.rd_h_justify.Name = "rd_h_justify";
            this.rd_h_justify.TabIndex = 4;
            this.rd_h_justify.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.rd_h_justify, "均等割り付け");
            // 
            // labelAlignV
            // 
            labelAlignV.AutoSize = true;
            labelAlignV.Location = new System.Drawing.Point(10, 48);
            labelAlignV.Text = "縦 :";
            labelAlignV.Name = "labelAlignV";
            labelAlignV.TabIndex = 5;
            // 
            // rd_v_top
            // 
            this.rd_v_top.Location = new System.Drawing.Point(40, 43);
            this.rd_v_top.Size = new System.Drawing.Size(24, 24);
            this.rd_v_top.Text = "上";
            this.rd_v_top.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_v_top.AutoCheck = false;
            this.rd_v_top.Name = "rd_v_top";
            this.rd_v_top.TabIndex = 6;
            this.rd_v_top.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.rd_v_top, "上詰め");
            // 
            // rd_v_center
            // 
            this.rd_v_center.Location = new System.Drawing.Point(65, 43);
            this.rd_v_center.Size = new System.Drawing.Size(24, 24);
            this.rd_v_center.Text = "中";
            this.rd_v_center.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_v_center.AutoCheck = false;
            this.rd_v_center.Name = "rd_v_center";
            this.rd_v_center.TabIndex = 7;
            this.rd_v_center.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.rd_v_center, "中央揃え");
            // 
            // rd_v_bottom
            // 
            this.rd_v_bottom.Location = new System.Drawing.Point(90, 43);
            this.rd_v_bottom.Size = new System.Drawing.Size(24, 24);
            this.rd_v_bottom.Text = "下";
            this.rd_v_bottom.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_v_bottom.AutoCheck = false;
            this.rd_v_bottom.Name = "rd_v_bottom";
            this.rd_v_bottom.TabIndex = 8;
            this.rd_v_bottom.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.rd_v_bottom, "下詰め");
            // 
            // rd_v_justify
            // 
            this.rd_v_justify.Location = new System.Drawing.Point(115, 43);
            this.rd_v_justify.Size = new System.Drawing.Size(24, 24);
            this.rd_v_justify.Text = "均";
            this.rd_v_justify.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_v_justify.AutoCheck = false;
            this.rd_v_justify.Name = "rd_v_justify";
            this.rd_v_justify.TabIndex = 9;
            this.rd_v_justify.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.rd_v_justify, "均等割り付け");
            // 
            // comboBoxAlignHor
            // 
            this.comboBoxAlignHor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAlignHor.Location = new System.Drawing.Point(40, 17);
            this.comboBoxAlignHor.Size = new System.Drawing.Size(100, 21);
            this.comboBoxAlignHor.Visible = false;
            this.comboBoxAlignHor.Name = "comboBoxAlignHor";
            this.comboBoxAlignHor.TabIndex = 10;
            // 
            // comboBoxAlignVer
            // 
            this.comboBoxAlignVer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAlignVer.Location = new System.Drawing.Point(40, 43);
            this.comboBoxAlignVer.Size = new System.Drawing.Size(100, 21);
            this.comboBoxAlignVer.Visible = false;
            this.comboBoxAlignVer.Name = "comboBoxAlignVer";
            this.comboBoxAlignVer.TabIndex = 11;
            // 
            // labelLineSpaceACell
            // 
            labelLineSpaceACell.AutoSize = true;
            labelLineSpaceACell.Location = new System.Drawing.Point(150, 22);
            labelLineSpaceACell.Text = "行間 :";
            labelLineSpaceACell.Name = "labelLineSpaceACell";
            labelLineSpaceACell.TabIndex = 12;
            // 
            // numericLineSpaceACell
            // 
            this.numericLineSpaceACell.Location = new System.Drawing.Point(215, 19);
            this.numericLineSpaceACell.Size = new System.Drawing.Size(55, 20);
            this.numericLineSpaceACell.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericLineSpaceACell.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericLineSpaceACell.UnitString = "";
            this.numericLineSpaceACell.Name = "numericLineSpaceACell";
            this.numericLineSpaceACell.TabIndex = 13;
            this.toolTip.SetToolTip(this.numericLineSpaceACell, "行間隔を設定します");
            this.numericLineSpaceACell.ValueChanged += new System.EventHandler(this.numericLineSpaceACell_ValueChanged);
            this.numericLineSpaceACell.LostFocus += new System.EventHandler(this.numericRowNumPerPage_LostFocus);
            // 
            // labelDistanceALetter
            // 
            labelDistanceALetter.AutoSize = true;
            labelDistanceALetter.Location = new System.Drawing.Point(150, 48);
            labelDistanceALetter.Text = "文字間 :";
            labelDistanceALetter.Name = "labelDistanceALetter";
            labelDistanceALetter.TabIndex = 14;
            // 
            // numericDistanceALetter
            // 
            this.numericDistanceALetter.Location = new System.Drawing.Point(215, 45);
            this.numericDistanceALetter.Size = new System.Drawing.Size(55, 20);
            this.numericDistanceALetter.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericDistanceALetter.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericDistanceALetter.UnitString = "";
            this.numericDistanceALetter.Name = "numericDistanceALetter";
            this.numericDistanceALetter.TabIndex = 15;
            this.toolTip.SetToolTip(this.numericDistanceALetter, "文字間隔を設定します");
            this.numericDistanceALetter.ValueChanged += new System.EventHandler(this.numericDistanceALetter_ValueChanged);
            this.numericDistanceALetter.LostFocus += new System.EventHandler(this.numericRowNumPerPage_LostFocus);
            // 
            // numericUpDownLineSpace
            // 
            this.numericUpDownLineSpace.Location = new System.Drawing.Point(215, 19);
            this.numericUpDownLineSpace.Size = new System.Drawing.Size(55, 20);
            this.numericUpDownLineSpace.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownLineSpace.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownLineSpace.Visible = false;
            this.numericUpDownLineSpace.UnitString = "";
            this.numericUpDownLineSpace.Name = "numericUpDownLineSpace";
            this.numericUpDownLineSpace.TabIndex = 16;
            // 
            // numericUpDownLetterDistance
            // 
            this.numericUpDownLetterDistance.Location = new System.Drawing.Point(215, 45);
            this.numericUpDownLetterDistance.Size = new System.Drawing.Size(55, 20);
            this.numericUpDownLetterDistance.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownLetterDistance.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownLetterDistance.Visible = false;
            this.numericUpDownLetterDistance.UnitString = "";
            this.numericUpDownLetterDistance.Name = "numericUpDownLetterDistance";
            this.numericUpDownLetterDistance.TabIndex = 17;
            // 
            // groupBoxMargin
            // 
            groupBoxMargin.Controls.Add(this.label10);
            groupBoxMargin.Controls.Add(this.numLeft);
            groupBoxMargin.Controls.Add(this.label12);
            groupBoxMargin.Controls.Add(this.numRight);
            groupBoxMargin.Controls.Add(this.label13);
            groupBoxMargin.Controls.Add(this.numTop);
            groupBoxMargin.Controls.Add(this.label1);
            groupBoxMargin.Controls.Add(this.numBottom);
            groupBoxMargin.Location = new System.Drawing.Point(6, 308);
            groupBoxMargin.Size = new System.Drawing.Size(292, 70);
            groupBoxMargin.Text = "余白設定";
            groupBoxMargin.Name = "groupBoxMargin";
            groupBoxMargin.TabIndex = 6;
            groupBoxMargin.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 19);
            this.label10.Text = "左余白";
            this.label10.Name = "label10";
            this.label10.TabIndex = 0;
            // 
            // numLeft
            // 
            this.numLeft.Location = new System.Drawing.Point(52, 15);
            this.numLeft.Size = new System.Drawing.Size(50, 20);
            this.numLeft.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numLeft.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numLeft.UnitString = "";
            this.numLeft.Name = "numLeft";
            this.numLeft.TabIndex = 1;
            this.toolTip.SetToolTip(this.numLeft, "左側の余白を設定します");
            this.numLeft.ValueChanged += new System.EventHandler(this.numLeft_ValueChanged);
            this.numLeft.LostFocus += new System.EventHandler(this.numericRowNumPerPage_LostFocus);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(111, 19);
            this.label12.Text = "右余白";
            this.label12.Name = "label12";
            this.label12.TabIndex = 2;
            // 
            // numRight
            // 
            this.numRight.Location = new System.Drawing.Point(157, 15);
            this.numRight.Size = new System.Drawing.Size(50, 20);
            this.numRight.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numRight.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numRight.UnitString = "";
            this.numRight.Name = "numRight";
            this.numRight.TabIndex = 3;
            this.toolTip.SetToolTip(this.numRight, "右側の余白を設定します");
            this.numRight.ValueChanged += new System.EventHandler(this.numLeft_ValueChanged);
            this.numRight.LostFocus += new System.EventHandler(this.numericRowNumPerPage_LostFocus);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 45);
            this.label13.Text = "上余白";
            this.label13.Name = "label13";
            this.label13.TabIndex = 4;
            // 
            // numTop
            // 
            this.numTop.Location = new System.Drawing.Point(52, 41);
            this.numTop.Size = new System.Drawing.Size(50, 20);
            this.numTop.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numTop.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numTop.UnitString = "";
            this.numTop.Name = "numTop";
            this.numTop.TabIndex = 5;
            this.toolTip.SetToolTip(this.numTop, "上側の余白を設定します");
            this.numTop.ValueChanged += new System.EventHandler(this.numLeft_ValueChanged);
            this.numTop.LostFocus += new System.EventHandler(this.numericRowNumPerPage_LostFocus);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(111, 45);
            this.label1.Text = "下余白";
            this.label1.Name = "label1";
            this.label1.TabIndex = 6;
            // 
            // numBottom
            // 
            this.numBottom.Location = new System.Drawing.Point(157, 41);
            this.numBottom.Size = new System.Drawing.Size(50, 20);
            this.numBottom.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numBottom.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numBottom.UnitString = "";
            this.numBottom.Name = "numBottom";
            this.numBottom.TabIndex = 7;
            this.toolTip.SetToolTip(this.numBottom, "下側の余白を設定します");
            this.numBottom.ValueChanged += new System.EventHandler(this.numLeft_ValueChanged);
            this.numBottom.LostFocus += new System.EventHandler(this.numericRowNumPerPage_LostFocus);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(labelColTable3);
            this.tabPage3.Controls.Add(this.comboColTable3);
            this.tabPage3.Controls.Add(this.groupBox9);
            this.tabPage3.Controls.Add(this.groupBox11);
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Size = new System.Drawing.Size(304, 392);
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Text = "数値";
            this.tabPage3.Name = "tabPage3";
            // 
            // labelColTable3
            // 
            labelColTable3.AutoSize = true;
            labelColTable3.Location = new System.Drawing.Point(10, 12);
            labelColTable3.Text = "対象の列 :";
            labelColTable3.Name = "labelColTable3";
            labelColTable3.TabIndex = 0;
            // 
            // comboColTable3
            // 
            this.comboColTable3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboColTable3.FormattingEnabled = true;
            this.comboColTable3.Location = new System.Drawing.Point(80, 9);
            this.comboColTable3.Size = new System.Drawing.Size(200, 21);
            this.comboColTable3.Name = "comboColTable3";
            this.comboColTable3.TabIndex = 1;
            this.toolTip.SetToolTip(this.comboColTable3, "設定する列を選択します（全体はすべての列）");
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(labelNumPoint);
            this.groupBox9.Controls.Add(this.comboNumPoint);
            this.groupBox9.Controls.Add(labelRound);
            this.groupBox9.Controls.Add(this.comboRound);
            this.groupBox9.Controls.Add(this.checkUseCurrecySign);
            this.groupBox9.Controls.Add(this.cmbCurrency);
            this.groupBox9.Controls.Add(this.checkUseThousandSign);
            this.groupBox9.Controls.Add(this.chkZeroShow);
            this.groupBox9.Location = new System.Drawing.Point(6, 36);
            this.groupBox9.Size = new System.Drawing.Size(292, 141);
            this.groupBox9.Text = "フォーマット";
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabIndex = 2;
            this.groupBox9.TabStop = false;
            // 
            // labelNumPoint
            // 
            labelNumPoint.AutoSize = true;
            labelNumPoint.Location = new System.Drawing.Point(6, 17);
            labelNumPoint.Text = "小数点以下の桁数";
            labelNumPoint.Name = "labelNumPoint";
            labelNumPoint.TabIndex = 0;
            // 
            // comboNumPoint
            // 
            this.comboNumPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNumPoint.FormattingEnabled = true;
            this.comboNumPoint.Location = new System.Drawing.Point(136, 13);
            this.comboNumPoint.Size = new System.Drawing.Size(150, 21);
            this.comboNumPoint.Items.AddRange(new object[] {
            "0桁",
            "1桁",
            "2桁",
            "3桁",
            "自動"});
            this.comboNumPoint.Name = "comboNumPoint";
            this.comboNumPoint.TabIndex = 1;
            this.toolTip.SetToolTip(this.comboNumPoint, "小数点以下の表示桁数を設定します");
            this.comboNumPoint.SelectedIndexChanged += new System.EventHandler(this.comboNumPoint_SelectedIndexChanged);
            // 
            // labelRound
            // 
            labelRound.AutoSize = true;
            labelRound.Location = new System.Drawing.Point(6, 41);
            labelRound.Text = "端数処理";
            labelRound.Name = "labelRound";
            labelRound.TabIndex = 2;
            // 
            // comboRound
            // 
            this.comboRound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRound.FormattingEnabled = true;
            this.comboRound.Location = new System.Drawing.Point(136, 37);
            this.comboRound.Size = new System.Drawing.Size(150, 21);
            this.comboRound.Items.AddRange(new object[] {
            "四捨五入",
            "切り捨て",
            "切り上げ"});
            this.comboRound.Name = "comboRound";
            this.comboRound.TabIndex = 3;
            this.toolTip.SetToolTip(this.comboRound, "端数の処理方法を設定します");
            this.comboRound.SelectedIndexChanged += new System.EventHandler(this.comboRound_SelectedIndexChanged);
            // 
            // checkUseCurrecySign
            // 
            this.checkUseCurrecySign.AutoSize = true;
            this.checkUseCurrecySign.Location = new System.Drawing.Point(8, 64);
            this.checkUseCurrecySign.Text = "通貨記号を表示する";
            this.checkUseCurrecySign.AutoCheck = false;
            this.checkUseCurrecySign.Name = "checkUseCurrecySign";
            this.checkUseCurrecySign.TabIndex = 4;
            this.checkUseCurrecySign.UseVisualStyleBackColor = true;
            // 
            // cmbCurrency
            // 
            this.cmbCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrency.FormattingEnabled = true;
            this.cmbCurrency.Location = new System.Drawing.Point(136, 61);
            this.cmbCurrency.Size = new System.Drawing.Size(150, 21);
            this.cmbCurrency.Name = "cmbCurrency";
            this.cmbCurrency.TabIndex = 5;
            this.toolTip.SetToolTip(this.cmbCurrency, "表示する通貨記号");
            // 
            // checkUseThousandSign
            // 
            this.checkUseThousandSign.AutoSize = true;
            this.checkUseThousandSign.Location = new System.Drawing.Point(8, 90);
            this.checkUseThousandSign.Text = "桁区切り記号を表示する";
            this.checkUseThousandSign.AutoCheck = false;
            this.checkUseThousandSign.Name = "checkUseThousandSign";
            this.checkUseThousandSign.TabIndex = 6;
            this.checkUseThousandSign.UseVisualStyleBackColor = true;
            // 
            // chkZeroShow
            // 
            this.chkZeroShow.AutoSize = true;
            this.chkZeroShow.Location = new System.Drawing.Point(8, 116);
            this.chkZeroShow.Text = "ゼロの場合に非表示にする";
            this.chkZeroShow.AutoCheck = false;
            this.chkZeroShow.Name = "chkZeroShow";
            this.chkZeroShow.TabIndex = 7;
            this.chkZeroShow.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.chkHalfFullNum);
            this.groupBox11.Controls.Add(this.rdHaldecNum);
            this.groupBox11.Controls.Add(this.rdFullNum);
            this.groupBox11.Controls.Add(this.chkTrim);
            this.groupBox11.Location = new System.Drawing.Point(6, 182);
            this.groupBox11.Size = new System.Drawing.Size(292, 74);
            this.groupBox11.Text = "数字の変換";
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabIndex = 3;
            this.groupBox11.TabStop = false;
            // 
            // chkHalfFullNum
            // 
            this.chkHalfFullNum.AutoSize = true;
            this.chkHalfFullNum.Location = new System.Drawing.Point(8, 20);
            this.chkHalfFullNum.Text = "数字を変換する";
            this.chkHalfFullNum.AutoCheck = false;
            this.chkHalfFullNum.Name = "chkHalfFullNum";
            this.chkHalfFullNum.TabIndex = 0;
            this.chkHalfFullNum.UseVisualStyleBackColor = true;
            // 
            // rdHaldecNum
            // 
            this.rdHaldecNum.AutoSize = true;
            this.rdHaldecNum.AutoCheck = false;
            this.rdHaldecNum.Location = new System.Drawing.Point(130, 20);
            this.rdHaldecNum.Text = "半角";
            this.rdHaldecNum.Name = "rdHaldecNum";
            this.rdHaldecNum.TabIndex = 1;
            this.rdHaldecNum.UseVisualStyleBackColor = true;
            // 
            // rdFullNum
            // 
            this.rdFullNum.AutoSize = true;
            this.rdFullNum.AutoCheck = false;
            this.rdFullNum.Location = new System.Drawing.Point(190, 20);
            this.rdFullNum.Text = "全角";
            this.rdFullNum.Name = "rdFullNum";
            this.rdFullNum.TabIndex = 2;
            this.rdFullNum.UseVisualStyleBackColor = true;
            // 
            // chkTrim
            // 
            this.chkTrim.AutoSize = true;
            this.chkTrim.Location = new System.Drawing.Point(8, 46);
            this.chkTrim.Text = "前後の空白を削除する";
            this.chkTrim.AutoCheck = false;
            this.chkTrim.Name = "chkTrim";
            this.chkTrim.TabIndex = 3;
            this.chkTrim.UseVisualStyleBackColor = true;
            // 
            // ItiPrpTableLink
            // 
            this.Controls.Add(this.tabControl);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(312, 418);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "表";
            this.Name = "ItiPrpTableLink";
            ((System.ComponentModel.ISupportInitialize)(this.numericRowNumPerPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEdgeSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLineSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCharDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_clarity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.track_clarity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLineSpaceACell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDistanceALetter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLetterDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBottom)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            groupBoxFields.ResumeLayout(false);
            groupBoxFields.PerformLayout();
            groupBoxEdge.ResumeLayout(false);
            groupBoxEdge.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            groupBoxCell.ResumeLayout(false);
            groupBoxCell.PerformLayout();
            groupBoxFont.ResumeLayout(false);
            groupBoxFont.PerformLayout();
            groupBoxDirect.ResumeLayout(false);
            groupBoxDirect.PerformLayout();
            groupBoxAlign.ResumeLayout(false);
            groupBoxAlign.PerformLayout();
            groupBoxMargin.ResumeLayout(false);
            groupBoxMargin.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
