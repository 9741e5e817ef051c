namespace Alrinex.PropSheet
{
    partial class ItiPrpCheck
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。cmbCheckType の項目の順番は CHECK_TYPE と同じです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.GroupBox groupBoxMark;
            System.Windows.Forms.Label labelType;
            System.Windows.Forms.Label labelColor;
            System.Windows.Forms.Label labelWeight;
            System.Windows.Forms.GroupBox groupBoxLink;
            System.Windows.Forms.GroupBox groupBoxClarity;
            System.Windows.Forms.Label labelPercent;
            this.tabCheck = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txt_name = new Alrinex.Extension.TextBoxEx();
            groupBoxMark = new System.Windows.Forms.GroupBox();
            labelType = new System.Windows.Forms.Label();
            this.cmbCheckType = new System.Windows.Forms.ComboBox();
            labelColor = new System.Windows.Forms.Label();
            this.labelCheckColor = new System.Windows.Forms.Label();
            labelWeight = new System.Windows.Forms.Label();
            this.numWeight = new Alrinex.Extension.NumericUpDownEx();
            this.chkFixRate = new System.Windows.Forms.CheckBox();
            this.chkChecked = new System.Windows.Forms.CheckBox();
            this.chkShowOutline = new System.Windows.Forms.CheckBox();
            groupBoxLink = new System.Windows.Forms.GroupBox();
            this.checkBoxLinkTable = new System.Windows.Forms.CheckBox();
            this.comboBoxField = new System.Windows.Forms.ComboBox();
            groupBoxClarity = new System.Windows.Forms.GroupBox();
            this.num_clarity = new Alrinex.Extension.NumericUpDownEx();
            labelPercent = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_clarity)).BeginInit();
            this.tabCheck.SuspendLayout();
            this.tabPage1.SuspendLayout();
            groupBoxMark.SuspendLayout();
            groupBoxLink.SuspendLayout();
            groupBoxClarity.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCheck
            // 
            this.tabCheck.Controls.Add(this.tabPage1);
            this.tabCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCheck.Location = new System.Drawing.Point(0, 0);
            this.tabCheck.Size = new System.Drawing.Size(312, 418);
            this.tabCheck.SelectedIndex = 0;
            this.tabCheck.Name = "tabCheck";
            this.tabCheck.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txt_name);
            this.tabPage1.Controls.Add(groupBoxMark);
            this.tabPage1.Controls.Add(this.chkChecked);
            this.tabPage1.Controls.Add(this.chkShowOutline);
            this.tabPage1.Controls.Add(groupBoxLink);
            this.tabPage1.Controls.Add(groupBoxClarity);
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Size = new System.Drawing.Size(304, 392);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Text = "チェック";
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Enter += new System.EventHandler(this.tabPage1_Enter);
            this.tabPage1.Leave += new System.EventHandler(this.tabPage1_Leave);
            // 
            // txt_name
            // 
            this.txt_name.Location = new System.Drawing.Point(17, 11);
            this.txt_name.Size = new System.Drawing.Size(224, 20);
            this.txt_name.MaxLength = 16;
            this.txt_name.Name = "txt_name";
            this.txt_name.TabIndex = 0;
            this.toolTip.SetToolTip(this.txt_name, "オブジェクトの名前を設定します");
            this.txt_name.GotFocus += new System.EventHandler(this.txt_name_GotFocus);
            this.txt_name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_name_KeyDown);
            this.txt_name.LostFocus += new System.EventHandler(this.txt_name_LostFocus);
            // 
            // groupBoxMark
            // 
            groupBoxMark.Controls.Add(labelType);
            groupBoxMark.Controls.Add(this.cmbCheckType);
            groupBoxMark.Controls.Add(labelColor);
            groupBoxMark.Controls.Add(this.labelCheckColor);
            groupBoxMark.Controls.Add(labelWeight);
            groupBoxMark.Controls.Add(this.numWeight);
            groupBoxMark.Controls.Add(this.chkFixRate);
            groupBoxMark.Location = new System.Drawing.Point(6, 37);
            groupBoxMark.Size = new System.Drawing.Size(292, 108);
            groupBoxMark.Text = "マーク";
            groupBoxMark.Name = "groupBoxMark";
            groupBoxMark.TabIndex = 1;
            groupBoxMark.TabStop = false;
            // 
            // labelType
            // 
            labelType.AutoSize = true;
            labelType.Location = new System.Drawing.Point(10, 24);
            labelType.Text = "種類 :";
            labelType.Name = "labelType";
            labelType.TabIndex = 0;
            // 
            // cmbCheckType
            // 
            this.cmbCheckType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCheckType.FormattingEnabled = true;
            this.cmbCheckType.Location = new System.Drawing.Point(60, 20);
            this.cmbCheckType.Size = new System.Drawing.Size(130, 21);
            this.cmbCheckType.Items.AddRange(new object[] {
            "チェック",
            "バツ",
            "丸",
            "四角",
            "塗りつぶした丸",
            "塗りつぶした四角"});
            this.cmbCheckType.Name = "cmbCheckType";
            this.cmbCheckType.TabIndex = 1;
            this.toolTip.SetToolTip(this.cmbCheckType, "マークの種類を設定します");
            this.cmbCheckType.SelectedIndexChanged += new System.EventHandler(this.cmbCheckType_SelectedIndexChanged);
            // 
            // labelColor
            // 
            labelColor.AutoSize = true;
            labelColor.Location = new System.Drawing.Point(10, 54);
            labelColor.Text = "色 :";
            labelColor.Name = "labelColor";
            labelColor.TabIndex = 2;
            // 
            // labelCheckColor
            // 
            this.labelCheckColor.BackColor = System.Drawing.SystemColors.Window;
            this.labelCheckColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCheckColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCheckColor.Location = new System.Drawing.Point(60, 49);
            this.labelCheckColor.Size = new System.Drawing.Size(69, 23);
            this.labelCheckColor.Name = "labelCheckColor";
            this.labelCheckColor.TabIndex = 3;
            this.toolTip.SetToolTip(this.labelCheckColor, "マークの色");
            this.labelCheckColor.Click += new System.EventHandler(this.labelCheckColor_Click);
            // 
            // labelWeight
            // 
            labelWeight.AutoSize = true;
            labelWeight.Location = new System.Drawing.Point(145, 54);
            labelWeight.Text = "太さ :";
            labelWeight.Name = "labelWeight";
            labelWeight.TabIndex = 4;
            // 
            // numWeight
            // 
            this.numWeight.Location = new System.Drawing.Point(190, 51);
            this.numWeight.Size = new System.Drawing.Size(60, 20);
            this.numWeight.DecimalPlaces = 1;
            this.numWeight.UnitString = "";
            this.numWeight.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numWeight.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numWeight.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numWeight.Name = "numWeight";
            this.numWeight.TabIndex = 5;
            this.toolTip.SetToolTip(this.numWeight, "マークの線の太さを設定します");
            this.numWeight.ValueChanged += new System.EventHandler(this.numWeight_ValueChanged);
            // 
            // chkFixRate
            // 
            this.chkFixRate.AutoSize = true;
            this.chkFixRate.Location = new System.Drawing.Point(10, 82);
            this.chkFixRate.Text = "マークを正方形で描く";
            this.chkFixRate.Name = "chkFixRate";
            this.chkFixRate.TabIndex = 6;
            this.chkFixRate.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.chkFixRate, "マークを短い辺に合わせた正方形の中に描きます");
            this.chkFixRate.CheckedChanged += new System.EventHandler(this.chkFixRate_CheckedChanged);
            // 
            // chkChecked
            // 
            this.chkChecked.AutoSize = true;
            this.chkChecked.Location = new System.Drawing.Point(14, 153);
            this.chkChecked.Text = "チェックを付ける";
            this.chkChecked.Name = "chkChecked";
            this.chkChecked.TabIndex = 2;
            this.chkChecked.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.chkChecked, "チェックの状態を設定します（表と連結しているときは表の値も変わります）");
            this.chkChecked.CheckedChanged += new System.EventHandler(this.chkChecked_CheckedChanged);
            // 
            // chkShowOutline
            // 
            this.chkShowOutline.AutoSize = true;
            this.chkShowOutline.Location = new System.Drawing.Point(14, 176);
            this.chkShowOutline.Text = "印刷時に枠線を印刷する";
            this.chkShowOutline.Name = "chkShowOutline";
            this.chkShowOutline.TabIndex = 3;
            this.chkShowOutline.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.chkShowOutline, "印刷時にチェックの枠を印刷します");
            this.chkShowOutline.CheckedChanged += new System.EventHandler(this.chkShowOutline_CheckedChanged);
            // 
            // groupBoxLink
            // 
            groupBoxLink.Controls.Add(this.checkBoxLinkTable);
            groupBoxLink.Controls.Add(this.comboBoxField);
            groupBoxLink.Location = new System.Drawing.Point(6, 202);
            groupBoxLink.Size = new System.Drawing.Size(292, 76);
            groupBoxLink.Text = "表との連結";
            groupBoxLink.Name = "groupBoxLink";
            groupBoxLink.TabIndex = 4;
            groupBoxLink.TabStop = false;
            // 
            // checkBoxLinkTable
            // 
            this.checkBoxLinkTable.AutoSize = true;
            this.checkBoxLinkTable.Location = new System.Drawing.Point(10, 20);
            this.checkBoxLinkTable.Text = "表の列と連結する";
            this.checkBoxLinkTable.Name = "checkBoxLinkTable";
            this.checkBoxLinkTable.TabIndex = 0;
            this.checkBoxLinkTable.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.checkBoxLinkTable, "表の列の値（TRUE/FALSE）でチェックを付けます");
            this.checkBoxLinkTable.CheckedChanged += new System.EventHandler(this.checkBoxLinkTable_CheckedChanged);
            // 
            // comboBoxField
            // 
            this.comboBoxField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxField.FormattingEnabled = true;
            this.comboBoxField.Location = new System.Drawing.Point(28, 44);
            this.comboBoxField.Size = new System.Drawing.Size(220, 21);
            this.comboBoxField.Name = "comboBoxField";
            this.comboBoxField.TabIndex = 1;
            this.toolTip.SetToolTip(this.comboBoxField, "連結する列を選択します");
            this.comboBoxField.SelectedIndexChanged += new System.EventHandler(this.comboBoxField_SelectedIndexChanged);
            // 
            // groupBoxClarity
            // 
            groupBoxClarity.Controls.Add(this.num_clarity);
            groupBoxClarity.Controls.Add(labelPercent);
            groupBoxClarity.Location = new System.Drawing.Point(6, 284);
            groupBoxClarity.Size = new System.Drawing.Size(292, 50);
            groupBoxClarity.Text = "背景の透明度";
            groupBoxClarity.Name = "groupBoxClarity";
            groupBoxClarity.TabIndex = 5;
            groupBoxClarity.TabStop = false;
            // 
            // num_clarity
            // 
            this.num_clarity.Location = new System.Drawing.Point(10, 20);
            this.num_clarity.Size = new System.Drawing.Size(50, 20);
            this.num_clarity.UnitString = "";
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
            this.num_clarity.Name = "num_clarity";
            this.num_clarity.TabIndex = 0;
            this.toolTip.SetToolTip(this.num_clarity, "オブジェクト背景の透明度を設定します");
            this.num_clarity.ValueChanged += new System.EventHandler(this.num_clarity_ValueChanged);
            // 
            // labelPercent
            // 
            labelPercent.AutoSize = true;
            labelPercent.Location = new System.Drawing.Point(62, 23);
            labelPercent.Text = "%";
            labelPercent.Name = "labelPercent";
            labelPercent.TabIndex = 1;
            // 
            // ItiPrpCheck
            // 
            this.Controls.Add(this.tabCheck);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(312, 418);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "チェック";
            this.Name = "ItiPrpCheck";
            ((System.ComponentModel.ISupportInitialize)(this.numWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_clarity)).EndInit();
            this.tabCheck.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            groupBoxMark.ResumeLayout(false);
            groupBoxMark.PerformLayout();
            groupBoxLink.ResumeLayout(false);
            groupBoxLink.PerformLayout();
            groupBoxClarity.ResumeLayout(false);
            groupBoxClarity.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabCheck;
        private System.Windows.Forms.TabPage tabPage1;
        private Alrinex.Extension.TextBoxEx txt_name;
        private System.Windows.Forms.ComboBox cmbCheckType;
        private System.Windows.Forms.Label labelCheckColor;
        private Alrinex.Extension.NumericUpDownEx numWeight;
        private System.Windows.Forms.CheckBox chkFixRate;
        private System.Windows.Forms.CheckBox chkChecked;
        private System.Windows.Forms.CheckBox chkShowOutline;
        private System.Windows.Forms.CheckBox checkBoxLinkTable;
        private System.Windows.Forms.ComboBox comboBoxField;
        private Alrinex.Extension.NumericUpDownEx num_clarity;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
