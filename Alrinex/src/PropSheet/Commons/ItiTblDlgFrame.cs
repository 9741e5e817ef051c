/*
 * Hosts controls taken out of a main-window panel in a tool window that does not take focus when
 * shown. On a user close, it moves those controls back into the panel in a set order and sets the
 * collapse state of the split container's second panel. Key handling drives the main frame's
 * spread, not any control in this form. Activation and deactivation keep a focus flag on the main
 * frame in step with this window.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Alrinex;

namespace Alrinex.PropSheet.Commons
{
    public class ItiTblDlgFrame : Form
    {
        private Panel m_prpPanel;
        public bool m_bIsCreated;
        private bool bShowPanel;
        private System.ComponentModel.IContainer components;

        public ItiTblDlgFrame(Panel prpPanel)
        {
            InitializeComponent();
            m_prpPanel = prpPanel;
            m_bIsCreated = true;
        }

        /// <summary>
        /// Any close not started by the user is cancelled, so only the user can dismiss this
        /// window.
        /// </summary>
        private void ItiTblDlgFrame_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing)
            {
                e.Cancel = true;
                return;
            }

            e.Cancel = true;
            // Cleared before UpdateToolStrip and DropToPanel run, so both see the window as gone.
            // Cancel is only set back to false once the controls are back in the panel.
            m_bIsCreated = false;

            ItiApp.MainFrame.UpdateToolStrip();

            DropToPanel();

            ItiApp.MainFrame.RestoreToolStrip();

            e.Cancel = false;
        }

        private void DropToPanel()
        {
            // The cast throws if the parent is not a SplitContainer. A null parent returns before
            // any control is moved.
            SplitContainer splitContainer = (SplitContainer)m_prpPanel.Parent;
            if (splitContainer == null) return;

            // First gathers every control still in the panel into this form, so the full set is
            // re-added to the panel from one place.
            while (m_prpPanel.Controls.Count > 0)
            {
                Controls.Add(m_prpPanel.Controls[0]);
            }

            // Re-adds in a fixed order: spreads, then tool strips, then menu strips, then whatever
            // is left.
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i] is FarPoint.Win.Spread.FpSpread)
                {
                    m_prpPanel.Controls.Add(Controls[i]);
                    i--;
                }
            }

            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i] is ToolStrip)
                {
                    m_prpPanel.Controls.Add(Controls[i]);
                    i--;
                }
            }

            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i] is MenuStrip)
                {
                    m_prpPanel.Controls.Add(Controls[i]);
                    i--;
                }
            }

            while (Controls.Count > 0)
            {
                m_prpPanel.Controls.Add(Controls[0]);
            }

            splitContainer.Panel2Collapsed = !bShowPanel;

            ItiApp.MainFrame.m_bIsTablePanelDocked = false;
        }

        /// <summary>
        /// Showing the window leaves focus on the main window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only acts when the main spread has exactly one sheet, and only on its first
            // selection range.
            if (ItiApp.MainFrame.fpSpread.Sheets.Count == 1)
            {
                FarPoint.Win.Spread.Model.CellRange range = ItiApp.MainFrame.fpSpread.Sheets[0].GetSelection(0);
                int iCurrentRow = ItiApp.MainFrame.fpSpread.Sheets[0].ActiveRowIndex;

                if (range != null && range.ColumnCount == -1 && range.Column == -1)
                {
                    if (keyData == Keys.Up)
                    {
                        // Clamped at the top: with active row 0, Up gives -1, which becomes 0.
                        iCurrentRow--;
                        iCurrentRow = Math.Max(0, iCurrentRow);
                        ItiApp.MainFrame.fpSpread.Sheets[0].ActiveRowIndex = iCurrentRow;
                        ItiApp.MainFrame.fpSpread.Sheets[0].AddSelection(iCurrentRow, -1, 1, -1);
                        ItiApp.MainFrame.fpSpread.ShowActiveCell(FarPoint.Win.Spread.VerticalPosition.Center, FarPoint.Win.Spread.HorizontalPosition.Center);
                        // Returning true consumes the key, so this window's own controls never see
                        // it.
                        return true;
                    }
                    else if (keyData == Keys.Down)
                    {
                        iCurrentRow++;
                        // Clamped at the bottom: with 10 rows and active row 9, Down gives 10,
                        // which becomes 9.
                        iCurrentRow = Math.Min(ItiApp.MainFrame.fpSpread.Sheets[0].RowCount - 1, iCurrentRow);
                        ItiApp.MainFrame.fpSpread.Sheets[0].ActiveRowIndex = iCurrentRow;
                        ItiApp.MainFrame.fpSpread.Sheets[0].AddSelection(iCurrentRow, -1, 1, -1);
                        ItiApp.MainFrame.fpSpread.ShowActiveCell(FarPoint.Win.Spread.VerticalPosition.Center, FarPoint.Win.Spread.HorizontalPosition.Center);
                        return true;
                    }
                }
            }

            // Other keys, and all keys when rows are not fully selected, take normal processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void ItiTblDlgFrame_Activated(object sender, EventArgs e)
        {
            ItiApp.MainFrame.bIsTablePanelFocused = true;
        }

        private void ItiTblDlgFrame_Deactivate(object sender, EventArgs e)
        {
            ItiApp.MainFrame.bIsTablePanelFocused = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up a fixed-size, sizable tool window with no taskbar button or icon, and wires the
        /// focus and closing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.Name = "ItiTblDlgFrame";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ItiTblDlgFrame";
            this.Deactivate += new EventHandler(this.ItiTblDlgFrame_Deactivate);
            this.Activated += new EventHandler(this.ItiTblDlgFrame_Activated);
            this.FormClosing += new FormClosingEventHandler(this.ItiTblDlgFrame_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
