/*
 * Handles the main window's object commands from the toolbars and menus: choosing a creation mode,
 * building a temporary preview object, rotating and flipping, toggling transparency and locks,
 * inserting an image object, and opening the default-property dialog. The mode is kept in
 * _itiobject_viewer.m_itiCreateOption and the selection in SelctedObjectAll, and most handlers
 * read or change both. readyToPreviewPanel places a new object only in the selection list and sets
 * ItiApp.IsPreviewObjectPanel, so the property panel can show defaults before the user draws
 * anything. Most editing handlers first save an undo snapshot with ItiUndoRedoAction.Add, then
 * change objects, set IsModified, and refresh the toolbar, property panel and picture box.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

using Alrinex;
using Alrinex.Objects;
using Alrinex.MainClasses;
using Alrinex.Extension;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;

namespace Alrinex
{
    /////////////////////////////////////////////////////////////////////
    //
    //
    //	アプリのメインウィンドウ（1枚のアプリの場合）
    //
    /////////////////////////////////////////////////////////////////////
    internal partial class MainFrame : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {
        #region メンバ
        #endregion
        #region ネイティブ関数を呼ぶ
        // 開く画像を選択する
        #endregion
        #region メソッド
        /// <summary>
        /// 文書を取得する。
        /// </summary>
        public ItiDocument Document
        {
            // Returns the _itidocument field with no check, so callers get null if no document is
            // set.
            get
            {
                return _itidocument;
            }
        }
        /// <summary>
        /// 文書ビューを取得する。
        /// </summary>
        public ItiObjectView View
        {
            // Returns the _itiobject_viewer field with no check, so callers get null if no viewer
            // is set.
            get
            {
                return _itiobject_viewer;
            }
        }


        /// <summary>
        /// プレビューウィンドウ用のインスタンスを作成する処理
        /// </summary>
        private void readyToPreviewPanel(ItiEnumCreateOption enumOption)
        {
            // 画面上で選択されているオブジェクトが他にあったら選択解除する
            if (ItiApp.IsPreviewObjectPanel)
            {
                // If a preview object already exists it is removed from the selection first, with
                // null as the sender, so the count check below can pass and a new preview object
                // replaces the old one.
                _itiobject_viewer.ClearSelectObjectList(null);
            }

            // 選択中のオブジェクトが残っている場合は予備インスタンスを作成しない
            if (_itiobject_viewer.ObjectCount >= 1)
            {
                // If real objects are still selected, no preview object is made, and the property
                // panel keeps showing that selection.
                return;
            }

            //
            // プロパティウィンドウにインスタンスを登録する
            //
            ItiDrawObject itiObj;
            // Text creation uses an ItiRect, shape creation uses an ItiShape, and every other
            // option, such as the checker, falls through to an ItiCheck.
            if (enumOption == ItiEnumCreateOption.createText)
            {
                itiObj = new ItiRect(_itidocument);
            }
            else if (enumOption == ItiEnumCreateOption.createShap)
            {
                // A preview shape takes all its look from ItiRegistry.AutoValue, so the property
                // panel shows the last saved shape settings; Curl is set to 0 so the preview
                // starts unrotated.
                itiObj = new ItiShape(_itidocument);
                ItiShape itiObjShape = itiObj as ItiShape;
                // Callers write ItiShapeNType just before calling this method, so the cast shape
                // kind matches the tool that was just chosen.
                itiObjShape.m_shape = (ItiKindShape)ItiRegistry.AutoValue.ItiShapeNType;
                itiObjShape.m_nNumberOfBorn = ItiRegistry.AutoValue.ItiShapeNumOfBorn;
                itiObjShape.m_nRoundedSize = ItiRegistry.AutoValue.ItiShapeRoundedSize;
                itiObjShape.Curl = 0;
                itiObjShape.m_bEdged = ItiRegistry.AutoValue.ItiShapeIsEdged;
                itiObjShape.m_colorPen = ItiRegistry.AutoValue.ItiShapePenColor;
                itiObjShape.m_fPenWidth = ItiRegistry.AutoValue.ItiShapeFPenWidth;
                itiObjShape.m_bDashLine = ItiRegistry.AutoValue.ItiShapeIsDashLine;
                itiObjShape.m_fDash1 = ItiRegistry.AutoValue.ItiShapeFDash1;
                itiObjShape.m_fDash2 = ItiRegistry.AutoValue.ItiShapeFDash2;
                itiObjShape.m_bFilled = ItiRegistry.AutoValue.ItiShapeIsFilled;
                itiObjShape.m_colorBrush = ItiRegistry.AutoValue.ItiShapeBrushColor;
                itiObjShape.m_nFillPattern = ItiRegistry.AutoValue.ItiShapeNFillPattern;
                itiObjShape.m_nLineStyleBegin = ItiRegistry.AutoValue.ItiShapeLineStyleBegin;
                itiObjShape.m_nLineStyleEnd = ItiRegistry.AutoValue.ItiShapeLineStyleEnd;
                itiObjShape.m_fSizeBeginPt = ItiRegistry.AutoValue.ItiShapeSizeBeginPt;
                itiObjShape.m_fSizeEndPt = ItiRegistry.AutoValue.ItiShapeSizeEndPt;
                // オブジェクトが発見されないように画面左上手前の表示できない位置に初期化
                itiObjShape.Region = new RectangleF(new PointF(-100, -100), new SizeF(1, 1));
            }
            else
            {
                itiObj = new ItiCheck(_itidocument);
            }
            // The flag tells the next call that the single selected object is a preview, so it is
            // cleared rather than kept; toolbar case 0 resets the flag.
            ItiApp.IsPreviewObjectPanel = true;
            // IsRectObject is true only when the preview is a text object (ItiRect).
            ItiApp.IsRectObject = (enumOption == ItiEnumCreateOption.createText) ? true : false;
            // The preview object goes into the selection list only and is never added to
            // _itidocument.m_listObjects.
            _itiobject_viewer.SelctedObjectAll.Add(itiObj);
            itiObj.SetPreview = true;

            //
            // ツールバーのボタンを対象オブジェクトで更新
            ShowProperty();
            // Clearing the local variable does not drop the object, because the selection list
            // still holds it.
            itiObj = null;
        }

        /// <summary>
        /// 選択ツールバーのクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripCreateObjects_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // 四角げたが選択されていたら設定処理を実行して、終わったら操作を実行する
            if (((ToolStrip)sender).Items.IndexOf(e.ClickedItem) != 0)
            {
                // For every button except index 0 (select), a selected ItiRectSet first goes
                // through RectSetDlgFunction, and a false result cancels the whole click.
                if (_itiobject_viewer.ObjectCount > 0 && _itiobject_viewer.SelctedObject is ItiRectSet)
                {
                    ItiRectSet itiRectSetObj = (ItiRectSet)_itiobject_viewer.SelctedObject;
                    if (!_itiobject_viewer.RectSetDlgFunction(sender, itiRectSetObj))
                    {
                        return;
                    }
                }
            }
            // フィールド情報の表示切替では選択解除しない
            if (((ToolStrip)sender).Items.IndexOf(e.ClickedItem) != 3)
            {
                // Only index 3, which toggles field display, keeps the selection. Every other
                // index clears it, which also drops any preview object, before the mode changes.
                View.ClearSelectObjectList(sender);
            }
            // Cases depend on item positions in the toolbar, so reordering or inserting buttons
            // changes which branch runs.
            switch (((ToolStrip)sender).Items.IndexOf(e.ClickedItem))
            {
                case 0:
                    // Select mode also ends any view hold and turns off the preview flag, so the
                    // next readyToPreviewPanel call treats the selection as real.
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.select;
                    // 制御が解除されているので、ホールドを解除する
                    this.bIsHoldView = false;
                    ItiApp.IsPreviewObjectPanel = false;
                    break;
                case 1:
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createText;
                    // The selection was just cleared, so ObjectCount is normally 0 here and a text
                    // preview object is created.
                    readyToPreviewPanel(ItiEnumCreateOption.createText);
                    break;
                case 2:
                    // Cases 2, 5, 6 and 7 only set the mode and create no preview object.
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createRectSet;
                    break;
                case 3:
					// Flips field display and syncs the menu and toolbar check marks. The early
					// return skips the formula-edit reset and the shared refresh at the end.
					_itidocument.m_bShowField = !_itidocument.m_bShowField;
					this._picturebox.Invalidate();
                    menuObjectFieldInfo.Checked = toolStripObjectFieldInfo.Checked = _itidocument.m_bShowField;
					return;
                case 4:
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createChecker;
                    readyToPreviewPanel(ItiEnumCreateOption.createChecker);
                    break;
                case 5:
                    // Index 5 also returns to select mode, but unlike case 0 it leaves bIsHoldView
                    // and the preview flag unchanged.
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.select;
                    break;
                case 6:
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createTableLinker;
                    break;
                case 7:
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createLabelTable;
                    break;
                case 8:
                case 9:
                    // Indices 8 and 9 do nothing beyond the selection clearing that already
                    // happened above.
                    return;
                case 10:
                    // Delegates to menuObjectNewRecogRegion_Click, which sets recognition mode and
                    // updates the toolbar; the shared refresh below then runs as well.
                    menuObjectNewRecogRegion_Click(sender, new System.EventArgs());
                    break;
				default:
					return;
            }
            // Any mode change through this toolbar ends formula-edit object selection, then
            // refreshes the property panel, toolbar and canvas.
            ItiObjectView.IsSelectObjectModeForFormulaEdit = false;
            ShowProperty();
            UpdateToolStrip();
            _picturebox.Invalidate();

            return;
        }

        /// <summary>
        /// ツールバーの左90度回転ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripObjectRotateImageCCW90_Click(object sender, System.EventArgs e)
        {
            // The undo snapshot is taken before the loop, so one is recorded even when no selected
            // object qualifies.
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            System.Drawing.Region reg = new System.Drawing.Region();
            // Only unlocked objects that are not group members and are ItiShape, ItiRect or
            // ItiCheck are turned; groups and other types are skipped.
            foreach (ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll)
            {
                // ロック中か集合体の一員の場合は、無視
                if (!obj.SetLockRegion && !obj.m_bIsGroupMember &&
                    (obj is ItiShape ||
                    obj is ItiRect ||
                    obj is ItiCheck))
                {
                    // Adding 270 modulo 360 turns a quarter in the opposite direction from the +90
                    // handler: Curl 0 becomes 270, 90 becomes 0, and 180 becomes 90.
                    obj.Curl = (obj.Curl + 270) % 360;
                    // ClipRegion is read after Curl changes, so the collected area reflects each
                    // object's new orientation.
                    reg.Union(obj.ClipRegion());
                }
            }
            // The document is marked modified even when nothing in the selection qualified.
            _itidocument.IsModified = true;
            UpdateToolStrip();
            _picturebox.Invalidate(reg);
        }    // End of toolStripObjectRotateImageCCW90_Click

        /// <summary>
        /// ツールバーのフリップボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripObjectRotateImageFlip_Click(object sender, System.EventArgs e)
        {
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);      //一つ前の状態を保存する
            System.Drawing.Region reg = new System.Drawing.Region();
            foreach (ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll)
            {
                // ロック中か集合体の一員の場合は、無視
                if (!obj.SetLockRegion && !obj.m_bIsGroupMember &&
                    (obj is ItiShape ||
                    obj is ItiCheck ||
                    obj is ItiRect))
                {
                    // Adding 180 modulo 360 turns a half turn: 90 becomes 270, and 270 becomes 90.
                    obj.Curl = (obj.Curl + 180) % 360;
                    reg.Union(obj.ClipRegion());
                }
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            // プロパティへの通知を発行させるため
            ItiApp.MainFrame.RefreshProperty();
            _picturebox.Invalidate(reg);
        }    // End of toolStripObjectRotateImageFlip_Click

        /// <summary>
        /// ツールバーの右90度回転ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripObjectRotateCW90_Click(object sender, System.EventArgs e)
        {
            // The undo snapshot comes before any change, as in the other rotate handlers.
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            foreach (ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll)
            {
                // ロック中か集合体の一員の場合は、無視
                if (!obj.SetLockRegion && !obj.m_bIsGroupMember)
                {
                    if (obj is ItiShape ||
                        obj is ItiRect ||
                        obj is ItiCheck)
                    {
                        // Adding 90 modulo 360: Curl 270 becomes 0, and 0 becomes 90.
                        obj.Curl = (obj.Curl + 90) % 360;
                        if (obj.m_bIsGroupMember && obj.m_itiGroupParent != null)
                        {
                            var gt = obj.m_itiGroupParent as ItiGroup;
                            gt.m_bChildResize = true;
                            gt.Region = ItiApp.MainFrame.View.CalcGroupRegion(gt.m_listGroupObject);
                            gt.m_bChildResize = false;
                        }

                    }
                }
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            // プロパティへの通知を発行させるため
            ItiApp.MainFrame.RefreshProperty();
            // Unlike the two handlers above, this one invalidates the whole picture box.
            _picturebox.Invalidate();
        }    // End of toolStripObjectRotateCW90_Click

        /// <summary>
        /// ツールバーの領域認識ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripObjectRecogRegion_Click(object sender, System.EventArgs e)
        {
            // Region recognition is ignored while the view is on hold.
            if (bIsHoldView)
            {
                return;
            }
            //オブジェクトがないと出来ない操作
            if (!CanDoOperation(sender))
            {
                return;
            }
            // After the document recognises rectangles, the mode goes back to select and the
            // property panel is cleared.
            _itidocument.RecogeRectangle();
            _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.select;
            _itidocument.IsModified = true;
            UpdateToolStrip();
            ClearProperty();
            _picturebox.Invalidate();
        }    // End of toolStripObjectRecogRegion_Click

        /// <summary>
        /// 新規図形の作成ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripCreateShape_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // As in the other creation paths, a selected ItiRectSet is confirmed first, and a
            // false result cancels the click.
            if (_itiobject_viewer.ObjectCount > 0 && _itiobject_viewer.SelctedObject is ItiRectSet)
            {
                ItiRectSet itiRectSetObj = (ItiRectSet)_itiobject_viewer.SelctedObject;
                if (!_itiobject_viewer.RectSetDlgFunction(sender, itiRectSetObj))
                {
                    return;
                }
            }
            // Works like radio buttons: every item is unchecked, then the clicked one is checked.
            // Each item is cast to ToolStripButton, so any other item type in this toolbar would
            // throw InvalidCastException.
            foreach (ToolStripItem it in toolStripCreateShape.Items)
            {
                ((ToolStripButton)it).Checked = false;
            }
            ((ToolStripButton)e.ClickedItem).Checked = true;
            _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createShap;
            // The shape kind is the item index plus one; for example, the first button at index 0
            // gives the kind whose value is 1.
            View.CreatingShape = (ItiKindShape)((ToolStrip)sender).Items.IndexOf(e.ClickedItem) + 1;
            // The kind is stored in the registry because readyToPreviewPanel reads the preview
            // shape type back from there.
            ItiRegistry.AutoValue.ItiShapeNType = (int)View.CreatingShape;
            // The selection is cleared before the preview call so the count check inside it
            // passes.
            View.ClearSelectObjectList(sender);
            readyToPreviewPanel(ItiEnumCreateOption.createShap);
            _picturebox.Invalidate();
        }    // End of toolStripCreateShape_ItemClicked

        /// <summary>
        /// ツールバーの透明化ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuObjectTransparency_Click(object sender, System.EventArgs e)
        {
            // ① 透明化を外す時には透明の図形をカウント
            bool flag = false;
            // First pass: flag becomes true if any selected object, or any member of a selected
            // group, is already transparent.
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            foreach (ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll)
            {
                if (!(obj is ItiGroup))
                {
                    if (obj.IsNoBackColor)
                    {
                        flag = true;
                        break;
                    }
                }
                else if (obj is ItiGroup)
                {
                    // This break only leaves the member loop; the outer loop goes on, and the flag
                    // stays true.
                    foreach (ItiDrawObject itiObj in ((ItiGroup)obj).m_listGroupObject)
                    {
                        if (itiObj.IsNoBackColor)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
            }

            // ②　フラグで透明化を設定して再描画を行う
            Region reg = new Region();
            ItiGroup group;
            foreach (ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll)
            {
                if (!(obj is ItiGroup))
                {
                    // Second pass: every object is set to !flag. If any was transparent, all
                    // become opaque; if none was, all become transparent. For groups only the
                    // members change, not the group object itself.
                    obj.IsNoBackColor = !flag;
                }
                else
                {
                    if (obj is ItiGroup)
                    {
                        group = obj as ItiGroup;
                        foreach (var itiObj in group.m_listGroupObject)
                        {
                            itiObj.IsNoBackColor = !flag;
                        }
                    }
                }
                // Each selected object's clip region, including a group's, is added to the repaint
                // area.
                reg.Union(obj.ClipRegion());
            }

            _itidocument.IsModified = true;
            UpdateToolStrip();
            this.ShowProperty();
            _picturebox.Invalidate(reg);
        }    // End of menuObjectTransparency_Click

        /// <summary>
        ///  ツールバー、メニューの新規作成ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuObjectNew_Click(object sender, System.EventArgs e)
        {
            // ホールド中は中断
            if (bIsHoldView)
            {
                return;
            }
            // The sender is cast to ToolStripMenuItem, so this handler works only for menu items,
            // and its behavior is chosen by the item's Name string.
            string name = ((System.Windows.Forms.ToolStripMenuItem)sender).Name;
            // The first switch only decides whether a selected ItiRectSet must be confirmed.
            // Select and field-info items are not listed, so they skip that step.
            switch (name)
            {
                case "menuObjectNewText":
                case "menuObjectNewCheck":
                case "menuObjectNewMatrix":
                case "menuObjectShapeNewLine":
                case "menuObjectShapeRect":
                case "menuObjectShapeRound":
                case "menuObjectShapeRoundRect":
                case "menuObjectShapeHeart":
                case "menuObjectShapeDiamond":
                case "menuObjectShapeStar":
                case "menuObjectShapeCheck1":
                case "menuObjectShapeCheck2":
                case "menuObjectNewImage":
                case "menuObjectNewTableLinker":
                case "menuObjectNewLabelTableLnk":
                case "menuObjectRecognize":
                    // 四角げたが選択されていたら設定処理を実行して、終わったら操作を実行する
                    if (_itiobject_viewer.ObjectCount > 0 && _itiobject_viewer.SelctedObject is ItiRectSet)
                    {
                        ItiRectSet itiRectSetObj = (ItiRectSet)_itiobject_viewer.SelctedObject;
                        if (!_itiobject_viewer.RectSetDlgFunction(sender, itiRectSetObj))
                        {
                            return;
                        }
                    }
                    break;
            }

            // The second switch sets the mode. Unlike the toolbar path, the selection is not
            // cleared first, so a preview object appears only when nothing real is selected.
            switch (((ToolStripMenuItem)sender).Name)
            {
                case "menuObjectNewText":
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createText;
                    readyToPreviewPanel(ItiEnumCreateOption.createText);
                    break;
                case "menuObjectNewCheck":
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createChecker;
                    readyToPreviewPanel(ItiEnumCreateOption.createChecker);
                    break;
                case "menuObjectNewMatrix":
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createRectSet;
                    break;
                case "menuObjectShapeNewLine":
                    // Each shape item sets View.CreatingShape and stores it in the registry before
                    // readyToPreviewPanel, which reads the shape type back from the registry.
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createShap;
                    View.CreatingShape = ItiKindShape.line;
                    ItiRegistry.AutoValue.ItiShapeNType = (int)View.CreatingShape;
                    readyToPreviewPanel(ItiEnumCreateOption.createShap);
                    break;
                case "menuObjectShapeRect":
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createShap;
                    View.CreatingShape = ItiKindShape.rectangle;
                    ItiRegistry.AutoValue.ItiShapeNType = (int)View.CreatingShape;
                    readyToPreviewPanel(ItiEnumCreateOption.createShap);
                    break;
                case "menuObjectShapeRound":
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createShap;
                    View.CreatingShape = ItiKindShape.ellipse;
                    ItiRegistry.AutoValue.ItiShapeNType = (int)View.CreatingShape;
                    readyToPreviewPanel(ItiEnumCreateOption.createShap);
                    break;
                case "menuObjectShapeRoundRect":
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createShap;
                    View.CreatingShape = ItiKindShape.roundedrectangle;
                    ItiRegistry.AutoValue.ItiShapeNType = (int)View.CreatingShape;
                    readyToPreviewPanel(ItiEnumCreateOption.createShap);
                    break;
                case "menuObjectShapeStar":
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createShap;
                    View.CreatingShape = ItiKindShape.star;
                    ItiRegistry.AutoValue.ItiShapeNType = (int)View.CreatingShape;
                    readyToPreviewPanel(ItiEnumCreateOption.createShap);
                    break;
                case "menuObjectShapeDiamond":
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createShap;
                    View.CreatingShape = ItiKindShape.diamond;
                    ItiRegistry.AutoValue.ItiShapeNType = (int)View.CreatingShape;
                    readyToPreviewPanel(ItiEnumCreateOption.createShap);
                    break;
                case "menuObjectShapeHeart":
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createShap;
                    View.CreatingShape = ItiKindShape.heart;
                    ItiRegistry.AutoValue.ItiShapeNType = (int)View.CreatingShape;
                    readyToPreviewPanel(ItiEnumCreateOption.createShap);
                    break;
                case "menuObjectShapeCheck1":
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createShap;
                    View.CreatingShape = ItiKindShape.check1;
                    ItiRegistry.AutoValue.ItiShapeNType = (int)View.CreatingShape;
                    readyToPreviewPanel(ItiEnumCreateOption.createShap);
                    break;
                case "menuObjectShapeCheck2":
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createShap;
                    View.CreatingShape = ItiKindShape.check2;
                    ItiRegistry.AutoValue.ItiShapeNType = (int)View.CreatingShape;
                    readyToPreviewPanel(ItiEnumCreateOption.createShap);
                    break;
                case "menuObjectNewImage":
                    // In this method the image item only returns to select mode.
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.select;
                    break;
                case "menuObjectNewTableLinker":
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createTableLinker;
                    break;
                case "menuObjectNewLabelTableLnk":
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createLabelTable;
                    break;
                case "menuObjectSelectObject":
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.select;
                    // Select mode also resets the picture box cursor to the default.
                    this._picturebox.Cursor = Cursors.Default;
                    break;
                case "menuObjectRecognize":
                    _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createRecogRegion;
                    break;
                case "menuObjectFieldInfo":
					// Only the flag flips and the canvas repaints; the menu and toolbar check
					// marks are not set here.
					_itidocument.m_bShowField = !_itidocument.m_bShowField;
					this._picturebox.Invalidate();
					break;
				default:
					// Unknown item names return without refreshing the toolbar.
					return;
            }
            UpdateToolStrip();
        }    // End of menuObjectNew_Click

        /// <summary>
        /// ツールバー、メニューのロックボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuObjectLock_Click(object sender, System.EventArgs e)
        {
            // ① ロック中のオブジェクトがあるか調べる
            bool flag = false;
            // flag is true if any selected object is locked. The second loop then sets all of them
            // to !flag: any locked means all unlocked, none locked means all locked. Group members
            // are not touched.
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            foreach (ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll)
            {
                if (obj.SetLockRegion)
                {
                    flag = true;
                    break;
                }
            }

            foreach (ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll)
            {
                obj.SetLockRegion = !flag;
            }
            _itidocument.IsModified = true;
            ItiApp.MainFrame.ShowProperty();
            _picturebox.Invalidate();
            UpdateToolStrip();
        }    // End of menuObjectLock_Click

        /// <summary>
        /// ツールバー、メニューの全ロックボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuObjectLockAll_Click(object sender, System.EventArgs e)
        {
            // Needs both a document and a background image; otherwise the method does nothing, and
            // no undo entry is made.
            if (_itidocument == null || _itidocument.BackgroundImage == null)
            {
                return;
            }

            // flag stays true only if every object is locked. For a group, only its members are
            // tested (continue skips the group's own state). The inner break leaves only the
            // member loop.
            bool flag = true;
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            foreach (ItiDrawObject obj in _itidocument.m_listObjects)
            {
                if (obj is ItiGroup)
                {
                    ItiGroup group = obj as ItiGroup;
                    foreach (var itiObj in group.m_listGroupObject)
                    {
                        if (!itiObj.SetLockRegion)
                        {
                            flag = false;
                            break;
                        }
                    }
                    continue;
                }
                if (!obj.SetLockRegion)
                {
                    flag = false;
                    break;
                }
            }

            //
            // ロックアウト処理
            foreach (ItiDrawObject obj in _itidocument.m_listObjects)
            {
                // Every top-level object and every group member gets !flag: if all were locked,
                // all are unlocked, otherwise all are locked.
                obj.SetLockRegion = !flag;
                if (obj is ItiGroup)
                {
                    ItiGroup group = obj as ItiGroup;
                    foreach (var itiObj in group.m_listGroupObject)
                    {
                        itiObj.SetLockRegion = !flag;
                    }
                }
            }
            //
            // 選択されたオブジェクトもすべてロックアウトする
            foreach (ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll)
            {
                // The selected objects are set to the same state as well.
                obj.SetLockRegion = !flag;
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            ItiApp.MainFrame.ShowProperty();
            _picturebox.Invalidate();
        }    // End of menuObjectLockAll_Click

        /// <summary>
        /// ツールバー、メニューの全透明化ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuObectTransparentAll_Click(object sender, System.EventArgs e)
        {
            // Same precondition as lock-all: a document with a background image must exist.
            if (_itidocument == null || _itidocument.BackgroundImage == null)
            {
                return;
            }
            //
            // ① すべて透明化されているか調べる
            bool flag = true;
            ItiUndoRedoAction.Add(_itidocument.m_listObjects);
            foreach (ItiDrawObject obj in _itidocument.m_listObjects)
            {
                if (!(obj is ItiGroup))
                {
                    if (!obj.IsNoBackColor)
                    {
                        flag = false;
                        break;
                    }
                }
                else if (obj is ItiGroup)
                {
                    foreach (ItiDrawObject itiObj in ((ItiGroup)obj).m_listGroupObject)
                    {
                        if (!itiObj.IsNoBackColor)
                        {
                            flag = false;
                            break;
                        }
                    }
                }
            }
            //
            // ② フラグで透明化を設定して再描画を行う
            //
            System.Drawing.Region reg = new System.Drawing.Region();
            foreach (ItiDrawObject obj in _itidocument.m_listObjects)
            {
                if (!(obj is ItiGroup))
                {
                    obj.IsNoBackColor = !flag;
                }
                else if (obj is ItiGroup)
                {
                    foreach (ItiDrawObject itiObj in ((ItiGroup)obj).m_listGroupObject)
                    {
                        itiObj.IsNoBackColor = !flag;
                    }
                }
                reg.Union(obj.ClipRegion());
            }
            _itidocument.IsModified = true;
            UpdateToolStrip();
            this.ShowProperty();
            // The whole picture box is repainted after the change.
            _picturebox.Invalidate();
        }    // End of menuObectTransparentAll_Click

		/// <summary>
		/// Only switches to region-recognition mode and refreshes the toolbar; toolbar index 10
		/// also calls it.
		/// </summary>
		private void menuObjectNewRecogRegion_Click(object sender, EventArgs e)
		{
			_itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.createRecogRegion;
			UpdateToolStrip();
		}

		private void menuObjectNewImage_Click(object sender, EventArgs e)
		{
            // ホールド中は中断
            if (bIsHoldView)
			{
				return;
			}
			if (_itiobject_viewer.ObjectCount > 0 && _itiobject_viewer.SelctedObject is ItiRectSet)
			{
				ItiRectSet itiRectSetObj = (ItiRectSet)_itiobject_viewer.SelctedObject;
				if (!_itiobject_viewer.RectSetDlgFunction(sender, itiRectSetObj))
				{
					return;
				}
			}

			// Insertion stops with an error message once the document holds 2000 or more objects
			// as counted by GetObjectsCount.
			if (ItiDocument.GetObjectsCount(_itidocument.m_listObjects) >= 2000)
			{
				MessageBox.Show(Properties.Resources.ErrorOverloadObject, Application.ProductName);
				return;
			}
			// openPath starts empty so the catch block can build its message even if failure comes
			// before a path is read. With an empty path, LastIndexOf gives -1 and Substring(0, 0)
			// yields an empty name.
			String openPath = "";
			try
			{
                string strDesc = Extension.ImageCodec.DecodeFilterString;
                // GIFは使用しないのでフィルタを消す
                int nDelIndex = strDesc.IndexOf("*.gif;");
                // Two occurrences of "*.gif;" (6 characters each) and then the 23-character GIF
                // entry are removed. If any of them is missing, IndexOf returns -1, Remove throws,
                // and the catch block shows its message.
                strDesc = strDesc.Remove(nDelIndex, 6);
                nDelIndex = strDesc.IndexOf("*.gif;");
                strDesc = strDesc.Remove(nDelIndex, 6);
                strDesc = strDesc.Remove(strDesc.IndexOf("GIF Files(*.gif)|*.gif|"), 23);
                // Rewrites the remaining filter text: merges the TIF/TIFF and JPG/JPEG entries,
                // drops the all-files entry, and replaces half-width "ﾌｧｲﾙ" with full-width
                // "ファイル".
                strDesc = strDesc.Replace("すべての画像ﾌｧｲﾙ(*.bmp;*.jpg;*.jpeg;*.png;*.tif;*.tiff;*.pdf;)", "対応する画像ファイル");
                strDesc = strDesc.Replace("TIF Files(*.tif)|*.tif|TIFF Files(*.tiff)|*.tiff|", "TIFF Files (*.tif,*.tiff)|*.tif;*.tiff|");
                strDesc = strDesc.Replace("JPG Files(*.jpg)|*.jpg|JPEG Files(*.jpeg)|*.jpeg|", "JPEG Files (*.jpg,*.jpeg)|*.jpg;*.jpeg|");
                strDesc = strDesc.Replace("|すべてのﾌｧｲﾙ (*.*)|*.*", "");
                strDesc = strDesc.Replace("ﾌｧｲﾙ", "ファイル");
                strDesc += "||";
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = System.Text.Encoding.UTF8;
                settings.Indent = true;
                //インデントの指定
                settings.IndentChars = "   ";
                // Writes the request file outputImage.XML in WorkPath, with Filter, DefaultPath
                // and DPI elements under the SampleTest root. GetFileOpenNameWithPreview is given
                // this file and the path of the reply file; a return of 0 ends the method with
                // nothing added.
                XmlWriter writer = XmlWriter.Create(ItiApp.WorkPath + "outputImage.XML", settings);
                writer.WriteStartElement("SampleTest"); //ルート要素
                writer.WriteStartElement("Filter");
                writer.WriteValue(strDesc);            //プロパティを入力
                writer.WriteEndElement();               //nameの終了
                writer.WriteStartElement("DefaultPath");
                writer.WriteValue(ItiRegistry.AutoValue.PreviousImageObjectPath);       //プロパティを入力
                writer.WriteEndElement();               //nameの終了
                writer.WriteStartElement("DPI");
                writer.WriteValue(ItiRegistry.AutoValue.PDFFileDPI);       //プロパティを入力
                writer.WriteEndElement();               //nameの終了
                writer.WriteEndElement();               //ルート要素の終了
                writer.Close();
                writer = null;
                settings = null;
                if (GetFileOpenNameWithPreview(ItiApp.WorkPath + "outputImage.XML", ItiApp.WorkPath + "inputImage.XML") == 0)
                {
                    return;
                }
                XmlReaderSettings settingIn = new XmlReaderSettings();
                settingIn.IgnoreWhitespace = true;
                // The reply must have FilePath, ImagePath and Dpi in exactly that order under
                // SampleTest. ReadStartElement throws XmlException on any other layout, and the
                // catch block handles it.
                XmlReader reader = XmlReader.Create(ItiApp.WorkPath + "inputImage.XML", settingIn);
                reader.ReadStartElement("SampleTest");
                reader.ReadStartElement("FilePath");
                openPath = reader.ReadContentAsString();
                reader.ReadEndElement();
                reader.ReadStartElement("ImagePath");
                String tempPath = reader.ReadContentAsString();
                reader.ReadEndElement();
                reader.ReadStartElement("Dpi");
                // The returned DPI is saved in the registry, so it is offered again next time and
                // used below for PDF resolution.
                ItiRegistry.AutoValue.PDFFileDPI = reader.ReadContentAsInt();
                reader.ReadEndElement();
                reader.ReadEndElement();
                reader.Close();
                reader = null;
                settingIn = null;
                // When ImagePath names a different file from FilePath, that file is moved to
                // RandomImageObj.bmp in its own folder, overwriting an earlier one. For example,
                // D:\w\t1.bmp becomes D:\w\RandomImageObj.bmp.
                if (tempPath != openPath)
                {
                    string path = tempPath.Substring(0, tempPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
                    path += "RandomImageObj.bmp";
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    File.Copy(tempPath, path, true);
                    File.Delete(tempPath);
                    tempPath = path;
                }
                // The chosen file path is remembered as the default location for the next insert.
                ItiRegistry.AutoValue.PreviousImageObjectPath = openPath;
                Bitmap bmpImage = null;
                // PDFの場合の特殊処理
                if (openPath.ToLower().EndsWith(".pdf"))
                {
                    // For a PDF, the bitmap comes from the ImagePath file, and its resolution is
                    // set to the chosen DPI on both axes. Other files are decoded directly from
                    // the chosen path.
                    bmpImage = Extension.ImageCodec.Decode(tempPath);
                    bmpImage.SetResolution(ItiRegistry.AutoValue.PDFFileDPI, ItiRegistry.AutoValue.PDFFileDPI);
                }
                else
                {
                    bmpImage = Extension.ImageCodec.Decode(openPath);
                }
                // The undo snapshot is taken only after decoding works, so a failed load leaves
                // the undo history unchanged.
                ItiUndoRedoAction.Add(_itidocument.m_listObjects);
                ItiImage image = new ItiImage(Document);
                //表示される前に画像をプロパティに登録する
                image.Image = null;
                image.Image = bmpImage;

                // The object size is the bitmap size in pixels, with no DPI or zoom scaling.
                SizeF sizef = new SizeF(bmpImage.Width, bmpImage.Height);
                sizef.Width = sizef.Width;
                sizef.Height = sizef.Height;

                // Centers the image in the visible area: the scroll offset plus half the space
                // left beside the zoomed image, divided by zoom. For example, with zoom 2, Left
                // -100, parent width 800 and image width 200, x = (100 + (800 - 400) / 2) / 2 =
                // 150.
                image.Region = new RectangleF(new System.Drawing.Point(Convert.ToInt32((Math.Abs(this._picturebox.Left) + (this._picturebox.Parent.Width - bmpImage.Width * ItiApp.MainFrame.Document.m_fZoom) / 2.0f) / ItiApp.MainFrame.Document.m_fZoom), Convert.ToInt32((Math.Abs(this._picturebox.Top) + (this._picturebox.Parent.Height - bmpImage.Height * ItiApp.MainFrame.Document.m_fZoom) / 2.0f) / ItiApp.MainFrame.Document.m_fZoom)), sizef);
                // The new image is added to the document, becomes the only selected object, and
                // the mode returns to select.
                _itidocument.m_listObjects.Add(image);
                _itiobject_viewer.ClearSelectObjectList(_picturebox);
                _itiobject_viewer.SelctedObjectAll.Add(image);
                _itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.select;
                this._picturebox.Invalidate();
                _itidocument.IsModified = true;
                ShowProperty();
            }
			catch (Exception err)
			{
				// Any failure shows the file name part of openPath followed by the resource text.
				// For C:\a\b.png, the separator is at index 4, so Substring(5, 5) gives b.png.
				MessageBox.Show(openPath.Substring(openPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1, openPath.Length - openPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) - 1) + Properties.Resources.InvalidBackImageName, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				err.ToString();
			}
		}

        /// <summary>
        /// セットアップメニューのデフォルトプロパティボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuSettingDefaultProperty_Click(System.Object sender, System.EventArgs e)
        {
            // The unit is saved before the dialog so the rulers are repainted only when the dialog
            // changed it.
            ItiUnit unit = _itidocument.m_enumUnit;
            PropSheet.SetDefaultProperty dlg = new PropSheet.SetDefaultProperty();
            dlg.ShowDialog();
            if (unit != _itidocument.m_enumUnit)
            {
                panelHRuler.Invalidate();
                panelVRuler.Invalidate();
            }
            this._picturebox.Invalidate();
            // The document is marked modified only when a background image is loaded, even though
            // the canvas and property panel are always refreshed.
            if (_itidocument.BackgroundImage != null)
            {
                _itidocument.IsModified = true;
            }
            this.ShowProperty();
            this.UpdateToolStrip();
        }	// End of menuSettingDefaultProperty_Click
        #endregion
    }    // End of MainFrame
}    // End of Alrinex
