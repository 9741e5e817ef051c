/*
 * The rest of the object view: its state (selection, drag and resize, create option, selected
 * guides, zoom and font-size ladders), the mouse handlers that start and run a drag (create an
 * object, move the selection, resize or rotate through a handle, move a matrix or table divider,
 * move a guide, rubber-band select), selection helpers, grouping, the matrix dialog, undo/redo and
 * the background drawing. Coordinates are document units (pixels of the background image, or points
 * when DisplaySystemPixelUnit is off), as in the other pieces.
 * Moving the selection works on copies: at the first move the selected objects go to
 * m_listCopiedObj and their copies (SetCopying) become the selection and follow the mouse; the
 * originals are hidden (SetPreview) unless Ctrl is held. On_LButtonUp (ItiObjectView.MouseUp.cs) then
 * either gives the originals the copies' place or, with Ctrl, adds the copies as new objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Alrinex.MainClasses;
using Alrinex.Objects;
using Alrinex.Properties;
using FarPoint.Win.Spread;

namespace Alrinex
{
    internal partial class ItiObjectView : IDisposable
    {
        #region 静的メンバー

        /// <summary>表示倍率の一覧（%）。4 番目が 100%</summary>
        public static int[] m_nlistZoom = new int[] { 10, 25, 50, 75, 100, 125, 150, 200, 300, 400 };
        /// <summary>表示倍率の一覧で選ばれている位置</summary>
        public static int m_nindexZoom = 4;
        /// <summary>フォントサイズの一覧（小さい順、拡大・縮小の段階）</summary>
        public static int[] m_nlistFontSize = new int[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
        /// <summary>印刷位置調整用のテストページを印刷中</summary>
        public static bool m_bNowAdjustOffsetPrint = false;
        /// <summary>数式の編集で参照するオブジェクトを選ぶモード</summary>
        public static bool IsSelectObjectModeForFormulaEdit = false;
        /// <summary>数式の編集で選ばれたオブジェクトの参照名（"n番号" またはラベル）</summary>
        public static string SelectedObjectIdx = "";
        /// <summary>数式の編集で選ばれたオブジェクトの名前</summary>
        public static string SelectedObjectName = "";

        #endregion

        #region フィールド

        /// <summary>
        /// The document being edited. Its m_listObjects is the stacking-ordered object list that
        /// selection, grouping, creation and undo all change in place.
        /// </summary>
        private ItiDocument _document;
        /// <summary>選択中のオブジェクト（移動中はその複製）</summary>
        private List<ItiDrawObject> _selected_objects = new List<ItiDrawObject>();
        /// <summary>移動中の元のオブジェクト</summary>
        public List<ItiDrawObject> m_listCopiedObj = new List<ItiDrawObject>();
        /// <summary>選択中の横ガイド（Y）</summary>
        public List<float> m_listSelectedHGuide = new List<float>();
        /// <summary>選択中の縦ガイド（X）</summary>
        public List<float> m_listSelectedVGuide = new List<float>();
        /// <summary>左ボタンを押した位置（-1 = 押していない）</summary>
        public PointF m_ptLBtnDown = new PointF(-1, -1);
        /// <summary>ダブルクリックの 1 回目の位置</summary>
        private PointF ptFirstClick;
        /// <summary>最後にボタンを押した位置（ダブルクリックの確認用）</summary>
        private PointF ptDoubleClick;
        /// <summary>範囲選択の矩形</summary>
        private RectangleF rtLastSelect;
        /// <summary>プリンタの印刷可能範囲（用紙上）</summary>
        private RectangleF rtfRealPrintArea;
        /// <summary>作成・選択のモード</summary>
        public ItiEnumCreateOption m_itiCreateOption = ItiEnumCreateOption.select;
        /// <summary>クリックだけで終わった作成のモード（ダブルクリックで既定の大きさで作る）</summary>
        public ItiEnumCreateOption enumprecreate = ItiEnumCreateOption.select;
        /// <summary>ハンドルによるサイズ変更・回転の種類</summary>
        public ItiEnumResize m_itiResizeState = ItiEnumResize.none;
        /// <summary>
        /// Shape kind for new shapes. It is seeded in the constructor from the registry value and
        /// is also stamped onto a reused preview shape in CreateObject.
        /// </summary>
        private ItiKindShape m_creatingShape;

        /// <summary>ボタンを押したときに選択に加えた</summary>
        private bool bAddByLBtnDown;
        /// <summary>ハンドル・区切り線を押したのでダブルクリックを無視する</summary>
        private bool bDoubleClickBySelect;
        /// <summary>ダブルクリックの 2 回目を押した（続くボタンを離す処理を飛ばす）</summary>
        private bool bDoubleClickPeriod;
        /// <summary>印刷可能範囲を取得済み</summary>
        public bool bIsGot_print_area_info;
        /// <summary>ガイドを移動中</summary>
        private bool bIsGuideReLocation;
        /// <summary>ハンドルでサイズ変更中</summary>
        private bool bIsObjectResize;
        /// <summary>表・マトリックスの区切り線を移動中</summary>
        public bool bIsTextureResize;
        /// <summary>サイズ変更で実際に変わった（元に戻す履歴を保存済み）</summary>
        private bool bObjectChangingSize;
        /// <summary>押す前のチェックの選択状態</summary>
        private bool bPrevCheckObjectSelection;
        /// <summary>左ボタンを押している</summary>
        private bool m_bDragging;
        /// <summary>マウスでオブジェクトを作成中</summary>
        public bool m_bIsObjectCreating;
        /// <summary>選択中のオブジェクトの上で押した（ドラッグで移動する）</summary>
        private bool m_bMoveObjects;

        #endregion

        /// <summary>
        /// Only the document and the default shape kind are set here; all other state starts at the
        /// field initializers.
        /// </summary>
        public ItiObjectView(ItiDocument itiDoc)
        {
            _document = itiDoc;
            m_creatingShape = (ItiKindShape)ItiRegistry.AutoValue.ItiShapeNType;
        }

        #region プロパティ

        /// <summary>選択中のオブジェクトの数</summary>
        public int ObjectCount
        {
            get { return _selected_objects.Count; }
        }

        /// <summary>最初に選択したオブジェクト（無ければ null）</summary>
        public ItiDrawObject SelctedObject
        {
            // During a move the list holds the copies made by BeginMoveObjects, so until the
            // button is released this returns a copy rather than the document object.
            get { return _selected_objects.Count > 0 ? _selected_objects[0] : null; }
        }

        /// <summary>選択中のオブジェクトの一覧</summary>
        public List<ItiDrawObject> SelctedObjectAll
        {
            // The live list is returned, not a copy, so a caller that adds or removes items
            // changes the selection directly without SetSelection being updated.
            get { return _selected_objects; }
        }

        /// <summary>オブジェクトが選択されている</summary>
        public bool IsSelectedObject
        {
            get { return _selected_objects.Count > 0; }
        }

        /// <summary>作成する図形の種類</summary>
        public ItiKindShape CreatingShape
        {
            get { return m_creatingShape; }
            set { m_creatingShape = value; }
        }

        #endregion

        #region 座標

        /// <summary>
        /// 画面のピクセル位置をポイント単位に変換する
        /// </summary>
        public static PointF ConvertToUnitPoint(Point ptPhysical)
        {
            // Divides by the screen DPI and the zoom and scales to 72 points per inch: at 96 DPI
            // and zoom 1.5, pixel 144 gives 72 * 144 / 96 / 1.5 = 72 points. The zoom comes from
            // the main frame's document, not from _document.
            return new PointF(72f * ptPhysical.X / ItiApp.ScreenResolution.X / ItiApp.MainFrame.Document.m_fZoom,
                72f * ptPhysical.Y / ItiApp.ScreenResolution.Y / ItiApp.MainFrame.Document.m_fZoom);
        }

        /// <summary>
        /// マウス位置を文書の単位に変換する
        /// </summary>
        private static PointF ToDocumentPoint(Point ptMouse)
        {
            // Points are used when DisplaySystemPixelUnit is off; otherwise ConvertToLogicPixel
            // gives background-image pixels.
            if (!ItiDocument.DisplaySystemPixelUnit)
                return ConvertToUnitPoint(ptMouse);
            return ConvertToLogicPixel(ptMouse);
        }

        /// <summary>
        /// 文書の 1 単位あたりの画面のピクセル数
        /// </summary>
        private float PixelPerUnit()
        {
            // A zero or negative zoom is treated as 1, so FindGuideOnPoint, which divides by this
            // value, never divides by zero. In points mode, 96 DPI at zoom 1 gives 96 / 72 = 1.33
            // screen pixels per point.
            float fZoom = _document.m_fZoom > 0f ? _document.m_fZoom : 1f;
            return ItiDocument.DisplaySystemPixelUnit ? fZoom : ItiApp.ScreenResolution.X / 72f * fZoom;
        }

        /// <summary>
        /// 文書の単位の矩形を画面のピクセルに変換する
        /// </summary>
        private Rectangle ToPixelRect(RectangleF rt)
        {
            if (!ItiDocument.DisplaySystemPixelUnit)
                return ConvertToPhysicPixel(rt);
            // In pixel mode each value is only scaled by the zoom and rounded separately: at zoom
            // 1.5, (10.2, 4, 20, 8) becomes (15, 6, 30, 12).
            float fZoom = _document.m_fZoom;
            return Rectangle.Round(new RectangleF(rt.X * fZoom, rt.Y * fZoom, rt.Width * fZoom, rt.Height * fZoom));
        }

        /// <summary>
        /// ページ座標をワールド座標に戻す（Graphics.TransformPoints(World, Page) と同じ。Mono の GDI+ はこの変換を持たない）
        /// </summary>
        private static void PageToWorld(Graphics g, PointF[] pts)
        {
            // Inverting the world-to-page matrix maps page points back to world points. The array
            // is overwritten in place, and the matrix is disposed afterwards.
            using (Matrix m = g.Transform)
            {
                m.Invert();
                m.TransformPoints(pts);
            }
        }

        private static RectangleF MakeRect(PointF pt1, PointF pt2)
        {
            // Orders the corners so width and height are never negative, whatever the drag
            // direction: (30, 10) and (10, 40) give X 10, Y 10, width 20, height 30.
            return RectangleF.FromLTRB(Math.Min(pt1.X, pt2.X), Math.Min(pt1.Y, pt2.Y), Math.Max(pt1.X, pt2.X), Math.Max(pt1.Y, pt2.Y));
        }

        #endregion

        #region 選択

        /// <summary>
        /// 選択をすべて解除する（オブジェクト、グループ、ガイド、作成前のプレビュー）
        /// </summary>
        public void ClearSelectObjectList(object sender)
        {
            // Each object is unmarked and a text box leaves its input state. The parent group of a
            // member loses its selection too. Objects that are previews are not repainted.
            foreach (ItiDrawObject obj in _selected_objects)
            {
                obj.SetSelection = false;
                if (obj is ItiRect)
                    ((ItiRect)obj).m_bInputTextStatus = false;
                if (obj.m_bIsGroupMember && obj.m_itiGroupParent != null)
                    obj.m_itiGroupParent.SetSelection = false;
                if (!obj.SetPreview)
                    obj.Invalidate();
            }
            // Guides are cleared together with objects, so after this call nothing is selected,
            // and the preview panel flag is reset.
            _selected_objects.Clear();
            m_listSelectedHGuide.Clear();
            m_listSelectedVGuide.Clear();
            ItiApp.IsPreviewObjectPanel = false;
        }

        /// <summary>
        /// オブジェクトを選択に加える（bSelect が false なら外す）
        /// </summary>
        public void select_object(ItiDrawObject obj, bool bSelect)
        {
            // A null object is ignored. Adding an object that is already listed does not duplicate
            // it, removing one also clears its flag, and the object is repainted either way.
            if (obj == null) return;
            if (bSelect)
            {
                if (!_selected_objects.Contains(obj))
                    _selected_objects.Add(obj);
                obj.SetSelection = true;
            }
            else
            {
                _selected_objects.Remove(obj);
                obj.SetSelection = false;
            }
            obj.Invalidate();
        }

        /// <summary>
        /// すべて（または種類を指定して）選択する。グループはメンバーを選ぶ
        /// </summary>
        public void SelectAll(ItiEnumCreateOption kind)
        {
            // The old selection is cleared first, so the result holds only what matches kind.
            ClearSelectObjectList(null);
            List<ItiDrawObject> listSource = _document.m_listObjects;
            ItiLabelTable labelTable = ItiApp.MainFrame.ForcedEdit_LabelTable;
            // While a label table is being edited, only its new cell rectangles are candidates
            // instead of the whole document.
            if (labelTable != null && labelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                listSource = new List<ItiDrawObject>(labelTable.NewCellRects.ToArray());
            foreach (ItiDrawObject obj in listSource)
            {
                // For a group, its members are tested one level deep and selected one by one; this
                // loop never adds the group object itself.
                if (obj is ItiGroup)
                {
                    foreach (ItiDrawObject member in ((ItiGroup)obj).m_listGroupObject)
                    {
                        if (IsKindOf(member, kind))
                            select_object(member, true);
                    }
                }
                else if (IsKindOf(obj, kind))
                {
                    select_object(obj, true);
                }
            }
            // The property panel shows the new selection, or is cleared when nothing matched.
            if (ObjectCount > 0)
                ItiApp.MainFrame.ShowProperty();
            else
                ItiApp.MainFrame.ClearProperty();
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.UpdateToolStrip();
        }

        private static bool IsKindOf(ItiDrawObject obj, ItiEnumCreateOption kind)
        {
            // select, and every option not listed, falls to the default case and matches any
            // object.
            switch (kind)
            {
                case ItiEnumCreateOption.createText:
                    return obj is ItiRect;
                case ItiEnumCreateOption.createShap:
                    return obj is ItiShape;
                case ItiEnumCreateOption.createImage:
                    return obj is ItiImage;
                case ItiEnumCreateOption.createChecker:
                    return obj is ItiCheck;
                default:
                    return true;
            }
        }

        /// <summary>
        /// 移動・サイズ変更の対象（グループのメンバーはグループ）
        /// </summary>
        private List<ItiDrawObject> GetResizeTargets()
        {
            // Each selected object is replaced by its outermost group and duplicates are dropped:
            // three selected members of one group yield that group once.
            List<ItiDrawObject> listTarget = new List<ItiDrawObject>();
            foreach (ItiDrawObject obj in _selected_objects)
            {
                ItiDrawObject target = obj;
                while (target.m_bIsGroupMember && target.m_itiGroupParent != null)
                    target = target.m_itiGroupParent;
                if (!listTarget.Contains(target))
                    listTarget.Add(target);
            }
            return listTarget;
        }

        #endregion

        #region グループ

        /// <summary>
        /// オブジェクトの外側の範囲（回転を含む）
        /// </summary>
        private static RectangleF GetBounds(ItiDrawObject obj)
        {
            // MakeRect normalizes a region with a negative width or height, such as a line drawn
            // right to left.
            RectangleF rt = MakeRect(obj.Region.Location, new PointF(obj.Region.Right, obj.Region.Bottom));
            // Whole turns, including 0 and -360, need no rotation and return the normalized
            // rectangle.
            if (obj.Curl % 360f == 0f)
                return rt;
            // Otherwise the four corners are rotated by Curl degrees about the center, and the
            // axis-aligned box around them is returned. A 10 x 20 rectangle at (0, 0) turned 90
            // degrees gives X -5, Y 5, width 20, height 10.
            PointF[] pts = { rt.Location, new PointF(rt.Right, rt.Top), new PointF(rt.Right, rt.Bottom), new PointF(rt.Left, rt.Bottom) };
            using (Matrix m = new Matrix())
            {
                m.RotateAt(obj.Curl, new PointF(rt.Left + rt.Width / 2f, rt.Top + rt.Height / 2f));
                m.TransformPoints(pts);
            }
            float l = pts[0].X, t = pts[0].Y, r = pts[0].X, b = pts[0].Y;
            foreach (PointF pt in pts)
            {
                l = Math.Min(l, pt.X); t = Math.Min(t, pt.Y);
                r = Math.Max(r, pt.X); b = Math.Max(b, pt.Y);
            }
            return RectangleF.FromLTRB(l, t, r, b);
        }

        /// <summary>
        /// オブジェクトをすべて囲む範囲（グループの範囲）
        /// </summary>
        public RectangleF CalcGroupRegion(List<ItiDrawObject> listObjects)
        {
            // An empty list returns RectangleF.Empty. Otherwise the first object's bounds start
            // the union, so Empty's origin at (0, 0) is never pulled in.
            RectangleF rt = RectangleF.Empty;
            bool bFirst = true;
            foreach (ItiDrawObject obj in listObjects)
            {
                RectangleF rtObj = GetBounds(obj);
                rt = bFirst ? rtObj : RectangleF.Union(rt, rtObj);
                bFirst = false;
            }
            return rt;
        }

        /// <summary>
        /// 選択中のオブジェクトをグループにする（選択中のグループはまとめて一つにする）
        /// </summary>
        public void GroupObjects()
        {
            List<ItiDrawObject> listUnit = new List<ItiDrawObject>();
            foreach (ItiDrawObject obj in _selected_objects)
            {
                // A member stands for its direct parent group. Recognition regions are left out,
                // and units not directly in the document list are skipped.
                ItiDrawObject unit = (obj.m_bIsGroupMember && obj.m_itiGroupParent != null) ? obj.m_itiGroupParent : obj;
                if (unit is ItiRecogRegion || listUnit.Contains(unit) || !_document.m_listObjects.Contains(unit))
                    continue;
                listUnit.Add(unit);
            }
            // Fewer than two distinct units leave everything unchanged.
            if (listUnit.Count < 2) return;

            // 文書の順（重なり順）を保ち、一番上のものの位置にグループを置く
            ItiGroup group = new ItiGroup(_document);
            int nInsert = 0;
            for (int i = _document.m_listObjects.Count - 1; i >= 0; i--)
            {
                if (listUnit.Contains(_document.m_listObjects[i]))
                {
                    // nInsert is the index the topmost unit will have once all units are removed.
                    // With A B C D E and units B and D, D is at index 3; minus one other unit
                    // gives 2, so the group lands between C and E, where D was.
                    nInsert = i - (listUnit.Count - 1);
                    break;
                }
            }
            // Walking the document list rather than listUnit keeps the members in stacking order.
            // A selected group is flattened, so its members join the new group directly.
            foreach (ItiDrawObject obj in _document.m_listObjects)
            {
                if (!listUnit.Contains(obj)) continue;
                if (obj is ItiGroup)
                    group.m_listGroupObject.AddRange(((ItiGroup)obj).m_listGroupObject);
                else
                    group.m_listGroupObject.Add(obj);
            }
            foreach (ItiDrawObject obj in listUnit)
                _document.m_listObjects.Remove(obj);
            // Members taken over from flattened groups are re-parented here as well; the old group
            // objects have already left the document list.
            foreach (ItiDrawObject member in group.m_listGroupObject)
            {
                member.m_itiGroupParent = group;
                member.m_bIsGroupMember = true;
            }
            group.m_bChildResize = true;
            // The group's region is the union of the members' rotated bounds from GetBounds.
            group.Region = CalcGroupRegion(group.m_listGroupObject);
            group.m_bChildResize = false;
            group.m_bDrawOutLine = true;
            // The insert index is clamped to the list's range.
            _document.m_listObjects.Insert(Math.Max(0, Math.Min(nInsert, _document.m_listObjects.Count)), group);

            // The members, not the group, end up selected.
            ClearSelectObjectList(null);
            foreach (ItiDrawObject member in group.m_listGroupObject)
                select_object(member, true);
            ItiApp.MainFrame.Workspace.Invalidate();
        }

        /// <summary>
        /// 選択中のオブジェクトのグループを解除する
        /// </summary>
        public void UnGroupObjects()
        {
            // A selected group, or the direct parent of a selected member, is collected once, and
            // only if it sits directly in the document list.
            List<ItiGroup> listGroup = new List<ItiGroup>();
            foreach (ItiDrawObject obj in _selected_objects)
            {
                ItiGroup group = obj as ItiGroup;
                if (group == null && obj.m_bIsGroupMember)
                    group = obj.m_itiGroupParent;
                if (group != null && !listGroup.Contains(group) && _document.m_listObjects.Contains(group))
                    listGroup.Add(group);
            }
            // The undo snapshot is taken only when at least one group will be dissolved.
            if (listGroup.Count == 0) return;
            ItiUndoRedoAction.Add(_document.m_listObjects);

            List<ItiDrawObject> listMember = new List<ItiDrawObject>();
            foreach (ItiGroup group in listGroup)
            {
                // Members take the group's slot in their existing order, so stacking is unchanged:
                // a group at index 2 with members X and Y leaves X at 2 and Y at 3.
                int nIndex = _document.m_listObjects.IndexOf(group);
                _document.m_listObjects.RemoveAt(nIndex);
                _document.m_listObjects.InsertRange(nIndex, group.m_listGroupObject);
                foreach (ItiDrawObject member in group.m_listGroupObject)
                {
                    member.m_itiGroupParent = null;
                    member.m_bIsGroupMember = false;
                    listMember.Add(member);
                }
                // The emptied group is unselected and holds no members afterwards.
                group.SetSelection = false;
                group.m_listGroupObject.Clear();
            }
            // Groups are dropped from the selection. Members that still carry the selection flag
            // are put back through select_object, which skips any already listed.
            _selected_objects.RemoveAll(delegate (ItiDrawObject obj) { return obj is ItiGroup; });
            foreach (ItiDrawObject member in listMember)
            {
                if (member.SetSelection)
                    select_object(member, true);
            }
            ItiApp.MainFrame.Workspace.Invalidate();
        }

        #endregion

        #region マトリックス

        /// <summary>
        /// 作成したマトリックスを確定する。はい：枠ごとにテキストを作る、いいえ：マトリックスを削除する、
        /// キャンセル：そのまま（false を返す）
        /// </summary>
        public bool RectSetDlgFunction(object sender, ItiRectSet itiRectSet)
        {
            // With no matrix there is nothing to confirm, so true lets the caller go on.
            if (itiRectSet == null) return true;
            DialogResult result = MessageBox.Show(ItiApp.MainFrame,
                "マトリックスの枠をテキストボックスにしますか？\n\n「いいえ」を選ぶとマトリックスを削除します。",
                Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Cancel keeps the matrix and returns false before any undo history is written.
            if (result == DialogResult.Cancel)
                return false;
            List<RectangleF> listCell = itiRectSet.GetCellRegions();
            // The matrix itself will be removed, hence the minus one. With 1990 objects and 12
            // cells this gives 1989 + 12 = 2001, which is over 2000, so nothing changes.
            if (result == DialogResult.Yes && ItiDocument.GetObjectsCount(_document.m_listObjects) - 1 + listCell.Count > 2000)
            {
                MessageBox.Show(Resources.ErrorOverloadObject, Application.ProductName);
                return false;
            }

            // Undo is recorded before the matrix is removed, so one undo returns the list to the
            // state that still holds the matrix.
            ItiUndoRedoAction.Add(_document.m_listObjects);
            ClearSelectObjectList(sender);
            itiRectSet.m_bIsMovingCrossLine = false;
            bIsTextureResize = false;
            // Both Yes and No remove the matrix. Only Yes adds a text box per cell rectangle; each
            // one is also registered in the formula sheet and selected.
            _document.m_listObjects.Remove(itiRectSet);
            if (result == DialogResult.Yes)
            {
                foreach (RectangleF rtCell in listCell)
                {
                    ItiRect itiRect = new ItiRect(_document);
                    itiRect.Region = rtCell;
                    itiRect.CalcHW(3);
                    _document.m_listObjects.Add(itiRect);
                    SetFormulaCell(itiRect);
                    select_object(itiRect, true);
                }
                // The first cell's size becomes the remembered default object size; with no cells,
                // the stored value stays.
                ItiRegistry.AutoValue.LastObjectSize = listCell.Count > 0 ? listCell[0].Size : ItiRegistry.AutoValue.LastObjectSize;
            }
            // The matrix is disposed only after it has left the document list, and the tool
            // returns to select mode.
            itiRectSet.Dispose();
            m_itiCreateOption = ItiEnumCreateOption.select;
            _document.IsModified = true;
            if (ObjectCount > 0)
                ItiApp.MainFrame.ShowProperty();
            else
                ItiApp.MainFrame.ClearProperty();
            ItiApp.MainFrame.UpdateToolStrip();
            ItiApp.MainFrame.Workspace.Invalidate();
            return true;
        }

        /// <summary>
        /// テキストの数式・値を計算用のシートに書く（行 = 番号 - 1、列 500）
        /// </summary>
        private static void SetFormulaCell(ItiRect itiRect)
        {
            // Command-line runs use the application's sheet instead of the main window's. With no
            // sheet, or an index below 1, nothing is written.
            SheetView activeSpread = ItiApp.IsProcessCommandLine ? ItiApp.fpSheetForFormula : ItiApp.MainFrame.fpSheetForFormula;
            if (activeSpread == null || itiRect.Index < 1) return;
            try
            {
                if (itiRect.TextMode == ItiRectTextMode.Formula)
                {
                    // Index 1 maps to row 0. In formula mode, the formula is written after every n
                    // is replaced by SG and every t is removed.
                    activeSpread.SetFormula(itiRect.Index - 1, ItiDocument.MaxColumns, itiRect.Formula.Replace("n", "SG").Replace("t", ""));
                }
                else
                {
                    // Otherwise the formula is emptied and a value is written. Dates, and texts
                    // without a numeric string, use the text, with an empty text written as "0";
                    // all other texts use m_strNumerical.
                    activeSpread.SetFormula(itiRect.Index - 1, ItiDocument.MaxColumns, "");
                    if (itiRect.TextMode == ItiRectTextMode.Date || itiRect.m_strNumerical == "")
                        activeSpread.SetValue(itiRect.Index - 1, ItiDocument.MaxColumns, itiRect.Text == "" ? "0" : itiRect.Text);
                    else
                        activeSpread.SetValue(itiRect.Index - 1, ItiDocument.MaxColumns, itiRect.m_strNumerical);
                }
            }
            catch (Exception ex)
            {
                // Sheet errors are only logged, so a failing cell does not stop matrix conversion
                // or undo.
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
        }

        #endregion

        #region マウス

        /// <summary>
        /// 作成するオブジェクト（作成前のプレビューがあればそれを使う）
        /// </summary>
        private ItiDrawObject CreateObject(ItiEnumCreateOption option, ItiDrawObject objPreview)
        {
            // Text and check tools reuse the preview object when it has the same type; the other
            // tools always build a new object.
            switch (option)
            {
                case ItiEnumCreateOption.createText:
                    return objPreview is ItiRect ? objPreview : new ItiRect(_document);
                case ItiEnumCreateOption.createChecker:
                    return objPreview is ItiCheck ? objPreview : new ItiCheck(_document);
                case ItiEnumCreateOption.createShap:
                    // A new shape takes every drawing setting from the registry defaults, while a
                    // reused preview keeps its own; both get the current shape kind.
                    ItiShape shape = objPreview as ItiShape;
                    if (shape == null)
                    {
                        shape = new ItiShape(_document);
                        shape.m_nNumberOfBorn = ItiRegistry.AutoValue.ItiShapeNumOfBorn;
                        shape.m_nRoundedSize = ItiRegistry.AutoValue.ItiShapeRoundedSize;
                        shape.m_bEdged = ItiRegistry.AutoValue.ItiShapeIsEdged;
                        shape.m_colorPen = ItiRegistry.AutoValue.ItiShapePenColor;
                        shape.m_fPenWidth = ItiRegistry.AutoValue.ItiShapeFPenWidth;
                        shape.m_bDashLine = ItiRegistry.AutoValue.ItiShapeIsDashLine;
                        shape.m_fDash1 = ItiRegistry.AutoValue.ItiShapeFDash1;
                        shape.m_fDash2 = ItiRegistry.AutoValue.ItiShapeFDash2;
                        shape.m_bFilled = ItiRegistry.AutoValue.ItiShapeIsFilled;
                        shape.m_colorBrush = ItiRegistry.AutoValue.ItiShapeBrushColor;
                        shape.m_nFillPattern = ItiRegistry.AutoValue.ItiShapeNFillPattern;
                        shape.m_nLineStyleBegin = ItiRegistry.AutoValue.ItiShapeLineStyleBegin;
                        shape.m_nLineStyleEnd = ItiRegistry.AutoValue.ItiShapeLineStyleEnd;
                        shape.m_fSizeBeginPt = ItiRegistry.AutoValue.ItiShapeSizeBeginPt;
                        shape.m_fSizeEndPt = ItiRegistry.AutoValue.ItiShapeSizeEndPt;
                    }
                    shape.m_shape = CreatingShape;
                    return shape;
                case ItiEnumCreateOption.createRectSet:
                    return new ItiRectSet(_document);
                case ItiEnumCreateOption.createTableLinker:
                    return new ItiTableLink(_document);
                case ItiEnumCreateOption.createLabelTable:
                    return new ItiLabelTable(_document);
                case ItiEnumCreateOption.createRecogRegion:
                    return new ItiRecogRegion(_document);
                // Unknown options return null, and On_LButtonDown then creates nothing.
                default:
                    return null;
            }
        }

        /// <summary>
        /// 選択中の表・マトリックス（区切り線を動かせるもの）
        /// </summary>
        private ItiDrawObject GetTextureObject()
        {
            // Divider dragging is offered only with exactly one selected object and no move under
            // way, since a move replaces the selection with copies.
            if (ObjectCount != 1 || m_listCopiedObj.Count > 0) return null;
            ItiDrawObject obj = _selected_objects[0];
            // An object still being drawn, or one with a locked region, offers no dividers.
            if (obj.m_bIsCreating || obj.SetLockRegion) return null;
            return (obj is ItiRectSet || obj is ItiTableLink) ? obj : null;
        }

        private static bool IsMouseOnCrossLine(ItiDrawObject obj, PointF pt, ref Cursor cursor)
        {
            if (obj is ItiRectSet)
                return ((ItiRectSet)obj).IsMouseOnCrossLine(pt, ref cursor);
            if (obj is ItiTableLink)
                return ((ItiTableLink)obj).IsMouseOnCrossLine(pt, ref cursor);
            return false;
        }

        /// <summary>
        /// 選択中のオブジェクト（とそのグループ）のハンドルの上か
        /// </summary>
        private ItiEnumResize GetHandleOnPoint(PointF pt, out Cursor cursor)
        {
            // Each selected object is tried first, then its parent groups outward, and the first
            // handle hit wins. The cursor is reset at the end because IsMouseOnHandle must assign
            // it even on a miss.
            cursor = Cursors.Default;
            foreach (ItiDrawObject obj in _selected_objects)
            {
                ItiDrawObject target = obj;
                while (target != null)
                {
                    ItiEnumResize state = target.IsMouseOnHandle(pt, out cursor);
                    if (state != ItiEnumResize.none)
                        return state;
                    target = target.m_bIsGroupMember ? target.m_itiGroupParent : null;
                }
            }
            cursor = Cursors.Default;
            return ItiEnumResize.none;
        }

        /// <summary>
        /// 点の近くのガイド（縦は X、横は Y）。見つかれば true
        /// </summary>
        private bool FindGuideOnPoint(PointF pt, out bool bVertical, out float fGuide)
        {
            // Nothing is found while guides are hidden or locked.
            bVertical = false;
            fGuide = 0f;
            if (!_document.m_bIsGuideOn || _document.m_bLockGuid) return false;
            // The tolerance is 3 screen pixels converted to document units: at 96 DPI and zoom 1
            // in points mode, that is 3 / 1.33 = 2.25 points.
            float fTol = 3f / PixelPerUnit();
            // Vertical guides are checked first, so when a vertical and a horizontal guide are
            // both near, the vertical one is chosen; within a list, the first match wins.
            foreach (float v in _document.m_listVGuide)
            {
                if (Math.Abs(v - pt.X) <= fTol)
                {
                    bVertical = true;
                    fGuide = v;
                    return true;
                }
            }
            foreach (float h in _document.m_listHGuide)
            {
                if (Math.Abs(h - pt.Y) <= fTol)
                {
                    fGuide = h;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 左ボタンを押した：選択、作成の開始、ハンドル・区切り線・ガイドのドラッグの開始
        /// </summary>
        public void On_LButtonDown(object sender, MouseEventArgs e)
        {
            // Without a positive zoom, mouse points cannot be mapped, so the press is ignored.
            if (_document == null || _document.m_fZoom <= 0f) return;
            PointF pt = ToDocumentPoint(e.Location);
            m_ptLBtnDown = pt;
            ptDoubleClick = pt;
            // The second press of a double-click keeps the state left by the first.
            // bDoubleClickPeriod makes On_MouseMoving ignore dragging until the next single press.
            if (e.Clicks >= 2)
            {
                // ダブルクリックは On_MouseDblClick が処理する
                bDoubleClickPeriod = true;
                return;
            }
            // Every drag flag is reset, so only the branch chosen below starts a drag.
            ptFirstClick = pt;
            bDoubleClickPeriod = false;
            bDoubleClickBySelect = false;
            bAddByLBtnDown = false;
            bIsGuideReLocation = false;
            bIsObjectResize = false;
            bObjectChangingSize = false;
            m_bMoveObjects = false;
            m_bIsObjectCreating = false;
            m_itiResizeState = ItiEnumResize.none;
            rtLastSelect = RectangleF.Empty;
            m_bDragging = true;

            // While a formula is picking an object, the press only records its position and starts
            // no selection or creation.
            if (IsSelectObjectModeForFormulaEdit) return;

            // テキストの編集中なら書き戻して閉じる
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDED;

            switch (m_itiCreateOption)
            {
                case ItiEnumCreateOption.select:
                    LButtonDownSelect(sender, pt);
                    break;
                case ItiEnumCreateOption.createText:
                case ItiEnumCreateOption.createShap:
                case ItiEnumCreateOption.createChecker:
                case ItiEnumCreateOption.createRectSet:
                case ItiEnumCreateOption.createTableLinker:
                case ItiEnumCreateOption.createLabelTable:
                case ItiEnumCreateOption.createRecogRegion:
                    // Creation is refused once one more object would pass 2000. Resetting
                    // m_ptLBtnDown to (-1, -1) makes On_MouseMoving treat the drag as absent.
                    if (ItiDocument.GetObjectsCount(_document.m_listObjects) + 1 > 2000)
                    {
                        MessageBox.Show(Resources.ErrorOverloadObject, Application.ProductName);
                        m_ptLBtnDown = new PointF(-1, -1);
                        return;
                    }
                    // The snapped point, not the raw mouse point, anchors the new object and its
                    // later sizing in On_MouseMoving.
                    PointF ptSnap = _document.ThroughSnap(pt, "BOTH");
                    m_ptLBtnDown = ptSnap;
                    ItiDrawObject objPreview = null;
                    // A single selected preview that is not yet in the document is handed to
                    // CreateObject, which can turn it into the real object.
                    if (ObjectCount == 1 && _selected_objects[0].SetPreview && !_document.m_listObjects.Contains(_selected_objects[0]))
                        objPreview = _selected_objects[0];
                    ClearSelectObjectList(sender);
                    ItiDrawObject obj = CreateObject(m_itiCreateOption, objPreview);
                    if (obj == null) return;
                    obj.SetPreview = false;
                    obj.m_bIsCreating = true;
                    // The object starts as 1 x 1 at the press point, marked as creating, and is
                    // added to both the document and the selection, so mouse moves stretch it.
                    obj.Region = new RectangleF(ptSnap, new SizeF(1f, 1f));
                    obj.SetSelection = true;
                    _selected_objects.Add(obj);
                    _document.m_listObjects.Add(obj);
                    m_bIsObjectCreating = true;
                    ItiApp.MainFrame.Workspace.Invalidate();
                    break;
            }
        }

        /// <summary>
        /// 選択モードで左ボタンを押した
        /// </summary>
        private void LButtonDownSelect(object sender, PointF pt)
        {
            // マトリックスの外を押したら先に確定する
            ItiRectSet itiRectSet = SelctedObject as ItiRectSet;
            Cursor cursor = Cursors.Default;
            // A single selected matrix that is not being drawn is confirmed by RectSetDlgFunction
            // when the press is outside its region and off its handles; that press then starts
            // nothing else.
            if (ObjectCount == 1 && itiRectSet != null && !itiRectSet.m_bIsCreating && !itiRectSet.Region.Contains(pt)
                && GetHandleOnPoint(pt, out cursor) == ItiEnumResize.none)
            {
                RectSetDlgFunction(sender, itiRectSet);
                m_ptLBtnDown = new PointF(-1, -1);
                return;
            }

            // 表・マトリックスの区切り線
            ItiDrawObject objTexture = GetTextureObject();
            // Dividers are checked before handles and objects, so a press on a divider always
            // moves it. Undo is saved at the press, and bDoubleClickBySelect makes a following
            // double-click be ignored.
            if (objTexture != null && IsMouseOnCrossLine(objTexture, pt, ref cursor))
            {
                ItiUndoRedoAction.Add(_document.m_listObjects);
                bIsTextureResize = true;
                bDoubleClickBySelect = true;
                return;
            }

            // サイズ変更・回転のハンドル
            ItiEnumResize state = GetHandleOnPoint(pt, out cursor);
            if (state != ItiEnumResize.none)
            {
                m_itiResizeState = state;
                bIsObjectResize = true;
                bDoubleClickBySelect = true;
                return;
            }

            ItiDrawObject objHit = GetObjectOnPoint(pt, sender, true, false, true);
            if (objHit != null)
            {
                bPrevCheckObjectSelection = objHit.SetSelection;
                // Ctrl or Shift adds to the selection; without them, a new hit replaces it. A
                // press on an already selected object keeps the whole selection, so the drag moves
                // all of it.
                bool bAddKey = (Control.ModifierKeys & (Keys.Control | Keys.Shift)) != Keys.None;
                if (!objHit.SetSelection || _selected_objects.IndexOf(objHit) < 0)
                {
                    if (!bAddKey)
                        ClearSelectObjectList(sender);
                    select_object(objHit, true);
                    bAddByLBtnDown = true;
                    ItiApp.MainFrame.ShowProperty();
                }
                // Any guide selection is dropped, so the move affects objects only.
                m_listSelectedHGuide.Clear();
                m_listSelectedVGuide.Clear();
                m_bMoveObjects = true;
                ItiApp.MainFrame.Workspace.Invalidate();
                return;
            }

            // ガイド
            bool bVertical;
            float fGuide;
            // A guide near the press is selected alone, which clears the object selection, and
            // On_MouseMoving then drags it.
            if (FindGuideOnPoint(pt, out bVertical, out fGuide))
            {
                ClearSelectObjectList(sender);
                ItiApp.MainFrame.ClearProperty();
                if (bVertical)
                    m_listSelectedVGuide.Add(fGuide);
                else
                    m_listSelectedHGuide.Add(fGuide);
                bIsGuideReLocation = true;
                ItiApp.MainFrame.Workspace.Invalidate();
                ItiApp.MainFrame.UpdateToolStrip();
                return;
            }

            // 何もない所：選択を解除して範囲選択を始める
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
            {
                // With Ctrl held this block is skipped and the selection stays. Otherwise it is
                // cleared, and the panel and tool strip are refreshed only if something had been
                // selected; with nothing selected, mouse moves then draw a rubber band.
                bool bHadSelection = ObjectCount > 0 || m_listSelectedHGuide.Count > 0 || m_listSelectedVGuide.Count > 0;
                ClearSelectObjectList(sender);
                if (bHadSelection)
                {
                    ItiApp.MainFrame.ClearProperty();
                    ItiApp.MainFrame.UpdateToolStrip();
                }
                ItiApp.MainFrame.Workspace.Invalidate();
            }
        }

        /// <summary>
        /// マウスを動かした：作成中の大きさ、移動、サイズ変更、区切り線・ガイドの移動、範囲選択、カーソル
        /// </summary>
        public void On_MouseMoving(object sender, MouseEventArgs e)
        {
            // Zoom must be positive for the coordinate conversion, as in On_LButtonDown.
            if (_document == null || _document.m_fZoom <= 0f) return;
            PointF pt = ToDocumentPoint(e.Location);
            Control control = sender as Control;

            // Without a left-button drag from a valid press, or during a double-click, a move only
            // updates the cursor.
            if (e.Button != MouseButtons.Left || !m_bDragging || m_ptLBtnDown.X < 0 || m_ptLBtnDown.Y < 0 || bDoubleClickPeriod)
            {
                if (control != null)
                    control.Cursor = GetCursor(pt);
                return;
            }
            if (IsSelectObjectModeForFormulaEdit) return;

            // 作成中
            if (m_bIsObjectCreating && ObjectCount > 0 && _selected_objects[0].m_bIsCreating)
            {
                // The branch order matters: creation first, then dividers, guides, handles, moves
                // and finally the rubber band, each ending the call.
                ItiDrawObject obj = _selected_objects[0];
                // The old clip region is taken before the change and joined with the new one, so
                // both the old and the new outline are repainted.
                Region rgCreate = obj.ClipRegion();
                PointF ptSnap = _document.ThroughSnap(pt, "BOTH");
                // A line keeps a signed size from the press point, so its direction survives,
                // while other objects get a normalized rectangle. For a press at (100, 50) and a
                // move to (80, 70), the line gets X 100, Y 50, width -20, height 20, and a box
                // gets X 80, Y 50, width 20, height 20.
                if (obj is ItiShape && ((ItiShape)obj).m_shape == ItiKindShape.line)
                    obj.Region = new RectangleF(m_ptLBtnDown, new SizeF(ptSnap.X - m_ptLBtnDown.X, ptSnap.Y - m_ptLBtnDown.Y));
                else
                    obj.Region = MakeRect(m_ptLBtnDown, ptSnap);
                rgCreate.Union(obj.ClipRegion());
                ItiApp.MainFrame.Workspace.Invalidate(rgCreate);
                return;
            }
            // The remaining drags exist only in select mode.
            if (m_itiCreateOption != ItiEnumCreateOption.select) return;

            // 区切り線の移動
            if (bIsTextureResize && ObjectCount > 0)
            {
                // Divider moves go to the matrix or table itself; a table is first marked as
                // moving a divider.
                if (_selected_objects[0] is ItiRectSet)
                    ((ItiRectSet)_selected_objects[0]).ResizeTexture(sender, pt, false);
                else if (_selected_objects[0] is ItiTableLink)
                {
                    ItiTableLink objTable = (ItiTableLink)_selected_objects[0];
                    objTable.m_bIsMovingCrossLine = true;
                    objTable.ResizeTexture(sender, pt, false);
                }
                return;
            }

            // ガイドの移動
            if (bIsGuideReLocation)
            {
                if (m_listSelectedVGuide.Count > 0)
                {
                    // The guide is found by its value, so the selected value is updated too, to
                    // find it again on the next move. With two guides at the same value, the first
                    // is moved.
                    int nIndex = _document.m_listVGuide.IndexOf(m_listSelectedVGuide[0]);
                    if (nIndex >= 0) _document.m_listVGuide[nIndex] = pt.X;
                    m_listSelectedVGuide[0] = pt.X;
                }
                else if (m_listSelectedHGuide.Count > 0)
                {
                    int nIndex = _document.m_listHGuide.IndexOf(m_listSelectedHGuide[0]);
                    if (nIndex >= 0) _document.m_listHGuide[nIndex] = pt.Y;
                    m_listSelectedHGuide[0] = pt.Y;
                }
                _document.IsModified = true;
                ItiApp.MainFrame.Workspace.Invalidate();
                return;
            }

            // ハンドルでサイズ変更・回転
            if (bIsObjectResize)
            {
                // History is saved on the first real move, so pressing a handle without moving
                // adds no undo step.
                if (!bObjectChangingSize)
                {
                    ItiUndoRedoAction.Add(_document.m_listObjects);
                    bObjectChangingSize = true;
                }
                ResizeObject(sender, pt);
                return;
            }

            // 選択中のオブジェクトの移動（複製を動かす）
            if (m_bMoveObjects && ObjectCount > 0)
            {
                // Copies are made on the first move away from the press point, so a plain click
                // makes none.
                if (pt == m_ptLBtnDown && m_listCopiedObj.Count == 0) return;
                // If every selected object is locked, nothing is copied and nothing moves.
                if (m_listCopiedObj.Count == 0 && !BeginMoveObjects()) return;
                // Ctrl is read on each move, so pressing or releasing it mid-drag switches the
                // originals between shown and hidden; locked originals always stay shown.
                bool bCopy = (Control.ModifierKeys & Keys.Control) == Keys.Control;
                Region rgMove = GetClipRegion(m_listCopiedObj);
                rgMove.Union(GetClipRegion(_selected_objects));
                foreach (ItiDrawObject obj in m_listCopiedObj)
                    obj.SetPreview = !bCopy && !obj.SetLockRegion;
                // Resize receives the press point and the current point rather than the step since
                // the last move. The area before and after is repainted.
                foreach (ItiDrawObject obj in _selected_objects)
                    obj.Resize(ItiEnumResize.none, m_ptLBtnDown, pt, 2);
                rgMove.Union(GetClipRegion(_selected_objects));
                ItiApp.MainFrame.Workspace.Invalidate(rgMove);
                return;
            }

            // 範囲選択
            if (ObjectCount < 1 && m_listSelectedHGuide.Count < 1 && m_listSelectedVGuide.Count < 1 && control != null)
            {
                // The rubber band appears only when nothing is selected. It is painted straight
                // onto the control, so the old pixel rectangle is inflated by 2 for the pen,
                // invalidated and repainted at once with Update before the new one is drawn.
                Rectangle rcOld = ToPixelRect(rtLastSelect);
                rtLastSelect = MakeRect(m_ptLBtnDown, pt);
                rcOld.Inflate(2, 2);
                control.Invalidate(rcOld);
                control.Update();
                using (Graphics g = control.CreateGraphics())
                using (Pen pen = new Pen(Color.Black))
                {
                    pen.DashStyle = DashStyle.Dash;
                    g.DrawRectangle(pen, ToPixelRect(rtLastSelect));
                }
            }
        }

        /// <summary>
        /// 移動を始める：選択中のものを m_listCopiedObj に移し、その複製（グループのメンバーはグループの複製）を選択にする。
        /// 固定されたものは複製しない
        /// </summary>
        private bool BeginMoveObjects()
        {
            List<ItiDrawObject> listCopy = new List<ItiDrawObject>();
            List<ItiDrawObject> listGroup = new List<ItiDrawObject>();
            foreach (ItiDrawObject obj in _selected_objects)
            {
                // Locked objects get no copy, but they still move to m_listCopiedObj below with
                // the rest of the selection.
                if (obj.SetLockRegion) continue;
                ItiDrawObject source = obj;
                // Members clone their direct parent group only once, however many members are
                // selected, so the group moves as a unit.
                if (obj.m_bIsGroupMember && obj.m_itiGroupParent != null)
                {
                    if (listGroup.Contains(obj.m_itiGroupParent)) continue;
                    listGroup.Add(obj.m_itiGroupParent);
                    source = obj.m_itiGroupParent;
                }
                // Copies are shown selected and flagged as copies; they are not added to the
                // document list here.
                ItiDrawObject copy = (ItiDrawObject)source.Clone();
                copy.m_bIsCreating = false;
                copy.SetPreview = false;
                copy.SetSelection = true;
                copy.SetCopying = true;
                listCopy.Add(copy);
            }
            // With nothing copied, the selection is left untouched and false stops the move.
            if (listCopy.Count == 0) return false;
            // Undo is saved before the originals are parked, so undoing returns to the state
            // before the move.
            ItiUndoRedoAction.Add(_document.m_listObjects);
            m_listCopiedObj.AddRange(_selected_objects);
            _selected_objects.Clear();
            _selected_objects.AddRange(listCopy);
            return true;
        }

        /// <summary>
        /// マウス位置に合うカーソル
        /// </summary>
        private Cursor GetCursor(PointF pt)
        {
            // Create tools always show a cross. select falls through to the checks below, and
            // other options keep the workspace's cursor.
            switch (m_itiCreateOption)
            {
                case ItiEnumCreateOption.select:
                    break;
                case ItiEnumCreateOption.createText:
                case ItiEnumCreateOption.createShap:
                case ItiEnumCreateOption.createChecker:
                case ItiEnumCreateOption.createRectSet:
                case ItiEnumCreateOption.createTableLinker:
                case ItiEnumCreateOption.createLabelTable:
                case ItiEnumCreateOption.createRecogRegion:
                    return Cursors.Cross;
                default:
                    return ItiApp.MainFrame.Workspace.Cursor;
            }
            if (IsSelectObjectModeForFormulaEdit) return Cursors.Hand;
            Cursor cursor = Cursors.Default;
            // The checks follow LButtonDownSelect's order, divider, then handle, then guide, so
            // the cursor matches what a press would start.
            ItiDrawObject objTexture = GetTextureObject();
            if (objTexture != null && IsMouseOnCrossLine(objTexture, pt, ref cursor))
                return cursor;
            if (GetHandleOnPoint(pt, out cursor) != ItiEnumResize.none)
                return cursor;
            bool bVertical;
            float fGuide;
            // Vertical guides get VSplit, horizontal ones HSplit.
            if (FindGuideOnPoint(pt, out bVertical, out fGuide))
                return bVertical ? Cursors.VSplit : Cursors.HSplit;
            return Cursors.Default;
        }

        /// <summary>
        /// 選択中のオブジェクト（グループのメンバーはグループ）をドラッグの状態でサイズ変更・移動・回転する。
        /// ボタンを離した後の呼び出しで確定する
        /// </summary>
        public void ResizeObject(object sender, PointF pt)
        {
            // Runs for handle drags and for moves; with neither flag set, it does nothing.
            if (!bIsObjectResize && !m_bMoveObjects) return;
            List<ItiDrawObject> listTarget = GetResizeTargets();
            Region rgResize = GetClipRegion(listTarget);
            foreach (ItiDrawObject obj in listTarget)
            {
                // Targets are the outermost groups of the selection. While the button is down each
                // call only reshapes; once m_bDragging is false, the same call also runs EndResize
                // to commit the change.
                obj.Resize(m_itiResizeState, m_ptLBtnDown, pt, 2);
                if (!m_bDragging)
                    obj.EndResize();
            }
            // After release, a text box's final size becomes the default for the next object.
            if (!m_bDragging && ObjectCount > 0 && _selected_objects[0] is ItiRect)
                ItiRegistry.AutoValue.LastObjectSize = _selected_objects[0].Region.Size;
            // The old and new clip regions are joined, so both are repainted.
            rgResize.Union(GetClipRegion(listTarget));
            ItiApp.MainFrame.Workspace.Invalidate(rgResize);
        }

        /// <summary>
        /// オブジェクトの再描画の範囲（画面のピクセル）
        /// </summary>
        private static Region GetClipRegion(List<ItiDrawObject> listObjects)
        {
            // The region starts empty because new Region() covers an infinite area; each object's
            // clip region is then added.
            Region rg = new Region();
            rg.MakeEmpty();
            foreach (ItiDrawObject obj in listObjects)
                rg.Union(obj.ClipRegion());
            return rg;
        }

        /// <summary>
        /// 表のフィールド見出しを右クリックした：選択中のテキスト・チェックをその列に連結する
        /// </summary>
        public void On_RButtonUp(object sender, MouseEventArgs e)
        {
            // A column below 1 means no field heading was right-clicked.
            int nColumn = ItiApp.MainFrame.m_nRDownCol;
            if (nColumn < 1 || ObjectCount < 1) return;
            bool bLinked = false;
            foreach (ItiDrawObject obj in _selected_objects)
            {
                // Only checks, and text boxes outside a label table, are linked; anything else in
                // the selection is skipped.
                if (!(obj is ItiCheck) && !(obj is ItiRect && !((ItiRect)obj).IsInLabelTable)) continue;
                // One undo step covers the whole batch and is saved only when something will
                // change.
                if (!bLinked)
                    ItiUndoRedoAction.Add(_document.m_listObjects);
                bLinked = true;
                if (obj is ItiCheck)
                {
                    ((ItiCheck)obj).TableFieldIndex = nColumn;
                }
                else
                {
                    ((ItiRect)obj).TableFieldIndex = nColumn;
                    ((ItiRect)obj).Refresh();
                }
                obj.Invalidate();
            }
            // The modified flag, properties and tool strip are touched only if something was
            // linked.
            if (!bLinked) return;
            _document.IsModified = true;
            ItiApp.MainFrame.ShowProperty();
            ItiApp.MainFrame.UpdateToolStrip();
        }

        #endregion

        #region 描画

        /// <summary>
        /// 背景画像を描く（オフセットと回転角を付けて、文書の単位の大きさで）
        /// </summary>
        public void DrawBackImage(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            Bitmap bmp = _document.BackgroundImage;
            if (bmp == null) return;
            SizeF szImage;
            PointF ptOffset;
            // In points mode the image size is pixels over DPI times 72, so 2480 pixels at 300 DPI
            // give 595.2 points. The offset, stored in points, is used as is.
            if (!ItiDocument.DisplaySystemPixelUnit)
            {
                szImage = new SizeF(72f * bmp.Width / bmp.HorizontalResolution, 72f * bmp.Height / bmp.VerticalResolution);
                ptOffset = _document.m_ptfOffset;
            }
            else
            {
                // In pixel mode the image keeps its pixel size, and the offset is converted from
                // points: 72 points at 300 DPI become 300 pixels.
                szImage = new SizeF(bmp.Width, bmp.Height);
                ptOffset = new PointF(_document.m_ptfOffset.X / 72f * bmp.HorizontalResolution, _document.m_ptfOffset.Y / 72f * bmp.VerticalResolution);
            }
            // The graphics state is saved and restored, so the caller's transform is untouched.
            GraphicsState state = graphics.Save();
            // Only the screen gets the white backing; printing draws the image alone.
            if (!bprint)
                graphics.FillRectangle(Brushes.White, 0f, 0f, szImage.Width, szImage.Height);
            // Moving the origin to the image center plus the offset, and drawing around that
            // origin, makes m_fAngle rotate the image about its own center.
            graphics.TranslateTransform(szImage.Width / 2f + ptOffset.X, szImage.Height / 2f + ptOffset.Y);
            graphics.RotateTransform(_document.m_fAngle);
            graphics.DrawImage(bmp, new RectangleF(-szImage.Width / 2f, -szImage.Height / 2f, szImage.Width, szImage.Height));
            graphics.Restore(state);
        }

        /// <summary>
        /// 印刷位置の自動調整用のテストページを描く（ItiDocument.AdjustOffsetRect の枠、ポイント単位）。
        /// 枠の線は細い：ItiDocument.AdjustOffsetAutoSecond は認識した枠の内側から 1 ピクセル外を線の位置とする
        /// </summary>
        public static void PrintForAdjustOffset(Graphics graphics, PointF ptHardMargin)
        {
            // Drawing uses points from the page origin, with any earlier transform dropped.
            graphics.PageUnit = GraphicsUnit.Point;
            graphics.ResetTransform();
            // Mono の PostScript のページは用紙の高さをポイントに切り捨てた高さで、その上端から描かれるので、
            // 切り捨てた分だけ上へ戻す
            PaperSize paper = ItiApp.MainFrame.printDocument.DefaultPageSettings.PaperSize;
            // The hard margin is taken as hundredths of an inch, so 25 becomes 72 * 25 / 100 = 18
            // points, moved left or up. The two height terms differ only by integer truncation: a
            // height of 1169 gives 841 with integers and 841.68 with floats, so the page moves
            // 0.68 points up.
            graphics.TranslateTransform(-72f * ptHardMargin.X / 100f, -72f * ptHardMargin.Y / 100f + paper.Height * 72 / 100 - paper.Height * 72f / 100f);
            // AdjustOffsetRect is used directly as coordinates in points.
            Rectangle rt = ItiDocument.AdjustOffsetRect;
            // 線（幅 0.5 ポイント）は塗りで引く：Mono はペンの線を 0.5 単位ずらし、1 単位より細く引かない
            const float w = 0.5f;
            // Each side is a filled strip 0.5 points thick, centered on the rectangle's edge and
            // lengthened by 0.5 so the corners close.
            graphics.FillRectangles(Brushes.Black, new RectangleF[] {
                new RectangleF(rt.Left - w / 2, rt.Top - w / 2, rt.Width + w, w), new RectangleF(rt.Left - w / 2, rt.Bottom - w / 2, rt.Width + w, w),
                new RectangleF(rt.Left - w / 2, rt.Top - w / 2, w, rt.Height + w), new RectangleF(rt.Right - w / 2, rt.Top - w / 2, w, rt.Height + w) });
            // The caption sits 40 points above the frame's top edge.
            using (Font font = new Font(FontFamily.GenericSansSerif, 12f))
                graphics.DrawString("印刷位置調整用テストページ", font, Brushes.Black, rt.Left, rt.Top - 40f);
        }

        #endregion

        #region 元に戻す・やり直し

        /// <summary>
        /// 一つ前のオブジェクトの状態に戻す
        /// </summary>
        public bool Undo()
        {
            // Undo and Redo both return false when ItiUndoRedoAction gives back no list.
            return RestoreObjects(ItiUndoRedoAction.Undo(_document.m_listObjects));
        }

        /// <summary>
        /// 元に戻した状態をやり直す
        /// </summary>
        public bool Redo()
        {
            return RestoreObjects(ItiUndoRedoAction.Redo(_document.m_listObjects));
        }

        private bool RestoreObjects(List<ItiDrawObject> listObjects)
        {
            if (listObjects == null) return false;
            // The selection and any pending move copies are dropped before the list is refilled.
            ClearSelectObjectList(null);
            m_listCopiedObj.Clear();
            // The document's list is emptied and refilled in place rather than replaced, so every
            // holder of that list sees the restored objects.
            _document.m_listObjects.Clear();
            _document.m_listObjects.AddRange(listObjects);
            foreach (ItiDrawObject obj in listObjects)
            {
                // Every object, and each member of a group one level deep, is pointed at this
                // document, and texts are written back to the formula sheet so it holds the
                // restored values.
                obj.m_pDocument = _document;
                List<ItiDrawObject> listItem = obj is ItiGroup ? ((ItiGroup)obj).m_listGroupObject : new List<ItiDrawObject>(new ItiDrawObject[] { obj });
                foreach (ItiDrawObject item in listItem)
                {
                    item.m_pDocument = _document;
                    if (item is ItiRect)
                        SetFormulaCell((ItiRect)item);
                }
            }
            // A successful restore always marks the document as modified.
            _document.IsModified = true;
            return true;
        }

        #endregion

        /// <summary>
        /// 選択などの一覧を空にする
        /// </summary>
        public void Dispose()
        {
            // Objects are unflagged and every list is emptied; the document itself is kept and not
            // disposed.
            foreach (ItiDrawObject obj in _selected_objects)
                obj.SetSelection = false;
            _selected_objects.Clear();
            m_listCopiedObj.Clear();
            m_listSelectedHGuide.Clear();
            m_listSelectedVGuide.Clear();
            // The tool returns to select mode.
            m_itiCreateOption = ItiEnumCreateOption.select;
            GC.SuppressFinalize(this);
        }
    }
}
