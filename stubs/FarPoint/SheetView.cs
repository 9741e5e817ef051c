// FarPoint Spread（表計算コントロール）の代替実装。プログラム側の呼び出しから書いたもの。
// シート：疎なセル格納、行・列のサイズ、選択、アクティブセル、数式の自動再計算、クリップボード。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// セルのデータ
    /// </summary>
    [Serializable]
    internal class CellData
    {
        public object Value;
        public string Formula;
        [NonSerialized]
        public FormulaEngine.Node Expr;
        public ICellType CellType;

        public CellData Copy()
        {
            return (CellData)MemberwiseClone();
        }
    }

    /// <summary>
    /// 行・列の属性
    /// </summary>
    [Serializable]
    internal class AxisInfo
    {
        public int Size = -1;
        public bool PageBreak;
        public object[] Header;

        public AxisInfo Copy()
        {
            AxisInfo a = (AxisInfo)MemberwiseClone();
            if (Header != null)
                a.Header = (object[])Header.Clone();
            return a;
        }
    }

    /// <summary>
    /// シート
    /// </summary>
    [Serializable]
    public partial class SheetView : IDisposable
    {
        /// <summary>既定の行の高さ・列幅（拡大前のピクセル）</summary>
        public const int DefaultRowHeight = 20;
        public const int DefaultColumnWidth = 60;

        internal List<Dictionary<int, CellData>> m_rows = new List<Dictionary<int, CellData>>();
        internal List<AxisInfo> m_rowInfo = new List<AxisInfo>();
        internal List<AxisInfo> m_colInfo = new List<AxisInfo>();
        internal List<CellRange> m_selections = new List<CellRange>();
        private int m_columnCount;
        private int m_headerRowCount = 1;
        private int m_activeRow, m_activeColumn;
        private float m_zoom = 1f;
        private PrintInfo m_printInfo = new PrintInfo();
        [NonSerialized]
        private FpSpread m_spread;
        private int m_formulaCount;
        [NonSerialized]
        private bool m_inRecalc;
        [NonSerialized]
        private int m_updateLevel;

        /// <summary>セルの値が変わった時</summary>
        [field: NonSerialized]
        public event SheetViewEventHandler CellChanged;

        public SheetView()
        {
            StartingColumnNumber = 1;
            SheetName = "Sheet1";
            RowCount = 500;
            ColumnCount = 26;
        }

        #region 構成

        /// <summary>所有するコントロール（Sheets.Add で設定）</summary>
        public FpSpread FpSpread
        {
            get { return m_spread; }
            set { m_spread = value; }
        }

        public string SheetName { get; set; }

        /// <summary>自動列名の開始番号（列 i の名前は Letters(i + StartingColumnNumber)、Letters(1)="A"）</summary>
        public int StartingColumnNumber { get; set; }

        /// <summary>アクティブ行の行ヘッダに印を描く</summary>
        public bool ShowRowSelector { get; set; }

        public PrintInfo PrintInfo
        {
            get { return m_printInfo; }
            set { m_printInfo = value ?? new PrintInfo(); }
        }

        public float ZoomFactor
        {
            get { return m_zoom; }
            set
            {
                m_zoom = Math.Max(0.1f, Math.Min(4f, value));
                Repaint();
            }
        }

        public int RowCount
        {
            get { return m_rows.Count; }
            set
            {
                value = Math.Max(0, value);
                if (value < m_rows.Count)
                {
                    m_rows.RemoveRange(value, m_rows.Count - value);
                    m_rowInfo.RemoveRange(value, m_rowInfo.Count - value);
                    CountFormulas();
                }
                while (m_rows.Count < value)
                {
                    m_rows.Add(null);
                    m_rowInfo.Add(new AxisInfo());
                }
                ClampActive();
                RecalculateAll();
                Repaint();
            }
        }

        public int ColumnCount
        {
            get { return m_columnCount; }
            set
            {
                value = Math.Max(0, value);
                if (value < m_columnCount)
                {
                    RemoveColumnData(value, m_columnCount - value);
                }
                else
                {
                    while (m_colInfo.Count < value)
                        m_colInfo.Add(new AxisInfo());
                    m_columnCount = value;
                }
                ClampActive();
                RecalculateAll();
                Repaint();
            }
        }

        public Rows Rows
        {
            get { return new Rows(this); }
        }

        public Columns Columns
        {
            get { return new Columns(this); }
        }

        public Cells Cells
        {
            get { return new Cells(this); }
        }

        public SheetColumnHeader ColumnHeader
        {
            get { return new SheetColumnHeader(this); }
        }

        /// <summary>列ヘッダの行数</summary>
        public int ColumnHeaderRowCount
        {
            get { return m_headerRowCount; }
            set
            {
                m_headerRowCount = Math.Max(0, value);
                Repaint();
            }
        }

        /// <summary>
        /// 複製（値・数式・セル型・サイズ・ヘッダ・印刷設定。イベントの登録先は含まない）
        /// </summary>
        public SheetView Clone()
        {
            SheetView s = (SheetView)MemberwiseClone();
            s.CellChanged = null;
            s.m_spread = null;
            s.m_updateLevel = 0;
            s.m_inRecalc = false;
            s.m_rows = new List<Dictionary<int, CellData>>(m_rows.Count);
            foreach (Dictionary<int, CellData> row in m_rows)
            {
                Dictionary<int, CellData> copy = null;
                if (row != null)
                {
                    copy = new Dictionary<int, CellData>(row.Count);
                    foreach (KeyValuePair<int, CellData> kv in row)
                        copy.Add(kv.Key, kv.Value.Copy());
                }
                s.m_rows.Add(copy);
            }
            s.m_rowInfo = m_rowInfo.ConvertAll(a => a.Copy());
            s.m_colInfo = m_colInfo.ConvertAll(a => a.Copy());
            s.m_selections = m_selections.ConvertAll(r => new CellRange(r.Row, r.Column, r.RowCount, r.ColumnCount));
            s.m_printInfo = m_printInfo.Clone();
            return s;
        }

        public void Dispose()
        {
            CellChanged = null;
            m_spread = null;
            m_rows.Clear();
            m_rowInfo.Clear();
            m_colInfo.Clear();
            m_selections.Clear();
            m_columnCount = 0;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (m_selections == null)
                m_selections = new List<CellRange>();
        }

        /// <summary>
        /// 表示の更新をコントロールに依頼する
        /// </summary>
        internal void Repaint()
        {
            if (m_spread != null && m_updateLevel == 0)
                m_spread.OnSheetChanged(this);
        }

        #endregion

        #region セル

        internal bool InRange(int row, int column)
        {
            return row >= 0 && column >= 0 && row < m_rows.Count && column < m_columnCount;
        }

        internal CellData GetData(int row, int column)
        {
            if (!InRange(row, column) || m_rows[row] == null)
                return null;
            CellData d;
            m_rows[row].TryGetValue(column, out d);
            return d;
        }

        internal CellData GetOrAddData(int row, int column)
        {
            Dictionary<int, CellData> dict = m_rows[row];
            if (dict == null)
                m_rows[row] = dict = new Dictionary<int, CellData>();
            CellData d;
            if (!dict.TryGetValue(column, out d))
                dict.Add(column, d = new CellData());
            return d;
        }

        /// <summary>
        /// セルの値（数式セルは計算結果）
        /// </summary>
        public object GetValue(int row, int column)
        {
            CellData d = GetData(row, column);
            return d == null ? null : d.Value;
        }

        /// <summary>
        /// 値を設定する（数式は消える）
        /// </summary>
        public void SetValue(int row, int column, object value)
        {
            if (!InRange(row, column))
                return;
            CellData d = GetOrAddData(row, column);
            if (d.Formula != null)
                m_formulaCount--;
            d.Formula = null;
            d.Expr = null;
            d.Value = value;
            OnCellChanged(row, column);
        }

        /// <summary>
        /// セル型で書式化した文字列
        /// </summary>
        public string GetText(int row, int column)
        {
            if (!InRange(row, column))
                return "";
            return GetCellTypeOrDefault(row, column).Format(GetValue(row, column));
        }

        /// <summary>
        /// 文字列をセル型で解析して設定する
        /// </summary>
        public void SetText(int row, int column, string text)
        {
            if (!InRange(row, column))
                return;
            SetValue(row, column, GetCellTypeOrDefault(row, column).Parse(text));
        }

        /// <summary>
        /// 数式を設定する（"" で数式を消す）。構文が誤っていれば例外
        /// </summary>
        public void SetFormula(int row, int column, string formula)
        {
            if (!InRange(row, column))
                return;
            if (string.IsNullOrEmpty(formula))
            {
                CellData old = GetData(row, column);
                if (old != null && old.Formula != null)
                {
                    m_formulaCount--;
                    old.Formula = null;
                    old.Expr = null;
                    OnCellChanged(row, column);
                }
                return;
            }
            FormulaEngine.Node expr = FormulaEngine.Parse(formula);
            CellData d = GetOrAddData(row, column);
            if (d.Formula == null)
                m_formulaCount++;
            d.Formula = formula;
            d.Expr = expr;
            d.Value = null;
            OnCellChanged(row, column, 1, 1, true);
        }

        public ICellType GetCellType(int row, int column)
        {
            CellData d = GetData(row, column);
            return d == null ? null : d.CellType;
        }

        public void SetCellType(int row, int column, ICellType cellType)
        {
            if (!InRange(row, column))
                return;
            GetOrAddData(row, column).CellType = cellType;
            Repaint();
        }

        private static readonly GeneralCellType s_defaultType = new GeneralCellType();

        /// <summary>
        /// セル型（未設定なら汎用型）
        /// </summary>
        public ICellType GetCellTypeOrDefault(int row, int column)
        {
            return GetCellType(row, column) ?? s_defaultType;
        }

        /// <summary>
        /// 範囲のデータを消す（dataOnly=false ならセル型も消す）
        /// </summary>
        public void ClearRange(int row, int column, int rowCount, int columnCount, bool dataOnly)
        {
            Normalize(ref row, ref rowCount, m_rows.Count);
            Normalize(ref column, ref columnCount, m_columnCount);
            bool changed = false;
            for (int r = row; r < row + rowCount; r++)
            {
                if (m_rows[r] == null)
                    continue;
                for (int c = column; c < column + columnCount; c++)
                {
                    CellData d;
                    if (!m_rows[r].TryGetValue(c, out d))
                        continue;
                    d.Value = null;
                    d.Formula = null;
                    d.Expr = null;
                    if (!dataOnly)
                        m_rows[r].Remove(c);
                    changed = true;
                }
            }
            if (changed)
            {
                CountFormulas();
                OnCellChanged(row, column, rowCount, columnCount);
            }
        }

        private static void Normalize(ref int start, ref int count, int max)
        {
            if (start < 0 || count < 0)
            {
                start = 0;
                count = max;
            }
            if (start + count > max)
                count = Math.Max(0, max - start);
        }

        /// <summary>
        /// データのある最後の行（なければ -1）
        /// </summary>
        public int GetLastNonEmptyRow(NonEmptyItemFlag flag)
        {
            // The flag argument is not read in this stub, so a row counts only when a cell holds a
            // value or a formula; in Spread, the flag chooses which kinds of item (data, style,
            // tag and others) make a row count as non-empty.
            for (int r = m_rows.Count - 1; r >= 0; r--)
            {
                if (m_rows[r] == null)
                    continue;
                foreach (CellData d in m_rows[r].Values)
                {
                    if (d.Value != null || d.Formula != null)
                        return r;
                }
            }
            return -1;
        }

        /// <summary>
        /// データのある最後の列（なければ -1）
        /// </summary>
        public int GetLastNonEmptyColumn(NonEmptyItemFlag flag)
        {
            // As with the row search above, the flag is ignored here and only values and formulas
            // are checked, whereas Spread uses the flag to decide what makes a column non-empty.
            int last = -1;
            foreach (Dictionary<int, CellData> row in m_rows)
            {
                if (row == null)
                    continue;
                foreach (KeyValuePair<int, CellData> kv in row)
                {
                    if (kv.Key > last && (kv.Value.Value != null || kv.Value.Formula != null))
                        last = kv.Key;
                }
            }
            return last;
        }

        /// <summary>
        /// A1 形式の名前からセルを得る（参照でなければ null）
        /// </summary>
        internal Cell GetCellByName(string name)
        {
            int row, column;
            if (!FormulaEngine.TryParseReference(name, out row, out column) || !InRange(row, column))
                return null;
            return new Cell(this, row, column);
        }

        /// <summary>
        /// 列の自動名（"A", "B", ..., "Z", "AA", ...）
        /// </summary>
        public string GetColumnLabel(int column)
        {
            return FormulaEngine.ColumnLetters(column + StartingColumnNumber - 1);
        }

        #endregion

        #region 変更通知と再計算

        internal void OnCellChanged(int row, int column)
        {
            OnCellChanged(row, column, 1, 1);
        }

        /// <param name="formulaSet">数式を設定したとき：設定したセルは知らせず、再計算で値の変わったほかのセルだけを知らせる
        /// （設定した側が値を読む）</param>
        internal void OnCellChanged(int row, int column, int rowCount, int columnCount, bool formulaSet = false)
        {
            if (m_updateLevel > 0)
                return;
            List<int[]> changed = Recalculate();
            if (CellChanged != null)
            {
                CellRange range = new CellRange(row, column, rowCount, columnCount);
                if (!formulaSet)
                    CellChanged(this, new SheetViewEventArgs(row, column, rowCount, columnCount));
                foreach (int[] rc in changed)
                {
                    if (!range.Contains(rc[0], rc[1]))
                        CellChanged(this, new SheetViewEventArgs(rc[0], rc[1], 1, 1));
                }
            }
            Repaint();
        }

        /// <summary>
        /// すべての数式を再計算し、値の変わった数式セルについて CellChanged を発行する
        /// </summary>
        internal void RecalculateAll()
        {
            List<int[]> changed = Recalculate();
            if (CellChanged != null)
            {
                foreach (int[] rc in changed)
                    CellChanged(this, new SheetViewEventArgs(rc[0], rc[1], 1, 1));
            }
        }

        /// <summary>
        /// すべての数式を再計算し、値の変わった数式セルを返す
        /// </summary>
        private List<int[]> Recalculate()
        {
            List<int[]> changed = new List<int[]>();
            if (m_inRecalc || m_formulaCount <= 0 || m_updateLevel > 0)
                return changed;
            List<int[]> formulas = new List<int[]>();
            for (int r = 0; r < m_rows.Count; r++)
            {
                if (m_rows[r] == null)
                    continue;
                foreach (KeyValuePair<int, CellData> kv in m_rows[r])
                {
                    if (kv.Value.Formula != null)
                        formulas.Add(new int[] { r, kv.Key });
                }
            }
            m_inRecalc = true;
            try
            {
                FormulaEngine.Evaluator ev = new FormulaEngine.Evaluator(this);
                foreach (int[] rc in formulas)
                {
                    CellData d = GetData(rc[0], rc[1]);
                    object before = d.Value;
                    ev.EvaluateCell(rc[0], rc[1]);
                    if (!Equals(before, d.Value))
                        changed.Add(rc);
                }
            }
            finally
            {
                m_inRecalc = false;
            }
            return changed;
        }

        /// <summary>
        /// 数式セルの数を数え直す
        /// </summary>
        internal void CountFormulas()
        {
            int n = 0;
            foreach (Dictionary<int, CellData> row in m_rows)
            {
                if (row == null)
                    continue;
                foreach (CellData d in row.Values)
                {
                    if (d.Formula != null)
                        n++;
                }
            }
            m_formulaCount = n;
        }

        /// <summary>
        /// まとめて変更する間、イベント・再計算・再描画を止める
        /// </summary>
        public void BeginUpdate()
        {
            m_updateLevel++;
        }

        /// <summary>
        /// まとめての変更を終え、再計算と再描画をする
        /// </summary>
        public void EndUpdate()
        {
            if (m_updateLevel > 0 && --m_updateLevel == 0)
            {
                CountFormulas();
                RecalculateAll();
                Repaint();
            }
        }

        #endregion

        #region 行・列

        public int GetRowHeight(int row)
        {
            if (row < 0 || row >= m_rowInfo.Count || m_rowInfo[row].Size < 0)
                return DefaultRowHeight;
            return m_rowInfo[row].Size;
        }

        public void SetRowHeight(int row, int height)
        {
            if (row < 0 || row >= m_rowInfo.Count)
                return;
            m_rowInfo[row].Size = Math.Max(0, height);
            Repaint();
        }

        public int GetColumnWidth(int column)
        {
            if (column < 0 || column >= m_columnCount || m_colInfo[column].Size < 0)
                return DefaultColumnWidth;
            return m_colInfo[column].Size;
        }

        public void SetColumnWidth(int column, int width)
        {
            if (column < 0 || column >= m_columnCount)
                return;
            m_colInfo[column].Size = Math.Max(0, width);
            Repaint();
        }

        /// <summary>
        /// 文字が収まる列幅（拡大前のピクセル）
        /// </summary>
        public float GetPreferredColumnWidth(int column, bool ignoreHeaders, bool ignoreSpans)
        {
            if (column < 0 || column >= m_columnCount)
                return 0;
            // ignoreSpans is never read in this stub, so every cell is measured on its own; in
            // Spread, that argument decides whether cells that span several columns are taken into
            // account.
            float width = 0;
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Font font = SystemFonts.DefaultFont;
                for (int r = 0; r < m_rows.Count; r++)
                {
                    if (m_rows[r] == null || !m_rows[r].ContainsKey(column))
                        continue;
                    string text = GetText(r, column);
                    if (text.Length > 0)
                        width = Math.Max(width, g.MeasureString(text, font).Width);
                }
                if (!ignoreHeaders)
                {
                    for (int h = 0; h < m_headerRowCount; h++)
                        width = Math.Max(width, g.MeasureString(GetHeaderText(h, column), font).Width);
                }
            }
            return (float)Math.Ceiling(width) + 6;
        }

        /// <summary>
        /// 文字が収まる行の高さ（拡大前のピクセル）
        /// </summary>
        public float GetPreferredRowHeight(int row)
        {
            if (row < 0 || row >= m_rows.Count || m_rows[row] == null)
                return DefaultRowHeight;
            float height = 0;
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                foreach (int c in m_rows[row].Keys)
                {
                    string text = GetText(row, c);
                    if (text.Length > 0)
                        height = Math.Max(height, g.MeasureString(text, SystemFonts.DefaultFont).Height);
                }
            }
            return Math.Max(DefaultRowHeight, (float)Math.Ceiling(height) + 4);
        }

        /// <summary>
        /// 列ヘッダの表示文字列（設定値、なければ最後の行に自動名）
        /// </summary>
        public string GetHeaderText(int headerRow, int column)
        {
            object v = GetHeaderValue(headerRow, column);
            if (v != null)
                return Convert.ToString(v);
            return headerRow == m_headerRowCount - 1 ? GetColumnLabel(column) : "";
        }

        internal object GetHeaderValue(int headerRow, int column)
        {
            if (column < 0 || column >= m_columnCount)
                return null;
            object[] h = m_colInfo[column].Header;
            return h == null || headerRow < 0 || headerRow >= h.Length ? null : h[headerRow];
        }

        internal void SetHeaderValue(int headerRow, int column, object value)
        {
            if (column < 0 || column >= m_columnCount || headerRow < 0)
                return;
            AxisInfo a = m_colInfo[column];
            if (a.Header == null || a.Header.Length <= headerRow)
                Array.Resize(ref a.Header, headerRow + 1);
            a.Header[headerRow] = value;
            Repaint();
        }

        /// <summary>
        /// 行を挿入する
        /// </summary>
        internal void InsertRows(int row, int count)
        {
            if (row < 0 || count <= 0 || row > m_rows.Count)
                return;
            for (int i = 0; i < count; i++)
            {
                m_rows.Insert(row, null);
                m_rowInfo.Insert(row, new AxisInfo());
            }
            OnCellChanged(row, 0, count, m_columnCount);
        }

        /// <summary>
        /// 行を削除する
        /// </summary>
        public void RemoveRows(int row, int count)
        {
            if (row < 0 || row >= m_rows.Count || count <= 0)
                return;
            count = Math.Min(count, m_rows.Count - row);
            m_rows.RemoveRange(row, count);
            m_rowInfo.RemoveRange(row, count);
            m_selections.Clear();
            ClampActive();
            CountFormulas();
            OnCellChanged(row, 0, count, m_columnCount);
        }

        /// <summary>
        /// 列を挿入する
        /// </summary>
        internal void InsertColumns(int column, int count)
        {
            if (column < 0 || count <= 0 || column > m_columnCount)
                return;
            for (int r = 0; r < m_rows.Count; r++)
                m_rows[r] = ShiftColumns(m_rows[r], column, count);
            for (int i = 0; i < count; i++)
                m_colInfo.Insert(column, new AxisInfo());
            m_columnCount += count;
            OnCellChanged(0, column, m_rows.Count, count);
        }

        /// <summary>
        /// 列を削除する
        /// </summary>
        internal void RemoveColumns(int column, int count)
        {
            if (column < 0 || column >= m_columnCount || count <= 0)
                return;
            RemoveColumnData(column, Math.Min(count, m_columnCount - column));
            m_selections.Clear();
            ClampActive();
            OnCellChanged(0, column, m_rows.Count, count);
        }

        private void RemoveColumnData(int column, int count)
        {
            for (int r = 0; r < m_rows.Count; r++)
            {
                if (m_rows[r] == null)
                    continue;
                for (int c = column; c < column + count; c++)
                    m_rows[r].Remove(c);
                m_rows[r] = ShiftColumns(m_rows[r], column + count, -count);
            }
            m_colInfo.RemoveRange(column, Math.Min(count, m_colInfo.Count - column));
            m_columnCount -= count;
            CountFormulas();
        }

        private static Dictionary<int, CellData> ShiftColumns(Dictionary<int, CellData> row, int from, int delta)
        {
            if (row == null)
                return null;
            Dictionary<int, CellData> moved = new Dictionary<int, CellData>(row.Count);
            foreach (KeyValuePair<int, CellData> kv in row)
                moved[kv.Key >= from ? kv.Key + delta : kv.Key] = kv.Value;
            return moved;
        }

        internal bool GetPageBreak(List<AxisInfo> list, int index)
        {
            return index >= 0 && index < list.Count && list[index].PageBreak;
        }

        #endregion

        #region アクティブセルと選択

        public int ActiveRowIndex
        {
            get { return m_activeRow; }
            set
            {
                m_activeRow = value;
                ClampActive();
                Repaint();
            }
        }

        public int ActiveColumnIndex
        {
            get { return m_activeColumn; }
            set
            {
                m_activeColumn = value;
                ClampActive();
                Repaint();
            }
        }

        public Cell ActiveCell
        {
            get { return new Cell(this, m_activeRow, m_activeColumn); }
        }

        private void ClampActive()
        {
            m_activeRow = Math.Max(0, Math.Min(m_activeRow, m_rows.Count - 1));
            m_activeColumn = Math.Max(0, Math.Min(m_activeColumn, m_columnCount - 1));
        }

        /// <summary>
        /// アクティブセルを移し、選択を解除する
        /// </summary>
        public void SetActiveCell(int row, int column)
        {
            SetActiveCell(row, column, true);
        }

        /// <summary>
        /// アクティブセルを移す（clearSelection が true なら選択を解除）
        /// </summary>
        public void SetActiveCell(int row, int column, bool clearSelection)
        {
            if (clearSelection)
                m_selections.Clear();
            m_activeRow = row;
            m_activeColumn = column;
            ClampActive();
            Repaint();
        }

        /// <summary>
        /// 選択範囲を加える（-1 は行全体・列全体）
        /// </summary>
        public void AddSelection(int row, int column, int rowCount, int columnCount)
        {
            m_selections.Add(new CellRange(row, column, rowCount, columnCount));
            Repaint();
        }

        public void ClearSelection()
        {
            m_selections.Clear();
            Repaint();
        }

        /// <summary>
        /// index 番目の選択範囲（なければ null）
        /// </summary>
        public CellRange GetSelection(int index)
        {
            if (index < 0 || index >= m_selections.Count)
                return null;
            CellRange r = m_selections[index];
            return new CellRange(r.Row, r.Column, r.RowCount, r.ColumnCount);
        }

        public CellRange[] GetSelections()
        {
            return m_selections.ConvertAll(r => new CellRange(r.Row, r.Column, r.RowCount, r.ColumnCount)).ToArray();
        }

        public bool IsSelected(int row, int column)
        {
            foreach (CellRange r in m_selections)
            {
                if (r.Contains(row, column))
                    return true;
            }
            return false;
        }

        #endregion
    }
}
