/*
 * Implements the Edit menu commands of the main frame: pasting clipboard objects into the drawing
 * document, deleting the selection and any selected guides, copying and applying a text
 * rectangle's format, the selection and grouping commands, and floating or re-docking the
 * toolbars. The handlers share the document's object list (_itidocument.m_listObjects), the
 * viewer's selection (_itiobject_viewer), ItiClipboard, the formula SheetView and the label table
 * being force-edited (ForcedEdit_LabelTable). Every ItiRect keeps its content in one row of the
 * formula sheet, at row Index - 1 and column ItiDocument.MaxColumns. Paste writes that row and
 * Delete clears it. Commands that change objects take an undo snapshot with ItiUndoRedoAction.Add
 * before the change. Afterwards they mark the document modified, refresh the tool strip and
 * redraw.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RegularExpressions = System.Text.RegularExpressions;

using Alrinex;
using Alrinex.Properties;
using Alrinex.Objects;
using FarPoint.Win.Spread;
using FarPoint.Win;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using System.Resources;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Xml.XPath;
using System.Xml.Linq;

using Alrinex.MainClasses;
using Alrinex.PropSheet;
using Alrinex.PropSheet.Background;


using System.Reflection.Emit;

namespace Alrinex
{
    internal partial class MainFrame : Form, IMessageFilter
    {
        //----------------------------------------------------
        // 編集メニュウのハンドラ
        //----------------------------------------------------
       
        #region ペーストメニュウ
       
        // ペースト
        private void menuEditPaste_Click(object sender, EventArgs e)
        {
            // 外字入力の確定ができていない
            if (ItiPrpRect.m_bInputSettle == false)
            {
                // Paste is refused while the ItiPrpRect input is not settled (m_bInputSettle is
                // false). In that case nothing in the document, the selection or the undo history
                // is touched.
                MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
				return;
            }
            // オブジェクトが一つで、キーセットのとき、設定するか
            if (_itiobject_viewer.ObjectCount > 0
             && _itiobject_viewer.SelctedObject is Alrinex.Objects.ItiRectSet)
            {
                // When an ItiRectSet is selected, Paste opens that set's dialog instead of
                // pasting, and the clipboard is not read at all.
                ItiRectSet set = (ItiRectSet)_itiobject_viewer.SelctedObject;
                _itiobject_viewer.RectSetDlgFunction(sender, set);
                return;
            }

            if (m_itiInBox.Visible)
            {
                // The in-place input box is hidden and disabled, and focus moves to the picture
                // box before any objects are added.
                m_itiInBox.Visible = false;
                m_itiInBox.Enabled = false;
                _picturebox.Focus();   // 外字入力ボックスと区別するため
            }
           
            // max_col becomes the last column index of the first sheet. For example, 5 columns
            // give 4. It stays -1 when there are no sheets. Further down it bounds TableFieldIndex
            // of rects that are members of a pasted group.
            int max_col = -1;
            if (fpSpread.Sheets.Count >0)
            {
                max_col = fpSpread.Sheets[0].ColumnCount - 1;
            }

            // The paste is refused when the document's object count plus the clipboard's count,
            // both taken from ItiDocument.GetObjectsCount, is over 2000. For example, 1990 plus 15
            // gives 2005, so a message is shown and the method returns before any undo snapshot is
            // taken.
            if (ItiClipboard.GetObjects() != null 
                && ItiDocument.GetObjectsCount(_itidocument.m_listObjects) 
                + ItiDocument.GetObjectsCount(ItiClipboard.GetObjects()) > 2000)
			{
                MessageBox.Show(Resources.ErrorOverloadObject, Application.ProductName);
				return;
			} // ICSの使用量加算による作画限界処理

            if (ItiClipboard.ContainsObjects())
            {
                // The snapshot is taken before the selection is cleared and before any object is
                // added, so one undo brings the object list back to its state before the paste.
                ItiUndoRedoAction.Add(_itidocument.m_listObjects);

                _itiobject_viewer.ClearSelectObjectList(_picturebox);
                List<ItiDrawObject> listNew = ItiClipboard.GetObjects();

                // 回帰Bug #1065:	オブジェクト貼り付け禁止
                if (ItiApp.MainFrame.ForcedEdit_LabelTable != null)
                {
                    // While a label table is force-edited, only ItiRect objects may be pasted.
                    // Other objects are removed from listNew in place, and i-- makes the loop look
                    // again at the element that slid into position i.
                    for (int i = 0; i < listNew.Count; i++)
                    {
                        if ((listNew[i] is Alrinex.Objects.ItiRect) == false)
                        {
                            listNew.Remove(listNew[i]);
                            i--;
                        }
                    }
                }
                
                // listNew : コピー対象のOBJ
                // objlist : 編集画面上のOBJ

                bool ledTbl = false;
                // ledTbl records whether the document already holds an ItiTableLink or
                // ItiLabelTable, either at top level or one level down inside a group. If it does,
                // pasted table objects are dropped below. The inner break only ends the scan of
                // that group's members, and the outer loop goes on to the next item.
                foreach (ItiDrawObject item in _itidocument.m_listObjects)
                {
                    if (item is Alrinex.Objects.ItiTableLink
                        || item is Alrinex.Objects.ItiLabelTable)
                    {
                        ledTbl = true;
                        break;
                    }
                    else if (item is Alrinex.Objects.ItiGroup)
                    {
                        foreach (ItiDrawObject item2 in ((Alrinex.Objects.ItiGroup)item).m_listGroupObject)
                        {
                            if (item2 is Alrinex.Objects.ItiTableLink
                                || item2 is Alrinex.Objects.ItiLabelTable)
                            {
                                ledTbl = true;
                                break;
                            }
                        }
                    }
                }
                if (listNew != null)
                {
                    // The formula sheet is the MainFrame's sheet during interactive use and
                    // ItiApp's own sheet while a command line is being processed.
                    SheetView sheetView = !ItiApp.IsProcessCommandLine ? ItiApp.MainFrame.fpSheetForFormula : ItiApp.fpSheetForFormula;
                    ItiRect iti_obj;
                    {
                        for (int i = 0; i < listNew.Count; i++)
                        {
                            ItiDrawObject obj = listNew[i];
                            // Each pasted object is attached to this document before its region,
                            // index and sheet row are set.
                            obj.m_pDocument = _itidocument;
                            #region オブジェクトの領域設定
                            if(ItiApp.MainFrame.ForcedEdit_LabelTable !=null)
                            {
                                ItiLabelTable tbl = ItiApp.MainFrame.ForcedEdit_LabelTable;
                                // Inside a force-edited label table, each pasted object is put in
                                // the forced cell, stepped 10 units right and down per position in
                                // the list, and cut down to fit the cell. Example: a table 300
                                // wide with 3 columns gives 100 per column. For i = 0 the object
                                // starts 10 into column ForcedColIdx and its width is capped at
                                // 90; for i = 1 it starts 20 in and is capped at 80. Heights and
                                // rows work the same way.
                                float itiTopW = tbl.Region.Width /tbl.m_nNumColumns - 10 * (i + 1);
                                float itiLeftW = tbl.Region.Height / tbl.m_nNumRows - 10 * (i + 1);
                                obj.Region = new RectangleF(
                                    tbl.Region.Left + (tbl.Region.Width / tbl.m_nNumColumns) * tbl.ForcedColIdx + 10 * (i + 1),
                                    tbl.Region.Top + tbl.Region.Height / tbl.m_nNumRows * tbl.ForcedRowIdx + 10 * (i + 1),
                                    (obj.Region.Width > itiTopW ? itiTopW : obj.Region.Width),
                                    (obj.Region.Height > itiLeftW ? itiLeftW : obj.Region.Height));
                            }
                            else
                            {
                                // Outside label table editing, each object keeps its size and only
                                // moves 10 units right and 10 down, so the pasted copy does not
                                // sit exactly on top of its source.
                                obj.Region = new RectangleF(obj.Region.Left + 10, obj.Region.Top + 10, obj.Region.Width , obj.Region.Height);
                            }
                            #endregion 
                           
                            // Every pasted object is marked as selected here, and the whole list
                            // is added to the viewer's selection after the loop.
                            obj.SetSelection = true;
                            // ----------------------------------------
                            if (obj is Alrinex.Objects.ItiRect)
                            {
                                iti_obj = obj as Alrinex.Objects.ItiRect;
                                
                                    // A pasted rect always takes a fresh index from the document,
                                    // so its formula-sheet row (Index - 1) is its own and not the
                                    // source's.
                                    iti_obj.Index = _itidocument.GetAvailableObjectIndex(typeof(ItiRect));
                                    // A rect flagged as being inside a label table, pasted while
                                    // no table is force-edited, becomes an ordinary rect. Its name
                                    // is rebuilt from ObjectDefaultNameArrray[1] followed by its
                                    // new index; for example, index 7 gives that default name with
                                    // "7" appended.
                                    if (iti_obj.IsInLabelTable && ItiApp.MainFrame.ForcedEdit_LabelTable == null)
                                    {
                                        iti_obj.Name = ItiDrawObject.ObjectDefaultNameArrray[1] + iti_obj.Index.ToString();
                                        iti_obj.IsInLabelTable = false;
                                    }

                                try
                                {
                                    // The rect's content is mirrored into the sheet at row Index -
                                    // 1 (index 1 is row 0), column ItiDocument.MaxColumns.
                                    // Formula-mode rects store their formula. Other rects first
                                    // clear any old formula in that cell, then store Text when in
                                    // date mode or when m_strNumerical is empty, and
                                    // m_strNumerical otherwise.
                                    if (iti_obj.TextMode == ItiRectTextMode.Formula)
                                    {
                                        sheetView.SetFormula(iti_obj.Index - 1,
                                                                    ItiDocument.MaxColumns,
                                                                    iti_obj.Formula);
                                    }
                                    else
                                    {
                                        sheetView.SetFormula(iti_obj.Index - 1,
                                                                    ItiDocument.MaxColumns,
                                                                    "");
                                        if (iti_obj.TextMode == ItiRectTextMode.Date 
                                            || iti_obj.m_strNumerical == "")
                                        {
                                            sheetView.SetValue(iti_obj.Index - 1,
                                                               ItiDocument.MaxColumns,
                                                               iti_obj.Text);
                                        }
                                        else
                                        {
                                            sheetView.SetValue(iti_obj.Index - 1,
                                                              ItiDocument.MaxColumns,
                                                              iti_obj.m_strNumerical);
                                        }
                                    }
                                }
                                catch (Exception e2)
                                {
                                    // A sheet error is only logged, and the rect is still added to
                                    // the document on the next line.
                                    ItiApp.WriteBJYLogFile(e2.ToString());
                                }
                                _itidocument.m_listObjects.Add(iti_obj);
                                
                                // -------------------------------------------------
                                // ラベル：貼付時INS使用量
                                ItiLabelTable itl = this.ForcedEdit_LabelTable;
                                if (itl != null && itl.State == ItiLabelTable.ItiLabelTableState.EDITING)
                                {
                                    iti_obj.IsInLabelTable = true;
                                    iti_obj.LabelIndex = _itidocument.GetLabelIdx();
                                    itl.NewCellRects.Add(iti_obj);
                                }
                                // -------------------------------------------------
                            }
                            else if (obj is Alrinex.Objects.ItiGroup)
                            {
                                ((Alrinex.Objects.ItiGroup)obj).m_bDrawOutLine = true;
                                // Each rect member of a pasted group gets a fresh index and the
                                // same sheet mirroring as a top-level rect. The member is put into
                                // m_listObjects only during this step; the loop after this one
                                // takes it out again.
                                foreach (ItiDrawObject objchild in ((Alrinex.Objects.ItiGroup)obj).m_listGroupObject)
                                {
                                    if (objchild is Alrinex.Objects.ItiRect)
                                    {
                                        iti_obj = objchild as Alrinex.Objects.ItiRect;
                                        _itidocument.m_listObjects.Add(objchild);
                                        iti_obj.Index = _itidocument.GetAvailableObjectIndex(typeof(ItiRect));
                                        // A member's TableFieldIndex past the first sheet's last
                                        // column is reset to -1. For example, with 5 columns
                                        // max_col is 4: an index of 6 becomes -1, while 3 is kept.
                                        // When there are no sheets max_col is -1, so any positive
                                        // index is reset.
                                        if (iti_obj.TableFieldIndex > 0
                                            && iti_obj.TableFieldIndex > max_col)
                                        {
                                            iti_obj.TableFieldIndex = -1;
                                        }

                                        try
                                        {
                                            if (iti_obj.TextMode == ItiRectTextMode.Formula)
                                           {
                                               sheetView.SetFormula(iti_obj.Index - 1,
                                                                           ItiDocument.MaxColumns,
                                                                           iti_obj.Formula);
                                           }
                                           else
                                           {
                                               sheetView.SetFormula(iti_obj.Index - 1,
                                                                           ItiDocument.MaxColumns,
                                                                           "");
                                               if (iti_obj.TextMode == ItiRectTextMode.Date
                                                   || iti_obj.m_strNumerical == "")
                                               {
                                                   sheetView.SetValue(iti_obj.Index - 1,
                                                                      ItiDocument.MaxColumns,
                                                                      iti_obj.Text);
                                               }
                                               else
                                               {
                                                   sheetView.SetValue(iti_obj.Index - 1,
                                                                     ItiDocument.MaxColumns,
                                                                     iti_obj.m_strNumerical);
                                               }
                                           }
                                        }
                                        catch (Exception e2)
                                        {
                                            ItiApp.WriteBJYLogFile(e2.ToString());
                                        }
                                    }
                                    else if (objchild is Alrinex.Objects.ItiTableLink 
                                             || objchild is Alrinex.Objects.ItiLabelTable)
                                    {
                                        // A group holding a table is dropped when the document
                                        // already has a table. It is removed from listNew, i--
                                        // keeps the outer loop on the element that moves into its
                                        // place, and break stops the member scan. Rect members
                                        // handled before that point are still taken out of
                                        // m_listObjects by the next loop.
                                        if (ledTbl)
                                        {
                                            listNew.Remove(obj);
                                            i--;
                                            break;
                                        }
                                    }
                                }
                                // グループの中の形状を別オブジェクトに分離
                                foreach (ItiDrawObject item in ((Alrinex.Objects.ItiGroup)obj).m_listGroupObject)
                                {
                                    if (item is Alrinex.Objects.ItiRect)
                                    {
                                        _itidocument.m_listObjects.Remove(item);
                                    }
                                }
                                // The group is added to the document only if it was not dropped
                                // for containing a table.
                                if (listNew.Contains(obj))
                                {
                                    _itidocument.m_listObjects.Add(obj);
                                }
                            }
                            else if (obj is Alrinex.Objects.ItiTableLink 
                                || obj is Alrinex.Objects.ItiLabelTable)
                            {
                                // A top-level table object follows the same rule. It is dropped
                                // when the document already has a table; otherwise it gets the
                                // next index for its own type and is added.
                                if (ledTbl)
                                {
                                    listNew.Remove(obj);
                                    i--;
                                }
                                else
                                {
                                    obj.Index = _itidocument.GetAvailableObjectIndex(obj.GetType());
                                    _itidocument.m_listObjects.Add(obj);
                                }
                            }
                            else
                            {
                                // Any other object type gets the next index for its own type and
                                // is added unchanged.
                                obj.Index = _itidocument.GetAvailableObjectIndex(obj.GetType());
                                _itidocument.m_listObjects.Add(obj);
                            }
                            
                        }
                        

                        // The adjusted list, without any dropped objects, is stored on the
                        // clipboard and becomes the selection. Only then is the document marked
                        // modified, the tool strip updated and the view redrawn.
                        ItiClipboard.SetData(listNew);
                        _itiobject_viewer.SelctedObjectAll.AddRange(listNew);
                        _itidocument.IsModified = true;
                        UpdateToolStrip();
                        _picturebox.Invalidate();
                        listNew.Clear();
                        listNew = null;
                        // The property panel is refreshed last, once the new selection is in
                        // place.
                        ShowProperty();
                    }

                }

            }
        }
        #endregion

        #region 削除メニュウ
        // 削除
        private void menuEditDelete_Click(object sender, EventArgs e)
        {
            // The in-place input box is closed and the picture box redrawn and focused before
            // anything is deleted.
            if (m_itiInBox.Visible)
            {
                m_itiInBox.Visible = false;
                m_itiInBox.Enabled = false;
                _picturebox.Invalidate();
                _picturebox.Focus();
            }

            // OBJがある場合のみUndoに登録する
            if (_itiobject_viewer.ObjectCount != 0)
            {
                // ラベル表編集中は、ラベル表のRectという色別コーディングによるUndoRedo環境を
                //使用する必要がある。
                if (ItiApp.MainFrame.ForcedEdit_LabelTable != null)
                {
                    // During forced label table editing, the positions in NewCellRects of the
                    // selected table rects are recorded first. The selection is rebuilt from these
                    // positions after the snapshot.
                    ItiLabelTable tbl = ItiApp.MainFrame.ForcedEdit_LabelTable;
                    System.Collections.ArrayList idxs = new System.Collections.ArrayList();
                    foreach (ItiDrawObject item in _itiobject_viewer.SelctedObjectAll)
                    {
                        if ( item is Alrinex.Objects.ItiRect
                            && (item as Alrinex.Objects.ItiRect).IsInLabelTable)
                        {
                            idxs.Add(tbl.NewCellRects.IndexOf(item as Alrinex.Objects.ItiRect));
                        }
                    }
                    // The undo snapshot is taken while the table is in NORMAL state. The forced
                    // row and column are saved before the switch and written back before returning
                    // to EDITING, so editing resumes on the same cell.
                    int r = tbl.ForcedRowIdx;
                    int c = tbl.ForcedColIdx;
                    tbl.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                    ItiUndoRedoAction.Add(_itidocument.m_listObjects);
                    tbl.ForcedColIdx = c;
                    tbl.ForcedRowIdx = r;
                    tbl.State = ItiLabelTable.ItiLabelTableState.EDITING;
                    // The selection is rebuilt from the recorded NewCellRects positions, and each
                    // rect is marked selected again, so the delete loop below works on those
                    // rects.
                    foreach (object item in idxs)
                    {
                        _itiobject_viewer.SelctedObjectAll.Add(tbl.NewCellRects[(int)item]);
                        tbl.NewCellRects[(int)item].SetSelection = true;
                    }
                }
                else
                {
                    // Outside label table editing, the snapshot is taken directly. When there are
                    // no objects at all, no snapshot is taken.
                    ItiUndoRedoAction.Add(_itidocument.m_listObjects);
                }
            }

            ItiRect iti_obj;
            ItiTableLink tbl_obj;
            {
                // The sheet is chosen the same way as in Paste, because the rows written there are
                // cleared here.
                SheetView sheetView = !ItiApp.IsProcessCommandLine ? ItiApp.MainFrame.fpSheetForFormula : ItiApp.fpSheetForFormula;
                foreach (ItiDrawObject objdrw in _itiobject_viewer.SelctedObjectAll)
                {
                    #region OBJごとの式の削除
                    if (objdrw is Alrinex.Objects.ItiRect)
                    {
                        iti_obj = objdrw as Alrinex.Objects.ItiRect;
                        try
                        {
                            // Deleting a rect clears the formula in its sheet cell (row Index - 1,
                            // column MaxColumns) and sets the cell to "0". Errors are logged, and
                            // the object is still removed.
                            sheetView.SetFormula(iti_obj.Index - 1,
                                                 ItiDocument.MaxColumns, "");
                            sheetView.SetValue(iti_obj.Index - 1,
                                               ItiDocument.MaxColumns, "0");
                        }
                        catch (Exception e2)
                        {
                            ItiApp.WriteBJYLogFile(e2.ToString());
                        }
                        // CtrlZ対応
                        if (ForcedEdit_LabelTable != null 
                            && ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                        {
                            // While the label table is being edited, the rect is also taken out of
                            // NewCellRects, the list that Paste appends to.
                            ForcedEdit_LabelTable.NewCellRects.Remove(iti_obj);
                        }
                    }
                    else if (objdrw is Alrinex.Objects.ItiTableLink)
                    {
                        tbl_obj = objdrw as Alrinex.Objects.ItiTableLink;
                        // For a table link, every row from 0 to m_nNumRows - 1 is cleared in each
                        // column listed in m_listSelectOrder. Those entries are 1-based, so entry
                        // 3 clears sheet column 2. Each cleared cell is set to "0".
                        for (int i = 0; i < tbl_obj.m_nNumRows; i++)
                        {
                            for (int j = 0; j < tbl_obj.m_listSelectOrder.Count; j++)
                            {
                                try
                                {
                                    sheetView.SetFormula(i,
                                                         tbl_obj.m_listSelectOrder[j] - 1, "");
                                    sheetView.SetValue(i,
                                                       tbl_obj.m_listSelectOrder[j] - 1, "0");
                                }
                                catch (Exception e2)
                                {
                                    ItiApp.WriteBJYLogFile(e2.ToString());
                                }
                            }
                        }
                    }
                    #endregion
                    // ラベル表のオブジェクトをGUIで削除した場合の処理
                    #region グループ処理：統合・削除
                    if (objdrw.m_bIsGroupMember && objdrw.m_itiGroupParent !=null)
                    {
                        // A group member is removed from its group and disposed, not from the
                        // top-level list. A label table member is first set back to NORMAL state.
                        ItiGroup grp = objdrw.m_itiGroupParent as ItiGroup;
                        // Grpメンバーとして指定されている
                        if(objdrw is Alrinex.Objects.ItiLabelTable )
                        {
                            ItiLabelTable lbltbl =objdrw as ItiLabelTable;
                            lbltbl.State = ItiLabelTable.ItiLabelTableState.NORMAL;

                            grp.m_listGroupObject.Remove(objdrw);
                            objdrw.Dispose(); 
                        }
                        else
                        {
                            grp.m_listGroupObject.Remove(objdrw);
                            objdrw.Dispose();
                        }
                       
                        // The group region is recalculated from the remaining members, with
                        // m_bChildResize raised only around that assignment. The group's selection
                        // mark is cleared.
                        grp.m_bChildResize = true;
                        grp.SetSelection = false;

                        grp.Region = _itiobject_viewer.CalcGroupRegion(grp.m_listGroupObject);
                        
                        grp.m_bChildResize = false;

                        // A group left with no members is removed. A group left with one member is
                        // dissolved: that member moves to the top-level list, loses its parent
                        // link and member flag, and the group's list is cleared.
                        if (grp.m_listGroupObject.Count == 0)
                        {
                            _itidocument.m_listObjects.Remove(grp);
                        }
                        else if (grp.m_listGroupObject.Count == 1)
                        {
                            _itidocument.m_listObjects.Remove(grp);
                            _itidocument.m_listObjects.Add(grp.m_listGroupObject[0]);
                            grp.m_listGroupObject[0].m_itiGroupParent = null;
                            grp.m_listGroupObject[0].m_bIsGroupMember = false;
                            grp.m_listGroupObject.Clear();
                        }
                    }
                        // 編集中の画面は操作を受け付けない
                    else if (objdrw is Alrinex.Objects.ItiLabelTable)
                    {
                        // A top-level label table is set back to NORMAL state before it is removed
                        // and disposed.
                        ItiLabelTable lbltbl = objdrw as ItiLabelTable;
                        lbltbl.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                        _itidocument.m_listObjects.Remove(objdrw);
                        objdrw.Dispose();
                    }
                    else
                    {
                        // Any other top-level object is removed from the document and disposed.
                        _itidocument.m_listObjects.Remove(objdrw);
                        objdrw.Dispose();
                    }
                    #endregion
                }

                float tmp;
                {
                    // Selected horizontal guide positions are removed from the document by value.
                    // List.Remove takes out the first equal entry for each selected value.
                    foreach (float item in _itiobject_viewer.m_listSelectedHGuide)
                    {
                        tmp = (float)item;
                        _itidocument.m_listHGuide.Remove(tmp);
                    }

                    {
                        // Selected vertical guides are removed the same way.
                        foreach (float item in _itiobject_viewer.m_listSelectedVGuide)
                        {
                            tmp = (float)item;
                            _itidocument.m_listVGuide.Remove(tmp);
                        }
                        sheetView = null;
                        // When no guide is left in either direction, snapping to guides is turned
                        // off.
                        if (_itidocument.m_listHGuide.Count == 0 && _itidocument.m_listVGuide.Count == 0)
                        {
                            _itidocument.m_bIsSnapeToGuide = false;
                        }

                        // The selection is cleared only after all removals, because the loops
                        // above read it.
                        _itiobject_viewer.ClearSelectObjectList(_picturebox);

                        {
                            // The same state round trip as before the snapshot: forced column and
                            // row are saved, the state goes to NORMAL and back to EDITING, and the
                            // indices are written back.
                            if (ForcedEdit_LabelTable != null && ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                            {
                                ItiLabelTable tbl = ForcedEdit_LabelTable;
                                int c=tbl.ForcedColIdx;
                                int r = tbl.ForcedRowIdx;
                                tbl.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                                tbl.ForcedRowIdx = r;
                                tbl.ForcedColIdx = c;
                                tbl.State = ItiLabelTable.ItiLabelTableState.EDITING;
                            }

                            _picturebox.Focus();
                            _picturebox.Invalidate();


                            // The property panel is cleared, the document is marked modified, and
                            // the input-settled flag is set to true.
                            ItiApp.MainFrame.ClearProperty();

                            ItiApp.MainFrame._itidocument.IsModified = true;
                            UpdateToolStrip();
                            ItiPrpRect.m_bInputSettle = true;

                            // Open find and replace dialogs rebuild their lists, so they stop
                            // listing the deleted objects.
                            if (finddlg != null)
                            {
                                finddlg.makeFindList();
                            }
                            if (replacedlg != null)
                            {
                                replacedlg.makeFindAndReplaceList();
                            }
                        }
                    }
                }
            }
            
        }
        #endregion

        #region 書式のコピー＆貼り付け

        //「書式のコピー」ボタン（オブジェクトを切り取って保持）
        private void menuEditCopyFormat_Click(object sender, EventArgs e)
        {
            // データ為を判定
            if (_itiobject_viewer.ObjectCount != 1 || !(_itiobject_viewer.SelctedObject is Alrinex.Objects.ItiRect)
            )
            {
                // Copying a format needs exactly one selected ItiRect; otherwise nothing happens.
                return;
            }

            // The selected rect itself is stored as the format source. The tool strip is then
            // refreshed to reflect the clipboard's new content.
            ItiClipboard.SetData((ItiRect)_itiobject_viewer.SelctedObject);
            UpdateToolStrip();
        }

        // 「書式の貼り付け」ボタン（ペーストのように適用先がカーソルで選択されていることかが必要）
        private void menuEditPasteFormat_Click(object sender, EventArgs e)
        {
            // Pasting a format needs at least one selected object as its target.
            if (_itiobject_viewer.ObjectCount < 1)
            {
                return;
            }
            // 外字入力の確定ができていない
            if (ItiPrpRect.m_bInputSettle == false)
            {
                MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
                return;
            }

            // オブジェクトが一つで、キーセットのとき、設定するか
            if (_itiobject_viewer.ObjectCount > 0
             && _itiobject_viewer.SelctedObject is Alrinex.Objects.ItiRectSet)
            {
                // A selected ItiRectSet opens its dialog instead, as it does in Paste.
                ItiRectSet set = (ItiRectSet)_itiobject_viewer.SelctedObject;
                _itiobject_viewer.RectSetDlgFunction(sender, set);
                return;
            }

            if (ItiClipboard.ContainsFormat())
            {
                // The snapshot is taken before the format is read. If GetFormat returns null, the
                // method returns with the snapshot already recorded and no rect changed.
                ItiUndoRedoAction.Add(_itidocument.m_listObjects);

                ItiRect obj = ItiClipboard.GetFormat();
                if (obj == null)
                {
                    return;
                }
                ItiRect iti_obj;
                foreach (ItiDrawObject item in _itiobject_viewer.SelctedObjectAll)
                {
                    if (item is Alrinex.Objects.ItiRect)
                    {
                        // Each selected ItiRect takes the source's text layout, font, margin,
                        // transparency, trim and numeric conversion settings. Selected objects
                        // that are not rects are skipped.
                        iti_obj = item as Alrinex.Objects.ItiRect;
                            iti_obj.FontAutoSize = obj.FontAutoSize;
                            iti_obj.AlignTextHorizon = obj.AlignTextHorizon;
                            iti_obj.AlignTextVertical = obj.AlignTextVertical;
                            iti_obj.CharDistance = obj.CharDistance;
                            iti_obj.LineSpace = obj.LineSpace;
                            iti_obj.fontSize = obj.fontSize;
                            iti_obj.fontName = obj.fontName;
                            iti_obj.fontStyle = obj.fontStyle;
                            iti_obj.fontColor = obj.fontColor;
                            iti_obj.Vertical = obj.Vertical;
                            iti_obj.Curl = obj.Curl;
                            iti_obj.SetMargin(obj.GetMargin());
                            iti_obj.m_nTransparent = obj.m_nTransparent;
                            iti_obj.Trim = obj.Trim;
                            iti_obj.NumericConvertState = obj.NumericConvertState;

                        // DateTimeFormat is assigned only when it differs from the source's value.
                        if (iti_obj.DateTimeFormat != obj.DateTimeFormat)
                        {
                            iti_obj.DateTimeFormat = obj.DateTimeFormat;
                        }
                            iti_obj.m_bHideZero = obj.m_bHideZero;

                        // FontAutoSize was already copied from the source above, so this branch
                        // runs only when the source has both auto size and NoWrap set. Auto size
                        // is turned off while NoWrap is set, then turned back on. In every other
                        // case NoWrap is copied directly.
                        if (iti_obj.FontAutoSize && obj.NoWrap)
                        {
                            iti_obj.FontAutoSize = false;
                            iti_obj.NoWrap = obj.NoWrap;
                            iti_obj.FontAutoSize = true;
                        }
                        else
                        {
                            iti_obj.NoWrap = obj.NoWrap;
                        }
                            // The number display settings are copied: comma, currency, decimal
                            // point and rounding.
                            iti_obj.m_bNoBackInPrint = obj.m_bNoBackInPrint;
                            iti_obj.m_bUseComma = obj.m_bUseComma;
                            iti_obj.m_enumCurrencyIdx = obj.m_enumCurrencyIdx;
                            iti_obj.m_enumNumPoint = obj.m_enumNumPoint;
                            iti_obj.m_enumRound = obj.m_enumRound;
                        // MakeFormatNumber runs after all numeric settings are in place, so the
                        // number format is built from the copied values.
                        iti_obj.MakeFormatNumber();
                    }
                }
                // The document is marked modified, and the property panel, tool strip and
                // workspace are refreshed once, after all rects have been updated.
                _itidocument.IsModified = true;
                ShowProperty();
                ItiApp.MainFrame.UpdateToolStrip();
                ItiApp.MainFrame.Workspace.Invalidate();
            }
        }
        #endregion

        #region 編集ツリー
        // 全選択
        private void menuEditSelectAll_Click(object sender, EventArgs e)
        {
            // Every selection command except the text one is gated by CanDoOperation. Select All
            // uses the plain select option.
            if (! CanDoOperation(sender)) return;

            _itiobject_viewer.SelectAll(ItiEnumCreateOption.select);
        }

        // テキスト選択
        private void menuEditSelectText_Click(object sender, EventArgs e)
        {
            // 外字入力の確定ができていない
            if (ItiPrpRect.m_bInputSettle == false)
            {
                // Text selection does not use CanDoOperation. It applies the same input-settled
                // and ItiRectSet checks as Paste.
                MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
                return;
            }

            // オブジェクトが一つで、キーセットのとき、設定するか
            if (_itiobject_viewer.ObjectCount > 0
             && _itiobject_viewer.SelctedObject is Alrinex.Objects.ItiRectSet)
            {
                ItiRectSet set = (ItiRectSet)_itiobject_viewer.SelctedObject;
                _itiobject_viewer.RectSetDlgFunction(sender, set);
                return;
            }
            // Selects all text objects through the createText option.
            _itiobject_viewer.SelectAll(ItiEnumCreateOption.createText);
        }

        // 図形選択
        private void menuEditSelectShape_Click(object sender, EventArgs e)
        {
            if (! CanDoOperation(sender)) return;

            // Selects all shapes through the createShap option.
            _itiobject_viewer.SelectAll(ItiEnumCreateOption.createShap);
        }

        // 画像選択
        private void menuEditSelectImage_Click(object sender, EventArgs e)
        {
            if (! CanDoOperation(sender)) return;

            // Selects all images through the createImage option.
            _itiobject_viewer.SelectAll(ItiEnumCreateOption.createImage);
        }

        // チェック選択
        private void menuEditSelectCheck_Click(object sender, EventArgs e)
        {
            if (! CanDoOperation(sender)) return;

            // Selects all check objects through the createChecker option.
            _itiobject_viewer.SelectAll(ItiEnumCreateOption.createChecker);
        }

        // 編集ツリー：オブジェクトのグループ化
        private void toolEditGroup_Click(object sender, EventArgs e)
        {
            if (CanDoOperation(sender) == false)
            {
                return;
            }

            // The undo snapshot is taken before grouping. The property panel is cleared afterwards
            // because the selection changes.
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            _itiobject_viewer.GroupObjects();
            ClearProperty();

            _itidocument.IsModified = true;
            UpdateToolStrip();
        }

        // 編集ツリー：オブジェクトのグループ解除
        private void toolEditUnGroup_Click(object sender, EventArgs e)
        {
            if (! CanDoOperation(sender)) return;

            // The selected groups are dissolved, then the property panel shows the resulting
            // selection.
            _itiobject_viewer.UnGroupObjects();
            ShowProperty();

            _itidocument.IsModified = true;
            UpdateToolStrip();
        }

        // 編集ツリー：選択解除
        private void menuEditClearSelection_Click(object sender, EventArgs e)
        {
            if (! CanDoOperation(sender)) return;

            // Clears the selection, the property panel and the highlight, then refreshes the tool
            // strip.
            _itiobject_viewer.ClearSelectObjectList(_picturebox);
            ClearProperty();
            _picturebox.Invalidate();
            UpdateToolStrip();
        }

        // 編集ツリー：選択反転
        private void menuEditInvertSelection_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender))
            {
                return;
            }

            // The current selection is copied first, because ClearSelectObjectList empties the
            // very list that membership is checked against.
            List<ItiDrawObject> list = new List<ItiDrawObject>();
            list.AddRange(_itiobject_viewer.SelctedObjectAll);
            _itiobject_viewer.ClearSelectObjectList(_picturebox);

            // Every top-level object that was not in the old selection becomes selected. For a
            // group the test goes one level down to its members, so inversion selects a group's
            // members and never the group itself.
            foreach (ItiDrawObject item in _itidocument.m_listObjects)
            {

                if (item is Alrinex.Objects.ItiGroup)
                {
                    foreach (ItiDrawObject child in ((Alrinex.Objects.ItiGroup)item).m_listGroupObject)
                    {
                        if (list.IndexOf(child) == -1)
                        {
                            _itiobject_viewer.SelctedObjectAll.Add(child);
                            child.SetSelection = true;
                        }
                    }
                }
                else
                {
                    if (list.IndexOf(item) == -1)
                    {
                        _itiobject_viewer.SelctedObjectAll.Add(item);
                        item.SetSelection = true;
                    }
                }
            }

            // The property panel, view and tool strip are refreshed once, after the new selection
            // is complete.
            ShowProperty();

            _picturebox.Invalidate();
            UpdateToolStrip();
            list.Clear();
            list = null;
        }
        #endregion

        #region DockingForm処理

        // 図形作成ツールバーボタンドラッグ開始
        private void toolCreateShapeBeginDrag(object sender, EventArgs e)
        {
            // When a drag starts, the strip's current location is recorded in its floating form so
            // it can be put back there later.
            float_tool_reate_shape.toolOrgLocation = toolStripCreateShape.Location;
        }

        // 図形作成ツールバーボタンドラッグ終了
        private void toolCreateShapeEndDrag(object sender, EventArgs e)
        {
            ToolStripEndDrag(float_tool_reate_shape, toolStripCreateShape);
        }

        // 編集ツールバーボタンドラッグ開始
        private void toolEditBeginDrag(object sender, EventArgs e)
        {
            floatEditForm.toolOrgLocation = toolStripEdit.Location;
        }

        // 編集ツールバードラッグ終了
        private void toolEditEndDrag(object sender, EventArgs e)
        {
            ToolStripEndDrag(floatEditForm, toolStripEdit);
        }

        // 整列、大きさそろえツールバーボタンドラッグ開始
        private void toolArrangeObjectBeginDrag(object sender, EventArgs e)
        {
            floatArrangeObjectForm.toolOrgLocation = toolStripArrangeObject.Location;
        }

        // 整列、大きさそろえツールバードラッグ終了
        private void toolArrangeObjectEndDrag(object sender, EventArgs e)
        {
            ToolStripEndDrag(floatArrangeObjectForm, toolStripArrangeObject);
        }

        // コントロールツールバーボタンドラッグ開始
        private void toolControlObjectBeginDrag(object sender, EventArgs e)
        {
            floatControlObjectForm.toolOrgLocation = toolStripControlObject.Location;
        }

        // コントロールツールバードラッグ終了
        private void toolControlObjectEndDrag(object sender, EventArgs e)
        {
            ToolStripEndDrag(floatControlObjectForm, toolStripControlObject);
        }

        // オブジェクト作成ツールバーボタンドラッグ開始
        private void toolCreateObjectsBeginDrag(object sender, EventArgs e)
        {
            floatCreateObjectsForm.toolOrgLocation = toolStripCreateObjects.Location;
        }

        // オブジェクト作成ツールバードラッグ終了
        private void toolCreateObjectsEndDrag(object sender,
                                                    EventArgs e)
        {
            ToolStripEndDrag(floatCreateObjectsForm, toolStripCreateObjects);
        }

        // 標準ツールバーボタンドラッグ開始
        private void toolStandardBeginDrag(object sender, EventArgs e)
        {
            floatStandardForm.toolOrgLocation = toolStripStandard.Location;
        }

        // 標準ツールバードラッグ終了
        private void toolStandardEndDrag(object sender, EventArgs e)
        {
            ToolStripEndDrag(floatStandardForm, toolStripStandard);
        }

        private void ToolStripEndDrag(DockingForm frm, ToolStrip toolStrip)
        {
            Rectangle rectContent = toolStripContainer.ContentPanel.ClientRectangle;

            // The drop point is the cursor position converted into the tool strip container's
            // content panel coordinates.
            Point pointDrag = toolStripContainer.ContentPanel.PointToClient(
                                        new Point(MousePosition.X, MousePosition.Y));

            // The strip floats only when its form is hidden and the drop point is inside the
            // content area. Otherwise the strip's new location is recorded as the form's origin.
            if (!frm.Visible && rectContent.Contains(pointDrag))
            {
                // 側面のメニューからドロップする
                frm.parentPanel =
					(ToolStripPanel)toolStrip.Parent;

                // The strip's current panel is kept in parentPanel before the strip moves into the
                // form, so a double click can return it to that panel.
                frm.Controls.Add(toolStrip);
                toolStrip.GripStyle = ToolStripGripStyle.Hidden;
                // The strip sits below a title area of toolFormTitleHeight, and the form's client
                // size is the strip size plus that height. For example, a 200x25 strip with a
                // title of 18 gives a client size of 200x43.
                toolStrip.Location =
                    new Point(0, toolFormTitleHeight);

                // The form is placed at the cursor, in this frame's client coordinates, then shown
                // and added to the frame's controls.
                frm.Location =
                    PointToClient(new Point(MousePosition.X,
                                            MousePosition.Y));
                frm.ClientSize =
                    new Size(toolStrip.Size.Width,
                             toolStrip.Size.Height +
                             toolFormTitleHeight);
                frm.ShowForm();

                this.Controls.Add(frm);

                // The form is brought in front of the frame's other controls.
                frm.BringToFront();
                // Stored and loaded again, as the dock does: Mono's ToolStripPanel keeps the row
                // the strip left, empty.
                StoreToolbarLocation();
                LoadToolbarLocation();
            }
            else
            {
                // A drag that ends elsewhere only records the strip's new location.
                frm.toolOrgLocation = toolStrip.Location;
            }
        }

        // 編集ツールバーのクローズ
        private void EditFormClose(object sender, EventArgs e)
        {
            // Closing a floating toolbar unchecks its View menu item and hides the form. It then
            // runs that menu item's handler with the item already unchecked.
            menuViewEditToolbar.Checked = false;
            floatEditForm.HideForm();
            menuViewEditToolbar_Click(sender, e);
        }

        // 整列、大きさそろえツールバーのクローズ
        private void ArrangeObjectFormClose(object sender, EventArgs e)
        {
            menuViewArrangeToolbar.Checked = false;
            floatArrangeObjectForm.HideForm();
            menuViewArrangeToolbar_Click(sender, e);
        }

        // コントロールツールバーのクローズ
        private void ControlObjectFormClose(object sender, EventArgs e)
        {
            menuViewControlToolbar.Checked = false;
            floatControlObjectForm.HideForm();
            menuViewControlToolbar_Click(sender, e);
        }

        // オブジェクト作成ツールバーのクローズ
        private void CreateObjectsFormClose(object sender, EventArgs e)
        {
            menuViewObjectToolbar.Checked = false;
            floatCreateObjectsForm.HideForm();
            menuViewObjectToolbar_Click(sender, e);
        }

        // 図形作成ツールバーのクローズ
        private void CreateShapeFormClose(object sender, EventArgs e)
        {
            menuViewCreateShapeToolbar.Checked = false;
            float_tool_reate_shape.HideForm();
            menuViewCreateShapeToolbar_Click(sender, e);
        }

        // 標準ツールバーのクローズ
        private void StandardFormClose(object sender, EventArgs e)
        {
            menuViewMainToolbar.Checked = false;
            floatStandardForm.HideForm();
            menuViewMainToolbar_Click(sender, e);
        }

        // 編集ツールバーダブルクリック
        private void EditFormDoubleClick(object sender, MouseEventArgs e)
        {
            // A double click undocks the form and restores the strip's recorded location. It then
            // returns the strip to the panel it came from, clearing parentPanel so that panel is
            // not reused.
            floatEditForm.UnDock();
            toolStripEdit.Location = floatEditForm.toolOrgLocation;

            if (floatEditForm.parentPanel != null)
            {
                floatEditForm.parentPanel.Controls.Add(toolStripEdit);
                floatEditForm.parentPanel = null;
            }
            // The toolbar layout is stored and loaded again after the strip returns to its panel.
            ItiApp.MainFrame.StoreToolbarLocation();
            ItiApp.MainFrame.LoadToolbarLocation();
        }

        // 整列、大きさそろえツールバーダブルクリック
        private void ArrangeObjectFormDoubleClick(object sender,
                                                    MouseEventArgs e)
        {
            // Same steps as the edit toolbar: undock, restore the recorded location, return the
            // strip to its former panel and clear parentPanel.
            floatArrangeObjectForm.UnDock();
            toolStripArrangeObject.Location = floatArrangeObjectForm.toolOrgLocation;

            if (floatArrangeObjectForm.parentPanel != null)
            {
                floatArrangeObjectForm.parentPanel.Controls.Add(toolStripArrangeObject);
                floatArrangeObjectForm.parentPanel = null;
            }
            // The toolbar layout is stored and reloaded so the returned strip takes its place in
            // the panel.
            ItiApp.MainFrame.StoreToolbarLocation();
            ItiApp.MainFrame.LoadToolbarLocation();
        }
        #endregion
    }

}
