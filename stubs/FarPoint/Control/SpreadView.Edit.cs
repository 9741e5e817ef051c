// FarPoint Spread（表計算コントロール）の代替実装。プログラム側の呼び出しから書いたもの。
// セル内編集（セル型が出すエディタをセルの上に置く）と、コントロールのイベント。
using System;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;

namespace FarPoint.Win.Spread
{
    public partial class SpreadView
    {
        private Control m_editor;
        private ICellType m_editType;
        private int m_editRow, m_editColumn;
        /// <summary>エディタの文字を利用者が変えたか</summary>
        private bool m_editDirty;
        /// <summary>プログラムからエディタの文字を入れている間（EditChange を出さない）</summary>
        private bool m_editFilling;

        #region イベント

        public event CellClickEventHandler CellDoubleClick;
        public event EventHandler EditModeOn;
        public event EventHandler EditModeOff;
        public event EditorNotifyEventHandler EditChange;
        public event ChangeEventHandler Change;
        public event SelectionChangedEventHandler SelectionChanged;
        public event ColumnWidthChangingEventHandler ColumnWidthChanging;
        public event ColumnWidthChangedEventHandler ColumnWidthChanged;
        public event RowHeightChangingEventHandler RowHeightChanging;
        public event RowHeightChangedEventHandler RowHeightChanged;
        public event ZoomEventHandler UserZooming;

        protected virtual void OnCellDoubleClick(CellClickEventArgs e)
        {
            if (CellDoubleClick != null)
                CellDoubleClick(this, e);
        }

        protected virtual void OnEditModeOn(EventArgs e)
        {
            if (EditModeOn != null)
                EditModeOn(this, e);
        }

        protected virtual void OnEditModeOff(EventArgs e)
        {
            if (EditModeOff != null)
                EditModeOff(this, e);
        }

        protected virtual void OnEditChange(EditorNotifyEventArgs e)
        {
            if (EditChange != null)
                EditChange(this, e);
        }

        protected virtual void OnChange(ChangeEventArgs e)
        {
            if (Change != null)
                Change(this, e);
        }

        protected virtual void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, e);
        }

        protected virtual void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
        {
            if (ColumnWidthChanging != null)
                ColumnWidthChanging(this, e);
        }

        protected virtual void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            if (ColumnWidthChanged != null)
                ColumnWidthChanged(this, e);
        }

        protected virtual void OnRowHeightChanging(RowHeightChangingEventArgs e)
        {
            if (RowHeightChanging != null)
                RowHeightChanging(this, e);
        }

        protected virtual void OnRowHeightChanged(RowHeightChangedEventArgs e)
        {
            if (RowHeightChanged != null)
                RowHeightChanged(this, e);
        }

        protected virtual void OnUserZooming(ZoomEventArgs e)
        {
            if (UserZooming != null)
                UserZooming(this, e);
        }

        #endregion

        /// <summary>
        /// セルを編集中か（true を入れると編集を始め、false で確定する）
        /// </summary>
        public bool EditMode
        {
            get { return m_editor != null; }
            set
            {
                if (value)
                    StartCellEditing(EventArgs.Empty, false);
                else
                    StopCellEditing();
            }
        }

        /// <summary>
        /// 編集中のエディタ（編集していなければ null）
        /// </summary>
        public Control EditingControl
        {
            get { return m_editor; }
        }

        /// <summary>
        /// アクティブセルの編集を始める（セル型がエディタを出さないセルは何もしない）
        /// </summary>
        public void StartCellEditing(EventArgs e, bool selectAll)
        {
            SheetView s = ActiveSheet;
            if (m_editor != null || s == null)
                return;
            int row = s.ActiveRowIndex, column = s.ActiveColumnIndex;
            if (row < 0 || column < 0 || row >= s.RowCount || column >= s.ColumnCount)
                return;
            ICellType ct = s.GetCellTypeOrDefault(row, column);
            float zoom = Zoom;
            m_editFilling = true;
            Control editor = ct.GetEditorControl(s.GetValue(row, column), zoom);
            m_editFilling = false;
            if (editor == null)
                return;
            ShowCell(row, column);
            m_editType = ct;
            m_editRow = row;
            m_editColumn = column;
            m_editDirty = false;
            m_editor = editor;
            editor.Font = ZoomedFont(zoom);
            editor.TextChanged += Editor_TextChanged;
            editor.LostFocus += Editor_LostFocus;
            if (editor.Parent != this)
                Controls.Add(editor);
            MoveEditor();
            editor.Visible = true;
            editor.BringToFront();
            editor.Focus();
            TextBoxBase tb = editor as TextBoxBase;
            if (tb != null)
            {
                if (selectAll)
                    tb.SelectAll();
                else
                    tb.Select(tb.TextLength, 0);
            }
            Invalidate();
            OnEditModeOn(EventArgs.Empty);
        }

        /// <summary>
        /// 編集を確定する：エディタの値をセルに入れ、EditModeOff、値が変わっていれば Change
        /// </summary>
        public void StopCellEditing()
        {
            if (m_editor == null)
                return;
            Control editor = m_editor;
            SheetView s = ActiveSheet;
            object value = m_editType.GetEditorValue(editor);
            bool dirty = m_editDirty;
            int row = m_editRow, column = m_editColumn;
            CloseEditor();
            if (s != null && dirty)
                s.SetValue(row, column, value);
            OnEditModeOff(EventArgs.Empty);
            if (dirty)
                OnChange(new ChangeEventArgs(this, row, column));
        }

        /// <summary>
        /// 編集を取り消す（セルは変えない）
        /// </summary>
        public void CancelCellEditing()
        {
            if (m_editor != null)
                CloseEditor();
        }

        /// <summary>
        /// エディタを外してフォーカスを戻す
        /// </summary>
        private void CloseEditor()
        {
            Control editor = m_editor;
            m_editor = null;
            m_editType = null;
            editor.TextChanged -= Editor_TextChanged;
            editor.LostFocus -= Editor_LostFocus;
            bool hadFocus = editor.ContainsFocus;
            editor.Visible = false;
            if (editor.Parent == this)
                Controls.Remove(editor);
            if (hadFocus && CanFocus)
                Focus();
            Invalidate();
        }

        /// <summary>
        /// エディタを編集中のセルの位置に合わせる
        /// </summary>
        private void MoveEditor()
        {
            if (m_editor == null || ActiveSheet == null)
                return;
            Rectangle rc = CellRectangle(m_editRow, m_editColumn);
            rc.Width = Math.Max(8, rc.Width - 1);
            rc.Height = Math.Max(8, rc.Height - 1);
            m_editor.Bounds = rc;
            m_editor.Visible = Rectangle.Intersect(rc, DataArea).Width > 0;
        }

        private void Editor_TextChanged(object sender, EventArgs e)
        {
            if (m_editFilling || m_editor == null)
                return;
            m_editDirty = true;
            OnEditChange(new EditorNotifyEventArgs(this, m_editor, m_editRow, m_editColumn));
        }

        /// <summary>
        /// フォーカスがコントロールの外へ移ったら確定する
        /// </summary>
        private void Editor_LostFocus(object sender, EventArgs e)
        {
            if (m_editor == null || !IsHandleCreated)
                return;
            BeginInvoke((MethodInvoker)delegate
            {
                if (m_editor != null && !ContainsFocus)
                    StopCellEditing();
            });
        }
    }
}
