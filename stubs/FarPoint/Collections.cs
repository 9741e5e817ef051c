// FarPoint Spread（表計算コントロール）の代替実装。プログラム側の呼び出しから書いたもの。
// セル・行・列・列ヘッダへのアクセス（どれもシートの格納領域を見る窓）。
using System;
using System.Collections;
using System.Collections.Generic;
using FarPoint.Win.Spread.CellType;

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// セル（シートの格納領域を見る窓）
    /// </summary>
    public class Cell
    {
        private readonly SheetView m_sheet;

        internal Cell(SheetView sheet, int row, int column)
        {
            m_sheet = sheet;
            Row = row;
            Column = column;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }

        public object Value
        {
            get { return m_sheet.GetValue(Row, Column); }
            set { m_sheet.SetValue(Row, Column, value); }
        }

        public string Text
        {
            get { return m_sheet.GetText(Row, Column); }
            set { m_sheet.SetText(Row, Column, value); }
        }

        public ICellType CellType
        {
            get { return m_sheet.GetCellType(Row, Column); }
            set { m_sheet.SetCellType(Row, Column, value); }
        }
    }

    /// <summary>
    /// シートのセル一覧
    /// </summary>
    public class Cells
    {
        private readonly SheetView m_sheet;

        internal Cells(SheetView sheet)
        {
            m_sheet = sheet;
        }

        public Cell this[int row, int column]
        {
            get { return new Cell(m_sheet, row, column); }
        }

        /// <summary>
        /// A1 形式の名前のセル（参照でない・範囲外なら null）
        /// </summary>
        public Cell this[string name]
        {
            get { return m_sheet.GetCellByName(name); }
        }
    }

    /// <summary>
    /// 行
    /// </summary>
    public class Row
    {
        private readonly SheetView m_sheet;

        internal Row(SheetView sheet, int index)
        {
            m_sheet = sheet;
            Index = index;
        }

        public int Index { get; private set; }

        public bool PageBreak
        {
            get { return m_sheet.GetPageBreak(m_sheet.m_rowInfo, Index); }
            set
            {
                if (Index >= 0 && Index < m_sheet.m_rowInfo.Count)
                    m_sheet.m_rowInfo[Index].PageBreak = value;
            }
        }
    }

    /// <summary>
    /// 列
    /// </summary>
    public class Column
    {
        private readonly SheetView m_sheet;

        internal Column(SheetView sheet, int index)
        {
            m_sheet = sheet;
            Index = index;
        }

        public int Index { get; private set; }

        public bool PageBreak
        {
            get { return m_sheet.GetPageBreak(m_sheet.m_colInfo, Index); }
            set
            {
                if (Index >= 0 && Index < m_sheet.m_colInfo.Count)
                    m_sheet.m_colInfo[Index].PageBreak = value;
            }
        }

        /// <summary>
        /// 列見出し（列ヘッダ最終行の設定値、なければ自動名）
        /// </summary>
        public string Label
        {
            get { return m_sheet.GetHeaderText(Math.Max(0, m_sheet.ColumnHeaderRowCount - 1), Index); }
            set { m_sheet.SetHeaderValue(Math.Max(0, m_sheet.ColumnHeaderRowCount - 1), Index, value); }
        }
    }

    /// <summary>
    /// 行の一覧
    /// </summary>
    public class Rows : IEnumerable<Row>
    {
        private readonly SheetView m_sheet;

        internal Rows(SheetView sheet)
        {
            m_sheet = sheet;
        }

        /// <summary>
        /// Here Count can only be read, and rows change only through Add and Remove; Spread also
        /// lets Count be set to resize the sheet.
        /// </summary>
        public int Count
        {
            get { return m_sheet.RowCount; }
        }

        public Row this[int index]
        {
            get { return new Row(m_sheet, index); }
        }

        public Row Get(int index)
        {
            return new Row(m_sheet, index);
        }

        /// <summary>
        /// index の位置に count 行を挿入する
        /// </summary>
        public void Add(int index, int count)
        {
            m_sheet.InsertRows(index, count);
        }

        public void Remove(int index, int count)
        {
            m_sheet.RemoveRows(index, count);
        }

        public IEnumerator<Row> GetEnumerator()
        {
            for (int i = 0; i < m_sheet.RowCount; i++)
                yield return new Row(m_sheet, i);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// 列の一覧
    /// </summary>
    public class Columns : IEnumerable<Column>
    {
        private readonly SheetView m_sheet;

        internal Columns(SheetView sheet)
        {
            m_sheet = sheet;
        }

        public int Count
        {
            get { return m_sheet.ColumnCount; }
        }

        public Column this[int index]
        {
            get { return new Column(m_sheet, index); }
        }

        public Column Get(int index)
        {
            return new Column(m_sheet, index);
        }

        /// <summary>
        /// index の位置に count 列を挿入する
        /// </summary>
        public void Add(int index, int count)
        {
            m_sheet.InsertColumns(index, count);
        }

        public void Remove(int index, int count)
        {
            m_sheet.RemoveColumns(index, count);
        }

        public IEnumerator<Column> GetEnumerator()
        {
            for (int i = 0; i < m_sheet.ColumnCount; i++)
                yield return new Column(m_sheet, i);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// 列ヘッダ
    /// </summary>
    public class SheetColumnHeader
    {
        private readonly SheetView m_sheet;

        internal SheetColumnHeader(SheetView sheet)
        {
            m_sheet = sheet;
        }

        public HeaderCells Cells
        {
            get { return new HeaderCells(m_sheet); }
        }
    }

    /// <summary>
    /// 列ヘッダのセル一覧
    /// </summary>
    public class HeaderCells
    {
        private readonly SheetView m_sheet;

        internal HeaderCells(SheetView sheet)
        {
            m_sheet = sheet;
        }

        public HeaderCell Get(int row, int column)
        {
            return new HeaderCell(m_sheet, row, column);
        }
    }

    /// <summary>
    /// 列ヘッダのセル（Value は設定値、未設定なら null）
    /// </summary>
    public class HeaderCell
    {
        private readonly SheetView m_sheet;
        private readonly int m_row, m_column;

        internal HeaderCell(SheetView sheet, int row, int column)
        {
            m_sheet = sheet;
            m_row = row;
            m_column = column;
        }

        public object Value
        {
            get { return m_sheet.GetHeaderValue(m_row, m_column); }
            set { m_sheet.SetHeaderValue(m_row, m_column, value); }
        }
    }
}
