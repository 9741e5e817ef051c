using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alrinex.Objects;
using Alrinex.Extension;
using Alrinex.Properties;
namespace Alrinex.PropSheet
{
    partial class SetDefaultProperty
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxFontStrike = new System.Windows.Forms.CheckBox();
            this.checkBoxUnderline = new System.Windows.Forms.CheckBox();
            this.checkBoxFontItalic = new System.Windows.Forms.CheckBox();
            this.checkBoxFontBold = new System.Windows.Forms.CheckBox();
            this.checkBoxFontSizeAuto = new System.Windows.Forms.CheckBox();
            this.labelFontColor = new System.Windows.Forms.Label();
            this.comboBoxFontSize = new System.Windows.Forms.ComboBox();
            this.comboBoxFontName = new System.Windows.Forms.ComboBox();
            this.numericUpDownTransparency = new Alrinex.Extension.NumericUpDownEx();
            this.label22 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.numericUpDownLetterDistance = new Alrinex.Extension.NumericUpDownEx();
            this.numericUpDownLineSpace = new Alrinex.Extension.NumericUpDownEx();
            this.comboBoxAlignVer = new System.Windows.Forms.ComboBox();
            this.comboBoxAlignHor = new System.Windows.Forms.ComboBox();
            this.radioButtonFontDirectVertical = new System.Windows.Forms.RadioButton();
            this.radioButtonFontDirectNormal = new System.Windows.Forms.RadioButton();
            this.chkHideZero = new System.Windows.Forms.CheckBox();
            this.comboBoxCurrencySymbol = new System.Windows.Forms.ComboBox();
            this.checkBoxIsUsingCurrencySign = new System.Windows.Forms.CheckBox();
            this.checkBoxSign1000 = new System.Windows.Forms.CheckBox();
            this.comboBoxRoundMethod = new System.Windows.Forms.ComboBox();
            this.comboBoxNumOfDecimalPoint = new System.Windows.Forms.ComboBox();
            this.checkBoxNoWrap = new System.Windows.Forms.CheckBox();
            this.checkBoxNoBackInPrint = new System.Windows.Forms.CheckBox();
            this.radioButtonGridToBack = new System.Windows.Forms.RadioButton();
            this.radioButtonGridToFront = new System.Windows.Forms.RadioButton();
            this.lalSelectColor = new System.Windows.Forms.Label();
            this.label_grid_v = new System.Windows.Forms.Label();
            this.label_grid_h = new System.Windows.Forms.Label();
            this.num_grid_v = new Alrinex.Extension.NumericUpDownEx();
            this.num_grid_h = new Alrinex.Extension.NumericUpDownEx();
            this.chk_show_size_ref = new System.Windows.Forms.CheckBox();
            this.chk_show_location_ref = new System.Windows.Forms.CheckBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.radioEqualLast = new System.Windows.Forms.RadioButton();
            this.radioEqualFirst = new System.Windows.Forms.RadioButton();
            this.radioAlignLast = new System.Windows.Forms.RadioButton();
            this.radioAlignFirst = new System.Windows.Forms.RadioButton();
            this.radioAlignMost = new System.Windows.Forms.RadioButton();
            this.btnImportString = new System.Windows.Forms.Button();
            this.btnExportString = new System.Windows.Forms.Button();
            this.rdPrintTableInTable = new System.Windows.Forms.RadioButton();
            this.rdPrintTableInShow = new System.Windows.Forms.RadioButton();
            this.rdSelectBack = new System.Windows.Forms.RadioButton();
            this.rdSelectFront = new System.Windows.Forms.RadioButton();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.radioButtonAutoSettings = new System.Windows.Forms.RadioButton();
            this.radioButtonManualSettings = new System.Windows.Forms.RadioButton();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.list_unit = new System.Windows.Forms.ListBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.chk_InputStringWithKeyDown = new System.Windows.Forms.CheckBox();
            this.chk_Show_Tutorial = new System.Windows.Forms.CheckBox();
            this.chk_Show_StartWindow = new System.Windows.Forms.CheckBox();
            this.btn_apply = new System.Windows.Forms.Button();
            System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox7 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox group26 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox10 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label15 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox6 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox8 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox11 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label13 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox12 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label21 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label17 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label20 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label19 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label14 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label18 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label16 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox13 = new System.Windows.Forms.GroupBox();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTransparency)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLetterDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineSpace)).BeginInit();
            groupBox3.SuspendLayout();
            this.groupBox9.SuspendLayout();
            groupBox10.SuspendLayout();
            group26.SuspendLayout();
            groupBox6.SuspendLayout();
            groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_grid_v)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_grid_h)).BeginInit();
            groupBox8.SuspendLayout();
            groupBox11.SuspendLayout();
            groupBox12.SuspendLayout();
            groupBox13.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(label5);
            groupBox2.Controls.Add(this.checkBoxFontStrike);
            groupBox2.Controls.Add(this.checkBoxUnderline);
            groupBox2.Controls.Add(this.checkBoxFontItalic);
            groupBox2.Controls.Add(this.checkBoxFontBold);
            groupBox2.Controls.Add(this.checkBoxFontSizeAuto);
            groupBox2.Controls.Add(this.labelFontColor);
            groupBox2.Controls.Add(this.comboBoxFontSize);
            groupBox2.Controls.Add(this.comboBoxFontName);
            groupBox2.Location = new System.Drawing.Point(9, 19);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(391, 78);
            groupBox2.TabIndex = 18;
            groupBox2.TabStop = false;
            groupBox2.Text = "フォントの設定";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(255, 22);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(19, 13);
            label5.TabIndex = 42;
            label5.Text = "色";
            // 
            // checkBoxFontStrike
            // 
            this.checkBoxFontStrike.AutoSize = true;
            this.checkBoxFontStrike.Location = new System.Drawing.Point(281, 50);
            this.checkBoxFontStrike.Name = "checkBoxFontStrike";
            this.checkBoxFontStrike.Size = new System.Drawing.Size(79, 17);
            this.checkBoxFontStrike.TabIndex = 7;
            this.checkBoxFontStrike.Text = "取り消し線";
            this.checkBoxFontStrike.UseVisualStyleBackColor = true;
            this.checkBoxFontStrike.CheckedChanged += new System.EventHandler(this.checkBoxFontSizeAuto_CheckedChanged_1);
            // 
            // checkBoxUnderline
            // 
            this.checkBoxUnderline.AutoSize = true;
            this.checkBoxUnderline.Location = new System.Drawing.Point(225, 50);
            this.checkBoxUnderline.Name = "checkBoxUnderline";
            this.checkBoxUnderline.Size = new System.Drawing.Size(50, 17);
            this.checkBoxUnderline.TabIndex = 6;
            this.checkBoxUnderline.Text = "下線";
            this.checkBoxUnderline.UseVisualStyleBackColor = true;
            this.checkBoxUnderline.CheckedChanged += new System.EventHandler(this.checkBoxFontSizeAuto_CheckedChanged_1);
            // 
            // checkBoxFontItalic
            // 
            this.checkBoxFontItalic.AutoSize = true;
            this.checkBoxFontItalic.Location = new System.Drawing.Point(169, 50);
            this.checkBoxFontItalic.Name = "checkBoxFontItalic";
            this.checkBoxFontItalic.Size = new System.Drawing.Size(50, 17);
            this.checkBoxFontItalic.TabIndex = 5;
            this.checkBoxFontItalic.Text = "斜体";
            this.checkBoxFontItalic.UseVisualStyleBackColor = true;
            this.checkBoxFontItalic.CheckedChanged += new System.EventHandler(this.checkBoxFontSizeAuto_CheckedChanged_1);
            // 
            // checkBoxFontBold
            // 
            this.checkBoxFontBold.AutoSize = true;
            this.checkBoxFontBold.Location = new System.Drawing.Point(113, 50);
            this.checkBoxFontBold.Name = "checkBoxFontBold";
            this.checkBoxFontBold.Size = new System.Drawing.Size(50, 17);
            this.checkBoxFontBold.TabIndex = 4;
            this.checkBoxFontBold.Text = "太字";
            this.checkBoxFontBold.UseVisualStyleBackColor = true;
            this.checkBoxFontBold.CheckedChanged += new System.EventHandler(this.checkBoxFontSizeAuto_CheckedChanged_1);
            // 
            // checkBoxFontSizeAuto
            // 
            this.checkBoxFontSizeAuto.AutoSize = true;
            this.checkBoxFontSizeAuto.Location = new System.Drawing.Point(9, 50);
            this.checkBoxFontSizeAuto.Name = "checkBoxFontSizeAuto";
            this.checkBoxFontSizeAuto.Size = new System.Drawing.Size(103, 17);
            this.checkBoxFontSizeAuto.TabIndex = 3;
            this.checkBoxFontSizeAuto.Text = "サイズ自動設定";
            this.checkBoxFontSizeAuto.UseVisualStyleBackColor = true;
            this.checkBoxFontSizeAuto.CheckedChanged += new System.EventHandler(this.checkBoxFontSizeAuto_CheckedChanged_1);
            // 
            // labelFontColor
            // 
            this.labelFontColor.BackColor = System.Drawing.SystemColors.ControlText;
            this.labelFontColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelFontColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelFontColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelFontColor.Location = new System.Drawing.Point(277, 19);
            this.labelFontColor.Name = "labelFontColor";
            this.labelFontColor.Size = new System.Drawing.Size(59, 21);
            this.labelFontColor.TabIndex = 2;
            this.labelFontColor.Text = "                                     ";
            this.labelFontColor.Click += new System.EventHandler(this.labelFontColor_Click);
            // 
            // comboBoxFontSize
            // 
            this.comboBoxFontSize.FormattingEnabled = true;
            this.comboBoxFontSize.Location = new System.Drawing.Point(181, 19);
            this.comboBoxFontSize.Name = "comboBoxFontSize";
            this.comboBoxFontSize.Size = new System.Drawing.Size(65, 21);
            this.comboBoxFontSize.TabIndex = 1;
            this.comboBoxFontSize.LostFocus += new System.EventHandler(this.comboBoxFontSize_LostFocus);
            this.comboBoxFontSize.GotFocus += new System.EventHandler(this.comboBoxFontSize_GotFocus);
            this.comboBoxFontSize.SelectedValueChanged += new System.EventHandler(this.comboBoxAlignHor_SelectedValueChanged);
            this.comboBoxFontSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxFontSize_KeyDown);
            this.comboBoxFontSize.Click += new System.EventHandler(this.comboBoxNumOfDecimalPoint_Click);
            // 
            // comboBoxFontName
            // 
            this.comboBoxFontName.FormattingEnabled = true;
            this.comboBoxFontName.Location = new System.Drawing.Point(9, 19);
            this.comboBoxFontName.Name = "comboBoxFontName";
            this.comboBoxFontName.Size = new System.Drawing.Size(166, 21);
            this.comboBoxFontName.TabIndex = 0;
            this.comboBoxFontName.SelectedValueChanged += new System.EventHandler(this.comboBoxAlignHor_SelectedValueChanged);
            this.comboBoxFontName.Click += new System.EventHandler(this.comboBoxNumOfDecimalPoint_Click);
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(43, 47);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(55, 13);
            label11.TabIndex = 7;
            label11.Text = "端数処理";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(6, 23);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(91, 13);
            label9.TabIndex = 0;
            label9.Text = "小数点以下桁数";
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(this.numericUpDownTransparency);
            groupBox7.Controls.Add(this.label22);
            groupBox7.Controls.Add(this.groupBox5);
            groupBox7.Controls.Add(groupBox3);
            groupBox7.Controls.Add(groupBox1);
            groupBox7.Controls.Add(groupBox2);
            groupBox7.Controls.Add(this.checkBoxNoWrap);
            groupBox7.Controls.Add(this.checkBoxNoBackInPrint);
            groupBox7.Location = new System.Drawing.Point(6, 32);
            groupBox7.Name = "groupBox1";
            groupBox7.Size = new System.Drawing.Size(405, 359);
            groupBox7.TabIndex = 1;
            groupBox7.TabStop = false;
            // 
            // numericUpDownTransparency
            // 
            this.numericUpDownTransparency.DecimalPlaces = 0;
            this.numericUpDownTransparency.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTransparency.Location = new System.Drawing.Point(98, 325);
            this.numericUpDownTransparency.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownTransparency.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownTransparency.Name = "numericUpDownTransparency";
            this.numericUpDownTransparency.Size = new System.Drawing.Size(62, 20);
            this.numericUpDownTransparency.TabIndex = 27;
            this.numericUpDownTransparency.Text = "0";
            this.numericUpDownTransparency.UnitString = "px";
            this.numericUpDownTransparency.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownTransparency.ValueChanged += new System.EventHandler(this.numericUpDownLineSpace_ValueChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(9, 327);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(77, 13);
            this.label22.TabIndex = 26;
            this.label22.Text = "表示の透明度";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.numericUpDownLetterDistance);
            this.groupBox5.Controls.Add(this.numericUpDownLineSpace);
            this.groupBox5.Controls.Add(this.comboBoxAlignVer);
            this.groupBox5.Controls.Add(this.comboBoxAlignHor);
            this.groupBox5.Controls.Add(label4);
            this.groupBox5.Controls.Add(label3);
            this.groupBox5.Controls.Add(label2);
            this.groupBox5.Controls.Add(label1);
            this.groupBox5.Location = new System.Drawing.Point(9, 111);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(297, 70);
            this.groupBox5.TabIndex = 25;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "文字の整列";
            // 
            // numericUpDownLetterDistance
            // 
            this.numericUpDownLetterDistance.DecimalPlaces = 0;
            this.numericUpDownLetterDistance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLetterDistance.Location = new System.Drawing.Point(225, 42);
            this.numericUpDownLetterDistance.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownLetterDistance.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownLetterDistance.Name = "numericUpDownLetterDistance";
            this.numericUpDownLetterDistance.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownLetterDistance.TabIndex = 40;
            this.numericUpDownLetterDistance.Text = "0";
            this.numericUpDownLetterDistance.UnitString = "px";
            this.numericUpDownLetterDistance.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownLetterDistance.ValueChanged += new System.EventHandler(this.numericUpDownLineSpace_ValueChanged);
            // 
            // numericUpDownLineSpace
            // 
            this.numericUpDownLineSpace.DecimalPlaces = 0;
            this.numericUpDownLineSpace.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLineSpace.Location = new System.Drawing.Point(225, 19);
            this.numericUpDownLineSpace.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownLineSpace.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownLineSpace.Name = "numericUpDownLineSpace";
            this.numericUpDownLineSpace.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownLineSpace.TabIndex = 39;
            this.numericUpDownLineSpace.Text = "0";
            this.numericUpDownLineSpace.UnitString = "px";
            this.numericUpDownLineSpace.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownLineSpace.ValueChanged += new System.EventHandler(this.numericUpDownLineSpace_ValueChanged);
            // 
            // comboBoxAlignVer
            // 
            this.comboBoxAlignVer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAlignVer.FormattingEnabled = true;
            this.comboBoxAlignVer.Items.AddRange(new object[] {
            "上詰め",
            "中央揃え",
            "下詰め",
            "均等割り付け"});
            this.comboBoxAlignVer.Location = new System.Drawing.Point(60, 41);
            this.comboBoxAlignVer.Name = "comboBoxAlignVer";
            this.comboBoxAlignVer.Size = new System.Drawing.Size(91, 21);
            this.comboBoxAlignVer.TabIndex = 38;
            this.comboBoxAlignVer.SelectedValueChanged += new System.EventHandler(this.comboBoxAlignHor_SelectedValueChanged);
            this.comboBoxAlignVer.Click += new System.EventHandler(this.comboBoxNumOfDecimalPoint_Click);
            // 
            // comboBoxAlignHor
            // 
            this.comboBoxAlignHor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAlignHor.FormattingEnabled = true;
            this.comboBoxAlignHor.Items.AddRange(new object[] {
            "左詰め",
            "中央揃え",
            "右詰め",
            "均等割り付け"});
            this.comboBoxAlignHor.Location = new System.Drawing.Point(60, 18);
            this.comboBoxAlignHor.Name = "comboBoxAlignHor";
            this.comboBoxAlignHor.Size = new System.Drawing.Size(91, 21);
            this.comboBoxAlignHor.TabIndex = 37;
            this.comboBoxAlignHor.SelectedValueChanged += new System.EventHandler(this.comboBoxAlignHor_SelectedValueChanged);
            this.comboBoxAlignHor.Click += new System.EventHandler(this.comboBoxNumOfDecimalPoint_Click);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(164, 45);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(55, 13);
            label4.TabIndex = 36;
            label4.Text = "文字間隔";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(176, 23);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(43, 13);
            label3.TabIndex = 35;
            label3.Text = "行間隔";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 45);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(43, 13);
            label2.TabIndex = 34;
            label2.Text = "縦位置";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 23);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(43, 13);
            label1.TabIndex = 33;
            label1.Text = "横位置";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(this.radioButtonFontDirectVertical);
            groupBox3.Controls.Add(this.radioButtonFontDirectNormal);
            groupBox3.Location = new System.Drawing.Point(312, 108);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(88, 70);
            groupBox3.TabIndex = 20;
            groupBox3.TabStop = false;
            groupBox3.Text = "文字の方向";
            // 
            // radioButtonFontDirectVertical
            // 
            this.radioButtonFontDirectVertical.AutoSize = true;
            this.radioButtonFontDirectVertical.Location = new System.Drawing.Point(13, 43);
            this.radioButtonFontDirectVertical.Name = "radioButtonFontDirectVertical";
            this.radioButtonFontDirectVertical.Size = new System.Drawing.Size(58, 17);
            this.radioButtonFontDirectVertical.TabIndex = 1;
            this.radioButtonFontDirectVertical.Text = "縦書き";
            this.radioButtonFontDirectVertical.UseVisualStyleBackColor = true;
            this.radioButtonFontDirectVertical.CheckedChanged += new System.EventHandler(this.checkBoxFontSizeAuto_CheckedChanged_1);
            // 
            // radioButtonFontDirectNormal
            // 
            this.radioButtonFontDirectNormal.AutoSize = true;
            this.radioButtonFontDirectNormal.Location = new System.Drawing.Point(13, 20);
            this.radioButtonFontDirectNormal.Name = "radioButtonFontDirectNormal";
            this.radioButtonFontDirectNormal.Size = new System.Drawing.Size(58, 17);
            this.radioButtonFontDirectNormal.TabIndex = 0;
            this.radioButtonFontDirectNormal.Text = "横書き";
            this.radioButtonFontDirectNormal.UseVisualStyleBackColor = true;
            this.radioButtonFontDirectNormal.CheckedChanged += new System.EventHandler(this.checkBoxFontSizeAuto_CheckedChanged_1);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.chkHideZero);
            groupBox1.Controls.Add(this.comboBoxCurrencySymbol);
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(this.checkBoxIsUsingCurrencySign);
            groupBox1.Controls.Add(this.checkBoxSign1000);
            groupBox1.Controls.Add(this.comboBoxRoundMethod);
            groupBox1.Controls.Add(this.comboBoxNumOfDecimalPoint);
            groupBox1.Controls.Add(label9);
            groupBox1.Location = new System.Drawing.Point(9, 195);
            groupBox1.Name = "groupBox4";
            groupBox1.Size = new System.Drawing.Size(391, 92);
            groupBox1.TabIndex = 19;
            groupBox1.TabStop = false;
            groupBox1.Text = "フォーマット";
            // 
            // chkHideZero
            // 
            this.chkHideZero.AutoSize = true;
            this.chkHideZero.Location = new System.Drawing.Point(232, 70);
            this.chkHideZero.Name = "chkHideZero";
            this.chkHideZero.Size = new System.Drawing.Size(90, 17);
            this.chkHideZero.TabIndex = 21;
            this.chkHideZero.Text = "ゼロを非表示";
            this.chkHideZero.UseVisualStyleBackColor = true;
            this.chkHideZero.CheckedChanged += new System.EventHandler(this.checkBoxFontSizeAuto_CheckedChanged_1);
            // 
            // comboBoxCurrencySymbol
            // 
            this.comboBoxCurrencySymbol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCurrencySymbol.FormattingEnabled = true;
            this.comboBoxCurrencySymbol.Items.AddRange(new object[] {
            "\\",
            "$",
            "£",
            "€"});
            this.comboBoxCurrencySymbol.Location = new System.Drawing.Point(310, 20);
            this.comboBoxCurrencySymbol.Name = "comboBoxCurrencySymbol";
            this.comboBoxCurrencySymbol.Size = new System.Drawing.Size(65, 21);
            this.comboBoxCurrencySymbol.TabIndex = 38;
            this.comboBoxCurrencySymbol.SelectedValueChanged += new System.EventHandler(this.comboBoxAlignHor_SelectedValueChanged);
            this.comboBoxCurrencySymbol.Click += new System.EventHandler(this.comboBoxNumOfDecimalPoint_Click);
            // 
            // checkBoxIsUsingCurrencySign
            // 
            this.checkBoxIsUsingCurrencySign.AutoSize = true;
            this.checkBoxIsUsingCurrencySign.Location = new System.Drawing.Point(232, 22);
            this.checkBoxIsUsingCurrencySign.Name = "checkBoxIsUsingCurrencySign";
            this.checkBoxIsUsingCurrencySign.Size = new System.Drawing.Size(74, 17);
            this.checkBoxIsUsingCurrencySign.TabIndex = 5;
            this.checkBoxIsUsingCurrencySign.Text = "通貨記号";
            this.checkBoxIsUsingCurrencySign.UseVisualStyleBackColor = true;
            this.checkBoxIsUsingCurrencySign.CheckedChanged += new System.EventHandler(this.checkBoxIsUsingCurrencySign_CheckedChanged);
            // 
            // checkBoxSign1000
            // 
            this.checkBoxSign1000.AutoSize = true;
            this.checkBoxSign1000.Location = new System.Drawing.Point(232, 46);
            this.checkBoxSign1000.Name = "checkBoxSign1000";
            this.checkBoxSign1000.Size = new System.Drawing.Size(146, 17);
            this.checkBoxSign1000.TabIndex = 4;
            this.checkBoxSign1000.Text = "桁区切り記号を表示する";
            this.checkBoxSign1000.UseVisualStyleBackColor = true;
            this.checkBoxSign1000.CheckedChanged += new System.EventHandler(this.checkBoxFontSizeAuto_CheckedChanged_1);
            // 
            // comboBoxRoundMethod
            // 
            this.comboBoxRoundMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRoundMethod.FormattingEnabled = true;
            this.comboBoxRoundMethod.Items.AddRange(new object[] {
            "四捨五入",
            "切り捨て",
            "切り上げ"});
            this.comboBoxRoundMethod.Location = new System.Drawing.Point(100, 44);
            this.comboBoxRoundMethod.Name = "comboBoxRoundMethod";
            this.comboBoxRoundMethod.Size = new System.Drawing.Size(121, 21);
            this.comboBoxRoundMethod.TabIndex = 3;
            this.comboBoxRoundMethod.SelectedValueChanged += new System.EventHandler(this.comboBoxAlignHor_SelectedValueChanged);
            this.comboBoxRoundMethod.Click += new System.EventHandler(this.comboBoxNumOfDecimalPoint_Click);
            // 
            // comboBoxNumOfDecimalPoint
            // 
            this.comboBoxNumOfDecimalPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNumOfDecimalPoint.FormattingEnabled = true;
            this.comboBoxNumOfDecimalPoint.Items.AddRange(new object[] {
            "0桁",
            "1桁",
            "2桁",
            "3桁",
            "自動"});
            this.comboBoxNumOfDecimalPoint.Location = new System.Drawing.Point(100, 20);
            this.comboBoxNumOfDecimalPoint.Name = "comboBoxNumOfDecimalPoint";
            this.comboBoxNumOfDecimalPoint.Size = new System.Drawing.Size(121, 21);
            this.comboBoxNumOfDecimalPoint.TabIndex = 1;
            this.comboBoxNumOfDecimalPoint.SelectedValueChanged += new System.EventHandler(this.comboBoxAlignHor_SelectedValueChanged);
            this.comboBoxNumOfDecimalPoint.Click += new System.EventHandler(this.comboBoxNumOfDecimalPoint_Click);
            // 
            // checkBoxNoWrap
            // 
            this.checkBoxNoWrap.AutoSize = true;
            this.checkBoxNoWrap.Location = new System.Drawing.Point(9, 303);
            this.checkBoxNoWrap.Name = "checkBoxNoWrap";
            this.checkBoxNoWrap.Size = new System.Drawing.Size(158, 17);
            this.checkBoxNoWrap.TabIndex = 21;
            this.checkBoxNoWrap.Text = "テキストを自動で改行しない";
            this.checkBoxNoWrap.UseVisualStyleBackColor = true;
            this.checkBoxNoWrap.CheckedChanged += new System.EventHandler(this.checkBoxFontSizeAuto_CheckedChanged_1);
            // 
            // checkBoxNoBackInPrint
            // 
            this.checkBoxNoBackInPrint.AutoSize = true;
            this.checkBoxNoBackInPrint.Location = new System.Drawing.Point(173, 303);
            this.checkBoxNoBackInPrint.Name = "checkBoxNoBackInPrint";
            this.checkBoxNoBackInPrint.Size = new System.Drawing.Size(225, 17);
            this.checkBoxNoBackInPrint.TabIndex = 22;
            this.checkBoxNoBackInPrint.Text = "印刷時に文字オブジェクト下の背景を消去";
            this.checkBoxNoBackInPrint.UseVisualStyleBackColor = true;
            this.checkBoxNoBackInPrint.CheckedChanged += new System.EventHandler(this.checkBoxFontSizeAuto_CheckedChanged_1);
            // 
            // label6
            // 
            label6.Location = new System.Drawing.Point(132, 6);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(279, 95);
            label6.TabIndex = 1;
            label6.Text = "※設定した単位は、属性設定ウィンドウの「位置・サイズ」タブ、グリッド、定規、の各表示に適用されます。";
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(group26);
            groupBox6.Controls.Add(this.lalSelectColor);
            groupBox6.Controls.Add(label10);
            groupBox6.Controls.Add(this.label_grid_v);
            groupBox6.Controls.Add(this.label_grid_h);
            groupBox6.Controls.Add(this.num_grid_v);
            groupBox6.Controls.Add(this.num_grid_h);
            groupBox6.Controls.Add(label7);
            groupBox6.Controls.Add(label8);
            groupBox6.Location = new System.Drawing.Point(6, 81);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(405, 141);
            groupBox6.TabIndex = 2;
            groupBox6.TabStop = false;
            groupBox6.Text = "グリッド設定";
            // 
            // group26
            // 
            group26.Controls.Add(this.radioButtonGridToBack);
            group26.Controls.Add(this.radioButtonGridToFront);
            group26.Location = new System.Drawing.Point(6, 88);
            group26.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            group26.Name = "groupBox7";
            group26.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            group26.Size = new System.Drawing.Size(393, 46);
            group26.TabIndex = 21;
            group26.TabStop = false;
            group26.Text = "グリッドの表示位置";
            // 
            // radioButtonGridToBack
            // 
            this.radioButtonGridToBack.AutoSize = true;
            this.radioButtonGridToBack.Location = new System.Drawing.Point(152, 21);
            this.radioButtonGridToBack.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButtonGridToBack.Name = "radioButtonGridToBack";
            this.radioButtonGridToBack.Size = new System.Drawing.Size(95, 17);
            this.radioButtonGridToBack.TabIndex = 1;
            this.radioButtonGridToBack.TabStop = true;
            this.radioButtonGridToBack.Text = "画面の最背面";
            this.radioButtonGridToBack.UseVisualStyleBackColor = true;
            this.radioButtonGridToBack.CheckedChanged += new System.EventHandler(this.chk_Show_StartWindow_CheckedChanged);
            // 
            // radioButtonGridToFront
            // 
            this.radioButtonGridToFront.AutoSize = true;
            this.radioButtonGridToFront.Location = new System.Drawing.Point(6, 21);
            this.radioButtonGridToFront.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButtonGridToFront.Name = "radioButtonGridToFront";
            this.radioButtonGridToFront.Size = new System.Drawing.Size(95, 17);
            this.radioButtonGridToFront.TabIndex = 0;
            this.radioButtonGridToFront.TabStop = true;
            this.radioButtonGridToFront.Text = "画面の最前面";
            this.radioButtonGridToFront.UseVisualStyleBackColor = true;
            this.radioButtonGridToFront.CheckedChanged += new System.EventHandler(this.chk_Show_StartWindow_CheckedChanged);
            // 
            // lalSelectColor
            // 
            this.lalSelectColor.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lalSelectColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lalSelectColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lalSelectColor.Location = new System.Drawing.Point(43, 60);
            this.lalSelectColor.Name = "lalSelectColor";
            this.lalSelectColor.Size = new System.Drawing.Size(64, 21);
            this.lalSelectColor.TabIndex = 20;
            this.lalSelectColor.Click += new System.EventHandler(this.lalSelectColor_Click);
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(9, 64);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(19, 13);
            label10.TabIndex = 19;
            label10.Text = "色";
            // 
            // label_grid_v
            // 
            this.label_grid_v.AutoSize = true;
            this.label_grid_v.Location = new System.Drawing.Point(169, 40);
            this.label_grid_v.Name = "label_grid_v";
            this.label_grid_v.Size = new System.Drawing.Size(23, 13);
            this.label_grid_v.TabIndex = 8;
            this.label_grid_v.Text = "mm";
            // 
            // label_grid_h
            // 
            this.label_grid_h.AutoSize = true;
            this.label_grid_h.Location = new System.Drawing.Point(169, 16);
            this.label_grid_h.Name = "label_grid_h";
            this.label_grid_h.Size = new System.Drawing.Size(23, 13);
            this.label_grid_h.TabIndex = 8;
            this.label_grid_h.Text = "mm";
            // 
            // num_grid_v
            // 
            this.num_grid_v.DecimalPlaces = 2;
            this.num_grid_v.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.num_grid_v.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.num_grid_v.Location = new System.Drawing.Point(93, 36);
            this.num_grid_v.Maximum = new decimal(new int[] {
            1215752192,
            23,
            0,
            0});
            this.num_grid_v.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.num_grid_v.Name = "num_grid_v";
            this.num_grid_v.Size = new System.Drawing.Size(70, 20);
            this.num_grid_v.TabIndex = 7;
            this.num_grid_v.Text = "0.01";
            this.num_grid_v.UnitString = "px";
            this.num_grid_v.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.num_grid_v.ValueChanged += new System.EventHandler(this.numericUpDownLineSpace_ValueChanged);
            this.num_grid_v.GotFocus += new System.EventHandler(this.num_grid_h_GotFocus);
            this.num_grid_v.LostFocus += new System.EventHandler(this.num_grid_h_LostFocus);
            this.num_grid_v.KeyDown += new System.Windows.Forms.KeyEventHandler(this.num_grid_h_KeyDown);
            // 
            // num_grid_h
            // 
            this.num_grid_h.DecimalPlaces = 2;
            this.num_grid_h.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.num_grid_h.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.num_grid_h.Location = new System.Drawing.Point(93, 12);
            this.num_grid_h.Maximum = new decimal(new int[] {
            1215752192,
            23,
            0,
            0});
            this.num_grid_h.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.num_grid_h.Name = "num_grid_h";
            this.num_grid_h.Size = new System.Drawing.Size(70, 20);
            this.num_grid_h.TabIndex = 6;
            this.num_grid_h.Text = "0.01";
            this.num_grid_h.UnitString = "px";
            this.num_grid_h.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.num_grid_h.ValueChanged += new System.EventHandler(this.numericUpDownLineSpace_ValueChanged);
            this.num_grid_h.GotFocus += new System.EventHandler(this.num_grid_h_GotFocus);
            this.num_grid_h.LostFocus += new System.EventHandler(this.num_grid_h_LostFocus);
            this.num_grid_h.KeyDown += new System.Windows.Forms.KeyEventHandler(this.num_grid_h_KeyDown);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label7.Location = new System.Drawing.Point(9, 40);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(62, 13);
            label7.TabIndex = 4;
            label7.Text = "Y方向間隔";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label8.Location = new System.Drawing.Point(9, 16);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(62, 13);
            label8.TabIndex = 5;
            label8.Text = "X方向間隔";
            // 
            // groupBox8
            // 
            groupBox8.Controls.Add(this.chk_show_size_ref);
            groupBox8.Controls.Add(this.chk_show_location_ref);
            groupBox8.Controls.Add(this.groupBox9);
            groupBox8.Controls.Add(groupBox10);
            groupBox8.Location = new System.Drawing.Point(6, 228);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new System.Drawing.Size(405, 237);
            groupBox8.TabIndex = 3;
            groupBox8.TabStop = false;
            groupBox8.Text = "オブジェクト整列設定";
            // 
            // chk_show_size_ref
            // 
            this.chk_show_size_ref.AutoSize = true;
            this.chk_show_size_ref.Location = new System.Drawing.Point(19, 209);
            this.chk_show_size_ref.Name = "chk_show_size_ref";
            this.chk_show_size_ref.Size = new System.Drawing.Size(213, 17);
            this.chk_show_size_ref.TabIndex = 4;
            this.chk_show_size_ref.Text = "幅合わせの基準点を画面上に表示する";
            this.chk_show_size_ref.UseVisualStyleBackColor = true;
            this.chk_show_size_ref.CheckedChanged += new System.EventHandler(this.chk_show_size_ref_CheckedChanged);
            // 
            // chk_show_location_ref
            // 
            this.chk_show_location_ref.AutoSize = true;
            this.chk_show_location_ref.Location = new System.Drawing.Point(19, 117);
            this.chk_show_location_ref.Name = "chk_show_location_ref";
            this.chk_show_location_ref.Size = new System.Drawing.Size(214, 17);
            this.chk_show_location_ref.TabIndex = 4;
            this.chk_show_location_ref.Text = "位置揃えの基準点を画面上に表示する";
            this.chk_show_location_ref.UseVisualStyleBackColor = true;
            this.chk_show_location_ref.CheckedChanged += new System.EventHandler(this.chk_show_location_ref_CheckedChanged);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.radioEqualLast);
            this.groupBox9.Controls.Add(this.radioEqualFirst);
            this.groupBox9.Location = new System.Drawing.Point(6, 140);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(393, 63);
            this.groupBox9.TabIndex = 3;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "幅合わせの基準";
            // 
            // radioEqualLast
            // 
            this.radioEqualLast.AutoSize = true;
            this.radioEqualLast.Location = new System.Drawing.Point(16, 42);
            this.radioEqualLast.Name = "radioEqualLast";
            this.radioEqualLast.Size = new System.Drawing.Size(151, 17);
            this.radioEqualLast.TabIndex = 1;
            this.radioEqualLast.TabStop = true;
            this.radioEqualLast.Text = "最後に選択したオブジェクト";
            this.radioEqualLast.UseVisualStyleBackColor = true;
            this.radioEqualLast.CheckedChanged += new System.EventHandler(this.chk_Show_StartWindow_CheckedChanged);
            // 
            // radioEqualFirst
            // 
            this.radioEqualFirst.AutoSize = true;
            this.radioEqualFirst.Location = new System.Drawing.Point(16, 19);
            this.radioEqualFirst.Name = "radioEqualFirst";
            this.radioEqualFirst.Size = new System.Drawing.Size(151, 17);
            this.radioEqualFirst.TabIndex = 0;
            this.radioEqualFirst.TabStop = true;
            this.radioEqualFirst.Text = "最初に選択したオブジェクト";
            this.radioEqualFirst.UseVisualStyleBackColor = true;
            this.radioEqualFirst.CheckedChanged += new System.EventHandler(this.chk_Show_StartWindow_CheckedChanged);
            // 
            // groupBox10
            // 
            groupBox10.Controls.Add(this.radioAlignLast);
            groupBox10.Controls.Add(this.radioAlignFirst);
            groupBox10.Controls.Add(this.radioAlignMost);
            groupBox10.Location = new System.Drawing.Point(6, 19);
            groupBox10.Name = "groupBox10";
            groupBox10.Size = new System.Drawing.Size(393, 92);
            groupBox10.TabIndex = 2;
            groupBox10.TabStop = false;
            groupBox10.Text = "位置揃えの基準";
            // 
            // radioAlignLast
            // 
            this.radioAlignLast.AutoSize = true;
            this.radioAlignLast.Location = new System.Drawing.Point(16, 65);
            this.radioAlignLast.Name = "radioAlignLast";
            this.radioAlignLast.Size = new System.Drawing.Size(151, 17);
            this.radioAlignLast.TabIndex = 2;
            this.radioAlignLast.TabStop = true;
            this.radioAlignLast.Text = "最後に選択したオブジェクト";
            this.radioAlignLast.UseVisualStyleBackColor = true;
            this.radioAlignLast.CheckedChanged += new System.EventHandler(this.chk_Show_StartWindow_CheckedChanged);
            // 
            // radioAlignFirst
            // 
            this.radioAlignFirst.AutoSize = true;
            this.radioAlignFirst.Location = new System.Drawing.Point(16, 42);
            this.radioAlignFirst.Name = "radioAlignFirst";
            this.radioAlignFirst.Size = new System.Drawing.Size(151, 17);
            this.radioAlignFirst.TabIndex = 1;
            this.radioAlignFirst.TabStop = true;
            this.radioAlignFirst.Text = "最初に選択したオブジェクト";
            this.radioAlignFirst.UseVisualStyleBackColor = true;
            this.radioAlignFirst.CheckedChanged += new System.EventHandler(this.chk_Show_StartWindow_CheckedChanged);
            // 
            // radioAlignMost
            // 
            this.radioAlignMost.AutoSize = true;
            this.radioAlignMost.Location = new System.Drawing.Point(16, 19);
            this.radioAlignMost.Name = "radioAlignMost";
            this.radioAlignMost.Size = new System.Drawing.Size(134, 17);
            this.radioAlignMost.TabIndex = 0;
            this.radioAlignMost.TabStop = true;
            this.radioAlignMost.Text = "選択オブジェクトの先端";
            this.radioAlignMost.UseVisualStyleBackColor = true;
            this.radioAlignMost.CheckedChanged += new System.EventHandler(this.chk_Show_StartWindow_CheckedChanged);
            // 
            // groupBox11
            // 
            groupBox11.Controls.Add(label13);
            groupBox11.Controls.Add(label12);
            groupBox11.Controls.Add(this.btnImportString);
            groupBox11.Controls.Add(this.btnExportString);
            groupBox11.Location = new System.Drawing.Point(6, 75);
            groupBox11.Name = "groupBox11";
            groupBox11.Size = new System.Drawing.Size(405, 78);
            groupBox11.TabIndex = 1;
            groupBox11.TabStop = false;
            groupBox11.Text = "定型文";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(150, 53);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(242, 13);
            label13.TabIndex = 1;
            label13.Text = "保存した定型文ファイルを読み込み、復元します。";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(150, 24);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(254, 13);
            label12.TabIndex = 1;
            label12.Text = "定型文に登録されているデータをファイル保存します。";
            // 
            // btnImportString
            // 
            this.btnImportString.Location = new System.Drawing.Point(6, 48);
            this.btnImportString.Name = "btnImportString";
            this.btnImportString.Size = new System.Drawing.Size(138, 23);
            this.btnImportString.TabIndex = 0;
            this.btnImportString.Text = "定型文のインポート";
            this.btnImportString.UseVisualStyleBackColor = true;
            this.btnImportString.Click += new System.EventHandler(this.btnImportString_Click);
            // 
            // btnExportString
            // 
            this.btnExportString.Location = new System.Drawing.Point(6, 19);
            this.btnExportString.Name = "btnExportString";
            this.btnExportString.Size = new System.Drawing.Size(138, 23);
            this.btnExportString.TabIndex = 0;
            this.btnExportString.Text = "定型文のエクスポート";
            this.btnExportString.UseVisualStyleBackColor = true;
            this.btnExportString.Click += new System.EventHandler(this.btnExportString_Click);
            // 
            // groupBox12
            // 
            groupBox12.Controls.Add(label21);
            groupBox12.Controls.Add(label17);
            groupBox12.Controls.Add(label20);
            groupBox12.Controls.Add(label19);
            groupBox12.Controls.Add(label15);
            groupBox12.Controls.Add(label18);
            groupBox12.Controls.Add(label16);
            groupBox12.Controls.Add(label14);
            groupBox12.Controls.Add(this.rdPrintTableInTable);
            groupBox12.Controls.Add(this.rdPrintTableInShow);
            groupBox12.Location = new System.Drawing.Point(6, 159);
            groupBox12.Name = "groupBox12";
            groupBox12.Size = new System.Drawing.Size(405, 161);
            groupBox12.TabIndex = 2;
            groupBox12.TabStop = false;
            groupBox12.Text = "表オブジェクト使用時の印刷設定";
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.ForeColor = System.Drawing.Color.Green;
            label21.Location = new System.Drawing.Point(201, 137);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(197, 13);
            label21.TabIndex = 1;
            label21.Text = "現在の表示された状態で固定されます。";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.ForeColor = System.Drawing.Color.Green;
            label17.Location = new System.Drawing.Point(201, 67);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(194, 13);
            label17.TabIndex = 1;
            label17.Text = "表データの情報が順番に印刷されます。";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.ForeColor = System.Drawing.Color.Green;
            label20.Location = new System.Drawing.Point(26, 137);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(158, 13);
            label20.TabIndex = 1;
            label20.Text = "リンク設定された文字オブジェクト";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.ForeColor = System.Drawing.Color.Green;
            label19.Location = new System.Drawing.Point(201, 118);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(194, 13);
            label19.TabIndex = 1;
            label19.Text = "表データの情報が順番に印刷されます。";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.ForeColor = System.Drawing.Color.Green;
            label14.Location = new System.Drawing.Point(26, 48);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(70, 13);
            label14.TabIndex = 1;
            label14.Text = "表オブジェクト";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.ForeColor = System.Drawing.Color.Green;
            label18.Location = new System.Drawing.Point(26, 118);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(70, 13);
            label18.TabIndex = 1;
            label18.Text = "表オブジェクト";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.ForeColor = System.Drawing.Color.Green;
            label16.Location = new System.Drawing.Point(201, 48);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(197, 13);
            label16.TabIndex = 1;
            label16.Text = "現在の表示された状態で固定されます。";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.ForeColor = System.Drawing.Color.Green;
            label15.Location = new System.Drawing.Point(26, 67);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(158, 13);
            label15.TabIndex = 1;
            label15.Text = "リンク設定された文字オブジェクト";
            // 
            // rdPrintTableInTable
            // 
            this.rdPrintTableInTable.AutoSize = true;
            this.rdPrintTableInTable.Location = new System.Drawing.Point(6, 92);
            this.rdPrintTableInTable.Name = "rdPrintTableInTable";
            this.rdPrintTableInTable.Size = new System.Drawing.Size(343, 17);
            this.rdPrintTableInTable.TabIndex = 0;
            this.rdPrintTableInTable.TabStop = true;
            this.rdPrintTableInTable.Text = "リンク設定された文字オブジェクトを現在の表示状態で固定して印刷";
            this.rdPrintTableInTable.UseVisualStyleBackColor = true;
            this.rdPrintTableInTable.CheckedChanged += new System.EventHandler(this.chk_Show_StartWindow_CheckedChanged);
            // 
            // rdPrintTableInShow
            // 
            this.rdPrintTableInShow.AutoSize = true;
            this.rdPrintTableInShow.Location = new System.Drawing.Point(6, 19);
            this.rdPrintTableInShow.Name = "rdPrintTableInShow";
            this.rdPrintTableInShow.Size = new System.Drawing.Size(255, 17);
            this.rdPrintTableInShow.TabIndex = 0;
            this.rdPrintTableInShow.TabStop = true;
            this.rdPrintTableInShow.Text = "表オブジェクトを現在の表示状態で固定して印刷";
            this.rdPrintTableInShow.UseVisualStyleBackColor = true;
            this.rdPrintTableInShow.CheckedChanged += new System.EventHandler(this.chk_Show_StartWindow_CheckedChanged);
            // 
            // groupBox13
            // 
            groupBox13.Controls.Add(this.rdSelectBack);
            groupBox13.Controls.Add(this.rdSelectFront);
            groupBox13.Location = new System.Drawing.Point(6, 326);
            groupBox13.Name = "groupBox13";
            groupBox13.Size = new System.Drawing.Size(405, 69);
            groupBox13.TabIndex = 3;
            groupBox13.TabStop = false;
            groupBox13.Text = "Tabキーの動作設定";
            // 
            // rdSelectBack
            // 
            this.rdSelectBack.AutoSize = true;
            this.rdSelectBack.Location = new System.Drawing.Point(6, 42);
            this.rdSelectBack.Name = "rdSelectBack";
            this.rdSelectBack.Size = new System.Drawing.Size(204, 17);
            this.rdSelectBack.TabIndex = 0;
            this.rdSelectBack.TabStop = true;
            this.rdSelectBack.Text = "前面から背面のオブジェクトに移動する";
            this.rdSelectBack.UseVisualStyleBackColor = true;
            this.rdSelectBack.CheckedChanged += new System.EventHandler(this.chk_Show_StartWindow_CheckedChanged);
            // 
            // rdSelectFront
            // 
            this.rdSelectFront.AutoSize = true;
            this.rdSelectFront.Location = new System.Drawing.Point(6, 19);
            this.rdSelectFront.Name = "rdSelectFront";
            this.rdSelectFront.Size = new System.Drawing.Size(204, 17);
            this.rdSelectFront.TabIndex = 0;
            this.rdSelectFront.TabStop = true;
            this.rdSelectFront.Text = "背面から前面のオブジェクトに移動する";
            this.rdSelectFront.UseVisualStyleBackColor = true;
            this.rdSelectFront.CheckedChanged += new System.EventHandler(this.chk_Show_StartWindow_CheckedChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(254, 503);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 24);
            this.buttonCancel.TabIndex = 26;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(168, 503);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 24);
            this.btn_ok.TabIndex = 25;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // radioButtonAutoSettings
            // 
            this.radioButtonAutoSettings.AutoSize = true;
            this.radioButtonAutoSettings.Location = new System.Drawing.Point(15, 9);
            this.radioButtonAutoSettings.Name = "radioButtonAutoSettings";
            this.radioButtonAutoSettings.Size = new System.Drawing.Size(257, 17);
            this.radioButtonAutoSettings.TabIndex = 0;
            this.radioButtonAutoSettings.TabStop = true;
            this.radioButtonAutoSettings.Text = "自動設定(最後に入力した値が初期値となります)";
            this.radioButtonAutoSettings.UseVisualStyleBackColor = true;
            this.radioButtonAutoSettings.CheckedChanged += new System.EventHandler(this.radioButtonAutoSettings_CheckedChanged);
            // 
            // radioButtonManualSettings
            // 
            this.radioButtonManualSettings.AutoSize = true;
            this.radioButtonManualSettings.Location = new System.Drawing.Point(15, 30);
            this.radioButtonManualSettings.Name = "radioButtonManualSettings";
            this.radioButtonManualSettings.Size = new System.Drawing.Size(73, 17);
            this.radioButtonManualSettings.TabIndex = 0;
            this.radioButtonManualSettings.TabStop = true;
            this.radioButtonManualSettings.Text = "手動設定";
            this.radioButtonManualSettings.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(425, 497);
            this.tabControl.TabIndex = 27;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.radioButtonManualSettings);
            this.tabPage1.Controls.Add(groupBox7);
            this.tabPage1.Controls.Add(this.radioButtonAutoSettings);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(417, 471);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "属性初期値設定";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(groupBox8);
            this.tabPage2.Controls.Add(groupBox6);
            this.tabPage2.Controls.Add(label6);
            this.tabPage2.Controls.Add(this.list_unit);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(417, 471);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "表示・整列";
            // 
            // list_unit
            // 
            this.list_unit.FormattingEnabled = true;
            this.list_unit.Location = new System.Drawing.Point(6, 6);
            this.list_unit.Name = "list_unit";
            this.list_unit.Size = new System.Drawing.Size(120, 69);
            this.list_unit.TabIndex = 0;
            this.list_unit.SelectedIndexChanged += new System.EventHandler(this.list_unit_SelectedIndexChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(groupBox13);
            this.tabPage3.Controls.Add(groupBox12);
            this.tabPage3.Controls.Add(groupBox11);
            this.tabPage3.Controls.Add(this.chk_InputStringWithKeyDown);
            this.tabPage3.Controls.Add(this.chk_Show_Tutorial);
            this.tabPage3.Controls.Add(this.chk_Show_StartWindow);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(417, 471);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "その他";
            // 
            // chk_InputStringWithKeyDown
            // 
            this.chk_InputStringWithKeyDown.AutoSize = true;
            this.chk_InputStringWithKeyDown.Location = new System.Drawing.Point(6, 52);
            this.chk_InputStringWithKeyDown.Name = "chk_InputStringWithKeyDown";
            this.chk_InputStringWithKeyDown.Size = new System.Drawing.Size(275, 17);
            this.chk_InputStringWithKeyDown.TabIndex = 0;
            this.chk_InputStringWithKeyDown.Text = "文字オブジェクトをクリックで即時入力状態へ移行する";
            this.chk_InputStringWithKeyDown.UseVisualStyleBackColor = true;
            this.chk_InputStringWithKeyDown.CheckedChanged += new System.EventHandler(this.chk_Show_StartWindow_CheckedChanged);
            // 
            // chk_Show_Tutorial
            // 
            this.chk_Show_Tutorial.AutoSize = true;
            this.chk_Show_Tutorial.Location = new System.Drawing.Point(6, 29);
            this.chk_Show_Tutorial.Name = "chk_Show_Tutorial";
            this.chk_Show_Tutorial.Size = new System.Drawing.Size(159, 17);
            this.chk_Show_Tutorial.TabIndex = 0;
            this.chk_Show_Tutorial.Text = "起動時にチュートリアルを開く";
            this.chk_Show_Tutorial.UseVisualStyleBackColor = true;
            this.chk_Show_Tutorial.CheckedChanged += new System.EventHandler(this.chk_Show_StartWindow_CheckedChanged);
            // 
            // chk_Show_StartWindow
            // 
            this.chk_Show_StartWindow.AutoSize = true;
            this.chk_Show_StartWindow.Location = new System.Drawing.Point(6, 6);
            this.chk_Show_StartWindow.Name = "chk_Show_StartWindow";
            this.chk_Show_StartWindow.Size = new System.Drawing.Size(201, 17);
            this.chk_Show_StartWindow.TabIndex = 0;
            this.chk_Show_StartWindow.Text = "起動時にスタートウィンドウを表示する";
            this.chk_Show_StartWindow.UseVisualStyleBackColor = true;
            this.chk_Show_StartWindow.CheckedChanged += new System.EventHandler(this.chk_Show_StartWindow_CheckedChanged);
            // 
            // btn_apply
            // 
            this.btn_apply.Location = new System.Drawing.Point(340, 503);
            this.btn_apply.Name = "btn_apply";
            this.btn_apply.Size = new System.Drawing.Size(75, 24);
            this.btn_apply.TabIndex = 25;
            this.btn_apply.Text = "適　用";
            this.btn_apply.UseVisualStyleBackColor = true;
            this.btn_apply.Click += new System.EventHandler(this.btn_apply_Click);
            // 
            // SetDefaultProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(425, 537);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.btn_apply);
            this.Controls.Add(this.btn_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetDefaultProperty";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 40);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "環境設定";
            this.Load += new System.EventHandler(this.SetDefaultProperty_Load);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTransparency)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLetterDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineSpace)).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            group26.ResumeLayout(false);
            group26.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_grid_v)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_grid_h)).EndInit();
            groupBox8.ResumeLayout(false);
            groupBox8.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            groupBox10.ResumeLayout(false);
            groupBox10.PerformLayout();
            groupBox11.ResumeLayout(false);
            groupBox11.PerformLayout();
            groupBox12.ResumeLayout(false);
            groupBox12.PerformLayout();
            groupBox13.ResumeLayout(false);
            groupBox13.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RadioButton radioButtonAutoSettings;
        private System.Windows.Forms.RadioButton radioButtonManualSettings;
        private NumericUpDownEx numericUpDownLetterDistance;
        private NumericUpDownEx numericUpDownLineSpace;
        private System.Windows.Forms.ComboBox comboBoxAlignVer;
        private System.Windows.Forms.ComboBox comboBoxAlignHor;
        private System.Windows.Forms.CheckBox checkBoxFontStrike;
        private System.Windows.Forms.CheckBox checkBoxUnderline;
        private System.Windows.Forms.CheckBox checkBoxFontItalic;
        private System.Windows.Forms.CheckBox checkBoxFontBold;
        private System.Windows.Forms.CheckBox checkBoxFontSizeAuto;
        private System.Windows.Forms.Label labelFontColor;
        private System.Windows.Forms.ComboBox comboBoxFontSize;
        private System.Windows.Forms.ComboBox comboBoxFontName;
        private System.Windows.Forms.CheckBox checkBoxIsUsingCurrencySign;
        private System.Windows.Forms.CheckBox checkBoxSign1000;
        private System.Windows.Forms.ComboBox comboBoxRoundMethod;
        private System.Windows.Forms.ComboBox comboBoxNumOfDecimalPoint;
        private System.Windows.Forms.ComboBox comboBoxCurrencySymbol;
        private System.Windows.Forms.RadioButton radioButtonFontDirectVertical;
        private System.Windows.Forms.RadioButton radioButtonFontDirectNormal;
        private System.Windows.Forms.CheckBox checkBoxNoBackInPrint;
        private System.Windows.Forms.CheckBox checkBoxNoWrap;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button btn_ok;
        private CheckBox chkHideZero;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btn_apply;
        private System.Windows.Forms.ListBox list_unit;
        private NumericUpDownEx num_grid_v;
        private NumericUpDownEx num_grid_h;
        private System.Windows.Forms.Label label_grid_v;
        private System.Windows.Forms.Label label_grid_h;
        public System.Windows.Forms.Label lalSelectColor;
        public System.Windows.Forms.RadioButton radioButtonGridToBack;
        public System.Windows.Forms.RadioButton radioButtonGridToFront;
        private GroupBox groupBox9;
        private RadioButton radioEqualLast;
        private RadioButton radioEqualFirst;
        private RadioButton radioAlignLast;
        private RadioButton radioAlignFirst;
        private RadioButton radioAlignMost;
        private CheckBox chk_show_size_ref;
        private CheckBox chk_show_location_ref;
        private CheckBox chk_Show_StartWindow;
        private CheckBox chk_Show_Tutorial;
        private CheckBox chk_InputStringWithKeyDown;
        private Button btnExportString;
        private Button btnImportString;
        private RadioButton rdPrintTableInShow;
        private RadioButton rdPrintTableInTable;
        private RadioButton rdSelectBack;
        private RadioButton rdSelectFront;
        private NumericUpDownEx numericUpDownTransparency;
        private Label label22;
    }
}
