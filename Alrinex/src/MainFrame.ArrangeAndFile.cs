/*
 * Implements the object and file menu commands of the main editor window. Each object command
 * checks how many objects are selected, records the document's object list with ItiUndoRedoAction
 * before changing anything, then moves, resizes or reorders the selected objects. When a changed
 * object belongs to a group, the group's region is rebuilt from its members. Every command then
 * marks the document modified, refreshes the tool strip and repaints the picture box. The file
 * commands close the current document before they create or open another one, and they reset the
 * undo history and m_nUndoRedoCounter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Alrinex.MainClasses;
using Alrinex.Objects;
using Alrinex.Properties;
using Alrinex.PropSheet;

namespace Alrinex
{
    internal partial class MainFrame : Form, IMessageFilter
    {
        /// <summary>
        /// Deletes every object that lies wholly outside the background page, after the user
        /// confirms. Both the page image and the document must exist. An undo snapshot is recorded
        /// before the count check, so the snapshot is taken even when the list turns out to be
        /// empty.
        /// </summary>
        private void menuObjectDeleteOutdoor_Click(object sender, EventArgs e)
        {
            if (_itidocument == null || _itidocument.BackgroundImage == null) 
            {
                return;
            }
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            if (_itidocument.m_listObjects.Count < 1)
            {
                return;
            }
            if (MessageBox.Show(Resources.ConfirmDeleteOutObject, Application.ProductName, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            Size size = new Size();
            // The page rectangle must be in the same units as object regions. In physical units
            // the image's pixel size is scaled by its own DPI against the screen DPI. For example,
            // 2480 px at 300 dpi on a 96 dpi screen gives 2480 / 300 * 96 ≈ 794. In system-pixel
            // mode the raw image size is used.
            if (!ItiDocument.DisplaySystemPixelUnit) 
            {
                size.Width = Convert.ToInt32(((float)_itidocument.BackgroundImage.Width / _itidocument.BackgroundImage.HorizontalResolution) * ItiApp.ScreenResolution.X);
                size.Height = Convert.ToInt32(((float)_itidocument.BackgroundImage.Height / _itidocument.BackgroundImage.VerticalResolution) * ItiApp.ScreenResolution.Y);
            }
            else 
            {
                size = _itidocument.BackgroundImage.Size;
            }

             RectangleF rectangleF = new RectangleF(new PointF(0.0f, 0.0f), size);
             List<ItiDrawObject> listControlsForDelete = new List<ItiDrawObject>();
              // RectangleF.IntersectsWith uses strict comparisons. An object whose left edge sits
              // exactly on the page's right edge does not intersect, so it is deleted.
              foreach(ItiDrawObject m_row in _itidocument.m_listObjects)
              {
                  if (!rectangleF.IntersectsWith(m_row.Region))
                  {
                     listControlsForDelete.Add(m_row);
                  }
              }
              // Removal happens in a second pass because removing from m_listObjects while the
              // first foreach enumerates it would throw.
              foreach (ItiDrawObject itiControl in listControlsForDelete) 
              {
                  _itidocument.m_listObjects.Remove(itiControl);
              }
              // The deleted objects must also leave the selection. For a group, its member objects
              // are removed from SelctedObjectAll, not the group itself, because the selection
              // appears to hold group members.
              foreach (ItiDrawObject itiControl in listControlsForDelete)
              {
                  if(itiControl is ItiGroup) 
                  {
                      foreach(ItiDrawObject m_groupobject in ((ItiGroup)(itiControl)).m_listGroupObject) 
                      {
                          _itiobject_viewer.SelctedObjectAll.Remove(m_groupobject);
                      }
                      continue;
                  }
                  _itiobject_viewer.SelctedObjectAll.Remove(itiControl);
              }
              listControlsForDelete.Clear();
              listControlsForDelete = null;
            
            // The property panel is cleared only when nothing is left selected.
            if (_itiobject_viewer.ObjectCount == 0) 
            {
                ClearProperty();
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            _picturebox.Invalidate();
        }

        /// <summary>
        /// Toggles the value-2 part of ObjectListDialogShowed and leaves the lower part alone. For
        /// example, 3 becomes 1, 1 becomes 3, 0 becomes 2 and 2 becomes 0. This assumes the value
        /// stays in the range 0 to 3.
        /// </summary>
        private void menuObjectManager_Click(object sender, EventArgs e)
        {
            if (ItiRegistry.AutoValue.ObjectListDialogShowed > 1)
            {
                ItiRegistry.AutoValue.ObjectListDialogShowed -= 2;
            }
            else
            {
                ItiRegistry.AutoValue.ObjectListDialogShowed += 2;
            }
            ShowObjectListDialog(false);
            UpdateToolStrip();
        }

        /// <summary>
        /// Toggles the modeless rect-object dialog, which is owned by this form. Closing it drops
        /// the reference, so the next toggle builds a new dialog instead of showing the old one.
        /// </summary>
        private void menuRectObjectManager_Click(object sender, EventArgs e)
        {
            if (form_view_text_object == null)
            {
                form_view_text_object = new PropSheet.Commons.DlgViewRectObject();
                form_view_text_object.Show(this);
            }
            else
            {
                form_view_text_object.Close();
                form_view_text_object = null;
            }
            UpdateToolStrip();
        }

        /// <summary>
        /// Moves the single selected object one step toward the end of its list. For a group member
        /// that list is the group's member list, otherwise it is the document list. Nothing happens
        /// unless exactly one object is selected.
        /// </summary>
        public void Object_Order_Front()
        {
            if (_itiobject_viewer.ObjectCount != 1)
            {
                return;
            }
            ItiDrawObject itiDrawObject = _itiobject_viewer.SelctedObject;
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            if (itiDrawObject.m_bIsGroupMember && itiDrawObject.m_itiGroupParent != null)
            {
                ItiGroup itiGroup = itiDrawObject.m_itiGroupParent as ItiGroup;
                // The target index is the current index plus one, clamped to the last index. It is
                // applied after removal. In a list of 4, an object at index 1 gets newIndex 2 and lands
                // at 2 in the rebuilt list. An object already at 3 gets newIndex 3 and is appended
                // again, so it stays last.
                int newIndex = Math.Max(0, Math.Min(itiGroup.m_listGroupObject.IndexOf(itiDrawObject) + 1, itiGroup.m_listGroupObject.Count - 1));
                itiGroup.m_listGroupObject.Remove(itiDrawObject);
                itiGroup.m_listGroupObject.Insert(newIndex, itiDrawObject);
            }
            else
            {
                int newIndex = Math.Max(0, Math.Min(_itidocument.m_listObjects.IndexOf(itiDrawObject) + 1, _itidocument.m_listObjects.Count - 1));
                _itidocument.m_listObjects.Remove(itiDrawObject);
                _itidocument.m_listObjects.Insert(newIndex, itiDrawObject);
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            ShowProperty();
            _picturebox.Invalidate();
        }

        /// <summary>
        /// Mirror of Object_Order_Front: moves the single selected object one step toward the start
        /// of its list.
        /// </summary>
        public void Object_Order_Back()
        {
            if (_itiobject_viewer.ObjectCount != 1)
            {
                return;
            }
            ItiDrawObject itiDrawObject = _itiobject_viewer.SelctedObject;
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            if (itiDrawObject.m_bIsGroupMember && itiDrawObject.m_itiGroupParent != null)
            {
                ItiGroup itiGroup = itiDrawObject.m_itiGroupParent as ItiGroup;
                // Index minus one, clamped at 0. An object at index 2 moves to 1. An object at
                // index 0 computes -1, which clamps to 0, so it stays first.
                int newIndex = Math.Max(0, Math.Min(itiGroup.m_listGroupObject.IndexOf(itiDrawObject) - 1, itiGroup.m_listGroupObject.Count - 1));
                itiGroup.m_listGroupObject.Remove(itiDrawObject);
                itiGroup.m_listGroupObject.Insert(newIndex, itiDrawObject);
            }
            else
            {
                int newIndex = Math.Max(0, Math.Min(_itidocument.m_listObjects.IndexOf(itiDrawObject) - 1, _itidocument.m_listObjects.Count - 1));
                _itidocument.m_listObjects.Remove(itiDrawObject);
                _itidocument.m_listObjects.Insert(newIndex, itiDrawObject);
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            ShowProperty();
            _picturebox.Invalidate();
        }

        /// <summary>
        /// Aligns the top edges of all selected, unlocked objects with the top of the reference
        /// rectangle from GetStandRegion. Only vertical position changes, and at least two objects
        /// must be selected. Objects with SetLockRegion are skipped but still count toward the
        /// minimum.
        /// </summary>
        private void menuObjectAlignTop_Click(object sender, EventArgs e)
        {
            if (_itiobject_viewer.ObjectCount < 2)
            {
                return;
            }
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            RectangleF standRegion = ItiDrawObject.GetStandRegion(_itiobject_viewer.SelctedObjectAll);
            foreach (ItiDrawObject itiDrawObject in _itiobject_viewer.SelctedObjectAll)
            {
                if (!itiDrawObject.SetLockRegion)
                {
                    itiDrawObject.Region = new RectangleF(new PointF(itiDrawObject.Region.Left, standRegion.Top), itiDrawObject.Region.Size);
                    // Changing a member's region leaves its group's bounds stale. The group region
                    // is recalculated from all members, with m_bChildResize raised only for the
                    // duration of that assignment.
                    if (itiDrawObject.m_itiGroupParent != null && itiDrawObject.m_bIsGroupMember)
                    {
                        ItiGroup itiGroup = itiDrawObject.m_itiGroupParent as ItiGroup;
                        itiGroup.m_bChildResize = true;
                        itiGroup.Region = _itiobject_viewer.CalcGroupRegion(itiGroup.m_listGroupObject);
                        itiGroup.m_bChildResize = false;
                    }
                }
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            _picturebox.Invalidate();
            RefreshProperty();
        }

        /// <summary>
        /// Aligns bottom edges: each unlocked object's top becomes the reference bottom minus the
        /// object's own height, so its size is kept.
        /// </summary>
        private void menuObjectAlignBottom_Click(object sender, EventArgs e)
        {
            if (_itiobject_viewer.ObjectCount < 2)
            {
                return;
            }
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            RectangleF standRegion = ItiDrawObject.GetStandRegion(_itiobject_viewer.SelctedObjectAll);
            foreach (ItiDrawObject itiDrawObject in _itiobject_viewer.SelctedObjectAll)
            {
                if (!itiDrawObject.SetLockRegion)
                {
                    itiDrawObject.Region = new RectangleF(new PointF(itiDrawObject.Region.Left, standRegion.Bottom - itiDrawObject.Region.Height), itiDrawObject.Region.Size);
                    if (itiDrawObject.m_itiGroupParent != null && itiDrawObject.m_bIsGroupMember)
                    {
                        ItiGroup itiGroup = itiDrawObject.m_itiGroupParent as ItiGroup;
                        itiGroup.m_bChildResize = true;
                        itiGroup.Region = _itiobject_viewer.CalcGroupRegion(itiGroup.m_listGroupObject);
                        itiGroup.m_bChildResize = false;
                    }
                }
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            _picturebox.Invalidate();
            RefreshProperty();
        }

        /// <summary>
        /// Aligns left edges with the reference rectangle's left; vertical position and size are
        /// kept.
        /// </summary>
        private void menuObjectAlignLeft_Click(object sender, EventArgs e)
        {
            if (_itiobject_viewer.ObjectCount < 2)
            {
                return;
            }
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            RectangleF standRegion = ItiDrawObject.GetStandRegion(_itiobject_viewer.SelctedObjectAll);
            foreach (ItiDrawObject itiDrawObject in _itiobject_viewer.SelctedObjectAll)
            {
                if (!itiDrawObject.SetLockRegion)
                {
                    itiDrawObject.Region = new RectangleF(new PointF(standRegion.Left, itiDrawObject.Region.Top), itiDrawObject.Region.Size);
                    if (itiDrawObject.m_itiGroupParent != null && itiDrawObject.m_bIsGroupMember)
                    {
                        ItiGroup itiGroup = itiDrawObject.m_itiGroupParent as ItiGroup;
                        itiGroup.m_bChildResize = true;
                        itiGroup.Region = _itiobject_viewer.CalcGroupRegion(itiGroup.m_listGroupObject);
                        itiGroup.m_bChildResize = false;
                    }
                }
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            _picturebox.Invalidate();
            RefreshProperty();
        }

        /// <summary>
        /// Aligns right edges: left becomes the reference right minus the object's width. With
        /// reference right 500 and width 120, the new left is 380.
        /// </summary>
        private void menuObjectAlignRight_Click(object sender, EventArgs e)
        {
            if (_itiobject_viewer.ObjectCount < 2)
            {
                return;
            }
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            RectangleF standRegion = ItiDrawObject.GetStandRegion(_itiobject_viewer.SelctedObjectAll);
            foreach (ItiDrawObject itiDrawObject in _itiobject_viewer.SelctedObjectAll)
            {
                if (!itiDrawObject.SetLockRegion)
                {
                    itiDrawObject.Region = new RectangleF(new PointF(standRegion.Right - itiDrawObject.Region.Width, itiDrawObject.Region.Top), itiDrawObject.Region.Size);
                    if (itiDrawObject.m_itiGroupParent != null && itiDrawObject.m_bIsGroupMember)
                    {
                        ItiGroup itiGroup = itiDrawObject.m_itiGroupParent as ItiGroup;
                        itiGroup.m_bChildResize = true;
                        itiGroup.Region = _itiobject_viewer.CalcGroupRegion(itiGroup.m_listGroupObject);
                        itiGroup.m_bChildResize = false;
                    }
                }
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            _picturebox.Invalidate();
            RefreshProperty();
        }

        /// <summary>
        /// Despite its menu name, this centres objects vertically on the reference rectangle and
        /// keeps each object's left. With reference Top 100 and Height 200 the centre line is 200,
        /// so an object 50 high gets Top 175.
        /// </summary>
        private void menuObjectAlignCenter_Click(object sender, EventArgs e)
        {
            if (_itiobject_viewer.ObjectCount < 2)
            {
                return;
            }
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            RectangleF standRegion = ItiDrawObject.GetStandRegion(_itiobject_viewer.SelctedObjectAll);
            foreach (ItiDrawObject itiDrawObject in _itiobject_viewer.SelctedObjectAll)
            {
                if (!itiDrawObject.SetLockRegion)
                {
                    itiDrawObject.Region = new RectangleF(new PointF(itiDrawObject.Region.Left, standRegion.Top + standRegion.Height / 2f - itiDrawObject.Region.Height / 2f), itiDrawObject.Region.Size);
                    if (itiDrawObject.m_itiGroupParent != null && itiDrawObject.m_bIsGroupMember)
                    {
                        ItiGroup itiGroup = itiDrawObject.m_itiGroupParent as ItiGroup;
                        itiGroup.m_bChildResize = true;
                        itiGroup.Region = _itiobject_viewer.CalcGroupRegion(itiGroup.m_listGroupObject);
                        itiGroup.m_bChildResize = false;
                    }
                }
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            _picturebox.Invalidate();
            RefreshProperty();
        }

        /// <summary>
        /// Centres objects horizontally on the reference rectangle and keeps each object's top.
        /// With reference Left 0 and Width 400, an object 100 wide gets Left 150.
        /// </summary>
        private void menuObjectAlignMiddle_Click(object sender, EventArgs e)
        {
            if (_itiobject_viewer.ObjectCount < 2)
            {
                return;
            }
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            RectangleF standRegion = ItiDrawObject.GetStandRegion(_itiobject_viewer.SelctedObjectAll);
            foreach (ItiDrawObject itiDrawObject in _itiobject_viewer.SelctedObjectAll)
            {
                if (!itiDrawObject.SetLockRegion)
                {
                    itiDrawObject.Region = new RectangleF(new PointF(standRegion.Left + standRegion.Width / 2f - itiDrawObject.Region.Width / 2f, itiDrawObject.Region.Top), itiDrawObject.Region.Size);
                    if (itiDrawObject.m_itiGroupParent != null && itiDrawObject.m_bIsGroupMember)
                    {
                        ItiGroup itiGroup = itiDrawObject.m_itiGroupParent as ItiGroup;
                        itiGroup.m_bChildResize = true;
                        itiGroup.Region = _itiobject_viewer.CalcGroupRegion(itiGroup.m_listGroupObject);
                        itiGroup.m_bChildResize = false;
                    }
                }
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            _picturebox.Invalidate();
            RefreshProperty();
        }

        /// <summary>
        /// Spaces the vertical centres of three or more selected objects evenly. The topmost and
        /// bottommost centres stay fixed and the objects between are moved.
        /// </summary>
        private void menuObjectAlignEqualizeVertSpace_Click(object sender, EventArgs e)
        {
            if (_itiobject_viewer.ObjectCount < 3)
            {
                return;
            }
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            ItiDrawObject[] array = _itiobject_viewer.SelctedObjectAll.ToArray();
            // Exchange sort by vertical centre, ascending. It is quadratic, but selections are
            // small. The order decides which objects are the fixed ends and which slot each middle
            // object takes.
            for (int i = 0; i < array.Length - 1; i++)
            {
                for (int j = i + 1; j < array.Length; j++)
                {
                    if (array[i].Region.Top + array[i].Region.Height / 2f > array[j].Region.Top + array[j].Region.Height / 2f)
                    {
                        ItiDrawObject itiDrawObject = array[i];
                        array[i] = array[j];
                        array[j] = itiDrawObject;
                    }
                }
            }
            float firstCenter = array[0].Region.Top + array[0].Region.Height / 2f;
            float lastCenter = array[array.Length - 1].Region.Top + array[array.Length - 1].Region.Height / 2f;
            // Step between centres. Centres 100, 130 and 400 give a step of (400 - 100) / 2 = 150,
            // so the middle object's centre moves to 250.
            float step = (lastCenter - firstCenter) / (array.Length - 1);
            for (int k = 1; k < array.Length - 1; k++)
            {
                // A locked middle object keeps its place, but its slot is still counted. The other
                // objects are spaced as if it had moved.
                if (!array[k].SetLockRegion)
                {
                    array[k].Region = new RectangleF(new PointF(array[k].Region.Left, firstCenter + k * step - array[k].Region.Height / 2f), array[k].Region.Size);
                    if (array[k].m_itiGroupParent != null && array[k].m_bIsGroupMember)
                    {
                        ItiGroup itiGroup = array[k].m_itiGroupParent as ItiGroup;
                        itiGroup.m_bChildResize = true;
                        itiGroup.Region = _itiobject_viewer.CalcGroupRegion(itiGroup.m_listGroupObject);
                        itiGroup.m_bChildResize = false;
                    }
                }
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            _picturebox.Invalidate();
            RefreshProperty();
        }

        /// <summary>
        /// Horizontal counterpart of the vertical spacing command, using horizontal centres. Any
        /// exception is written to the log through ItiApp.WriteBJYLogFile instead of reaching the
        /// user. Moves made before the exception stay, and the undo snapshot has already been
        /// recorded.
        /// </summary>
        private void menuObjectAlignEqualizeHorzSpace_Click(object sender, EventArgs e)
        {
            if (_itiobject_viewer.ObjectCount < 3)
            {
                return;
            }
            try
            {
                ItiUndoRedoAction.Add(_itidocument.m_listObjects);
                ItiDrawObject[] array = _itiobject_viewer.SelctedObjectAll.ToArray();
                for (int i = 0; i < array.Length - 1; i++)
                {
                    for (int j = i + 1; j < array.Length; j++)
                    {
                        if (array[i].Region.Left + array[i].Region.Width / 2f > array[j].Region.Left + array[j].Region.Width / 2f)
                        {
                            ItiDrawObject itiDrawObject = array[i];
                            array[i] = array[j];
                            array[j] = itiDrawObject;
                        }
                    }
                }
                float firstCenter = array[0].Region.Left + array[0].Region.Width / 2f;
                float lastCenter = array[array.Length - 1].Region.Left + array[array.Length - 1].Region.Width / 2f;
                // Centres at 50, 60 and 250 give a step of 100, so the middle object's horizontal
                // centre moves to 150.
                float step = (lastCenter - firstCenter) / (array.Length - 1);
                for (int k = 1; k < array.Length - 1; k++)
                {
                    if (!array[k].SetLockRegion)
                    {
                        array[k].Region = new RectangleF(new PointF(firstCenter + k * step - array[k].Region.Width / 2f, array[k].Region.Top), array[k].Region.Size);
                        if (array[k].m_itiGroupParent != null && array[k].m_bIsGroupMember)
                        {
                            ItiGroup itiGroup = array[k].m_itiGroupParent as ItiGroup;
                            itiGroup.m_bChildResize = true;
                            itiGroup.Region = _itiobject_viewer.CalcGroupRegion(itiGroup.m_listGroupObject);
                            itiGroup.m_bChildResize = false;
                        }
                    }
                }
                _itidocument.IsModified = true;
                UpdateToolStrip();
                _picturebox.Invalidate();
                RefreshProperty();
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// Gives every unlocked selected object the height of the reference size from GetStandSize.
        /// Widths and the Size setter's handling of position are left to ItiDrawObject.
        /// </summary>
        private void menuObjectAlignEqualizeHeight_Click(object sender, EventArgs e)
        {
            if (_itiobject_viewer.ObjectCount < 2)
            {
                return;
            }
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            SizeF standSize = ItiDrawObject.GetStandSize(_itiobject_viewer.SelctedObjectAll);
            foreach (ItiDrawObject itiDrawObject in _itiobject_viewer.SelctedObjectAll)
            {
                if (!itiDrawObject.SetLockRegion)
                {
                    itiDrawObject.Size = new SizeF(itiDrawObject.Size.Width, standSize.Height);
                    if (itiDrawObject.m_itiGroupParent != null && itiDrawObject.m_bIsGroupMember)
                    {
                        ItiGroup itiGroup = itiDrawObject.m_itiGroupParent as ItiGroup;
                        itiGroup.m_bChildResize = true;
                        itiGroup.Region = _itiobject_viewer.CalcGroupRegion(itiGroup.m_listGroupObject);
                        itiGroup.m_bChildResize = false;
                    }
                }
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            _picturebox.Invalidate();
            RefreshProperty();
        }

        /// <summary>
        /// Gives every unlocked selected object the reference width and keeps its own height.
        /// </summary>
        private void menuObjectAlignEqualizeWidth_Click(object sender, EventArgs e)
        {
            if (_itiobject_viewer.ObjectCount < 2)
            {
                return;
            }
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            SizeF standSize = ItiDrawObject.GetStandSize(_itiobject_viewer.SelctedObjectAll);
            foreach (ItiDrawObject itiDrawObject in _itiobject_viewer.SelctedObjectAll)
            {
                if (!itiDrawObject.SetLockRegion)
                {
                    itiDrawObject.Size = new SizeF(standSize.Width, itiDrawObject.Size.Height);
                    if (itiDrawObject.m_itiGroupParent != null && itiDrawObject.m_bIsGroupMember)
                    {
                        ItiGroup itiGroup = itiDrawObject.m_itiGroupParent as ItiGroup;
                        itiGroup.m_bChildResize = true;
                        itiGroup.Region = _itiobject_viewer.CalcGroupRegion(itiGroup.m_listGroupObject);
                        itiGroup.m_bChildResize = false;
                    }
                }
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            _picturebox.Invalidate();
            RefreshProperty();
        }

        /// <summary>
        /// Sets both width and height to the reference size. Shapes other than lines, and any
        /// object that reports CanRotate, are resized through the Size property. All other objects
        /// get a new Region at their current location.
        /// </summary>
        private void menuObjectAlignEqualizeSize_Click(object sender, EventArgs e)
        {
            if (_itiobject_viewer.ObjectCount < 2)
            {
                return;
            }
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            SizeF standSize = ItiDrawObject.GetStandSize(_itiobject_viewer.SelctedObjectAll);
            foreach (ItiDrawObject itiDrawObject in _itiobject_viewer.SelctedObjectAll)
            {
                if (!itiDrawObject.SetLockRegion)
                {
                    if (itiDrawObject is ItiShape && ((ItiShape)itiDrawObject).m_shape != ItiKindShape.line || 
                        itiDrawObject.CanRotate)
                    {
                        itiDrawObject.Size = standSize;
                    }
                    else
                    {
                        itiDrawObject.Region = new RectangleF(itiDrawObject.Region.Location, standSize);
                    }
                    if (itiDrawObject.m_itiGroupParent != null && itiDrawObject.m_bIsGroupMember)
                    {
                        ItiGroup itiGroup = itiDrawObject.m_itiGroupParent as ItiGroup;
                        itiGroup.m_bChildResize = true;
                        itiGroup.Region = _itiobject_viewer.CalcGroupRegion(itiGroup.m_listGroupObject);
                        itiGroup.m_bChildResize = false;
                    }
                }
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            _picturebox.Invalidate();
            RefreshProperty();
        }

        /// <summary>
        /// Moves the single selected object to the end of its list, the end that Object_Order_Front
        /// steps toward. The object list window is then refreshed if it is open.
        /// </summary>
        private void menuObjectOrderTop_Click(object sender, EventArgs e)
        {
            if (_itiobject_viewer.ObjectCount != 1)
            {
                return;
            }
            ItiDrawObject itiDrawObject = _itiobject_viewer.SelctedObject;
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            if (itiDrawObject.m_bIsGroupMember && itiDrawObject.m_itiGroupParent != null)
            {
                ItiGroup itiGroup = itiDrawObject.m_itiGroupParent as ItiGroup;
                itiGroup.m_listGroupObject.Remove(itiDrawObject);
                itiGroup.m_listGroupObject.Add(itiDrawObject);
            }
            else
            {
                _itidocument.m_listObjects.Remove(itiDrawObject);
                _itidocument.m_listObjects.Add(itiDrawObject);
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            ShowProperty();
            _picturebox.Invalidate();
            if (this.form_view_objects != null)
                form_view_objects.Restore();
        }

        /// <summary>
        /// Moves the single selected object to the start of its list. It is the counterpart of
        /// menuObjectOrderTop_Click.
        /// </summary>
        private void menuObjectOrderBottom_Click(object sender, EventArgs e)
        {
            if (_itiobject_viewer.ObjectCount != 1)
            {
                return;
            }
            ItiDrawObject itiDrawObject = _itiobject_viewer.SelctedObject;
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            if (itiDrawObject.m_itiGroupParent != null && itiDrawObject.m_bIsGroupMember)
            {
                ItiGroup itiGroup = itiDrawObject.m_itiGroupParent as ItiGroup;
                itiGroup.m_listGroupObject.Remove(itiDrawObject);
                itiGroup.m_listGroupObject.Insert(0, itiDrawObject);
            }
            else
            {
                _itidocument.m_listObjects.Remove(itiDrawObject);
                _itidocument.m_listObjects.Insert(0, itiDrawObject);
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            ShowProperty();
            _picturebox.Invalidate();
            if (this.form_view_objects != null)
                form_view_objects.Restore();
        }

        /// <summary>
        /// Menu wrapper around Object_Order_Front. Only this path refreshes the object list window;
        /// callers of Object_Order_Front itself do not.
        /// </summary>
        private void menuObjectOrderFront_Click(object sender, EventArgs e)
        {
            Object_Order_Front();
            if (this.form_view_objects != null)
                form_view_objects.Restore();
        }

        private void menuObjectOrderBack_Click(object sender, EventArgs e)
        {
            Object_Order_Back();
            if (this.form_view_objects != null)
                form_view_objects.Restore();
        }

        /// <summary>
        /// Starts a new document. If formula-edit selection mode is active, the command is refused
        /// with a message. If the selected object is an ItiRectSet, the command is passed to
        /// RectSetDlgFunction and no new document is made. If CloseDocument returns false, the
        /// command stops.
        /// </summary>
        private void menuFileNew_Click(object sender, EventArgs e)
        {
            if (ItiObjectView.IsSelectObjectModeForFormulaEdit)
            {
                MessageBox.Show(Resources.MsgEquInputSettle);
                return;
            }
            ItiObjectView.IsSelectObjectModeForFormulaEdit = false;
            if (_itiobject_viewer != null && _itiobject_viewer.SelctedObjectAll != null && _itiobject_viewer.ObjectCount > 0 && _itiobject_viewer.SelctedObject is ItiRectSet)
            {
                ItiRectSet itiRectSet = (ItiRectSet)_itiobject_viewer.SelctedObject;
                _itiobject_viewer.RectSetDlgFunction(sender, itiRectSet);
                return;
            }
            if (!CloseDocument())
            {
                return;
            }
            pnProperty.Visible = false;
            pnObjList.Visible = false;
            // The ruler setting is read from the old document here, before CreateDocument replaces
            // _itidocument.
            m_bShowRuler = (_itidocument != null && _itidocument.m_bIsRulerOn);
            CreateDocument();
            ShowRuler(false);
            // Column 2 and row 2 of the layout are collapsed to zero size, so panes from the
            // previous document do not stay open.
            tableLayoutPane.ColumnStyles[2].Width = 0f;
            tableLayoutPane.RowStyles[2].Height = 0f;
            UpdateToolStrip();
            Invalidate(true);
            TextEditor.Visible = false;
            ItiApp.MainFrame.ClearProperty();
            UpdateTitleBar();
            // When a drag-and-drop triggers this command, the startup dialog is not shown, because
            // the dropped item supplies the content.
            if (e is DragEventArgs)
            {
                ShowStartUpDlg(false);
            }
            else
            {
                ShowStartUpDlg(true);
            }
            menuViewSwitchToolbarIcon.Checked = ItiRegistry.AutoValue.IsToolbarBig;
            // A fresh document starts with no undo history and counts as unmodified, even though
            // setup above may have set the flag. The undo counter starts at 1 here, whereas open
            // and save reset it to 0.
            ItiUndoRedoAction.ClearHistory();
            _itidocument.IsModified = false;
            m_nUndoRedoCounter = 1;
        }

        /// <summary>
        /// Opens a document chosen in a file dialog, after CanDoOperation allows it. The chosen
        /// file must end in one of the accepted extensions, and picking the file that is already
        /// open does nothing.
        /// </summary>
        private void menuFileOpen_Click(object sender, EventArgs e)
        {
            ItiObjectView.IsSelectObjectModeForFormulaEdit = false;
            if (_itiobject_viewer != null && _itiobject_viewer.SelctedObjectAll != null && !CanDoOperation(sender))
                return;
            var dialog = new OpenFileDialog();
            var strPreviousFilePath = ItiRegistry.AutoValue.PreviousFilePath;
            // The dialog starts in the folder of the last opened file: everything up to and
            // including the last path separator. If the stored path has none, LastIndexOf gives
            // -1 and the directory becomes empty.
            dialog.InitialDirectory = strPreviousFilePath.Substring(0, strPreviousFilePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
            dialog.Filter = Resources.FilterItiFileOpen;
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            ShowStartUpDlg(false);
            string fileName = dialog.FileName;
            // The extension test is case-sensitive EndsWith, so only lower-case extensions are
            // accepted.
            if (!fileName.EndsWith(".tp5") && !fileName.EndsWith(".tp4") && !fileName.EndsWith(".tp3") && !fileName.EndsWith(".tp2") && !fileName.EndsWith(".td2")) 
            {
                // The message shows only the file name after the last path separator, followed by the
                // resource text.
                MessageBox.Show(fileName.Substring(fileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1, fileName.Length - fileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) - 1) + Resources.InvalidBackImageName, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (_itidocument != null && fileName == _itidocument.m_strFileName)
                return;
            // The return value of CloseDocument is not used; a cancelled close is detected through
            // m_bCancel.
            CloseDocument();
            if (m_bCancel)
                return;
            // History is cleared both before and after OpenFile, so no entries made while loading
            // survive.
            ItiUndoRedoAction.ClearHistory();
            OpenFile(fileName);
            ItiRegistry.AutoValue.PreviousFilePath = fileName;
            // The zoom box shows the loaded zoom as a whole percentage; for example, an m_fZoom of
            // 1.25 becomes "125%".
            toolStripComboBoxZoom.Text = Convert.ToString(Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * 100f)) + "%";
            ItiUndoRedoAction.ClearHistory();
            ItiApp.MainFrame.ClearProperty();
            _picturebox.Invalidate();
            // Only table links whose IsGeneralizedFontSize is set are touched: the flag is written
            // back with its current value and the object is invalidated.
            foreach (ItiDrawObject itiDrawObject in _itidocument.m_listObjects)
            {
                if (itiDrawObject is ItiTableLink && ((ItiTableLink)itiDrawObject).IsGeneralizedFontSize)
                {
                    ((ItiTableLink)itiDrawObject).IsGeneralizedFontSize = ((ItiTableLink)itiDrawObject).IsGeneralizedFontSize;
                    itiDrawObject.Invalidate();
                }
            }
            m_nUndoRedoCounter = 0;
        }

        /// <summary>
        /// Saves the current document if it has changes. The text editor is hidden and disabled
        /// first, before CanDoOperation is asked whether saving may proceed.
        /// </summary>
        private void menuFileSave_Click(object sender, EventArgs e)
        {
            if (_itidocument == null)
                return;
            TextEditor.Visible = false;
            TextEditor.Enabled = false;
            if (!CanDoOperation(sender))
                return;
            if (_itidocument.IsModified)
            {
                // The command falls back to Save As when the document has no name, still has the
                // untitled resource name, or was not a .tp5 file. Documents opened from older
                // formats are therefore never overwritten in place.
                if (_itidocument.m_strFileName == "" || _itidocument.m_strFileName == Resources.NoTitle || !_itidocument.m_strFileName.EndsWith(".tp5"))
                {
                    menuFileSaveAs_Click(sender, e);
                }
                else
                {
                    FileSave(_itidocument.m_strFileName);
                }
                UpdateToolStrip();
            }
            // The undo counter is reset even when the document was unmodified and nothing was
            // written.
            m_nUndoRedoCounter = 0;
        }
    }
}
