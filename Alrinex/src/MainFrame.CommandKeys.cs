/*
 * Routes keyboard shortcuts for the main drawing window, and builds, loads and closes the form
 * itself. ProcessCmdKey tries its handlers in a fixed order: nudging, deleting, cutting and
 * copying the canvas selection; Tab over a background image; row navigation in the single-sheet
 * table panel; leaving change-original mode with Escape; font style and size shortcuts for
 * selected ItiRect objects; and finally select-all and paste, or passing a few menu shortcuts
 * through while the property panel has focus. Which branch runs depends on focus flags
 * (bIsTablePanelFocused, bIsPropertyPanelFocused, picture box and Workspace focus) and on the
 * viewer's create option. The constructor creates the floating tool forms and cursors,
 * MainFrame_Load fills the zoom lists and restores the window bounds that OnFormClosing saves in
 * ItiRegistry.AutoValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alrinex.MainClasses;
using Alrinex.Objects;
using System.Drawing.Imaging;
using System.Net.Mail;
using System.Net.Sockets;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using Alrinex.PropSheet;
using Alrinex.PropSheet.Background;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;



namespace Alrinex
{
    internal partial class MainFrame : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {

        /// <summary>
        /// Public flag that starts as true; nothing in this file reads or changes it.
        /// </summary>
        public bool bOnlyContents = true;
        /// <summary>
        /// Both indexes start at -1 and are not read or written anywhere in this file.
        /// </summary>
        private int nRowIdx = -1;
        private int nColumnIdx = -1;

        /// <summary>
        /// Runs before the focused control receives a key. Returning true consumes the key;
        /// returning false lets it go on to the focused control. The branches below are tried top
        /// to bottom and the first one that returns wins, so reordering them changes which shortcut
        /// takes precedence.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            #region 화살표에 대한 이벤트처리
            // Canvas editing keys apply when the picture box has focus, when the in-place text box
            // is in its CANDIDATING state, or when the object list has focus.
            if (_picturebox.Focused || m_itiInBox.State == EDITOR_STATE.CANDIDATING || _itidocument.m_bObjListFocused)
            {
                if (_itiobject_viewer.m_itiCreateOption == ItiEnumCreateOption.select)
                {
                    // Selected horizontal or vertical guides count as a selection too, so this
                    // block is entered even when no drawing object is selected.
                    if (_itiobject_viewer.ObjectCount > 0 || _itiobject_viewer.m_listSelectedHGuide.Count > 0 || _itiobject_viewer.m_listSelectedVGuide.Count > 0)
                    {
                        // When the table or property panel has focus, arrows and editing keys must
                        // reach that panel instead; the table block further down handles arrows in
                        // that case.
                        if (!bIsTablePanelFocused && !bIsPropertyPanelFocused)
                        {
                            // Arrow keys nudge by 1 unit and Shift+arrow by 20, e.g. Shift+Left
                            // moves an object whose Left is 100 to 80.
                            int nDesiredDistance = 1;
                            if ((keyData & Keys.Shift) == Keys.Shift)
                            {
                                nDesiredDistance = 20;
                            }

                            // Collects the objects to move once per key press; it stays empty for
                            // non-arrow keys because only the arrow cases below fill it.
                            List<ItiDrawObject> l = new List<ItiDrawObject>();
                            // Shift is masked off so Shift+arrow matches the same cases as a plain
                            // arrow, while Ctrl or Alt combinations still do not match.
                            switch (keyData & ~Keys.Shift)
                            {
                                case Keys.Left:
                                case Keys.Up:
                                case Keys.Right:
                                case Keys.Down:
                                    {
                                        l.Clear();
                                        // Locked objects are skipped. A selected group member is
                                        // replaced by its group parent, so the whole group moves
                                        // together.
                                        foreach (ItiDrawObject di in _itiobject_viewer.SelctedObjectAll)
                                        {
                                            if (di.SetLockRegion == false)
                                            {
                                                if (di.m_bIsGroupMember && di.m_itiGroupParent != null)
                                                {
                                                    // The IndexOf check adds each group parent once, so
                                                    // a group with three selected members moves 20 units
                                                    // on Shift+arrow, not 60.
                                                    if (l.IndexOf(di.m_itiGroupParent) < 0)
                                                    { l.Add(di.m_itiGroupParent); }
                                                }
                                                else
                                                { l.Add(di); }
                                            }
                                        }
                                        break;
                                    }
                            }

                            Region region = new Region();
                            // Shift is masked again, so this switch also sees Shift+Delete,
                            // Ctrl+Shift+X and Ctrl+Shift+C and tells them apart inside each case.
                            switch (keyData & ~Keys.Shift)
                            {
                                case Keys.Up:
                                    {
                                        foreach (ItiDrawObject d in l)
                                        {
                                            // Checked again here because a group parent entered
                                            // the list through one of its members, and only the
                                            // member's lock was tested when it was added.
                                            if (d.SetLockRegion == false)
                                            {
                                                d.Region =
                                                 new RectangleF(d.Region.Left, d.Region.Top - nDesiredDistance,
                                                d.Region.Width, d.Region.Height);
                                            }
                                        }
                                        // After moving, the cached rectangle regions are
                                        // refreshed, the canvas is repainted, the document is
                                        // marked modified and the toolbar state is updated;
                                        // returning true stops the arrow from moving focus or
                                        // scrolling. When only guides are selected, the list is
                                        // empty and these steps still run.
                                        UpdateItiRectRegion();
                                        _picturebox.Invalidate();
                                        _itidocument.IsModified = true;
                                        UpdateToolStrip();
                                        return true;
                                    }
                                case Keys.Down:
                                    {
                                        // Same as the Up case, moving each object down by the
                                        // step.
                                        foreach (ItiDrawObject d in l)
                                        {
                                            if (d.SetLockRegion == false)
                                            {
                                                d.Region =
                                                   new RectangleF(d.Region.Left, d.Region.Top + nDesiredDistance,
                                                  d.Region.Width, d.Region.Height);
                                            }
                                        }
                                        UpdateItiRectRegion();
                                        _picturebox.Invalidate();
                                        _itidocument.IsModified = true;
                                        UpdateToolStrip();
                                        return true;
                                    }
                                case Keys.Left:
                                    {
                                        // Same as the Up case, moving each object left by the
                                        // step.
                                        foreach (ItiDrawObject d in l)
                                        {
                                            if (d.SetLockRegion == false)
                                            {
                                                d.Region =
                                                    new RectangleF(d.Region.Left - nDesiredDistance, d.Region.Top,
                                                   d.Region.Width, d.Region.Height);
                                            }
                                        }
                                        UpdateItiRectRegion();
                                        _picturebox.Invalidate();
                                        _itidocument.IsModified = true;
                                        UpdateToolStrip();
                                        return true;
                                    }
                                case Keys.Right:
                                    {
                                        // Same as the Up case, moving each object right by the
                                        // step.
                                        foreach (ItiDrawObject d in l)
                                        {
                                            if (d.SetLockRegion == false)
                                            {
                                                d.Region =
                                                   new RectangleF(d.Region.Left + nDesiredDistance, d.Region.Top,
                                                  d.Region.Width, d.Region.Height);
                                            }
                                        }
                                        UpdateItiRectRegion();
                                        _picturebox.Invalidate();
                                        _itidocument.IsModified = true;
                                        UpdateToolStrip();
                                        return true;
                                    }
                                case Keys.Delete:
                                    {
                                        // Plain Delete runs the menu's delete command and
                                        // Shift+Delete its delete-text command; either way the key
                                        // is consumed.
                                        if ((keyData & Keys.Shift) != Keys.Shift)
                                        {
                                            menuEditDelete_Click(_picturebox, new EventArgs());
                                        }
                                        else
                                        {
                                            menuEditDeleteText_Click(_picturebox, new EventArgs());
                                        }
                                        return true;

                                    }
                                case Keys.X | Keys.Control:
                                    {
                                        // Only plain Ctrl+X cuts. Ctrl+Shift+X breaks out
                                        // unhandled and goes on to the checks further down.
                                        if ((keyData & Keys.Shift) != Keys.Shift)
                                        {
                                            menuEditCut_Click(_picturebox, new EventArgs());
                                            return true;
                                        }
                                        break;
                                    }
                                case Keys.C | Keys.Control:
                                    {
                                        // Ctrl+C copies and Ctrl+Shift+C runs the copy-text
                                        // command; both consume the key.
                                        if ((keyData & Keys.Shift) != Keys.Shift)
                                        {
                                            menuEditCopy_Click(_picturebox, new EventArgs());
                                        }
                                        else
                                        { menuEditCopyText_Click(_picturebox, new EventArgs()); }
                                        return true;
                                    }

                            }

                            // Reached only when the key matched none of the returning cases above.
                            l.Clear(); l = null;
                        }
                    }
                }
            }
            // Tab and Shift+Tab, with the workspace focused, a background image loaded and select
            // mode active, go to ProcessTabKey. The full key data is passed so it can still see
            // Shift.
            if (_itidocument != null && _itidocument.BackgroundImage != null && Workspace.Focused)
            {
                if (_itiobject_viewer.m_itiCreateOption == ItiEnumCreateOption.select)
                {
                    if ((keyData & ~Keys.Shift) == Keys.Tab)
                    {
                        return ProcessTabKey(keyData);
                    }
                }
            }
            #endregion
            #region 표에 대한 이벤트처리
            // Table keys are handled only with exactly one sheet, the table panel focused and the
            // property panel not focused. Every key in this state returns from inside this block,
            // so none of the branches after it run.
            if (fpSpread.Sheets.Count == 1 && bIsTablePanelFocused && !bIsPropertyPanelFocused)
            {
                // A selection whose Column and ColumnCount are both -1 is a whole-row selection;
                // only then do Up and Down move it one row at a time.
                CellRange range = fpSpread.Sheets[0].GetSelection(0);
                int selection_index = fpSpread.Sheets[0].ActiveRowIndex;
                if (range != null && range.ColumnCount == -1 && range.Column == -1)
                {
                    if (keyData == Keys.Up)
                    {
                        // Clamped at the first row, e.g. active row 0 gives -1, which Math.Max
                        // turns back into 0.
                        selection_index--;
                        selection_index = Math.Max(0, selection_index);

                        fpSpread.Sheets[0].ActiveRowIndex = selection_index;
                        // The row becomes the active row, gets added as a one-row whole-row
                        // selection and is scrolled to the centre of the view.
                        fpSpread.Sheets[0].AddSelection(selection_index, -1, 1, -1);
                        fpSpread.ShowActiveCell(VerticalPosition.Center, HorizontalPosition.Center);
                        return true;
                    }
                    else if (keyData == Keys.Down)
                    {
                        selection_index++;
                        // Clamped at the last row, e.g. with 10 rows, active row 9 gives 10, which
                        // Math.Min turns back into 9.
                        selection_index = Math.Min(fpSpread.Sheets[0].RowCount - 1, selection_index);

                        fpSpread.Sheets[0].ActiveRowIndex = selection_index;
                        fpSpread.Sheets[0].AddSelection(selection_index, -1, 1, -1);
                        fpSpread.ShowActiveCell(VerticalPosition.Center, HorizontalPosition.Center);
                        return true;
                    }
                }
                // Any other key, or arrows with no whole-row selection, gets the default handling
                // for the table.
                return base.ProcessCmdKey(ref msg, keyData);
            }
            #endregion
            else if (keyData == Keys.Escape && _itiobject_viewer.m_itiCreateOption == ItiEnumCreateOption.changeOriginal)
            {
                // Escape leaves change-original mode: back to select mode, the last
                // coordinate-changer point is cleared, the default cursor is restored and the
                // canvas repaints.
                _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.select;
                s_ptLastCoordinateChanger = Point.Empty;
                _picturebox.Cursor = Cursors.Default;
                _picturebox.Invalidate();
                return true;
            }
            else
            {
                // Ctrl+B toggles Bold on each selected ItiRect. Testing the flag and then clearing
                // it with AND-NOT or setting it with OR leaves the other style flags as they are.
                if (_picturebox.Focused && keyData == (Keys.B | Keys.Control))
                {
                    Region region = new Region();
                    foreach (ItiDrawObject di in _itiobject_viewer.SelctedObjectAll)
                    {
                        if (di is ItiRect)
                        {
                            ItiRect t = (ItiRect)di;

                            if ((t.fontStyle & FontStyle.Bold) == FontStyle.Bold)
                            { t.fontStyle &= ~FontStyle.Bold; }
                            else
                            { t.fontStyle |= FontStyle.Bold; }
                        }
                               // Every selected object's clip region is merged into the repaint
                               // area, including objects that are not ItiRect and were not
                               // changed.
                               region.Union(di.ClipRegion());
                            }
                  
                    // The property panel is refreshed so it shows the new font style, then only
                    // the merged region is repainted.
                    ItiApp.MainFrame.ShowProperty();
                    _picturebox.Invalidate(region);
                    return true;
                }
                else if (_picturebox.Focused && keyData == (Keys.I | Keys.Control))
                {
                    Region region = new Region();
                    foreach (ItiDrawObject di in _itiobject_viewer.SelctedObjectAll)
                    {
                        if (di is ItiRect)
                            {
                            ItiRect t = (ItiRect)di;
                            if ((t.fontStyle & FontStyle.Italic) == FontStyle.Italic)
                            { t.fontStyle &= ~FontStyle.Italic; }
                            else
                            { t.fontStyle |= FontStyle.Italic; }

                        }
                        region.Union(di.ClipRegion());
                    }

                    ItiApp.MainFrame.ShowProperty();
                    _picturebox.Invalidate(region);
                    return true;
                }
                else if (_picturebox.Focused && keyData == (Keys.K | Keys.Control))
                {
                    // Ctrl+K toggles Strikeout the same way Ctrl+B toggles Bold.
                    Region region = new Region();
                    foreach (ItiDrawObject di in _itiobject_viewer.SelctedObjectAll)
                    {
                        if (di is ItiRect)
                            {
                            ItiRect t = (ItiRect)di;
                            if ((t.fontStyle & FontStyle.Strikeout) == FontStyle.Strikeout)
                            { t.fontStyle &= ~FontStyle.Strikeout; }
                            else
                            { t.fontStyle |= FontStyle.Strikeout; }
                        }

                        region.Union(di.ClipRegion());
                    }

                    ItiApp.MainFrame.ShowProperty();
                    _picturebox.Invalidate(region);
                    return true;
                }
                else if (_picturebox.Focused && keyData == (Keys.U | Keys.Control))
                {
                    // Ctrl+U toggles Underline the same way Ctrl+B toggles Bold.
                    Region region = new Region();
                    foreach (ItiDrawObject di in _itiobject_viewer.SelctedObjectAll)
                    {
                        if (di is ItiRect)
                         {
                            ItiRect t = (ItiRect)di;
                            if ((t.fontStyle & FontStyle.Underline) == FontStyle.Underline)
                            { t.fontStyle &= ~FontStyle.Underline; }
                            else
                            { t.fontStyle |= FontStyle.Underline; }
                        }
                        region.Union(di.ClipRegion());
                    }

                    ItiApp.MainFrame.ShowProperty();
                    _picturebox.Invalidate(region);
                    return true;
                }
                else if (_picturebox.Focused && keyData == (Keys.OemCloseBrackets | Keys.Control))
                {
                    // Ctrl+] grows the font of each selected ItiRect by 1 through
                    // IncreaseFontSize(1).
                    Region region = new Region();
                    foreach (ItiDrawObject di in _itiobject_viewer.SelctedObjectAll)
                    {
                        if (di is ItiRect)
                        {
                            ItiRect t = (ItiRect)di;
                            t.IncreaseFontSize(1);
                        }

                        region.Union(di.ClipRegion());
                    }

                    ItiApp.MainFrame.ShowProperty();
                    _picturebox.Invalidate(region);
                    return true;
                }
                else if (_picturebox.Focused && keyData == (Keys.OemOpenBrackets | Keys.Control))
                {
                    // Ctrl+[ shrinks the font of each selected ItiRect by 1 through
                    // DecreaseFontSize(1).
                    Region region = new Region();
                    foreach (ItiDrawObject di in _itiobject_viewer.SelctedObjectAll)
                    {
                        if (di is ItiRect)
                        {
                            ItiRect t = (ItiRect)di;
                            t.DecreaseFontSize(1);
                        }

                        region.Union(di.ClipRegion());
                    }

                    ItiApp.MainFrame.ShowProperty();
                    _picturebox.Invalidate(region);
                    return true;
                }
                else if (_picturebox.Focused && keyData == (Keys.Oemcomma | Keys.Shift | Keys.Control))
                {
                    // Ctrl+Shift+comma calls the parameterless DecreaseFontSize, so ItiRect
                    // decides the size of the step.
                    Region region = new Region();
                    foreach (ItiDrawObject di in _itiobject_viewer.SelctedObjectAll)
                    {
                        if (di is ItiRect)
                        {
                            ItiRect t = (ItiRect)di;
                            t.DecreaseFontSize();
                        }

                        region.Union(di.ClipRegion());
                    }

                    ItiApp.MainFrame.ShowProperty();
                    _picturebox.Invalidate(region);
                    return true;
                }
                else if (_picturebox.Focused && keyData == (Keys.OemPeriod | Keys.Shift | Keys.Control))
                {
                    // Ctrl+Shift+period calls the parameterless IncreaseFontSize, so ItiRect
                    // decides the size of the step.
                    Region region = new Region();
                    foreach (ItiDrawObject di in _itiobject_viewer.SelctedObjectAll)
                    {
                        if (di is ItiRect)
                        {
                            ItiRect t = (ItiRect)di;
                            t.IncreaseFontSize();
                        }

                        region.Union(di.ClipRegion());
                    }

                    ItiApp.MainFrame.ShowProperty();
                    _picturebox.Invalidate(region);
                    return true;
                }
                // Reached for keys that matched nothing above and when the table block did not
                // apply.
                if (!bIsPropertyPanelFocused)
                {
                    switch (keyData)
                    {
                        // Ctrl+A selects all objects, whichever control has focus, as long as the
                        // property panel does not.
                        case (Keys.A | Keys.Control):
                            {
                                menuEditSelectAll_Click(_picturebox, new EventArgs());
                                return true;
                            }
                        case (Keys.V | Keys.Control):
                        case (Keys.V | Keys.Control | Keys.Shift):
                            {
                                // Ctrl+V pastes and Ctrl+Shift+V runs paste-text.
                                if ((keyData & Keys.Shift) != Keys.Shift)
                                {
                                    menuEditPaste_Click(_picturebox, new EventArgs());
                                }
                                else
                                {
                                    menuEditPasteText_Click(_picturebox, new EventArgs());
                                }
                                return true;
                            }
                        default:
                            {
                                // All other keys get the form's default handling, which includes
                                // menu shortcuts.
                                return base.ProcessCmdKey(ref msg, keyData);
                            }
                    }
                }
                else
                {
                    // While the property panel has focus, only these Ctrl shortcuts go to default
                    // handling. Every other key falls to the final return false and reaches the
                    // panel's editor unchanged.
                    if ((keyData & Keys.Control) == Keys.Control)
                    {
                        // Only Control is masked off, so Ctrl+Shift+S or Ctrl+Alt+O do not match
                        // and also go to the panel.
                        if ((keyData & ~Keys.Control) == Keys.O ||
                            (keyData & ~Keys.Control) == Keys.N ||
                            (keyData & ~Keys.Control) == Keys.S ||
                            (keyData & ~Keys.Control) == Keys.P ||
                            (keyData & ~Keys.Control) == Keys.F ||
                            (keyData & ~Keys.Control) == Keys.H)
                        {
                            return base.ProcessCmdKey(ref msg, keyData);
                        }
                    }
                }
            }
            // Returning false means the key is not handled here and is delivered to the focused
            // control.
            return false;
        }

        /// <summary>
        /// Saves the window state, and in Normal state also the bounds, so that MainFrame_Load can
        /// restore them on the next start.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            ItiRegistry.AutoValue.WindowState = WindowState;
            // Bounds are stored only in Normal state, so the saved size stays the last normal-size
            // bounds while the window is maximized.
            if (WindowState == FormWindowState.Normal)
            ItiRegistry.AutoValue.WindowsSize =
                new Rectangle(Location, Size);
            else if (WindowState == FormWindowState.Minimized)
            {
                // A minimized window is saved as Maximized.
                ItiRegistry.AutoValue.WindowState = FormWindowState.Maximized;
            }
            try
            {
                // A running procTurtorial process is asked to close its main window and its handle
                // is released. Errors go to the log so that closing the form still goes ahead.
                if (procTurtorial != null && !procTurtorial.HasExited)
                {
                    procTurtorial.CloseMainWindow();
                    procTurtorial.Close();
                }
            }
            catch (Exception ex)
            { ItiApp.WriteBJYLogFile(ex.Message); }
        }

        /// <summary>
        /// Runs once the form loads: it fills the recent-file list and the two zoom combo boxes,
        /// restores the window bounds, initialises Twain and loads the property forms.
        /// </summary>
        private void MainFrame_Load(object sender, System.EventArgs e)
        {
            UpdateRecentFileList("");
            foreach (int i in ItiObjectView.m_nlistZoom)
                        {
                // Each zoom value becomes a percentage entry, e.g. 100 becomes "100%"; the combo
                // index follows the list order, so m_nindexZoom must be a valid position in
                // m_nlistZoom.
                toolStripComboBoxZoom.Items.Add(Convert.ToString(i) + "%");
            }
            toolStripComboBoxZoom.SelectedIndex = ItiObjectView.m_nindexZoom;
            foreach (int i in ItiTableView.m_nlistZoomTable)
                        {
                toolStripComboBoxTableZoom.Items.Add(Convert.ToString(i) + "%");
            }
            // The table zoom starts at the fourth entry of m_nlistZoomTable, so that list needs at
            // least four values or this assignment throws.
            toolStripComboBoxTableZoom.SelectedIndex = 3;

            hscrollObjectView.Visible = false;
            vscrollObjectView.Visible = false;

            // A saved Minimized state maps to Normal so the window never opens minimized. Saved
            // location and size apply only in Normal state.
            this.WindowState = ItiRegistry.AutoValue.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : ItiRegistry.AutoValue.WindowState;
            if (this.WindowState == FormWindowState.Normal)
            {
                this.Location = ItiRegistry.AutoValue.WindowsSize.Location;
                this.Size = ItiRegistry.AutoValue.WindowsSize.Size;
            }
            try
            {
                // A false result from InitializeTwain is turned into an exception only so that it
                // gets logged. Loading goes on without Twain.
                if (!ItiDocument.InitializeTwain(this.Handle, ItiApp.WorkPath))
                {
                    throw new Exception("Initializing Twain failed");
                }

            }
            catch (Exception err)
            { ItiApp.WriteBJYLogFile(err.ToString()); }

            // Property forms are loaded last, after the window bounds have been set.
            LoadPropertyForms();
        }
        /// <summary>
        /// Form-wide state shared with the other MainFrame files. In this file, only
        /// s_ptLastCoordinateChanger is used; the Escape handler resets it.
        /// </summary>
        private List<InterfaceObjectProperty> m_listPortrateProperties = new List<InterfaceObjectProperty>();
        private List<InterfaceObjectProperty> m_listPortratePropertieSize = new List<InterfaceObjectProperty>();
        private int nNowPage = -1;
        private bool bIsPreview = true;
        public int m_nPrintTablePages = 1;
        public Point m_ptPrinterOffsetWindow = Point.Empty;
        public Size m_szPrinterOffsetWindow = Size.Empty;
        private Size m_szForAngleForm = Size.Empty;
        private Point m_ptForAngleForm = Point.Empty;
        public String strScanImageForAutoPrintAdjust = "";
        public bool m_bIsShowStartDialog = true;
        private Point ptLBtnDown = new Point();
        private Point ptLastPicLocation = new Point();
        private Point m_ptButtonPos = Point.Empty;
        private Point s_ptLastRulerCaret = new Point();
        private Point s_ptLastCoordinateChanger = new Point();
        public int m_nRDownCol = -1;
        private int toolFormTitleHeight = 20;
        public int iPrpTableLinkRowIndex = -1;
        private PointF psGuid = new PointF(0, 0);
        #region MainFrame Constructor
        /// <summary>
        /// Builds the form: designer controls first, then the in-place text box is hidden, then six
        /// floating DockingForm toolbars are created and added, and cursors and bitmaps are loaded.
        /// </summary>
        public MainFrame()
        {

            // Windows Form Designer support
            InitializeComponent();
            // Mono's ToolStripPanel sizes itself by flowing its strips, not by its rows, and hid the
            // last row; without AutoSize its layout sets the height to the bottom of its last row.
            toolStripContainer.TopToolStripPanel.AutoSize = false;
            // The in-place text box starts disabled and hidden.
            m_itiInBox.Enabled = false;
            m_itiInBox.Visible = false;
            m_bIsShowStartDialog = false;

            // Each floating form starts hidden and gets a toolOrgLocation, its own close,
            // double-click and MouseUp handlers, and the shared FormMouse_Down and FormMouse_Move
            // handlers.
            floatStandardForm = new DockingForm();
            this.floatStandardForm.Visible = false;
            floatStandardForm.toolOrgLocation = new Point(3, 24);
            floatStandardForm.CloseButtonClick += new EventHandler(this.StandardFormClose);
            floatStandardForm.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler
                (this.StandardFormDoubleClick);
            floatStandardForm.MouseDown += new MouseEventHandler(this.FormMouse_Down);
            floatStandardForm.MouseMove += new MouseEventHandler(this.FormMouse_Move);
            floatStandardForm.MouseUp += new MouseEventHandler(this.formStandardMouseUp);

            floatEditForm = new DockingForm();
            this.floatEditForm.Visible = false;
            // The edit toolbar's origin is placed right of the standard toolstrip, using the
            // toolstrip's position after InitializeComponent.
            floatEditForm.toolOrgLocation = new Point(toolStripStandard.Location.X + toolStripStandard.Width, 24);
            floatEditForm.CloseButtonClick += new EventHandler(this.EditFormClose);
            floatEditForm.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler
                (this.EditFormDoubleClick);
            floatEditForm.MouseDown += new MouseEventHandler(this.FormMouse_Down);
            floatEditForm.MouseMove += new MouseEventHandler(this.FormMouse_Move);
            floatEditForm.MouseUp += new MouseEventHandler(this.formEditMouseUp);

            floatCreateObjectsForm = new DockingForm();
            this.floatCreateObjectsForm.Visible = false;
            // Origins are chained from forms created just above, using their Location and size at
            // this point: create-objects below the standard form, shape at the create-objects
            // position, then arrange and control each to the right of the previous one.
            floatCreateObjectsForm.toolOrgLocation = new Point(3, floatStandardForm.Height + floatStandardForm.Location.Y);
            floatCreateObjectsForm.CloseButtonClick += new EventHandler(this.CreateObjectsFormClose);
            floatCreateObjectsForm.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler
                (this.CreateObjectsFormDoubleClick);
            floatCreateObjectsForm.MouseDown += new MouseEventHandler(this.FormMouse_Down);
            floatCreateObjectsForm.MouseMove += new MouseEventHandler(this.FormMouse_Move);
            floatCreateObjectsForm.MouseUp += new MouseEventHandler(this.formCreateObjectsMouseUp);

            float_tool_reate_shape = new DockingForm();
            this.float_tool_reate_shape.Visible = false;
            float_tool_reate_shape.toolOrgLocation =
                new Point(floatCreateObjectsForm.Location.X,
                     floatCreateObjectsForm.Location.Y);
            float_tool_reate_shape.CloseButtonClick += new EventHandler(this.CreateShapeFormClose);
            float_tool_reate_shape.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler
                (this.CreateShapeFormDoubleClick);
            float_tool_reate_shape.MouseDown += new MouseEventHandler(this.FormMouse_Down);
            float_tool_reate_shape.MouseMove += new MouseEventHandler(this.FormMouse_Move);
            float_tool_reate_shape.MouseUp += new MouseEventHandler(this.formCreateShapeMouseUp);


            floatArrangeObjectForm = new DockingForm();
            this.floatArrangeObjectForm.Visible = false;
            floatArrangeObjectForm.toolOrgLocation =
                new Point(float_tool_reate_shape.Location.X + float_tool_reate_shape.Width,
                    floatCreateObjectsForm.Location.Y);
            floatArrangeObjectForm.CloseButtonClick += new EventHandler(this.ArrangeObjectFormClose);
            floatArrangeObjectForm.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler
                (this.ArrangeObjectFormDoubleClick);
            floatArrangeObjectForm.MouseDown += new MouseEventHandler(this.FormMouse_Down);
            floatArrangeObjectForm.MouseMove += new MouseEventHandler(this.FormMouse_Move);
            floatArrangeObjectForm.MouseUp += new MouseEventHandler(this.formArrangeObjectMouseUp);


            floatControlObjectForm = new DockingForm();
            this.floatControlObjectForm.Visible = false;
            floatControlObjectForm.toolOrgLocation =
                new Point(floatArrangeObjectForm.Location.X + floatArrangeObjectForm.Width,
                     floatCreateObjectsForm.Location.Y);
            floatControlObjectForm.CloseButtonClick += new EventHandler(this.ControlObjectFormClose);
            floatControlObjectForm.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler
                    (this.ControlObjectFormDoubleClick);
            floatControlObjectForm.MouseDown += new MouseEventHandler(this.FormMouse_Down);
            floatControlObjectForm.MouseMove += new MouseEventHandler(this.FormMouse_Move);
            floatControlObjectForm.MouseUp += new MouseEventHandler(this.formControlObjectMouseUp);

            // The floating forms become child controls of the main form only after all six are
            // configured.
            this.Controls.Add(floatStandardForm);
            this.Controls.Add(floatEditForm);
            this.Controls.Add(floatCreateObjectsForm);
            this.Controls.Add(float_tool_reate_shape);
            this.Controls.Add(floatArrangeObjectForm);
            this.Controls.Add(floatControlObjectForm);

            try
            {
                // Bitmaps come from embedded resources and cursors from .cur files under the
                // application's Resources folder; a missing file throws here.
                bmpCollap = Jalrelin.resources.Properties.Resources.collapse_bk;
                bmpExpand = Jalrelin.resources.Properties.Resources.expand_bk;
                m_cursorHandHold = new Cursor(Application.StartupPath + "\\Resources\\cursor_hand_hold.cur");
                m_cursorHandUnhold = new Cursor(Application.StartupPath + "\\Resources\\cursor_hand_unhold.cur");
                m_cursorZoomIn = new Cursor(Application.StartupPath + "\\Resources\\cursor_zi.cur");
                m_cursorZoomOut = new Cursor(Application.StartupPath + "\\Resources\\cursor_zo.cur");
                m_cursorZoom = new Cursor(Application.StartupPath + "\\Resources\\cursor_z.cur");
                m_cursorRotate = new Cursor(Application.StartupPath + "\\Resources\\cursor_rotate.cur");

            }
            catch (System.Exception ex)
            {
                // On any failure, the error is logged, the collapse and expand bitmaps become null
                // and the hand and zoom cursors become Cursors.Default, so code that uses the
                // bitmaps must handle null.
                ItiApp.WriteBJYLogFile(ex.ToString());
                bmpCollap = null;
                bmpExpand = null;
                m_cursorHandHold = Cursors.Default;
                m_cursorHandUnhold = Cursors.Default;
                m_cursorZoomIn = Cursors.Default;
                m_cursorZoomOut = Cursors.Default;
                m_cursorZoom = Cursors.Default;

            }
        }
        #endregion
    }
}
