namespace Alrinex.PropSheet
{
    partial class ItiPrpShape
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
        /// デザイナ サポートに必要なメソッドです。塗りつぶしと線の端の項目の順番は ItiShape の番号と同じです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.GroupBox groupBoxLine;
            System.Windows.Forms.Label labelPenColor1;
            System.Windows.Forms.Label labelPenWidth;
            System.Windows.Forms.Label labelDash1;
            System.Windows.Forms.Label labelDash2;
            System.Windows.Forms.GroupBox groupBoxFill;
            System.Windows.Forms.GroupBox groupBoxLineEnd;
            System.Windows.Forms.Label labelBegin;
            System.Windows.Forms.Label labelSizeBegin;
            System.Windows.Forms.Label labelEnd;
            System.Windows.Forms.Label labelSizeEnd;
            System.Windows.Forms.GroupBox groupBoxForm;
            System.Windows.Forms.Label labelRounded;
            System.Windows.Forms.Label labelBorn;
            System.Windows.Forms.Label labelAngle;
            this.tabShape = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txt_name = new Alrinex.Extension.TextBoxEx();
            groupBoxLine = new System.Windows.Forms.GroupBox();
            this.chkEdged = new System.Windows.Forms.CheckBox();
            labelPenColor1 = new System.Windows.Forms.Label();
            this.labelPenColor = new System.Windows.Forms.Label();
            labelPenWidth = new System.Windows.Forms.Label();
            this.numPenWidth = new Alrinex.Extension.NumericUpDownEx();
            this.chkDashLine = new System.Windows.Forms.CheckBox();
            labelDash1 = new System.Windows.Forms.Label();
            this.numDash1 = new Alrinex.Extension.NumericUpDownEx();
            labelDash2 = new System.Windows.Forms.Label();
            this.numDash2 = new Alrinex.Extension.NumericUpDownEx();
            groupBoxFill = new System.Windows.Forms.GroupBox();
            this.chkFilled = new System.Windows.Forms.CheckBox();
            this.labelBrushColor = new System.Windows.Forms.Label();
            this.cmbFillPattern = new System.Windows.Forms.ComboBox();
            groupBoxLineEnd = new System.Windows.Forms.GroupBox();
            labelBegin = new System.Windows.Forms.Label();
            this.cmbLineBegin = new System.Windows.Forms.ComboBox();
            labelSizeBegin = new System.Windows.Forms.Label();
            this.numSizeBegin = new Alrinex.Extension.NumericUpDownEx();
            labelEnd = new System.Windows.Forms.Label();
            this.cmbLineEnd = new System.Windows.Forms.ComboBox();
            labelSizeEnd = new System.Windows.Forms.Label();
            this.numSizeEnd = new Alrinex.Extension.NumericUpDownEx();
            groupBoxForm = new System.Windows.Forms.GroupBox();
            labelRounded = new System.Windows.Forms.Label();
            this.numRoundedSize = new Alrinex.Extension.NumericUpDownEx();
            labelBorn = new System.Windows.Forms.Label();
            this.numBorn = new Alrinex.Extension.NumericUpDownEx();
            labelAngle = new System.Windows.Forms.Label();
            this.numAngle = new Alrinex.Extension.NumericUpDownEx();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numPenWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDash1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDash2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSizeBegin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSizeEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoundedSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBorn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).BeginInit();
            this.tabShape.SuspendLayout();
            this.tabPage1.SuspendLayout();
            groupBoxLine.SuspendLayout();
            groupBoxFill.SuspendLayout();
            groupBoxLineEnd.SuspendLayout();
            groupBoxForm.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabShape
            // 
            this.tabShape.Controls.Add(this.tabPage1);
            this.tabShape.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabShape.Location = new System.Drawing.Point(0, 0);
            this.tabShape.Size = new System.Drawing.Size(312, 418);
            this.tabShape.SelectedIndex = 0;
            this.tabShape.Name = "tabShape";
            this.tabShape.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txt_name);
            this.tabPage1.Controls.Add(groupBoxLine);
            this.tabPage1.Controls.Add(groupBoxFill);
            this.tabPage1.Controls.Add(groupBoxLineEnd);
            this.tabPage1.Controls.Add(groupBoxForm);
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Size = new System.Drawing.Size(304, 392);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Text = "図形";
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
            // groupBoxLine
            // 
            groupBoxLine.Controls.Add(this.chkEdged);
            groupBoxLine.Controls.Add(labelPenColor1);
            groupBoxLine.Controls.Add(this.labelPenColor);
            groupBoxLine.Controls.Add(labelPenWidth);
            groupBoxLine.Controls.Add(this.numPenWidth);
            groupBoxLine.Controls.Add(this.chkDashLine);
            groupBoxLine.Controls.Add(labelDash1);
            groupBoxLine.Controls.Add(this.numDash1);
            groupBoxLine.Controls.Add(labelDash2);
            groupBoxLine.Controls.Add(this.numDash2);
            groupBoxLine.Location = new System.Drawing.Point(6, 37);
            groupBoxLine.Size = new System.Drawing.Size(292, 100);
            groupBoxLine.Text = "線";
            groupBoxLine.Name = "groupBoxLine";
            groupBoxLine.TabIndex = 1;
            groupBoxLine.TabStop = false;
            // 
            // chkEdged
            // 
            this.chkEdged.AutoSize = true;
            this.chkEdged.Location = new System.Drawing.Point(10, 20);
            this.chkEdged.Text = "線を引く";
            this.chkEdged.Name = "chkEdged";
            this.chkEdged.TabIndex = 0;
            this.chkEdged.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.chkEdged, "図形の線を描きます");
            this.chkEdged.CheckedChanged += new System.EventHandler(this.chkEdged_CheckedChanged);
            // 
            // labelPenColor1
            // 
            labelPenColor1.AutoSize = true;
            labelPenColor1.Location = new System.Drawing.Point(105, 23);
            labelPenColor1.Text = "色 :";
            labelPenColor1.Name = "labelPenColor1";
            labelPenColor1.TabIndex = 1;
            // 
            // labelPenColor
            // 
            this.labelPenColor.BackColor = System.Drawing.SystemColors.Window;
            this.labelPenColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPenColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPenColor.Location = new System.Drawing.Point(135, 18);
            this.labelPenColor.Size = new System.Drawing.Size(50, 23);
            this.labelPenColor.Name = "labelPenColor";
            this.labelPenColor.TabIndex = 2;
            this.toolTip.SetToolTip(this.labelPenColor, "線の色");
            this.labelPenColor.Click += new System.EventHandler(this.labelPenColor_Click);
            // 
            // labelPenWidth
            // 
            labelPenWidth.AutoSize = true;
            labelPenWidth.Location = new System.Drawing.Point(192, 23);
            labelPenWidth.Text = "太さ :";
            labelPenWidth.Name = "labelPenWidth";
            labelPenWidth.TabIndex = 3;
            // 
            // numPenWidth
            // 
            this.numPenWidth.Location = new System.Drawing.Point(230, 20);
            this.numPenWidth.Size = new System.Drawing.Size(55, 20);
            this.numPenWidth.UnitString = "";
            this.numPenWidth.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numPenWidth.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numPenWidth.DecimalPlaces = 1;
            this.numPenWidth.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numPenWidth.Name = "numPenWidth";
            this.numPenWidth.TabIndex = 4;
            this.toolTip.SetToolTip(this.numPenWidth, "線の太さを設定します");
            this.numPenWidth.ValueChanged += new System.EventHandler(this.numPenWidth_ValueChanged);
            // 
            // chkDashLine
            // 
            this.chkDashLine.AutoSize = true;
            this.chkDashLine.Location = new System.Drawing.Point(10, 47);
            this.chkDashLine.Text = "破線にする";
            this.chkDashLine.Name = "chkDashLine";
            this.chkDashLine.TabIndex = 5;
            this.chkDashLine.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.chkDashLine, "線を破線にします");
            this.chkDashLine.CheckedChanged += new System.EventHandler(this.chkDashLine_CheckedChanged);
            // 
            // labelDash1
            // 
            labelDash1.AutoSize = true;
            labelDash1.Location = new System.Drawing.Point(10, 75);
            labelDash1.Text = "線の長さ :";
            labelDash1.Name = "labelDash1";
            labelDash1.TabIndex = 6;
            // 
            // numDash1
            // 
            this.numDash1.Location = new System.Drawing.Point(80, 72);
            this.numDash1.Size = new System.Drawing.Size(55, 20);
            this.numDash1.UnitString = "";
            this.numDash1.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numDash1.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numDash1.DecimalPlaces = 1;
            this.numDash1.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numDash1.Name = "numDash1";
            this.numDash1.TabIndex = 7;
            this.toolTip.SetToolTip(this.numDash1, "破線の線の長さを設定します");
            this.numDash1.ValueChanged += new System.EventHandler(this.numDash1_ValueChanged);
            // 
            // labelDash2
            // 
            labelDash2.AutoSize = true;
            labelDash2.Location = new System.Drawing.Point(150, 75);
            labelDash2.Text = "間隔 :";
            labelDash2.Name = "labelDash2";
            labelDash2.TabIndex = 8;
            // 
            // numDash2
            // 
            this.numDash2.Location = new System.Drawing.Point(190, 72);
            this.numDash2.Size = new System.Drawing.Size(55, 20);
            this.numDash2.UnitString = "";
            this.numDash2.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numDash2.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numDash2.DecimalPlaces = 1;
            this.numDash2.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numDash2.Name = "numDash2";
            this.numDash2.TabIndex = 9;
            this.toolTip.SetToolTip(this.numDash2, "破線の間隔を設定します");
            this.numDash2.ValueChanged += new System.EventHandler(this.numDash2_ValueChanged);
            // 
            // groupBoxFill
            // 
            groupBoxFill.Controls.Add(this.chkFilled);
            groupBoxFill.Controls.Add(this.labelBrushColor);
            groupBoxFill.Controls.Add(this.cmbFillPattern);
            groupBoxFill.Location = new System.Drawing.Point(6, 141);
            groupBoxFill.Size = new System.Drawing.Size(292, 52);
            groupBoxFill.Text = "塗りつぶし";
            groupBoxFill.Name = "groupBoxFill";
            groupBoxFill.TabIndex = 2;
            groupBoxFill.TabStop = false;
            // 
            // chkFilled
            // 
            this.chkFilled.AutoSize = true;
            this.chkFilled.Location = new System.Drawing.Point(10, 22);
            this.chkFilled.Text = "塗りつぶす";
            this.chkFilled.Name = "chkFilled";
            this.chkFilled.TabIndex = 0;
            this.chkFilled.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.chkFilled, "図形の内側を塗りつぶします");
            this.chkFilled.CheckedChanged += new System.EventHandler(this.chkFilled_CheckedChanged);
            // 
            // labelBrushColor
            // 
            this.labelBrushColor.BackColor = System.Drawing.SystemColors.Window;
            this.labelBrushColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelBrushColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelBrushColor.Location = new System.Drawing.Point(100, 17);
            this.labelBrushColor.Size = new System.Drawing.Size(50, 23);
            this.labelBrushColor.Name = "labelBrushColor";
            this.labelBrushColor.TabIndex = 1;
            this.toolTip.SetToolTip(this.labelBrushColor, "塗りつぶしの色");
            this.labelBrushColor.Click += new System.EventHandler(this.labelBrushColor_Click);
            // 
            // cmbFillPattern
            // 
            this.cmbFillPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFillPattern.FormattingEnabled = true;
            this.cmbFillPattern.Location = new System.Drawing.Point(160, 19);
            this.cmbFillPattern.Size = new System.Drawing.Size(122, 21);
            this.cmbFillPattern.Items.AddRange(new object[] {
            "単色",
            "横線",
            "縦線",
            "右下がり斜線",
            "右上がり斜線",
            "格子",
            "斜め格子"});
            this.cmbFillPattern.Name = "cmbFillPattern";
            this.cmbFillPattern.TabIndex = 2;
            this.toolTip.SetToolTip(this.cmbFillPattern, "塗りつぶしの模様を設定します");
            this.cmbFillPattern.SelectedIndexChanged += new System.EventHandler(this.cmbFillPattern_SelectedIndexChanged);
            // 
            // groupBoxLineEnd
            // 
            groupBoxLineEnd.Controls.Add(labelBegin);
            groupBoxLineEnd.Controls.Add(this.cmbLineBegin);
            groupBoxLineEnd.Controls.Add(labelSizeBegin);
            groupBoxLineEnd.Controls.Add(this.numSizeBegin);
            groupBoxLineEnd.Controls.Add(labelEnd);
            groupBoxLineEnd.Controls.Add(this.cmbLineEnd);
            groupBoxLineEnd.Controls.Add(labelSizeEnd);
            groupBoxLineEnd.Controls.Add(this.numSizeEnd);
            groupBoxLineEnd.Location = new System.Drawing.Point(6, 197);
            groupBoxLineEnd.Size = new System.Drawing.Size(292, 74);
            groupBoxLineEnd.Text = "線の端（直線）";
            groupBoxLineEnd.Name = "groupBoxLineEnd";
            groupBoxLineEnd.TabIndex = 3;
            groupBoxLineEnd.TabStop = false;
            // 
            // labelBegin
            // 
            labelBegin.AutoSize = true;
            labelBegin.Location = new System.Drawing.Point(10, 22);
            labelBegin.Text = "始点 :";
            labelBegin.Name = "labelBegin";
            labelBegin.TabIndex = 0;
            // 
            // cmbLineBegin
            // 
            this.cmbLineBegin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLineBegin.FormattingEnabled = true;
            this.cmbLineBegin.Location = new System.Drawing.Point(55, 19);
            this.cmbLineBegin.Size = new System.Drawing.Size(110, 21);
            this.cmbLineBegin.Items.AddRange(new object[] {
            "なし",
            "矢印",
            "開いた矢印",
            "切れ込み矢印",
            "ひし形",
            "円"});
            this.cmbLineBegin.Name = "cmbLineBegin";
            this.cmbLineBegin.TabIndex = 1;
            this.toolTip.SetToolTip(this.cmbLineBegin, "始点の形を設定します");
            this.cmbLineBegin.SelectedIndexChanged += new System.EventHandler(this.cmbLineBegin_SelectedIndexChanged);
            // 
            // labelSizeBegin
            // 
            labelSizeBegin.AutoSize = true;
            labelSizeBegin.Location = new System.Drawing.Point(172, 22);
            labelSizeBegin.Text = "大きさ :";
            labelSizeBegin.Name = "labelSizeBegin";
            labelSizeBegin.TabIndex = 2;
            // 
            // numSizeBegin
            // 
            this.numSizeBegin.Location = new System.Drawing.Point(225, 19);
            this.numSizeBegin.Size = new System.Drawing.Size(55, 20);
            this.numSizeBegin.UnitString = "";
            this.numSizeBegin.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numSizeBegin.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numSizeBegin.DecimalPlaces = 1;
            this.numSizeBegin.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numSizeBegin.Name = "numSizeBegin";
            this.numSizeBegin.TabIndex = 3;
            this.toolTip.SetToolTip(this.numSizeBegin, "始点の大きさを設定します");
            this.numSizeBegin.ValueChanged += new System.EventHandler(this.numSizeBegin_ValueChanged);
            // 
            // labelEnd
            // 
            labelEnd.AutoSize = true;
            labelEnd.Location = new System.Drawing.Point(10, 48);
            labelEnd.Text = "終点 :";
            labelEnd.Name = "labelEnd";
            labelEnd.TabIndex = 4;
            // 
            // cmbLineEnd
            // 
            this.cmbLineEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLineEnd.FormattingEnabled = true;
            this.cmbLineEnd.Location = new System.Drawing.Point(55, 45);
            this.cmbLineEnd.Size = new System.Drawing.Size(110, 21);
            this.cmbLineEnd.Items.AddRange(new object[] {
            "なし",
            "矢印",
            "開いた矢印",
            "切れ込み矢印",
            "ひし形",
            "円"});
            this.cmbLineEnd.Name = "cmbLineEnd";
            this.cmbLineEnd.TabIndex = 5;
            this.toolTip.SetToolTip(this.cmbLineEnd, "終点の形を設定します");
            this.cmbLineEnd.SelectedIndexChanged += new System.EventHandler(this.cmbLineEnd_SelectedIndexChanged);
            // 
            // labelSizeEnd
            // 
            labelSizeEnd.AutoSize = true;
            labelSizeEnd.Location = new System.Drawing.Point(172, 48);
            labelSizeEnd.Text = "大きさ :";
            labelSizeEnd.Name = "labelSizeEnd";
            labelSizeEnd.TabIndex = 6;
            // 
            // numSizeEnd
            // 
            this.numSizeEnd.Location = new System.Drawing.Point(225, 45);
            this.numSizeEnd.Size = new System.Drawing.Size(55, 20);
            this.numSizeEnd.UnitString = "";
            this.numSizeEnd.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numSizeEnd.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numSizeEnd.DecimalPlaces = 1;
            this.numSizeEnd.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numSizeEnd.Name = "numSizeEnd";
            this.numSizeEnd.TabIndex = 7;
            this.toolTip.SetToolTip(this.numSizeEnd, "終点の大きさを設定します");
            this.numSizeEnd.ValueChanged += new System.EventHandler(this.numSizeEnd_ValueChanged);
            // 
            // groupBoxForm
            // 
            groupBoxForm.Controls.Add(labelRounded);
            groupBoxForm.Controls.Add(this.numRoundedSize);
            groupBoxForm.Controls.Add(labelBorn);
            groupBoxForm.Controls.Add(this.numBorn);
            groupBoxForm.Controls.Add(labelAngle);
            groupBoxForm.Controls.Add(this.numAngle);
            groupBoxForm.Location = new System.Drawing.Point(6, 275);
            groupBoxForm.Size = new System.Drawing.Size(292, 74);
            groupBoxForm.Text = "形";
            groupBoxForm.Name = "groupBoxForm";
            groupBoxForm.TabIndex = 4;
            groupBoxForm.TabStop = false;
            // 
            // labelRounded
            // 
            labelRounded.AutoSize = true;
            labelRounded.Location = new System.Drawing.Point(10, 22);
            labelRounded.Text = "角の丸み :";
            labelRounded.Name = "labelRounded";
            labelRounded.TabIndex = 0;
            // 
            // numRoundedSize
            // 
            this.numRoundedSize.Location = new System.Drawing.Point(80, 19);
            this.numRoundedSize.Size = new System.Drawing.Size(60, 20);
            this.numRoundedSize.UnitString = "";
            this.numRoundedSize.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numRoundedSize.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numRoundedSize.Name = "numRoundedSize";
            this.numRoundedSize.TabIndex = 1;
            this.toolTip.SetToolTip(this.numRoundedSize, "角丸四角形の角の丸みを設定します");
            this.numRoundedSize.ValueChanged += new System.EventHandler(this.numRoundedSize_ValueChanged);
            // 
            // labelBorn
            // 
            labelBorn.AutoSize = true;
            labelBorn.Location = new System.Drawing.Point(155, 22);
            labelBorn.Text = "角数 :";
            labelBorn.Name = "labelBorn";
            labelBorn.TabIndex = 2;
            // 
            // numBorn
            // 
            this.numBorn.Location = new System.Drawing.Point(195, 19);
            this.numBorn.Size = new System.Drawing.Size(50, 20);
            this.numBorn.UnitString = "";
            this.numBorn.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numBorn.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numBorn.Name = "numBorn";
            this.numBorn.TabIndex = 3;
            this.toolTip.SetToolTip(this.numBorn, "星形の角数を設定します");
            this.numBorn.ValueChanged += new System.EventHandler(this.numBorn_ValueChanged);
            // 
            // labelAngle
            // 
            labelAngle.AutoSize = true;
            labelAngle.Location = new System.Drawing.Point(10, 48);
            labelAngle.Text = "角度 :";
            labelAngle.Name = "labelAngle";
            labelAngle.TabIndex = 4;
            // 
            // numAngle
            // 
            this.numAngle.Location = new System.Drawing.Point(80, 45);
            this.numAngle.Size = new System.Drawing.Size(60, 20);
            this.numAngle.UnitString = "";
            this.numAngle.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.numAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numAngle.Name = "numAngle";
            this.numAngle.TabIndex = 5;
            this.toolTip.SetToolTip(this.numAngle, "図形の角度を設定します");
            this.numAngle.ValueChanged += new System.EventHandler(this.numAngle_ValueChanged);
            // 
            // ItiPrpShape
            // 
            this.Controls.Add(this.tabShape);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(312, 418);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "図形";
            this.Name = "ItiPrpShape";
            ((System.ComponentModel.ISupportInitialize)(this.numPenWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDash1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDash2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSizeBegin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSizeEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoundedSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBorn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).EndInit();
            this.tabShape.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            groupBoxLine.ResumeLayout(false);
            groupBoxLine.PerformLayout();
            groupBoxFill.ResumeLayout(false);
            groupBoxFill.PerformLayout();
            groupBoxLineEnd.ResumeLayout(false);
            groupBoxLineEnd.PerformLayout();
            groupBoxForm.ResumeLayout(false);
            groupBoxForm.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabShape;
        private System.Windows.Forms.TabPage tabPage1;
        private Alrinex.Extension.TextBoxEx txt_name;
        private System.Windows.Forms.CheckBox chkEdged;
        private System.Windows.Forms.Label labelPenColor;
        private Alrinex.Extension.NumericUpDownEx numPenWidth;
        private System.Windows.Forms.CheckBox chkDashLine;
        private Alrinex.Extension.NumericUpDownEx numDash1;
        private Alrinex.Extension.NumericUpDownEx numDash2;
        private System.Windows.Forms.CheckBox chkFilled;
        private System.Windows.Forms.Label labelBrushColor;
        private System.Windows.Forms.ComboBox cmbFillPattern;
        private System.Windows.Forms.ComboBox cmbLineBegin;
        private Alrinex.Extension.NumericUpDownEx numSizeBegin;
        private System.Windows.Forms.ComboBox cmbLineEnd;
        private Alrinex.Extension.NumericUpDownEx numSizeEnd;
        private Alrinex.Extension.NumericUpDownEx numRoundedSize;
        private Alrinex.Extension.NumericUpDownEx numBorn;
        private Alrinex.Extension.NumericUpDownEx numAngle;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
