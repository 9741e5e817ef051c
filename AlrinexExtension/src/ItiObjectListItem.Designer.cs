namespace Alrinex.Extension
{
    partial class ItiObjectListItem
    {
        /// <summary>必要なデザイナ変数</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップする
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItiObjectListItem));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.chkIsPrint = new System.Windows.Forms.CheckBox();
            this.chkIsFix = new System.Windows.Forms.CheckBox();
            this.chkClarity = new System.Windows.Forms.CheckBox();
            this.txtObjectName = new TextBoxEx();
            this.lblObjectType = new System.Windows.Forms.Label();
            this.lblLinkedColumn = new System.Windows.Forms.Label();
            this.chkSelected = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 6;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.chkIsPrint, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.chkIsFix, 4, 1);
            this.tableLayoutPanel.Controls.Add(this.chkClarity, 5, 1);
            this.tableLayoutPanel.Controls.Add(this.txtObjectName, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.lblObjectType, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.lblLinkedColumn, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.chkSelected, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(467, 44);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // chkIsPrint
            // 
            this.chkIsPrint.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkIsPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsPrint.BackgroundImage")));
            this.chkIsPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkIsPrint.Location = new System.Drawing.Point(393, 20);
            this.chkIsPrint.Margin = new System.Windows.Forms.Padding(1);
            this.chkIsPrint.Name = "chkIsPrint";
            this.chkIsPrint.Size = new System.Drawing.Size(23, 23);
            this.chkIsPrint.TabIndex = 1;
            this.chkIsPrint.TabStop = false;
            this.chkIsPrint.UseVisualStyleBackColor = true;
            this.chkIsPrint.CheckedChanged += new System.EventHandler(this.chkIsPrint_CheckedChanged);
            // 
            // chkIsFix
            // 
            this.chkIsFix.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkIsFix.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsFix.BackgroundImage")));
            this.chkIsFix.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsFix.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkIsFix.Location = new System.Drawing.Point(418, 20);
            this.chkIsFix.Margin = new System.Windows.Forms.Padding(1);
            this.chkIsFix.Name = "chkIsFix";
            this.chkIsFix.Size = new System.Drawing.Size(23, 23);
            this.chkIsFix.TabIndex = 2;
            this.chkIsFix.TabStop = false;
            this.chkIsFix.UseVisualStyleBackColor = true;
            this.chkIsFix.CheckedChanged += new System.EventHandler(this.chkIsFix_CheckedChanged);
            // 
            // chkClarity
            // 
            this.chkClarity.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkClarity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkClarity.BackgroundImage")));
            this.chkClarity.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkClarity.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkClarity.Location = new System.Drawing.Point(443, 20);
            this.chkClarity.Margin = new System.Windows.Forms.Padding(1);
            this.chkClarity.Name = "chkClarity";
            this.chkClarity.Size = new System.Drawing.Size(23, 23);
            this.chkClarity.TabIndex = 3;
            this.chkClarity.TabStop = false;
            this.chkClarity.UseVisualStyleBackColor = true;
            this.chkClarity.CheckedChanged += new System.EventHandler(this.chkClarity_CheckedChanged);
            // 
            // txtObjectName
            // 
            this.txtObjectName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableLayoutPanel.SetColumnSpan(this.txtObjectName, 5);
            this.txtObjectName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtObjectName.Location = new System.Drawing.Point(23, 3);
            this.txtObjectName.Name = "txtObjectName";
            this.txtObjectName.Size = new System.Drawing.Size(441, 13);
            this.txtObjectName.TabIndex = 0;
            this.txtObjectName.TabStop = false;
            this.txtObjectName.WordWrap = false;
            this.txtObjectName.TextChanged += new System.EventHandler(this.txtObjectName_TextChanged);
            // 
            // lblObjectType
            // 
            this.lblObjectType.AutoEllipsis = true;
            this.lblObjectType.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblObjectType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblObjectType.Location = new System.Drawing.Point(30, 24);
            this.lblObjectType.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.lblObjectType.Name = "lblObjectType";
            this.lblObjectType.Size = new System.Drawing.Size(66, 15);
            this.lblObjectType.TabIndex = 2;
            this.lblObjectType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLinkedColumn
            // 
            this.lblLinkedColumn.AutoEllipsis = true;
            this.lblLinkedColumn.BackColor = System.Drawing.Color.Transparent;
            this.lblLinkedColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLinkedColumn.Location = new System.Drawing.Point(106, 19);
            this.lblLinkedColumn.Margin = new System.Windows.Forms.Padding(0);
            this.lblLinkedColumn.Name = "lblLinkedColumn";
            this.lblLinkedColumn.Size = new System.Drawing.Size(286, 25);
            this.lblLinkedColumn.TabIndex = 3;
            this.lblLinkedColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkSelected
            // 
            this.chkSelected.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkSelected.AutoSize = true;
            this.chkSelected.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.chkSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSelected.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.chkSelected.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gray;
            this.chkSelected.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Blue;
            this.chkSelected.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Cyan;
            this.chkSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSelected.Image = ((System.Drawing.Image)(resources.GetObject("chkSelected.Image")));
            this.chkSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSelected.Location = new System.Drawing.Point(0, 0);
            this.chkSelected.Margin = new System.Windows.Forms.Padding(0);
            this.chkSelected.Name = "chkSelected";
            this.tableLayoutPanel.SetRowSpan(this.chkSelected, 2);
            this.chkSelected.Size = new System.Drawing.Size(20, 44);
            this.chkSelected.TabIndex = 5;
            this.chkSelected.TabStop = false;
            this.chkSelected.UseVisualStyleBackColor = true;
            this.chkSelected.CheckedChanged += new System.EventHandler(this.chkSelected_CheckedChanged);
            // 
            // ItiObjectListItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ItiObjectListItem";
            this.Size = new System.Drawing.Size(467, 44);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private TextBoxEx txtObjectName;
        private System.Windows.Forms.Label lblObjectType;
        private System.Windows.Forms.Label lblLinkedColumn;
        private System.Windows.Forms.CheckBox chkIsPrint;
        private System.Windows.Forms.CheckBox chkSelected;
        private System.Windows.Forms.CheckBox chkClarity;
        private System.Windows.Forms.CheckBox chkIsFix;
    }
}
