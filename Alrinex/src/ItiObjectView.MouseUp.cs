/*
 * Finishes whatever a left-button press and drag started on the drawing workspace. The cursor
 * position is first converted into unit points or logical pixels. The code then either completes a
 * formula-edit pick or branches on m_itiCreateOption. In select mode it does rubber-band
 * selection, commits or repositions copied objects, finishes resizes, and handles clicks that
 * select, deselect, toggle checks or open label-table cell editing. In the create modes it checks
 * the dragged rectangle and finishes the new object, usually recording an undo snapshot first.
 * State is shared through view fields that this handler reads and resets (m_ptLBtnDown, the
 * selected and copied object lists, the resize flags) and through MainFrame, which holds the
 * property panel, the text editor and the label table being edited.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Microsoft.Win32;

using Alrinex.Objects;
using Alrinex.Properties;
using Alrinex.MainClasses;
using Alrinex.PropSheet;

using FarPoint.Win.Spread;

namespace Alrinex
{
    partial class ItiObjectView : IDisposable 
    {

        #region internal event handlers
        /// <summary>
        /// Most paths fall through to the reset block at the end. The exits for zoom, double-click,
        /// formula pick, a negative press point and a refused cell edit return early, so the tool
        /// strip refresh and the flag resets below do not run on those paths.
        /// </summary>
        public void On_LButtonUp(Object sender, MouseEventArgs e)
        {
            // The drag flag is cleared before any early return, so every release ends a drag even
            // when the rest of the handler is skipped.
            m_bDragging = false;
            // With a zoom of zero or below the release is ignored before any coordinate conversion
            // or selection work.
            if(ItiApp.MainFrame.Document.m_fZoom <= 0.0f)
                return;

            // Exactly one release is swallowed after the double-click flag is set. Clearing the
            // flag here lets the next release be handled normally.
            if (bDoubleClickPeriod)
            {
                bDoubleClickPeriod = false;
                return;
            }
            PointF pt;
            // All later geometry uses pt in this converted space, including comparisons with
            // m_ptLBtnDown and tests against object regions.
            if (!ItiDocument.DisplaySystemPixelUnit)
                pt = ConvertToUnitPoint(e.Location);
            else
                pt = ConvertToLogicPixel(e.Location);
            Size sz = new Size(Convert.ToInt32((72.0f * _document.BackgroundImage.Width) / _document.BackgroundImage.HorizontalResolution),
                               Convert.ToInt32((72.0f * _document.BackgroundImage.Height) / _document.BackgroundImage.VerticalResolution));
            // Formula-edit pick mode: the click chooses a rectangle whose reference is passed to
            // the property panel. A miss (null target) or a non-rectangle target leaves the mode
            // on and only resets the press point.
            if (IsSelectObjectModeForFormulaEdit)
            {
                ItiDrawObject objTarget = GetObjectOnPoint(pt, sender, true, true);
                // Clicking an object that is already selected does nothing, and pick mode stays
                // active.
                if (_selected_objects.IndexOf(objTarget) != -1)
                {
                    return;
                }

                if (objTarget is ItiRect)
                {
                    // Example: Index 7 with no cell label gives "n7" and the object's Name. A
                    // label "A1" gives "A1" for both values. With a negative Index the label
                    // branch is taken even when the label is null or empty.
                    if (((ItiRect)objTarget).Index >= 0 && (((ItiRect)objTarget).m_TableCellLabel == null
                        || ((ItiRect)objTarget).m_TableCellLabel == "")) 
                    {
                        SelectedObjectIdx = "n" + ((ItiRect)objTarget).Index;
                        SelectedObjectName = objTarget.Name;
                    }
                    else
                    {
                        SelectedObjectIdx = ((ItiRect)objTarget).m_TableCellLabel;
                        SelectedObjectName = SelectedObjectIdx;
                    }
                    // Pick mode ends only after a rectangle has been accepted. The panel is then
                    // refreshed so it can show the chosen reference.
                    IsSelectObjectModeForFormulaEdit = false;
                    ItiApp.MainFrame.ShowProperty();
                }
                // This resets the press point to the origin (0,0), not the (-1,-1) value set at
                // the end of the method, and returns before the final state reset.
                m_ptLBtnDown = new Point();
                return;
            }

            // Any rubber-band rectangle from an earlier release is dropped. It is rebuilt only in
            // the rubber-band branch below.
            if (! rtLastSelect.IsEmpty)
                rtLastSelect = new RectangleF();
            RectangleF rt = new RectangleF();
            // (-1,-1) is the value written at the end of every full pass. A release with no
            // recorded press therefore stops here.
            if (m_ptLBtnDown.X < 0 || m_ptLBtnDown.Y < 0)
                return;
            // Spreadsheet cells for pasted and new text rectangles go to the command-line sheet
            // when the app runs from the command line, and otherwise to the main frame's sheet.
            SheetView activeSpread = (ItiApp.IsProcessCommandLine) ? ItiApp.fpSheetForFormula : ItiApp.MainFrame.fpSheetForFormula;
            // The active tool decides how the release is finished. Each create case works on the
            // object at _selected_objects[0].
            switch (m_itiCreateOption)
            {
                case(ItiEnumCreateOption.select):
                    // Rubber-band selection runs only when no object and no guide line is
                    // selected. Otherwise the paste or resize branches below take over.
                    if (ObjectCount < 1 && m_listSelectedHGuide.Count < 1 && m_listSelectedVGuide.Count < 1)
                    {
                        // The press and release corners are normalised into a top-left point and a
                        // positive size. Example: press (50,40) and release (20,70) give location
                        // (20,40) and size 30×30.
                        PointF ptrt = new PointF(Math.Min(m_ptLBtnDown.X, pt.X), Math.Min(m_ptLBtnDown.Y, pt.Y));
                        SizeF szrt = new SizeF(Math.Abs(m_ptLBtnDown.X - pt.X), Math.Abs(m_ptLBtnDown.Y - pt.Y));
                        rtLastSelect = new RectangleF(ptrt, szrt);
                        // This is an exact comparison, so only Ctrl alone keeps the existing
                        // selection. Ctrl+Shift or no modifier clears it first.
                        if (Control.ModifierKeys != Keys.Control)
                            ClearSelectObjectList(sender);

                        // While a label table is in cell-editing state, only its NewCellRects are
                        // candidates, so the drag cannot pick up other document objects.
                        List<ItiDrawObject> lstObjects = _document.m_listObjects;
                        /* we caught a mouse event (drag) for a selection inside a label table
                         * we only want to consider the rectangles of the label table
                         */
                        if(ItiApp.MainFrame.ForcedEdit_LabelTable != null
                           && ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                        {
                            lstObjects = new List<ItiDrawObject>();
                            foreach (ItiRect tbr in ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellRects)
                            {
                                lstObjects.Add(tbr);
                            }
                        }
                        foreach (ItiDrawObject objItem in lstObjects)
                        {
                            // A zero-width or zero-height rectangle, such as a plain click,
                            // selects nothing. Groups are never added themselves; each member
                            // inside the region is added on its own. The SetSelection check keeps
                            // an object from being listed twice.
                            if (objItem is ItiGroup && rtLastSelect.Width != 0 && rtLastSelect.Height != 0)
                            {
                                ItiGroup obj = objItem as ItiGroup;
                                foreach (ItiDrawObject objGrpItem in obj.m_listGroupObject)
                                {
                                    if (ContainObjectWithinRegion(objGrpItem) && !objGrpItem.SetSelection)
                                    {
                                        _selected_objects.Add(objGrpItem);
                                        objGrpItem.SetSelection = true;
                                        // Rectangles picked by the band are put straight into
                                        // text-input state, so the first click on one later does
                                        // not need to arm it.
                                        if (objGrpItem is ItiRect)
                                            ((ItiRect)objGrpItem).m_bInputTextStatus = true;
                                    }
                                }
                            }
                            else if (rtLastSelect.Width != 0 && rtLastSelect.Height != 0 &&
                                ContainObjectWithinRegion(objItem) && !objItem.SetSelection)
                            {
                                // Top-level objects follow the same rule as group members: fully
                                // inside the region and not already selected.
                                _selected_objects.Add(objItem);
                                objItem.SetSelection = true;
                                if (objItem is ItiRect)
                                    ((ItiRect)objItem).m_bInputTextStatus = true;
                            }
                        }

                        // The panel and workspace are refreshed even when the band caught nothing,
                        // because the selection may have been cleared above.
                        ItiApp.MainFrame.ShowProperty();
                        ItiApp.MainFrame.Workspace.Invalidate();
                    }
                    else if (m_listCopiedObj.Count > 0)
                    {
                        //copy paste
                        Boolean contain_texture_set = false;
                        // The two lists are swapped. The objects that were in m_listCopiedObj
                        // become the selection, and the previous selection moves into
                        // m_listCopiedObj. The code below works on this swapped state.
                        List<ItiDrawObject> temp = new List<ItiDrawObject>();
                        temp.AddRange(m_listCopiedObj);
                        m_listCopiedObj.Clear();
                        m_listCopiedObj.AddRange(_selected_objects);
                        _selected_objects.Clear();
                        _selected_objects.AddRange(temp);
                        temp.Clear();

                        // The document is marked modified before it is known whether the copy
                        // passes the object limit.
                        _document.IsModified = true;

                        // This is a bitwise test, unlike the exact comparisons elsewhere in this
                        // handler, so Ctrl held with other modifiers still counts as a copy.
                        Boolean KeyCopy = (Control.ModifierKeys & Keys.Control) == Keys.Control;
                        if (KeyCopy)
                        {
                            // Only objects not already in the document are counted, and a group
                            // counts as its number of members.
                            int objCount = 0;
                            foreach (ItiDrawObject ipx in m_listCopiedObj)
                            {
                                ItiDrawObject obj = ipx as ItiDrawObject;
                                if (_document.m_listObjects.IndexOf(obj) < 0)
                                {
                                    if (ipx is ItiGroup)
                                    {
                                        objCount +=
                                            (ipx as ItiGroup).m_listGroupObject.Count;
                                    }
                                    else
                                        objCount++;
                                }
                            }
                            // Example: 1995 objects in the document plus a pasted group of 4 and
                            // two single objects gives 1995 + 6 = 2001, which is over 2000. The
                            // message is shown and KeyCopy is cleared, so the release falls into
                            // the move branch instead.
                            if (ItiDocument.GetObjectsCount(_document.m_listObjects) + objCount > 2000)
                            {
                                MessageBox.Show(Resources.ErrorOverloadObject, Application.ProductName);
                                ItiApp.MainFrame.UpdateToolStrip();
                                ItiApp.MainFrame.Workspace.Invalidate();
                                KeyCopy = false;
                            }
                        }
                        if (KeyCopy)
                        {
                            // The current selection is kept in lstTempSelected so it can be
                            // restored if no pasted object ends up selected.
                            List<ItiDrawObject> lstTempSelected = new List<ItiDrawObject>();
                            lstTempSelected.AddRange(_selected_objects);
                            foreach (var itm in _selected_objects)
                            {
                                itm.SetSelection = false;
                            }
                            _selected_objects.Clear();
                            foreach (var itm in m_listCopiedObj)
                            {
                                ItiDrawObject objx = itm as ItiDrawObject;
                                // Objects flagged m_bSnapOneself are skipped completely: they get
                                // no new index, are not selected and are not added to the
                                // document.
                                if(objx.m_bSnapOneself)
                                    continue;
                                // The copying, preview and creating flags are cleared, and the
                                // pending resize is ended, before the object joins the document.
                                objx.m_bIsCreating = false;
                                objx.SetSelection = true;
                                objx.SetCopying = false;
                                objx.SetPreview = false;
                                objx.EndResize();
                                if (objx is ItiRect)
                                {
                                    ItiRect objRect = objx as ItiRect;
                                    // Each pasted rectangle gets a fresh index. Its spreadsheet
                                    // row is Index - 1, so Index 1 maps to row 0 in column
                                    // MaxColumns.
                                    objRect.Index = _document.GetAvailableObjectIndex(typeof(ItiRect));
                                    _selected_objects.Add(objx);
                                    try
                                    {
                                        if (objRect.TextMode == ItiRectTextMode.Formula)
                                        {
                                            // Every "n" becomes "SG" and every "t" is removed,
                                            // wherever they occur in the formula. Example: "n3+n4"
                                            // becomes "SG3+SG4".
                                            string sFormula = objRect.Formula.Replace("n", "SG");
                                            sFormula = sFormula.Replace("t", "");
                                            activeSpread.SetFormula(objRect.Index - 1, ItiDocument.MaxColumns, sFormula);
                                        }
                                        else
                                        {
                                            // A non-formula rectangle gets the formula "0" and
                                            // then a value. Date mode or an empty m_strNumerical
                                            // writes Text; otherwise the numeric string is
                                            // written.
                                            activeSpread.SetFormula(objRect.Index - 1, ItiDocument.MaxColumns, "0");
                                            if (objRect.TextMode == ItiRectTextMode.Date || objRect.m_strNumerical == "")
                                                activeSpread.SetValue(objRect.Index - 1, ItiDocument.MaxColumns, objRect.Text);
                                            else
                                                activeSpread.SetValue(objRect.Index - 1, ItiDocument.MaxColumns, objRect.m_strNumerical);
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        // A spreadsheet failure is only logged, so the paste
                                        // continues and the rectangle is still added to the
                                        // document.
                                        ItiApp.WriteEVNETECLogFile(ex.ToString());
                                    }
                                    // we create in a label table
                                    ItiLabelTable parent = ItiApp.MainFrame.ForcedEdit_LabelTable;
                                    // When a label table is in cell-editing state, the pasted
                                    // rectangle is registered as one of its cells, so later
                                    // rubber-band drags inside the table can find it.
                                    if(parent != null && parent.State == ItiLabelTable.ItiLabelTableState.EDITING)
                                    {
                                        objRect.IsInLabelTable = true;
                                        parent.NewCellRects.Add(objRect);
                                    }
                                }
                                else if (objx is ItiGroup)
                                {
                                    // Only members that are already selected join
                                    // _selected_objects, but every member gets a new index and a
                                    // spreadsheet cell.
                                    foreach (var objGrpItem in (objx as ItiGroup).m_listGroupObject)
                                    {
                                        if (objGrpItem.SetSelection)
                                        {
                                            _selected_objects.Add(objGrpItem);
                                        }
                                        objGrpItem.Index = _document.GetAvailableObjectIndex(objGrpItem.GetType());
                                        // Each member is appended right after it gets its index.
                                        // All members are removed again after this loop, so only
                                        // the group itself stays in the top-level list.
                                        _document.m_listObjects.Add(objGrpItem);
                                        if (objGrpItem is ItiRect)
                                        {
                                            ItiRect objRectGrp = objGrpItem as ItiRect;
                                            try
                                            {
                                                if (objRectGrp.TextMode == ItiRectTextMode.Formula)
                                                {
                                                    string sFormula = objRectGrp.Formula.Replace("n", "SG");
                                                    sFormula = sFormula.Replace("t", "");
                                                    activeSpread.SetFormula(objRectGrp.Index - 1, ItiDocument.MaxColumns, sFormula);
                                                }
                                                else
                                                {
                                                    // Group member rectangles get an empty formula here
                                                    // rather than the "0" used for single rectangles,
                                                    // and the value is then chosen by the same Date or
                                                    // numeric rule.
                                                    activeSpread.SetFormula(objRectGrp.Index - 1, ItiDocument.MaxColumns, "");
                                                    if (objRectGrp.TextMode == ItiRectTextMode.Date || objRectGrp.m_strNumerical == "")
                                                        activeSpread.SetValue(objRectGrp.Index - 1, ItiDocument.MaxColumns, objRectGrp.Text);
                                                    else
                                                        activeSpread.SetValue(objRectGrp.Index - 1, ItiDocument.MaxColumns, objRectGrp.m_strNumerical);
                                                }
                                            }
                                            catch (System.Exception ex)
                                            {
                                                ItiApp.WriteEVNETECLogFile(ex.ToString());
                                            }
                                        }
                                    }
                                    foreach (var objGrpItem in (objx as ItiGroup).m_listGroupObject)
                                    {
                                        _document.m_listObjects.Remove(objGrpItem);
                                    }
                                }
                                else
                                {
                                    objx.Index = _document.GetAvailableObjectIndex(objx.GetType());
                                    _selected_objects.Add(objx);
                                }

                                // The object itself, including a group, is added once; objects
                                // that are already present are not added again.
                                if (_document.m_listObjects.IndexOf(objx) < 0)
                                    _document.m_listObjects.Add(objx);

                                // Any texture set among the pasted objects switches the other
                                // selected objects into preview afterwards.
                                if (objx is ItiRectSet)
                                {
                                    contain_texture_set = true;
                                }
                            }
                            // If nothing got selected, for example because every pasted object was
                            // skipped or was a group with no selected members, the earlier
                            // selection is restored and marked selected again.
                            if (ObjectCount == 0)
                            {
                                _selected_objects.AddRange(lstTempSelected);
                                foreach (var itm in _selected_objects)
                                {
                                    itm.SetSelection = true;
                                }
                            }
                            lstTempSelected.Clear();
                            lstTempSelected = null;
                        }
                        else
                        {
                            // Move path: the selected objects take geometry, in order, from
                            // m_listCopiedObj. obj_cnt walks that list separately, so a skipped
                            // locked object does not use up a source entry.
                            int obj_cnt = 0;
                            for (int i = 0; i < ObjectCount; i++)
                            {
                                ItiDrawObject selObj = _selected_objects[i];
                                // Objects with a locked region are left where they are.
                                if(selObj.SetLockRegion)
                                    continue;

                                selObj.EndResize();
                                selObj.SetPreview = false;
                                ItiDrawObject copyObj = null;
                                if (obj_cnt < m_listCopiedObj.Count)
                                {
                                    copyObj = m_listCopiedObj[obj_cnt];

                                    // For group members, only the first selected member of each
                                    // group parent applies the source group's Region to the
                                    // parent. Later members of the same group are ignored, and
                                    // obj_cnt moves on once per group.
                                    if (selObj.m_bIsGroupMember && selObj.m_itiGroupParent != null)
                                    {
                                        bool bExists = false;
                                        for (int j = 0; j < i; j++)
                                        {
                                            if (_selected_objects[j].m_bIsGroupMember && _selected_objects[j].m_itiGroupParent != null &&
                                                _selected_objects[j].m_itiGroupParent == selObj.m_itiGroupParent)
                                            {
                                                bExists = true;
                                                break;
                                            }
                                        }
                                        if (!bExists && copyObj is ItiGroup)
                                        {
                                            (selObj.m_itiGroupParent as ItiGroup).EndResize();
                                            (selObj.m_itiGroupParent as ItiGroup).Region = (copyObj as ItiGroup).Region;
                                            obj_cnt++;
                                        }
                                    }
                                    else
                                    {
                                        // Region, Center, Size and Curl are all copied, so
                                        // position, dimensions and rotation match the source
                                        // object.
                                        selObj.Region = copyObj.Region;
                                        selObj.Center = copyObj.Center;
                                        selObj.Size = copyObj.Size;
                                        selObj.Curl = copyObj.Curl;
                                        obj_cnt++;
                                        if (selObj is ItiRectSet)
                                        {
                                            contain_texture_set = true;
                                        }
                                    }
                                }
                            }
                        }
                        // When a texture set was involved, every other selected object is put into
                        // preview, while the texture sets themselves are not.
                        if (contain_texture_set)
                        {
                            foreach (var itm in _selected_objects)
                            {
                                if (itm is ItiRectSet)
                                    continue;
                                itm.SetPreview = true;
                            }
                        }
                        // The copy list is emptied after both paths, so the next release does not
                        // enter this branch again.
                        m_listCopiedObj.Clear();
                        ItiApp.MainFrame.ShowProperty();
                        ItiApp.MainFrame.Workspace.Invalidate();
                        break;
                    }
                    else if (ObjectCount > 0)
                    {
                        // A texture or table-link resize is finished when the first selected
                        // object is of that kind and bIsTextureResize is set. The crossing line
                        // stops moving, the cursor is restored and the final resize is applied at
                        // pt.
                        if (_selected_objects[0] is ItiRectSet && bIsTextureResize)
                        {
                            ItiRectSet objTS = _selected_objects[0] as ItiRectSet;
                            objTS.m_bIsMovingCrossLine = false;
                            ItiApp.MainFrame.Workspace.Cursor = Cursors.Default;
                            objTS.ResizeTexture(sender, pt, true);
                            bIsTextureResize = false;
                            break;
                        }
                        else if (_selected_objects[0] is ItiTableLink && bIsTextureResize)
                        {
                            // The table-link case matches the texture-set case but also refreshes
                            // the property panel.
                            ItiTableLink objTS = _selected_objects[0] as ItiTableLink;
                            objTS.m_bIsMovingCrossLine = false;
                            ItiApp.MainFrame.Workspace.Cursor = Cursors.Default;
                            objTS.ResizeTexture(sender, pt, true);
                            bIsTextureResize = false;
                            ItiApp.MainFrame.ShowProperty();
                            break;
                        }
                        else
                        {
                            // A release away from the press point completes a resize or move
                            // through ResizeObject and marks the document modified.
                            if (m_ptLBtnDown != pt)
                            {
                                ResizeObject(sender, pt);
                                bIsObjectResize = false;
                            }

                            if (pt != m_ptLBtnDown)
                            {
                                _document.IsModified = true;
                                ItiApp.MainFrame.UpdateToolStrip();
                            }
                            else
                            {
                                // A release at the press point is a click. The hit-test descends
                                // into a group so that a member under the cursor is used in place
                                // of the group.
                                ItiDrawObject objHit = GetObjectOnPoint(pt, sender, true, false);
                                if (objHit is ItiGroup)
                                {
                                    ItiDrawObject objChild = ObjectContainPoint(objHit, pt, sender, true, false, true);
                                    if (objChild != null)
                                        objHit = objChild;
                                }
                                // A plain click on a rectangle, with neither Ctrl nor Shift, makes
                                // it the only selected object.
                                if (objHit is ItiRect && ((Control.ModifierKeys & Keys.Control) != Keys.Control) &&
                                    ((Control.ModifierKeys & Keys.Shift) != Keys.Shift))
                                {
                                    ItiRect objRect = objHit as ItiRect;
                                    // Every other selected object loses its selection flag before
                                    // the list is rebuilt with just the hit rectangle.
                                    for (int i = 0; i < ObjectCount; i++)
                                    {
                                        if (objRect != _selected_objects[i] as ItiRect)
                                            _selected_objects[i].SetSelection = false;
                                    }
                                    _selected_objects.Clear();
                                    _selected_objects.Add(objHit);
                                    objHit.SetSelection = true;

                                    // When the InputTextStatus setting is on, the format box opens
                                    // while the editor is candidating. It also opens when the
                                    // editor is hidden and the click lies within the editor's
                                    // bounds.
                                    if (ItiRegistry.AutoValue.InputTextStatus)
                                    {
                                        if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.CANDIDATING)
                                        {
                                            ItiApp.MainFrame.ShowItiFormatBox(objRect);
                                        }
                                        else if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.HIDED)
                                        {
                                            // The editor bounds are tested against the raw control
                                            // coordinates e.X and e.Y, not against the converted
                                            // pt.
                                            Rectangle rtTextEditor = new Rectangle(ItiApp.MainFrame.TextEditor.Left, ItiApp.MainFrame.TextEditor.Top,
                                                ItiApp.MainFrame.TextEditor.Width, ItiApp.MainFrame.TextEditor.Height);
                                            Rectangle rtMouse = new Rectangle(e.X, e.Y, 1, 1);
                                            if (rtTextEditor.IntersectsWith(rtMouse))
                                            {
                                                ItiApp.MainFrame.ShowItiFormatBox(objRect);
                                            }                                                
                                        }
                                    }
                                    else
                                    {
                                        Rectangle rtTextEditor = new Rectangle(ItiApp.MainFrame.TextEditor.Left, ItiApp.MainFrame.TextEditor.Top,
                                            ItiApp.MainFrame.TextEditor.Width, ItiApp.MainFrame.TextEditor.Height);
                                        Rectangle rtMouse = new Rectangle(e.X, e.Y, 1, 1);
                                        if (rtTextEditor.IntersectsWith(rtMouse))
                                        {
                                            // With the setting off, a click over the editor takes
                                            // two steps: the first arms m_bInputTextStatus, and a
                                            // later click on the armed rectangle opens the format
                                            // box.
                                            if (objRect.m_bInputTextStatus)
                                            {
                                                ItiApp.MainFrame.ShowItiFormatBox(objRect);
                                            }
                                            else
                                            {
                                                objRect.m_bInputTextStatus = true;
                                            }
                                        }
                                    }

                                }
                                // A click on an already selected object with exactly Ctrl or
                                // exactly Shift held removes it from the selection, unless
                                // bAddByLBtnDown is set.
                                if (objHit != null && objHit.SetSelection && _selected_objects.IndexOf(objHit) != -1 && !bAddByLBtnDown)
                                {
                                    if (Control.ModifierKeys == Keys.Control || Control.ModifierKeys == Keys.Shift)
                                    {
                                        // unselect objHit when Ctrl or Shift is pressed
                                        if (objHit is ItiGroup)
                                        {
                                            // A group is deselected only when none of its members
                                            // is in the selection list. Otherwise it stays
                                            // selected.
                                            ItiGroup objGrp = objHit as ItiGroup;
                                            bool bExists = false;
                                            foreach (ItiDrawObject objGrpItem in objGrp.m_listGroupObject)
                                            {
                                                if (_selected_objects.Contains(objGrpItem))
                                                {
                                                    bExists = true;
                                                    break;
                                                }
                                            }
                                            if (!bExists)
                                            {
                                                _selected_objects.Remove(objHit);
                                                objHit.SetSelection = false;
                                            }
                                        }
                                        else
                                        {
                                            _selected_objects.Remove(objHit);
                                            objHit.SetSelection = false;
                                        }
                                        // An empty selection clears the property panel; otherwise
                                        // the panel is refreshed for what remains.
                                        if (ObjectCount == 0)
                                            ItiApp.MainFrame.ClearProperty();
                                        else
                                            ItiApp.MainFrame.ShowProperty();
                                        ItiApp.MainFrame.Workspace.Invalidate();
                                        break;
                                    }
                                }
                                // Further handling of a click on a selected object that stayed
                                // selected.
                                if (objHit != null && objHit.SetSelection && _selected_objects.IndexOf(objHit) != -1)
                                {
                                    // toggle select state for label table cell
                                    if(objHit is ItiLabelTable)
                                    {
                                        ItiLabelTable objRect = objHit as ItiLabelTable;
                                        // The first click on a label table marks it SELECTED, and
                                        // a second click switches it into cell editing.
                                        if(objRect.SelState == ItiLabelTable.ItiLabelSel.NOTSELECTED)
                                            objRect.SelState = ItiLabelTable.ItiLabelSel.SELECTED;
                                        else if(objRect.SelState == ItiLabelTable.ItiLabelSel.SELECTED)
                                        {
                                            // forcibly adjust the table row and col if we want edit the cells
                                            objRect.ForcedColIdx = (int)((pt.X - objRect.Region.Left) / (objRect.Region.Width / objRect.m_nNumColumns));
                                            objRect.ForcedRowIdx = (int)((pt.Y - objRect.Region.Top) / (objRect.Region.Height / objRect.m_nNumRows));
                                            objRect.ForcedColIdx = Math.Max(0, Math.Min(objRect.ForcedColIdx, objRect.m_nNumColumns - 1));
                                            objRect.ForcedRowIdx = Math.Max(0, Math.Min(objRect.ForcedRowIdx, objRect.m_nNumRows - 1));
                                            // now we can edit the cells with the mouse
                                            objRect.State = ItiLabelTable.ItiLabelTableState.EDITING;
                                            // A table that already has cell rectangles stays in
                                            // select mode. An empty table switches to createText,
                                            // so the next drag draws a text rectangle.
                                            if(objRect.m_listRects.Count > 0)
                                                m_itiCreateOption = ItiEnumCreateOption.select;
                                            else
                                                m_itiCreateOption = ItiEnumCreateOption.createText;
                                        }
                                    }

                                    // A check box toggles only when bPrevCheckObjectSelection
                                    // equals its current selection flag, and the toggle marks the
                                    // document modified.
                                    if (objHit is ItiCheck && bPrevCheckObjectSelection == objHit.SetSelection)
                                    {
                                        (objHit as ItiCheck).IsChecked = !(objHit as ItiCheck).IsChecked;
                                        _document.IsModified = true;
                                    }
                                }
                            }
                            // The panel and canvas are refreshed after any click or resize that
                            // did not exit earlier.
                            ItiApp.MainFrame.ShowProperty();
                            ItiApp.MainFrame.Workspace.Invalidate();
                            break;
                        }
                    }
                    
                    // Guide handling is reached only when no object is selected and guides are not
                    // locked. Releasing a guide beyond the workspace's left or top removes the
                    // first selected vertical or horizontal guide.
                    if (!_document.m_bLockGuid && ObjectCount < 1)
                    {
                        if (bIsGuideReLocation)
                        {
                            // The position is measured relative to the workspace's parent.
                            // Example: workspace at X 20 and e.X -30 gives -10, which is below 0,
                            // so a selected vertical guide is deleted.
                            int nLoc_X = e.X + (ItiApp.MainFrame.Workspace).Location.X;
                            int nLoc_Y = e.Y + (ItiApp.MainFrame.Workspace).Location.Y;
                            if (nLoc_X < 0 && m_listSelectedVGuide.Count > 0)
                            {
                                float v = m_listSelectedVGuide[0];
                                _document.m_listVGuide.Remove(v);
                                m_listSelectedVGuide.Remove(v);
                            }
                            else if (nLoc_Y < 0 && m_listSelectedHGuide.Count > 0)
                            {
                                float h = m_listSelectedHGuide[0];
                                _document.m_listHGuide.Remove(h);
                                m_listSelectedHGuide.Remove(h);
                            }
                            ItiApp.MainFrame.Workspace.Invalidate();
                        }
                        bIsGuideReLocation = false;
                    }

                    // checks if we need to deselect label table cells
                    if(ItiApp.MainFrame.ForcedEdit_LabelTable != null
                       && ItiApp.MainFrame.ForcedEdit_LabelTable.SelState != ItiLabelTable.ItiLabelSel.NOTSELECTED)
                    {
                        // A selection that starts with a rectangle inside a label table keeps the
                        // table in its current state.
                        if(_selected_objects.Count > 0 
                           && _selected_objects[0] is ItiRect
                           && ((ItiRect)_selected_objects[0]).IsInLabelTable)
                        {
                            break;
                        }
                        
                        ItiLabelTable tb = ItiApp.MainFrame.ForcedEdit_LabelTable;
                        // The forced cell rectangle is built from the table's region and cell
                        // counts. Example: Region (100,50,300,200) with 3 columns, 4 rows, column
                        // 1 and row 2 gives the cell (200,150,100,50).
                        RectangleF rectCell =
                            new RectangleF(tb.Region.Left + tb.Region.Width / tb.m_nNumColumns * tb.ForcedColIdx,
                                           tb.Region.Top + tb.Region.Height / tb.m_nNumRows * tb.ForcedRowIdx,
                                           tb.Region.Width / tb.m_nNumColumns,
                                           tb.Region.Height / tb.m_nNumRows);
                        RectangleF rectPt = new RectangleF(pt.X, pt.Y, 1f, 1f);
                        if (!rectCell.IntersectsWith(rectPt))
                        {
                            ItiApp.MainFrame.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL; //deselect
                            ItiApp.MainFrame.ShowProperty();
                            ItiApp.MainFrame.Workspace.Invalidate();
                        }
                    }                    
                    break;

                case(ItiEnumCreateOption.createText):
                    // The drag corners are normalised in the same way as in the rubber-band
                    // branch.
                    PointF ptNew = new PointF(Math.Min(pt.X, m_ptLBtnDown.X), Math.Min(pt.Y, m_ptLBtnDown.Y));
                    SizeF szNew = new SizeF(Math.Abs(pt.X - m_ptLBtnDown.X), Math.Abs(m_ptLBtnDown.Y - pt.Y));
                    rt = new RectangleF(ptNew, szNew);
                    m_bIsObjectCreating = false;
                    // A drag under 9 units in either dimension does not finish the text rectangle.
                    // If the new object is itself that small, it is removed and the tool returns
                    // to select.
                    if (rt.Size.Width < 9f ||
                        rt.Size.Height < 9f)
                    {
                        if (_selected_objects[0].Region.Width < 9f ||
                            _selected_objects[0].Region.Height < 9f)
                        {
                            _document.m_listObjects.Remove(_selected_objects[0]);
                            ClearSelectObjectList(sender);
                            ItiApp.MainFrame.ClearProperty();
                            ItiApp.MainFrame.Workspace.Invalidate();
                            m_itiCreateOption = ItiEnumCreateOption.select;
                        }
                        // enumprecreate is set to the current create tool after a too-small drag.
                        this.enumprecreate = ItiEnumCreateOption.createText;
                        break;
                    }
                    if (ObjectCount > 0)
                    {
                        // we are currently editing the label table
                        if (ItiApp.MainFrame.ForcedEdit_LabelTable != null &&
                            ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                        {
                            // While a label table is being edited, a refused cell rectangle ends
                            // the release here. The press point is reset, but the final reset
                            // block does not run.
                            if(!ProcessRectObjInCellEditing())
                            {
                                m_ptLBtnDown = new Point(-1, -1);
                                return;
                            }
                        }
                        // The undo snapshot takes every object except the last entry in the
                        // document list.
                        ItiUndoRedoAction.Add(_document.m_listObjects.GetRange(0, _document.m_listObjects.Count - 1));
                        ItiApp.MainFrame.ShowProperty();
                        ItiApp.MainFrame.ShowItiFormatBox(_selected_objects[0] as ItiRect);
                        // The new rectangle's size is saved as LastObjectSize in
                        // ItiRegistry.AutoValue.
                        ItiRegistry.AutoValue.LastObjectSize = _selected_objects[0].Region.Size;
                        _document.IsModified = true;
                        _selected_objects[0].m_bIsCreating = false;
                        _selected_objects[0].CalcHW(3);
                        // The new rectangle's spreadsheet cell starts with an empty formula and
                        // the value "0", at row Index - 1 in column MaxColumns.
                        activeSpread.SetFormula(((ItiRect)(_selected_objects[0])).Index - 1,
                            ItiDocument.MaxColumns, "");
                        activeSpread.SetValue(((ItiRect)(_selected_objects[0])).Index - 1,
                            ItiDocument.MaxColumns, "0");
                        _selected_objects[0].Invalidate();
                    }

                    break;

                case(ItiEnumCreateOption.createImage):
                    // Image creation only ends the creating state. Nothing else is finished on
                    // release.
                    m_bIsObjectCreating = false;
                    break;

                case(ItiEnumCreateOption.createShap):
                    // The shape tool uses the same normalised drag rectangle as the other create
                    // tools.
                    ptNew = new PointF(Math.Min(pt.X, m_ptLBtnDown.X), Math.Min(pt.Y, m_ptLBtnDown.Y));
                    szNew = new SizeF(Math.Abs(pt.X - m_ptLBtnDown.X), Math.Abs(m_ptLBtnDown.Y - pt.Y));
                    rt = new RectangleF(ptNew, szNew);
                    m_bIsObjectCreating = false;
                    // When ItiShapeNType is 1, a drag is rejected only if both sides are under 9;
                    // for other types either side under 9 rejects it. Example: a 100×2 drag is
                    // kept for type 1 and rejected otherwise.
                    if ((ItiRegistry.AutoValue.ItiShapeNType != 1 &&
                         (rt.Size.Width < 9f ||
                          rt.Size.Height < 9f))
                        || (ItiRegistry.AutoValue.ItiShapeNType == 1 && rt.Size.Width < 9f &&
                        rt.Size.Height < 9f))
                    {
                        if (_selected_objects[0].Region.Width < 9f ||
                            _selected_objects[0].Region.Height < 9f)
                        {
                            _document.m_listObjects.Remove(_selected_objects[0]);
                            ClearSelectObjectList(sender);
                            ItiApp.MainFrame.ClearProperty();
                            ItiApp.MainFrame.Workspace.Invalidate();
                            m_itiCreateOption = ItiEnumCreateOption.select;
                        }
                        this.enumprecreate = ItiEnumCreateOption.createShap;
                        break;
                    }
                    if (ObjectCount > 0)
                    {
                        ItiUndoRedoAction.Add(_document.m_listObjects.GetRange(0, _document.m_listObjects.Count - 1));
                        _selected_objects[0].m_bIsCreating = false;
                        _selected_objects[0].CalcHW(3);
                        // The shape's settings are filled in only if the first selected object
                        // really is an ItiShape.
                        if (_selected_objects[0] is ItiShape)
                        {
                            ItiShape objShape = _selected_objects[0] as ItiShape;
                            // The shape kind comes from CreatingShape. A kind of none removes the
                            // shape from the document instead of configuring it.
                            objShape.m_shape = CreatingShape;
                            if (objShape.m_shape == ItiKindShape.none)
                            {
                                _document.m_listObjects.Remove(objShape);
                            }
                            else
                            {
                                objShape.m_nNumberOfBorn = ItiRegistry.AutoValue.ItiShapeNumOfBorn;
                                objShape.m_nRoundedSize = ItiRegistry.AutoValue.ItiShapeRoundedSize;

                                // Every kind except a line takes the default rotation angle from
                                // the stored settings.
                                if (objShape.m_shape != ItiKindShape.line)
                                    objShape.Curl = ItiRegistry.AutoValue.ItiShapeAngle;

                                // Lines and the two check kinds are always drawn with an edge,
                                // whatever the stored edge setting says.
                                if ( objShape.m_shape == ItiKindShape.line || objShape.m_shape == ItiKindShape.check1
                                     || objShape.m_shape == ItiKindShape.check2 )
                                {
                                    objShape.m_bEdged = true;
                                }
                                else
                                {
                                    objShape.m_bEdged = ItiRegistry.AutoValue.ItiShapeIsEdged;
                                }
                                // Pen, dash, fill and line-end settings are copied from
                                // ItiRegistry.AutoValue, so each new shape starts from those
                                // stored values.
                                objShape.m_colorPen = ItiRegistry.AutoValue.ItiShapePenColor;
                                objShape.m_fPenWidth = ItiRegistry.AutoValue.ItiShapeFPenWidth;
                                objShape.m_bDashLine = ItiRegistry.AutoValue.ItiShapeIsDashLine;
                                objShape.m_fDash1 = ItiRegistry.AutoValue.ItiShapeFDash1;
                                objShape.m_fDash2 = ItiRegistry.AutoValue.ItiShapeFDash2;
                                objShape.m_bFilled = ItiRegistry.AutoValue.ItiShapeIsFilled;
                                objShape.m_colorBrush = ItiRegistry.AutoValue.ItiShapeBrushColor;
                                objShape.m_nFillPattern = ItiRegistry.AutoValue.ItiShapeNFillPattern;
                                objShape.m_nLineStyleBegin = ItiRegistry.AutoValue.ItiShapeLineStyleBegin;
                                objShape.m_nLineStyleEnd = ItiRegistry.AutoValue.ItiShapeLineStyleEnd;
                                objShape.m_fSizeBeginPt = ItiRegistry.AutoValue.ItiShapeSizeBeginPt;
                                objShape.m_fSizeEndPt = ItiRegistry.AutoValue.ItiShapeSizeEndPt;
                                objShape.Invalidate();
                                // The property panel is shown only when the ShowPropertyPanel
                                // setting is on.
                                if (ItiRegistry.AutoValue.ShowPropertyPanel)
                                    ItiApp.MainFrame.ShowProperty();
                                _document.IsModified = true;
                                // The size and kind of this shape are saved as the defaults for
                                // the next one. ItiShapeNType holds the integer value of the shape
                                // kind.
                                ItiRegistry.AutoValue.LastObjectSize = (_selected_objects[0] as ItiShape).Size;
                                ItiRegistry.AutoValue.ItiShapeNType = ((int)(_selected_objects[0] as ItiShape).m_shape);
                            }
                        }
                    }
                    break;
                
                case(ItiEnumCreateOption.createRectSet):
                    // The texture-set tool uses the same normalised drag rectangle as the other
                    // create tools.
                    ptNew = new PointF(Math.Min(pt.X, m_ptLBtnDown.X), Math.Min(pt.Y, m_ptLBtnDown.Y));
                    szNew = new SizeF(Math.Abs(pt.X - m_ptLBtnDown.X), Math.Abs(m_ptLBtnDown.Y - pt.Y));
                    rt = new RectangleF(ptNew, szNew);
                    Boolean bSizeChanged = false;
                    m_bIsObjectCreating = false;
                    if (rt.Size.Width < 9f ||
                        rt.Size.Height < 9f)
                    {
                        // A drag under 9 units on either side is replaced by a 250×250 set. The
                        // top-left corner stays where the drag started.
                        rt.Size = new SizeF(250f, 250f);
                        rt.Location = new PointF(rt.Left, rt.Top);
                        bSizeChanged = true;
                    }
                    if (ObjectCount > 0)
                    {
                        if (bSizeChanged)
                        {
                            _selected_objects[0].Region = rt;
                            _selected_objects[0].Invalidate();
                        }
                        ItiRectSet objTextureSet = _selected_objects[0] as ItiRectSet;
                        ItiDlgRectSetRowColumn dlg = new ItiDlgRectSetRowColumn();
                        // Cancelling the row and column dialog removes the new set and clears the
                        // selection.
                        if (dlg.ShowDialog(sender as Control) != DialogResult.OK)
                        {
                            _document.m_listObjects.Remove(_selected_objects[0]);
                            ClearSelectObjectList(sender);
                            ItiApp.MainFrame.ClearProperty();
                            objTextureSet.Invalidate();
                        }
                        else
                        {
                            ItiUndoRedoAction.Add(_document.m_listObjects.GetRange(0, _document.m_listObjects.Count - 1));
                            objTextureSet.m_nNumRows = Convert.ToInt32(dlg.numRow.Value);
                            objTextureSet.m_nNumColumns = Convert.ToInt32(dlg.numCol.Value);
                            _selected_objects[0].m_bIsCreating = false;
                            _selected_objects[0].CalcHW(3);
                            RectangleF rtSet = objTextureSet.Region;
                            // Row heights and column widths are rounded with Convert.ToInt32,
                            // which rounds to the nearest integer and halves to even. The running
                            // totals are stored and become the final size. Example: height 100
                            // with 3 rows gives 33, and the totals 33, 66, 99 make the height 99.
                            // Width 250 with 4 columns gives 62.5, rounded to 62, so the width
                            // becomes 248.
                            int nHeight = Convert.ToInt32(rtSet.Height / objTextureSet.m_nNumRows);
                            int nLoc = 0;
                            for (int i = 1; i <= objTextureSet.m_nNumRows; i++)
                            {
                                nLoc += nHeight;
                                objTextureSet.m_listHeight.Add(nLoc);
                            }
                            rtSet.Height = nLoc;
                            int nWidth = Convert.ToInt32(rtSet.Width / objTextureSet.m_nNumColumns);
                            nLoc = 0;
                            for (int j = 1; j <= objTextureSet.m_nNumColumns; j++)
                            {
                                nLoc += nWidth;
                                objTextureSet.m_listWidth.Add(nLoc);
                            }
                            rtSet.Width = nLoc;
                            objTextureSet.Region = rtSet;
                            objTextureSet.Invalidate();
                            ItiApp.MainFrame.ShowProperty();
                            _document.IsModified = true;
                            (((PictureBox)sender).FindForm() as MainFrame).UpdateToolStrip();
                            m_itiCreateOption = ItiEnumCreateOption.select;
                        }
                        // The dialog is disposed whether it was accepted or cancelled.
                        dlg.Dispose();
                    }
                    break;

                case(ItiEnumCreateOption.createTableLinker):
                    // The table-link tool uses the same normalised drag rectangle as the other
                    // create tools.
                    ptNew = new PointF(Math.Min(pt.X, m_ptLBtnDown.X), Math.Min(pt.Y, m_ptLBtnDown.Y));
                    szNew = new SizeF(Math.Abs(pt.X - m_ptLBtnDown.X), Math.Abs(m_ptLBtnDown.Y - pt.Y));
                    rt = new RectangleF(ptNew, szNew);
                    bSizeChanged = false;
                    m_bIsObjectCreating = false;
                    // Table links use a larger minimum of 18 units. A smaller drag becomes a
                    // 250×250 link at the drag's top-left.
                    if (rt.Size.Width < 18f ||
                        rt.Size.Height < 18f)
                    {
                   
                        rt.Size = new SizeF(250f, 250f);
                        rt.Location = new PointF(rt.Left, rt.Top);
                        bSizeChanged = true;
                    }
                    // The link is finished only when the first selected object is an ItiTableLink.
                    if (ObjectCount > 0 && _selected_objects[0] is ItiTableLink)
                    {
                        ItiUndoRedoAction.Add(_document.m_listObjects.GetRange(0, _document.m_listObjects.Count - 1));
                        _selected_objects[0].m_bIsCreating = false;
                        _selected_objects[0].CalcHW(3);
                        ItiTableLink objTable = (ItiTableLink)_selected_objects[0];
                        // The default region is applied before Initialize runs.
                        if (bSizeChanged)
                            objTable.Region = rt;
                        objTable.Initialize();
                        objTable.m_bIsCreating = false;
                        // Each linked rectangle is set to show zero values.
                        for (int i = 0; i < objTable.m_listLinkRect.Count; i++)
                        {
                            ItiRect objRectTable = objTable.m_listLinkRect[i];
                            objRectTable.m_bHideZero = false;
                        }
                        objTable.Invalidate();
                        // The panel is refreshed with RefreshProperty instead of being rebuilt
                        // with ShowProperty.
                        ItiApp.MainFrame.RefreshProperty();
                        _document.IsModified = true;
                        m_itiCreateOption = ItiEnumCreateOption.select;
                    }
                    break;
                case (ItiEnumCreateOption.createLabelTable):
                    // The label-table tool uses the same normalised drag rectangle as the other
                    // create tools.
                    ptNew = new PointF(Math.Min(pt.X, m_ptLBtnDown.X), Math.Min(pt.Y, m_ptLBtnDown.Y));
                    szNew = new SizeF(Math.Abs(pt.X - m_ptLBtnDown.X), Math.Abs(m_ptLBtnDown.Y - pt.Y));
                    rt = new RectangleF(ptNew, szNew);
                    bSizeChanged = false;
                    m_bIsObjectCreating = false;
                    if (rt.Size.Width < 18f ||
                        rt.Size.Height < 18f)
                    {
                        // A label-table drag under 18 units on either side becomes a 50×50 region,
                        // which is then treated as one cell.
                        rt.Size = new SizeF(50f, 50f);
                        rt.Location = new PointF(rt.Left, rt.Top);
                        bSizeChanged = true;
                    }
                    if (ObjectCount > 0 && _selected_objects[0] is ItiLabelTable)
                    {
                        ItiLabelTable objLabel = (ItiLabelTable)_selected_objects[0];
                        if (bSizeChanged)
                        {
                            objLabel.Region = rt;
                            objLabel.Invalidate();
                        }
                        // The row and column dialog is reused, with its title changed for label
                        // tables.
                        ItiDlgRectSetRowColumn dlg = new ItiDlgRectSetRowColumn();
                        dlg.Text = Resources.LabelTable_Get_NumRowCol;

                        if (dlg.ShowDialog(sender as Control) != DialogResult.OK)
                        {
                            _document.m_listObjects.Remove(_selected_objects[0]);
                            ClearSelectObjectList(sender);
                            objLabel.Invalidate();
                            ItiApp.MainFrame.ClearProperty();
                        }
                        else
                        {
                            ItiUndoRedoAction.Add(_document.m_listObjects.GetRange(0, _document.m_listObjects.Count - 1));
                            //the drawn region becomes the size of one cell
                            objLabel.m_nNumRows = 1;
                            objLabel.m_nNumColumns = 1;//preserve the size of the cell
                            // The region grows by the chosen column and row counts. Example: a
                            // 40×30 cell with 3 columns and 2 rows becomes 120×60. The counts are
                            // set to the dialog values only after the region has grown.
                            objLabel.Region = new RectangleF(objLabel.Region.Location,
                                  new SizeF((float)objLabel.Region.Width * (int)dlg.numCol.Value,
                                        (float)objLabel.Region.Height * (int)dlg.numRow.Value));
                            objLabel.m_nNumRows = Convert.ToInt32(dlg.numRow.Value);
                            objLabel.m_nNumColumns = Convert.ToInt32(dlg.numCol.Value);
                            // The finished table starts in NORMAL state. Cell editing begins later
                            // with a click on the selected table.
                            objLabel.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                            objLabel.m_bIsCreating = false;
                            objLabel.Invalidate();
                            ItiApp.MainFrame.ShowProperty();
                            _document.IsModified = true;
                            m_itiCreateOption = ItiEnumCreateOption.select;
                        }
                        dlg.Dispose();
                    }
                    break;
                case (ItiEnumCreateOption.createRecogRegion):
                    // The recognition-region tool uses the same normalised drag rectangle as the
                    // other create tools.
                    ptNew = new PointF(Math.Min(pt.X, m_ptLBtnDown.X), Math.Min(pt.Y, m_ptLBtnDown.Y));
                    szNew = new SizeF(Math.Abs(pt.X - m_ptLBtnDown.X), Math.Abs(m_ptLBtnDown.Y - pt.Y));
                    rt = new RectangleF(ptNew, szNew);
                    m_bIsObjectCreating = false;
                    if (rt.Size.Width < 9f ||
                        rt.Size.Height < 9f)
                    {
                        Boolean bContained = false;
                        // The scan skips the last entry in the document list and checks whether
                        // any other object contains the drag's top-left corner.
                        for (int j = _document.m_listObjects.Count - 2; j >= 0; j--)
                        {
                            if (_document.m_listObjects[j].Region.Contains(rt.Location))
                            {
                                bContained = true;
                                break;
                            }
                        }

                        if (_selected_objects[0].Region.Width < 9f ||
                            _selected_objects[0].Region.Height < 9f)
                        {
                            _document.m_listObjects.Remove(_selected_objects[0]);
                            ClearSelectObjectList(sender);
                            ItiApp.MainFrame.ClearProperty();
                            ItiApp.MainFrame.Workspace.Invalidate();
                            // A too-small region inside an existing object is removed, but the
                            // recognition-region tool stays active. Outside any object, the tool
                            // returns to select.
                            if(!bContained)
                                m_itiCreateOption = ItiEnumCreateOption.select;
                        }
                        this.enumprecreate = ItiEnumCreateOption.createRecogRegion;
                        break;
                    }
                    // A valid recognition region records an undo snapshot and leaves the creating
                    // state. No stored defaults are updated.
                    if (ObjectCount > 0)
                    {
                        ItiUndoRedoAction.Add(_document.m_listObjects.GetRange(0, _document.m_listObjects.Count - 1));
                        _selected_objects[0].m_bIsCreating = false;
                        _document.IsModified = true;
                        ItiApp.MainFrame.ShowProperty();
                        _selected_objects[0].Invalidate();
                    }
                    break;
                case (ItiEnumCreateOption.createChecker):
                    // The checker tool uses the same normalised drag rectangle as the other create
                    // tools.
                    ptNew = new PointF(Math.Min(pt.X, m_ptLBtnDown.X), Math.Min(pt.Y, m_ptLBtnDown.Y));
                    szNew = new SizeF(Math.Abs(pt.X - m_ptLBtnDown.X), Math.Abs(m_ptLBtnDown.Y - pt.Y));
                    rt = new RectangleF(ptNew, szNew);
                    m_bIsObjectCreating = false;

                    // A checker smaller than 9 units on either side is dropped in the same way as
                    // a text rectangle, with enumprecreate set to createChecker.
                    if (rt.Size.Width < 9f ||
                        rt.Size.Height < 9f)
                    {
                        if (_selected_objects[0].Region.Width < 9f ||
                            _selected_objects[0].Region.Height < 9f)
                        {
                            _document.m_listObjects.Remove(_selected_objects[0]);
                            ClearSelectObjectList(sender);
                            ItiApp.MainFrame.ClearProperty();
                            ItiApp.MainFrame.Workspace.Invalidate();
                            m_itiCreateOption = ItiEnumCreateOption.select;
                        }

                        this.enumprecreate = ItiEnumCreateOption.createChecker;
                        break;
                    }
                    // A finished checker also saves its size as LastObjectSize.
                    if (ObjectCount > 0)
                    {
                        ItiUndoRedoAction.Add(_document.m_listObjects.GetRange(0, _document.m_listObjects.Count - 1));
                        _document.IsModified = true;
                        ItiRegistry.AutoValue.LastObjectSize = _selected_objects[0].Region.Size;
                        _selected_objects[0].m_bIsCreating = false;
                        ItiApp.MainFrame.ShowProperty();
                        _selected_objects[0].Invalidate();
                    }
                    break;
            }

            // Every path that leaves the switch by break ends here: the tool strip is refreshed
            // and the per-gesture state is cleared.
            ItiApp.MainFrame.UpdateToolStrip();
            // The press point goes back to (-1,-1), the value the check near the top of this
            // method treats as "no press recorded".
            m_ptLBtnDown = new Point(-1, -1);
            bAddByLBtnDown = false;
            m_itiResizeState = ItiEnumResize.none;
            bIsObjectResize = false;
            bObjectChangingSize = false;
        }
        #endregion

    }
}
