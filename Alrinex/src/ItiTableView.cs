/*
 * 表データ（FarPoint のシート）の管理：新規作成、csv・Excel ファイルの読み書き、見出し行と桁区切りの
 * 表示、自動サイズ、Enter キーでの移動、Delete キーでの消去、表の元に戻す・やり直し。
 * 0 列目は印刷する行を選ぶチェックボックス（bool）で、ファイルの列は 1 列目から並ぶ。
 * 見出しあり（SetHeader(true)）では、1 行目のデータを列ヘッダの 2 行目に移し、ヘッダの 1 行目に列名
 * （A, B, …）を置く。
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using Alrinex.Objects;

namespace Alrinex
{
    /// <summary>
    /// 表データの管理
    /// </summary>
    [Serializable]
    internal class ItiTableView
    {
        /// <summary>表の拡大率（%）の一覧と現在の位置</summary>
        public static int[] m_nlistZoomTable = new int[] { 10, 25, 50, 75, 100, 125, 150, 200, 300, 400 };
        /// <summary>
        /// Index into m_nlistZoomTable for the current zoom step. The starting value 4 selects 100.
        /// Both fields are static, so every instance shares them.
        /// </summary>
        public static int m_nIdxZoomTable = 4;

        /// <summary>チェックボックス列の幅</summary>
        const int CheckColumnWidth = 30;
        /// <summary>元に戻す操作の上限</summary>
        const int MaxUndo = 100;

        /// <summary>
        /// Holds the current table, or null when there is none. Most public methods return early
        /// when it is null. Column 0 holds the print checkboxes and file column c sits in sheet
        /// column c + 1.
        /// </summary>
        public SheetView m_sheet;
        /// <summary>1 行目を項目名として見出しにする</summary>
        public bool m_bSetHeader;
        /// <summary>数値を桁区切りで表示する</summary>
        public bool m_bSetSeperator;
        /// <summary>Enter キーで移動する方向</summary>
        public ItiTableEnterAction m_enterAction = ItiTableEnterAction.down;
        /// <summary>表ファイルのパスと csv の文字コード</summary>
        string m_strTablePath = "";
        /// <summary>
        /// Set from the encoding that ReadCsv detects and reset by NewTable. SaveTable uses it for
        /// csv output and turns this value into a UTF-8 encoder that writes a byte order mark.
        /// MakeExcelTable leaves it as it is, so an Excel table later saved as csv uses whatever
        /// code page was there before.
        /// </summary>
        int m_nCodePage = 65001;

        /// <summary>
        /// Both lists are NonSerialized, so after deserialization the fields are null. Go through
        /// UndoList and RedoList, which create the lists on first use, rather than the fields.
        /// </summary>
        [NonSerialized]
        List<ItiUnRedoInstance> m_listUndo;
        [NonSerialized]
        List<ItiUnRedoInstance> m_listRedo;

        public SheetView SheetView
        {
            get { return m_sheet; }
        }

        List<ItiUnRedoInstance> UndoList
        {
            get { return m_listUndo ?? (m_listUndo = new List<ItiUnRedoInstance>()); }
        }

        List<ItiUnRedoInstance> RedoList
        {
            get { return m_listRedo ?? (m_listRedo = new List<ItiUnRedoInstance>()); }
        }

        /// <summary>
        /// 表を表示するコントロール
        /// </summary>
        static FpSpread GetSpread()
        {
            // In command-line processing the control comes from ItiApp.fpSpread. Otherwise it
            // comes from the main frame. With no main frame this returns null, and callers then
            // only update m_sheet and show nothing.
            if (ItiApp.IsProcessCommandLine)
                return ItiApp.fpSpread;
            return ItiApp.MainFrame == null ? null : ItiApp.MainFrame.GetSpread();
        }

        #region 作成・読み込み・保存

        /// <summary>
        /// 表を初期化（破棄）する
        /// </summary>
        public void InitTable()
        {
            // The control's sheets are cleared before the sheet is disposed, so the control no
            // longer holds the disposed sheet. m_bSetSeperator and m_nCodePage keep their values.
            FpSpread spread = GetSpread();
            if (spread != null)
                spread.Sheets.Clear();
            if (m_sheet != null)
                m_sheet.Dispose();
            m_sheet = null;
            m_strTablePath = "";
            m_bSetHeader = false;
            UndoList.Clear();
            RedoList.Clear();
        }

        /// <summary>
        /// 新しい表を作る（列数はチェックボックス列を除く）
        /// </summary>
        public bool NewTable(int nColumns, int nRows)
        {
            try
            {
                // Each row is an array of nColumns nulls. BuildSheet gets nColumns as its minimum
                // width, so the width holds even with no rows. For example, NewTable(3, 0) gives 1
                // row (the minimum) and 4 columns.
                List<object[]> rows = new List<object[]>();
                for (int i = 0; i < nRows; i++)
                    rows.Add(new object[nColumns]);
                // ShowSheet also empties the undo and redo lists. The path is cleared afterwards,
                // so the first SaveTable asks for a destination.
                ShowSheet(BuildSheet(rows, nColumns), true);
                m_strTablePath = "";
                m_nCodePage = 65001;
                m_bSetHeader = false;
                return true;
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 表ファイル（csv, xls, xlsx, sid）を開く。見出しの設定はそのまま引き継ぐ
        /// </summary>
        public bool OpenTable(string strPath)
        {
            // The extension is compared in lower case, so ".CSV" works too. An unknown extension,
            // or ".sid" with no main frame, leaves bOpen false. The header setting is captured
            // first so it can be applied to the new sheet.
            string ext = Path.GetExtension(strPath).ToLower();
            bool bHeader = m_bSetHeader;
            bool bOpen = false;
            if (ext == ".csv")
                bOpen = MakeDataTable(strPath, 0, true);
            else if (ext == ".xls" || ext == ".xlsx")
                bOpen = MakeExcelTable(strPath);
            else if (ext == ".sid" && ItiApp.MainFrame != null)
                bOpen = ItiApp.MainFrame.Document.OpenJalrelin3File(strPath);
            // Reset after every attempt, so a sheet index chosen in GetTempColumnCount is used by
            // one open only, and the next Excel open asks again.
            ItiApp.IsTempSheetIndex = -1;
            if (!bOpen || m_sheet == null)
                return false;
            // A freshly built csv or Excel sheet has a single header row. The flag is cleared and
            // SetHeader(true) moves the new first data row into the header again. For .sid files
            // the header is not touched here.
            if (ext != ".sid")
            {
                m_bSetHeader = false;
                if (bHeader)
                    SetHeader(true);
            }
            return true;
        }

        /// <summary>
        /// csv ファイルから表を作る
        /// </summary>
        public bool MakeDataTable(string strPath, int nSheetIndex, bool bShow)
        {
            try
            {
                Encoding enc;
                // ReadCsv returns the rows and reports the detected encoding. Nothing in this
                // object changes until reading and building succeed, so a failing read leaves the
                // path, code page and sheet as they were.
                List<object[]> rows = TableFile.ReadCsv(strPath, out enc);
                SheetView sheet = BuildSheet(rows, 0);
                m_nCodePage = enc.CodePage;
                m_strTablePath = strPath;
                // With bShow false the sheet becomes m_sheet without being attached to the
                // control. The undo history is cleared either way.
                ShowSheet(sheet, bShow);
                return true;
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Excel ファイル（xls, xlsx）から表を作る。シートが複数あれば選ばせる
        /// </summary>
        public bool MakeExcelTable(string strPath)
        {
            try
            {
                // A non-negative value is the sheet already chosen in GetTempColumnCount, so the
                // user is not asked twice. Cancelling the choice returns false and leaves the
                // current table in place.
                int nSheet = ItiApp.IsTempSheetIndex;
                if (nSheet < 0)
                {
                    nSheet = SelectExcelSheet(strPath);
                    if (nSheet < 0)
                        return false;
                }
                List<object[]> rows = TableFile.ReadExcel(strPath, nSheet);
                // Excel cells become text as csv cells are: doubles go to G15 invariant strings
                // and bools to "TRUE" or "FALSE". For example, 0.30000000000000004 becomes "0.3".
                // BuildSheet then turns numeric strings back into doubles when m_bSetSeperator is
                // on.
                for (int r = 0; r < rows.Count; r++)
                {
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        if (rows[r][c] is double)
                            rows[r][c] = ((double)rows[r][c]).ToString("G15", CultureInfo.InvariantCulture);
                        else if (rows[r][c] is bool)
                            rows[r][c] = (bool)rows[r][c] ? "TRUE" : "FALSE";
                    }
                }
                SheetView sheet = BuildSheet(rows, 0);
                m_strTablePath = strPath;
                ShowSheet(sheet, true);
                return true;
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// ファイルを開いた時の列数（チェックボックス列を含む）。-1: 取り消し、-2: 読めないファイル
        /// </summary>
        public int GetTempColumnCount(string strPath)
        {
            // Reads the whole file only to size it. The result counts the checkbox column. Rows of
            // length 3 and 5 give 6. An empty file gives Math.Max(1, 0) + 1 = 2, the same layout
            // BuildSheet would produce.
            try
            {
                string ext = Path.GetExtension(strPath).ToLower();
                List<object[]> rows;
                if (ext == ".csv")
                {
                    Encoding enc;
                    rows = TableFile.ReadCsv(strPath, out enc);
                }
                else if (ext == ".xls" || ext == ".xlsx")
                {
                    // The chosen sheet is stored in ItiApp.IsTempSheetIndex so that the following
                    // MakeExcelTable, through OpenTable, reads the same sheet without showing the
                    // dialog again. Cancelling gives -1.
                    int nSheet = SelectExcelSheet(strPath);
                    if (nSheet < 0)
                        return -1;
                    ItiApp.IsTempSheetIndex = nSheet;
                    rows = TableFile.ReadExcel(strPath, nSheet);
                }
                else
                {
                    // Every other extension, .sid included, counts as unreadable here.
                    return -2;
                }
                int nColumns = 0;
                foreach (object[] row in rows)
                    nColumns = Math.Max(nColumns, row.Length);
                return Math.Max(1, nColumns) + 1;
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
                return -2;
            }
        }

        /// <summary>
        /// 表を保存する（新しい表は保存先を尋ねる）
        /// </summary>
        public bool SaveTable()
        {
            if (m_sheet == null)
                return false;
            string ext = Path.GetExtension(m_strTablePath).ToLower();
            // The dialog appears when there is no path, as after NewTable or ParsingItiXML, or
            // when the path is not csv, xls or xlsx, such as a .sid file. Cancelling returns true
            // without writing anything and keeps the path.
            if (m_strTablePath == "" || (ext != ".csv" && ext != ".xls" && ext != ".xlsx"))
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = "表データの保存";
                dlg.Filter = "CSV ファイル (*.csv)|*.csv|Excel 97-2003 ブック (*.xls)|*.xls|Excel ブック (*.xlsx)|*.xlsx";
                dlg.FileName = Path.GetFileNameWithoutExtension(m_strTablePath);
                if (dlg.ShowDialog() != DialogResult.OK)
                    return true;
                m_strTablePath = dlg.FileName;
                ext = Path.GetExtension(m_strTablePath).ToLower();
            }
            try
            {
                List<object[]> rows = new List<object[]>();
                // nColumns leaves out the checkbox column, so file column c is read from sheet
                // column c + 1 and checkbox values are never saved.
                int nColumns = m_sheet.ColumnCount - 1;
                // With the header on, the header's second row holds the original first row. It is
                // written back as the first file row, so saving after SetHeader(true) keeps the
                // file's row layout.
                if (m_sheet.ColumnHeaderRowCount > 1)
                {
                    object[] header = new object[nColumns];
                    for (int c = 0; c < nColumns; c++)
                        header[c] = m_sheet.ColumnHeader.Cells.Get(1, c + 1).Value;
                    rows.Add(header);
                }
                for (int r = 0; r < m_sheet.RowCount; r++)
                {
                    object[] row = new object[nColumns];
                    for (int c = 0; c < nColumns; c++)
                        row[c] = m_sheet.GetValue(r, c + 1);
                    rows.Add(row);
                }
                if (ext == ".csv")
                {
                    Encoding enc;
                    try
                    {
                        // Any other code page is looked up by number. If the lookup throws, the
                        // file is written as UTF-8 with a byte order mark instead.
                        enc = m_nCodePage == 65001 ? new UTF8Encoding(true) : Encoding.GetEncoding(m_nCodePage);
                    }
                    catch (Exception)
                    {
                        enc = new UTF8Encoding(true);
                    }
                    TableFile.WriteCsv(m_strTablePath, rows, enc);
                }
                else
                {
                    // For Excel output, strings that pass ItiApp.IsNumeric and parse after
                    // removing commas are stored as numbers. For example, "1,234.5" becomes
                    // 1234.5. Only the rows list changes; the sheet keeps its values. Values that
                    // are already doubles pass through unchanged.
                    for (int r = 0; r < rows.Count; r++)
                    {
                        for (int c = 0; c < nColumns; c++)
                        {
                            string s = rows[r][c] as string;
                            double d;
                            if (s != null && ItiApp.IsNumeric(s, false)
                                && double.TryParse(s.Replace(",", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                                rows[r][c] = d;
                        }
                    }
                    // The worksheet is named after the file name without its extension.
                    TableFile.WriteExcel(m_strTablePath, rows, Path.GetFileNameWithoutExtension(m_strTablePath));
                }
                // Recorded only after the write has succeeded.
                ItiRegistry.AutoValue.PreviousTablePath = m_strTablePath;
                return true;
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 旧形式の表データ（タグ付きテキスト）を読む。
        /// 各レコードは "\r\r\n" で終わり、タグのないレコードは 1 行分のカンマ区切りのデータとする
        /// </summary>
        public void ParsingItiXML(string strXml)
        {
            List<object[]> rows = new List<object[]>();
            // "\r\r\n" comes first among the separators, so a record ending is consumed whole
            // instead of leaving a stray "\r". RemoveEmptyEntries and the Trim below skip blank
            // lines.
            foreach (string strRecord in strXml.Split(new string[] { "\r\r\n", "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string strEle = strRecord.Trim();
                if (strEle.Length == 0)
                    continue;
                // A tag line's name runs from '<' to the first '>', and its value up to the
                // matching "</name". For example, "<m_bSetHeader>1</m_bSetHeader>" sets the header
                // flag to true. Only "1" counts as true, and a missing closing tag gives "" and so
                // false. Other tags are ignored, and no tag line becomes data.
                if (strEle[0] == '<')
                {
                    int idxEnd = strEle.IndexOf('>');
                    if (idxEnd < 0)
                        continue;
                    string strTag = strEle.Substring(1, idxEnd - 1);
                    int idxClose = strEle.IndexOf("</" + strTag, idxEnd);
                    string strVal = idxClose < 0 ? "" : strEle.Substring(idxEnd + 1, idxClose - idxEnd - 1);
                    if (strTag == "m_bSetHeader" || strTag == "m_bShowHeader")
                        m_bSetHeader = strVal.Trim() == "1";
                    else if (strTag == "m_bSetSeperator" || strTag == "m_bUseComma")
                        m_bSetSeperator = strVal.Trim() == "1";
                    continue;
                }
                // Any other line is parsed as csv, and its rows are appended in order.
                rows.AddRange(TableFile.ParseCsv(strEle));
            }
            // With no data rows the current sheet stays, although flags read from tags may already
            // have changed.
            if (rows.Count == 0)
                return;
            // Same order as OpenTable: the flag is cleared while the one-header-row sheet is
            // built, then the header is reapplied. Clearing the path makes the next save ask for a
            // destination.
            bool bHeader = m_bSetHeader;
            m_bSetHeader = false;
            m_strTablePath = "";
            ShowSheet(BuildSheet(rows, 0), true);
            if (bHeader)
                SetHeader(true);
        }

        /// <summary>
        /// 行ごとの値からシートを作る（0 列目はチェックボックス、他はセル型 CustomCellType）
        /// </summary>
        SheetView BuildSheet(List<object[]> rows, int nMinColumns)
        {
            // Rows may have different lengths. The width is the longest row or nMinColumns,
            // whichever is larger, and shorter rows leave their remaining cells empty. For
            // example, rows of length 2 and 4 give ColumnCount 5: at least one data column plus
            // the checkbox column, and at least one row.
            int nColumns = nMinColumns;
            foreach (object[] row in rows)
                nColumns = Math.Max(nColumns, row.Length);
            SheetView sheet = new SheetView();
            sheet.BeginUpdate();
            sheet.StartingColumnNumber = 0;
            sheet.RowCount = Math.Max(1, rows.Count);
            sheet.ColumnCount = Math.Max(1, nColumns) + 1;
            sheet.SetColumnWidth(0, CheckColumnWidth);
            // The zoom of the previous sheet is kept when a table is replaced.
            if (m_sheet != null)
                sheet.ZoomFactor = m_sheet.ZoomFactor;
            for (int r = 0; r < rows.Count; r++)
            {
                for (int c = 0; c < rows[r].Length; c++)
                {
                    string s = rows[r][c] as string;
                    // Empty strings are stored as null, so empty cells are truly empty in both csv
                    // and Excel input.
                    sheet.SetValue(r, c + 1, s == "" ? null : rows[r][c]);
                }
            }
            // Covers the checkbox column too, so every row starts checked.
            SetCellTypes(sheet, 0, sheet.RowCount, 0, sheet.ColumnCount);
            // With the separator on, numeric strings are stored as doubles, the form that
            // SetSeperator also produces.
            if (m_bSetSeperator)
                ConvertNumbers(sheet, true);
            sheet.EndUpdate();
            return sheet;
        }

        /// <summary>
        /// 範囲のセルにセル型を付ける（0 列目はチェックボックスで true）
        /// </summary>
        static void SetCellTypes(SheetView sheet, int nRow, int nRowCount, int nColumn, int nColumnCount)
        {
            // One instance of each cell type is shared by all cells in the range. Column 0 is only
            // handled when the range starts at column 0. Any checkbox in the range is set to true,
            // including rows added later by undo or by removing the header.
            CustomCellType cellType = new CustomCellType();
            cellType.FormatString = "N";
            CustomCheckCellType checkType = new CustomCheckCellType();
            for (int r = nRow; r < nRow + nRowCount; r++)
            {
                for (int c = nColumn; c < nColumn + nColumnCount; c++)
                {
                    if (c == 0)
                    {
                        sheet.Cells[r, 0].CellType = checkType;
                        sheet.SetValue(r, 0, true);
                    }
                    else
                    {
                        sheet.Cells[r, c].CellType = cellType;
                    }
                }
            }
        }

        /// <summary>
        /// シートを表の本体にして、コントロールに表示する
        /// </summary>
        void ShowSheet(SheetView sheet, bool bShow)
        {
            // The undo and redo lists are emptied even when the sheet is not shown, because their
            // records describe cells of the previous sheet.
            m_sheet = sheet;
            UndoList.Clear();
            RedoList.Clear();
            FpSpread spread = GetSpread();
            if (!bShow || spread == null)
                return;
            // The control holds only this sheet. In command-line mode the tab strip, split boxes,
            // visibility and key actions are left unset.
            spread.Sheets.Clear();
            spread.Sheets.Add(sheet);
            if (!ItiApp.IsProcessCommandLine)
            {
                spread.TabStripPolicy = TabStripPolicy.Always;
                spread.ColumnSplitBoxPolicy = SplitBoxPolicy.Always;
                spread.RowSplitBoxPolicy = SplitBoxPolicy.Always;
                spread.Visible = true;
                HookEditor();
            }
        }

        /// <summary>
        /// Excel のシートを選ばせる（1 枚なら 0、取り消しなら -1）
        /// </summary>
        static int SelectExcelSheet(string strPath)
        {
            // With one sheet, no sheets, or in command-line mode, sheet 0 is used without a
            // dialog.
            string[] names = TableFile.GetExcelSheetNames(strPath);
            if (names.Length <= 1 || ItiApp.IsProcessCommandLine)
                return 0;
            // The dialog is built in code and disposed by the using block. A double-click on a
            // name sets DialogResult, which closes the modal dialog as OK. Cancelling or having no
            // selection gives -1.
            using (Form dlg = new Form())
            {
                dlg.Text = "シートの選択";
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.MinimizeBox = dlg.MaximizeBox = false;
                dlg.ShowInTaskbar = false;
                dlg.ClientSize = new System.Drawing.Size(260, 220);
                ListBox list = new ListBox();
                list.SetBounds(10, 10, 240, 160);
                list.Items.AddRange(names);
                list.SelectedIndex = 0;
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(90, 182, 75, 26);
                Button cancel = new Button();
                cancel.Text = "キャンセル";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(175, 182, 75, 26);
                list.DoubleClick += delegate { dlg.DialogResult = DialogResult.OK; };
                dlg.Controls.AddRange(new Control[] { list, ok, cancel });
                dlg.AcceptButton = ok;
                dlg.CancelButton = cancel;
                if (dlg.ShowDialog() != DialogResult.OK || list.SelectedIndex < 0)
                    return -1;
                return list.SelectedIndex;
            }
        }

        #endregion

        #region 表示

        /// <summary>
        /// 1 行目を見出し（列ヘッダ）にする・データに戻す
        /// </summary>
        public void SetHeader(bool bSet)
        {
            // The flag is stored even without a sheet. A second header row means the header is
            // already on, so asking for the current state does nothing. Without this check a
            // second data row would be moved into the header.
            m_bSetHeader = bSet;
            if (m_sheet == null || bSet == (m_sheet.ColumnHeaderRowCount > 1))
                return;
            SheetView sheet = m_sheet;
            sheet.BeginUpdate();
            if (bSet)
            {
                // Rows can be deleted down to none. With nothing to move, the flag is turned back
                // off.
                if (sheet.RowCount < 1)
                {
                    sheet.EndUpdate();
                    m_bSetHeader = false;
                    return;
                }
                // Header row 0 gets the column label and row 1 gets the first row's value as plain
                // text. For example, 1234.0 becomes "1234". Column 0 is skipped, so the first
                // row's checkbox value is dropped with the row.
                sheet.ColumnHeaderRowCount = 2;
                for (int c = 1; c < sheet.ColumnCount; c++)
                {
                    object value = sheet.GetValue(0, c);
                    sheet.ColumnHeader.Cells.Get(0, c).Value = sheet.GetColumnLabel(c);
                    sheet.ColumnHeader.Cells.Get(1, c).Value = value == null ? "" : PlainText(value);
                }
                sheet.RemoveRows(0, 1);
            }
            else
            {
                // Reverses the steps above. A new row 0 is inserted and checked, the header text
                // is turned back into cell values, and the header cells are cleared before
                // dropping back to one header row. With the separator on, "1234" becomes 1234.0
                // again through ToCellValue.
                sheet.Rows.Add(0, 1);
                SetCellTypes(sheet, 0, 1, 0, sheet.ColumnCount);
                for (int c = 1; c < sheet.ColumnCount; c++)
                {
                    string s = sheet.ColumnHeader.Cells.Get(1, c).Value as string;
                    sheet.SetValue(0, c, string.IsNullOrEmpty(s) ? null : ToCellValue(s));
                    sheet.ColumnHeader.Cells.Get(0, c).Value = null;
                    sheet.ColumnHeader.Cells.Get(1, c).Value = null;
                }
                sheet.ColumnHeaderRowCount = 1;
            }
            sheet.EndUpdate();
        }

        /// <summary>
        /// 数値の桁区切り表示を切り替える（数値の文字列 ⇔ 数値）
        /// </summary>
        public void SetSeperator(bool bSet)
        {
            // Stored even with no sheet, because BuildSheet reads it for every later sheet.
            m_bSetSeperator = bSet;
            if (m_sheet == null)
                return;
            m_sheet.BeginUpdate();
            ConvertNumbers(m_sheet, bSet);
            m_sheet.EndUpdate();
        }

        /// <summary>
        /// 1 列目以降の値を、bNumber なら数値の文字列を数値に、そうでなければ数値を文字列にする
        /// </summary>
        static void ConvertNumbers(SheetView sheet, bool bNumber)
        {
            // The checkbox column is skipped. Turning numbers on changes "1,234" to 1234.0.
            // Strings that are not numeric, and values of other types, are left alone. Turning
            // numbers off changes 1234.0 to "1234".
            for (int r = 0; r < sheet.RowCount; r++)
            {
                for (int c = 1; c < sheet.ColumnCount; c++)
                {
                    object value = sheet.GetValue(r, c);
                    if (bNumber && value is string)
                    {
                        double d;
                        string s = (string)value;
                        if (ItiApp.IsNumeric(s, false)
                            && double.TryParse(s.Replace(",", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                            sheet.SetValue(r, c, d);
                    }
                    else if (!bNumber && value is double)
                    {
                        sheet.SetValue(r, c, PlainText(value));
                    }
                }
            }
        }

        /// <summary>
        /// 区切りなしの文字列
        /// </summary>
        static string PlainText(object value)
        {
            // G15 with the invariant culture gives no group separators and a '.' decimal point, so
            // 1234567.5 becomes "1234567.5".
            if (value is double)
                return ((double)value).ToString("G15", CultureInfo.InvariantCulture);
            return Convert.ToString(value);
        }

        /// <summary>
        /// 文字列を桁区切りの設定に合わせたセルの値にする
        /// </summary>
        object ToCellValue(string s)
        {
            double d;
            // Commas are removed before parsing, so "12,345" becomes 12345.0. With the separator
            // off the text is kept as typed.
            if (m_bSetSeperator && ItiApp.IsNumeric(s, false)
                && double.TryParse(s.Replace(",", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d;
            return s;
        }

        /// <summary>
        /// 文字に合わせて列幅（bOnlyColumns が false なら行の高さも）を変える
        /// </summary>
        public void AutoSize(bool bOnlyColumns)
        {
            if (m_sheet == null)
                return;
            m_sheet.BeginUpdate();
            // Column 0 keeps its checkbox width, and other columns are at least 20 wide. Unlike
            // ReSizeColumns, this adds no undo record.
            for (int c = 1; c < m_sheet.ColumnCount; c++)
                m_sheet.SetColumnWidth(c, Math.Max(20, (int)Math.Ceiling(m_sheet.GetPreferredColumnWidth(c, false, false))));
            if (!bOnlyColumns)
            {
                for (int r = 0; r < m_sheet.RowCount; r++)
                    m_sheet.SetRowHeight(r, (int)Math.Ceiling(m_sheet.GetPreferredRowHeight(r)));
            }
            m_sheet.EndUpdate();
        }

        /// <summary>
        /// 行の高さと列幅を標準に戻す
        /// </summary>
        public void ReSizeColumns()
        {
            if (m_sheet == null)
                return;
            // Every row height is recorded, then every column width, before anything is reset, so
            // one undo restores the whole layout.
            AddAction(SizeInstance(new CellRange(0, 0, m_sheet.RowCount, m_sheet.ColumnCount)));
            m_sheet.BeginUpdate();
            for (int r = 0; r < m_sheet.RowCount; r++)
                m_sheet.SetRowHeight(r, SheetView.DefaultRowHeight);
            // The checkbox column returns to its own width rather than the default.
            m_sheet.SetColumnWidth(0, CheckColumnWidth);
            for (int c = 1; c < m_sheet.ColumnCount; c++)
                m_sheet.SetColumnWidth(c, SheetView.DefaultColumnWidth);
            m_sheet.EndUpdate();
        }

        #endregion

        #region キー

        /// <summary>
        /// セル編集中のキーに動作を割り当てる（Enter で編集終了、Alt+Enter でセル内改行）
        /// </summary>
        public void HookEditor()
        {
            // Called from ShowSheet each time a sheet is shown. It has no effect when no control
            // is available.
            FpSpread spread = GetSpread();
            if (spread == null)
                return;
            spread.SetKeyAction(Keys.Enter, true, new ItiSpreadCellEditingStopAction());
            spread.SetKeyAction(Keys.Enter | Keys.Alt, true, new ItiSpreadCellAction());
        }

        /// <summary>
        /// Enter：m_enterAction の方向に移る。Delete：選択範囲（0 列目を除く）を消す
        /// </summary>
        public void KeyDown(KeyEventArgs e)
        {
            // Any modifier, Shift included, leaves the key unhandled.
            if (m_sheet == null || e.Modifiers != Keys.None)
                return;
            if (e.KeyCode == Keys.Return)
            {
                if (m_enterAction == ItiTableEnterAction.none)
                    return;
                int nRow = m_sheet.ActiveRowIndex;
                int nColumn = m_sheet.ActiveColumnIndex;
                switch (m_enterAction)
                {
                    case ItiTableEnterAction.down:
                        // Movement stops at the edges: Down on the last row stays there. Left
                        // stops at column 1, so Enter never lands on the checkbox column.
                        nRow = Math.Min(nRow + 1, m_sheet.RowCount - 1);
                        break;
                    case ItiTableEnterAction.up:
                        nRow = Math.Max(nRow - 1, 0);
                        break;
                    case ItiTableEnterAction.right:
                        nColumn = Math.Min(nColumn + 1, m_sheet.ColumnCount - 1);
                        break;
                    case ItiTableEnterAction.left:
                        nColumn = Math.Max(nColumn - 1, 1);
                        break;
                }
                m_sheet.SetActiveCell(nRow, nColumn);
                m_sheet.AddSelection(nRow, nColumn, 1, 1);
                // The sheet may not be attached to a control, for example when it was loaded with
                // bShow false. In that case there is nothing to scroll.
                FpSpread spread = m_sheet.FpSpread;
                if (spread != null)
                    spread.ShowActiveCell(VerticalPosition.Nearest, HorizontalPosition.Nearest);
                // Marks the key as handled so that Enter does nothing else after the move.
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // With no selection, the active cell is cleared.
                CellRange[] ranges = m_sheet.GetSelections();
                if (ranges.Length == 0)
                    ranges = new CellRange[] { new CellRange(m_sheet.ActiveRowIndex, m_sheet.ActiveColumnIndex, 1, 1) };
                m_sheet.BeginUpdate();
                foreach (CellRange range in ranges)
                {
                    // A negative Column is treated as column 0 and a negative ColumnCount as every
                    // column, as in whole-row selections. The start is then raised to 1 so the
                    // checkboxes survive. For example, (-1, -1) clears columns 1 to ColumnCount -
                    // 1, and a selection of column 0 alone clears nothing. Nothing is recorded for
                    // undo.
                    int nColumn = range.Column < 0 ? 0 : range.Column;
                    int nColumnCount = range.ColumnCount < 0 ? m_sheet.ColumnCount : range.ColumnCount;
                    int nEnd = nColumn + nColumnCount;
                    nColumn = Math.Max(1, nColumn);
                    if (nEnd > nColumn)
                        m_sheet.ClearRange(range.Row, nColumn, range.RowCount, nEnd - nColumn, true);
                }
                m_sheet.EndUpdate();
                e.Handled = true;
            }
        }

        #endregion

        #region 元に戻す・やり直し

        /// <summary>
        /// 列幅の変更（ドラッグ開始時）を記録する
        /// </summary>
        public void AddAction(ColumnWidthChangingEventArgs e)
        {
            // Row -1 makes SizeInstance save only this column's width. It must run before the
            // width changes.
            if (m_sheet != null)
                AddAction(SizeInstance(new CellRange(-1, e.ColumnIndex, -1, 1)));
        }

        /// <summary>
        /// 行の高さの変更（ドラッグ開始時）を記録する
        /// </summary>
        public void AddAction(RowHeightChangingEventArgs e)
        {
            // Column -1 makes SizeInstance save only this row's height.
            if (m_sheet != null)
                AddAction(SizeInstance(new CellRange(e.Row, -1, 1, -1)));
        }

        /// <summary>
        /// 見出しの切り替えを記録する（bHeader は切り替え前の状態）
        /// </summary>
        public void AddAction(bool bHeader)
        {
            // Stores the state before the switch as 1 or 0, so it must be called before SetHeader
            // changes it.
            ItiUnRedoInstance inst = new ItiUnRedoInstance();
            inst.ActionName = "項目名の表示";
            inst.Action = ItiUnRedoAction.ChangeHeaderName;
            inst.Changes = new List<int>();
            inst.Changes.Add(bHeader ? 1 : 0);
            AddAction(inst);
        }

        /// <summary>
        /// 操作を記録する（やり直しの記録は消える）
        /// </summary>
        public void AddAction(ItiUnRedoInstance instance)
        {
            // When record 101 is added, the oldest record is dropped. A new action starts a new
            // branch of history, so the redo records no longer apply.
            UndoList.Add(instance);
            if (UndoList.Count > MaxUndo)
                UndoList.RemoveAt(0);
            RedoList.Clear();
        }

        /// <summary>
        /// 1 つのセルの変更を記録する
        /// </summary>
        public void AddAction(int nRow, int nColumn)
        {
            AddAction(new CellRange(nRow, nColumn, 1, 1));
        }

        /// <summary>
        /// 範囲のセルの変更を記録する（変更前の内容を保存する）
        /// </summary>
        public void AddAction(CellRange range)
        {
            if (m_sheet == null || range == null)
                return;
            // Takes a snapshot of the range's current contents, so it must be called before the
            // cells change. If no data object is produced, nothing is recorded.
            ItiUnRedoInstance inst = CellsInstance(range);
            if (inst.ClipBoardData != null)
                AddAction(inst);
        }

        /// <summary>
        /// 行・列の追加・挿入・削除を記録する（削除は消える内容も保存する）
        /// </summary>
        public void AddAction(CellRange range, ItiUnRedoAction action)
        {
            if (m_sheet == null || range == null)
                return;
            ItiUnRedoInstance inst = new ItiUnRedoInstance();
            inst.Action = action;
            inst.Range = range;
            switch (action)
            {
                case ItiUnRedoAction.AddColumns: inst.ActionName = "列の追加"; break;
                case ItiUnRedoAction.InsertColumns: inst.ActionName = "列の挿入"; break;
                case ItiUnRedoAction.DeleteColumns: inst.ActionName = "列の削除"; break;
                case ItiUnRedoAction.AddRows: inst.ActionName = "行の追加"; break;
                case ItiUnRedoAction.InsertRows: inst.ActionName = "行の挿入"; break;
                case ItiUnRedoAction.DeleteRows: inst.ActionName = "行の削除"; break;
                default: inst.ActionName = "セルの変更"; break;
            }
            // With the header on, the original first row sits in the column header, outside the
            // data rows. Switching the header off briefly puts that row back in row 0, so the
            // snapshot includes it. These header switches are not recorded.
            if (action == ItiUnRedoAction.DeleteColumns)
            {
                bool bHeader = m_sheet.ColumnHeaderRowCount > 1;
                if (bHeader)
                    SetHeader(false);
                // Every row of the deleted columns is saved, and their widths are kept in Changes.
                inst.ClipBoardData = m_sheet.CreateDataObject(new CellRange(0, range.Column, m_sheet.RowCount, range.ColumnCount));
                inst.Changes = SizeInstance(new CellRange(-1, range.Column, -1, range.ColumnCount)).Changes;
                if (bHeader)
                    SetHeader(true);
            }
            else if (action == ItiUnRedoAction.DeleteRows)
            {
                // Row deletions save every column, the checkbox column included, so the checked
                // state comes back on undo.
                inst.ClipBoardData = m_sheet.CreateDataObject(new CellRange(range.Row, 0, range.RowCount, m_sheet.ColumnCount));
                inst.Changes = SizeInstance(new CellRange(range.Row, -1, range.RowCount, -1)).Changes;
            }
            // Must be called before the rows or columns are removed, since it reads what will
            // disappear.
            AddAction(inst);
        }

        /// <summary>
        /// Both lists are empty after any new table is shown, and both checks also need a sheet.
        /// </summary>
        public bool CanUndo()
        {
            return m_sheet != null && UndoList.Count > 0;
        }

        public bool CanRedo()
        {
            return m_sheet != null && RedoList.Count > 0;
        }

        /// <summary>
        /// Names the action that Undo would reverse, or "" when there is none.
        /// </summary>
        public string GetUndoActionName()
        {
            return UndoList.Count > 0 ? UndoList[UndoList.Count - 1].ActionName : "";
        }

        public string GetRedoActionName()
        {
            return RedoList.Count > 0 ? RedoList[RedoList.Count - 1].ActionName : "";
        }

        /// <summary>
        /// Removes the last record and applies it. The record Perform returns goes onto the redo
        /// list. These calls add to the lists directly, not through AddAction, so the other list is
        /// kept.
        /// </summary>
        public void Undo()
        {
            if (!CanUndo())
                return;
            ItiUnRedoInstance inst = UndoList[UndoList.Count - 1];
            UndoList.RemoveAt(UndoList.Count - 1);
            RedoList.Add(Perform(inst, true));
        }

        /// <summary>
        /// Mirrors Undo: the redo record is applied forwards and its inverse returns to the undo
        /// list.
        /// </summary>
        public void Redo()
        {
            if (!CanRedo())
                return;
            ItiUnRedoInstance inst = RedoList[RedoList.Count - 1];
            RedoList.RemoveAt(RedoList.Count - 1);
            UndoList.Add(Perform(inst, false));
        }

        /// <summary>
        /// 記録を適用し、逆向きの記録を返す（行・列の操作は bUndo で向きを決める）
        /// </summary>
        ItiUnRedoInstance Perform(ItiUnRedoInstance inst, bool bUndo)
        {
            // For row and column actions the same record is returned, and bUndo decides its
            // direction. For size and cell records, a snapshot of the current state is taken
            // before the saved one is applied, so the returned record restores what was replaced.
            ItiUnRedoInstance inverse = inst;
            CellRange range = inst.Range;
            m_sheet.BeginUpdate();
            try
            {
                switch (inst.Action)
                {
                    case ItiUnRedoAction.ChangeCellSizes:
                        // Current sizes are saved first, and then the stored sizes are applied,
                        // rows before columns.
                        inverse = SizeInstance(range);
                        ApplySizes(range, inst.Changes);
                        break;
                    case ItiUnRedoAction.ChangeHeaderName:
                        inverse.Changes = new List<int>();
                        inverse.Changes.Add(m_bSetHeader ? 1 : 0);
                        SetHeader(inst.Changes[0] == 1);
                        break;
                    case ItiUnRedoAction.AddColumns:
                    case ItiUnRedoAction.InsertColumns:
                    case ItiUnRedoAction.DeleteColumns:
                        // Same reason as in AddAction: with the header briefly off, the header
                        // row's values travel with the columns as row 0 and match the saved
                        // snapshot.
                        bool bHeader = m_sheet.ColumnHeaderRowCount > 1;
                        if (bHeader)
                            SetHeader(false);
                        // Columns are added back when undoing a deletion, or when redoing an add
                        // or insert. In the other two cases they are removed. For example, undoing
                        // DeleteColumns gives true == true, so columns are added. Undoing
                        // AddColumns gives true == false, so they are removed.
                        if (bUndo == (inst.Action == ItiUnRedoAction.DeleteColumns))
                        {
                            m_sheet.Columns.Add(range.Column, range.ColumnCount);
                            // The new columns get cell types first. Add and insert records carry
                            // no data, so redone columns come back empty. Deleted columns get
                            // their values and widths back.
                            SetCellTypes(m_sheet, 0, m_sheet.RowCount, range.Column, range.ColumnCount);
                            if (inst.ClipBoardData != null)
                            {
                                m_sheet.ClipboardPaste(ClipboardPasteOptions.All, inst.ClipBoardData, new CellRange(0, range.Column, m_sheet.RowCount, range.ColumnCount));
                                ApplySizes(new CellRange(-1, range.Column, -1, range.ColumnCount), inst.Changes);
                            }
                        }
                        else
                        {
                            m_sheet.Columns.Remove(range.Column, range.ColumnCount);
                        }
                        if (bHeader)
                            SetHeader(true);
                        break;
                    case ItiUnRedoAction.AddRows:
                    case ItiUnRedoAction.InsertRows:
                    case ItiUnRedoAction.DeleteRows:
                        // Same direction rule as for columns. New rows are checked first, and
                        // pasted data then restores the saved checkbox values and heights.
                        if (bUndo == (inst.Action == ItiUnRedoAction.DeleteRows))
                        {
                            m_sheet.Rows.Add(range.Row, range.RowCount);
                            SetCellTypes(m_sheet, range.Row, range.RowCount, 0, m_sheet.ColumnCount);
                            if (inst.ClipBoardData != null)
                            {
                                m_sheet.ClipboardPaste(ClipboardPasteOptions.All, inst.ClipBoardData, new CellRange(range.Row, 0, range.RowCount, m_sheet.ColumnCount));
                                ApplySizes(new CellRange(range.Row, -1, range.RowCount, -1), inst.Changes);
                            }
                        }
                        else
                        {
                            m_sheet.Rows.Remove(range.Row, range.RowCount);
                        }
                        break;
                    default:
                        // Takes a snapshot of the range before pasting, so that the inverse record
                        // can restore today's contents. The original action name is kept for the
                        // menu.
                        inverse = CellsInstance(range);
                        inverse.ActionName = inst.ActionName;
                        if (inst.ClipBoardData != null)
                            m_sheet.ClipboardPaste(ClipboardPasteOptions.All, inst.ClipBoardData, range);
                        break;
                }
            }
            finally
            {
                // Runs even when an operation throws, so the sheet is never left inside
                // BeginUpdate.
                m_sheet.ClearSelection();
                m_sheet.EndUpdate();
            }
            return inverse;
        }

        /// <summary>
        /// 範囲のセルの現在の内容の記録
        /// </summary>
        ItiUnRedoInstance CellsInstance(CellRange range)
        {
            ItiUnRedoInstance inst = new ItiUnRedoInstance();
            inst.ActionName = "セルの変更";
            inst.Action = ItiUnRedoAction.ChangeCells;
            // The range is copied into a new CellRange, so later changes to the caller's object do
            // not affect the record.
            inst.Range = new CellRange(range.Row, range.Column, range.RowCount, range.ColumnCount);
            inst.ClipBoardData = m_sheet.CreateDataObject(range);
            return inst;
        }

        /// <summary>
        /// 範囲の行の高さ（Row が 0 以上の時）と列幅（Column が 0 以上の時）の記録
        /// </summary>
        ItiUnRedoInstance SizeInstance(CellRange range)
        {
            // Changes holds the heights of the range's rows first, then the widths of its columns.
            // A negative Row or Column skips that part. For example, CellRange(2, -1, 3, -1)
            // stores the 3 heights of rows 2 to 4.
            ItiUnRedoInstance inst = new ItiUnRedoInstance();
            inst.ActionName = Properties.Resources.ContextMenuChangeCellSizes;
            inst.Action = ItiUnRedoAction.ChangeCellSizes;
            inst.Range = range;
            inst.Changes = new List<int>();
            if (range.Row >= 0)
            {
                for (int r = range.Row; r < range.Row + range.RowCount; r++)
                    inst.Changes.Add(m_sheet.GetRowHeight(r));
            }
            if (range.Column >= 0)
            {
                for (int c = range.Column; c < range.Column + range.ColumnCount; c++)
                    inst.Changes.Add(m_sheet.GetColumnWidth(c));
            }
            return inst;
        }

        /// <summary>
        /// 記録した行の高さ・列幅を戻す（行、列の順）
        /// </summary>
        void ApplySizes(CellRange range, List<int> changes)
        {
            // Reads Changes in the same order SizeInstance wrote it and stops early if the list
            // runs out. A null list changes nothing.
            if (changes == null)
                return;
            int i = 0;
            if (range.Row >= 0)
            {
                for (int r = range.Row; r < range.Row + range.RowCount && i < changes.Count; r++)
                    m_sheet.SetRowHeight(r, changes[i++]);
            }
            if (range.Column >= 0)
            {
                for (int c = range.Column; c < range.Column + range.ColumnCount && i < changes.Count; c++)
                    m_sheet.SetColumnWidth(c, changes[i++]);
            }
        }

        #endregion
    }
}
