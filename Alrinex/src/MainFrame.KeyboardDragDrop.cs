/*
 * Runs the main window's first-show setup, keyboard editing and navigation, drag-and-drop of
 * files, Tab traversal of drawn objects and the toolbar visibility toggles. On first show, the
 * split panels are laid out from saved settings, the toolbars are placed, and then either the
 * given file is opened or a new document is created. The key handlers share a small set of fields:
 * enumPreCreateState holds a create mode that is parked while Ctrl or Space is down, cursorPre
 * holds the cursor to put back, and bCtrlPressed/bShiftPressed hold the last modifier state for
 * live move previews. KeyDown parks a state and the matching KeyUp restores it. Drops are sorted
 * by file extension into saved layouts, images or PDFs, and table files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;

using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

using Alrinex.Extension;
using Alrinex.MainClasses;
using Alrinex.Objects;
using Alrinex.PropSheet;
using Alrinex.PropSheet.Commons;


namespace Alrinex
{
    /// <summary>
    /// 전체 응용프로그램의 메인프레임 윈도우 클래스
    /// </summary>
    internal partial class MainFrame : System.Windows.Forms.Form, IMessageFilter
    {
        /// <summary>
        /// Runs when the window is first displayed. Layout is suspended on both split containers so
        /// the collapse and splitter changes apply in one pass, and it is resumed in reverse order.
        /// </summary>
        private void MainFrame_Shown(object sender, System.EventArgs e)
        {
            splitContainerView.SuspendLayout();
            splitContainerProperty.SuspendLayout();

            //메인프레임이 생성될 때 윈도우을 나누는 분할자 위치 조정
            if (ItiRegistry.AutoValue.ShowBothWindow == 0)
            {
                // ShowBothWindow 0, and every value other than 1, give the same result: both
                // panels shown and the saved SplitterDistance restored. Only the value 1 hides
                // Panel2.
                splitContainerView.Panel1Collapsed = false;
                splitContainerView.Panel2Collapsed = false;
                splitContainerView.SplitterDistance = ItiRegistry.AutoValue.SplitterDistance;
            }
            else if (ItiRegistry.AutoValue.ShowBothWindow == 1)
            {
                // With Panel2 collapsed, the saved splitter distance is left unused.
                splitContainerView.Panel1Collapsed = false;
                splitContainerView.Panel2Collapsed = true;
            }
            else
            {
                splitContainerView.Panel1Collapsed = false;
                splitContainerView.Panel2Collapsed = false;
                splitContainerView.SplitterDistance = ItiRegistry.AutoValue.SplitterDistance;
            }

            splitContainerProperty.ResumeLayout();
            splitContainerView.ResumeLayout();

            // Toolbar positions are loaded only after both split containers have resumed layout.
            LoadToolbarLocation(); //아이콘 재 로딩

            //show되었음을 표시하여 resize시 비정상적인 코드를 처리한다.
            m_bIsShown = true;

            //튜토리얼 자동실행
            try
            {
                // If the tutorial help file cannot be started, the exception is logged and startup
                // continues. The started process is kept in procTurtorial.
                if (ItiRegistry.AutoValue.ShowTutorialAtStart)
                {
                    procTurtorial = System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + "\\AlriNex_Tutorial.chm");
                }
            }
            catch (System.Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.Message);
            }

            // A non-empty ItiApp.FileName is opened. Otherwise a blank document is created through
            // the same handler the File > New menu uses.
            if (ItiApp.FileName != "")
            {
                OpenFile(ItiApp.FileName);
            }
            else
            {
                menuFileNew_Click(this, new System.EventArgs());
            }

            // Input to the window is enabled only after a document has been opened or created
            // above.
            this.Enabled = true;

            // P0001996 객체 등록창도 ItiPro와 함께 활성화 되도록
            form_property.Location = splitContainerView.Panel1.PointToScreen(new System.Drawing.Point(splitContainerView.Panel1.Width - form_property.Width, splitContainerView.Panel1.Height - form_property.Height));
        }

        /// <summary>
        /// Toggles Panel1 of splitContainerAll. Collapsing it while the table window menu item is
        /// checked also pulls the view splitter in to 18 pixels.
        /// </summary>
        private void horzSpliterAll_Click(System.Object sender, System.EventArgs e)
        {
            splitContainerAll.Panel1Collapsed = !splitContainerAll.Panel1Collapsed;

            if (splitContainerAll.Panel1Collapsed && menuWindowTable.Checked)
            {
                splitContainerView.SplitterDistance = 18;// 표/특성목록숨기기
            }

            if (!splitContainerAll.Panel1Collapsed)
            {
                // When Panel1 comes back, the ghost scroll bar of the object list is refreshed,
                // but only if m_prpObjList has child controls. The toolbar is updated in every
                // case so its buttons match the new layout.
                if (m_prpObjList.Controls.Count > 0)
                {
                    form_view_objects.RefreshGhostVScrollBar();
                }
            }

            UpdateToolStrip();
        }

        /// <summary>
        /// When fpSpread sits in its own form rather than in a SplitterPanel, the click closes that
        /// form instead of toggling Panel2. Any parent that is not a SplitterPanel is cast to Form.
        /// </summary>
        private void horzSpliter_Click(object sender, System.EventArgs e)
        {
            if (!(fpSpread.Parent is System.Windows.Forms.SplitterPanel))
            {
                ((System.Windows.Forms.Form)fpSpread.Parent).Close();
                return;
            }
            splitContainerView.Panel2Collapsed = !splitContainerView.Panel2Collapsed;
        }

        /// <summary>
        /// Paint handler for menu items. While an item is highlighted, its tooltip text is shown in
        /// statusHelp. Any painted menu item also disables and hides the in-place input box, then
        /// returns focus to the canvas and repaints it.
        /// </summary>
        private void menuToolTipShow(object sender, PaintEventArgs e)
        {
            ToolStripMenuItem mnu = (ToolStripMenuItem)sender;
            if (mnu.Selected)
            {
                statusHelp.Text = mnu.ToolTipText;
            }
            if (m_itiInBox.Visible)
            {
                m_itiInBox.Enabled = false;
                m_itiInBox.Visible = false;
                _picturebox.Focus();
                _picturebox.Invalidate();
            }
        }

        //백스크린이 리사이즈 될 때 백스크린의 위치와 포커스 
        private void MainFrame_SizeChanged(object sender, System.EventArgs e)
        {
            // The canvas offset follows the scroll bars: a visible horizontal bar at value 120
            // puts the picture box Left at -120. When a bar is hidden, that coordinate keeps its
            // current value.
            _picturebox.Location = new System.Drawing.Point(hscrollObjectView.Visible ? -hscrollObjectView.Value : _picturebox.Location.X, vscrollObjectView.Visible ? -vscrollObjectView.Value : _picturebox.Location.Y);

            // Floating toolbars are repositioned after every size change.
            ResetFloatingToolStrip();
        }

        //프레임워크에서 키보드의 키가 눌러졌을 때 처리
        private void Mainframe_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Nothing is done until a document with a background image exists.
            if (_itidocument == null || _itidocument.BackgroundImage == null)
                return;

            // This handler acts only while m_itiInBox reports EDITOR_STATE.CANDIDATING. In every
            // other state it returns at once and pictureBoxObjectView_PreviewKeyDown does the
            // work.
            if (m_itiInBox.State != EDITOR_STATE.CANDIDATING)
                return;

            // Keys that start text entry are F2 or Enter with no modifiers, or, with neither Ctrl
            // nor Alt held, one of these: D0 through Z, OEM keys from OemSemicolon up to but not
            // including OemBackslash, or, with NumLock on, numpad keys strictly between NumPad0
            // and Divide. For example, NumPad5 qualifies, but NumPad0 and Divide do not.
            if (e.KeyData == Keys.F2 ||
                     e.KeyData == Keys.Return ||
                    !e.Control && !e.Alt && ((int)e.KeyCode >= (int)Keys.D0 && (int)e.KeyCode <= (int)Keys.Z ||
                                              ((int)e.KeyCode >= (int)Keys.OemSemicolon && (int)e.KeyCode < (int)Keys.OemBackslash) ||
                                              (Control.IsKeyLocked(Keys.NumLock) && (int)e.KeyCode > (int)Keys.NumPad0 && (int)e.KeyCode < (int)Keys.Divide)))
            {
                // Ignored while any mouse button is held, so a drag in progress is not interrupted
                // by an editor.
                if (Control.MouseButtons != 0)
                    return;

                // The box is enabled before the settle check, so it stays enabled even when the
                // message below stops the edit.
                m_itiInBox.Enabled = true;
                // While ItiPrpRect.m_bInputSettle is false, a message from the resources is shown
                // and no editor opens.
                if (!ItiPrpRect.m_bInputSettle)
                {
                    System.Windows.Forms.MessageBox.Show(Alrinex.Properties.Resources.MsgEquInputSettle, Application.ProductName);
                    return;
                }

                // Text entry starts only when at most one object is selected.
                if (_itiobject_viewer.ObjectCount > 1)
                    return;

                // For the first ItiRect in the selection, the selection is rebuilt to hold only
                // it, the property panel is refreshed, the object is marked selected, and the
                // format box opens on it. The break stops after that first match.
                foreach (ItiDrawObject itidraw in _itiobject_viewer.SelctedObjectAll)
                {
                    if (itidraw is ItiRect)
                    {
                        _itiobject_viewer.ClearSelectObjectList(_picturebox);
                        _itiobject_viewer.SelctedObjectAll.Add(itidraw);
                        ItiApp.MainFrame.ShowProperty();
                        itidraw.SetSelection = true;
                        e.IsInputKey = true;      // <= As Text input will be available, it is needed coded.
                        ShowItiFormatBox((ItiRect)itidraw);
                        break;
                    }
                }
            }
        }

        //picturebox에 대한 키 처리
        private void pictureBoxObjectView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Uses the same start-key test and editor-opening steps as Mainframe_PreviewKeyDown,
            // but without the CANDIDATING requirement, so ordinary typing on the canvas opens the
            // editor. Escape is handled further down.
            if (_itidocument == null || _itidocument.BackgroundImage == null)
                return;

            //글자입력키이면 텍스트박스를 보여줌
            if (e.KeyData == Keys.F2 ||
                     e.KeyData == Keys.Return ||
                    !e.Control && !e.Alt && ((int)e.KeyCode >= (int)Keys.D0 && (int)e.KeyCode <= (int)Keys.Z ||
                                              ((int)e.KeyCode >= (int)Keys.OemSemicolon && (int)e.KeyCode < (int)Keys.OemBackslash) ||
                                              (Control.IsKeyLocked(Keys.NumLock) && (int)e.KeyCode > (int)Keys.NumPad0 && (int)e.KeyCode < (int)Keys.Divide)))
            {
                // A held mouse button blocks opening the editor here as well.
                if (Control.MouseButtons != 0)
                    return;

                m_itiInBox.Enabled = true;
                if (!ItiPrpRect.m_bInputSettle)
                {
                    System.Windows.Forms.MessageBox.Show(Alrinex.Properties.Resources.MsgEquInputSettle, Application.ProductName);
                    return;
                }

                // With more than one object selected, typing does not open an editor.
                if (_itiobject_viewer.ObjectCount > 1)
                    return;

                foreach (ItiDrawObject itidraw in _itiobject_viewer.SelctedObjectAll)
                {
                    if (itidraw is ItiRect)
                    {
                        _itiobject_viewer.ClearSelectObjectList(_picturebox);
                        _itiobject_viewer.SelctedObjectAll.Add(itidraw);
                        ItiApp.MainFrame.ShowProperty();
                        itidraw.SetSelection = true; 
                        e.IsInputKey = true;      // <= As Text input will be available, it is needed coded.
                        ShowItiFormatBox((ItiRect)itidraw);
                        break;
                    }
                }
            }

            //Escape키빌 경우 현재 작업을 취소
            if (e.KeyData == Keys.Escape)
            {
                // Escape is ignored while ItiObjectView is picking an object for formula editing.
                if (ItiObjectView.IsSelectObjectModeForFormulaEdit)
                    return;

                // First Escape stage: any active create mode is cancelled. The listed drawing
                // modes also reset the cursor and may discard the object being drawn.
                if (_itiobject_viewer.m_itiCreateOption != ItiEnumCreateOption.select
                    && _itiobject_viewer.m_itiCreateOption != ItiEnumCreateOption.createHGuide
                    && _itiobject_viewer.m_itiCreateOption != ItiEnumCreateOption.createVGuide)
                {
                    switch (_itiobject_viewer.m_itiCreateOption)
                    {
                        case ItiEnumCreateOption.createText:
                        case ItiEnumCreateOption.createImage:
                        case ItiEnumCreateOption.createShap:
                        case ItiEnumCreateOption.createRectSet:
                        case ItiEnumCreateOption.createTableLinker:
                        case ItiEnumCreateOption.createRecogRegion:
                        case ItiEnumCreateOption.createLabelTable:
                        case ItiEnumCreateOption.createChecker:
                            _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.select;
                            _picturebox.Cursor = Cursors.Default;

                            // With nothing selected, there is no half-drawn object. The return
                            // here also skips the repaint and toolbar update below, although the
                            // mode has already been set to select.
                            if (_itiobject_viewer.ObjectCount < 1)
                                return;

                            // A held left button means the object is still being dragged out, so
                            // it is removed from the document.
                            if (Control.MouseButtons == MouseButtons.Left)
                            {
                                // ItiTableLink - 표연결 ESC if a user would cancel "Table connection"
                                if (_itiobject_viewer.SelctedObject is ItiTableLink)
                                {
                                    // The cells this table link had bound are reset in rows 0 to
                                    // m_nNumRows-1, with formula cleared and value "0". Columns
                                    // come from m_listSelectOrder, which is 1-based, hence the -1.
                                    // Example: order [2,5] with 3 rows resets columns 1 and 4 in
                                    // rows 0-2. The sheet is ItiApp's when IsProcessCommandLine is
                                    // set, otherwise the main frame's.
                                    ItiTableLink LnkObj = _itiobject_viewer.SelctedObject as ItiTableLink;
                                    SheetView sheetView = ItiApp.IsProcessCommandLine ? ItiApp.fpSheetForFormula : ItiApp.MainFrame.fpSheetForFormula;

                                    for (int i = 0; i < LnkObj.m_nNumRows; i++)
                                    {
                                        for (int j = 0; j < LnkObj.m_listSelectOrder.Count; j++)
                                        {
                                            try
                                            {
                                                // A failure on one cell is logged, and the loops go
                                                // on with the next cell.
                                                sheetView.SetFormula(i, LnkObj.m_listSelectOrder[j] - 1, "");
                                                sheetView.SetValue(i, LnkObj.m_listSelectOrder[j] - 1, "0");
                                            }
                                            catch (Exception ex) //  // P0001837 : 예외처리
                                            {
                                                ItiApp.WriteBJYLogFile(ex.ToString());
                                            }
                                        }
                                    }
                                }

                                //선택된 객체 리스트 초기화 
                                _itidocument.m_listObjects.Remove(_itiobject_viewer.SelctedObject);
                                // The selection is cleared after the removal above, so it no
                                // longer holds the discarded object.
                                _itiobject_viewer.ClearSelectObjectList(_picturebox);
                            }
                            break;
                    }
                    // Every create option other than select and the guide modes, listed or not, ends
                    // here in select mode with a repaint, a toolbar refresh and a return.
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.select;
                    _picturebox.Invalidate();
                    UpdateToolStrip();
                    return;
                }

                // For guide creation, both selected-guide lists are emptied and
                // s_ptLastCoordinateChanger is reset to the origin.
                if (_itiobject_viewer.m_itiCreateOption != ItiEnumCreateOption.select)
                {
                    switch (_itiobject_viewer.m_itiCreateOption)
                    {
                        case ItiEnumCreateOption.createHGuide:
                        case ItiEnumCreateOption.createVGuide:
                            _itiobject_viewer.m_listSelectedVGuide.Clear();
                            _itiobject_viewer.m_listSelectedHGuide.Clear();
                            _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.select;
                            s_ptLastCoordinateChanger = new Point();
                            _picturebox.Invalidate();
                            break;
                    }
                    UpdateToolStrip();
                    return;
                }

                // With no create mode active, Escape needs a selection and a recorded
                // left-button-down point. (-1,-1) marks that no such point exists, which is the
                // value restored at the end.
                if (_itiobject_viewer.ObjectCount < 1 || _itiobject_viewer.m_ptLBtnDown.X == -1 || _itiobject_viewer.m_ptLBtnDown.Y == -1)
                    return;

                // While input is not settled, Escape does nothing in this stage.
                if (!ItiPrpRect.m_bInputSettle)
                    return;

                //객체가 회전상태인 경우
                if (_itiobject_viewer.m_itiResizeState != ItiEnumResize.resizeRotate
                    || _itiobject_viewer.ObjectCount <= 1)
                {
                    // The undo block runs unless a multi-object selection is being rotated. A
                    // rotated multi-selection goes straight to the reset below. An ItiRectSet
                    // selection stops here without any reset.
                    if (_itiobject_viewer.ObjectCount > 0 && _itiobject_viewer.SelctedObject is ItiRectSet)
                        return;

                    // rg gathers every area touched, so that only that region is repainted.
                    Region rg = new Region();
                    // When m_listCopiedObj holds objects, the two lists are swapped through
                    // temp_list. Example: selection {X} with copied {Y} becomes selection {Y} with
                    // copied {X}.
                    if (_itiobject_viewer.m_listCopiedObj.Count > 0)
                    {
                        List<ItiDrawObject> temp_list = new List<ItiDrawObject>();
                        temp_list.AddRange(_itiobject_viewer.m_listCopiedObj);
                        _itiobject_viewer.m_listCopiedObj.Clear();
                        _itiobject_viewer.m_listCopiedObj.AddRange(_itiobject_viewer.SelctedObjectAll);
                        _itiobject_viewer.SelctedObjectAll.Clear();
                        _itiobject_viewer.SelctedObjectAll.AddRange(temp_list);
                        temp_list.Clear();

                        // For a table link, previews are turned off and each object's resize is
                        // cancelled. Otherwise only previews are turned off, and the areas of both
                        // lists are added so each is repainted.
                        if (_itiobject_viewer.SelctedObject is ItiTableLink)
                        {
                            foreach (ItiDrawObject itidraw in _itiobject_viewer.SelctedObjectAll)
                            {
                                itidraw.SetPreview = false;
                                rg.Union(itidraw.ClipRegion());
                                itidraw.CancelResize();
                            }
                        }
                        else
                        {
                            foreach (ItiDrawObject itidraw in _itiobject_viewer.SelctedObjectAll)
                            {
                                itidraw.SetPreview = false;
                                rg.Union(itidraw.ClipRegion());
                            }

                            foreach (ItiDrawObject itidraw in _itiobject_viewer.m_listCopiedObj)
                            {
                                rg.Union(itidraw.ClipRegion());
                            }
                        }
                        // Emptied only after its regions have been added to rg.
                        _itiobject_viewer.m_listCopiedObj.Clear();
                    }
                    else
                    {
                        // During a texture resize, Escape returns without cancelling anything.
                        if (_itiobject_viewer.ObjectCount > 0 && _itiobject_viewer.bIsTextureResize)
                            return;

                        // The clip region is added both before and after CancelResize, so the
                        // repaint covers the resized outline and the restored one.
                        foreach (ItiDrawObject itidraw in _itiobject_viewer.SelctedObjectAll)
                        {
                            rg.Union(itidraw.ClipRegion());
                            itidraw.CancelResize();
                            rg.Union(itidraw.ClipRegion());
                        }
                    }
                    // Only the collected region is invalidated, not the whole workspace.
                    Workspace.Invalidate(rg);
                }

                // Final reset: resize state none, down point back to (-1,-1), selection and
                // property panel cleared, select mode and default cursor.
                _itiobject_viewer.m_itiResizeState = ItiEnumResize.none;
                _itiobject_viewer.m_ptLBtnDown = new PointF(-1, -1);
                _itiobject_viewer.ClearSelectObjectList(_picturebox);     //선택된 객체 리스트 초기화 

                // P0002039	ESC키로 피벗선택해제 시 특성이 갱신되지 않는 문제. 
                ClearProperty();

                //리사이즈 모드중에 esc키로 끝냈을 시 객체에 대해 다시 그림
                _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.select;
                _picturebox.Cursor = Cursors.Default;
            }
        }

        
        /// <summary>
        /// Key가 눌러졌다가 올라갈때 발생하는 이벤트 (모든 Key에 일괄적용)
        /// </summary>
        private void pictureBoxObjectView_KeyUp(object sender, KeyEventArgs e)
        {
            // Acts only when the canvas has focus, select mode is active and something is
            // selected.
            if (!this._picturebox.Focused || this._itiobject_viewer.m_itiCreateOption != ItiEnumCreateOption.select)
                return;

            if (this._itiobject_viewer.ObjectCount <= 0)
                return;

            // Releasing an arrow key, alone or with Shift, calls ShowProperty again. Other
            // combinations such as Ctrl+Left do not match these KeyData cases.
            switch(e.KeyData)
            {
                case Keys.Shift | Keys.Left:
                case Keys.Shift | Keys.Up:
                case Keys.Shift | Keys.Right:
                case Keys.Shift | Keys.Down:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    {
                        //특성창을 수정할 수 있는 값 되돌려 놓는다.
                        ItiApp.MainFrame.ShowProperty();
                    }
                    break;
            }
        }

        //메뉴팝업시 문서창에 현재 입력중인 표나 텍스트를 저장
        private void menuParentItem_Click(object sender, EventArgs e)
        {
            // Hiding m_itiInBox is the only step taken when a top menu is opened.
            if (m_itiInBox.Visible)
            {
                m_itiInBox.Visible = false;
            }
        }

        private void MainFrame_KeyDown(object sender, KeyEventArgs e)
        {
            // Holding Ctrl in a create mode switches to select mode for now. The mode is parked in
            // enumPreCreateState only when nothing is parked yet and no object is being drawn. The
            // key is suppressed so it goes no further. MainFrame_KeyUp restores the mode when Ctrl
            // is released.
            if (e.Control && _itiobject_viewer.m_itiCreateOption != ItiEnumCreateOption.select && enumPreCreateState == ItiEnumCreateOption.select && !_itiobject_viewer.m_bIsObjectCreating)
            {
                enumPreCreateState = _itiobject_viewer.m_itiCreateOption;
                _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.select;
                ItiApp.MainFrame.Workspace.Cursor = Cursors.Default;
                UpdateToolStrip();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }

            // Space on the focused canvas starts the hand (view move) mode. The !bIsHoldView check
            // keeps key auto-repeat from overwriting cursorPre with the hand cursor. The create
            // mode is parked but not changed here.
            if (e.KeyData == Keys.Space && !bIsHoldView && enumPreCreateState == ItiEnumCreateOption.select && _picturebox.Focused)
            {
                bIsHoldView = true;
                cursorPre = _picturebox.Cursor;
                _picturebox.Cursor = m_cursorHandUnhold;
                _picturebox.Focus();
                enumPreCreateState = _itiobject_viewer.m_itiCreateOption;
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            // With a document that has no background image, a key press moves focus to fpSpread,
            // provided a sheet exists and the grid is neither editing nor focused.
            if (_itidocument != null && _itidocument.BackgroundImage == null)
            {
                if (_itidocument.m_itiTable.m_sheet != null && !this.fpSpread.EditMode && !fpSpread.Focused)
                {
                    fpSpread.Focus();
                }
            }
            //그림 이동시 이동위치 변경시 그려준다.
            if (_itiobject_viewer != null && _itiobject_viewer.m_listCopiedObj.Count > 0)
            {
                // While m_listCopiedObj is non-empty, a change in Ctrl or Shift replays a mouse
                // move at the current cursor position so the drag preview updates without the
                // mouse moving. GetCursorPos gives screen coordinates, which are converted to
                // Workspace client coordinates.
                bool curControlPressed = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
                bool curShiftPressed = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);

                if (bCtrlPressed != curControlPressed || bShiftPressed != curShiftPressed)
                {
                    System.Drawing.Point ptNow = Workspace.PointToClient(Cursor.Position);

                    // The synthetic move reports the left button, one click and zero wheel delta.
                    _itiobject_viewer.On_MouseMoving(Workspace, new System.Windows.Forms.MouseEventArgs(MouseButtons.Left, 1, ptNow.X, ptNow.Y, 0));
                }

                // The last seen state is stored, so only an actual change triggers a replay.
                bCtrlPressed = curControlPressed;
                bShiftPressed = curShiftPressed;
            }
        }

        private void MainFrame_KeyUp(object sender, KeyEventArgs e)
        {
            // The status bar is refreshed on every key release.
            UpdateStatusBar();

            // Releasing Ctrl puts back the parked create mode and the cross cursor, unless an
            // object is being drawn at that moment.
            if (e.KeyValue == (int)Keys.ControlKey && enumPreCreateState != ItiEnumCreateOption.select && !_itiobject_viewer.m_bIsObjectCreating)
            {
                _itiobject_viewer.m_itiCreateOption = enumPreCreateState;
                enumPreCreateState = ItiEnumCreateOption.select;
                ItiApp.MainFrame.Workspace.Cursor = Cursors.Cross;
                UpdateToolStrip();
            }

            //spacebar를 누른 상태면 view이동 모드
            if (e.KeyValue == (int)Keys.Space && bIsHoldView)
            {
                // Releasing Space ends the hand mode. The parked create mode comes back, the
                // parking slot is reset to select, and the saved cursor is restored, or the
                // default cursor if none was saved.
                bIsHoldView = false;
                _itiobject_viewer.m_itiCreateOption = enumPreCreateState;
                enumPreCreateState = ItiEnumCreateOption.select;
                _picturebox.Cursor = cursorPre != null ? cursorPre : Cursors.Default;
                cursorPre = null;
            }

            // The release is left unhandled so other handlers still see it.
            e.Handled = false;
            //그림 이동시 이동위치 변경시 그려준다.
            if (_itiobject_viewer != null && _itiobject_viewer.m_listCopiedObj.Count > 0)
            {
                // Same modifier replay as in KeyDown, so releasing Ctrl or Shift also updates the
                // drag preview.
                bool curControlPressed = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
                bool curShiftPressed = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);

                if (bCtrlPressed != curControlPressed || bShiftPressed != curShiftPressed)
                {
                    System.Drawing.Point ptNow = Workspace.PointToClient(Cursor.Position);

                    _itiobject_viewer.On_MouseMoving(Workspace, new System.Windows.Forms.MouseEventArgs(MouseButtons.Left, 1, ptNow.X, ptNow.Y, 0));
                }

                bCtrlPressed = curControlPressed;
                bShiftPressed = curShiftPressed;
            }
        }

        #region 파일 관련 함수

        /// <summary>
        /// 드래그 중일 경우 소스 유형 검사를 해서 수용 가능한 대상 유형이면 소스드래그를 확인하여줌
        /// </summary>
        private void MainFrame_DragEnter(object sender, DragEventArgs e)
        {
            // Only the FileDrop format is examined. The first dropped file with a supported
            // extension sets the effect to All and ends the check.
            string[] list = e.Data.GetFormats();
            foreach (string item in list)
            {
                if (item == "FileDrop")
                {
                    string sExt = "";
                    foreach (string fileName in (string[])e.Data.GetData(item))
                    {
                        int nExtStart = fileName.LastIndexOf(".") + 1;
                        // The extension is at most three characters after the last dot,
                        // lowercased. For example, "scan.jpeg" gives "jpe" and "data.xlsx" gives
                        // "xls". Support is then tested by substring search in the comma-joined
                        // lists, for example "csv" is found inside "sid,xls,xlsx,csv".
                        sExt = fileName.Substring(nExtStart, Math.Min(3, fileName.Length - nExtStart));
                        sExt = sExt.ToLower();

                        //지원하는 문서 형태일 경우
                        if (ItiDocument.FileExtentionImage.IndexOf(sExt) != -1 || "sid,xls,xlsx,csv".IndexOf(sExt) != -1 || "tp5,tp4,tp3,tp2".IndexOf(sExt) != -1)
                        {
                            //마우스 커서 모양을 표시
                            e.Effect = DragDropEffects.All;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 드래그 후 마우스 해제시 처리하는 부분 표나 그림 갖는 부분만 처리
        /// </summary>
        private void MainFrame_DragDrop(object sender, DragEventArgs e)
        {
            // Any exception during the drop is logged and the drop is dropped silently.
            try
            {
                string[] list = e.Data.GetFormats();
                foreach (string item in list)
                {
                    string sExt = "";
                    if (item == "FileDrop")
                    {
                        foreach (string fileName in (string[])e.Data.GetData(item))
                        {
                            // Up to three characters after the last dot are lowercased, for example
                            // "form.tp5" gives "tp5".
                            sExt = fileName.Substring(fileName.LastIndexOf(".") + 1, Math.Min(3, fileName.Length - fileName.LastIndexOf(".") - 1));
                            sExt = sExt.ToLower();

                            //1. 기존 문서 형태일 경우 
                            if ("tp5,tp4,tp3,tp2".IndexOf(sExt) != -1)
                            {
                                // A saved layout replaces the current document: a new one is
                                // created first, then the file is opened. Only this first file is
                                // handled.
                                menuFileNew_Click(sender, e);
                                OpenFile(fileName);
                                return;
                            }

                            //2. 이미지파일이나 pdf일 경우
                            if (ItiDocument.FileExtentionImage.IndexOf(sExt) != -1)
                            {
                                string strFile = fileName;

                                sExt = sExt.ToLower();
                                // A PDF path is prefixed with the stored DPI and a comma, for
                                // example 150 and "a.pdf" become "150,a.pdf", which is the string
                                // passed to ImageCodec.Decode.
                                if (sExt == "pdf")
                                {
                                    //pdf일 경우: 파일에 dpi 정보를 추가해줌
                                    strFile = ItiRegistry.AutoValue.PDFFileDPI.ToString() + "," + strFile;
                                }

                                // With no page yet, the decoded file becomes the background. The
                                // stored DPI is then taken from its horizontal resolution, and the
                                // back screen, toolbar, docked panels and ruler are refreshed.
                                if (_itidocument.BackgroundImage == null)
                                {
                                    //문서에 파일을 추가함
                                    _itidocument.BackgroundImage = ImageCodec.Decode(strFile);    //pdf로드시 dpi는 해당 pdf 혹은 pdf variable dpi
                                    _itidocument.IsModified = true;
                                    ItiRegistry.AutoValue.PDFFileDPI = Convert.ToInt32(_itidocument.BackgroundImage.HorizontalResolution);
                                    ResizeBackScreen(sender, e);
                                    UpdateToolStrip();
                                    DockPropertyAndObjList();

                                    ShowRuler(_itidocument.m_bIsRulerOn);
                                }
                                else
                                {
                                    //문서에 이미지를 포함시킴 좌표는 열려 있는 화면의 중앙위치로 함 
                                    Bitmap bi = ImageCodec.Decode(strFile);
                                    // When a page already exists, the file is added as an ItiImage
                                    // object instead, and the stored DPI is again updated from it.
                                    ItiRegistry.AutoValue.PDFFileDPI = System.Convert.ToInt32(bi.HorizontalResolution);

                                    // The undo snapshot is taken before the new image is added to
                                    // the list.
                                    ItiUndoRedoAction.Add(_itidocument.m_listObjects);
                                    ItiImage img = new ItiImage(_itidocument);
                                    img.Image = bi;
                                    // The image is centered in the visible Panel1 in document
                                    // units: x = (|Left| + (panelWidth - width*zoom)/2) / zoom.
                                    // For example, Left -200, panel 800, image 400, zoom 1 gives
                                    // (200+200)/1 = 400, while zoom 2 with the same values gives
                                    // (200+0)/2 = 100. The size stays in image pixels.
                                    img.Region = new Rectangle(Convert.ToInt32((Math.Abs(_picturebox.Left) + ((splitContainerView.Panel1.Width - bi.Width * ItiApp.MainFrame.Document.m_fZoom) / 2f)) / ItiApp.MainFrame.Document.m_fZoom),
                                                               Convert.ToInt32((Math.Abs(_picturebox.Top) + ((splitContainerView.Panel1.Height - bi.Height * ItiApp.MainFrame.Document.m_fZoom) / 2f)) / ItiApp.MainFrame.Document.m_fZoom),
                                                               bi.Width, bi.Height);
                                    _itidocument.m_listObjects.Add(img);

                                    // The new image becomes the only selection, in select mode.
                                    _itiobject_viewer.ClearSelectObjectList(_picturebox);
                                    _itiobject_viewer.SelctedObjectAll.Add(img);

                                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.select;

                                    _picturebox.Invalidate();
                                    _itidocument.IsModified = true;
                                    ShowProperty();
                                }

                                // After either image case, the start-up dialog is hidden and any
                                // further dropped files are ignored.
                                ShowStartUpDlg(false);
                                return;
                            }
                            //3. 표 파일일 경우 
                            else if ("sid,xls,xlsx,csv".IndexOf(sExt) != -1)
                            {
                                // When a table or label object already exists, the file's column
                                // count is read with ItiApp.IsTempSpread set. A result of -1 ends
                                // silently, and -2 also shows InvalidTableFile. Both reset
                                // IsTempSheetIndex to -1.
                                ItiDrawObject itiDraw = isTableOrLabelObjectExist(false);
                                if (itiDraw != null)
                                {
                                    int nDocumentColCount = _itidocument.m_itiTable.m_sheet.ColumnCount;
                                    int nTableFileColCount = -1;
                                    ItiApp.IsTempSpread = true;
                                    nTableFileColCount = _itidocument.m_itiTable.GetTempColumnCount(fileName);
                                    ItiApp.IsTempSpread = false;
                                    if (nTableFileColCount == -1 || nTableFileColCount == -2)
                                    {
                                        if (nTableFileColCount == -2)
                                        {
                                            System.Windows.Forms.MessageBox.Show(Alrinex.Properties.Resources.InvalidTableFile, Application.ProductName);
                                        }
                                        ItiApp.IsTempSheetIndex = -1;// reset selected sheetindex
                                        return;
                                    }
                                    // A column count that differs from the document sheet (for
                                    // example 5 against 7) asks the user to remove the linked
                                    // object. Cancel aborts the drop and resets IsTempSheetIndex.
                                    if (nTableFileColCount != -1 && nTableFileColCount != nDocumentColCount)
                                    {
                                        if (MessageBox.Show(Alrinex.Properties.Resources.MsgDeleteTableLink, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                                        {
                                            RemoveTableObject(itiDraw);
                                            itiDraw = null;
                                        }
                                        else
                                        {
                                            ItiApp.IsTempSheetIndex = -1;// reset selected sheetindex
                                            return;
                                        }
                                    }
                                }

                                //P0001262
                                fpSpreadForPrint.Sheets.Clear();
                                // Before loading, the current first sheet is cloned into
                                // fpSpreadForPrint as a backup.
                                if (fpSpread.Sheets.Count > 0)
                                {
                                    fpSpreadForPrint.Sheets.Add(fpSpread.Sheets[0].Clone() as SheetView);
                                }

                                // If OpenTable fails, fpSpread is rebuilt from that backup clone
                                // with its tab strip and split boxes hidden, and the backup grid
                                // is then emptied.
                                if (_itidocument.m_itiTable.OpenTable(fileName) == false)
                                {
                                    fpSpread.Sheets.Clear();

                                    //P0001262
                                    if (fpSpreadForPrint.Sheets.Count > 0)
                                    {
                                        fpSpread.Sheets.Add(fpSpreadForPrint.Sheets[0].Clone() as SheetView);
                                        fpSpread.TabStripPolicy = TabStripPolicy.Never;
                                        fpSpread.ColumnSplitBoxPolicy = SplitBoxPolicy.Never;
                                        fpSpread.RowSplitBoxPolicy = SplitBoxPolicy.Never;

                                        fpSpread.Visible = true;
                                    }
                                    fpSpreadForPrint.Sheets.Clear();

                                    return;
                                }


                                // After a successful load, objects and toolbar are refreshed. If
                                // Panel2 is collapsed, the both-windows menu handler runs to show
                                // it again.
                                RefreshObjects(false);//memory oper violation문제 20151201 복원
                                UpdateToolStrip();

                                // 표를 open했는데 특성이 가려진 채 다시 표시되지 않는 문제 수정.
                                if (splitContainerView.Panel2Collapsed)
                                {
                                    ItiApp.MainFrame.menuWindowBoth_Click(this, new EventArgs());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) //  // P0001837 : 예외처리
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// 떠있는 빠른 입력창 출력 
        /// </summary>
        private void context_everyword_Click(object sender, EventArgs e)
        {
            // Only one favourite-word window is created, and it is shown owned by the main window.
            // No new one is made while the field is non-null.
            if (wnd_favourite == null)
            {
                wnd_favourite = new InputFavouriteWordsWnd();
                wnd_favourite.Show(this);
            }
        }

        /// <summary>
        /// 화면 이동 모드 전환 
        /// </summary>
        private void contextHold_Click(object sender, EventArgs e)
        {
            // Menu toggle for the hand mode, using the same bookkeeping as Space in KeyDown and
            // KeyUp. Turning it on saves the cursor and parks the create mode, and turning it off
            // restores both.
            bIsHoldView = !bIsHoldView;

            _picturebox.Focus();
            if (bIsHoldView)
            {
                cursorPre = _picturebox.Cursor;
                _picturebox.Cursor = m_cursorHandUnhold;
                enumPreCreateState = _itiobject_viewer.m_itiCreateOption;
            }
            else
            {
                _itiobject_viewer.m_itiCreateOption = enumPreCreateState;
                enumPreCreateState = ItiEnumCreateOption.select;
                _picturebox.Cursor = cursorPre != null ? cursorPre : Cursors.Default;
                cursorPre = null;
            }

            UpdateToolStrip();
        }

        #region IMessageFilter 멤버 프로시저


        /// <summary>
        /// Cell Edit모드(Spread속성)와는 별개로, 단축키 작동여부에 대한 처리가 필요해서 이벤트 핸들러 신설하여 대신처리하도록 한다.
        /// </summary>
        public void force_ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Public wrapper around the form's protected ProcessCmdKey, so shortcut keys can be
            // driven from outside the form's own key processing.
            ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 그리기 상태에서 객체를 선택할 때 창에서 숨겨진 객체까지 선택하도록 
        /// </summary>
        /// <param name="keyData">tab키 등</param>
        /// <returns>true이면 탭키 이벤트를 다른 컨트롤에서 처리되지 않는다</returns>
        public bool ProcessTabKey(Keys keyData)
        {
            try
            {
                // Tab traversal always leaves any create mode for select mode first.
                _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.select;

                //객체간 순회
                int nSelect = -1;
                bool bIsOtherSelect = false;
                // An ItiRectSet selection ends traversal at once, still reporting the key as
                // handled. nSelect is the index of the current selection in the document list, or
                // -1 when nothing is selected.
                if (_itiobject_viewer.ObjectCount > 0)     //set first sort
                {
                    if (_itiobject_viewer.SelctedObject is ItiRectSet)
                        return true;

                    //다음 선택의 순서를 구함
                    nSelect = _itidocument.m_listObjects.IndexOf(_itiobject_viewer.SelctedObject);
                }
                _itiobject_viewer.ClearSelectObjectList(_picturebox);     //선택된 객체 리스트 초기화 

                // With TabSelectFront, Tab steps forward and Shift+Tab steps back. Without it, the
                // directions are reversed. From no selection, a forward step gives index 0, while
                // a backward step keeps -1, which the wrap below turns into the last object.
                if (ItiRegistry.AutoValue.TabSelectFront)
                {
                    if ((keyData & Keys.Shift) == Keys.Shift && nSelect != -1)
                        nSelect -= 1;
                    else
                        nSelect += 1;
                }
                else
                {
                    if ((keyData & Keys.Shift) == Keys.Shift)
                        nSelect += 1;
                    else if (nSelect != -1)
                        nSelect -= 1;
                }

                //숫자가 -일 경우 -가 아닐 때까지 counting
                if (nSelect < 0)
                    nSelect += _itidocument.m_listObjects.Count;
                //현재 객체의 순서일 경우
                nSelect %= _itidocument.m_listObjects.Count;

                // The chosen object is flagged and becomes the only selection, because the list
                // was cleared above.
                _itidocument.m_listObjects[nSelect].m_bIsSelecting = true;
                _itiobject_viewer.SelctedObjectAll.Add(_itidocument.m_listObjects[nSelect]);

                //텍스트 일 경우 텍스트 입력상태가 되게 함 
                if (_itiobject_viewer.SelctedObject is ItiRect)
                {
                    // A text rectangle either opens the format box at once or only gets
                    // m_bInputTextStatus set, depending on the InputTextStatus setting.
                    ItiRect itiText = _itiobject_viewer.SelctedObject as ItiRect;

                    //텍스트 박스 표시 여부
                    if (ItiRegistry.AutoValue.InputTextStatus)
                    {
                        ItiApp.MainFrame.ShowItiFormatBox(itiText);
                    }
                    else
                    {
                        itiText.m_bInputTextStatus = true;
                    }
                }

                // The property panel is shown when the selection holds a shape, image, text rect,
                // table link or checkbox, and is cleared otherwise.
                foreach (ItiDrawObject itidraw in _itiobject_viewer.SelctedObjectAll)
                {
                    if (itidraw is ItiShape || itidraw is ItiImage || itidraw is ItiRect || itidraw is ItiTableLink || itidraw is ItiCheck)
                    {
                        bIsOtherSelect = true;
                    }
                }

                if (bIsOtherSelect)
                {
                    //프로퍼티 바 갱신 부분 
                    ItiApp.MainFrame.ShowProperty();
                }
                else
                {
                    ItiApp.MainFrame.ClearProperty();
                }

                // The selected object is marked and the canvas repainted. Returning true stops the
                // Tab key from reaching other controls.
                _itiobject_viewer.SelctedObject.SetSelection = true;
                _picturebox.Invalidate();
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.Message); //  // P0001837 : 예외처리
                return false;
            }

            return true;
        }
        #endregion

        #region 바 객체 관련 함수

        /// <summary>
        /// 문서 설정
        /// </summary>
        internal void set_document(ItiDocument itiDocument)
        {
            // Only the reference is replaced. No repaint or toolbar update happens here.
            _itidocument = itiDocument;
        }
        #endregion

        #region 메인 메뉴 관련 함수
        /// <summary>
        /// 툴바보이기/숨기기 처리
        /// </summary>
        private void menuViewMainToolbar_Click(object sender, EventArgs e)
        {
            // Unchecking hides the floating standard toolbar. Checking it does not show the
            // toolbar here, because that is left to the reload below. The state is saved to
            // IsMainTBar.
            if (this.menuViewMainToolbar.Checked == false)
                this.floatStandardForm.Visible = false;

            //초기화 파일 정보저장
            ItiRegistry.AutoValue.IsMainTBar = this.menuViewMainToolbar.Checked;

            // Positions are stored before reloading, so the reload rebuilds the toolbars from the
            // positions just saved.
            StoreToolbarLocation();
            LoadToolbarLocation(); //아이콘 재 로딩
        }

        /// <summary>
        /// 편집 툴바보이기/숨기기 처리
        /// </summary>
        private void menuViewEditToolbar_Click(object sender, EventArgs e)
        {
            // Same steps as the main toolbar toggle: unchecking hides the floating edit toolbar,
            // the state goes to IsEditTBar, and positions are stored before the reload.
            if (this.menuViewEditToolbar.Checked == false)
                this.floatEditForm.Visible = false;

            //초기화 파일 정보저장
            ItiRegistry.AutoValue.IsEditTBar = this.menuViewEditToolbar.Checked;

            StoreToolbarLocation();
            LoadToolbarLocation(); //아이콘 재 로딩
        }
        #endregion
    }
}
