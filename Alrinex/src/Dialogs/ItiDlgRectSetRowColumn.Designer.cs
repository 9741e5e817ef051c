namespace Alrinex
{
    partial class ItiDlgRectSetRowColumn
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
            this.labelRow = new System.Windows.Forms.Label();
            this.numRow = new System.Windows.Forms.NumericUpDown();
            this.labelCol = new System.Windows.Forms.Label();
            this.numCol = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelRow
            // 
            this.labelRow.AutoSize = true;
            this.labelRow.Location = new System.Drawing.Point(12, 18);
            this.labelRow.Text = "行数:";
            this.labelRow.Name = "labelRow";
            // 
            // numRow
            // 
            this.numRow.Location = new System.Drawing.Point(80, 15);
            this.numRow.Size = new System.Drawing.Size(80, 19);
            this.numRow.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRow.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numRow.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numRow.Name = "numRow";
            // 
            // labelCol
            // 
            this.labelCol.AutoSize = true;
            this.labelCol.Location = new System.Drawing.Point(12, 46);
            this.labelCol.Text = "列数:";
            this.labelCol.Name = "labelCol";
            // 
            // numCol
            // 
            this.numCol.Location = new System.Drawing.Point(80, 43);
            this.numCol.Size = new System.Drawing.Size(80, 19);
            this.numCol.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCol.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCol.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numCol.Name = "numCol";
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
            // ItiDlgRectSetRowColumn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(194, 115);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "行数と列数の指定";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelRow);
            this.Controls.Add(this.numRow);
            this.Controls.Add(this.labelCol);
            this.Controls.Add(this.numCol);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Name = "ItiDlgRectSetRowColumn";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelRow;
        public System.Windows.Forms.NumericUpDown numRow;
        private System.Windows.Forms.Label labelCol;
        public System.Windows.Forms.NumericUpDown numCol;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
