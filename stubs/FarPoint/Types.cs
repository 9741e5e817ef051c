// FarPoint Spread（表計算コントロール）の代替実装。プログラム側の呼び出しから書いたもの。
// 範囲・列挙型・イベント引数・クリップボード用データ・印刷設定。
using System;
using System.Drawing.Printing;

namespace FarPoint.Win.Spread.Model
{
    /// <summary>
    /// セル範囲（-1 は行全体・列全体）
    /// </summary>
    [Serializable]
    public class CellRange
    {
        public int Row;
        public int Column;
        public int RowCount;
        public int ColumnCount;

        public CellRange(int row, int column, int rowCount, int columnCount)
        {
            Row = row;
            Column = column;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        /// <summary>
        /// セルが範囲に含まれるか
        /// </summary>
        public bool Contains(int row, int column)
        {
            return (Row == -1 || (row >= Row && row < Row + RowCount))
                && (Column == -1 || (column >= Column && column < Column + ColumnCount));
        }

        public override string ToString()
        {
            return string.Format("{0},{1},{2},{3}", Row, Column, RowCount, ColumnCount);
        }
    }
}

namespace FarPoint.Win.Spread
{
    using FarPoint.Win.Spread.Model;

    public enum TabStripPolicy { AsNeeded, Always, Never }
    public enum SplitBoxPolicy { AsNeeded, Always, Never }
    public enum CursorType { Normal, ColumnHeader, RowHeader }
    public enum NonEmptyItemFlag { Data, Style, Tag }
    public enum VerticalPosition { Nearest, Top, Center, Bottom }
    public enum HorizontalPosition { Nearest, Left, Center, Right }
    public enum ClipboardPasteOptions { All, Values, Formulas }
    public enum PrintOrientation { Auto, Portrait, Landscape }
    public enum PrintPageOrder { Auto, DownThenOver, OverThenDown }

    /// <summary>
    /// シートのセル変更イベントの引数
    /// </summary>
    public class SheetViewEventArgs : EventArgs
    {
        public int Row { get; private set; }
        public int Column { get; private set; }
        public int RowCount { get; private set; }
        public int ColumnCount { get; private set; }

        public SheetViewEventArgs(int row, int column, int rowCount, int columnCount)
        {
            Row = row;
            Column = column;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }
    }

    public delegate void SheetViewEventHandler(object sender, SheetViewEventArgs e);

    /// <summary>
    /// クリップボードにコピーしたセル（値・数式・セル型）
    /// </summary>
    [Serializable]
    public class CellInfoRange
    {
        public int RowCount;
        public int ColumnCount;
        /// <summary>行全体をコピーした時のみ null 以外</summary>
        public object RowHeader;
        /// <summary>列全体をコピーした時のみ null 以外</summary>
        public object ColumnHeader;
        internal object[,] Values;
        internal string[,] Formulas;
        internal CellType.ICellType[,] CellTypes;
    }

    /// <summary>
    /// 行のクリップボードデータ（存在確認のみ）
    /// </summary>
    [Serializable]
    public class RowClipInfoRange
    {
    }

    /// <summary>
    /// 余白（1/100 インチ）
    /// </summary>
    [Serializable]
    public class PrintMargin
    {
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }

        public PrintMargin()
        {
        }

        public PrintMargin(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public PrintMargin Clone()
        {
            return new PrintMargin(Left, Top, Right, Bottom);
        }
    }

    /// <summary>
    /// シートの印刷設定
    /// </summary>
    [Serializable]
    public class PrintInfo
    {
        public string Printer { get; set; }
        public string JobName { get; set; }
        public PrintMargin Margin { get; set; }
        public bool Preview { get; set; }
        [NonSerialized]
        private PaperSize _paperSize;
        private string _paperName;
        private int _paperWidth, _paperHeight;
        public PrintOrientation Orientation { get; set; }
        public PrintPageOrder PageOrder { get; set; }
        public bool ShowGrid { get; set; }
        public bool ShowBorder { get; set; }
        public bool UseMax { get; set; }
        public bool ShowShadows { get; set; }

        public PrintInfo()
        {
            Margin = new PrintMargin(50, 50, 50, 50);
            Orientation = PrintOrientation.Portrait;
            PageOrder = PrintPageOrder.DownThenOver;
            ShowGrid = true;
            ShowBorder = true;
            UseMax = true;
            ShowShadows = true;
            JobName = "";
        }

        /// <summary>
        /// 用紙（null なら既定）
        /// </summary>
        public PaperSize PaperSize
        {
            get
            {
                if (_paperSize == null && _paperName != null)
                    _paperSize = new PaperSize(_paperName, _paperWidth, _paperHeight);
                return _paperSize;
            }
            set
            {
                _paperSize = value;
                _paperName = value == null ? null : value.PaperName;
                _paperWidth = value == null ? 0 : value.Width;
                _paperHeight = value == null ? 0 : value.Height;
            }
        }

        internal PrintInfo Clone()
        {
            PrintInfo pi = (PrintInfo)MemberwiseClone();
            pi.Margin = Margin == null ? null : Margin.Clone();
            return pi;
        }
    }
}
