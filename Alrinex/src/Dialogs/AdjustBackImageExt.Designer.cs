namespace Alrinex
{
    partial class AdjustBackImageExt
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
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.labelX = new System.Windows.Forms.Label();
            this.numericX = new System.Windows.Forms.NumericUpDown();
            this.labelY = new System.Windows.Forms.Label();
            this.numericY = new System.Windows.Forms.NumericUpDown();
            this.labelUnit = new System.Windows.Forms.Label();
            this.checkBoxApplyObjects = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.BackColor = System.Drawing.Color.White;
            this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPreview.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxPreview.Size = new System.Drawing.Size(300, 300);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxPreview_Paint);
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(325, 15);
            this.labelX.Text = "横方向:";
            this.labelX.Name = "labelX";
            // 
            // numericX
            // 
            this.numericX.Location = new System.Drawing.Point(325, 33);
            this.numericX.Size = new System.Drawing.Size(100, 19);
            this.numericX.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
            this.numericX.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericX.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericX.DecimalPlaces = 2;
            this.numericX.Name = "numericX";
            this.numericX.ValueChanged += new System.EventHandler(this.numericOffset_ValueChanged);
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(325, 63);
            this.labelY.Text = "縦方向:";
            this.labelY.Name = "labelY";
            // 
            // numericY
            // 
            this.numericY.Location = new System.Drawing.Point(325, 81);
            this.numericY.Size = new System.Drawing.Size(100, 19);
            this.numericY.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
            this.numericY.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericY.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericY.DecimalPlaces = 2;
            this.numericY.Name = "numericY";
            this.numericY.ValueChanged += new System.EventHandler(this.numericOffset_ValueChanged);
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new System.Drawing.Point(430, 35);
            this.labelUnit.Text = "";
            this.labelUnit.Name = "labelUnit";
            // 
            // checkBoxApplyObjects
            // 
            this.checkBoxApplyObjects.AutoSize = true;
            this.checkBoxApplyObjects.Location = new System.Drawing.Point(325, 115);
            this.checkBoxApplyObjects.Text = "オブジェクトも移動する";
            this.checkBoxApplyObjects.UseVisualStyleBackColor = true;
            this.checkBoxApplyObjects.Name = "checkBoxApplyObjects";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(325, 289);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(406, 289);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // AdjustBackImageExt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 324);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "背景画像の位置調整";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.pictureBoxPreview);
            this.Controls.Add(this.labelX);
            this.Controls.Add(this.numericX);
            this.Controls.Add(this.labelY);
            this.Controls.Add(this.numericY);
            this.Controls.Add(this.labelUnit);
            this.Controls.Add(this.checkBoxApplyObjects);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Name = "AdjustBackImageExt";
            this.Load += new System.EventHandler(this.AdjustBackImageExt_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxPreview;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.NumericUpDown numericX;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.NumericUpDown numericY;
        private System.Windows.Forms.Label labelUnit;
        private System.Windows.Forms.CheckBox checkBoxApplyObjects;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
