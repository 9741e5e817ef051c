namespace Alrinex
{
    partial class ItiNewTableDlg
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
            this.labelColumns = new System.Windows.Forms.Label();
            this.numericUpDownNColumns = new System.Windows.Forms.NumericUpDown();
            this.labelRows = new System.Windows.Forms.Label();
            this.numericUpDownNRows = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelColumns
            // 
            this.labelColumns.AutoSize = true;
            this.labelColumns.Location = new System.Drawing.Point(12, 18);
            this.labelColumns.Text = "列数:";
            this.labelColumns.Name = "labelColumns";
            // 
            // numericUpDownNColumns
            // 
            this.numericUpDownNColumns.Location = new System.Drawing.Point(80, 15);
            this.numericUpDownNColumns.Size = new System.Drawing.Size(80, 19);
            this.numericUpDownNColumns.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownNColumns.Maximum = new decimal(new int[] { 499, 0, 0, 0 });
            this.numericUpDownNColumns.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownNColumns.Name = "numericUpDownNColumns";
            // 
            // labelRows
            // 
            this.labelRows.AutoSize = true;
            this.labelRows.Location = new System.Drawing.Point(12, 46);
            this.labelRows.Text = "行数:";
            this.labelRows.Name = "labelRows";
            // 
            // numericUpDownNRows
            // 
            this.numericUpDownNRows.Location = new System.Drawing.Point(80, 43);
            this.numericUpDownNRows.Size = new System.Drawing.Size(80, 19);
            this.numericUpDownNRows.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownNRows.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numericUpDownNRows.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericUpDownNRows.Name = "numericUpDownNRows";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(24, 80);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(105, 80);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // ItiNewTableDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(194, 115);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新しい表";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelColumns);
            this.Controls.Add(this.numericUpDownNColumns);
            this.Controls.Add(this.labelRows);
            this.Controls.Add(this.numericUpDownNRows);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Name = "ItiNewTableDlg";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelColumns;
        public System.Windows.Forms.NumericUpDown numericUpDownNColumns;
        private System.Windows.Forms.Label labelRows;
        public System.Windows.Forms.NumericUpDown numericUpDownNRows;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
