/*
 * Handles mouse input on the three ruler panels and opens, saves, closes and creates documents,
 * including the recent-file menu. Ruler handlers turn mouse positions into _picturebox client
 * coordinates, draw dotted preview lines straight onto the picture box while the button is held,
 * and commit a guide or view origin on release. OpenFile calls CloseDocument and then
 * CreateDocument before loading, then may replace _itidocument with a deserialized one and rebuild
 * _itiobject_viewer around it. _itidocument and _itiobject_viewer are the shared state that every
 * method here reads, and CloseDocument sets both to null.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Alrinex.MainClasses;
using Alrinex.Objects;
using Alrinex.Properties;
using Alrinex.PropSheet.Commons;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Alrinex.Extension;

namespace Alrinex
{
    internal partial class MainFrame : Form
    {
        private void panelVRuler_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left &&
                _itidocument.m_bIsRulerOn)
            {
                // A guide drag can only start with the left button while rulers are shown;
                // MouseMove and MouseUp below only check the button.
                _itidocument.m_bIsGuideOn = true;

                cursorPre = Cursor;
                Cursor = Cursors.VSplit;
                // Keeps the press position in picture box client coordinates, using the same
                // conversion as the handlers below.
                m_ptButtonPos = _picturebox.PointToClient(panelOriginRuler.PointToScreen(e.Location));
            }
        }

        private void panelVRuler_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            Point ptPos = e.Location;	// on panelOriginRuler
            ptPos = _picturebox.PointToClient(panelOriginRuler.PointToScreen(ptPos));
            Rectangle rectXImage = _picturebox.RectangleToClient(_picturebox.Parent.RectangleToScreen(_picturebox.Parent
                .ClientRectangle));

            // Invalidate followed by Update repaints the picture box at once, which wipes the
            // previous preview line; without it each move would leave another dotted line behind.
            _picturebox.Invalidate();
            _picturebox.Update();

            Pen pen = new Pen(Color.Black);
            pen.DashStyle = DashStyle.Dot;
            Graphics gr = _picturebox.CreateGraphics();
            // Draws from the top of the parent's visible client area, converted into picture box
            // coordinates, down to the picture box's full height.
            gr.DrawLine(pen, ptPos.X, rectXImage.Y, ptPos.X, _picturebox.Height);

            gr.Dispose();
            gr = null;
            pen.Dispose();

            // The caret position is handed over in the coordinates of the picture box's parent,
            // not the picture box itself.
            DrawRulerCaret(_picturebox.Parent.PointToClient(panelVRuler.PointToScreen(e.Location)));

            // The cursor test runs in screen coordinates, so the split cursor shows only while the
            // pointer is over the visible image area.
            ptPos = panelOriginRuler.PointToScreen(e.Location);
            rectXImage = _picturebox.Parent.RectangleToScreen(_picturebox.Parent.ClientRectangle);
            if (rectXImage.Contains(ptPos))
            {
                Cursor = Cursors.VSplit;
                return;
            }
            Cursor = Cursors.Default;
        }

        private void panelVRuler_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            Point ptPos = e.Location;	// on panelOriginRuler
            ptPos = _picturebox.PointToClient(panelOriginRuler.PointToScreen(ptPos));

            PointF ptfPos;
            // Guides are stored in document units: in pixel mode the screen position is divided by
            // the zoom (x 300 at zoom 1.5 gives 200); otherwise ItiObjectView.ConvertToUnitPoint
            // does the conversion.
            if (!ItiDocument.DisplaySystemPixelUnit)
                ptfPos = ItiObjectView.ConvertToUnitPoint(ptPos);
            else
                ptfPos =
                    new PointF((ptPos.X) / ItiApp.MainFrame.Document.m_fZoom, (ptPos.Y) / ItiApp.MainFrame.Document.m_fZoom);
            _picturebox.Update();

            Cursor = Cursors.Default;

            // Drops guides past the right edge of the background image; in unit mode the limit is
            // the width in points, so 1440 pixels at 144 dpi gives 72 / 144 * 1440 = 720.
            if (ptfPos.X > (ItiDocument.DisplaySystemPixelUnit ? 1f : 72f / _itidocument.BackgroundImage.HorizontalResolution) * _itidocument.BackgroundImage.Width) return;

            // The new guide becomes the only selected guide, and any horizontal guide selection is
            // also cleared.
            _itidocument.m_listVGuide.Add(ptfPos.X);
            _itiobject_viewer.m_listSelectedVGuide.Clear();
            _itiobject_viewer.m_listSelectedHGuide.Clear();
            _itiobject_viewer.m_listSelectedVGuide.Add(ptfPos.X);
            _picturebox.Invalidate();
            UpdateToolStrip();
        }

        private void panelOriginRuler_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            Point ptPos = e.Location;	// panelOriginRuler上の位置
            ptPos = _picturebox.PointToClient(panelOriginRuler.PointToScreen(ptPos));
            _picturebox.Invalidate();
            _picturebox.Update();

            Cursor = Cursors.Default;
            // A release left of or above the picture box keeps the old origin.
            if (ptPos.X < 0 || ptPos.Y < 0) return;

            // The offset is stored in raw picture box pixels, implicitly widened to PointF, with
            // no zoom or unit conversion.
            _itidocument.m_ptViewOffset = ptPos;
        }

        private void panelOriginRuler_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left &&
                _itidocument.m_bIsRulerOn)
            {
                cursorPre = Cursor;
                Cursor = Cursors.Cross;
            }
        }

        private void panelOriginRuler_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            Point ptPos = e.Location;	// on panelOriginRuler
            ptPos = _picturebox.PointToClient(panelOriginRuler.PointToScreen(ptPos));
            Rectangle rectXImage = _picturebox.RectangleToClient(_picturebox.Parent.RectangleToScreen(_picturebox.Parent
                .ClientRectangle));

            _picturebox.Invalidate();
            _picturebox.Update();

            Pen pen = new Pen(Color.Black);
            pen.DashStyle = DashStyle.Dot;
            Graphics gr = _picturebox.CreateGraphics();
            // Draws a crosshair: one horizontal and one vertical dotted line through the pointer.
            gr.DrawLine(pen, rectXImage.X, ptPos.Y, _picturebox.Width, ptPos.Y);
            gr.DrawLine(pen, ptPos.X, rectXImage.Y, ptPos.X, _picturebox.Height);

            gr.Dispose();
            gr = null;

            DrawRulerCaret(_picturebox.Parent.PointToClient(panelOriginRuler.PointToScreen(e.Location)));

            ptPos = panelOriginRuler.PointToScreen(e.Location);
            rectXImage = _picturebox.Parent.RectangleToScreen(_picturebox.Parent.ClientRectangle);
            if (rectXImage.Contains(ptPos))
            {
                Cursor = Cursors.Cross;
                return;
            }
            Cursor = Cursors.Default;
        }

        private void panelOriginRuler_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!_itidocument.m_bIsRulerOn)
                return;

            // Double-click puts the origin back at 0,0; both rulers are repainted because their
            // labels depend on it.
            _itidocument.m_ptViewOffset = new PointF(0.0f, 0.0f);
            panelHRuler.Invalidate();
            panelVRuler.Invalidate();
        }

        /// <summary>
        /// Returns false when the same unmodified file is already open, when the user cancels
        /// closing the current document, or when loading fails; otherwise returns true after
        /// refreshing the view.
        /// </summary>
        private bool OpenFile(string strFileName)	// called when starts up application
        {
            if (_itidocument != null &&
                strFileName == _itidocument.m_strFileName && !_itidocument.IsModified)
                return false;

            // The binder is set on the formatter so that type resolution during Deserialize goes
            // through ItiDocumentBinder.
            BinaryFormatter binFormat = new BinaryFormatter { Binder = new ItiDocumentBinder() };
            FileStream fileStream = null;

            // CloseDocument may ask to save; Cancel there stops the open and leaves the current
            // document in place.
            if (!CloseDocument())
                return false;

            // A fresh document is needed for the Jalrelin3 branch, which loads into it, and is
            // replaced in the binary branch.
            CreateDocument();

            // Every extension other than .tp5, .tp4 included, shows the old-version notice.
            if (Path.GetExtension(strFileName) != ".tp5")
                MessageBox.Show(Resources.NotifyOldVersionFile, Application.ProductName);

            // Anything that is neither .tp5 nor .tp4 is read by OpenJalrelin3File.
            if (Path.GetExtension(strFileName) != ".tp5" &&
                Path.GetExtension(strFileName) != ".tp4")
            {
                _itidocument.OpenJalrelin3File(strFileName);
                _itidocument.m_strFileName =
                    strFileName;

                _itidocument.IsModified = true; // in order to make thumbnails
                DockPropertyAndObjList();
                ItiApp.MainFrame.ShowProperty();
            }
            else
            {
                // A .tp4 file is first converted by Jalrelin4Linker, and the path it returns is
                // opened; ItiApp.IsTP4 records this.
                if (Path.GetExtension(strFileName) != ".tp5")
                {
                    fileStream =
                        new FileStream(Jalrelin4Linker.ConvertToAlrinex(strFileName), FileMode.Open);
                    ItiApp.IsTP4 = true;
                }
                else
                {
                    fileStream =
                        new FileStream(strFileName, FileMode.Open);
                }

                // Any exception from Deserialize is shown and leaves _itidocument null; a
                // SerializationException gets the file-specific message instead of the exception
                // text.
                try
                {
                    _itidocument = (ItiDocument)binFormat.Deserialize(fileStream);
                }
                catch (Exception ex)
                {
                    if (ex is SerializationException)
                    {
                        MessageBox.Show(string.Format(Resources.FileNoFile, strFileName), Application.ProductName);
                        _itidocument = null;
                    }
                    else
                    {
                        MessageBox.Show(ex.Message, Application.ProductName);
                        _itidocument = null;
                    }
                }
                fileStream.Close();
                if (_itidocument == null)
                {
                    // On failure a new blank document is started through the File New handler
                    // before returning false.
                    menuFileNew_Click(this, new EventArgs());
                    return false;
                }

                _itidocument.m_strFileName = strFileName;

                // The viewer made by CreateDocument is bound to the discarded document, so a new
                // one is built for the loaded one.
                _itiobject_viewer = new ItiObjectView(_itidocument);

                // A loaded document without a background image counts as a failed load.
                bool bSuccess = (_itidocument.BackgroundImage != null);
                if (!bSuccess)
                {
                    menuFileNew_Click(this, new EventArgs());
                    return false;
                }
                foreach (ItiDrawObject item in _itidocument.m_listObjects)
                {
                    if (item is ItiRectSet) _itiobject_viewer.SelctedObjectAll.Add(item);
                }
                // Only .tp4 files reach this branch without being .tp5; their shapes and images,
                // inside groups too, get new indices from GetAvailableObjectIndex.
                if (Path.GetExtension(strFileName) != ".tp5")
                {
                    foreach (ItiDrawObject item in _itidocument.m_listObjects)
                    {
                        if (item is ItiShape || item is ItiImage)
                        {
                            item.Index = _itidocument.GetAvailableObjectIndex(item.GetType());
                        }
                        else if (item is ItiTableLink)
                        {
                            // Assigning the property to itself runs its setter again on the loaded
                            // object.
                            item.IsNoBackColor = item.IsNoBackColor;
                        }
                        else if (item is ItiGroup)
                        {
                            foreach (ItiDrawObject itiDrawObject in ((ItiGroup)item).m_listGroupObject)
                            {
                                if (itiDrawObject is ItiShape || itiDrawObject is ItiImage)
                                {
                                    itiDrawObject.Index =
                                        _itidocument.GetAvailableObjectIndex(itiDrawObject.GetType());
                                }
                            }
                        }
                    }
                }

                DockPropertyAndObjList();
                ItiApp.MainFrame.ShowProperty();

                // A converted .tp4 document starts out modified so CloseDocument will later offer
                // to save it; a .tp5 file opens unmodified.
                if (Path.GetExtension(strFileName) != ".tp5") _itidocument.IsModified = true;
                else _itidocument.IsModified = false;

                foreach (ItiDrawObject item in _itidocument.m_listObjects)
                {
                    if (item is ItiGroup)
                    {
                        ((ItiGroup)item).m_bDrawOutLine = true;
                    }
                }

                _itidocument.m_itiTable.HookEditor();


                {
                    // Every row gets the same CustomCellType instance in columns 1 onward; column
                    // 0 keeps its cell type.
                    if (fpSpread.Sheets.Count > 0)
                    {
                        var t = new CustomCellType {FormatString = "N"};

                        for (int r = 0; r < fpSpread.Sheets[0].Rows.Count; r++)
                        {
                            for (int c = 1; c < fpSpread.Sheets[0].Columns.Count; c++)
                            {
                                fpSpread.Sheets[0].Cells[r, c].CellType = t;
                            }
                        }

                        // A stored zoom of zero or below falls back to 1.0, which the combo box
                        // shows as 100%.
                        if (_itidocument.m_fTableZoom <= 0.0f)
                            _itidocument.m_fTableZoom = 1.0f;
                        fpSpread.ZoomFactor = _itidocument.m_fTableZoom;
                        // The int cast truncates, so a zoom of 0.333 is shown as 33%.
                        toolStripComboBoxTableZoom.Text =
                            Convert.ToString((int)(fpSpread.ZoomFactor * 100)) + "%";
                    }

                    // Points every top-level object, each table link's rects and each group member
                    // back at the loaded document; the continue skips the label-table check for
                    // links.
                    foreach (ItiDrawObject item in _itidocument.m_listObjects)
                    {
                        item.m_pDocument = _itidocument;
                        if (item is ItiTableLink)
                        {
                            foreach (ItiRect r in ((ItiTableLink)item).m_listLinkRect) r.m_pDocument = _itidocument;
                            continue;
                        }
                        // Self-assigning BeginRow runs its setter on label tables, both top-level
                        // and inside groups.
                        if (item is ItiLabelTable)
                        {
                            ((ItiLabelTable)item).BeginRow = ((ItiLabelTable)item).BeginRow;
                        }
                        else if (item is ItiGroup)
                        {
                            foreach (ItiDrawObject draw in ((ItiGroup)item).m_listGroupObject)
                            {
                                draw.m_pDocument = _itidocument;
                                if (draw is ItiLabelTable)
                                {
                                    ((ItiLabelTable)draw).BeginRow = ((ItiLabelTable)draw).BeginRow;
                                }
                            }
                        }
                    }
                }
            }
            // Runs after both loading branches, so ruler, zoom and title are refreshed however the
            // file was read.
            ShowRuler(_itidocument.m_bIsRulerOn);

            if (_itidocument.m_bIsAllView)
                toolStripBackgroundZoomAll_Click(_picturebox, null);
            else
                ResizeBackScreen(_picturebox, new EventArgs());
            // Convert.ToInt32 rounds to nearest here, unlike the truncating cast used for the
            // table zoom.
            toolStripComboBoxZoom.Text = Convert.ToString(Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * 100)) + "%";

            UpdateTitleBar();
            UpdateRecentFileList(strFileName);
            return true;
        }

        /// <summary>
        /// The document's file name is changed before writing, so it keeps the new name even if the
        /// write fails.
        /// </summary>
        public void FileSave(string strFileName)
        {
            _itidocument.m_strFileName = strFileName;

            BinaryFormatter binFormat = new BinaryFormatter();
            FileStream fileStream = null;

            try
            {
                // FileMode.Create overwrites an existing file.
                fileStream = new FileStream(strFileName, FileMode.Create);
                if (_itidocument != null)
                    binFormat.Serialize(fileStream, _itidocument);
            }
            catch (FileNotFoundException e)
            {
                // Either caught exception returns early, leaving IsModified unchanged; other
                // exceptions propagate after the finally block closes the stream.
                ItiApp.WriteBJYLogFile(e.ToString());
                return;
            }
            catch (UnauthorizedAccessException e)
            {
                MessageBox.Show("権限がありません。\n" + e.Message, Application.ProductName);
                return;
            }
            finally
            {
                if (fileStream != null)
                {
                    binFormat = null;
                    fileStream.Close();
                    fileStream = null;
                }
            }
            _itidocument.IsModified = false;

            UpdateRecentFileList(strFileName);
            UpdateTitleBar();
        }

        /// <summary>
        /// A non-empty name updates the stored list and then calls itself with an empty string,
        /// which only rebuilds the menu from that list.
        /// </summary>
        public void UpdateRecentFileList(string strFileName)
        {
            StringCollection strRecentFile = ItiRegistry.AutoValue.RecentFileList;

            if (strFileName != "")
            {
                // Names without a directory separator are ignored and not added to the list.
                if (strFileName.IndexOf(Path.DirectorySeparatorChar) == -1) return;
                // The most recent file is kept at the end: an existing entry is moved there, and a
                // new one is appended.
                if (strRecentFile.IndexOf(strFileName) != -1)
                {
                    strRecentFile.RemoveAt(strRecentFile.IndexOf(strFileName));
                    strRecentFile.Add(strFileName);
                }
                else
                {
                    strRecentFile.Add(strFileName);
                    // Keeps at most 8 entries by dropping the oldest from the front.
                    while (strRecentFile.Count > 8)
                        strRecentFile.RemoveAt(0);
                }
                ItiRegistry.AutoValue.RecentFileList = strRecentFile;
                UpdateRecentFileList("");
                return;
            }

            if (strRecentFile != null && strRecentFile.Count > 0)
            {
                // The old entries are the items between the two separators; each is removed at the
                // same index until none remain.
                int m_nFileSep = menuFile.DropDownItems.IndexOf(toolStripSeparatorBeforeRecent) + 1;
                int nOldRecent =
                    menuFile.DropDownItems.IndexOf(toolStripSeparatorAfterRecent) - m_nFileSep;
                for (int i = 0; i < nOldRecent; i++)
                    menuFile.DropDownItems.RemoveAt(m_nFileSep);

                // Inserting each entry at the same index reverses the order, so [a, b, c] is shown
                // as c, b, a, with the newest on top; names count down, so c is File1 and a is
                // File3.
                for (int n = 0; n < strRecentFile.Count; n++)
                {
                    if (strRecentFile[n] == "" || strRecentFile[n].IndexOf(Path.DirectorySeparatorChar) == -1) continue;
                    // Drops later entries equal to the current one from the in-memory list before
                    // making its menu item.
                    for (int m = n + 1; m < strRecentFile.Count; m++)
                    {
                        if (strRecentFile[n] == strRecentFile[m])
                            strRecentFile.RemoveAt(m);
                    }
                    ToolStripMenuItem menuItem = new ToolStripMenuItem();
                    menuItem.Name = "File" + (strRecentFile.Count - n);
                    menuItem.Size = menuFileNew.Size;
                    menuItem.Text = strRecentFile[n];
                    menuItem.Click += new EventHandler(menuFileMRU_Click);
                    menuFile.DropDownItems.Insert(m_nFileSep, menuItem);
                }
            }
        }

        /// <summary>
        /// Makes an empty document, binds a new viewer to it and clears the .tp4 flag; callers
        /// replace any previous document without disposing it here.
        /// </summary>
        public void CreateDocument()
        {
            _itidocument = new ItiDocument();
            _itiobject_viewer = new ItiObjectView(_itidocument);

            ItiApp.IsTP4 = false;
        }

        private bool CloseDocument()
        {
            // The save prompt appears only for a modified document that has a background image.
            if (_itidocument != null && _itidocument.IsModified &&
                _itidocument.BackgroundImage != null)
            {
                TextEditor.Visible = false;
                TextEditor.Enabled = false;

                // m_bCancel is cleared first so that a value set by menuFileSave_Click can be read
                // after it returns; true there aborts the close.
                m_bCancel = false;
                switch (MessageBox.Show(Resources.NotifyFileSave,
                    Application.ProductName,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning))
                {
                    case DialogResult.No:
                        break;
                    case DialogResult.Yes:
                        menuFileSave_Click(this, null);
                        if (m_bCancel) return false;
                        break;
                    case DialogResult.Cancel:
                        // Setting m_bCancel also tells callers that the user backed out.
                        m_bCancel = true;
                        return false;
                    default:
                        break;
                }
            }

            // The spreadsheet is reset and emptied before the document is disposed.
            fpSpread.Reset();
            fpSpread.Sheets.Clear();

            StoreToolbarLocation();

            if (_itidocument != null)
            {
                // Each drawing object is disposed before the list is cleared and the document
                // itself is disposed.
                for (int i = 0; i < _itidocument.m_listObjects.Count; i++)
                {
                    ItiDrawObject obj = _itidocument.m_listObjects[i];
                    obj.Dispose();
                }

                ItiApp.MainFrame.ForcedEdit_LabelTable = null;

                _itidocument.m_listObjects.Clear();

                _itidocument.Dispose();
            }

            if (_itiobject_viewer != null)
                _itiobject_viewer.Dispose();

            // Both fields are set to null even if no document was open.
            _itidocument = null;
            _itiobject_viewer = null;

            // The text-object and object-list windows are closed along with the document.
            if (form_view_text_object != null) form_view_text_object.Close();
            if (form_view_objects != null) form_view_objects.Close();

            listHeight = null;
            listWidth = null;
            // Forces a garbage collection after the large document graph has been released.
            GC.Collect();

            return true;    // 成功
        }
    }
}
