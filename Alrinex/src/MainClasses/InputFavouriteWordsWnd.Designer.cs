namespace Alrinex.MainClasses
{
    partial class InputFavouriteWordsWnd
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
            this.tabWords = new System.Windows.Forms.TabControl();
            this.tabPageA = new System.Windows.Forms.TabPage();
            this.listWordsA = new System.Windows.Forms.ListBox();
            this.tabPageB = new System.Windows.Forms.TabPage();
            this.listWordsB = new System.Windows.Forms.ListBox();
            this.tabPageC = new System.Windows.Forms.TabPage();
            this.listWordsC = new System.Windows.Forms.ListBox();
            this.tabPageD = new System.Windows.Forms.TabPage();
            this.listWordsD = new System.Windows.Forms.ListBox();
            this.tabPageRecent = new System.Windows.Forms.TabPage();
            this.listWordsRecent = new System.Windows.Forms.ListBox();
            this.btnInput = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.tabWords.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabWords
            // 
            this.tabWords.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabWords.Controls.Add(this.tabPageA);
            this.tabWords.Controls.Add(this.tabPageB);
            this.tabWords.Controls.Add(this.tabPageC);
            this.tabWords.Controls.Add(this.tabPageD);
            this.tabWords.Controls.Add(this.tabPageRecent);
            this.tabWords.Location = new System.Drawing.Point(8, 8);
            this.tabWords.Name = "tabWords";
            this.tabWords.SelectedIndex = 0;
            this.tabWords.Size = new System.Drawing.Size(384, 270);
            this.tabWords.TabIndex = 0;
            this.tabWords.SelectedIndexChanged += new System.EventHandler(this.tabWords_SelectedIndexChanged);
            // 
            // tabPageA
            // 
            this.tabPageA.Controls.Add(this.listWordsA);
            this.tabPageA.Name = "tabPageA";
            this.tabPageA.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageA.TabIndex = 0;
            this.tabPageA.Text = "定型文A";
            this.tabPageA.UseVisualStyleBackColor = true;
            // 
            // listWordsA
            // 
            this.listWordsA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listWordsA.IntegralHeight = false;
            this.listWordsA.Name = "listWordsA";
            this.listWordsA.TabIndex = 0;
            this.listWordsA.SelectedIndexChanged += new System.EventHandler(this.listWords_SelectedIndexChanged);
            this.listWordsA.DoubleClick += new System.EventHandler(this.listWords_DoubleClick);
            // 
            // tabPageB
            // 
            this.tabPageB.Controls.Add(this.listWordsB);
            this.tabPageB.Name = "tabPageB";
            this.tabPageB.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageB.TabIndex = 1;
            this.tabPageB.Text = "定型文B";
            this.tabPageB.UseVisualStyleBackColor = true;
            // 
            // listWordsB
            // 
            this.listWordsB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listWordsB.IntegralHeight = false;
            this.listWordsB.Name = "listWordsB";
            this.listWordsB.TabIndex = 0;
            this.listWordsB.SelectedIndexChanged += new System.EventHandler(this.listWords_SelectedIndexChanged);
            this.listWordsB.DoubleClick += new System.EventHandler(this.listWords_DoubleClick);
            // 
            // tabPageC
            // 
            this.tabPageC.Controls.Add(this.listWordsC);
            this.tabPageC.Name = "tabPageC";
            this.tabPageC.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageC.TabIndex = 2;
            this.tabPageC.Text = "定型文C";
            this.tabPageC.UseVisualStyleBackColor = true;
            // 
            // listWordsC
            // 
            this.listWordsC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listWordsC.IntegralHeight = false;
            this.listWordsC.Name = "listWordsC";
            this.listWordsC.TabIndex = 0;
            this.listWordsC.SelectedIndexChanged += new System.EventHandler(this.listWords_SelectedIndexChanged);
            this.listWordsC.DoubleClick += new System.EventHandler(this.listWords_DoubleClick);
            // 
            // tabPageD
            // 
            this.tabPageD.Controls.Add(this.listWordsD);
            this.tabPageD.Name = "tabPageD";
            this.tabPageD.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageD.TabIndex = 3;
            this.tabPageD.Text = "定型文D";
            this.tabPageD.UseVisualStyleBackColor = true;
            // 
            // listWordsD
            // 
            this.listWordsD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listWordsD.IntegralHeight = false;
            this.listWordsD.Name = "listWordsD";
            this.listWordsD.TabIndex = 0;
            this.listWordsD.SelectedIndexChanged += new System.EventHandler(this.listWords_SelectedIndexChanged);
            this.listWordsD.DoubleClick += new System.EventHandler(this.listWords_DoubleClick);
            // 
            // tabPageRecent
            // 
            this.tabPageRecent.Controls.Add(this.listWordsRecent);
            this.tabPageRecent.Name = "tabPageRecent";
            this.tabPageRecent.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRecent.TabIndex = 4;
            this.tabPageRecent.Text = "最近使った語句";
            this.tabPageRecent.UseVisualStyleBackColor = true;
            // 
            // listWordsRecent
            // 
            this.listWordsRecent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listWordsRecent.IntegralHeight = false;
            this.listWordsRecent.Name = "listWordsRecent";
            this.listWordsRecent.TabIndex = 0;
            this.listWordsRecent.SelectedIndexChanged += new System.EventHandler(this.listWords_SelectedIndexChanged);
            this.listWordsRecent.DoubleClick += new System.EventHandler(this.listWords_DoubleClick);
            // 
            // btnInput
            // 
            this.btnInput.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnInput.Location = new System.Drawing.Point(204, 286);
            this.btnInput.Name = "btnInput";
            this.btnInput.Size = new System.Drawing.Size(90, 26);
            this.btnInput.TabIndex = 1;
            this.btnInput.Text = "入力(&I)";
            this.btnInput.UseVisualStyleBackColor = true;
            this.btnInput.Click += new System.EventHandler(this.btnInput_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(302, 286);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 26);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // InputFavouriteWordsWnd
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(400, 320);
            this.Controls.Add(this.tabWords);
            this.Controls.Add(this.btnInput);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(240, 200);
            this.Name = "InputFavouriteWordsWnd";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "定型文入力";
            this.Load += new System.EventHandler(this.InputFavouriteWordsWnd_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InputFavouriteWordsWnd_FormClosed);
            this.tabWords.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabWords;
        private System.Windows.Forms.TabPage tabPageA;
        private System.Windows.Forms.ListBox listWordsA;
        private System.Windows.Forms.TabPage tabPageB;
        private System.Windows.Forms.ListBox listWordsB;
        private System.Windows.Forms.TabPage tabPageC;
        private System.Windows.Forms.ListBox listWordsC;
        private System.Windows.Forms.TabPage tabPageD;
        private System.Windows.Forms.ListBox listWordsD;
        private System.Windows.Forms.TabPage tabPageRecent;
        private System.Windows.Forms.ListBox listWordsRecent;
        private System.Windows.Forms.Button btnInput;
        private System.Windows.Forms.Button btnClose;
    }
}
