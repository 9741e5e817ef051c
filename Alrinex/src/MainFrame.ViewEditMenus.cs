/*
 * Handles the main window's View and Edit menu commands. The View handlers show or hide the
 * toolbars, status bar, property panel, ruler, guides and grid, and set the snap options. They
 * store each setting either as a flag on ItiRegistry.AutoValue or as a field of the current
 * _itidocument, then repaint _picturebox and call UpdateToolStrip. Toolbar changes end with
 * StoreToolbarLocation followed by LoadToolbarLocation. The Edit handlers copy, paste and delete
 * the text of selected ItiRect objects, open the find and replace dialogs, run undo and redo, and
 * put selections on ItiClipboard. Most Edit handlers refuse to act while ItiPrpRect.m_bInputSettle
 * is false, and they pass a selected ItiRectSet to RectSetDlgFunction instead of handling it
 * themselves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using Alrinex.MainClasses;
using Alrinex.Objects;
using Alrinex.Properties;
using Alrinex.PropSheet;
using Alrinex.PropSheet.Background;
using Alrinex.PropSheet.Commons;
namespace Alrinex
{
    internal partial class MainFrame : Form, IMessageFilter
    {
        /// <summary>
        /// The four toolbar handlers share one pattern. When the menu item ends up unchecked, the
        /// matching floating form is hidden. The checked state is then written to its registry flag
        /// before StoreToolbarLocation and LoadToolbarLocation run, in that order. A checked item
        /// does not make the floating form visible here.
        /// </summary>
        private void menuViewObjectToolbar_Click(object sender, EventArgs e)
        {
            // Only hiding is done directly; the Checked value read here is the state after the
            // click.
            if (!this.menuViewObjectToolbar.Checked)
            {
                this.floatCreateObjectsForm.Visible = false;
            }
            ItiRegistry.AutoValue.IsObjectTBar = this.menuViewObjectToolbar.Checked;
            this.StoreToolbarLocation();
            this.LoadToolbarLocation();
        }
        private void menuViewCreateShapeToolbar_Click(object sender, EventArgs e)
        {
            if (!this.menuViewCreateShapeToolbar.Checked)
            {
                this.float_tool_reate_shape.Visible = false;
            }
            ItiRegistry.AutoValue.IsCreateShapeTBar = this.menuViewCreateShapeToolbar.Checked;
            this.StoreToolbarLocation();
            this.LoadToolbarLocation();
        }
        private void menuViewArrangeToolbar_Click(object sender, EventArgs e)
        {
            if (!this.menuViewArrangeToolbar.Checked)
            {
                this.floatArrangeObjectForm.Visible = false;
            }
            ItiRegistry.AutoValue.IsArrangeTBar = this.menuViewArrangeToolbar.Checked;
            this.StoreToolbarLocation();
            this.LoadToolbarLocation();
        }
        private void menuViewControlToolbar_Click(object sender, EventArgs e)
        {
            if (!this.menuViewControlToolbar.Checked)
            {
                this.floatControlObjectForm.Visible = false;
            }
            ItiRegistry.AutoValue.IsControlTBar = this.menuViewControlToolbar.Checked;
            this.StoreToolbarLocation();
            this.LoadToolbarLocation();
        }
        /// <summary>
        /// The registry flag is set from the menu first and then drives the status bar's
        /// visibility, so the two always agree after this handler.
        /// </summary>
        private void menuViewStatusBar_Click(object sender, EventArgs e)
        {
            ItiRegistry.AutoValue.IsStatusBar = this.menuViewStatusBar.Checked;
            this.itiStatusBar.Visible = ItiRegistry.AutoValue.IsStatusBar;
        }
        /// <summary>
        /// Restores the default layout: big icons, toolbars in their default places, status bar
        /// shown, view panel 1 shown and panel 2 collapsed, property side shown. The property
        /// window and object list dialog are re-shown when they apply.
        /// </summary>
        private void menuViewResetToolbar_Click(object sender, EventArgs e)
        {
            // The menu check is forced on first, so SwitchToolBarIcon always receives true here.
            this.menuViewSwitchToolbarIcon.Checked = true;
            SwitchToolBarIcon(this.menuViewSwitchToolbarIcon.Checked);
            // When the spread control is no longer hosted in a SplitterPanel, its parent is cast
            // to a Form and closed.
            if (this.fpSpread.Parent as SplitterPanel == null)
            {
                ((Form)this.fpSpread.Parent).Close();
            }
            // ToolBarReset rebuilds the tool strip panels and sets all toolbar registry flags to
            // true.
            this.ToolBarReset();
            this.menuViewStatusBar.Checked = true;
            itiStatusBar.Visible = true;
            ItiRegistry.AutoValue.IsStatusBar = true;
            splitContainerView.Panel1Collapsed = false;
            splitContainerView.Panel2Collapsed = true;
            this.splitContainerAll.Panel1Collapsed = false;
            // The property window is only re-shown, through ShowPropertyWnd(false), when it is
            // already visible.
            if (form_property.Visible)
            {
                this.ShowPropertyWnd(false);
            }
            // The object list dialog is only reopened when a document with a background image is
            // loaded. Its registry counter is set to 1 before ShowObjectListDialog is called.
            if (_itidocument != null && _itidocument.BackgroundImage != null)
            {
                ItiRegistry.AutoValue.ObjectListDialogShowed = 1;
                ShowObjectListDialog(false);
            }
            this.UpdateToolStrip();
        }
        /// <summary>
        /// Toggles the collapsed state of splitContainerAll's first panel.
        /// </summary>
        private void menuViewObjectProperty_Click(object sender, EventArgs e)
        {
            this.splitContainerAll.Panel1Collapsed = !this.splitContainerAll.Panel1Collapsed;
            // The ghost vertical scroll bar of the object view is refreshed only when the panel
            // has just been expanded and m_prpObjList holds at least one control.
            if (!this.splitContainerAll.Panel1Collapsed && this.m_prpObjList.Controls.Count > 0)
            {
                this.form_view_objects.RefreshGhostVScrollBar();
            }
            this.UpdateToolStrip();
        }
        private void menuViewSwitchToolbarIcon_Click(object sender, EventArgs e)
        {
            this.SwitchToolBarIcon(this.menuViewSwitchToolbarIcon.Checked);
        }
        /// <summary>
        /// Does nothing when no object viewer exists. Otherwise it flips the document's ruler flag,
        /// shows or hides the ruler to match, and calls ResizeBackScreen with the same sender and
        /// args.
        /// </summary>
        private void menuViewRuler_Click(object sender, EventArgs e)
        {
            if (this._itiobject_viewer == null)
            {
                return;
            }
            this._itidocument.m_bIsRulerOn = !this._itidocument.m_bIsRulerOn;
            this.ShowRuler(this._itidocument.m_bIsRulerOn);
            this.ResizeBackScreen(sender, e);
        }
        /// <summary>
        /// Flips the guide lock, mirrors it onto the menu check, and clears both selected-guide
        /// lists so no guide stays selected across the change. The repaint then removes any
        /// selection marks.
        /// </summary>
        private void menuViewLockGuide_Click(object sender, EventArgs e)
        {
            this._itidocument.m_bLockGuid = !this._itidocument.m_bLockGuid;
            this.menuViewLockGuide.Checked = this._itidocument.m_bLockGuid;
            this._itiobject_viewer.m_listSelectedHGuide.Clear();
            this._itiobject_viewer.m_listSelectedVGuide.Clear();
            this._picturebox.Invalidate();
        }
        /// <summary>
        /// Unlike the grid handler, this one takes the guide flag from the menu's Checked state
        /// rather than flipping the document field.
        /// </summary>
        private void menuViewGuide_Click(object sender, EventArgs e)
        {
            this._itidocument.m_bIsGuideOn = this.menuViewGuide.Checked;
            this._picturebox.Invalidate();
            this.UpdateToolStrip();
        }
        /// <summary>
        /// Opens the CreateGuide dialog, set up with the document's unit, background size and
        /// background resolution. On OK it converts the entered value and appends it as a new
        /// guide.
        /// </summary>
        private void menuViewNewGuide_Click(object sender, EventArgs e)
        {
            CreateGuide createGuide = new CreateGuide();
            try
            {
                // The unit enum is passed to the dialog as its integer value.
                createGuide.UNIT = (int)ItiApp.MainFrame.Document.m_enumUnit;
                createGuide.BackGroundSize = this.Document.BackgroundImage.Size;
                createGuide.BackgroundResolution = new PointF(this.Document.BackgroundImage.HorizontalResolution, this.Document.BackgroundImage.VerticalResolution);
                if (createGuide.ShowDialog(this) == DialogResult.OK)
                {
                    // Convert.ToSingle parses with the current culture. Text it cannot parse
                    // throws, is caught below and logged, and no guide is added.
                    float value = Convert.ToSingle(createGuide.textBoxValue.Text);
                    bool isvchecked = createGuide.radioButtonVertical.Checked;
                    // The same value is used for both coordinates, so either component can be
                    // stored, depending on the chosen orientation.
                    PointF point = ItiDocument.GetValueInPixel(new PointF(value, value));
                    if (!ItiDocument.DisplaySystemPixelUnit)
                    {
                        // When the display is not in system pixel units, the pixel point is
                        // rounded to an int and converted back into unit space. Convert.ToInt32
                        // rounds halves to even, so 12.5 becomes 12 and 13.5 becomes 14.
                        point = ItiObjectView.ConvertToUnitPoint(new Point(Convert.ToInt32(point.X), Convert.ToInt32(point.Y)));
                    }
                    else
                    {
                        point = new PointF(point.X, point.Y);
                    }
                    // A vertical guide stores the Y component in m_listVGuide; otherwise the X
                    // component goes to m_listHGuide.
                    if (isvchecked)
                    {
                        this._itidocument.m_listVGuide.Add(point.Y);
                    }
                    else
                    {
                        this._itidocument.m_listHGuide.Add(point.X);
                    }
                    // Adding a guide switches guide display on, so the new guide is visible
                    // straight away.
                    this._itidocument.m_bIsGuideOn = true;
                    this.UpdateToolStrip();
                    this._picturebox.Invalidate();
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the block is only logged; the user sees no message.
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
        }
        /// <summary>
        /// Removes every guide in both directions, along with their selections. Snap-to-guide is
        /// switched off because no guides remain to snap to.
        /// </summary>
        private void menuViewDeleteAllGuide_Click(object sender, EventArgs e)
        {
            this._itiobject_viewer.m_listSelectedHGuide.Clear();
            this._itiobject_viewer.m_listSelectedVGuide.Clear();
            this._itidocument.m_listVGuide.Clear();
            this._itidocument.m_listHGuide.Clear();
            this._itidocument.m_bIsSnapeToGuide = false;
            this.UpdateToolStrip();
            this._picturebox.Invalidate();
        }
        private void menuViewGuideSnap_Click(object sender, EventArgs e)
        {
            // The snap flag comes from the menu's Checked state; UpdateToolStrip then refreshes
            // the tool strip from the document.
            this._itidocument.m_bIsSnapeToGuide = this.menuViewGuideSnap.Checked;
            this.UpdateToolStrip();
        }
        private void menuViewGrideSnap_Click(object sender, EventArgs e)
        {
            this._itidocument.m_bIsSnapeToGrid = this.menuViewGrideSnap.Checked;
            this.UpdateToolStrip();
        }
        /// <summary>
        /// Each of the four direction handlers writes one ItiGridSnapDirection value to the
        /// document and refreshes the tool strip; they differ only in the value.
        /// </summary>
        private void menuViewGrideSnapDirectionLeftTop_Click(object sender, EventArgs e)
        {
            this._itidocument.m_itiGridSnapDirect = ItiGridSnapDirection.LeftTop;
            this.UpdateToolStrip();
        }
        private void menuViewGrideSnapDirectionRightTop_Click(object sender, EventArgs e)
        {
            this._itidocument.m_itiGridSnapDirect = ItiGridSnapDirection.RightTop;
            this.UpdateToolStrip();
        }
        private void menuViewGrideSnapDirectionLeftBottom_Click(object sender, EventArgs e)
        {
            this._itidocument.m_itiGridSnapDirect = ItiGridSnapDirection.LeftBottom;
            this.UpdateToolStrip();
        }
        private void menuViewGrideSnapDirectionRightBottom_Click(object sender, EventArgs e)
        {
            this._itidocument.m_itiGridSnapDirect = ItiGridSnapDirection.RightBottom;
            this.UpdateToolStrip();
        }
        /// <summary>
        /// The grid flag is flipped on the document itself, so repeated clicks alternate it no
        /// matter what the menu shows.
        /// </summary>
        private void menuViewGrid_Click(object sender, EventArgs e)
        {
            this._itidocument.m_bIsGridOn = !this._itidocument.m_bIsGridOn;
            this._picturebox.Invalidate();
            this.UpdateToolStrip();
        }
        /// <summary>
        /// Re-initializes every floating tool form, then rebuilds the top tool strip panel from
        /// scratch. The other three panels are left empty.
        /// </summary>
        private void ToolBarReset()
        {
            this.float_tool_reate_shape.Initialize();
            this.floatEditForm.Initialize();
            this.floatArrangeObjectForm.Initialize();
            this.floatControlObjectForm.Initialize();
            this.floatCreateObjectsForm.Initialize();
            this.floatStandardForm.Initialize();
            // Layout is suspended while the four panels are emptied and refilled, and resumed once
            // every toolbar is placed.
            this.toolStripContainer.SuspendLayout();
            this.toolStripContainer.TopToolStripPanel.Controls.Clear();
            this.toolStripContainer.LeftToolStripPanel.Controls.Clear();
            this.toolStripContainer.BottomToolStripPanel.Controls.Clear();
            this.toolStripContainer.RightToolStripPanel.Controls.Clear();
            // The menu bar goes at (0,0). The first toolbar row starts at Y=24, below the menu
            // bar.
            this.itiMenuBar.Location = new Point(0, 0);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.itiMenuBar);
            this.toolStripStandard.Location = new Point(0, 24);
            this.toolStripStandard.Visible = true;
            this.toolStripStandard.GripStyle = ToolStripGripStyle.Visible;
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStripStandard);
            // Toolbars in a row are placed end to end, each at the previous one's X plus its
            // width. For example, if Standard is 200 wide at X=0, Edit goes at X=200; if Edit is
            // 150 wide, Arrange goes at X=350.
            this.toolStripEdit.Location = new Point(this.toolStripStandard.Location.X + this.toolStripStandard.Width, 24);
            this.toolStripEdit.Visible = true;
            this.toolStripEdit.GripStyle = ToolStripGripStyle.Visible;
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStripEdit);
            this.toolStripArrangeObject.Location = new Point(this.toolStripEdit.Location.X + this.toolStripEdit.Width, this.toolStripEdit.Location.Y);
            this.toolStripArrangeObject.Visible = true;
            this.toolStripArrangeObject.GripStyle = ToolStripGripStyle.Visible;
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStripArrangeObject);
            // The second row starts at X=0, directly below Standard, at Y = Standard.Y +
            // Standard.Height. Create Objects, Create Shape and Control Object follow left to
            // right.
            this.toolStripCreateObjects.Location = new Point(0, this.toolStripStandard.Height + this.toolStripStandard.Location.Y);
            this.toolStripCreateObjects.Visible = true;
            this.toolStripCreateObjects.GripStyle = ToolStripGripStyle.Visible;
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStripCreateObjects);
            this.toolStripCreateShape.Location = new Point(this.toolStripCreateObjects.Location.X + this.toolStripCreateObjects.Width, this.toolStripCreateObjects.Location.Y);
            this.toolStripCreateShape.Visible = true;
            this.toolStripCreateShape.GripStyle = ToolStripGripStyle.Visible;
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStripCreateShape);
            this.toolStripControlObject.Location = new Point(this.toolStripCreateShape.Location.X + this.toolStripCreateShape.Width, this.toolStripCreateShape.Location.Y);
            this.toolStripControlObject.Visible = true;
            this.toolStripControlObject.GripStyle = ToolStripGripStyle.Visible;
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStripControlObject);
            this.toolStripContainer.ResumeLayout();
            // All nine toolbar flags are set to true, including the font, table data and back
            // image flags, whose toolbars this method does not lay out.
            ItiRegistry.AutoValue.IsMainTBar = true;
            ItiRegistry.AutoValue.IsFontTBar = true;
            ItiRegistry.AutoValue.IsObjectTBar = true;
            ItiRegistry.AutoValue.IsArrangeTBar = true;
            ItiRegistry.AutoValue.IsControlTBar = true;
            ItiRegistry.AutoValue.IsTableDataTBar = true;
            ItiRegistry.AutoValue.IsEditTBar = true;
            ItiRegistry.AutoValue.IsBackImageTBar = true;
            ItiRegistry.AutoValue.IsCreateShapeTBar = true;
        }
        /// <summary>
        /// Rescales the Y position of each of the six toolbars from one row height to the other,
        /// stores the new icon size, and stores then reloads the toolbar locations.
        /// </summary>
        private void SwitchToolBarIcon(bool bIsStatus)
        {
            // The scale factors are chosen from the stored IsToolbarBig value before it is
            // overwritten with bIsStatus. When the stored value is true, positions are divided by
            // 31 and multiplied by 25; otherwise they are divided by 25 and multiplied by 31.
            int sbigIcon = 31;
            int ssmallIcon = 25;
            if (!ItiRegistry.AutoValue.IsToolbarBig)
            {
                sbigIcon = 25;
                ssmallIcon = 31;
            }
            ItiRegistry.AutoValue.IsToolbarBig = bIsStatus;
            var listToolBarLocation = ItiRegistry.AutoValue.ToolBarLocation;

            this.toolStripContainer.SuspendLayout();
            this.toolStripContainer.TopToolStripPanel.Controls.Clear();
            // The 24-pixel menu bar offset is removed before the integer division and added back
            // afterwards, so each toolbar keeps its row number. For example, Y=55 gives
            // (55-24)/31*25+24 = 1*25+24 = 49, and in the other direction Y=49 gives
            // (49-24)/25*31+24 = 55.
            this.toolStripStandard.Location = new Point(this.toolStripStandard.Location.X, (this.toolStripStandard.Location.Y - 24) / sbigIcon * ssmallIcon + 24);
            this.toolStripEdit.Location = new Point(this.toolStripEdit.Location.X, (this.toolStripEdit.Location.Y - 24) / sbigIcon * ssmallIcon + 24);
            this.toolStripArrangeObject.Location = new Point(this.toolStripArrangeObject.Location.X, (this.toolStripArrangeObject.Location.Y - 24) / sbigIcon * ssmallIcon + 24);
            this.toolStripCreateObjects.Location = new Point(this.toolStripCreateObjects.Location.X, (this.toolStripCreateObjects.Location.Y - 24) / sbigIcon * ssmallIcon + 24);
            this.toolStripCreateShape.Location = new Point(this.toolStripCreateShape.Location.X, (this.toolStripCreateShape.Location.Y - 24) / sbigIcon * ssmallIcon + 24); 
            this.toolStripControlObject.Location = new Point(this.toolStripControlObject.Location.X, (this.toolStripControlObject.Location.Y - 24) / sbigIcon * ssmallIcon + 24);

            this.toolStripContainer.ResumeLayout();
            this.StoreToolbarLocation();
            this.LoadToolbarLocation();
        }
        /// <summary>
        /// Acts only when exactly one object is selected and it is an ItiRect.
        /// </summary>
        private void menuEditCopyText_Click(object sender, EventArgs e)
        {
            if (this._itiobject_viewer.ObjectCount != 1)
            {
                return;
            }
            if (!(this._itiobject_viewer.SelctedObject is ItiRect))
            {
                return;
            }
            string text = ((ItiRect)this._itiobject_viewer.SelctedObject).Text;
            // Bare line feeds are replaced with Environment.NewLine, so "A\nB" is copied as
            // "A\r\nB" on Windows.
            text = text.Replace("\n", Environment.NewLine);
            // An empty text leaves the clipboard untouched.
            if (text.Length < 1)
            {
                return;
            }
            ItiClipboard.SetData(text);
        }
        /// <summary>
        /// Pastes the system clipboard's text into every selected ItiRect and writes each result
        /// back into the document's table sheet.
        /// </summary>
        private void menuEditPasteText_Click(object sender, EventArgs e)
        {
            if (!this._itiobject_viewer.IsSelectedObject)
            {
                return;
            }
            if (!ItiPrpRect.m_bInputSettle)
            {
                MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
                return;
            }
            ItiRectSet set;
            // A selected ItiRectSet is not pasted into; RectSetDlgFunction receives the sender
            // instead.
            if (((this._itiobject_viewer.IsSelectedObject && (this._itiobject_viewer.SelctedObject is ItiRectSet))))
            {
                set = (ItiRectSet)this._itiobject_viewer.SelctedObject;
                this._itiobject_viewer.RectSetDlgFunction(sender, set);
            }
            else
            {
                // A missing clipboard object is replaced with an empty DataObject, so the text
                // checks below simply fail and nothing happens.
                DataObject dataObject = (DataObject)Clipboard.GetDataObject() ?? new DataObject();
                if (dataObject.ContainsText(TextDataFormat.UnicodeText) || dataObject.ContainsText(TextDataFormat.Text))
                {
                    // The undo snapshot of the object list is taken before any rect is changed, so
                    // one undo reverts the whole paste.
                    ItiUndoRedoAction.Add(this._itidocument.m_listObjects);
                    string textFormat = dataObject.GetText();
                    Region region = new Region();
                    // Objects in the selection that are not ItiRect are skipped.
                    foreach (ItiDrawObject obj in this._itiobject_viewer.SelctedObjectAll)
                    {
                        if (!(obj is ItiRect))
                        {
                            continue;
                        }
                        ItiRect rect = obj as ItiRect;
                        rect.TextFormat = textFormat;
                        // The clip region of every changed rect is added to one Region, which is
                        // used to invalidate the workspace and then disposed.
                        region.Union(rect.ClipRegion());
                        try
                        {
                            // The rect's resulting Text is written to the table cell at its row
                            // and field index. A failure is caught, so the remaining rects are
                            // still processed.
                            ItiApp.MainFrame.Document.m_itiTable.m_sheet.SetValue(rect.TableRowIndex, rect.TableFieldIndex, (object)rect.Text);
                        }
                        catch (Exception ex)
                        {
                            rect.TableFieldIndex = rect.TableFieldIndex;
                            string message = ex.Message;
                        }
                    }
                    ItiApp.MainFrame.Workspace.Invalidate(region);
                    region.Dispose();
                    this._itidocument.IsModified = true;
                }
                dataObject = null;
            }
        }
        /// <summary>
        /// Clears the text of every selected ItiRect while keeping its formatting. The new format
        /// string is built from empty text plus the rect's first font size, style, name and color.
        /// </summary>
        private void menuEditDeleteText_Click(object sender, EventArgs e)
        {
            if (this._itiobject_viewer.ObjectCount < 1)
            {
                return;
            }
            if (!ItiPrpRect.m_bInputSettle)
            {
                MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
                return;
            }
            // A selected ItiRectSet goes to RectSetDlgFunction instead of being cleared.
            if (((this._itiobject_viewer.ObjectCount > 0) && (this._itiobject_viewer.SelctedObject is ItiRectSet)))
            {
                ItiRectSet set = (ItiRectSet)this._itiobject_viewer.SelctedObject;
                this._itiobject_viewer.RectSetDlgFunction(sender, set);
            }
            else
            {
                // The undo snapshot is taken before any rect is cleared, so one undo restores all
                // of them.
                ItiUndoRedoAction.Add(this._itidocument.m_listObjects);
                Region region = new Region();
                foreach (ItiDrawObject obj in this._itiobject_viewer.SelctedObjectAll)
                {
                    if (!(obj is ItiRect))
                    {
                        continue;
                    }
                    ItiRect rect = obj as ItiRect;
                    rect.TextFormat = rect.MakingFormatText("", rect.GetFirstFontSize(), rect.GetFirstFontStyle(), rect.GetFirstFontName(), rect.GetFirstFontColor());
                    region.Union(rect.ClipRegion());
                }
                ItiApp.MainFrame.Workspace.Invalidate(region);
                region.Dispose();
                this._itidocument.IsModified = true;
                this.UpdateToolStrip();
            }
        }
        /// <summary>
        /// Opens the find dialog, unless CanDoOperation rejects the sender. Only one of the find
        /// and replace dialogs is open at a time: if the replace dialog is showing, it is brought
        /// forward instead.
        /// </summary>
        private void menuEditFindText_Click(object sender, EventArgs e)
        {
            if (!this.CanDoOperation(sender))
            {
                return;
            }
            // A visible find dialog is reused and activated. A new one is created only when none
            // exists or the old one is hidden.
            if (finddlg == null || !finddlg.Visible)
            {
                if (replacedlg != null && replacedlg.Visible)
                {
                    replacedlg.Activate();
                    return;
                }
                finddlg = new FindString();
                finddlg.Show(this);
                finddlg.Activate();
            }
            else
            {
                finddlg.Activate();
            }
        }
        /// <summary>
        /// Opens or reactivates the replace dialog. A visible find dialog takes priority and is
        /// activated instead.
        /// </summary>
        private void menuEditReplaceText_Click(object sender, EventArgs e)
        {
            if (!this.CanDoOperation(sender))
            {
                return;
            }
            // The document is marked modified as soon as the command is allowed, even when the
            // dialog is only reactivated.
            this._itidocument.IsModified = true;
            if (replacedlg == null || !replacedlg.Visible)
            {
                if (finddlg != null && finddlg.Visible)
                {
                    finddlg.Activate();
                    return;
                }
                replacedlg = new ReplaceString();
                // The undo snapshot is taken when a new replace dialog opens, before any
                // replacement is made.
                ItiUndoRedoAction.Add(this._itidocument.m_listObjects);
                replacedlg.Show(this);
                replacedlg.Activate();
            }
            else
            {
                replacedlg.Activate();
            }
        }
        /// <summary>
        /// Runs undo unless input is unsettled or a rect set is selected. Before undoing, it hides
        /// the inline input box and returns any forced-edit label table to NORMAL.
        /// </summary>
        private void menuEditUndo_Click(object sender, EventArgs e)
        {
            if (!ItiPrpRect.m_bInputSettle)
            {
                MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
                return;
            }
            if (((this._itiobject_viewer.ObjectCount > 0) && (this._itiobject_viewer.SelctedObject is ItiRectSet)))
            {
                ItiRectSet set = (ItiRectSet)this._itiobject_viewer.SelctedObject;
                this._itiobject_viewer.RectSetDlgFunction(sender, set);
            }
            else
            {
                if (this.m_itiInBox.Visible)
                {
                    this.m_itiInBox.Enabled = false;
                    this.m_itiInBox.Visible = false;
                }
                if (this.ForcedEdit_LabelTable != null)
                {
                    this.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                }
                // On a successful undo, the forced-edit table reference is dropped. Every group
                // then gets its outline flag set, and every ItiRectSet in the object list is added
                // to the selection and marked selected.
                if (this._itiobject_viewer.Undo())
                {
                    if (this.ForcedEdit_LabelTable != null)
                    {
                        this.ForcedEdit_LabelTable = null;
                    }
                    foreach (ItiDrawObject obj in this._itidocument.m_listObjects)
                    {
                        if (obj is ItiGroup)
                        {
                            ((ItiGroup)obj).m_bDrawOutLine = true;
                        }
                        else if (obj is ItiRectSet)
                        {
                            this._itiobject_viewer.SelctedObjectAll.Add(obj);
                            obj.SetSelection = true;
                        }
                    }
                    this._picturebox.Invalidate();
                }
                // The property panel is cleared and the tool strip refreshed whether or not the
                // undo succeeded.
                this.ClearProperty();
                this.UpdateToolStrip();
            }
        }
        /// <summary>
        /// Mirrors the undo handler, except that ForcedEdit_LabelTable is kept after a successful
        /// redo.
        /// </summary>
        private void menuEditRedo_Click(object sender, EventArgs e)
        {
            if (!ItiPrpRect.m_bInputSettle)
            {
                MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
                return;
            }
            if (((this._itiobject_viewer.ObjectCount > 0) && (this._itiobject_viewer.SelctedObject is ItiRectSet)))
            {
                ItiRectSet set = (ItiRectSet)this._itiobject_viewer.SelctedObject;
                this._itiobject_viewer.RectSetDlgFunction(sender, set);
            }
            else
            {
                if (this.m_itiInBox.Visible)
                {
                    this.m_itiInBox.Enabled = false;
                    this.m_itiInBox.Visible = false;
                }
                if (this.ForcedEdit_LabelTable != null)
                {
                    this.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                }
                // After a redo, groups get their outline flag set and rect sets are reselected,
                // the same as after an undo.
                if (this._itiobject_viewer.Redo())
                {
                    foreach (ItiDrawObject obj in this._itidocument.m_listObjects)
                    {
                        if (obj is ItiGroup)
                        {
                            ((ItiGroup)obj).m_bDrawOutLine = true;
                        }
                        else if (obj is ItiRectSet)
                        {
                            this._itiobject_viewer.SelctedObjectAll.Add(obj);
                            obj.SetSelection = true;
                        }
                    }
                    this._picturebox.Invalidate();
                }
                this.ClearProperty();
                this.UpdateToolStrip();
            }
        }
        /// <summary>
        /// Copies the selection to ItiClipboard and then deletes it through menuEditDelete_Click.
        /// Table links and label tables are deselected and left out of the clipboard copy.
        /// </summary>
        private void menuEditCut_Click(object sender, EventArgs e)
        {
            if (!ItiPrpRect.m_bInputSettle)
            {
                MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
                return;
            }
            if (((this._itiobject_viewer.ObjectCount > 0) && (this._itiobject_viewer.SelctedObject is ItiRectSet)))
            {
                ItiRectSet set = (ItiRectSet)this._itiobject_viewer.SelctedObject;
                this._itiobject_viewer.RectSetDlgFunction(sender, set);
            }
            else
            {
                // The inline input box is hidden and focus goes back to the picture box before the
                // selection is read.
                if (this.m_itiInBox.Visible)
                {
                    this.m_itiInBox.Visible = false;
                    this.m_itiInBox.Enabled = false;
                    this._picturebox.Focus();
                }
                if (this._itiobject_viewer.ObjectCount >= 1)
                {
                    List<ItiDrawObject> objs = new List<ItiDrawObject>();
                    ItiTableLink link = null;
                    ItiLabelTable table = null;
                    foreach (ItiDrawObject obj in this._itiobject_viewer.SelctedObjectAll)
                    {
                        // A group member is replaced by its parent group, added only once. For
                        // example, two members of group G plus a rect R give [G, R].
                        if (obj.m_bIsGroupMember && (obj.m_itiGroupParent != null))
                        {
                            if (objs.IndexOf(obj.m_itiGroupParent) < 0)
                            {
                                objs.Add(obj.m_itiGroupParent);
                            }
                        }
                        else if (obj is ItiTableLink)
                        {
                            obj.SetSelection = false;
                            link = (ItiTableLink)obj;
                        }
                        else if (obj is ItiLabelTable)
                        {
                            obj.SetSelection = false;
                            table = (ItiLabelTable)obj;
                        }
                        else
                        {
                            objs.Add(obj);
                        }
                    }
                    // Only the last table link and the last label table seen are taken out of
                    // SelctedObjectAll before the delete runs. Remove does nothing when either is
                    // still null.
                    this._itiobject_viewer.SelctedObjectAll.Remove(link);
                    this._itiobject_viewer.SelctedObjectAll.Remove(table);
                    ItiClipboard.SetData(objs);
                    objs.Clear();
                    objs = null;
                    this.menuEditDelete_Click(sender, e);
                }
            }
        }
        /// <summary>
        /// Same collection as cut, with group members replaced once by their parent. Table links
        /// and label tables are not excluded, nothing is deleted, and the tool strip is refreshed
        /// at the end.
        /// </summary>
        private void menuEditCopy_Click(object sender, EventArgs e)
        {
            if (!ItiPrpRect.m_bInputSettle)
            {
                MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
                return;
            }
            if (((this._itiobject_viewer.ObjectCount > 0) && (this._itiobject_viewer.SelctedObject is ItiRectSet)))
            {
                ItiRectSet set = (ItiRectSet)this._itiobject_viewer.SelctedObject;
                this._itiobject_viewer.RectSetDlgFunction(sender, set);
            }
            else
            {
                if (this.m_itiInBox.Visible)
                {
                    this.m_itiInBox.Visible = false;
                    this.m_itiInBox.Enabled = false;
                    this._picturebox.Focus();
                }
                if (this._itiobject_viewer.ObjectCount >= 1)
                {
                    List<ItiDrawObject> objs = new List<ItiDrawObject>();
                    foreach (ItiDrawObject obj in this._itiobject_viewer.SelctedObjectAll)
                    {
                        if (obj.m_bIsGroupMember && (obj.m_itiGroupParent != null))
                        {
                            if (objs.IndexOf(obj.m_itiGroupParent) < 0)
                            {
                                objs.Add(obj.m_itiGroupParent);
                            }
                        }
                        else
                        {
                            objs.Add(obj);
                        }
                    }
                    ItiClipboard.SetData(objs);
                    objs.Clear();
                    objs = null;
                    this.UpdateToolStrip();
                }
            }
        }
    }
}
