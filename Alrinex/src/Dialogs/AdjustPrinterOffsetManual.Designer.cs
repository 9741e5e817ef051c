namespace Alrinex
{
    partial class AdjustPrinterOffsetManual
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelUnitTitle = new System.Windows.Forms.Label();
            this.comboBoxUnit = new System.Windows.Forms.ComboBox();
            this.labelHoriz = new System.Windows.Forms.Label();
            this.numericHoriz = new System.Windows.Forms.NumericUpDown();
            this.labelVert = new System.Windows.Forms.Label();
            this.numericVert = new System.Windows.Forms.NumericUpDown();
            this.labelWidthRate = new System.Windows.Forms.Label();
            this.numericWidthRate = new System.Windows.Forms.NumericUpDown();
            this.labelHeightRate = new System.Windows.Forms.Label();
            this.numericHeightRate = new System.Windows.Forms.NumericUpDown();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelUnitTitle
            // 
            this.labelUnitTitle.AutoSize = true;
            this.labelUnitTitle.Location = new System.Drawing.Point(12, 15);
            this.labelUnitTitle.Text = "単位:";
            this.labelUnitTitle.Name = "labelUnitTitle";
            // 
            // comboBoxUnit
            // 
            this.comboBoxUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnit.Location = new System.Drawing.Point(110, 12);
            this.comboBoxUnit.Size = new System.Drawing.Size(100, 20);
            this.comboBoxUnit.Name = "comboBoxUnit";
            this.comboBoxUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnit_SelectedIndexChanged);
            // 
            // labelHoriz
            // 
            this.labelHoriz.AutoSize = true;
            this.labelHoriz.Location = new System.Drawing.Point(12, 45);
            this.labelHoriz.Text = "横方向の移動:";
            this.labelHoriz.Name = "labelHoriz";
            // 
            // numericHoriz
            // 
            this.numericHoriz.Location = new System.Drawing.Point(110, 42);
            this.numericHoriz.Size = new System.Drawing.Size(100, 19);
            this.numericHoriz.Minimum = new decimal(new int[] { 1000, 0, 0, -2147483648 });
            this.numericHoriz.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericHoriz.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericHoriz.DecimalPlaces = 2;
            this.numericHoriz.Name = "numericHoriz";
            // 
            // labelVert
            // 
            this.labelVert.AutoSize = true;
            this.labelVert.Location = new System.Drawing.Point(12, 73);
            this.labelVert.Text = "縦方向の移動:";
            this.labelVert.Name = "labelVert";
            // 
            // numericVert
            // 
            this.numericVert.Location = new System.Drawing.Point(110, 70);
            this.numericVert.Size = new System.Drawing.Size(100, 19);
            this.numericVert.Minimum = new decimal(new int[] { 1000, 0, 0, -2147483648 });
            this.numericVert.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericVert.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericVert.DecimalPlaces = 2;
            this.numericVert.Name = "numericVert";
            // 
            // labelWidthRate
            // 
            this.labelWidthRate.AutoSize = true;
            this.labelWidthRate.Location = new System.Drawing.Point(12, 101);
            this.labelWidthRate.Text = "横方向の倍率(%):";
            this.labelWidthRate.Name = "labelWidthRate";
            // 
            // numericWidthRate
            // 
            this.numericWidthRate.Location = new System.Drawing.Point(110, 98);
            this.numericWidthRate.Size = new System.Drawing.Size(100, 19);
            this.numericWidthRate.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericWidthRate.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numericWidthRate.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericWidthRate.DecimalPlaces = 1;
            this.numericWidthRate.Name = "numericWidthRate";
            // 
            // labelHeightRate
            // 
            this.labelHeightRate.AutoSize = true;
            this.labelHeightRate.Location = new System.Drawing.Point(12, 129);
            this.labelHeightRate.Text = "縦方向の倍率(%):";
            this.labelHeightRate.Name = "labelHeightRate";
            // 
            // numericHeightRate
            // 
            this.numericHeightRate.Location = new System.Drawing.Point(110, 126);
            this.numericHeightRate.Size = new System.Drawing.Size(100, 19);
            this.numericHeightRate.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericHeightRate.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numericHeightRate.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericHeightRate.DecimalPlaces = 1;
            this.numericHeightRate.Name = "numericHeightRate";
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(12, 165);
            this.buttonReset.Size = new System.Drawing.Size(90, 23);
            this.buttonReset.Text = "初期値に戻す";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(140, 165);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(221, 165);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // AdjustPrinterOffsetManual
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 200);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "印刷位置の調整";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelUnitTitle);
            this.Controls.Add(this.comboBoxUnit);
            this.Controls.Add(this.labelHoriz);
            this.Controls.Add(this.numericHoriz);
            this.Controls.Add(this.labelVert);
            this.Controls.Add(this.numericVert);
            this.Controls.Add(this.labelWidthRate);
            this.Controls.Add(this.numericWidthRate);
            this.Controls.Add(this.labelHeightRate);
            this.Controls.Add(this.numericHeightRate);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Name = "AdjustPrinterOffsetManual";
            this.Load += new System.EventHandler(this.AdjustPrinterOffsetManual_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelUnitTitle;
        private System.Windows.Forms.ComboBox comboBoxUnit;
        private System.Windows.Forms.Label labelHoriz;
        private System.Windows.Forms.NumericUpDown numericHoriz;
        private System.Windows.Forms.Label labelVert;
        private System.Windows.Forms.NumericUpDown numericVert;
        private System.Windows.Forms.Label labelWidthRate;
        private System.Windows.Forms.NumericUpDown numericWidthRate;
        private System.Windows.Forms.Label labelHeightRate;
        private System.Windows.Forms.NumericUpDown numericHeightRate;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
