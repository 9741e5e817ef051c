namespace Alrinex
{
    partial class StartUpDialog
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
            this.labelTitle = new System.Windows.Forms.Label();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.btnImageFromFile = new System.Windows.Forms.Button();
            this.btnImageFromScanner = new System.Windows.Forms.Button();
            this.groupRecent = new System.Windows.Forms.GroupBox();
            this.listRecentFiles = new System.Windows.Forms.ListBox();
            this.btnOpenRecent = new System.Windows.Forms.Button();
            this.chkNotShowNext = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupRecent.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(12, 9);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(436, 20);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "作業を選択してください。";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Location = new System.Drawing.Point(12, 36);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(436, 30);
            this.btnOpenFile.TabIndex = 1;
            this.btnOpenFile.Text = "様式ファイルを開く(&O)...";
            this.btnOpenFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // btnImageFromFile
            // 
            this.btnImageFromFile.Location = new System.Drawing.Point(12, 72);
            this.btnImageFromFile.Name = "btnImageFromFile";
            this.btnImageFromFile.Size = new System.Drawing.Size(436, 30);
            this.btnImageFromFile.TabIndex = 2;
            this.btnImageFromFile.Text = "背景画像をファイルから読み込む(&F)...";
            this.btnImageFromFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImageFromFile.UseVisualStyleBackColor = true;
            this.btnImageFromFile.Click += new System.EventHandler(this.btnImageFromFile_Click);
            // 
            // btnImageFromScanner
            // 
            this.btnImageFromScanner.Location = new System.Drawing.Point(12, 108);
            this.btnImageFromScanner.Name = "btnImageFromScanner";
            this.btnImageFromScanner.Size = new System.Drawing.Size(436, 30);
            this.btnImageFromScanner.TabIndex = 3;
            this.btnImageFromScanner.Text = "背景画像をスキャナから読み込む(&S)...";
            this.btnImageFromScanner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImageFromScanner.UseVisualStyleBackColor = true;
            this.btnImageFromScanner.Click += new System.EventHandler(this.btnImageFromScanner_Click);
            // 
            // groupRecent
            // 
            this.groupRecent.Controls.Add(this.listRecentFiles);
            this.groupRecent.Controls.Add(this.btnOpenRecent);
            this.groupRecent.Location = new System.Drawing.Point(12, 148);
            this.groupRecent.Name = "groupRecent";
            this.groupRecent.Size = new System.Drawing.Size(436, 170);
            this.groupRecent.TabIndex = 4;
            this.groupRecent.TabStop = false;
            this.groupRecent.Text = "最近使ったファイル";
            // 
            // listRecentFiles
            // 
            this.listRecentFiles.HorizontalScrollbar = true;
            this.listRecentFiles.IntegralHeight = false;
            this.listRecentFiles.Location = new System.Drawing.Point(8, 20);
            this.listRecentFiles.Name = "listRecentFiles";
            this.listRecentFiles.Size = new System.Drawing.Size(420, 110);
            this.listRecentFiles.TabIndex = 0;
            this.listRecentFiles.SelectedIndexChanged += new System.EventHandler(this.listRecentFiles_SelectedIndexChanged);
            this.listRecentFiles.DoubleClick += new System.EventHandler(this.listRecentFiles_DoubleClick);
            // 
            // btnOpenRecent
            // 
            this.btnOpenRecent.Location = new System.Drawing.Point(328, 136);
            this.btnOpenRecent.Name = "btnOpenRecent";
            this.btnOpenRecent.Size = new System.Drawing.Size(100, 26);
            this.btnOpenRecent.TabIndex = 1;
            this.btnOpenRecent.Text = "開く(&R)";
            this.btnOpenRecent.UseVisualStyleBackColor = true;
            this.btnOpenRecent.Click += new System.EventHandler(this.btnOpenRecent_Click);
            // 
            // chkNotShowNext
            // 
            this.chkNotShowNext.Location = new System.Drawing.Point(12, 328);
            this.chkNotShowNext.Name = "chkNotShowNext";
            this.chkNotShowNext.Size = new System.Drawing.Size(300, 24);
            this.chkNotShowNext.TabIndex = 5;
            this.chkNotShowNext.Text = "次回から表示しない(&N)";
            this.chkNotShowNext.UseVisualStyleBackColor = true;
            this.chkNotShowNext.CheckedChanged += new System.EventHandler(this.chkNotShowNext_CheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(348, 326);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 26);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // StartUpDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(460, 362);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.btnOpenFile);
            this.Controls.Add(this.btnImageFromFile);
            this.Controls.Add(this.btnImageFromScanner);
            this.Controls.Add(this.groupRecent);
            this.Controls.Add(this.chkNotShowNext);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartUpDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "スタートページ";
            this.Load += new System.EventHandler(this.StartUpDialog_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.StartUpDialog_FormClosed);
            this.groupRecent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button btnOpenFile;
        private System.Windows.Forms.Button btnImageFromFile;
        private System.Windows.Forms.Button btnImageFromScanner;
        private System.Windows.Forms.GroupBox groupRecent;
        private System.Windows.Forms.ListBox listRecentFiles;
        private System.Windows.Forms.Button btnOpenRecent;
        private System.Windows.Forms.CheckBox chkNotShowNext;
        private System.Windows.Forms.Button btnClose;
    }
}
