/*
 * Moves the editor's floating toolbar windows with the mouse and, on release or double-click, puts
 * their tool strips back into the main window's tool strip container. Mouse down records where the
 * floating form was grabbed, and mouse move keeps that grab point under the cursor. Each toolbar's
 * mouse-up handler passes its floating form and tool strip to FormMouseUp, which docks the strip
 * in the panel or window edge it was dropped on. Double-click handlers send the strip back to its
 * recorded location and panel. After a dock, StoreToolbarLocation and LoadToolbarLocation run in
 * that order so the saved layout and the shown layout agree.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;


using Alrinex;
using Alrinex.PropSheet.Background;
using Alrinex.MainClasses;

using Jalrelin.resources;

namespace Alrinex
{
    /// <summary>
    /// Summary description for MainFrame.
    /// </summary>
    partial class MainFrame : System.Windows.Forms.Form, IMessageFilter
    {
		/// <summary>
		/// The floating form stores the strip's former location and panel, and this handler
		/// reapplies both before saving the layout.
		/// </summary>
		private void ControlObjectFormDoubleClick(object sender, MouseEventArgs e)
		{
			floatControlObjectForm.UnDock();
			toolStripControlObject.Location = floatControlObjectForm.toolOrgLocation;
			// With no stored panel, the strip only gets its location back; clearing the field
			// afterwards stops a later double-click from adding it to that panel again.
			if(floatControlObjectForm.parentPanel != null)
			{
				floatControlObjectForm.parentPanel.Controls.Add(toolStripControlObject);
				floatControlObjectForm.parentPanel = null;
			}
			// The layout is stored first and then reloaded, so what is shown is rebuilt from what
			// was just saved.
			ItiApp.MainFrame.StoreToolbarLocation();
			ItiApp.MainFrame.LoadToolbarLocation();
		}

		private void CreateObjectsFormDoubleClick(object sender, MouseEventArgs e)
		{
			floatCreateObjectsForm.UnDock();
			toolStripCreateObjects.Location = floatCreateObjectsForm.toolOrgLocation;
			if(floatCreateObjectsForm.parentPanel != null)
			{
				floatCreateObjectsForm.parentPanel.Controls.Add(toolStripCreateObjects);
				floatCreateObjectsForm.parentPanel = null;
			}
			ItiApp.MainFrame.StoreToolbarLocation();
			ItiApp.MainFrame.LoadToolbarLocation();
		}

        private void CreateShapeFormDoubleClick(object sender, MouseEventArgs e)
        {
            float_tool_reate_shape.UnDock();
            toolStripCreateShape.Location = float_tool_reate_shape.toolOrgLocation;
            if (float_tool_reate_shape.parentPanel != null)
            {
                float_tool_reate_shape.parentPanel.Controls.Add(toolStripCreateShape);
                float_tool_reate_shape.parentPanel = null;
            }
            ItiApp.MainFrame.StoreToolbarLocation();
            ItiApp.MainFrame.LoadToolbarLocation();
        }

		/// <summary>
		/// Same restore steps as the other double-click handlers, with a plain EventArgs signature.
		/// </summary>
		private void StandardFormDoubleClick(object sender, EventArgs e)
		{
			floatStandardForm.UnDock();
			toolStripStandard.Location = floatStandardForm.toolOrgLocation;
			if(floatStandardForm.parentPanel != null)
			{
				floatStandardForm.parentPanel.Controls.Add(toolStripStandard);
				floatStandardForm.parentPanel = null;
			}
			ItiApp.MainFrame.StoreToolbarLocation();
			ItiApp.MainFrame.LoadToolbarLocation();
		}

		enum ToolStripLocation
		{
			alignTop,
			alignLeft,
			alignBottom,
			alignRight
		}

		/// <summary>
		/// One toolbar's layout record: the nIndex value, a point, whether the toolbar floats, and
		/// the window edge it is docked to.
		/// </summary>
		struct TBarLocation
		{
			public int			nIndex;
			public System.Drawing.Point		pt;
			public bool			bSeperated;
			public ToolStripLocation alignLocation;
		}

		/// <summary>
		/// Press coordinates are relative to the floating form, so they give the grab offset that
		/// FormMouse_Move subtracts.
		/// </summary>
		public void FormMouse_Down(object sender, MouseEventArgs e) 
		{
			DockingForm mSender = (DockingForm)sender;
			mSender.ptInFormStart = new System.Drawing.Point(e.X, e.Y);
		}


		public void FormMouse_Move(object sender, MouseEventArgs e)
		{
			// Moves happen only while the left button is held.
			if(e.Button != MouseButtons.Left) return;
			DockingForm mSender = (DockingForm)sender;
			System.Drawing.Point pt = this.PointToClient(System.Windows.Forms.Cursor.Position);
			// Example: grabbed at (10,5) with the cursor at client point (200,150), the form moves
			// to (190,145).
			pt.Offset(-mSender.ptInFormStart.X,-mSender.ptInFormStart.Y);
			mSender.Location = pt;
		}


		public void formStandardMouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FormMouseUp(floatStandardForm,toolStripStandard);
		}

		public void formEditMouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FormMouseUp(floatEditForm,toolStripEdit);
		}

		public void formCreateObjectsMouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FormMouseUp(floatCreateObjectsForm,toolStripCreateObjects);
		}
        public void formCreateShapeMouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            FormMouseUp(float_tool_reate_shape, toolStripCreateShape);
        }
		public void formArrangeObjectMouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FormMouseUp(floatArrangeObjectForm,toolStripArrangeObject);
		}

		public void formControlObjectMouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FormMouseUp(floatControlObjectForm,toolStripControlObject);
		}

		/// <summary>
		/// Acts only on a floating toolbar and docks it at most once per release.
		/// </summary>
		public void FormMouseUp(DockingForm frm, ToolStrip toolStrip)
		{
			// A ClientRectangle always has its origin at (0,0), so each test below checks whether
			// the form's location falls within that panel's size measured from the origin.
			Rectangle TopRect    = toolStripContainer.TopToolStripPanel.ClientRectangle;
			Rectangle LeftRect   = toolStripContainer.LeftToolStripPanel.ClientRectangle;
			Rectangle RightRect  = toolStripContainer.RightToolStripPanel.ClientRectangle;
			Rectangle BottomRect = toolStripContainer.BottomToolStripPanel.ClientRectangle;

			if(frm.bSeperated)
			{
				System.Drawing.Point pt = frm.Location;
				System.Drawing.Size size = this.Size;
				// The docked strip takes on the floating form's visibility.
				if(frm.Visible)
					toolStrip.Visible = true;
				else
					toolStrip.Visible = false;

				// Docking is skipped while the main window is minimized, but the check at the end
				// still runs.
				if(this.WindowState != FormWindowState.Minimized)
				{
					// The first matching panel wins, in the order top, left, right, bottom.
					if(TopRect.Contains(pt))
					{
						toolStrip.Location = new System.Drawing.Point(frm.Location.X,frm.Location.Y);
						toolStrip.GripStyle = ToolStripGripStyle.Visible;
						toolStripContainer.TopToolStripPanel.Controls.Add(toolStrip);
					}
					else if(LeftRect.Contains(pt))
					{
						toolStrip.Location = new System.Drawing.Point(frm.Location.X,frm.Location.Y);
						toolStrip.GripStyle = ToolStripGripStyle.Visible;
						toolStripContainer.LeftToolStripPanel.Controls.Add(toolStrip);
					}
					else if(RightRect.Contains(pt))
					{
						toolStrip.Location = new System.Drawing.Point(frm.Location.X,frm.Location.Y);
						toolStrip.GripStyle = ToolStripGripStyle.Visible;
						toolStripContainer.RightToolStripPanel.Controls.Add(toolStrip);
					}
					else if(BottomRect.Contains(pt))
					{
						toolStrip.Location = new System.Drawing.Point(frm.Location.X,frm.Location.Y);
						toolStrip.GripStyle = ToolStripGripStyle.Visible;
						toolStripContainer.BottomToolStripPanel.Controls.Add(toolStrip);
					}
					// Adding the strip to a panel takes it out of the floating form, so a failed
					// Contains means a dock just happened. The strips are stored and loaded again,
					// as the title double-click does: Mono's ToolStripPanel does not join a strip to
					// the row at its location.
					if(!frm.Contains(toolStrip))
					{
						frm.UnDock();
						StoreToolbarLocation();
						LoadToolbarLocation();
						return;
					}
					// Second pass, for drops past the window edges. A negative Y docks at top and
					// a negative X at left.
					if(pt.Y<0)
					{
						toolStrip.Location = new System.Drawing.Point(0,-1);
						toolStrip.GripStyle = ToolStripGripStyle.Visible;
						toolStripContainer.TopToolStripPanel.Controls.Add(toolStrip);
					}
					else if(pt.X < 0)
					{
						toolStrip.Location = new System.Drawing.Point(-1,0);
						toolStrip.GripStyle = ToolStripGripStyle.Visible;
						toolStripContainer.LeftToolStripPanel.Controls.Add(toolStrip);
					}
					else if(pt.X+100 > size.Width)
					{
						toolStrip.Location = new System.Drawing.Point(-1,0);
						toolStrip.GripStyle = ToolStripGripStyle.Visible;
						toolStripContainer.RightToolStripPanel.Controls.Add(toolStrip);
					}
					else if(pt.Y+100 > size.Height)
					{
						toolStrip.Location = new System.Drawing.Point(-1,0);
						toolStrip.GripStyle = ToolStripGripStyle.Visible;
						toolStripContainer.BottomToolStripPanel.Controls.Add(toolStrip);
					}
				}
				// Reached only after a second-pass dock. If no edge matched, the strip stays in
				// the floating form and nothing is saved.
				if(!frm.Contains(toolStrip))
				{
					frm.UnDock();
					StoreToolbarLocation();
					LoadToolbarLocation();
				}
			}
		}
    }
}
