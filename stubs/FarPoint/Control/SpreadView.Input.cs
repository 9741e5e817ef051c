// FarPoint Spread（表計算コントロール）の代替実装。プログラム側の呼び出しから書いたもの。
// コントロール本体のマウスとキー：セル・行・列の選択、見出し境界での幅・高さ変更、ズーム、
// 矢印キーの移動、キーへの Action の割り当て。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public partial class SpreadView
    {
        /// <summary>ドラッグの種類</summary>
        private enum DragKind { None, Cells, Rows, Columns, ColumnWidth, RowHeight }

        /// <summary>見出しの境界とみなす幅（ピクセル）</summary>
        private const int EdgeSize = 3;

        private DragKind m_drag = DragKind.None;
        private int m_anchorRow, m_anchorColumn;
        private CellRange m_dragRange;
        /// <summary>Ctrl で加える前からあった選択</summary>
        private CellRange[] m_keptRanges = new CellRange[0];
        private int m_resizeIndex, m_resizeStart, m_resizeOriginal;
        private bool m_resizeChanging;

        /// <summary>編集中・非編集中のキー割り当て</summary>
        private readonly Dictionary<Keys, Action> m_editKeys = new Dictionary<Keys, Action>();
        private readonly Dictionary<Keys, Action> m_gridKeys = new Dictionary<Keys, Action>();

        /// <summary>
        /// キーに動作を割り当てる（whileEditing：セル編集中に使う。action が null なら割り当てを外す）
        /// </summary>
        public void SetKeyAction(Keys keyData, bool whileEditing, Action action)
        {
            // Bindings are kept in two dictionaries and matched against the exact Keys value,
            // modifiers included. Spread itself binds keys through input maps and action maps,
            // which this stub does not have.
            Dictionary<Keys, Action> map = whileEditing ? m_editKeys : m_gridKeys;
            if (action == null)
                map.Remove(keyData);
            else
                map[keyData] = action;
        }

        #region マウス

        /// <summary>
        /// 見出しの境界の判定（列幅・行高の変更位置）
        /// </summary>
        private bool HitEdge(int x, int y, out DragKind kind, out int index)
        {
            kind = DragKind.None;
            index = -1;
            SheetView s = ActiveSheet;
            Rectangle area = DataArea;
            if (y >= 0 && y < area.Top && x >= area.Left - EdgeSize && x < area.Right)
            {
                int right = area.Left;
                for (int c = m_leftColumn; c < s.ColumnCount && right < area.Right; c++)
                {
                    right += ColumnWidthPx(c);
                    if (Math.Abs(x - right) <= EdgeSize)
                    {
                        kind = DragKind.ColumnWidth;
                        index = c;
                        // 幅 0 の列が続く時は最後の列をつかむ
                    }
                    else if (right > x + EdgeSize)
                    {
                        break;
                    }
                }
            }
            else if (x >= 0 && x < area.Left && y >= area.Top - EdgeSize && y < area.Bottom)
            {
                int bottom = area.Top;
                for (int r = m_topRow; r < s.RowCount && bottom < area.Bottom; r++)
                {
                    bottom += RowHeightPx(r);
                    if (Math.Abs(y - bottom) <= EdgeSize)
                    {
                        kind = DragKind.RowHeight;
                        index = r;
                    }
                    else if (bottom > y + EdgeSize)
                    {
                        break;
                    }
                }
            }
            return kind != DragKind.None;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            SheetView s = ActiveSheet;
            if (EditMode)
                StopCellEditing();
            if (CanFocus && !Focused)
                Focus();
            if (s != null && e.Button == MouseButtons.Left && s.RowCount > 0 && s.ColumnCount > 0)
                BeginLeftDrag(s, e);
            base.OnMouseDown(e);
        }

        /// <summary>
        /// 左ボタン：境界なら幅・高さ変更、見出しなら行・列選択、セルなら範囲選択を始める
        /// </summary>
        private void BeginLeftDrag(SheetView s, MouseEventArgs e)
        {
            Rectangle area = DataArea;
            DragKind edge;
            int index;
            if (HitEdge(e.X, e.Y, out edge, out index))
            {
                // Any column or row edge under the pointer starts a resize. This stub checks no
                // Resizable setting for the column or row, which Spread does honour.
                m_drag = edge;
                m_resizeIndex = index;
                m_resizeStart = edge == DragKind.ColumnWidth ? e.X : e.Y;
                m_resizeOriginal = edge == DragKind.ColumnWidth ? s.GetColumnWidth(index) : s.GetRowHeight(index);
                m_resizeChanging = false;
                Capture = true;
                return;
            }
            bool ctrl = (ModifierKeys & Keys.Control) != 0;
            bool shift = (ModifierKeys & Keys.Shift) != 0;
            int row = RowAt(e.Y), column = ColumnAt(e.X);
            DragKind kind;
            if (e.Y < area.Top && e.X < area.Left)
            {
                // 左上の角：全選択
                s.ClearSelection();
                s.AddSelection(-1, -1, -1, -1);
                OnSelectionChanged(new SelectionChangedEventArgs(this, new CellRange(-1, -1, -1, -1)));
                return;
            }
            if (e.Y < area.Top && column >= 0)
            {
                kind = DragKind.Columns;
                row = shift ? m_anchorRow : Math.Max(0, s.ActiveRowIndex);
            }
            else if (e.X < area.Left && row >= 0)
            {
                kind = DragKind.Rows;
                column = shift ? m_anchorColumn : Math.Max(0, s.ActiveColumnIndex);
            }
            else if (row >= 0 && column >= 0)
            {
                kind = DragKind.Cells;
            }
            else
            {
                return;
            }
            m_keptRanges = ctrl ? s.GetSelections() : new CellRange[0];
            if (!shift || kind != m_lastSelectKind)
            {
                m_anchorRow = row;
                m_anchorColumn = column;
                s.SetActiveCell(row, column, true);
            }
            m_drag = kind;
            m_lastSelectKind = kind;
            m_dragRange = null;
            Capture = true;
            ExtendSelection(row, column);
        }

        private DragKind m_lastSelectKind = DragKind.None;

        /// <summary>
        /// 起点から (row, column) までを選択にする（変わった時だけ SelectionChanged）
        /// </summary>
        private void ExtendSelection(int row, int column)
        {
            SheetView s = ActiveSheet;
            m_extendRow = row;
            m_extendColumn = column;
            int r0 = Math.Min(m_anchorRow, row), r1 = Math.Max(m_anchorRow, row);
            int c0 = Math.Min(m_anchorColumn, column), c1 = Math.Max(m_anchorColumn, column);
            CellRange range;
            if (m_drag == DragKind.Rows)
                range = new CellRange(r0, -1, r1 - r0 + 1, -1);
            else if (m_drag == DragKind.Columns)
                range = new CellRange(-1, c0, -1, c1 - c0 + 1);
            else
                range = new CellRange(r0, c0, r1 - r0 + 1, c1 - c0 + 1);
            if (m_dragRange != null && m_dragRange.ToString() == range.ToString())
                return;
            m_dragRange = range;
            s.ClearSelection();
            foreach (CellRange kept in m_keptRanges)
                s.AddSelection(kept.Row, kept.Column, kept.RowCount, kept.ColumnCount);
            s.AddSelection(range.Row, range.Column, range.RowCount, range.ColumnCount);
            OnSelectionChanged(new SelectionChangedEventArgs(this, range));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            SheetView s = ActiveSheet;
            if (s != null && m_drag != DragKind.None)
                ContinueDrag(s, e);
            else if (s != null)
            {
                DragKind edge;
                int index;
                Rectangle area = DataArea;
                if (HitEdge(e.X, e.Y, out edge, out index))
                    Cursor = edge == DragKind.ColumnWidth ? Cursors.VSplit : Cursors.HSplit;
                else if (e.Y < area.Top && e.X >= area.Left && m_cursors.ContainsKey(CursorType.ColumnHeader))
                    Cursor = m_cursors[CursorType.ColumnHeader];
                else if (e.X < area.Left && e.Y >= area.Top && m_cursors.ContainsKey(CursorType.RowHeader))
                    Cursor = m_cursors[CursorType.RowHeader];
                else
                    Cursor = m_cursors.ContainsKey(CursorType.Normal) && m_cursors[CursorType.Normal] != null ? m_cursors[CursorType.Normal] : Cursors.Default;
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// ドラッグ中：幅・高さを変えるか、選択を広げる（表示範囲の外では 1 行・1 列ずつスクロール）
        /// </summary>
        private void ContinueDrag(SheetView s, MouseEventArgs e)
        {
            if (m_drag == DragKind.ColumnWidth || m_drag == DragKind.RowHeight)
            {
                bool columns = m_drag == DragKind.ColumnWidth;
                int size = Math.Max(0, m_resizeOriginal + (int)Math.Round(((columns ? e.X : e.Y) - m_resizeStart) / Zoom));
                int current = columns ? s.GetColumnWidth(m_resizeIndex) : s.GetRowHeight(m_resizeIndex);
                if (size == current)
                    return;
                if (columns)
                {
                    ColumnWidthChangingEventArgs ce = new ColumnWidthChangingEventArgs(m_resizeIndex, size);
                    OnColumnWidthChanging(ce);
                    if (ce.Cancel)
                        return;
                    s.SetColumnWidth(m_resizeIndex, size);
                }
                else
                {
                    RowHeightChangingEventArgs re = new RowHeightChangingEventArgs(m_resizeIndex, size);
                    OnRowHeightChanging(re);
                    if (re.Cancel)
                        return;
                    s.SetRowHeight(m_resizeIndex, size);
                }
                m_resizeChanging = true;
                OnSheetChanged(s);
                return;
            }
            Rectangle area = DataArea;
            int top = m_topRow, left = m_leftColumn;
            if (m_drag != DragKind.Columns)
            {
                if (e.Y >= area.Bottom && top < s.RowCount - 1)
                    top++;
                else if (e.Y < area.Top && top > 0)
                    top--;
            }
            if (m_drag != DragKind.Rows)
            {
                if (e.X >= area.Right && left < s.ColumnCount - 1)
                    left++;
                else if (e.X < area.Left && left > 0)
                    left--;
            }
            ScrollTo(top, left);
            int row = RowAt(Math.Max(area.Top, Math.Min(e.Y, area.Bottom - 1)));
            int column = ColumnAt(Math.Max(area.Left, Math.Min(e.X, area.Right - 1)));
            if (row < 0)
                row = LastVisibleRow();
            if (column < 0)
                column = LastVisibleColumn();
            ExtendSelection(m_drag == DragKind.Columns ? m_anchorRow : row, m_drag == DragKind.Rows ? m_anchorColumn : column);
        }

        private int LastVisibleRow()
        {
            SheetView s = ActiveSheet;
            return Math.Min(s.RowCount - 1, m_topRow + VisibleRowCount(m_topRow) - 1);
        }

        private int LastVisibleColumn()
        {
            SheetView s = ActiveSheet;
            return Math.Min(s.ColumnCount - 1, m_leftColumn + VisibleColumnCount(m_leftColumn) - 1);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            DragKind drag = m_drag;
            m_drag = DragKind.None;
            Capture = false;
            if (drag == DragKind.ColumnWidth && m_resizeChanging)
                OnColumnWidthChanged(new ColumnWidthChangedEventArgs(m_resizeIndex));
            else if (drag == DragKind.RowHeight && m_resizeChanging)
                OnRowHeightChanged(new RowHeightChangedEventArgs(m_resizeIndex));
            m_resizeChanging = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            SheetView s = ActiveSheet;
            if (s == null || e.Button != MouseButtons.Left)
                return;
            DragKind edge;
            int index;
            if (HitEdge(e.X, e.Y, out edge, out index))
                return;
            int row = RowAt(e.Y), column = ColumnAt(e.X);
            if (row < 0 || column < 0)
                return;
            if (s.ActiveRowIndex != row || s.ActiveColumnIndex != column)
                s.SetActiveCell(row, column, false);
            CellClickEventArgs ce = new CellClickEventArgs(this, row, column, e.X, e.Y, e.Button);
            OnCellDoubleClick(ce);
            if (!ce.Cancel)
                StartCellEditing(EventArgs.Empty, false);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            SheetView s = ActiveSheet;
            if (s == null)
                return;
            int steps = e.Delta / 120;
            if (steps == 0)
                steps = Math.Sign(e.Delta);
            // Ctrl+wheel always zooms here. Spread lets user zooming be turned off through its
            // AllowUserZoom setting, which this stub lacks.
            if ((ModifierKeys & Keys.Control) != 0)
            {
                float old = Zoom;
                float zoom = (float)Math.Round(Math.Max(0.1f, Math.Min(4f, old + 0.1f * steps)), 2);
                if (zoom == old)
                    return;
                OnUserZooming(new ZoomEventArgs(old, zoom));
                s.ZoomFactor = zoom;
                OnSheetChanged(s);
                return;
            }
            if (EditMode)
                StopCellEditing();
            ScrollTo(m_topRow - 3 * steps, m_leftColumn);
        }

        #endregion

        #region キー

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Enter:
                case Keys.Tab:
                case Keys.Escape:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// 編集中のキー：割り当てた動作、Enter で確定、Escape で取消、Tab で確定して右へ
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (EditMode && m_editor != null && m_editor.ContainsFocus)
            {
                Action action;
                if (m_editKeys.TryGetValue(keyData, out action))
                {
                    action.PerformAction(this);
                    return true;
                }
                switch (keyData)
                {
                    case Keys.Enter:
                        StopCellEditing();
                        return true;
                    case Keys.Escape:
                        CancelCellEditing();
                        return true;
                    case Keys.Tab:
                        StopCellEditing();
                        MoveActiveCell(0, 1, false);
                        return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// プログラムの KeyDown（base）が先。処理済みでなければ割り当て・移動・F2
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            SheetView s = ActiveSheet;
            if (e.Handled || e.SuppressKeyPress || s == null || EditMode || s.RowCount == 0 || s.ColumnCount == 0)
                return;
            Action action;
            if (m_gridKeys.TryGetValue(e.KeyData, out action))
            {
                action.PerformAction(this);
                e.Handled = true;
                return;
            }
            bool shift = e.Shift;
            switch (e.KeyCode)
            {
                case Keys.Up: MoveActiveCell(-1, 0, shift); break;
                case Keys.Down: MoveActiveCell(1, 0, shift); break;
                case Keys.Left: MoveActiveCell(0, -1, shift); break;
                case Keys.Right: MoveActiveCell(0, 1, shift); break;
                case Keys.PageUp: MoveActiveCell(-VisibleRowCount(m_topRow), 0, shift); break;
                case Keys.PageDown: MoveActiveCell(VisibleRowCount(m_topRow), 0, shift); break;
                case Keys.Home: MoveActiveCell(0, -s.ColumnCount, shift); break;
                case Keys.End: MoveActiveCell(0, s.ColumnCount, shift); break;
                case Keys.Enter: MoveActiveCell(shift ? -1 : 1, 0, false); break;
                case Keys.Tab: MoveActiveCell(0, shift ? -1 : 1, false); break;
                case Keys.F2: StartCellEditing(EventArgs.Empty, false); break;
                default: return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// 文字キーで編集を始め、その文字を入れる
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || EditMode || ActiveSheet == null || char.IsControl(e.KeyChar))
                return;
            if ((ModifierKeys & (Keys.Control | Keys.Alt)) != 0)
                return;
            StartCellEditing(EventArgs.Empty, false);
            if (EditMode && m_editor is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)m_editor;
                tb.Text = e.KeyChar.ToString();
                tb.SelectionStart = tb.TextLength;
                e.Handled = true;
            }
        }

        /// <summary>
        /// アクティブセルを動かす（extend：Shift で起点からの範囲を広げる）
        /// </summary>
        private void MoveActiveCell(int dRow, int dColumn, bool extend)
        {
            SheetView s = ActiveSheet;
            if (s == null || s.RowCount == 0 || s.ColumnCount == 0)
                return;
            if (extend)
            {
                if (m_lastSelectKind != DragKind.Cells || m_dragRange == null || s.ActiveRowIndex != m_anchorRow || s.ActiveColumnIndex != m_anchorColumn)
                {
                    m_anchorRow = m_extendRow = s.ActiveRowIndex;
                    m_anchorColumn = m_extendColumn = s.ActiveColumnIndex;
                }
                int toRow = Math.Max(0, Math.Min(s.RowCount - 1, m_extendRow + dRow));
                int toColumn = Math.Max(0, Math.Min(s.ColumnCount - 1, m_extendColumn + dColumn));
                m_drag = DragKind.Cells;
                m_lastSelectKind = DragKind.Cells;
                m_keptRanges = new CellRange[0];
                ExtendSelection(toRow, toColumn);
                m_drag = DragKind.None;
                ShowCell(toRow, toColumn);
                return;
            }
            int row = Math.Max(0, Math.Min(s.RowCount - 1, s.ActiveRowIndex + dRow));
            int column = Math.Max(0, Math.Min(s.ColumnCount - 1, s.ActiveColumnIndex + dColumn));
            s.SetActiveCell(row, column, true);
            s.AddSelection(row, column, 1, 1);
            m_anchorRow = m_extendRow = row;
            m_anchorColumn = m_extendColumn = column;
            m_lastSelectKind = DragKind.Cells;
            m_dragRange = null;
            ShowCell(row, column);
            OnSelectionChanged(new SelectionChangedEventArgs(this, new CellRange(row, column, 1, 1)));
        }

        private int m_extendRow, m_extendColumn;

        /// <summary>
        /// セルが見えるように最小限スクロールする
        /// </summary>
        private void ShowCell(int row, int column)
        {
            ScrollTo(FirstToShow(row, m_topRow, 3, true), FirstToShow(column, m_leftColumn, 3, false));
        }

        #endregion
    }
}
