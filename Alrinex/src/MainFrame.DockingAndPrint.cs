/*
 * Handles the table's right-click cell commands (cut, copy, paste, clear, undo, redo), moves the
 * property and object-list panes between floating windows and docked panels, and runs printing,
 * print offset adjustment and saving pages as images. Cell commands first narrow the spreadsheet
 * selection so that column 0 is left out, record the range through m_itiTable.AddAction, act on
 * the sheet, then refresh the drawn objects. They mark the document modified only when a
 * background image exists. Docking moves child controls between a floating form and a panel, and
 * ItiRegistry.AutoValue.ObjectListDialogShowed remembers the object-list state. RefreshProperty
 * picks the visible property pane from the selected objects' property types, while printing and
 * image saving both fill printDocument first and put the table's begin row back afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Xml.Linq;
using System.Security;
using System.Linq;

using Alrinex.PropSheet.Commons;
using Alrinex.PropSheet;
using Alrinex.MainClasses;
using Alrinex.Extension;
using Alrinex.Objects;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;


namespace Alrinex
{
    partial class MainFrame : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {
        #region  イベントハンドラ

        #region fpSpread関連
        /// <summary>
        /// Cuts the first selection: it is copied with the sheet's own ClipboardCopy, recorded for
        /// undo, narrowed to leave column 0 out, then cleared through the table.
        /// </summary>
        private void contextRowCut_Click(System.Object sender, System.EventArgs e)
        {
            FarPoint.Win.Spread.Model.CellRange cellRange = fpSpread.ActiveSheet.GetSelection(0);

            if (cellRange == null)
                return;

            // AddAction receives the unnarrowed range, column 0 included, before the clipboard
            // copy and the clearing below.
            _itidocument.m_itiTable.AddAction(cellRange);
            fpSpread.ActiveSheet.ClipboardCopy();

            // A Column or ColumnCount of -1 marks a whole-row selection, which is replaced by the
            // same rows from column 1 to the last column. With 5 columns and rows 3-4 selected,
            // the new selection is row 3, column 1, 2 rows, 4 columns.
            if (cellRange.Column == -1 || cellRange.ColumnCount == -1)
            {
                fpSpread.ActiveSheet.ClearSelection();
                fpSpread.ActiveSheet.AddSelection(cellRange.Row, 1, cellRange.RowCount, fpSpread.ActiveSheet.ColumnCount - 1);
            }
            else
            {
                // A selection of column 0 alone is dropped and the method ends without clearing
                // anything, though the clipboard copy and the undo record have already been made.
                if (cellRange.Column == 0 && cellRange.ColumnCount == 1)
                {
                    fpSpread.ActiveSheet.ClearSelection();
                    return;
                }
                else if (cellRange.Column == 0 && cellRange.ColumnCount > 1)
                {
                    // A selection starting at column 0 is moved right by one and shortened by one,
                    // e.g. columns 0-2 (count 3) become columns 1-2 (count 2).
                    fpSpread.ActiveSheet.ClearSelection();
                    fpSpread.ActiveSheet.AddSelection(cellRange.Row, 1, cellRange.RowCount, cellRange.ColumnCount - 1);
                }
            }

            // Clearing is done by handing m_itiTable.KeyDown a Delete key event, so it acts on the
            // selection as narrowed above.
            _itidocument.m_itiTable.KeyDown(new KeyEventArgs(Keys.Delete));
            RefreshObjects(false);

            // The modified flag is raised only when a background image is loaded; without one the
            // edit does not mark the document.
            if (_itidocument.BackgroundImage != null)
                _itidocument.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        /// <summary>
        /// Runs before the cell menu opens and sets each item's enabled state, along with the undo
        /// and redo captions taken from the table's history.
        /// </summary>
        private void contextTableCell_Opening(object sender, CancelEventArgs e)
        {
            // With fewer than two columns there is no column besides column 0 to act on, so the
            // menu is not shown at all.
            if (fpSpread.ActiveSheet.ColumnCount < 2)
            {
                e.Cancel = true;
                return;
            }

            FarPoint.Win.Spread.Model.CellRange cellRange = fpSpread.ActiveSheet.GetSelection(0);
            DataObject data = (DataObject)Clipboard.GetDataObject() ?? new DataObject();
            // Paste is offered only when the clipboard holds a CellInfoRange, the same type
            // contextCellPaste_Click reads back.
            bool bClipData = data.GetDataPresent(typeof(CellInfoRange));
            this.contextCellUndo.Enabled = _itidocument.m_itiTable.CanUndo();
            this.contextCellRedo.Enabled = _itidocument.m_itiTable.CanRedo();
            // When enabled, the caption is the fixed label followed by " -" and the pending
            // action's name; when disabled, the plain label is used.
            this.contextCellUndo.Text = this.contextCellUndo.Enabled ? "元に戻す(&U) -" + _itidocument.m_itiTable.GetUndoActionName() : "元に戻す(&U)";
            this.contextCellRedo.Text = this.contextCellRedo.Enabled ? "繰り返す(&R) -" + _itidocument.m_itiTable.GetRedoActionName() : "繰り返す(&R)";
            this.contextCellPaste.Enabled = bClipData;


            // A selection starting at column 0 disables copy, paste, cut and clear; otherwise
            // paste keeps the clipboard-based state set above.
            if (cellRange == null || cellRange.Column == 0)
            {
                this.contextCellCopy.Enabled = false;
                this.contextCellPaste.Enabled = false;
                this.contextCellCut.Enabled = false;
                this.contextCellClear.Enabled = false;
            }
            else
            {
                this.contextCellCopy.Enabled = true;
                this.contextCellCut.Enabled = true;
                this.contextCellClear.Enabled = true;
            }
        }
        /// <summary>
        /// Copies only the first selection to the clipboard, and does nothing when any selection
        /// touches column 0.
        /// </summary>
        private void contextCellCopy_Click(object sender, System.EventArgs e)
        {
            Boolean bIsRowHeader = false;
            FarPoint.Win.Spread.Model.CellRange[] aryCellRange = fpSpread.ActiveSheet.GetSelections();

            foreach (FarPoint.Win.Spread.Model.CellRange cellRange in aryCellRange)
            {
                // The test is true when a range covers column 0: Column 0 with count 2 gives 0<=0
                // and 0<=2, so copying stops. A whole-row selection (Column -1, ColumnCount -1)
                // gives -1 + -1 = -2 and passes.
                if (cellRange.Column <= 0 && 0 <= (cellRange.Column + cellRange.ColumnCount))
                {
                    bIsRowHeader = true;
                    break;
                }
            }

            if (bIsRowHeader)
                return;

            // An empty selection list ends here; this check must come before aryCellRange[0] is
            // read.
            if (aryCellRange.Length < 1)
                return;

            Int32 nRow = aryCellRange[0].Row;
            Int32 nColumn = aryCellRange[0].Column;
            Int32 nRowCount = aryCellRange[0].RowCount;
            Int32 nColumnCount = aryCellRange[0].ColumnCount;

            // A RowCount of -1 (whole-column selection) is expanded to every row from row 0; a -1
            // column value is passed on unchanged.
            if (nRowCount == -1)
            {
                nRow = 0;
                nRowCount = fpSpread.ActiveSheet.Rows.Count;
            }
            fpSpread.ActiveSheet.ClipboardCopy(new CellRange(nRow, nColumn, nRowCount, nColumnCount));

            RefreshObjects(false);
        }
        /// <summary>
        /// Pastes clipboard cells into the current selection after checking that the clipboard's
        /// header content fits the kind of selection.
        /// </summary>
        private void contextCellPaste_Click(object sender, System.EventArgs e)
        {

            DataObject dataObject = (DataObject)Clipboard.GetDataObject();
            if (dataObject == null)
                return;

            // Only data stored as CellInfoRange is pasted; anything else on the clipboard ends the
            // method.
            CellInfoRange cellInfoRange = (CellInfoRange)dataObject.GetData(typeof(CellInfoRange));
            if (cellInfoRange == null)
                return;

            // This range, anchored at the active cell and sized from the clipboard, serves only as
            // the undo record below; the paste itself targets the selection.
            CellRange cellRange = new CellRange(fpSpread.ActiveSheet.ActiveRowIndex, fpSpread.ActiveSheet.ActiveColumnIndex, cellInfoRange.RowCount, cellInfoRange.ColumnCount);

            CellRange cellRangeObject = fpSpread.ActiveSheet.GetSelection(0);
            // Selections starting at column 0 are refused. Clipboard data carrying row headers is
            // accepted only into a whole-row selection (Column -1).
            if (cellRangeObject.Column == 0 || (cellRangeObject.Column != -1 && cellInfoRange.RowHeader != null))
                return;
            // Likewise, clipboard data carrying column headers needs a whole-column selection (Row
            // -1).
            if (cellRangeObject.Row != -1 && cellInfoRange.ColumnHeader != null)
                return;
            // A whole-row selection also needs the clipboard to be at least as wide as the sheet:
            // with 6 sheet columns and 4 copied columns the paste is refused.
            if (cellRangeObject.Column < 0 && fpSpread.ActiveSheet.Columns.Count > cellInfoRange.ColumnCount)
                return;

            _itidocument.m_itiTable.AddAction(cellRange);

            FarPoint.Win.Spread.SheetView spreadSheetOld = _itidocument.m_itiTable.m_sheet;

            int nRow = cellRangeObject.Row;
            int nColumn = cellRangeObject.Column;
            int nRowCount = cellRangeObject.RowCount;
            int nColumnCount = cellRangeObject.ColumnCount;

            // -1 row or column counts are widened to the sheet's full row or column count, so
            // ClipboardPaste gets concrete bounds.
            if (nRowCount == -1)
            {
                nRow = 0;
                nRowCount = fpSpread.ActiveSheet.Rows.Count;
            }
            if (nColumnCount == -1)
            {
                nColumn = 0;
                nColumnCount = fpSpread.ActiveSheet.Columns.Count;
            }

            fpSpread.ActiveSheet.ClipboardPaste(ClipboardPasteOptions.All, Clipboard.GetDataObject(), new CellRange(nRow, nColumn, nRowCount, nColumnCount));

            RefreshObjects(false);
            if (_itidocument.BackgroundImage != null)
                _itidocument.IsModified = true;

            // Unlike cut and clear, paste ends by refreshing the property pane and both object
            // lists through ShowProperty.
            ShowProperty();
        }
        /// <summary>
        /// Works like contextRowCut_Click, but the clipboard gets only the first selection, and any
        /// selection touching column 0 is refused with the same test as copy.
        /// </summary>
        private void contextCellCut_Click(object sender, System.EventArgs e)
        {
            Boolean bIsRowHeader = false;
            FarPoint.Win.Spread.Model.CellRange[] aryCellRange = fpSpread.ActiveSheet.GetSelections();

            foreach (FarPoint.Win.Spread.Model.CellRange cellRange in aryCellRange)
            {
                if (cellRange.Column <= 0 && 0 <= (cellRange.Column + cellRange.ColumnCount))
                {
                    bIsRowHeader = true;
                    break;
                }
            }

            if (bIsRowHeader)
                return;
            try
            {
                FarPoint.Win.Spread.SheetView spreadSheetOld = _itidocument.m_itiTable.m_sheet;

                Int32 nRow = aryCellRange[0].Row;
                Int32 nColumn = aryCellRange[0].Column;
                Int32 nRowCount = aryCellRange[0].RowCount;
                Int32 nColumnCount = aryCellRange[0].ColumnCount;

                // Whole-column selections are expanded to all rows before copying, as in copy.
                if (nRowCount == -1)
                {
                    nRow = 0;
                    nRowCount = fpSpread.ActiveSheet.Rows.Count;
                }
                fpSpread.ActiveSheet.ClipboardCopy(new CellRange(nRow, nColumn, nRowCount, nColumnCount));

                // The selection is read again for the undo record and the clearing step; the copy
                // above used aryCellRange[0].
                FarPoint.Win.Spread.Model.CellRange cellRange = fpSpread.ActiveSheet.GetSelection(0);

                if (cellRange == null)
                    return;

                _itidocument.m_itiTable.AddAction(cellRange);

                // Only partial-column selections are narrowed here; a whole-row selection reaches
                // the Delete step unchanged, unlike in contextRowCut_Click and the clear command.
                if (cellRange.Column != -1 && cellRange.ColumnCount != -1)
                {
                    if (cellRange.Column == 0 && cellRange.ColumnCount == 1)
                    {
                        fpSpread.ActiveSheet.ClearSelection();
                        return;
                    }
                    else if (cellRange.Column == 0 && cellRange.ColumnCount > 1)
                    {
                        fpSpread.ActiveSheet.ClearSelection();
                        fpSpread.ActiveSheet.AddSelection(cellRange.Row, 1, cellRange.RowCount, cellRange.ColumnCount - 1);
                    }
                }
                _itidocument.m_itiTable.KeyDown(new KeyEventArgs(Keys.Delete));
                RefreshObjects(false);

                if (_itidocument.BackgroundImage != null)
                    _itidocument.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
            catch
            {
                // Exceptions from the steps above are ignored; no message or log entry is written.
                ;
            }
        }
        /// <summary>
        /// Clears the first selection without touching the clipboard, using the same column-0
        /// narrowing and Delete key route as contextRowCut_Click.
        /// </summary>
        private void contextCellClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                FarPoint.Win.Spread.Model.CellRange cellRange = fpSpread.ActiveSheet.GetSelection(0);

                if (cellRange == null)
                    return;

                // AddAction gets the range before it is narrowed, as in the cut commands.
                _itidocument.m_itiTable.AddAction(cellRange);
                if (cellRange.Column == -1 || cellRange.ColumnCount == -1)
                {
                    fpSpread.ActiveSheet.ClearSelection();
                    fpSpread.ActiveSheet.AddSelection(cellRange.Row, 1, cellRange.RowCount, fpSpread.ActiveSheet.ColumnCount - 1);
                }
                else
                {
                    if (cellRange.Column == 0 && cellRange.ColumnCount == 1)
                    {
                        fpSpread.ActiveSheet.ClearSelection();
                        return;
                    }
                    else if (cellRange.Column == 0 && cellRange.ColumnCount > 1)
                    {
                        fpSpread.ActiveSheet.ClearSelection();
                        fpSpread.ActiveSheet.AddSelection(cellRange.Row, 1, cellRange.RowCount, cellRange.ColumnCount - 1);
                    }
                }
                _itidocument.m_itiTable.KeyDown(new KeyEventArgs(Keys.Delete));
                RefreshObjects(false);

                if (_itidocument.BackgroundImage != null)
                    _itidocument.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
            catch
            {
                ;
            }
        }
        /// <summary>
        /// Calls Undo on the table, redraws the objects, and marks the document modified when a
        /// background image is loaded.
        /// </summary>
        private void contextCellUndo_Click(object sender, EventArgs e)
        {
            _itidocument.m_itiTable.Undo();
            RefreshObjects(false);

            if (_itidocument.BackgroundImage != null)
                _itidocument.IsModified = true;
        }

        /// <summary>
        /// Calls Redo on the table, then refreshes and marks the document modified the same way as
        /// undo.
        /// </summary>
        private void contextCellRedo_Click(object sender, EventArgs e)
        {
            _itidocument.m_itiTable.Redo();
            RefreshObjects(false);

            if (_itidocument.BackgroundImage != null)
                _itidocument.IsModified = true;
        }
        /// <summary>
        /// Tracks table focus so that RefreshProperty does not move focus to m_itiInBox while the
        /// table has it.
        /// </summary>
        private void fpSpread_GotFocus(object sender, System.EventArgs e)
        {
            this.bIsTablePanelFocused = true;
        }

        private void fpSpread_LostFocus(object sender, EventArgs e)
        {
            // While loading, a focus loss is ignored and the flag keeps its last value.
            if (this.IsLoading) return;
            this.bIsTablePanelFocused = false;
        }
        #endregion //fpSpread関連

        /// <summary>
        /// Restores the two object list windows, each only once its handle exists, so nothing
        /// happens before a window has been created.
        /// </summary>
        public void RefreshObjectRectList()
        {
            if (this.form_view_objects != null && form_view_objects.IsHandleCreated)
                form_view_objects.Restore();
            if (form_view_text_object != null && this.form_view_text_object.IsHandleCreated)
                this.form_view_text_object.Restore();
        }
        #endregion

        #region コンポーネントを利用したメソッド

        #region ドッキング操作
        private ToolTip objListToolTip;
        /// <summary>
        /// ウィンドウをドッキングする
        /// この場合、プロパティウィンドウ、オブジェクトリストウィンドウはドッキングされる
        /// </summary>
        public void DockPropertyAndObjList()
        {
            // The object list form is created and shown on first use, before its controls are
            // moved into the docked panel.
            if (form_view_objects == null)
            {
                form_view_objects = new ItiObjectList();
                this.form_view_objects.Show();
            }

            this.ShowObjectListDialog(true);
            this.ShowPropertyWnd(true);
        }
        /// <summary>
        /// オブジェクトリストウィンドウのドッキング状態を切り替える
        /// 引数が真、またはドッキング表示中の場合はドッキングし、
        /// それ以外の場合は元のFormに戻す
        /// </summary>
        /// <param name="bInitial"></param>
        /// <returns></returns>
        public Boolean ShowObjectListDialog(Boolean bInitial)
        {
            // 非表示固定であるなら、処理を行わない
            if (ItiRegistry.AutoValue.ObjectListDialogShowed >= 2)
            {
                // ObjectListDialogShowed acts as a state: 0 floating, 1 docked, 2 or more hidden.
                // In the hidden state the floating form is emptied and hidden, and the docked
                // panel is hidden too.
                form_view_objects.Controls.Clear();
                form_view_objects.Hide();

                pnObjList.Visible = false;

                return true;
            }
            // Docking happens when the stored state is already docked or on the initial call, so
            // bInitial overrides a stored floating state.
            Boolean bTest = (ItiRegistry.AutoValue.ObjectListDialogShowed == 1);

            if (bTest || bInitial)
            {
                // Adding a control to a new parent removes it from its old collection, so the loop
                // keeps moving Controls[0] until the form is empty.
                while (form_view_objects.Controls.Count > 0)
                    m_prpObjList.Controls.Add(form_view_objects.Controls[0]);

                // Tooltips are set again on the docked controls. Each child of the first docked
                // control is paired with the ToolTipString entry at the same index, so
                // ToolTipString needs at least as many entries as there are children.
                if (objListToolTip == null)
                    objListToolTip = new ToolTip();
                ToolTip toolTip = objListToolTip;
                foreach (Control ctrl in this.m_prpObjList.Controls[0].Controls)
                {
                    toolTip.SetToolTip(ctrl, this.form_view_objects.ToolTipString[this.m_prpObjList.Controls[0].Controls.IndexOf(ctrl)]);
                }

                pnObjList.Visible = true;
                ItiRegistry.AutoValue.ObjectListDialogShowed = 1;


                // The emptied floating form is hidden. The main form is activated when the
                // floating property window is not visible.
                form_view_objects.Controls.Clear();
                form_view_objects.Hide();
                if (!form_property.Visible) Activate();
            }
            else
            {
                // Undocking moves the controls back the same way, then shows the floating form
                // owned by the main form and brings it forward.
                while (m_prpObjList.Controls.Count > 0)
                    form_view_objects.Controls.Add(m_prpObjList.Controls[0]);

                m_prpObjList.Controls.Clear();

                pnObjList.Visible = false;
                ItiRegistry.AutoValue.ObjectListDialogShowed = 0;
                form_view_objects.Show(this);
                form_view_objects.Activate();
            }

            // On the initial call the floating form object is also restored, whichever branch ran.
            if (bInitial) form_view_objects.Restore();
            return true;
        }
        #endregion
        #region プロパティウィンドウ関連


        /// <summary>
        ///  現在のプロパティ編集フォームのControlCollectionを取得する
        /// </summary>
        /// <returns></returns>
        public Control.ControlCollection GetCollection()
        {
            // While floating, form_property holds the property panes; after docking they live in
            // m_prpPanel. Whichever of the two has controls is returned, with m_prpPanel used when
            // both are empty.
            Control.ControlCollection cc;
            if (form_property.Controls.Count > 0)
                cc = form_property.Controls;
            else
                cc = m_prpPanel.Controls;

            return cc;
        }


        /// <summary>
        /// プロパティウィンドウのプロパティをリフレッシュする
        /// </summary>
        public void ShowProperty()
        {
            RefreshProperty();
            RefreshObjectRectList();

            if (ItiApp.MainFrame.wnd_favourite != null)
                ItiApp.MainFrame.wnd_favourite.UpdateControls();
        }
        /// <summary>
        /// プロパティウィンドウのプロパティをクリアして更新する
        /// </summary>
        public void ClearProperty()
        {
            // Hides every control that is not a Label, then shows the first one; the collection
            // must not be empty or indexing ctrls[0] throws.
            Control.ControlCollection ctrls = GetCollection();

            foreach (Control ctrl in ctrls)
            {
                if (!(ctrl is Label))
                    ctrl.Visible = false;
            }
            ctrls[0].Visible = true;
            RefreshObjectRectList();
        }
        /// <summary>
        /// プロパティ表示ウィンドウのプロパティを更新する
        /// </summary>
        public void RefreshProperty()
        {
            // tOld is the type of the pane currently showing. Panes come from
            // m_listPortrateProperties, and m_listPortratePropertieSize is kept parallel to it by
            // index through AddNewPropertyDlg.
            Type tOld = null;
            InterfaceObjectProperty oldProp = null;

            List<InterfaceObjectProperty> listProp = m_listPortrateProperties;
            List<InterfaceObjectProperty> listPropSize = m_listPortratePropertieSize;

            foreach (InterfaceObjectProperty prp in listProp)
            {
                if (prp.PropertyContainer.Visible)
                {
                    tOld = prp.GetType();
                    oldProp = prp;
                    break;
                }
            }

            //Refresh selection
            Type tNow;
            // tNow is the property type of the selected object. If any other selected object has a
            // different type, ItiFixSubTab is chosen instead, so two objects with different
            // property types show the ItiFixSubTab pane.
            if (_itiobject_viewer != null && _itiobject_viewer.ObjectCount > 0)
            {
                tNow = _itiobject_viewer.SelctedObject.GetPropertyType();
                for (Int32 index = 1; index < _itiobject_viewer.ObjectCount; index++)
                {
                    if (_itiobject_viewer.SelctedObjectAll[index].GetPropertyType() != tNow)
                    {
                        tNow = typeof(ItiFixSubTab);
                        break;
                    }
                }
            }
            else
                tNow = null;
            // プロパティ表示ウィンドウのコレクションを取得
            Control.ControlCollection cc = GetCollection();

            // The first control of the collection is shown only when nothing is selected.
            cc[0].Visible = tNow == null ? true : false;

            // When the pane type is unchanged, only its values and the matching size pane are
            // refreshed, and visibility stays as it was.
            if (tOld == tNow && tOld != null)
            {
                oldProp.RestoreProperties();
                listPropSize[listProp.IndexOf(oldProp)].RestoreProperties();
            }
            else if (tNow != null)
            {
                // Otherwise every pane is hidden except the one whose type equals tNow. That pane
                // is shown, refreshed and repainted at once, together with its size pane at the
                // same index.
                foreach (InterfaceObjectProperty prp in listProp)
                {
                    if (prp.GetType() != tNow)
                    {
                        prp.PropertyContainer.Visible = false;
                        continue;
                    }

                    prp.PropertyContainer.Visible = true;
                    prp.RestoreProperties();
                    prp.PropertyContainer.Invalidate();
                    prp.PropertyContainer.Update();
                    listPropSize[listProp.IndexOf(prp)].RestoreProperties();
                }
            }
            // m_bItiRectIsRotatingByAngleNumeric skips the focus handling for one call and is
            // reset in the else branch, so the next refresh handles focus again.
            if (!m_bItiRectIsRotatingByAngleNumeric)
            {
                // When the pane type is ItiPrpRect and formula-edit selection mode is off,
                // m_itiInBox moves from UNSELECTABLE to CANDIDATING. It gets focus unless the
                // table has focus, and its other states are left alone.
                if (!ItiObjectView.IsSelectObjectModeForFormulaEdit &&
                    tNow == typeof(ItiPrpRect))
                {
                    if (m_itiInBox.State == EDITOR_STATE.UNSELECTABLE)
                    {
                        m_itiInBox.State = EDITOR_STATE.CANDIDATING;
                        if (!this.bIsTablePanelFocused)
                            m_itiInBox.Focus();
                    }
                    else if (m_itiInBox.State == EDITOR_STATE.CANDIDATING)
                    {
                        if (!this.bIsTablePanelFocused)
                            m_itiInBox.Focus();
                    }
                }
            }
            else
                this.m_bItiRectIsRotatingByAngleNumeric = false;
        }
        /// <summary>
        /// Returns the first registered pane whose owner object type equals type_object, or null
        /// when none matches.
        /// </summary>
        public InterfaceObjectProperty GetObjectPropertyWnd(Type type_object)
        {
            List<InterfaceObjectProperty> listPortratePropsProperties = m_listPortrateProperties;

            foreach (InterfaceObjectProperty prp in listPortratePropsProperties)
            {
                if (prp.GetOwnerItiDrawObjectType() == type_object)
                {
                    return prp;
                }
            }
            return null;
        }
        #endregion
        #region 表示状態変更関連
        /// <summary>
        /// プロパティダイアログを表示する
        /// メソッドの引数が、偽の場合は元のウィンドウに
        /// 真の場合はドッキングする。
        /// </summary>
        /// <param name="bIsForm"></param>
        /// <returns></returns>
        public Boolean ShowPropertyWnd(Boolean bIsForm)
        {

            // In formula-edit selection mode the pane is not moved: a message is shown and the
            // toolbar refreshed, and true is still returned.
            if (ItiObjectView.IsSelectObjectModeForFormulaEdit)
            {
                System.Windows.Forms.MessageBox.Show(Alrinex.Properties.Resources.MsgEquInputSettle);
                UpdateToolStrip();
                return true;
            }

            // Undocks only when the floating window is hidden and bIsForm is false; every other
            // combination docks. So a false argument while the window is already floating docks
            // it.
            if (form_property.Visible == false && bIsForm == false)
            {
                // ドッキング解除
                while (m_prpPanel.Controls.Count > 0)
                    form_property.Controls.Add(m_prpPanel.Controls[0]);
                pnProperty.Visible = false;
                // ShowProperty runs after the panes are in form_property, so GetCollection finds
                // them there.
                form_property.Show(this);
                ShowProperty();
            }
            else
            {
                // ドッキング
                while (form_property.Controls.Count > 0)
                    m_prpPanel.Controls.Add(form_property.Controls[0]);
                pnProperty.Visible = true;
                ShowProperty();
                // The floating form is hidden after the panes have moved. The main form is
                // activated when the object list is docked (state 1).
                form_property.Hide();
                if (ItiRegistry.AutoValue.ObjectListDialogShowed == 1)
                    Activate();
            }
            // メニュー、ツールバーの状態更新
            UpdateToolStrip();

            return true;
        }

        #endregion // End of 表示状態変更関連

        #endregion // End of コンポーネントを利用したメソッド

        #region プロパティウィンドウ初期化

        /// <summary>
        /// Registers one pane per property kind in a fixed order, which is the order
        /// RefreshProperty and GetObjectPropertyWnd search. An exception is logged and skips the
        /// remaining registrations.
        /// </summary>
        private void LoadPropertyForms()
        {
            try
            {
                this.AddNewPropertyDlg(new ItiPrpRect());
                this.AddNewPropertyDlg(new ItiPrpShape());
                this.AddNewPropertyDlg(new ItiPrpImage());
                this.AddNewPropertyDlg(new ItiPrpTableLink());
                this.AddNewPropertyDlg(new ItiPrpCheck());
                this.AddNewPropertyDlg(new ItiFixSubTab());
            }
            catch (Exception exc)
            {
                ItiApp.WriteBJYLogFile(exc.Message);
            }
        }
        /// <summary>
        /// Registers one property pane. It creates the floating frame on first use, adds a fresh
        /// ItiFixSubTab to the size list, adds the pane to the pane list and hosts it hidden at the
        /// origin of form_property. Both lists get one entry per call, so index i in one matches
        /// index i in the other.
        /// </summary>
        private void AddNewPropertyDlg(InterfaceObjectProperty prpPortrateStandForm)
        {
            try
            {
                // form_property is created with m_prpPanel only on the first registration.
                if (this.form_property == null)
                    this.form_property = new ItiPrpDlgFrame(m_prpPanel);

                Control pnProp = null;

                ItiFixSubTab prpPortrateItiFixSubTab = new ItiFixSubTab();
                this.m_listPortratePropertieSize.Add(prpPortrateItiFixSubTab);
                // For every pane except ItiFixSubTab itself, the first control of the fresh
                // ItiFixSubTab container is moved into the pane, so each pane carries its own
                // copy.
                if (prpPortrateItiFixSubTab.PropertyContainer.Controls.Count >= 1
                    && !(prpPortrateStandForm is ItiFixSubTab)
                    )
                {
                    prpPortrateStandForm.PropertyContainer.Controls.Add(prpPortrateItiFixSubTab.PropertyContainer.Controls[0]);
                }

                this.m_listPortrateProperties.Add(prpPortrateStandForm);
                pnProp = prpPortrateStandForm.PropertyContainer;
                pnProp.Location = new System.Drawing.Point(0, 0);
                pnProp.Visible = false;
                // Panes start in form_property; docking later moves them into m_prpPanel.
                form_property.Controls.Add(pnProp);

                // サイズを取得する
                Size maxSize = new Size();

                // The loop scans the hosted panes to build a client size, after which the outer
                // width is fixed at 328 whatever the panes measure.
                foreach (Control ctrl in form_property.Controls)
                {
                    if (ctrl.Width > maxSize.Width)
                    {
                        maxSize = new Size(ctrl.Width, maxSize.Height);
                    }
                    if (ctrl.Height > maxSize.Height)
                    {
                        maxSize = new Size(maxSize.Width, ctrl.Height);
                    }
                }
                // プロパティ設定フォームのサイズを設定する
                this.form_property.ClientSize = maxSize;
                // プロパティ設定フォームタイトルを設定する
                this.form_property.Text = this.menuStripTitlebarProperty.Text;

                // プロパティ設定フォームの幅を固定する
                this.form_property.Width = 328;

            }
            catch (Exception exc)
            {
                ItiApp.WriteBJYLogFile(exc.Message);
            }
        }

        #endregion

        #region 独自のFormイベント
        /// <summary>
        /// Re-aligns the drawing surface with the scroll bars, then repaints it. With the
        /// horizontal bar visible at Value 120 and the vertical bar hidden, _picturebox moves to
        /// (-120, 0).
        /// </summary>
        private void menuStripTitlebarProperty_Click(object sender, EventArgs e)
        {
            _picturebox.Location = new Point(hscrollObjectView.Visible ? -hscrollObjectView.Value : 0, vscrollObjectView.Visible ? -vscrollObjectView.Value : 0);
            _picturebox.Invalidate();
        }
        private void restoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowPropertyWnd(true);
        }
        private void chkUndockProperty_Click(object sender, EventArgs e)
        {
            ShowPropertyWnd(false);
        }
        private void chkUndockObjList_Click(object sender, EventArgs e)
        {
            // The stored state is set to floating first, so ShowObjectListDialog takes its undock
            // branch.
            ItiRegistry.AutoValue.ObjectListDialogShowed = 0;
            ShowObjectListDialog(false);
        }
        private void chkUndockObjList_GotFocus(object sender, EventArgs e)
        {
            // Focus is passed straight to the drawing surface, so the undock control does not keep
            // it.
            _picturebox.Focus();
        }
        #endregion //独自のFormイベント

        /// <summary>
        /// Prints through a PrintDialog, then restores the document's printer name, paper size and
        /// orientation, so choices made in the dialog do not stay in the document.
        /// </summary>
        public void toolStripFilePrint_Click(object sender, EventArgs e)
        {
            if (!this.CanDoOperation(sender))
                return;

            Int32 nNowPage = 0;
            Int32 nMaxPage = 0;
            Int32 nOldRow = 0;

            // The table's current begin row is saved so that RestoreRowIndex can put it back after
            // printing.
            if (_itidocument != null && _itidocument.m_itiTable != null && _itidocument.m_itiTable.m_sheet != null)
                nOldRow = ItiApp.m_nBeginRow;

            if (_itidocument != null && _itidocument.BackgroundImage != null)
            {
                // GetPrintInfo fills printDocument and the current and last page numbers; without
                // a background image nothing is printed.
                _itidocument.GetPrintInfo(ref this.printDocument, ref nNowPage, ref nMaxPage);

                string strFilePath = _itidocument.m_strFileName;

                // For a titled file the document name is the part after the last path separator, e.g.
                // forms\order.dat gives order.dat.
                if (strFilePath != Alrinex.Properties.Resources.NoTitle)
                {
                    strFilePath = strFilePath.Substring(strFilePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1, strFilePath.Length - strFilePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) - 1);
                    printDocument.DocumentName = strFilePath;
                }

                PrintDialog dlgPrint = new PrintDialog();

                dlgPrint.Document = this.printDocument;
                // Page-range choices are offered only for documents with more than one page.
                dlgPrint.AllowSelection = nMaxPage > 1;
                dlgPrint.AllowCurrentPage = nMaxPage > 1;
                dlgPrint.AllowSomePages = nMaxPage > 1;
                dlgPrint.UseEXDialog = true;

                this.bIsPreview = false;

                // The document's print settings are saved before the dialog so they can be put
                // back after printing.
                Boolean bOldPortrait = _itidocument.m_bPrintPortrait;
                string bOldPrinterName = _itidocument.m_strPrinterName;
                PaperSize oldPaper = _itidocument.m_PaperSize;

                DialogResult dlgrt = dlgPrint.ShowDialog();


                if (dlgrt == DialogResult.OK)
                {
                    _itidocument.m_strPrinterName = dlgPrint.PrinterSettings.PrinterName;
                    // FromPage is 1-based and nNowPage 0-based, so FromPage 3 starts at page index
                    // 2.
                    this.nNowPage = dlgPrint.PrinterSettings.FromPage - 1;

                    try
                    {
                        this.printDocument.Print();
                        // The begin row is restored only when Print returns normally; on an
                        // exception the error is logged instead.
                        RestoreRowIndex(nOldRow);
                    }
                    catch (Exception ex) //印刷を行う際にエラーが生じたら報告
                    {
                        Activate();
                        ItiApp.WriteBJYLogFile(ex.ToString());
                    }


                    // The settings are put back whether printing succeeded or failed.
                    this.ControlPrintSetting();
                    _itidocument.m_strPrinterName = bOldPrinterName;
                    _itidocument.m_PaperSize = oldPaper;
                    _itidocument.m_bPrintPortrait = bOldPortrait;
                }
            }
        }
        /// <summary>
        /// Opens the offset adjustment dialog for the document and viewer. On OK the document is
        /// marked modified and redrawn, with a notice first when the dialog reports a reset.
        /// </summary>
        private void menuFilePrintAdjust_Click(object sender, EventArgs e)
        {
            if (!this.CanDoOperation(sender))
                return;

            AdjustPrinterOffsetManual adjform = new AdjustPrinterOffsetManual(_itidocument, this._itiobject_viewer);

            try
            {
                if (adjform.ShowDialog() == DialogResult.OK)
                {

                    if (adjform.m_bReset)
                    {
                        MessageBox.Show(Alrinex.Properties.Resources.EndResetPrintOffset, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    _itidocument.IsModified = true;
                    UpdateToolStrip();
                    _picturebox.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
        }
        /// <summary>
        /// Renders each page onto a bitmap sized from the paper and the background image
        /// resolution, and saves it with ImageCodec.
        /// </summary>
        private void menuFileSaveToImage_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CanDoOperation(sender)) return;

                this.TextEditor.Visible = false;
                this.TextEditor.Enabled = false;
                System.Windows.Forms.SaveFileDialog sfdSaveImage = new System.Windows.Forms.SaveFileDialog();

                string encodepath = ItiRegistry.AutoValue.PreviousPrintImageSave;
                // The initial folder is the previous save path up to and including its last
                // backslash; a path without a backslash gives an empty folder.
                sfdSaveImage.InitialDirectory = encodepath.Substring(0, encodepath.LastIndexOf("\\") + 1);
                sfdSaveImage.AddExtension = true;
                sfdSaveImage.FilterIndex = 0;

                string list = ImageCodec.EncodeFilterString;
                // The GIF, JPEG (.jpeg), TIFF and all-files entries are removed from the codec
                // filter, leaving the other formats.
                list = list.Replace("GIF Files(*.gif)|*.gif|", "");
                list = list.Replace("JPEG Files(*.jpeg)|*.jpeg|", "");
                list = list.Replace("TIFF Files(*.tiff)|*.tiff|", "");
                list = list.Replace("|すべてのﾌｧｲﾙ (*.*)|*.*", "");
                sfdSaveImage.Filter = list;
                sfdSaveImage.Title = "印刷を画像ファイルに保存";

                string strFilePath = _itidocument.m_strFileName;
                // The default name is the document's file name without folder or extension, e.g.
                // forms\order.dat gives order.
                if (strFilePath != Alrinex.Properties.Resources.NoTitle)
                {
                    strFilePath = strFilePath.Substring(strFilePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1, strFilePath.Length - strFilePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) - 1);
                    if (strFilePath.LastIndexOf(".") >= 0)
                        strFilePath = strFilePath.Substring(0, strFilePath.LastIndexOf("."));
                }
                sfdSaveImage.FileName = strFilePath;

                if (sfdSaveImage.ShowDialog(this) != DialogResult.OK)
                    return;

                // the code below splits the path at backslashes (Mono's dialog gives '/', MONO_IOMAP maps them back)
                string filename = sfdSaveImage.FileName.Replace(System.IO.Path.DirectorySeparatorChar, '\\');
                int filterIndex = sfdSaveImage.FilterIndex;
                ItiRegistry.AutoValue.PreviousPrintImageSave = filename;

                // posision holds the background image's horizontal and vertical DPI.
                PointF posision = new PointF(_itidocument.BackgroundImage.HorizontalResolution, _itidocument.BackgroundImage.VerticalResolution);
                Bitmap saveImage;
                // PaperSize is in hundredths of an inch, so pixels = size x DPI / 100. For
                // example, 827 x 1169 at 200 DPI gives 1654 x 2338 in portrait, and landscape
                // swaps width and height.
                if (!_itidocument.m_bPrintPortrait)
                {
                    saveImage = new Bitmap(Convert.ToInt32(_itidocument.m_PaperSize.Height * posision.X / 100), Convert.ToInt32(_itidocument.m_PaperSize.Width * posision.Y / 100));
                }
                else
                {
                    saveImage = new Bitmap(Convert.ToInt32(_itidocument.m_PaperSize.Width * posision.X / 100), Convert.ToInt32(_itidocument.m_PaperSize.Height * posision.Y / 100));
                }
                // The bitmap gets the background's resolution, so the saved file's DPI agrees with
                // the pixel size computed from the paper.
                saveImage.SetResolution(posision.X, posision.Y);


                Graphics canvas = Graphics.FromImage(saveImage);

                Int32 nNowPage = -1;
                Int32 nMaxPage = -1;
                _itidocument.GetPrintInfo(ref printDocument, ref nNowPage, ref nMaxPage);

                // The chosen path is split into a bare file name and its folder so page numbers
                // can be prefixed to the name.
                string str_filename = filename.Substring(filename.LastIndexOf("\\") + 1, filename.Length - filename.LastIndexOf("\\") - 1);
                filename = filename.Substring(0, filename.LastIndexOf("\\"));

                this.nNowPage = 0;
                Int32 rowIdx = -1;
                Int32 nOldRow = 0;

                if (_itidocument != null && _itidocument.m_itiTable != null && _itidocument.m_itiTable.m_sheet != null)
                    nOldRow = ItiApp.m_nBeginRow;

                // タブが存在する場合はページごとに保存する
                if (_itidocument.m_itiTable.m_sheet != null
                    && (rowIdx = _itidocument.GetRowIdxOfPage(this.nNowPage)) != -1)
                {
                    // 印刷するページ数を取得します.
                    Int32 todaiBango = this.nNowPage;
                    // Counts pages by probing page indexes until -1 comes back, so todaiBango ends
                    // as the page count.
                    for (; (_itidocument.GetRowIdxOfPage(todaiBango) != -1); todaiBango++)
                    {
                        ;
                    }

                    while ((rowIdx = _itidocument.GetRowIdxOfPage(this.nNowPage)) != -1)
                    {
                        // Each page's row is selected and made active. RefreshObjects(true) then
                        // runs with bOnlyContents cleared, and the flag is set back to true
                        // afterwards.
                        fpSpread.Sheets[0].AddSelection(rowIdx, -1, 1, -1);
                        fpSpread.Sheets[0].SetActiveCell(rowIdx, 0, false); // シートのアクティブセルを設定する



                        ItiApp.MainFrame.bOnlyContents = false;
                        RefreshObjects(true);
                        ItiApp.MainFrame.bOnlyContents = true;

                        // The page index is increased before saving, so the name prefix is
                        // 1-based: three pages give 1name, 2name and 3name, while a single page
                        // keeps the plain name.
                        this.nNowPage++;
                        canvas.FillRectangle(Brushes.White, new Rectangle(0, 0, saveImage.Width, saveImage.Height));
                        _itiobject_viewer.Paint(_picturebox, canvas, true, true, new PointF(), _itidocument.m_ptCoordinate);
                        if (todaiBango > 1)
                            ImageCodec.Encode(saveImage, filename + "\\" + this.nNowPage.ToString() + str_filename);
                        else
                            ImageCodec.Encode(saveImage, filename + "\\" + str_filename);
                        // In book print mode only the first page is saved, and nNowPage is left at
                        // -1.
                        if (_itidocument.m_bIsBookPrintMode)
                        {
                            this.nNowPage = -1;
                            break;
                        }

                    }
                    // The original begin row is put back once all pages are saved.
                    RestoreRowIndex(nOldRow);

                }
                else
                {
                    // タブ部分がないので
                    canvas.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, saveImage.Width, saveImage.Height));
                    // Without table pages, the current drawing is saved once under the chosen
                    // name.
                    _itiobject_viewer.Paint(_picturebox, canvas, true, true, new PointF(), _itidocument.m_ptCoordinate);
                    // このページを保存する
                    ImageCodec.Encode(saveImage, filename + "\\" + str_filename);
                }


                // Releases the canvas after the last page has been encoded.
                canvas.Dispose();
                canvas = null;
                saveImage.Dispose();
            }
            catch (Exception exc)
            {
                // Any error in the command is logged and the command ends without a message.
                ItiApp.WriteBJYLogFile(exc.ToString());
            }
        }

    }
}
