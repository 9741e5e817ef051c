// FarPoint Spread（表計算コントロール）の代替実装。プログラム側の呼び出しから書いたもの。
// シートのクリップボード操作（タブ区切り文字列と CellInfoRange を載せた DataObject）。
using System;
using System.Text;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public partial class SheetView
    {
        /// <summary>
        /// 選択範囲（なければアクティブセル）をコピーする
        /// </summary>
        public void ClipboardCopy()
        {
            CellRange r = GetSelection(0) ?? new CellRange(m_activeRow, m_activeColumn, 1, 1);
            ClipboardCopy(r);
        }

        /// <summary>
        /// 範囲をクリップボードにコピーする
        /// </summary>
        public void ClipboardCopy(CellRange range)
        {
            DataObject data = CreateDataObject(range);
            if (data != null)
                Clipboard.SetDataObject(data, false);
        }

        /// <summary>
        /// 範囲のセルを載せた DataObject（タブ区切り文字列と CellInfoRange）
        /// </summary>
        public DataObject CreateDataObject(CellRange range)
        {
            int row = range.Row, column = range.Column, rowCount = range.RowCount, columnCount = range.ColumnCount;
            bool wholeColumns = row < 0 || (row == 0 && rowCount >= RowCount);
            bool wholeRows = column < 0 || (column == 0 && columnCount >= m_columnCount);
            Normalize(ref row, ref rowCount, RowCount);
            Normalize(ref column, ref columnCount, m_columnCount);
            if (rowCount <= 0 || columnCount <= 0)
                return null;
            CellInfoRange info = new CellInfoRange();
            info.RowCount = rowCount;
            info.ColumnCount = columnCount;
            info.RowHeader = wholeRows ? (object)rowCount : null;
            info.ColumnHeader = wholeColumns ? (object)columnCount : null;
            info.Values = new object[rowCount, columnCount];
            info.Formulas = new string[rowCount, columnCount];
            info.CellTypes = new ICellType[rowCount, columnCount];
            StringBuilder sb = new StringBuilder();
            for (int r = 0; r < rowCount; r++)
            {
                for (int c = 0; c < columnCount; c++)
                {
                    CellData d = GetData(row + r, column + c);
                    if (d != null)
                    {
                        info.Values[r, c] = d.Value;
                        info.Formulas[r, c] = d.Formula;
                        info.CellTypes[r, c] = d.CellType;
                    }
                    if (c > 0)
                        sb.Append('\t');
                    sb.Append(GetText(row + r, column + c));
                }
                sb.Append("\r\n");
            }
            DataObject data = new DataObject();
            data.SetData(DataFormats.UnicodeText, sb.ToString());
            data.SetData(DataFormats.Text, sb.ToString());
            data.SetData(typeof(CellInfoRange).FullName, info);
            return data;
        }

        /// <summary>
        /// クリップボードの内容を範囲に貼り付ける（範囲が元の整数倍なら繰り返す）
        /// </summary>
        public void ClipboardPaste(ClipboardPasteOptions options, IDataObject data, CellRange target)
        {
            if (data == null || target == null)
                return;
            int row = target.Row, column = target.Column, rowCount = target.RowCount, columnCount = target.ColumnCount;
            Normalize(ref row, ref rowCount, RowCount);
            Normalize(ref column, ref columnCount, m_columnCount);
            CellInfoRange info = data.GetDataPresent(typeof(CellInfoRange).FullName)
                ? data.GetData(typeof(CellInfoRange).FullName) as CellInfoRange : null;
            if (info == null)
                info = FromText(data.GetData(DataFormats.UnicodeText) as string ?? data.GetData(DataFormats.Text) as string);
            if (info == null || info.RowCount <= 0 || info.ColumnCount <= 0)
                return;
            int nRows = rowCount > info.RowCount && rowCount % info.RowCount == 0 ? rowCount : info.RowCount;
            int nCols = columnCount > info.ColumnCount && columnCount % info.ColumnCount == 0 ? columnCount : info.ColumnCount;
            nRows = Math.Min(nRows, RowCount - row);
            nCols = Math.Min(nCols, m_columnCount - column);
            if (nRows <= 0 || nCols <= 0)
                return;
            for (int r = 0; r < nRows; r++)
            {
                for (int c = 0; c < nCols; c++)
                {
                    int sr = r % info.RowCount, sc = c % info.ColumnCount;
                    CellData d = GetOrAddData(row + r, column + c);
                    // The formula text goes to each target cell unchanged, so a relative reference
                    // such as A1 still points at the same cell after the paste. FarPoint Spread
                    // shifts relative references by the distance between the source and the target
                    // cell.
                    d.Formula = options == ClipboardPasteOptions.Values || info.Formulas == null ? null : info.Formulas[sr, sc];
                    d.Expr = null;
                    d.Value = info.Values[sr, sc];
                    if (options == ClipboardPasteOptions.All && info.CellTypes != null && info.CellTypes[sr, sc] != null)
                        d.CellType = info.CellTypes[sr, sc];
                }
            }
            CountFormulas();
            OnCellChanged(row, column, nRows, nCols);
        }

        /// <summary>
        /// タブ区切り文字列を貼り付けデータにする
        /// </summary>
        private CellInfoRange FromText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            string[] lines = text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            int cols = 1;
            foreach (string l in lines)
                cols = Math.Max(cols, l.Split('\t').Length);
            CellInfoRange info = new CellInfoRange();
            info.RowCount = lines.Length;
            info.ColumnCount = cols;
            info.Values = new object[lines.Length, cols];
            for (int r = 0; r < lines.Length; r++)
            {
                string[] f = lines[r].Split('\t');
                for (int c = 0; c < f.Length; c++)
                    info.Values[r, c] = f[c].Length == 0 ? null : f[c];
            }
            return info;
        }
    }
}
