namespace Alrinex.PropSheet.Commons
{
    partial class DlgViewRectObject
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
            this.listViewRects = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnMode = new System.Windows.Forms.ColumnHeader();
            this.columnText = new System.Windows.Forms.ColumnHeader();
            this.columnFormula = new System.Windows.Forms.ColumnHeader();
            this.labelReferences = new System.Windows.Forms.Label();
            this.listReferences = new System.Windows.Forms.ListBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewRects
            // 
            this.listViewRects.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.listViewRects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnMode,
            this.columnText,
            this.columnFormula});
            this.listViewRects.FullRowSelect = true;
            this.listViewRects.GridLines = true;
            this.listViewRects.HideSelection = false;
            this.listViewRects.Location = new System.Drawing.Point(8, 8);
            this.listViewRects.MultiSelect = false;
            this.listViewRects.Name = "listViewRects";
            this.listViewRects.Size = new System.Drawing.Size(464, 220);
            this.listViewRects.TabIndex = 0;
            this.listViewRects.UseCompatibleStateImageBehavior = false;
            this.listViewRects.View = System.Windows.Forms.View.Details;
            this.listViewRects.SelectedIndexChanged += new System.EventHandler(this.listViewRects_SelectedIndexChanged);
            // 
            // columnName
            // 
            this.columnName.Text = "名前";
            this.columnName.Width = 100;
            // 
            // columnMode
            // 
            this.columnMode.Text = "種類";
            this.columnMode.Width = 80;
            // 
            // columnText
            // 
            this.columnText.Text = "内容";
            this.columnText.Width = 130;
            // 
            // columnFormula
            // 
            this.columnFormula.Text = "数式";
            this.columnFormula.Width = 150;
            // 
            // labelReferences
            // 
            this.labelReferences.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelReferences.Location = new System.Drawing.Point(8, 234);
            this.labelReferences.Name = "labelReferences";
            this.labelReferences.Size = new System.Drawing.Size(464, 18);
            this.labelReferences.TabIndex = 1;
            this.labelReferences.Text = "参照しているオブジェクト";
            // 
            // listReferences
            // 
            this.listReferences.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.listReferences.HorizontalScrollbar = true;
            this.listReferences.IntegralHeight = false;
            this.listReferences.Location = new System.Drawing.Point(8, 254);
            this.listReferences.Name = "listReferences";
            this.listReferences.Size = new System.Drawing.Size(464, 80);
            this.listReferences.TabIndex = 2;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnRefresh.Location = new System.Drawing.Point(276, 342);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(94, 26);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "最新の情報(&R)";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(378, 342);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(94, 26);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // DlgViewRectObject
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(480, 376);
            this.Controls.Add(this.listViewRects);
            this.Controls.Add(this.labelReferences);
            this.Controls.Add(this.listReferences);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(320, 260);
            this.Name = "DlgViewRectObject";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "文字オブジェクトの相関関係";
            this.Load += new System.EventHandler(this.DlgViewRectObject_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgViewRectObject_FormClosed);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView listViewRects;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnMode;
        private System.Windows.Forms.ColumnHeader columnText;
        private System.Windows.Forms.ColumnHeader columnFormula;
        private System.Windows.Forms.Label labelReferences;
        private System.Windows.Forms.ListBox listReferences;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnClose;
    }
}
