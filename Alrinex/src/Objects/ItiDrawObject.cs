/*
 * Base of every object placed on the paper (text box, shape, image, check, table link, label
 * table, group, recognition region). The geometry is kept as the unrotated bounds _Position (a
 * line keeps its end points as the corners, so width or height may be negative), its centre
 * _ptfcenter, its absolute size _szfsize and the rotation _fcurl in degrees about the centre.
 * Documents are saved with BinaryFormatter, so the class is [Serializable] and the state that only
 * lives while editing (selection, drag, copy, document back-reference) is [NonSerialized].
 * A mouse drag calls Resize repeatedly with the same mouse-down point; the first call saves the
 * geometry (rtOldRegion, rtOldPos, fOldAngle), every call works from it, EndResize commits and
 * CancelResize restores it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Alrinex.PropSheet;
using Alrinex.Extension.ItiDataGrid;

namespace Alrinex.Objects
{
    /// <summary>
    /// 用紙上のオブジェクトの基本クラス
    /// </summary>
    [Serializable]
    internal abstract class ItiDrawObject : ICloneable, IDisposable
    {
        #region 既定の名前と種類

        /// <summary>
        /// オブジェクトの既定の名前（番号の前に付く）。添字は ToolID / ItiDrawObjectType と同じ
        /// 0:その他 1:テキスト 2:図形 3:画像 4:表リンク 5:グループ 6:マトリックス 7:認識領域 8:チェック 9:ラベル表 10:ラベル
        /// </summary>
        public static string[] ObjectDefaultNameArrray = new string[]
        {
            "オブジェクト", "テキスト", "図形", "画像", "表リンク", "グループ",
            "マトリックス", "認識領域", "チェック", "ラベル表", "セル"
        };

        /// <summary>
        /// オブジェクト一覧に表示する種類
        /// </summary>
        public static ItiDataGridLabelBCell.OBJECT_TYPE GetObjectType(Type type)
        {
            // Checks run in order and the first assignable class wins, so a type that derives from
            // more than one listed class gets the earliest match. A null type gives NONE, and any
            // type not listed gives OTHER.
            if (type == null) return ItiDataGridLabelBCell.OBJECT_TYPE.NONE;
            if (typeof(ItiRect).IsAssignableFrom(type)) return ItiDataGridLabelBCell.OBJECT_TYPE.TEXT;
            if (typeof(ItiShape).IsAssignableFrom(type)) return ItiDataGridLabelBCell.OBJECT_TYPE.SHAPE;
            if (typeof(ItiCheck).IsAssignableFrom(type)) return ItiDataGridLabelBCell.OBJECT_TYPE.CHECK;
            if (typeof(ItiTableLink).IsAssignableFrom(type)) return ItiDataGridLabelBCell.OBJECT_TYPE.TABLE;
            if (typeof(ItiImage).IsAssignableFrom(type)) return ItiDataGridLabelBCell.OBJECT_TYPE.IMAGE;
            if (typeof(ItiLabelTable).IsAssignableFrom(type)) return ItiDataGridLabelBCell.OBJECT_TYPE.LABEL;
            return ItiDataGridLabelBCell.OBJECT_TYPE.OTHER;
        }

        #endregion

        #region フィールド

        /// <summary>回転前の外枠（線は始点・終点を角に持つ）</summary>
        protected RectangleF _Position;
        /// <summary>大きさ（絶対値）</summary>
        protected SizeF _szfsize;
        /// <summary>中心</summary>
        protected PointF _ptfcenter;
        /// <summary>回転角（度）</summary>
        protected float _fcurl;
        /// <summary>印刷する</summary>
        [OptionalField]
        protected bool _is_printed = true;
        /// <summary>オブジェクト番号</summary>
        protected int _nIndex = -1;
        /// <summary>
        /// The name and the two lock flags are private and are reached only through Name,
        /// SetLockRegion and SetLockRate. SetLockRate also refreshes fObjectHW when the lock is
        /// switched on.
        /// </summary>
        private string _strName = "";
        private bool m_bLockRegion;
        private bool m_bLockRate;
        /// <summary>縦横比（高さ／幅）</summary>
        protected float fObjectHW;

        /// <summary>所属する文書</summary>
        [NonSerialized]
        public ItiDocument m_pDocument;
        /// <summary>所属するグループ</summary>
        public ItiGroup m_itiGroupParent;
        /// <summary>グループのメンバーである</summary>
        public bool m_bIsGroupMember;
        /// <summary>透明度（%、0～100）</summary>
        public int m_nTransparent;

        /// <summary>マウスで作成中</summary>
        [NonSerialized]
        public bool m_bIsCreating;
        /// <summary>選択されている</summary>
        [NonSerialized]
        public bool m_bIsSelecting;
        /// <summary>貼り付け後に自分でスナップする</summary>
        [NonSerialized]
        public bool m_bSnapOneself;
        /// <summary>コピー（貼り付け位置の指定）中</summary>
        [NonSerialized]
        protected bool m_bCopying;
        /// <summary>
        /// Read and written through SetPreview. Because it is not serialized, a loaded object
        /// starts with it off.
        /// </summary>
        [NonSerialized]
        private bool m_bPreview;
        /// <summary>ドラッグ開始時の外枠（空＝ドラッグしていない）</summary>
        [NonSerialized]
        protected RectangleF rtOldRegion;
        /// <summary>ドラッグ開始時の中心（Location）と大きさ（Size）</summary>
        [NonSerialized]
        protected RectangleF rtOldPos;
        /// <summary>ドラッグ開始時の角度</summary>
        [NonSerialized]
        protected float fOldAngle;
        /// <summary>
        /// Set by Dispose(bool). The base class releases nothing else.
        /// </summary>
        [NonSerialized]
        protected bool disposed;

        #endregion

        /// <summary>
        /// Only the document back-reference is set here. The geometry stays zero until Region, Size
        /// or Center is assigned, and _nIndex stays -1.
        /// </summary>
        protected ItiDrawObject(ItiDocument itiDoc)
        {
            m_pDocument = itiDoc;
        }

        #region 破棄

        /// <summary>
        /// Standard dispose pattern: the shared work goes through the virtual Dispose(bool), which
        /// derived types override for their own clean-up.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            disposed = true;
        }

        #endregion

        #region 派生クラスが実装するもの

        /// <summary>
        /// 描画する（画面・印刷・PDF）
        /// </summary>
        public abstract void Draw(object sender, Graphics graphics, bool bprint, bool bPDF);

        /// <summary>
        /// 最小サイズ
        /// </summary>
        public virtual SizeF MinimumSize()
        {
            // Lower bound used by Resize. A dragged edge cannot make the width or height smaller
            // than this, which is one document unit each way in the base class.
            return new SizeF(1f, 1f);
        }

        /// <summary>
        /// 複製する
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone is shallow, so the copy shares reference members such as m_pDocument
            // and m_itiGroupParent. EndResize then clears any drag-start state copied from a
            // source caught mid-drag, and syncs size and centre to _Position.
            ItiDrawObject obj = (ItiDrawObject)MemberwiseClone();
            obj.EndResize();
            return obj;
        }

        /// <summary>
        /// プロパティ画面の種類
        /// </summary>
        public virtual Type GetPropertyType()
        {
            return typeof(ItiFixSubTab);
        }

        /// <summary>
        /// 旧形式のテキストから読み込む
        /// </summary>
        public virtual bool ParsingItiXML(string strItiXML)
        {
            // The base class reads nothing from the text and returns false.
            return false;
        }

        /// <summary>
        /// 同じ内容か（種類、位置、角度、名前、基本の属性）
        /// </summary>
        public virtual bool IsEquals(ItiDrawObject itiObj)
        {
            // Objects of different runtime types never compare equal. Region and Curl use exact
            // float equality, so a tiny rounding difference makes two objects unequal.
            if (itiObj == null || itiObj.GetType() != GetType()) return false;
            return itiObj.Region == Region && itiObj.Curl == Curl && itiObj.Name == Name
                && itiObj.m_nTransparent == m_nTransparent && itiObj._is_printed == _is_printed
                && itiObj.SetLockRegion == SetLockRegion && itiObj.SetLockRate == SetLockRate;
        }

        #endregion

        #region プロパティ

        /// <summary>オブジェクト番号</summary>
        public int Index
        {
            get { return _nIndex; }
            set { _nIndex = value; }
        }

        /// <summary>オブジェクト名</summary>
        public string Name
        {
            get { return _strName; }
            set { _strName = value; }
        }

        /// <summary>印刷する</summary>
        public bool IsPrinted
        {
            get { return _is_printed; }
            set { _is_printed = value; }
        }

        /// <summary>位置とサイズを固定する</summary>
        public bool SetLockRegion
        {
            get { return m_bLockRegion; }
            set { m_bLockRegion = value; }
        }

        /// <summary>縦横比を固定する（固定した時点の比を保つ）</summary>
        public bool SetLockRate
        {
            get { return m_bLockRate; }
            set
            {
                // The ratio is captured only when the lock goes from off to on, rounded to three
                // decimals: 100×50 gives 0.5 and 30×70 gives 2.333. Setting true again while
                // already locked keeps the old ratio.
                if (value && !m_bLockRate) CalcHW(3);
                m_bLockRate = value;
            }
        }

        /// <summary>プレビュー（未配置）として描画しない</summary>
        public bool SetPreview
        {
            get { return m_bPreview; }
            set { m_bPreview = value; }
        }

        /// <summary>選択されている</summary>
        public virtual bool SetSelection
        {
            get { return m_bIsSelecting; }
            set { m_bIsSelecting = value; }
        }

        /// <summary>コピー中</summary>
        public virtual bool SetCopying
        {
            get { return m_bCopying; }
            set { m_bCopying = value; }
        }

        /// <summary>外枠（回転前）。設定すると中心と大きさも変わる</summary>
        public virtual RectangleF Region
        {
            get { return _Position; }
            set
            {
                // Width and height keep their sign in _Position, but the size is stored as
                // absolute values and the centre as the midpoint. For example, a line from (10,10)
                // to (4,20), set as (10,10,-6,10), gives size 6×10 and centre (7,15).
                _Position = value;
                _szfsize = new SizeF(Math.Abs(value.Width), Math.Abs(value.Height));
                _ptfcenter = new PointF(value.Left + value.Width / 2f, value.Top + value.Height / 2f);
            }
        }

        /// <summary>大きさ。設定すると中心を保って外枠が変わる</summary>
        public virtual SizeF Size
        {
            get { return _szfsize; }
            set
            {
                _szfsize = value;
                // ResetRegion rebuilds _Position around the current centre with the given width
                // and height. A signed line _Position therefore comes out with positive width and
                // height when a positive size is set.
                ResetRegion();
            }
        }

        /// <summary>中心。設定すると大きさを保って移動する</summary>
        public virtual PointF Center
        {
            get { return _ptfcenter; }
            set
            {
                _ptfcenter = value;
                // Keeps the signed width and height of _Position and only shifts its corner. For
                // example, a 20×10 box moved to centre (50,50) gets corner (40,45). _szfsize is
                // not touched.
                _Position = new RectangleF(value.X - _Position.Width / 2f, value.Y - _Position.Height / 2f, _Position.Width, _Position.Height);
            }
        }

        /// <summary>回転角（度、0～360）</summary>
        public virtual float Curl
        {
            get { return _fcurl; }
            // Wraps any angle into [0,360): -90 becomes 270 and 450 becomes 90. Adding 360 before
            // the second modulo turns negative remainders positive.
            set { _fcurl = ((value % 360f) + 360f) % 360f; }
        }

        /// <summary>背景を透明にする（透明度 100%）</summary>
        public virtual bool IsNoBackColor
        {
            // Transparency is all or nothing here. Exactly 100 counts as no back colour, and
            // setting false writes 0, dropping any value in between.
            get { return m_nTransparent == 100; }
            set { m_nTransparent = value ? 100 : 0; }
        }

        /// <summary>回転できる</summary>
        public virtual bool CanRotate
        {
            // When this is false, Resize ignores the rotate state, and IsMouseOnHandle and
            // DrawOutline neither hit-test nor draw the rotate handle.
            get { return true; }
        }

        /// <summary>位置・サイズの変更を Region を通して行う必要がある</summary>
        public virtual bool MustGenerateRegionChange
        {
            // When true, Resize moves and resizes, and CancelResize restores, through the virtual
            // Region setter so an override can react. When false, Resize writes the fields
            // directly.
            get { return false; }
        }

        #endregion

        #region 位置・サイズ

        /// <summary>
        /// 中心と大きさから外枠を作り直す
        /// </summary>
        protected void ResetRegion()
        {
            // Centre and size are treated as authoritative here. Used by the Size setter, and by
            // EndResize when _Position has zero width and height.
            _Position = new RectangleF(_ptfcenter.X - _szfsize.Width / 2f, _ptfcenter.Y - _szfsize.Height / 2f,
                _szfsize.Width, _szfsize.Height);
        }

        /// <summary>
        /// 縦横比を計算する（小数点以下 nDigits 桁）
        /// </summary>
        public void CalcHW(int nDigits)
        {
            // A zero width leaves fObjectHW at its previous value instead of dividing by zero.
            if (_szfsize.Width != 0)
                fObjectHW = (float)Math.Round(_szfsize.Height / _szfsize.Width, nDigits);
        }

        private bool IsResizing
        {
            get
            {
                // Drag-start state counts as present when any part of rtOldRegion or rtOldPos is
                // non-zero. EndResize sets both to Empty, and that is what ends a drag here.
                return !rtOldRegion.Location.IsEmpty || !rtOldRegion.Size.IsEmpty
                    || !rtOldPos.Location.IsEmpty || !rtOldPos.Size.IsEmpty;
            }
        }

        /// <summary>
        /// ドラッグで移動・サイズ変更・回転する（nIsMovingMode が 2 のときだけ）。
        /// 毎回ドラッグ開始時の位置から計算する
        /// </summary>
        public virtual void Resize(ItiEnumResize m_itiResizeState, PointF ptMouseDown, PointF ptMousePoint, int nIsMovingMode)
        {
            // Any mode other than 2 does nothing, not even recording the drag start.
            if (nIsMovingMode != 2) return;
            // The first call of a drag records the starting bounds, the centre and size (packed as
            // the location and size of a RectangleF) and the angle. Later calls with the same
            // mouse-down point compute from these, so offsets never accumulate.
            if (!IsResizing)
            {
                rtOldRegion = _Position;
                rtOldPos = new RectangleF(_ptfcenter, _szfsize);
                fOldAngle = _fcurl;
            }
            // A locked object still records drag-start state, so EndResize or CancelResize can
            // close the drag normally, but its geometry does not move.
            if (SetLockRegion) return;

            PointF ptOffset = new PointF(ptMousePoint.X - ptMouseDown.X, ptMousePoint.Y - ptMouseDown.Y);
            PointF ptC = rtOldPos.Location;
            SizeF szOld = rtOldPos.Size;
            // The equality test means only Shift on its own counts. Shift held together with Ctrl
            // or Alt is treated as no constraint.
            bool bShift = Control.ModifierKeys == Keys.Shift;

            if (m_itiResizeState == ItiEnumResize.none)
            {
                // 移動：Shift で縦横どちらか一方、左上をスナップ
                if (bShift)
                {
                    // Keeps only the larger component of the offset. A drag of (12,-5) with Shift
                    // moves horizontally by 12 and not at all vertically.
                    if (Math.Abs(ptOffset.X) > Math.Abs(ptOffset.Y)) ptOffset.Y = 0f;
                    else ptOffset.X = 0f;
                }
                RectangleF rt = rtOldRegion;
                rt.Offset(ptOffset);
                if (m_pDocument != null)
                {
                    // Snapping uses the top-left of the normalized box, so a line whose stored
                    // Left is its right end still snaps by its visible top-left corner. The whole
                    // box then shifts by the snap correction.
                    PointF ptLT = new PointF(Math.Min(rt.Left, rt.Right), Math.Min(rt.Top, rt.Bottom));
                    PointF ptSnap = m_pDocument.ThroughSnap(ptLT, "BOTH");
                    rt.Offset(ptSnap.X - ptLT.X, ptSnap.Y - ptLT.Y);
                }
                if (MustGenerateRegionChange)
                    Region = rt;
                else
                {
                    _Position = rt;
                    // A move does not change the size, so only the centre is recomputed.
                    _ptfcenter = new PointF(rt.Left + rt.Width / 2f, rt.Top + rt.Height / 2f);
                }
                return;
            }

            if (m_itiResizeState == ItiEnumResize.resizeRotate)
            {
                // 回転：中心から見たマウスの角度（真上が 0 度、時計回り）、Shift で 15 度ごと
                if (!CanRotate) return;
                // Atan2(x, -y) measures clockwise from straight up in screen coordinates, around
                // the drag-start centre. The mouse above the centre gives 0, to the right 90,
                // below 180, and to the left -90, which Curl turns into 270.
                float fAngle = Convert.ToSingle(Math.Atan2(ptMousePoint.X - ptC.X, ptC.Y - ptMousePoint.Y) * 180.0 / Math.PI);
                // Rounds to the nearest multiple of 15: 37° gives 37/15 ≈ 2.47, which rounds to 2,
                // giving 30°.
                if (bShift) fAngle = Convert.ToInt32(fAngle / 15f) * 15f;
                Curl = fAngle;
                return;
            }

            // サイズ変更：回転した座標系で辺を動かす
            double dAngle = fOldAngle * Math.PI / 180.0;
            float fCos = (float)Math.Cos(dAngle), fSin = (float)Math.Sin(dAngle);
            // The mouse offset is rotated by minus the start angle into the object's own axes. For
            // an object at 90°, cos is 0 and sin is 1, so dx equals offset.Y and dy equals
            // -offset.X.
            float dx = ptOffset.X * fCos + ptOffset.Y * fSin;
            float dy = -ptOffset.X * fSin + ptOffset.Y * fCos;
            bool bL = m_itiResizeState == ItiEnumResize.resizeLeftTop || m_itiResizeState == ItiEnumResize.resizeLeft || m_itiResizeState == ItiEnumResize.resizeLeftBottom;
            bool bR = m_itiResizeState == ItiEnumResize.resizeRightTop || m_itiResizeState == ItiEnumResize.resizeRight || m_itiResizeState == ItiEnumResize.resizeRightBottom;
            bool bT = m_itiResizeState == ItiEnumResize.resizeLeftTop || m_itiResizeState == ItiEnumResize.resizeTop || m_itiResizeState == ItiEnumResize.resizeRightTop;
            bool bB = m_itiResizeState == ItiEnumResize.resizeLeftBottom || m_itiResizeState == ItiEnumResize.resizeBottom || m_itiResizeState == ItiEnumResize.resizeRightBottom;
            // The none and resizeRotate states have already returned. Any remaining state that
            // names no side leaves the object unchanged.
            if (!bL && !bR && !bT && !bB) return;

            // Edges are measured from the drag-start centre in the object's own axes, and only the
            // sides named by the handle move.
            float l = -szOld.Width / 2f, r = szOld.Width / 2f, t = -szOld.Height / 2f, b = szOld.Height / 2f;
            if (bL) l += dx;
            if (bR) r += dx;
            if (bT) t += dy;
            if (bB) b += dy;
            // 回転していなければ動かした角（辺）をスナップ
            if (fOldAngle % 360f == 0f && m_pDocument != null)
            {
                // For a corner this is the moved corner. For a side handle, the coordinate that
                // does not move is taken from the right or bottom edge, but its correction is
                // discarded because only the moving sides are adjusted.
                PointF pt = new PointF(ptC.X + (bL ? l : r), ptC.Y + (bT ? t : b));
                PointF ptSnap = m_pDocument.ThroughSnap(pt, "BOTH");
                if (bL) l += ptSnap.X - pt.X;
                if (bR) r += ptSnap.X - pt.X;
                if (bT) t += ptSnap.Y - pt.Y;
                if (bB) b += ptSnap.Y - pt.Y;
            }
            // The minimum is enforced by pushing the moving side back, so dragging the left edge
            // past the right stops at MinimumSize while the right edge stays put. When no
            // horizontal side moves, the right edge is the one extended.
            SizeF szMin = MinimumSize();
            if (r - l < szMin.Width)
            {
                if (bL) l = r - szMin.Width; else r = l + szMin.Width;
            }
            if (b - t < szMin.Height)
            {
                if (bT) t = b - szMin.Height; else b = t + szMin.Height;
            }
            // 縦横比の固定：角は変化の大きい方、辺はもう一方を合わせる
            if (SetLockRate && fObjectHW > 0f)
            {
                float w = r - l, h = b - t;
                // Corner example with ratio 0.5, dragging bottom-right to 130×80: 80/130 ≈ 0.62 is
                // above 0.5, so the width grows to 160 and the result is 160×80. A side handle
                // instead sets the other dimension from the ratio.
                if ((bL || bR) && (bT || bB))
                {
                    if (h / w > fObjectHW) w = h / fObjectHW; else h = w * fObjectHW;
                }
                else if (bL || bR) h = w * fObjectHW;
                else w = h / fObjectHW;
                // The side opposite the handle stays anchored. When neither horizontal side moved,
                // the width change is split equally about the middle.
                if (bL) l = r - w; else if (bR) r = l + w; else { float cx = (l + r) / 2f; l = cx - w / 2f; r = cx + w / 2f; }
                if (bT) t = b - h; else if (bB) b = t + h; else { float cy = (t + b) / 2f; t = cy - h / 2f; b = cy + h / 2f; }
            }
            // The midpoint of the new edges is rotated back by the start angle and added to the
            // old centre. Unrotated example: 100×50 at (200,100), right handle dragged by (30,10)
            // with no snap, gives r = 80 and l = -50, so the size is 130×50 and the centre
            // (215,100).
            float lx = (l + r) / 2f, ly = (t + b) / 2f;
            PointF ptNew = new PointF(ptC.X + lx * fCos - ly * fSin, ptC.Y + lx * fSin + ly * fCos);
            SizeF szNew = new SizeF(r - l, b - t);
            RectangleF rtNew = new RectangleF(ptNew.X - szNew.Width / 2f, ptNew.Y - szNew.Height / 2f, szNew.Width, szNew.Height);
            if (MustGenerateRegionChange)
                Region = rtNew;
            else
            {
                _ptfcenter = ptNew;
                _szfsize = szNew;
                // _Position is rebuilt with positive width and height.
                _Position = rtNew;
            }
        }

        /// <summary>
        /// ドラッグを確定する（外枠・中心・大きさをそろえ、開始時の位置を消す）
        /// </summary>
        public virtual void EndResize()
        {
            // A zero-width, zero-height _Position with a non-empty size is rebuilt from the centre
            // and size. Otherwise _Position is authoritative, and the size and centre are
            // recomputed from it.
            if (_Position.Width == 0f && _Position.Height == 0f && !_szfsize.IsEmpty)
                ResetRegion();
            else
            {
                _szfsize = new SizeF(Math.Abs(_Position.Width), Math.Abs(_Position.Height));
                _ptfcenter = new PointF(_Position.Left + _Position.Width / 2f, _Position.Top + _Position.Height / 2f);
            }
            // Clearing these ends the drag as IsResizing sees it, so the next Resize call records
            // a fresh start.
            rtOldRegion = RectangleF.Empty;
            rtOldPos = RectangleF.Empty;
            fOldAngle = _fcurl;
        }

        /// <summary>
        /// ドラッグを取り消してドラッグ開始時の位置に戻す
        /// </summary>
        public virtual void CancelResize()
        {
            // Without drag-start state there is nothing to restore.
            if (!IsResizing) return;
            // Size restores the absolute size first, then Region restores the exact signed bounds
            // and recomputes centre and size. The angle is written to _fcurl directly, bypassing
            // the Curl setter.
            if (!MustGenerateRegionChange) Size = rtOldPos.Size;
            Region = rtOldRegion;
            _fcurl = fOldAngle;
            EndResize();
        }

        #endregion

        #region ハンドル

        /// <summary>
        /// 文書の 1 単位あたりの画面ピクセル数
        /// </summary>
        protected static SizeF PixelScale()
        {
            // Screen pixels per document unit. Without the system-pixel option a unit is a point
            // (1/72 inch), so 96 dpi at zoom 1 gives about 1.333. A missing or non-positive zoom
            // counts as 1.
            float fZoom = (ItiApp.MainFrame != null && ItiApp.MainFrame.Document != null) ? ItiApp.MainFrame.Document.m_fZoom : 1f;
            if (fZoom <= 0f) fZoom = 1f;
            if (!ItiDocument.DisplaySystemPixelUnit)
                return new SizeF(ItiApp.ScreenResolution.X / 72f * fZoom, ItiApp.ScreenResolution.Y / 72f * fZoom);
            return new SizeF(fZoom, fZoom);
        }

        /// <summary>
        /// 中心からの相対位置を回転して返す
        /// </summary>
        private static PointF Rotate(PointF pt, float fDegree)
        {
            // Rotation about the origin. With y pointing down on screen, a positive angle turns
            // clockwise, matching RotateTransform in DrawOutline.
            double d = fDegree * Math.PI / 180.0;
            float c = (float)Math.Cos(d), s = (float)Math.Sin(d);
            return new PointF(pt.X * c - pt.Y * s, pt.X * s + pt.Y * c);
        }

        /// <summary>
        /// ハンドルの中心（中心からの相対、回転前、文書単位）。
        /// 0:左上 1:上 2:右上 3:右 4:右下 5:下 6:左下 7:左 8:回転
        /// </summary>
        private PointF[] HandleOffsets(float fRotateDistance)
        {
            // Offsets use the absolute size, so they are symmetric whatever the sign of _Position.
            // The ninth entry lies fRotateDistance beyond the top edge.
            float w = _szfsize.Width / 2f, h = _szfsize.Height / 2f;
            return new PointF[] { new PointF(-w, -h), new PointF(0, -h), new PointF(w, -h), new PointF(w, 0),
                new PointF(w, h), new PointF(0, h), new PointF(-w, h), new PointF(-w, 0), new PointF(0, -h - fRotateDistance) };
        }

        /// <summary>
        /// ハンドルの当たり判定の矩形（文書単位）。0～7 は ItiEnumResize の resizeLeftTop～resizeLeft、8 は回転
        /// </summary>
        public virtual RectangleF[] GetHandlePoint()
        {
            SizeF scale = PixelScale();
            // Converts 17 pixels into document units, matching the length of the rotation handle's
            // stem drawn in DrawOutline.
            PointF[] offsets = HandleOffsets(17f / scale.Height);
            RectangleF[] rects = new RectangleF[offsets.Length];
            for (int i = 0; i < offsets.Length; i++)
            {
                // Half-width of the hit area in pixels: 5 for sizing handles and 6 for the rotate
                // handle, so each hit box is 10 or 12 pixels across. Each offset is rotated by the
                // current angle before being placed around the centre.
                float fTol = i == 8 ? 6f : 5f;
                PointF pt = Rotate(offsets[i], _fcurl);
                rects[i] = new RectangleF(_ptfcenter.X + pt.X - fTol / scale.Width, _ptfcenter.Y + pt.Y - fTol / scale.Height,
                    2f * fTol / scale.Width, 2f * fTol / scale.Height);
            }
            return rects;
        }

        /// <summary>
        /// マウスがハンドルの上にあるか調べ、サイズ変更の種類とカーソルを返す
        /// </summary>
        public virtual ItiEnumResize IsMouseOnHandle(PointF ptMouseLocation, out Cursor cursor)
        {
            cursor = Cursors.Default;
            // Handles do nothing unless the object is selected, not locked and not a group member.
            if (!SetSelection || SetLockRegion || m_bIsGroupMember) return ItiEnumResize.none;
            // The mouse is treated as a box one pixel wide and high, converted to document units.
            RectangleF rtMouse = new RectangleF(ptMouseLocation, new SizeF(1f / PixelScale().Width, 1f / PixelScale().Height));
            RectangleF[] rects = GetHandlePoint();
            // Rotation is offered only when exactly one object is selected, or when there is no
            // view.
            bool bSingle = ItiApp.MainFrame == null || ItiApp.MainFrame.View == null || ItiApp.MainFrame.View.SelctedObjectAll.Count == 1;
            // The rotate handle is tested first, so it wins wherever it overlaps a sizing handle.
            if (CanRotate && bSingle && rects.Length > 8 && rtMouse.IntersectsWith(rects[8]))
            {
                cursor = MainFrame.m_cursorRotate != null ? MainFrame.m_cursorRotate : Cursors.SizeAll;
                return ItiEnumResize.resizeRotate;
            }
            // 外向きの方向（度、右が 0、時計回り）から矢印カーソルを選ぶ
            float[] directions = { 225f, 270f, 315f, 0f, 45f, 90f, 135f, 180f };
            // 角のハンドルを先に調べる（小さいオブジェクトではハンドルが重なるため）
            foreach (int i in new int[] { 0, 2, 4, 6, 1, 3, 5, 7 })
            {
                if (i >= rects.Length || !rtMouse.IntersectsWith(rects[i])) continue;
                // Adds the rotation to the handle's outward direction, folds the result into
                // [0,180) and rounds to 45° steps; %4 maps values near 180 back to 0. Right handle
                // at 30°: 30/45 ≈ 0.67 gives 1, SizeNWSE. Unrotated top-left: 225 mod 180 = 45
                // gives 1, SizeNWSE.
                int nDir = (int)Math.Round(((directions[i] + _fcurl) % 180f + 180f) % 180f / 45f) % 4;
                cursor = nDir == 0 ? Cursors.SizeWE : nDir == 1 ? Cursors.SizeNWSE : nDir == 2 ? Cursors.SizeNS : Cursors.SizeNESW;
                // Handle index i maps to the enum value i + 1, following the handle order used in
                // GetHandlePoint.
                return (ItiEnumResize)(i + 1);
            }
            return ItiEnumResize.none;
        }

        /// <summary>
        /// 選択枠とハンドルを描く（画面のピクセル座標で描画）
        /// </summary>
        public virtual void DrawOutline(object sender, Graphics graphics)
        {
            // The container restores the caller's transform, page unit and smoothing when
            // EndContainer runs, which happens on both return paths.
            GraphicsContainer gc = graphics.BeginContainer();
            graphics.ResetTransform();
            graphics.PageUnit = GraphicsUnit.Pixel;
            if (_fcurl % 90f != 0f) graphics.SmoothingMode = SmoothingMode.HighQuality;
            SizeF scale = PixelScale();
            int size = 3;
            // Dimmed while a drag is in progress. The hatched frame is drawn only at full opacity,
            // so it disappears during a drag.
            int alpha = ((!rtOldRegion.Location.IsEmpty || !rtOldRegion.Size.IsEmpty) && SetSelection) ? 200 : 255;
            PointF ptCenter = new PointF(_ptfcenter.X * scale.Width, _ptfcenter.Y * scale.Height);
            SizeF szPixel = new SizeF(_szfsize.Width * scale.Width, _szfsize.Height * scale.Height);
            // Unrotated box in pixels. The rotation set up below turns about its centre, so
            // everything drawn in these coordinates turns with the object.
            Rectangle rt = new Rectangle(Convert.ToInt32(ptCenter.X - szPixel.Width / 2f), Convert.ToInt32(ptCenter.Y - szPixel.Height / 2f),
                Convert.ToInt32(szPixel.Width), Convert.ToInt32(szPixel.Height));
            graphics.TranslateTransform(ptCenter.X, ptCenter.Y);
            graphics.RotateTransform(_fcurl);
            graphics.TranslateTransform(-ptCenter.X, -ptCenter.Y);
            Pen pen = new Pen(Color.FromArgb(alpha, Color.Black));

            // While a copy is being placed, only the plain box is drawn.
            if (SetCopying)
            {
                graphics.DrawRectangle(pen, rt);
                graphics.EndContainer(gc);
                return;
            }
            if (SetSelection && alpha == 255)
            {
                // 網掛けの選択枠（固定中は赤い枠線）
                RectangleF[] frame = { new RectangleF(rt.Left - 2 * size, rt.Top - 2 * size, rt.Width + 4 * size, 2 * size),
                    new RectangleF(rt.Left - 2 * size, rt.Top, 2 * size, rt.Height),
                    new RectangleF(rt.Left - 2 * size, rt.Bottom, rt.Width + 4 * size, 2 * size),
                    new RectangleF(rt.Right, rt.Top, 2 * size, rt.Height) };
                using (HatchBrush hatch = new HatchBrush(HatchStyle.Percent25, Color.Black, Color.White))
                    graphics.FillRectangles(hatch, frame);
                // A red outline marks a locked position and size.
                graphics.DrawRectangle(SetLockRegion ? Pens.Red : Pens.Black, rt);
            }

            // サイズ変更のハンドル（グループのメンバーは灰色に×）
            RectangleF[] handles = {
                new RectangleF(rt.Left - 2 * size, rt.Top - 2 * size, 2 * size, 2 * size),
                new RectangleF(rt.Left + rt.Width / 2 - size, rt.Top - 2 * size, 2 * size, 2 * size),
                new RectangleF(rt.Right, rt.Top - 2 * size, 2 * size, 2 * size),
                new RectangleF(rt.Right, rt.Top + rt.Height / 2 - size, 2 * size, 2 * size),
                new RectangleF(rt.Right, rt.Bottom, 2 * size, 2 * size),
                new RectangleF(rt.Left + rt.Width / 2 - size, rt.Bottom, 2 * size, 2 * size),
                new RectangleF(rt.Left - 2 * size, rt.Bottom, 2 * size, 2 * size),
                new RectangleF(rt.Left - 2 * size, rt.Top + rt.Height / 2 - size, 2 * size, 2 * size) };
            // Only the first eight offsets are used below, so no rotate distance is needed.
            PointF[] offsets = HandleOffsets(0f);
            // Unlike IsMouseOnHandle, the rotate handle is not drawn when there is no view.
            bool bSingle = ItiApp.MainFrame != null && ItiApp.MainFrame.View != null && ItiApp.MainFrame.View.SelctedObjectAll.Count == 1;
            if (CanRotate && bSingle)
            {
                // A 9-pixel circle centred 17 pixels above the top edge, matching the rotate hit
                // area in GetHandlePoint.
                RectangleF rtCurl = new RectangleF(rt.X + rt.Width / 2 - 4.5f, rt.Y - 17 - 4.5f, 9, 9);
                graphics.DrawLine(Pens.Black, rt.X + rt.Width / 2f, rt.Y - 17f, rt.X + rt.Width / 2f, rt.Y);
                graphics.FillEllipse(m_bIsGroupMember ? Brushes.LightGray : Brushes.Yellow, rtCurl);
                graphics.DrawEllipse(Pens.Black, rtCurl);
                if (m_bIsGroupMember)
                {
                    graphics.DrawLine(Pens.Black, rtCurl.Left + 1.5f, rtCurl.Top + 1.5f, rtCurl.Right - 1.5f, rtCurl.Bottom - 1.5f);
                    graphics.DrawLine(Pens.Black, rtCurl.Right - 1.5f, rtCurl.Top + 1.5f, rtCurl.Left + 1.5f, rtCurl.Bottom - 1.5f);
                }
            }
            for (int i = 0; i < handles.Length; i++)
            {
                // 揃えの基準になるハンドルは黄色（判定は回転後の画面上の位置で行う）
                PointF pt = Rotate(new PointF(offsets[i].X * scale.Width, offsets[i].Y * scale.Height), _fcurl);
                // The reference test needs the handle's real position on screen, so the offsets
                // are scaled to pixels and rotated here. The graphics transform affects only
                // drawing, not this computed rectangle.
                RectangleF rtRef = new RectangleF(ptCenter.X + pt.X - size, ptCenter.Y + pt.Y - size, 2 * size, 2 * size);
                // At zero rotation only the edge-midpoint handles (odd indices) can be
                // highlighted; corners qualify only when the object is rotated. The registry flag
                // turns the highlight off entirely.
                bool bRef = (_fcurl != 0f || i % 2 != 0) && can_reference_handle_of_arrange(rtRef) && ItiRegistry.AutoValue.ItiShowAlignHandle;
                graphics.FillRectangle(bRef ? Brushes.Yellow : (m_bIsGroupMember ? Brushes.LightGray : Brushes.White), handles[i]);
                graphics.DrawRectangle(pen, handles[i].X, handles[i].Y, handles[i].Width, handles[i].Height);
                if (m_bIsGroupMember && !bRef)
                {
                    graphics.DrawLine(Pens.Black, handles[i].Left, handles[i].Top, handles[i].Right, handles[i].Bottom);
                    graphics.DrawLine(Pens.Black, handles[i].Right, handles[i].Top, handles[i].Left, handles[i].Bottom);
                }
            }
            // A red outline on the top-left handle marks the size reference used for making
            // objects the same size.
            if (can_reference_object_of_equal_size() && ItiRegistry.AutoValue.ItiShowSizeHandle)
                graphics.DrawRectangle(Pens.Red, handles[0].X, handles[0].Y, handles[0].Width, handles[0].Height);
            graphics.EndContainer(gc);
        }

        /// <summary>
        /// 再描画が必要な範囲（画面のピクセル座標、回転・ハンドルを含む）
        /// </summary>
        public Region ClipRegion()
        {
            // Bounding box of the rotated corners in pixels. The rotation is about the midpoint of
            // _Position, so signed bounds work too.
            SizeF scale = PixelScale();
            float fMinX = float.MaxValue, fMinY = float.MaxValue, fMaxX = float.MinValue, fMaxY = float.MinValue;
            PointF[] corners = { new PointF(_Position.Left, _Position.Top), new PointF(_Position.Right, _Position.Top),
                new PointF(_Position.Right, _Position.Bottom), new PointF(_Position.Left, _Position.Bottom) };
            PointF ptC = new PointF(_Position.Left + _Position.Width / 2f, _Position.Top + _Position.Height / 2f);
            foreach (PointF corner in corners)
            {
                PointF pt = Rotate(new PointF(corner.X - ptC.X, corner.Y - ptC.Y), _fcurl);
                float x = (ptC.X + pt.X) * scale.Width, y = (ptC.Y + pt.Y) * scale.Height;
                fMinX = Math.Min(fMinX, x); fMaxX = Math.Max(fMaxX, x);
                fMinY = Math.Min(fMinY, y); fMaxY = Math.Max(fMaxY, y);
            }
            RectangleF rt = RectangleF.FromLTRB(fMinX, fMinY, fMaxX, fMaxY);
            // 34 pixels of margin cover the hatched frame, the handles and the rotation handle 17
            // pixels above the top edge.
            rt.Inflate(34f, 34f);
            return new Region(rt);
        }

        /// <summary>
        /// 画面上の自分の範囲を再描画する
        /// </summary>
        public void Invalidate()
        {
            // Skipped during command-line processing or when there is no workspace.
            if (ItiApp.IsProcessCommandLine || ItiApp.MainFrame == null || ItiApp.MainFrame.Workspace == null) return;
            ItiApp.MainFrame.Workspace.Invalidate(ClipRegion());
        }

        #endregion

        #region 揃え・同じサイズの基準

        internal static RectangleF Normalize(RectangleF rt)
        {
            // Example: (10,10,-4,6) becomes left 6, top 10, width 4 and height 6.
            return RectangleF.FromLTRB(Math.Min(rt.Left, rt.Right), Math.Min(rt.Top, rt.Bottom), Math.Max(rt.Left, rt.Right), Math.Max(rt.Top, rt.Bottom));
        }

        /// <summary>
        /// 揃えの基準の範囲（最初・最後に選んだもの、または全体の外側）
        /// </summary>
        public static RectangleF GetStandRegion(List<ItiDrawObject> listObjects)
        {
            if (listObjects == null || listObjects.Count == 0) return RectangleF.Empty;
            // The registry value picks the reference: Last uses the last-selected object, Most
            // uses the union of all, and anything else uses the first.
            switch ((ItiAlignLocatin)ItiRegistry.AutoValue.AlignLocation)
            {
                case ItiAlignLocatin.Last:
                    return Normalize(listObjects[listObjects.Count - 1].Region);
                case ItiAlignLocatin.Most:
                    RectangleF rt = Normalize(listObjects[0].Region);
                    foreach (ItiDrawObject obj in listObjects)
                        rt = RectangleF.Union(rt, Normalize(obj.Region));
                    return rt;
                default:
                    return Normalize(listObjects[0].Region);
            }
        }

        /// <summary>
        /// 同じサイズにする基準の大きさ（最初・最後に選んだもの）
        /// </summary>
        public static SizeF GetStandSize(List<ItiDrawObject> listObjects)
        {
            if (listObjects == null || listObjects.Count == 0) return SizeF.Empty;
            // Any setting other than Last uses the first-selected object.
            return (ItiEqualSize)ItiRegistry.AutoValue.EqualSize == ItiEqualSize.Last ?
                listObjects[listObjects.Count - 1].Size : listObjects[0].Size;
        }

        private static List<ItiDrawObject> SelectedObjects()
        {
            if (ItiApp.MainFrame == null || ItiApp.MainFrame.View == null) return null;
            return ItiApp.MainFrame.View.SelctedObjectAll;
        }

        /// <summary>
        /// このハンドル（画面のピクセル座標）が揃えの基準の辺の上にあるか
        /// </summary>
        protected bool can_reference_handle_of_arrange(RectangleF rtHandle)
        {
            List<ItiDrawObject> listSelected = SelectedObjects();
            // Only applies when two or more objects are selected and this one is among them.
            if (listSelected == null || listSelected.Count < 2 || !listSelected.Contains(this)) return false;
            ItiAlignLocatin location = (ItiAlignLocatin)ItiRegistry.AutoValue.AlignLocation;
            // With First or Last, only that one object can show reference handles. With Most, any
            // selected object whose handle touches the union box can.
            if (location == ItiAlignLocatin.First && listSelected[0] != this) return false;
            if (location == ItiAlignLocatin.Last && listSelected[listSelected.Count - 1] != this) return false;
            SizeF scale = PixelScale();
            RectangleF rtStand = GetStandRegion(listSelected);
            rtStand = new RectangleF(rtStand.X * scale.Width, rtStand.Y * scale.Height, rtStand.Width * scale.Width, rtStand.Height * scale.Height);
            PointF pt = new PointF(rtHandle.X + rtHandle.Width / 2f, rtHandle.Y + rtHandle.Height / 2f);
            // The tolerance is half the handle size, which is 3 pixels for the 6-pixel rectangles
            // DrawOutline passes in.
            float fTol = Math.Max(rtHandle.Width, rtHandle.Height) / 2f;
            // A handle counts when it is near any of the four lines through the reference edges,
            // even beyond the ends of the box.
            return Math.Abs(pt.X - rtStand.Left) <= fTol || Math.Abs(pt.X - rtStand.Right) <= fTol
                || Math.Abs(pt.Y - rtStand.Top) <= fTol || Math.Abs(pt.Y - rtStand.Bottom) <= fTol;
        }

        /// <summary>
        /// このオブジェクトが同じサイズにする基準か
        /// </summary>
        protected bool can_reference_object_of_equal_size()
        {
            List<ItiDrawObject> listSelected = SelectedObjects();
            if (listSelected == null || listSelected.Count < 2) return false;
            // Needs at least two selected objects. The test compares object references, not
            // contents.
            return (ItiEqualSize)ItiRegistry.AutoValue.EqualSize == ItiEqualSize.Last ?
                listSelected[listSelected.Count - 1] == this : listSelected[0] == this;
        }

        #endregion
    }

    /// <summary>
    /// 作成ツールの番号（ObjectDefaultNameArrray の添字）
    /// </summary>
    internal enum ToolID
    {
        Link = 4,
    }

    /// <summary>
    /// オブジェクトの種類（ObjectDefaultNameArrray の添字）
    /// </summary>
    internal enum ItiDrawObjectType
    {
        ID_TABLELINK = 4,
    }
}
