/*
 * The matrix ("frame set"): a grid of boxes drawn on the paper in one drag. Its column and row
 * dividers are kept, as in ItiTableLink, as cumulative offsets from the grid's left and top edge in
 * m_listWidth and m_listHeight (the last entry is the grid's width or height). An inner divider can
 * be dragged: IsMouseOnCrossLine picks it, ResizeTexture previews and then commits the move. The
 * matrix is only an editing aid: ItiObjectView.RectSetDlgFunction turns it into one text box per
 * cell (or deletes it), so it is never printed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Alrinex.Objects
{
    /// <summary>
    /// マトリックス（枠セット）：行と列に区切った枠の集まり
    /// </summary>
    [Serializable]
    internal class ItiRectSet : ItiDrawObject
    {
        /// <summary>区切り線と隣の線・外枠との最小の間隔</summary>
        public const float MiniDistance = 10f;

        /// <summary>各列の右端（左端からの累積）。最後の値が幅</summary>
        public List<float> m_listWidth = new List<float>();
        /// <summary>各行の下端（上端からの累積）。最後の値が高さ</summary>
        public List<float> m_listHeight = new List<float>();
        /// <summary>列数</summary>
        public int m_nNumColumns = 1;
        /// <summary>行数</summary>
        public int m_nNumRows = 1;

        /// <summary>区切り線をドラッグ中</summary>
        [NonSerialized]
        public bool m_bIsMovingCrossLine;
        /// <summary>ドラッグ中の区切り線（幅または高さが 0）</summary>
        [NonSerialized]
        private RectangleF m_rtMovingCrossLine;
        /// <summary>つかんだ縦線・横線の番号（-1 = なし）</summary>
        [NonSerialized]
        private int nFocusIdxX = -1;
        /// <summary>
        /// Index into m_listHeight of the grabbed horizontal divider. IsMouseOnCrossLine clears
        /// both indices before it searches and returns on the first match, so at most one of
        /// nFocusIdxX and nFocusIdxY is non-negative.
        /// </summary>
        [NonSerialized]
        private int nFocusIdxY = -1;
        /// <summary>最後に受け付けたマウス位置</summary>
        [NonSerialized]
        private PointF ptOldMouse;

        /// <summary>
        /// When itiDoc is null, Index and Name keep their defaults. Otherwise the name is entry 6
        /// of the default-name table followed by the index the document hands out.
        /// </summary>
        public ItiRectSet(ItiDocument itiDoc)
            : base(itiDoc)
        {
            if (itiDoc == null) return;
            Index = itiDoc.GetAvailableObjectIndex(typeof(ItiRectSet));
            Name = ObjectDefaultNameArrray[6] + Index.ToString();
        }

        /// <summary>
        /// Rotation is refused because cells and dividers are computed as plain X and Y offsets
        /// from _Position.
        /// </summary>
        public override bool CanRotate
        {
            get { return false; }
        }

        public override bool MustGenerateRegionChange
        {
            get { return true; }
        }

        /// <summary>
        /// Each list entry needs MiniDistance of room. For example, 3 columns and 2 rows give a
        /// minimum of 30 x 20.
        /// </summary>
        public override SizeF MinimumSize()
        {
            return new SizeF(m_listWidth.Count * MiniDistance, m_listHeight.Count * MiniDistance);
        }

        /// <summary>
        /// 範囲。大きさが変わると区切り線を同じ比率で伸縮する
        /// </summary>
        public override RectangleF Region
        {
            get { return _Position; }
            set
            {
                // The scale factors are taken from the normalized rectangle, which is also the one
                // passed to the base setter.
                RectangleF rt = Normalize(value);
                // Rescaling is skipped when there are no columns, when the current width (last
                // entry) is 0, or when the new width is 0. This avoids dividing by zero and
                // collapsing every divider onto the left edge. Example: [40, 100] resized to width
                // 150 gives scale 1.5 and [60, 150], so the last entry again equals the width.
                if (m_listWidth.Count > 0 && m_listWidth[m_listWidth.Count - 1] > 0f && rt.Width > 0f)
                {
                    float fScale = rt.Width / m_listWidth[m_listWidth.Count - 1];
                    for (int i = 0; i < m_listWidth.Count; i++)
                        m_listWidth[i] *= fScale;
                }
                if (m_listHeight.Count > 0 && m_listHeight[m_listHeight.Count - 1] > 0f && rt.Height > 0f)
                {
                    float fScale = rt.Height / m_listHeight[m_listHeight.Count - 1];
                    for (int i = 0; i < m_listHeight.Count; i++)
                        m_listHeight[i] *= fScale;
                }
                // The lists are rescaled before the base setter runs, so offsets and region agree
                // once the new region is stored.
                base.Region = rt;
            }
        }

        /// <summary>
        /// 各枠の範囲（行ごとに左から）
        /// </summary>
        internal List<RectangleF> GetCellRegions()
        {
            // Cells are listed row by row, left to right. Each cell's size is the difference of
            // consecutive cumulative offsets. Example: widths [40, 100], heights [30], position
            // (10, 20) gives (10, 20, 40, 30) and (50, 20, 60, 30). The cell count follows the
            // list counts, not m_nNumColumns or m_nNumRows.
            List<RectangleF> listCells = new List<RectangleF>();
            for (int r = 0; r < m_listHeight.Count; r++)
            {
                float fTop = r == 0 ? 0f : m_listHeight[r - 1];
                for (int c = 0; c < m_listWidth.Count; c++)
                {
                    float fLeft = c == 0 ? 0f : m_listWidth[c - 1];
                    listCells.Add(new RectangleF(_Position.Left + fLeft, _Position.Top + fTop,
                        m_listWidth[c] - fLeft, m_listHeight[r] - fTop));
                }
            }
            return listCells;
        }

        /// <summary>
        /// 画面に枠と区切り線を描く（印刷しない）
        /// </summary>
        public override void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            // Returns at once for print output and for an empty region.
            if (bprint || _Position.IsEmpty) return;
            // A missing document or a non-positive zoom counts as zoom 1. The pen width is 1/zoom
            // in document units, for example 0.5 at zoom 2.
            float fZoom = (m_pDocument != null && m_pDocument.m_fZoom > 0f) ? m_pDocument.m_fZoom : 1f;
            // Lines fade to alpha 120 while the box is being created, a divider is dragged, or the
            // object is copied. The fill is stronger (60) only during creation.
            int nAlpha = (m_bIsCreating || m_bIsMovingCrossLine || SetCopying) ? 120 : 255;
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(m_bIsCreating ? 60 : 30, 0, 128, 255)))
                graphics.FillRectangle(brush, _Position);
            // A locked region is outlined in red instead of blue.
            using (Pen pen = new Pen(Color.FromArgb(nAlpha, SetLockRegion ? Color.Red : Color.Blue), 1f / fZoom))
            {
                // Only inner dividers are drawn here: the last entry of each list is the outer
                // edge, which DrawRectangle draws.
                for (int i = 0; i < m_listWidth.Count - 1; i++)
                    graphics.DrawLine(pen, _Position.Left + m_listWidth[i], _Position.Top, _Position.Left + m_listWidth[i], _Position.Bottom);
                for (int i = 0; i < m_listHeight.Count - 1; i++)
                    graphics.DrawLine(pen, _Position.Left, _Position.Top + m_listHeight[i], _Position.Right, _Position.Top + m_listHeight[i]);
                graphics.DrawRectangle(pen, _Position.X, _Position.Y, _Position.Width, _Position.Height);
            }
            // m_rtMovingCrossLine has zero width or zero height, so the line from its Location to
            // its bottom-right corner is the previewed divider.
            if (m_bIsMovingCrossLine)
            {
                using (Pen pen = new Pen(Color.Black, 1f / fZoom))
                {
                    pen.DashStyle = DashStyle.Dash;
                    graphics.DrawLine(pen, m_rtMovingCrossLine.Location,
                        new PointF(m_rtMovingCrossLine.Right, m_rtMovingCrossLine.Bottom));
                }
            }
        }

        /// <summary>
        /// マウスが内側の区切り線の上にあるか調べ、カーソルを設定する。
        /// ボタンを押している間は、つかんだ線を保つ
        /// </summary>
        public bool IsMouseOnCrossLine(PointF ptMouse, ref Cursor cursor)
        {
            // While the left button stays down, a grabbed divider keeps being reported wherever
            // the pointer is, so a drag continues outside the tolerance band. A vertical grab is
            // checked first.
            if (nFocusIdxX >= 0 && Control.MouseButtons == MouseButtons.Left)
            {
                cursor = Cursors.VSplit;
                return true;
            }
            if (nFocusIdxY >= 0 && Control.MouseButtons == MouseButtons.Left)
            {
                cursor = Cursors.HSplit;
                return true;
            }
            // The grab is dropped as soon as the button is no longer held.
            nFocusIdxX = -1;
            nFocusIdxY = -1;
            // A press that did not start on a divider never grabs one. Moving over a line with the
            // button already down does nothing.
            if (Control.MouseButtons == MouseButtons.Left) return false;
            // The tolerance is 5 screen units converted to document units: 2.5 at zoom 2, 10 at
            // zoom 0.5.
            float fTol = 5f / ((m_pDocument != null && m_pDocument.m_fZoom > 0f) ? m_pDocument.m_fZoom : 1f);
            // Points outside the box, widened by the tolerance on every side, are rejected without
            // checking the dividers.
            if (ptMouse.Y < _Position.Top - fTol || ptMouse.Y > _Position.Bottom + fTol
                || ptMouse.X < _Position.Left - fTol || ptMouse.X > _Position.Right + fTol)
                return false;
            // The last entry is excluded because it is the outer edge. Column dividers are tested
            // before row dividers, so at a crossing the vertical line is grabbed.
            for (int i = 0; i < m_listWidth.Count - 1; i++)
            {
                if (Math.Abs(m_listWidth[i] - (ptMouse.X - _Position.Left)) < fTol)
                {
                    cursor = Cursors.VSplit;
                    nFocusIdxX = i;
                    return true;
                }
            }
            for (int i = 0; i < m_listHeight.Count - 1; i++)
            {
                if (Math.Abs(m_listHeight[i] - (ptMouse.Y - _Position.Top)) < fTol)
                {
                    cursor = Cursors.HSplit;
                    nFocusIdxY = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// つかんだ区切り線をマウス位置へ動かす。bChangeSize が false なら表示だけ、true なら確定する
        /// </summary>
        internal void ResizeTexture(object sender, PointF ptMouse, bool bChangeSize)
        {
            // pt is a working copy that may be replaced by the last accepted position.
            PointF pt = ptMouse;
            // 隣の線や外枠に MiniDistance より近づく位置は受け付けず、前の位置を使う
            if (nFocusIdxX >= 0)
            {
                // The divider must stay MiniDistance away from its neighbours (or from the left
                // edge, at offset 0). With widths [40, 100, 160] and index 1 grabbed, offsets 50
                // to 150 are accepted. Index + 1 exists because only inner dividers can be
                // grabbed.
                float fLow = (nFocusIdxX > 0 ? m_listWidth[nFocusIdxX - 1] : 0f) + MiniDistance;
                float fHigh = m_listWidth[nFocusIdxX + 1] - MiniDistance;
                // Out-of-range positions fall back to ptOldMouse. An accepted position becomes the
                // new fallback.
                if (pt.X - _Position.Left < fLow || pt.X - _Position.Left > fHigh) pt = ptOldMouse;
                else ptOldMouse = pt;
            }
            else if (nFocusIdxY >= 0)
            {
                float fLow = (nFocusIdxY > 0 ? m_listHeight[nFocusIdxY - 1] : 0f) + MiniDistance;
                float fHigh = m_listHeight[nFocusIdxY + 1] - MiniDistance;
                if (pt.Y - _Position.Top < fLow || pt.Y - _Position.Top > fHigh) pt = ptOldMouse;
                else ptOldMouse = pt;
            }
            else
            {
                // Without a grabbed divider there is nothing to preview or commit, so only the
                // drag flag is cleared.
                m_bIsMovingCrossLine = false;
                return;
            }
            // Preview only: draw a dashed full-span line at pt and leave the lists untouched.
            if (!bChangeSize)
            {
                m_bIsMovingCrossLine = true;
                if (nFocusIdxX >= 0)
                    m_rtMovingCrossLine = new RectangleF(pt.X, _Position.Top, 0f, _Position.Height);
                else
                    m_rtMovingCrossLine = new RectangleF(_Position.Left, pt.Y, _Position.Width, 0f);
                Invalidate();
                return;
            }
            // 前の位置がまだ無いとき（動かさずに離した）は変えない
            if (!ptOldMouse.IsEmpty)
            {
                // The new offset is clamped to the box, between 0 and its width or height.
                if (nFocusIdxX >= 0)
                    m_listWidth[nFocusIdxX] = Math.Min(_Position.Width, Math.Max(0f, pt.X - _Position.Left));
                else
                    m_listHeight[nFocusIdxY] = Math.Min(_Position.Height, Math.Max(0f, pt.Y - _Position.Top));
            }
            // Sorting keeps both lists ascending, which GetCellRegions and Draw rely on for
            // cumulative offsets.
            m_listWidth.Sort();
            m_listHeight.Sort();
            // The grab and fallback position are reset so the next drag starts fresh.
            nFocusIdxX = -1;
            nFocusIdxY = -1;
            ptOldMouse = PointF.Empty;
            m_bIsMovingCrossLine = false;
            if (m_pDocument != null) m_pDocument.IsModified = true;
            // Repaints the sending control when it is one; otherwise falls back to the object's
            // own Invalidate.
            Control control = sender as Control;
            if (control != null) control.Invalidate();
            else Invalidate();
        }

        public override object Clone()
        {
            // The copy is built through the constructor, so it gets its own index and name from
            // the document rather than the source's.
            ItiRectSet set = new ItiRectSet(m_pDocument);
            set.SetPreview = SetPreview;
            set.m_bCopying = m_bCopying;
            set.SetLockRate = SetLockRate;
            set.SetLockRegion = SetLockRegion;
            set.fObjectHW = fObjectHW;
            set.m_nNumColumns = m_nNumColumns;
            set.m_nNumRows = m_nNumRows;
            // The lists hold floats, so AddRange copies the values; moving dividers in the clone
            // leaves the original unchanged.
            set.m_listWidth.AddRange(m_listWidth);
            set.m_listHeight.AddRange(m_listHeight);
            // _Position is set directly, not through Region, so the copied offsets are not
            // rescaled a second time.
            set._Position = _Position;
            set._ptfcenter = _ptfcenter;
            set._szfsize = _szfsize;
            set.EndResize();
            return set;
        }

        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls do nothing.
            if (!disposed)
            {
                m_listWidth.Clear();
                m_listHeight.Clear();
                disposed = true;
            }
        }

        /// <summary>
        /// Reattaches the document after loading: ItiApp.itiDoc during command-line processing,
        /// otherwise the main frame's document. The grab indices come back as 0 because
        /// initializers do not run for non-serialized fields. They are reset to -1 because 0 would
        /// mean the first divider is grabbed.
        /// </summary>
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            m_pDocument = ItiApp.IsProcessCommandLine ? ItiApp.itiDoc : ItiApp.MainFrame.Document;
            nFocusIdxX = -1;
            nFocusIdxY = -1;
        }
    }
}
