namespace Alrinex.PropSheet
{
    partial class ItiFixSubTab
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
        /// デザイナ サポートに必要なメソッドです。位置・サイズ・固定・印刷・透明度のタブを作ります。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.GroupBox groupBoxPos;
            System.Windows.Forms.Label labelX;
            System.Windows.Forms.Label labelY;
            System.Windows.Forms.GroupBox groupBoxSize;
            System.Windows.Forms.Label labelWidth;
            System.Windows.Forms.Label labelHeight;
            System.Windows.Forms.GroupBox groupBoxClarity;
            System.Windows.Forms.Label labelPercent;
            this.tabFix = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            groupBoxPos = new System.Windows.Forms.GroupBox();
            labelX = new System.Windows.Forms.Label();
            this.numX = new Alrinex.Extension.NumericUpDownEx();
            labelY = new System.Windows.Forms.Label();
            this.numY = new Alrinex.Extension.NumericUpDownEx();
            this.labelUnitPos = new System.Windows.Forms.Label();
            groupBoxSize = new System.Windows.Forms.GroupBox();
            labelWidth = new System.Windows.Forms.Label();
            this.numWidth = new Alrinex.Extension.NumericUpDownEx();
            labelHeight = new System.Windows.Forms.Label();
            this.numHeight = new Alrinex.Extension.NumericUpDownEx();
            this.labelUnitSize = new System.Windows.Forms.Label();
            this.chk_fix = new System.Windows.Forms.CheckBox();
            this.chk_print = new System.Windows.Forms.CheckBox();
            groupBoxClarity = new System.Windows.Forms.GroupBox();
            this.num_clarity = new Alrinex.Extension.NumericUpDownEx();
            labelPercent = new System.Windows.Forms.Label();
            this.track_clarity = new System.Windows.Forms.TrackBar();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_clarity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.track_clarity)).BeginInit();
            this.tabFix.SuspendLayout();
            this.tabPage1.SuspendLayout();
            groupBoxPos.SuspendLayout();
            groupBoxSize.SuspendLayout();
            groupBoxClarity.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabFix
            // 
            this.tabFix.Controls.Add(this.tabPage1);
            this.tabFix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabFix.Location = new System.Drawing.Point(0, 0);
            this.tabFix.Size = new System.Drawing.Size(312, 418);
            this.tabFix.SelectedIndex = 0;
            this.tabFix.Name = "tabFix";
            this.tabFix.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(groupBoxPos);
            this.tabPage1.Controls.Add(groupBoxSize);
            this.tabPage1.Controls.Add(this.chk_fix);
            this.tabPage1.Controls.Add(this.chk_print);
            this.tabPage1.Controls.Add(groupBoxClarity);
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Size = new System.Drawing.Size(304, 392);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Text = "配置";
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Enter += new System.EventHandler(this.tabPage1_Enter);
            this.tabPage1.Leave += new System.EventHandler(this.tabPage1_Leave);
            // 
            // groupBoxPos
            // 
            groupBoxPos.Controls.Add(labelX);
            groupBoxPos.Controls.Add(this.numX);
            groupBoxPos.Controls.Add(labelY);
            groupBoxPos.Controls.Add(this.numY);
            groupBoxPos.Controls.Add(this.labelUnitPos);
            groupBoxPos.Location = new System.Drawing.Point(6, 6);
            groupBoxPos.Size = new System.Drawing.Size(292, 50);
            groupBoxPos.Text = "位置";
            groupBoxPos.Name = "groupBoxPos";
            groupBoxPos.TabIndex = 0;
            groupBoxPos.TabStop = false;
            // 
            // labelX
            // 
            labelX.AutoSize = true;
            labelX.Location = new System.Drawing.Point(10, 22);
            labelX.Text = "X :";
            labelX.Name = "labelX";
            labelX.TabIndex = 0;
            // 
            // numX
            // 
            this.numX.Location = new System.Drawing.Point(40, 19);
            this.numX.Size = new System.Drawing.Size(80, 20);
            this.numX.Minimum = new decimal(new int[] {
            99999,
            0,
            0,
            -2147483648});
            this.numX.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numX.DecimalPlaces = 1;
            this.numX.UnitString = "";
            this.numX.Name = "numX";
            this.numX.TabIndex = 1;
            this.toolTip.SetToolTip(this.numX, "オブジェクトの左端の位置を設定します");
            this.numX.ValueChanged += new System.EventHandler(this.numPosition_ValueChanged);
            // 
            // labelY
            // 
            labelY.AutoSize = true;
            labelY.Location = new System.Drawing.Point(135, 22);
            labelY.Text = "Y :";
            labelY.Name = "labelY";
            labelY.TabIndex = 2;
            // 
            // numY
            // 
            this.numY.Location = new System.Drawing.Point(165, 19);
            this.numY.Size = new System.Drawing.Size(80, 20);
            this.numY.Minimum = new decimal(new int[] {
            99999,
            0,
            0,
            -2147483648});
            this.numY.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numY.DecimalPlaces = 1;
            this.numY.UnitString = "";
            this.numY.Name = "numY";
            this.numY.TabIndex = 3;
            this.toolTip.SetToolTip(this.numY, "オブジェクトの上端の位置を設定します");
            this.numY.ValueChanged += new System.EventHandler(this.numPosition_ValueChanged);
            // 
            // labelUnitPos
            // 
            this.labelUnitPos.AutoSize = true;
            this.labelUnitPos.Location = new System.Drawing.Point(252, 22);
            this.labelUnitPos.Text = "mm";
            this.labelUnitPos.Name = "labelUnitPos";
            this.labelUnitPos.TabIndex = 4;
            // 
            // groupBoxSize
            // 
            groupBoxSize.Controls.Add(labelWidth);
            groupBoxSize.Controls.Add(this.numWidth);
            groupBoxSize.Controls.Add(labelHeight);
            groupBoxSize.Controls.Add(this.numHeight);
            groupBoxSize.Controls.Add(this.labelUnitSize);
            groupBoxSize.Location = new System.Drawing.Point(6, 60);
            groupBoxSize.Size = new System.Drawing.Size(292, 50);
            groupBoxSize.Text = "サイズ";
            groupBoxSize.Name = "groupBoxSize";
            groupBoxSize.TabIndex = 1;
            groupBoxSize.TabStop = false;
            // 
            // labelWidth
            // 
            labelWidth.AutoSize = true;
            labelWidth.Location = new System.Drawing.Point(6, 22);
            labelWidth.Text = "幅 :";
            labelWidth.Name = "labelWidth";
            labelWidth.TabIndex = 0;
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point(40, 19);
            this.numWidth.Size = new System.Drawing.Size(80, 20);
            this.numWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numWidth.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numWidth.DecimalPlaces = 1;
            this.numWidth.UnitString = "";
            this.numWidth.Name = "numWidth";
            this.numWidth.TabIndex = 1;
            this.toolTip.SetToolTip(this.numWidth, "オブジェクトの幅を設定します");
            this.numWidth.ValueChanged += new System.EventHandler(this.numPosition_ValueChanged);
            // 
            // labelHeight
            // 
            labelHeight.AutoSize = true;
            labelHeight.Location = new System.Drawing.Point(125, 22);
            labelHeight.Text = "高さ :";
            labelHeight.Name = "labelHeight";
            labelHeight.TabIndex = 2;
            // 
            // numHeight
            // 
            this.numHeight.Location = new System.Drawing.Point(165, 19);
            this.numHeight.Size = new System.Drawing.Size(80, 20);
            this.numHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numHeight.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numHeight.DecimalPlaces = 1;
            this.numHeight.UnitString = "";
            this.numHeight.Name = "numHeight";
            this.numHeight.TabIndex = 3;
            this.toolTip.SetToolTip(this.numHeight, "オブジェクトの高さを設定します");
            this.numHeight.ValueChanged += new System.EventHandler(this.numPosition_ValueChanged);
            // 
            // labelUnitSize
            // 
            this.labelUnitSize.AutoSize = true;
            this.labelUnitSize.Location = new System.Drawing.Point(252, 22);
            this.labelUnitSize.Text = "mm";
            this.labelUnitSize.Name = "labelUnitSize";
            this.labelUnitSize.TabIndex = 4;
            // 
            // chk_fix
            // 
            this.chk_fix.AutoSize = true;
            this.chk_fix.Location = new System.Drawing.Point(12, 118);
            this.chk_fix.Text = "位置とサイズを固定する";
            this.chk_fix.Name = "chk_fix";
            this.chk_fix.TabIndex = 2;
            this.chk_fix.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.chk_fix, "オブジェクトを固定します");
            this.chk_fix.CheckedChanged += new System.EventHandler(this.chk_fix_CheckedChanged);
            // 
            // chk_print
            // 
            this.chk_print.AutoSize = true;
            this.chk_print.Location = new System.Drawing.Point(12, 142);
            this.chk_print.Text = "印刷する";
            this.chk_print.Name = "chk_print";
            this.chk_print.TabIndex = 3;
            this.chk_print.UseVisualStyleBackColor = true;
            this.toolTip.SetToolTip(this.chk_print, "オブジェクトを印刷対象にします");
            this.chk_print.CheckedChanged += new System.EventHandler(this.chk_print_CheckedChanged);
            // 
            // groupBoxClarity
            // 
            groupBoxClarity.Controls.Add(this.num_clarity);
            groupBoxClarity.Controls.Add(labelPercent);
            groupBoxClarity.Controls.Add(this.track_clarity);
            groupBoxClarity.Location = new System.Drawing.Point(6, 166);
            groupBoxClarity.Size = new System.Drawing.Size(292, 60);
            groupBoxClarity.Text = "背景の透明度";
            groupBoxClarity.Name = "groupBoxClarity";
            groupBoxClarity.TabIndex = 4;
            groupBoxClarity.TabStop = false;
            // 
            // num_clarity
            // 
            this.num_clarity.Location = new System.Drawing.Point(10, 24);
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
            this.num_clarity.TabIndex = 0;
            this.toolTip.SetToolTip(this.num_clarity, "オブジェクト背景の透明度を設定します");
            this.num_clarity.ValueChanged += new System.EventHandler(this.num_clarity_ValueChanged);
            // 
            // labelPercent
            // 
            labelPercent.AutoSize = true;
            labelPercent.Location = new System.Drawing.Point(62, 27);
            labelPercent.Text = "%";
            labelPercent.Name = "labelPercent";
            labelPercent.TabIndex = 1;
            // 
            // track_clarity
            // 
            this.track_clarity.AutoSize = false;
            this.track_clarity.Location = new System.Drawing.Point(90, 14);
            this.track_clarity.Size = new System.Drawing.Size(190, 40);
            this.track_clarity.Maximum = 100;
            this.track_clarity.TickFrequency = 10;
            this.track_clarity.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.track_clarity.Name = "track_clarity";
            this.track_clarity.TabIndex = 2;
            this.toolTip.SetToolTip(this.track_clarity, "オブジェクト背景の透明度を設定します");
            this.track_clarity.Scroll += new System.EventHandler(this.track_clarity_Scroll);
            // 
            // ItiFixSubTab
            // 
            this.Controls.Add(this.tabFix);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(312, 418);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "配置";
            this.Name = "ItiFixSubTab";
            ((System.ComponentModel.ISupportInitialize)(this.numX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_clarity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.track_clarity)).EndInit();
            this.tabFix.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            groupBoxPos.ResumeLayout(false);
            groupBoxPos.PerformLayout();
            groupBoxSize.ResumeLayout(false);
            groupBoxSize.PerformLayout();
            groupBoxClarity.ResumeLayout(false);
            groupBoxClarity.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabFix;
        private System.Windows.Forms.TabPage tabPage1;
        private Alrinex.Extension.NumericUpDownEx numX;
        private Alrinex.Extension.NumericUpDownEx numY;
        private System.Windows.Forms.Label labelUnitPos;
        private Alrinex.Extension.NumericUpDownEx numWidth;
        private Alrinex.Extension.NumericUpDownEx numHeight;
        private System.Windows.Forms.Label labelUnitSize;
        private System.Windows.Forms.CheckBox chk_fix;
        private System.Windows.Forms.CheckBox chk_print;
        private Alrinex.Extension.NumericUpDownEx num_clarity;
        private System.Windows.Forms.TrackBar track_clarity;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
