// FarPoint Spread（表計算コントロール）の代替実装。プログラム側の呼び出しから書いたもの。
// コントロール側：キーに割り当てる Action と、コントロールのイベント引数・デリゲート。
using System;
using System.Windows.Forms;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// キーに割り当てる動作（sender は FpSpread）
    /// </summary>
    [Serializable]
    public abstract class Action
    {
        public abstract void PerformAction(object sender);
    }

    /// <summary>
    /// セルのクリック・ダブルクリックの引数
    /// </summary>
    public class CellClickEventArgs : EventArgs
    {
        /// <summary>
        /// Spread's CellClickEventArgs also reports whether a row or column header was clicked
        /// (RowHeader and ColumnHeader); this stub has no such properties, only the view, cell,
        /// mouse position, button and Cancel.
        /// </summary>
        public SpreadView View { get; private set; }
        public int Row { get; private set; }
        public int Column { get; private set; }
        public int X { get; private set; }
        public int Y { get; private set; }
        public MouseButtons Button { get; private set; }
        public bool Cancel { get; set; }

        public CellClickEventArgs(SpreadView view, int row, int column, int x, int y, MouseButtons button)
        {
            View = view;
            Row = row;
            Column = column;
            X = x;
            Y = y;
            Button = button;
        }
    }

    public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);

    /// <summary>
    /// 編集中のエディタの変更通知の引数
    /// </summary>
    public class EditorNotifyEventArgs : EventArgs
    {
        public SpreadView View { get; private set; }
        public Control EditingControl { get; private set; }
        public int Row { get; private set; }
        public int Column { get; private set; }

        public EditorNotifyEventArgs(SpreadView view, Control editingControl, int row, int column)
        {
            View = view;
            EditingControl = editingControl;
            Row = row;
            Column = column;
        }
    }

    public delegate void EditorNotifyEventHandler(object sender, EditorNotifyEventArgs e);

    /// <summary>
    /// 編集によるセル値の変更の引数
    /// </summary>
    public class ChangeEventArgs : EventArgs
    {
        public SpreadView View { get; private set; }
        public int Row { get; private set; }
        public int Column { get; private set; }

        public ChangeEventArgs(SpreadView view, int row, int column)
        {
            View = view;
            Row = row;
            Column = column;
        }
    }

    public delegate void ChangeEventHandler(object sender, ChangeEventArgs e);

    /// <summary>
    /// 選択範囲の変更の引数
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        public SpreadView View { get; private set; }
        public CellRange Range { get; private set; }

        public SelectionChangedEventArgs(SpreadView view, CellRange range)
        {
            View = view;
            Range = range;
        }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    /// <summary>
    /// 行の高さ変更中の引数
    /// </summary>
    public class RowHeightChangingEventArgs : EventArgs
    {
        public int Row { get; private set; }
        public int NewHeight { get; private set; }
        public bool Cancel { get; set; }

        public RowHeightChangingEventArgs(int row, int newHeight)
        {
            Row = row;
            NewHeight = newHeight;
        }
    }

    public delegate void RowHeightChangingEventHandler(object sender, RowHeightChangingEventArgs e);

    /// <summary>
    /// 行の高さ変更後の引数
    /// </summary>
    public class RowHeightChangedEventArgs : EventArgs
    {
        public int Row { get; private set; }

        public RowHeightChangedEventArgs(int row)
        {
            Row = row;
        }
    }

    public delegate void RowHeightChangedEventHandler(object sender, RowHeightChangedEventArgs e);

    /// <summary>
    /// 利用者によるズームの引数
    /// </summary>
    public class ZoomEventArgs : EventArgs
    {
        public float OldZoomFactor { get; private set; }
        public float NewZoomFactor { get; private set; }

        public ZoomEventArgs(float oldZoomFactor, float newZoomFactor)
        {
            OldZoomFactor = oldZoomFactor;
            NewZoomFactor = newZoomFactor;
        }
    }

    public delegate void ZoomEventHandler(object sender, ZoomEventArgs e);
}
