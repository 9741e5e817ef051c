/*
 * Restores and saves the placement of the six main toolbars and re-docks the Standard toolbar
 * after a resize. Each toolbar's placement is a text entry in
 * ItiRegistry.AutoValue.ToolBarLocation, in the form "X,Y,floating flag,panel code".
 * StoreToolbarLocation writes these entries, using GetToolStripLocation for the panel code.
 * LoadToolbarLocation parses them with ParseToolbarLocation, sorts them, and puts each strip into a
 * ToolStripContainer edge panel or its floating DockingForm. Entry slots 0 to 5 map to the
 * Standard, Edit, Create Objects, Arrange Object, Create Shape and Control Object toolbars on both
 * the load and store sides. DrawRulerCaret stores the last ruler marker point and repaints both
 * rulers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Alrinex.MainClasses;
using Alrinex.PropSheet.Background;

namespace Alrinex
{
    internal partial class MainFrame : Form, IMessageFilter
    {
        /// <summary>
        /// Rebuilds toolbar placement from the saved entries and applies the registry's size and
        /// visibility flags. The steps run in a fixed order: parse, sort, empty the top panel and put
        /// the menu bar back, resize the strips, place each strip, re-add the table strip, resume layout.
        /// </summary>
        public void LoadToolbarLocation()
        {
            // Layout is suspended on the container and on both panels of each split container, so
            // the many reparenting and resizing steps below cause one layout pass rather than one
            // per change.
            toolStripContainer.SuspendLayout();
            splitContainerView.Panel1.SuspendLayout();
            splitContainerView.Panel2.SuspendLayout();
            splitContainerAll.Panel1.SuspendLayout();
            splitContainerAll.Panel2.SuspendLayout();
            itiMenuBar.Location = new Point(0, 0);
            // The collection must hold at least six entries, because slots 0 to 5 are read
            // directly; fewer entries make the StringCollection indexer throw.
            StringCollection toolBarLocation = ItiRegistry.AutoValue.ToolBarLocation;
            List<TBarLocation> tBarLocation = new List<TBarLocation>();
            // Each call appends one parsed entry and tags it with its slot number. The later
            // switch uses that tag to pick the toolbar, since sorting changes the list order.
            ParseToolbarLocation(toolBarLocation[0], tBarLocation, 0);
            ParseToolbarLocation(toolBarLocation[1], tBarLocation, 1);
            ParseToolbarLocation(toolBarLocation[2], tBarLocation, 2);
            ParseToolbarLocation(toolBarLocation[3], tBarLocation, 3);
            ParseToolbarLocation(toolBarLocation[4], tBarLocation, 4);
            ParseToolbarLocation(toolBarLocation[5], tBarLocation, 5);
            // Exchange sort on Y, ascending, so entries come out top row first. Entries with equal
            // Y keep no particular order here, and the next pass orders them by X.
            for (int i = 0; i < tBarLocation.Count - 1; i++)
            {
                for (int j = i + 1; j < tBarLocation.Count; j++)
                {
                    if (tBarLocation[i].pt.Y > tBarLocation[j].pt.Y)
                    {
                        TBarLocation tBarLocation2 = tBarLocation[i];
                        tBarLocation[i] = tBarLocation[j];
                        tBarLocation[j] = tBarLocation2;
                    }
                }
            }

            // runStart marks the first index of the current run of equal Y values. When Y changes at i,
            // the run [runStart, i) is sorted by X. The final run is handled in the i == Count - 1
            // branch. Example: after the Y sort, A(30,0), B(0,0), C(5,25). At i=2 the Y value
            // changes, so [0,2) becomes B, A. The result is B(0,0), A(30,0), C(5,25).
            int runStart = 0;
            for (int i = 1; i < tBarLocation.Count; i++)
            {
                if (tBarLocation[runStart].pt.Y != tBarLocation[i].pt.Y)
                {
                    // Run length. For a run of one, the inner loops do nothing.
                    int runLength = i - runStart;
                    for (int j = 0; j < runLength - 1; j++)
                    {
                        for (int k = j + 1; k < runLength; k++)
                        {
                            if (tBarLocation[runStart + j].pt.X > tBarLocation[runStart + k].pt.X)
                            {
                                TBarLocation tBarLocation2 = tBarLocation[runStart + j];
                                tBarLocation[runStart + j] = tBarLocation[runStart + k];
                                tBarLocation[runStart + k] = tBarLocation2;
                            }
                        }
                    }
                    runStart = i;
                }
                else if (i == tBarLocation.Count - 1)
                {
                    // The last element has the same Y as the run, so the run reaches the end of
                    // the list. It is sorted here because no later Y change would trigger the
                    // first branch. If the last element starts a new Y, the first branch has
                    // already handled the run before it, and a run of one needs no sort.
                    int runLength = tBarLocation.Count - runStart;
                    for (int j = 0; j < runLength - 1; j++)
                    {
                        for (int k = j + 1; k < runLength; k++)
                        {
                            if (tBarLocation[runStart + j].pt.X > tBarLocation[runStart + k].pt.X)
                            {
                                TBarLocation tBarLocation2 = tBarLocation[runStart + j];
                                tBarLocation[runStart + j] = tBarLocation[runStart + k];
                                tBarLocation[runStart + k] = tBarLocation2;
                            }
                        }
                    }
                }
            }

            // This also removes itiMenuBar, which sits in the top panel; it is added back first,
            // so it stays the top row (Mono's ToolStripPanel fills rows in the order strips are
            // added). Strips in the other edge panels are not removed here; Controls.Add later
            // reparents them.
            toolStripContainer.TopToolStripPanel.Controls.Clear();
            toolStripContainer.TopToolStripPanel.Controls.Add(itiMenuBar);
            // toolStripTable is taken out of the view panel while the toolbars are placed and is
            // put back at the end.
            splitContainerView.Panel2.Controls.Remove(toolStripTable);
            int iconSize = 0;
            int stripHeight = 0;
            // The big setting gives 24-pixel icons on 31-pixel-high strips. Otherwise icons are 16
            // pixels and strips 24 pixels high.
            if (ItiRegistry.AutoValue.IsToolbarBig)
            {
                iconSize = 24;
                stripHeight = 31;
            }
            else
            {
                iconSize = 16;
                stripHeight = 24;
            }
            // Every strip gets the same icon and height values. Width is kept. Visibility comes
            // from each toolbar's own registry flag.
            toolStripStandard.ImageScalingSize = new Size(iconSize, iconSize);
            toolStripStandard.Size = new Size(toolStripStandard.Size.Width, stripHeight);
            toolStripStandard.Visible = ItiRegistry.AutoValue.IsMainTBar;
            toolStripEdit.ImageScalingSize = new Size(iconSize, iconSize);
            toolStripEdit.Size = new Size(toolStripEdit.Size.Width, stripHeight);
            toolStripEdit.Visible = ItiRegistry.AutoValue.IsEditTBar;
            toolStripCreateObjects.ImageScalingSize = new Size(iconSize, iconSize);
            toolStripCreateObjects.Size = new Size(toolStripCreateObjects.Size.Width, stripHeight);
            toolStripCreateObjects.Visible = ItiRegistry.AutoValue.IsObjectTBar;
            toolStripArrangeObject.ImageScalingSize = new Size(iconSize, iconSize);
            toolStripArrangeObject.Size = new Size(toolStripArrangeObject.Size.Width, stripHeight);
            toolStripArrangeObject.Visible = ItiRegistry.AutoValue.IsArrangeTBar;
            toolStripCreateShape.ImageScalingSize = new Size(iconSize, iconSize);
            toolStripCreateShape.Size = new Size(toolStripCreateShape.Size.Width, stripHeight);
            toolStripCreateShape.Visible = ItiRegistry.AutoValue.IsCreateShapeTBar;
            toolStripControlObject.ImageScalingSize = new Size(iconSize, iconSize);
            toolStripControlObject.Size = new Size(toolStripControlObject.Size.Width, stripHeight);
            toolStripControlObject.Visible = ItiRegistry.AutoValue.IsControlTBar;
            // The loop runs in the sorted order, so strips sharing a panel are added top row first
            // and left to right within a row.
            for (int i = 0; i < tBarLocation.Count; i++)
            {
                Point pt = tBarLocation[i].pt;
                
                // nIndex is the slot the entry was read from, so case 0 is slot 0 (Standard) and
                // so on to slot 5 (Control Object). These match the slots StoreToolbarLocation
                // writes.
                switch (tBarLocation[i].nIndex)
                {
                    case 0:
                        // Docked: the saved point is the strip's location inside its panel. The
                        // grip is shown so the strip can be dragged.
                        if (!tBarLocation[i].bSeperated)
                        {
                            toolStripStandard.Location = pt;
                            toolStripStandard.GripStyle = ToolStripGripStyle.Visible;
                            // alignLocation is cast from the stored number. Any value that matches
                            // none of the four edges puts the strip in the top panel.
                            switch (tBarLocation[i].alignLocation)
                            {
                                case ToolStripLocation.alignTop:
                                    toolStripContainer.TopToolStripPanel.Controls.Add(toolStripStandard);
                                    break;
                                case ToolStripLocation.alignLeft:
                                    toolStripContainer.LeftToolStripPanel.Controls.Add(toolStripStandard);
                                    break;
                                case ToolStripLocation.alignBottom:
                                    toolStripContainer.BottomToolStripPanel.Controls.Add(toolStripStandard);
                                    break;
                                case ToolStripLocation.alignRight:
                                    toolStripContainer.RightToolStripPanel.Controls.Add(toolStripStandard);
                                    break;
                                default:
                                    toolStripContainer.TopToolStripPanel.Controls.Add(toolStripStandard);
                                    break;
                            }
                        }
                        else
                        {
                            // Floating: the strip sits below the form's title area, with its grip
                            // hidden. The form's client area is the strip's size plus
                            // toolFormTitleHeight, and the saved point becomes the form's
                            // location.
                            toolStripStandard.Location = new Point(0, toolFormTitleHeight);
                            toolStripStandard.GripStyle = ToolStripGripStyle.Hidden;
                            floatStandardForm.Controls.Add(toolStripStandard);
                            floatStandardForm.ClientSize = new Size(toolStripStandard.Size.Width, toolStripStandard.Size.Height + toolFormTitleHeight);
                            floatStandardForm.Location = pt;
                            // A hidden toolbar that was floating is not shown, but bSeperated is
                            // still set. StoreToolbarLocation therefore keeps recording it as
                            // floating.
                            if (ItiRegistry.AutoValue.IsMainTBar)
                            {
                                floatStandardForm.ShowForm();
                            }
                            else
                            {
                                floatStandardForm.bSeperated = true;
                            }
                            floatStandardForm.BringToFront();
                        }
                        break;
                    // Same docked and floating steps as case 0, applied to the Edit toolbar and
                    // floatEditForm with the IsEditTBar flag.
                    case 1:
                        if (!tBarLocation[i].bSeperated)
                        {
                            toolStripEdit.Location = pt;
                            toolStripEdit.GripStyle = ToolStripGripStyle.Visible;
                            switch (tBarLocation[i].alignLocation)
                            {
                                case ToolStripLocation.alignTop:
                                    toolStripContainer.TopToolStripPanel.Controls.Add(toolStripEdit);
                                    break;
                                case ToolStripLocation.alignLeft:
                                    toolStripContainer.LeftToolStripPanel.Controls.Add(toolStripEdit);
                                    break;
                                case ToolStripLocation.alignBottom:
                                    toolStripContainer.BottomToolStripPanel.Controls.Add(toolStripEdit);
                                    break;
                                case ToolStripLocation.alignRight:
                                    toolStripContainer.RightToolStripPanel.Controls.Add(toolStripEdit);
                                    break;
                                default:
                                    toolStripContainer.TopToolStripPanel.Controls.Add(toolStripEdit);
                                    break;
                            }
                        }
                        else
                        {
                            toolStripEdit.Location = new Point(0, toolFormTitleHeight);
                            toolStripEdit.GripStyle = ToolStripGripStyle.Hidden;
                            floatEditForm.Controls.Add(toolStripEdit);
                            floatEditForm.ClientSize = new Size(toolStripEdit.Size.Width, toolStripEdit.Size.Height + toolFormTitleHeight);
                            floatEditForm.Location = pt;
                            if (ItiRegistry.AutoValue.IsEditTBar)
                            {
                                floatEditForm.ShowForm();
                            }
                            else
                            {
                                floatEditForm.bSeperated = true;
                            }
                            floatEditForm.BringToFront();
                        }
                        break;
                    // Same steps for the Create Objects toolbar and floatCreateObjectsForm, using
                    // IsObjectTBar.
                    case 2:
                        if (!tBarLocation[i].bSeperated)
                        {
                            toolStripCreateObjects.Location = pt;
                            toolStripCreateObjects.GripStyle = ToolStripGripStyle.Visible;
                            switch (tBarLocation[i].alignLocation)
                            {
                                case ToolStripLocation.alignTop:
                                    toolStripContainer.TopToolStripPanel.Controls.Add(toolStripCreateObjects);
                                    break;
                                case ToolStripLocation.alignLeft:
                                    toolStripContainer.LeftToolStripPanel.Controls.Add(toolStripCreateObjects);
                                    break;
                                case ToolStripLocation.alignBottom:
                                    toolStripContainer.BottomToolStripPanel.Controls.Add(toolStripCreateObjects);
                                    break;
                                case ToolStripLocation.alignRight:
                                    toolStripContainer.RightToolStripPanel.Controls.Add(toolStripCreateObjects);
                                    break;
                                default:
                                    toolStripContainer.TopToolStripPanel.Controls.Add(toolStripCreateObjects);
                                    break;
                            }
                        }
                        else
                        {
                            toolStripCreateObjects.Location = new Point(0, toolFormTitleHeight);
                            toolStripCreateObjects.GripStyle = ToolStripGripStyle.Hidden;
                            floatCreateObjectsForm.Controls.Add(toolStripCreateObjects);
                            floatCreateObjectsForm.ClientSize = new Size(toolStripCreateObjects.Size.Width, toolStripCreateObjects.Size.Height + toolFormTitleHeight);
                            floatCreateObjectsForm.Location = pt;
                            if (ItiRegistry.AutoValue.IsObjectTBar)
                            {
                                floatCreateObjectsForm.ShowForm();
                            }
                            else
                            {
                                floatCreateObjectsForm.bSeperated = true;
                            }
                            floatCreateObjectsForm.BringToFront();
                        }
                        break;
                    // Same steps for the Arrange Object toolbar and floatArrangeObjectForm, using
                    // IsArrangeTBar.
                    case 3:
                        if (!tBarLocation[i].bSeperated)
                        {
                            toolStripArrangeObject.Location = pt;
                            toolStripArrangeObject.GripStyle = ToolStripGripStyle.Visible;
                            switch (tBarLocation[i].alignLocation)
                            {
                                case ToolStripLocation.alignTop:
                                    toolStripContainer.TopToolStripPanel.Controls.Add(toolStripArrangeObject);
                                    break;
                                case ToolStripLocation.alignLeft:
                                    toolStripContainer.LeftToolStripPanel.Controls.Add(toolStripArrangeObject);
                                    break;
                                case ToolStripLocation.alignBottom:
                                    toolStripContainer.BottomToolStripPanel.Controls.Add(toolStripArrangeObject);
                                    break;
                                case ToolStripLocation.alignRight:
                                    toolStripContainer.RightToolStripPanel.Controls.Add(toolStripArrangeObject);
                                    break;
                                default:
                                    toolStripContainer.TopToolStripPanel.Controls.Add(toolStripArrangeObject);
                                    break;
                            }
                        }
                        else
                        {
                            toolStripArrangeObject.Location = new Point(0, 20);
                            toolStripArrangeObject.GripStyle = ToolStripGripStyle.Hidden;
                            floatArrangeObjectForm.Controls.Add(toolStripArrangeObject);
                            floatArrangeObjectForm.ClientSize = new Size(toolStripArrangeObject.Size.Width, toolStripArrangeObject.Size.Height + toolFormTitleHeight);
                            floatArrangeObjectForm.Location = pt;
                            if (ItiRegistry.AutoValue.IsArrangeTBar)
                            {
                                floatArrangeObjectForm.ShowForm();
                            }
                            else
                            {
                                floatArrangeObjectForm.bSeperated = true;
                            }
                            floatArrangeObjectForm.BringToFront();
                        }
                        break;
                    // Same steps for the Create Shape toolbar, whose floating form is
                    // float_tool_reate_shape, using IsCreateShapeTBar.
                    case 4:
                        if (!tBarLocation[i].bSeperated)
                        {
                            toolStripCreateShape.Location = pt;
                            toolStripCreateShape.GripStyle = ToolStripGripStyle.Visible;
                            switch (tBarLocation[i].alignLocation)
                            {
                                case ToolStripLocation.alignTop:
                                    toolStripContainer.TopToolStripPanel.Controls.Add(toolStripCreateShape);
                                    break;
                                case ToolStripLocation.alignLeft:
                                    toolStripContainer.LeftToolStripPanel.Controls.Add(toolStripCreateShape);
                                    break;
                                case ToolStripLocation.alignBottom:
                                    toolStripContainer.BottomToolStripPanel.Controls.Add(toolStripCreateShape);
                                    break;
                                case ToolStripLocation.alignRight:
                                    toolStripContainer.RightToolStripPanel.Controls.Add(toolStripCreateShape);
                                    break;
                                default:
                                    toolStripContainer.TopToolStripPanel.Controls.Add(toolStripCreateShape);
                                    break;
                            }
                        }
                        else
                        {
                            toolStripCreateShape.Location = new Point(0, 20);
                            toolStripCreateShape.GripStyle = ToolStripGripStyle.Hidden;
                            float_tool_reate_shape.Controls.Add(toolStripCreateShape);
                            float_tool_reate_shape.ClientSize = new Size(toolStripCreateShape.Size.Width, toolStripCreateShape.Size.Height + toolFormTitleHeight);
                            float_tool_reate_shape.Location = pt;
                            if (ItiRegistry.AutoValue.IsCreateShapeTBar)
                            {
                                float_tool_reate_shape.ShowForm();
                            }
                            else
                            {
                                float_tool_reate_shape.bSeperated = true;
                            }
                            float_tool_reate_shape.BringToFront();
                        }
                        break;
                    // Same steps for the Control Object toolbar and floatControlObjectForm, using
                    // IsControlTBar.
                    case 5:
                        if (!tBarLocation[i].bSeperated)
                        {
                            toolStripControlObject.Location = pt;
                            toolStripControlObject.GripStyle = ToolStripGripStyle.Visible;
                            switch (tBarLocation[i].alignLocation)
                            {
                                case ToolStripLocation.alignTop:
                                    toolStripContainer.TopToolStripPanel.Controls.Add(toolStripControlObject);
                                    break;
                                case ToolStripLocation.alignLeft:
                                    toolStripContainer.LeftToolStripPanel.Controls.Add(toolStripControlObject);
                                    break;
                                case ToolStripLocation.alignBottom:
                                    toolStripContainer.BottomToolStripPanel.Controls.Add(toolStripControlObject);
                                    break;
                                case ToolStripLocation.alignRight:
                                    toolStripContainer.RightToolStripPanel.Controls.Add(toolStripControlObject);
                                    break;
                                default:
                                    toolStripContainer.TopToolStripPanel.Controls.Add(toolStripControlObject);
                                    break;
                            }
                        }
                        else
                        {
                            toolStripControlObject.Location = new Point(0, 20);
                            toolStripControlObject.GripStyle = ToolStripGripStyle.Hidden;
                            floatControlObjectForm.Controls.Add(toolStripControlObject);
                            floatControlObjectForm.ClientSize = new Size(toolStripControlObject.Size.Width, toolStripControlObject.Size.Height + toolFormTitleHeight);
                            floatControlObjectForm.Location = pt;
                            if (ItiRegistry.AutoValue.IsControlTBar)
                            {
                                floatControlObjectForm.ShowForm();
                            }
                            else
                            {
                                floatControlObjectForm.bSeperated = true;
                            }
                            floatControlObjectForm.BringToFront();
                        }
                        break;
                }
            }
            // The table strip goes back after all toolbars are placed.
            splitContainerView.Panel2.Controls.Add(toolStripTable);
            // Layout resumes in the reverse order of suspension, ending with the container, so the
            // pending layout runs once on the final arrangement.
            splitContainerAll.Panel2.ResumeLayout();
            splitContainerAll.Panel1.ResumeLayout();
            splitContainerView.Panel2.ResumeLayout();
            splitContainerView.Panel1.ResumeLayout();
            toolStripContainer.ResumeLayout();
            itiStatusBar.Visible = ItiRegistry.AutoValue.IsStatusBar;
        }

        /// <summary>
        /// Returns the stored panel code: 0 top, 1 left, 2 bottom, 3 right. LoadToolbarLocation
        /// casts this number straight to ToolStripLocation, so the two numberings must agree for a
        /// saved layout to round-trip. It returns 0 whenever no panel matches.
        /// </summary>
        public int GetToolStripLocation(DockingForm frm, ToolStrip toolStrip)
        {
            // While the floating form is visible, the answer comes from the form's parentPanel,
            // and a null parentPanel counts as top. While the form is hidden, the strip's current
            // parent panel is checked instead.
            if (frm.Visible)
            {
                if (frm.parentPanel == null)
                {
                    return 0;
                }
                if (frm.parentPanel == toolStripContainer.TopToolStripPanel)
                {
                    return 0;
                }
                if (frm.parentPanel == toolStripContainer.LeftToolStripPanel)
                {
                    return 1;
                }
                if (frm.parentPanel == toolStripContainer.BottomToolStripPanel)
                {
                    return 2;
                }
                if (frm.parentPanel == toolStripContainer.RightToolStripPanel)
                {
                    return 3;
                }
            }
            else
            {
                if (toolStripContainer.TopToolStripPanel.Controls.Contains(toolStrip))
                {
                    return 0;
                }
                if (toolStripContainer.LeftToolStripPanel.Controls.Contains(toolStrip))
                {
                    return 1;
                }
                if (toolStripContainer.BottomToolStripPanel.Controls.Contains(toolStrip))
                {
                    return 2;
                }
                if (toolStripContainer.RightToolStripPanel.Controls.Contains(toolStrip))
                {
                    return 3;
                }
            }
            return 0;
        }

        /// <summary>
        /// Writes one "X,Y,flag,panel" entry per toolbar slot. A floating toolbar stores its form's
        /// location with flag 1. A docked toolbar stores the strip's location inside its panel with
        /// flag 0. For example, a strip docked at (3, 25) in the top panel is stored as "3,25,0,0",
        /// which ParseToolbarLocation reads back as docked, point (3, 25), code 0.
        /// </summary>
        public void StoreToolbarLocation()
        {
            StringCollection toolBarLocation = ItiRegistry.AutoValue.ToolBarLocation;
            // bSeperated decides floating, not Visible. A floating toolbar hidden by its setting
            // was loaded with bSeperated true, so it is still saved as floating.
            if (floatStandardForm.bSeperated)
            {
                toolBarLocation[0] = $"{floatStandardForm.Location.X},{floatStandardForm.Location.Y},{1},{GetToolStripLocation(floatStandardForm, toolStripStandard)}";
            }
            else
            {
                toolBarLocation[0] = $"{toolStripStandard.Location.X},{toolStripStandard.Location.Y},{0},{GetToolStripLocation(floatStandardForm, toolStripStandard)}";
            }
            if (floatEditForm.bSeperated)
            {
                toolBarLocation[1] = $"{floatEditForm.Location.X},{floatEditForm.Location.Y},{1},{GetToolStripLocation(floatEditForm, toolStripEdit)}";
            }
            else
            {
                toolBarLocation[1] = $"{toolStripEdit.Location.X},{toolStripEdit.Location.Y},{0},{GetToolStripLocation(floatEditForm, toolStripEdit)}";
            }
            if (floatCreateObjectsForm.bSeperated)
            {
                toolBarLocation[2] = $"{floatCreateObjectsForm.Location.X},{floatCreateObjectsForm.Location.Y},{1},{GetToolStripLocation(floatCreateObjectsForm, toolStripCreateObjects)}";
            }
            else
            {
                toolBarLocation[2] = $"{toolStripCreateObjects.Location.X},{toolStripCreateObjects.Location.Y},{0},{GetToolStripLocation(floatCreateObjectsForm, toolStripCreateObjects)}";
            }
            if (floatArrangeObjectForm.bSeperated)
            {
                toolBarLocation[3] = $"{floatArrangeObjectForm.Location.X},{floatArrangeObjectForm.Location.Y},{1},{GetToolStripLocation(floatArrangeObjectForm, toolStripArrangeObject)}";
            }
            else
            {
                toolBarLocation[3] = $"{toolStripArrangeObject.Location.X},{toolStripArrangeObject.Location.Y},{0},{GetToolStripLocation(floatArrangeObjectForm, toolStripArrangeObject)}";
            }
            if (float_tool_reate_shape.bSeperated)
            {
                toolBarLocation[4] = $"{float_tool_reate_shape.Location.X},{float_tool_reate_shape.Location.Y},{1},{GetToolStripLocation(float_tool_reate_shape, toolStripCreateShape)}";
            }
            else
            {
                toolBarLocation[4] = $"{toolStripCreateShape.Location.X},{toolStripCreateShape.Location.Y},{0},{GetToolStripLocation(float_tool_reate_shape, toolStripCreateShape)}";
            }
            if (floatControlObjectForm.bSeperated)
            {
                toolBarLocation[5] = $"{floatControlObjectForm.Location.X},{floatControlObjectForm.Location.Y},{1},{GetToolStripLocation(floatControlObjectForm, toolStripControlObject)}";
            }
            else
            {
                toolBarLocation[5] = $"{toolStripControlObject.Location.X},{toolStripControlObject.Location.Y},{0},{GetToolStripLocation(floatControlObjectForm, toolStripControlObject)}";
            }
            // The collection is edited in place and then assigned back through the AutoValue
            // property setter.
            ItiRegistry.AutoValue.ToolBarLocation = toolBarLocation;
        }

        /// <summary>
        /// Passes each floating form with its strip to FormMouseUp. Forms that are null or not
        /// floating are skipped.
        /// </summary>
        public void ResetFloatingToolStrip()
        {
            if (floatArrangeObjectForm != null && floatArrangeObjectForm.bSeperated)
            {
                FormMouseUp(floatArrangeObjectForm, toolStripArrangeObject);
            }
            if (floatControlObjectForm != null && floatControlObjectForm.bSeperated)
            {
                FormMouseUp(floatControlObjectForm, toolStripControlObject);
            }
            if (floatCreateObjectsForm != null && floatCreateObjectsForm.bSeperated)
            {
                FormMouseUp(floatCreateObjectsForm, toolStripCreateObjects);
            }
            if (floatStandardForm != null && floatStandardForm.bSeperated)
            {
                FormMouseUp(floatStandardForm, toolStripStandard);
            }
            if (floatEditForm != null && floatEditForm.bSeperated)
            {
                FormMouseUp(floatEditForm, toolStripEdit);
            }
            if (float_tool_reate_shape != null && float_tool_reate_shape.bSeperated)
            {
                FormMouseUp(float_tool_reate_shape, toolStripCreateShape);
            }
        }

        /// <summary>
        /// Only the Standard toolbar is checked. If its visible floating form's location lies
        /// inside an edge panel's client rectangle, the strip moves into that panel. If the strip
        /// is then no longer inside the form, the form is undocked.
        /// </summary>
        public void AfterResize()
        {
            Rectangle clientRectangle2 = toolStripContainer.TopToolStripPanel.ClientRectangle;
            Rectangle clientRectangle3 = toolStripContainer.LeftToolStripPanel.ClientRectangle;
            Rectangle clientRectangle4 = toolStripContainer.RightToolStripPanel.ClientRectangle;
            Rectangle clientRectangle5 = toolStripContainer.BottomToolStripPanel.ClientRectangle;
            // Each check is a separate if. If the location falls in more than one rectangle, every
            // match adds the strip, and the last Add decides the parent, with bottom checked last.
            if (floatStandardForm.Visible)
            {
                if (clientRectangle2.Contains(floatStandardForm.Location))
                {
                    toolStripContainer.TopToolStripPanel.Controls.Add(toolStripStandard);
                }
                if (clientRectangle3.Contains(floatStandardForm.Location))
                {
                    toolStripContainer.LeftToolStripPanel.Controls.Add(toolStripStandard);
                }
                if (clientRectangle4.Contains(floatStandardForm.Location))
                {
                    toolStripContainer.RightToolStripPanel.Controls.Add(toolStripStandard);
                }
                if (clientRectangle5.Contains(floatStandardForm.Location))
                {
                    toolStripContainer.BottomToolStripPanel.Controls.Add(toolStripStandard);
                }
                // Control.Contains is true only while the strip is still a child of the form. Any
                // Add above reparents the strip and makes this false.
                if (!floatStandardForm.Contains(toolStripStandard))
                {
                    floatStandardForm.UnDock();
                }
            }
        }

        /// <summary>
        /// Parses "X,Y[,flag[,panel]]" into a TBarLocation and appends it. A missing flag or panel
        /// code reads as 0, which means docked and code 0. For example, "10,40,1,2" gives commas at
        /// 2, 5 and 7, so X=10, Y=40, flag 1 (floating) and panel code 2. Text with no comma makes
        /// Substring throw, and non-numeric fields make Convert.ToInt32 throw.
        /// </summary>
        private void ParseToolbarLocation(string strPos, List<TBarLocation> tBarLocation, int nIndex)
        {
            TBarLocation item = default(TBarLocation);
            int firstComma = -1;
            firstComma = strPos.IndexOf(",");
            int secondComma = strPos.IndexOf(",", firstComma + 1);
            int thirdComma = -1;
            // With no second comma, secondComma is moved to the end of the string, so Y takes all text
            // after the first comma and the flag and panel fields are both absent.
            if (secondComma < 0)
            {
                secondComma = strPos.Length;
            }
            else
            {
                thirdComma = strPos.IndexOf(",", secondComma + 1);
            }
            // With no third comma, the flag runs to the end of the string and the panel code is
            // absent.
            if (thirdComma < 0)
            {
                thirdComma = strPos.Length;
            }
            int x = Convert.ToInt32(strPos.Substring(0, firstComma));
            int y = Convert.ToInt32(strPos.Substring(firstComma + 1, secondComma - (firstComma + 1)));
            int flag;
            // secondComma equal to Length is the marker that no flag field exists.
            if (secondComma != strPos.Length)
            {
                flag = Convert.ToInt32(strPos.Substring(secondComma + 1, thirdComma - (secondComma + 1)));
            }
            else
            {
                flag = 0;
            }
            int panel;
            if (thirdComma != strPos.Length)
            {
                panel = Convert.ToInt32(strPos.Substring(thirdComma + 1, strPos.Length - (thirdComma + 1)));
            }
            else
            {
                panel = 0;
            }
            item.pt = new Point(0, 0);
            item.pt.X = x;
            item.pt.Y = y;
            item.nIndex = nIndex;
            // Any flag above zero means floating. StoreToolbarLocation writes only 0 or 1.
            item.bSeperated = flag > 0;
            item.alignLocation = (ToolStripLocation)panel;
            tBarLocation.Add(item);
        }

        /// <summary>
        /// Records the ruler marker point and requests a repaint of both rulers.
        /// </summary>
        internal void DrawRulerCaret(Point point)
        {
            // The new point is stored before invalidating, so any painting triggered afterwards
            // sees it.
            s_ptLastRulerCaret = point;
            panelHRuler.Invalidate();
            panelVRuler.Invalidate();
            // Invalidate only queues repaints. Update makes tableLayoutPane paint its invalid area
            // right away instead of waiting for the message loop.
            tableLayoutPane.Update();
        }
    }
}
