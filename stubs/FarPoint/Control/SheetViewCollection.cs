// FarPoint Spread（表計算コントロール）の代替実装。プログラム側の呼び出しから書いたもの。
// コントロールが持つシートの一覧（FpSpread.Sheets）。
using System;
using System.Collections;
using System.Collections.Generic;

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// FpSpread のシート一覧
    /// </summary>
    public class SheetViewCollection : IEnumerable
    {
        private readonly SpreadView m_owner;
        private readonly List<SheetView> m_list = new List<SheetView>();

        internal SheetViewCollection(SpreadView owner)
        {
            m_owner = owner;
        }

        /// <summary>
        /// Count is read-only in this stub, so sheets can only be added through Add; in Spread,
        /// SheetViewCollection.Count can also be set to add or remove sheets.
        /// </summary>
        public int Count
        {
            get { return m_list.Count; }
        }

        public SheetView this[int index]
        {
            get { return m_list[index]; }
        }

        /// <summary>
        /// シートを追加し、このコントロールの持ち物にする
        /// </summary>
        public void Add(SheetView sheet)
        {
            m_list.Add(sheet);
            sheet.FpSpread = m_owner as FpSpread;
            m_owner.OnSheetsChanged();
        }

        /// <summary>
        /// シートを外す
        /// </summary>
        public void Remove(SheetView sheet)
        {
            if (!m_list.Remove(sheet))
                return;
            if (sheet.FpSpread == m_owner)
                sheet.FpSpread = null;
            m_owner.OnSheetsChanged();
        }

        /// <summary>
        /// 全シートを外す
        /// </summary>
        public void Clear()
        {
            m_owner.CancelCellEditing();
            foreach (SheetView sheet in m_list)
            {
                if (sheet.FpSpread == m_owner)
                    sheet.FpSpread = null;
            }
            m_list.Clear();
            m_owner.OnSheetsChanged();
        }

        public int IndexOf(SheetView sheet)
        {
            return m_list.IndexOf(sheet);
        }

        public IEnumerator GetEnumerator()
        {
            return m_list.GetEnumerator();
        }
    }
}
