namespace Alrinex.PropSheet.Commons
{
    partial class ItiPrpDlgFrame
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
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelNoSelection = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelNoSelection
            // 
            this.labelNoSelection.AutoSize = true;
            this.labelNoSelection.Location = new System.Drawing.Point(0, 0);
            this.labelNoSelection.Name = "labelNoSelection";
            this.labelNoSelection.Padding = new System.Windows.Forms.Padding(8);
            this.labelNoSelection.TabIndex = 0;
            this.labelNoSelection.Text = "オブジェクトが選択されていません";
            // 
            // ItiPrpDlgFrame
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(320, 480);
            this.Controls.Add(this.labelNoSelection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItiPrpDlgFrame";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "プロパティ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ItiPrpDlgFrame_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// 何も選択されていないときに表示するラベル(プロパティ欄の先頭のコントロール)
        /// </summary>
        private System.Windows.Forms.Label labelNoSelection;
    }
}
