// FarPoint Spread（表計算コントロール）の代替実装。プログラム側の呼び出しから書いたもの。
// 表ファイルの読み書き：csv（文字コード自動判別）と Excel（.xls は HSSF、.xlsx は XSSF、NPOI 使用）。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NpoiCellType = NPOI.SS.UserModel.CellType;

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// 表ファイル（行ごとの値の配列）の読み書き
    /// </summary>
    public static class TableFile
    {
        #region csv

        /// <summary>
        /// csv を読む（BOM・UTF-8 として正しいか で判別し、それ以外は Shift-JIS）
        /// </summary>
        public static List<object[]> ReadCsv(string path, out Encoding encoding)
        {
            byte[] bytes = File.ReadAllBytes(path);
            encoding = DetectEncoding(bytes);
            string text = encoding.GetString(bytes);
            if (text.Length > 0 && text[0] == '\uFEFF')
                text = text.Substring(1);
            return ParseCsv(text);
        }

        /// <summary>
        /// 文字コードの判別
        /// </summary>
        public static Encoding DetectEncoding(byte[] bytes)
        {
            if (bytes.Length >= 2 && bytes[0] == 0xFF && bytes[1] == 0xFE)
                return Encoding.Unicode;
            if (bytes.Length >= 2 && bytes[0] == 0xFE && bytes[1] == 0xFF)
                return Encoding.BigEndianUnicode;
            if (bytes.Length >= 3 && bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF)
                return new UTF8Encoding(true);
            try
            {
                new UTF8Encoding(false, true).GetString(bytes);
                return new UTF8Encoding(true);
            }
            catch (DecoderFallbackException)
            {
                return ShiftJis;
            }
        }

        public static Encoding ShiftJis
        {
            get { return Encoding.GetEncoding(932); }
        }

        /// <summary>
        /// csv 文字列を解析する（"…" 内のカンマ・改行・"" に対応）
        /// </summary>
        public static List<object[]> ParseCsv(string text)
        {
            List<object[]> rows = new List<object[]>();
            List<object> fields = new List<object>();
            StringBuilder field = new StringBuilder();
            bool quoted = false, any = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (quoted)
                {
                    if (ch == '"')
                    {
                        if (i + 1 < text.Length && text[i + 1] == '"')
                        {
                            field.Append('"');
                            i++;
                        }
                        else
                        {
                            quoted = false;
                        }
                    }
                    else
                    {
                        field.Append(ch);
                    }
                    continue;
                }
                switch (ch)
                {
                    case '"':
                        quoted = true;
                        any = true;
                        break;
                    case ',':
                        fields.Add(field.ToString());
                        field.Length = 0;
                        any = true;
                        break;
                    case '\r':
                    case '\n':
                        if (ch == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                            i++;
                        fields.Add(field.ToString());
                        field.Length = 0;
                        rows.Add(fields.ToArray());
                        fields.Clear();
                        any = false;
                        break;
                    default:
                        field.Append(ch);
                        any = true;
                        break;
                }
            }
            if (any || field.Length > 0)
            {
                fields.Add(field.ToString());
                rows.Add(fields.ToArray());
            }
            return rows;
        }

        /// <summary>
        /// csv を書く（数値は区切りなし、必要な項目は "…" で囲む）
        /// </summary>
        public static void WriteCsv(string path, IEnumerable<object[]> rows, Encoding encoding)
        {
            using (StreamWriter w = new StreamWriter(path, false, encoding ?? new UTF8Encoding(true)))
            {
                foreach (object[] row in rows)
                {
                    for (int c = 0; c < row.Length; c++)
                    {
                        if (c > 0)
                            w.Write(',');
                        string s = ToText(row[c]);
                        if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
                            s = "\"" + s.Replace("\"", "\"\"") + "\"";
                        w.Write(s);
                    }
                    w.Write("\r\n");
                }
            }
        }

        private static string ToText(object value)
        {
            if (value == null)
                return "";
            if (value is double)
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is bool)
                return (bool)value ? "TRUE" : "FALSE";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Excel

        private static IWorkbook OpenWorkbook(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return WorkbookFactory.Create(fs);
        }

        /// <summary>
        /// Excel ファイルのシート名の一覧
        /// </summary>
        public static string[] GetExcelSheetNames(string path)
        {
            IWorkbook wb = OpenWorkbook(path);
            string[] names = new string[wb.NumberOfSheets];
            for (int i = 0; i < names.Length; i++)
                names[i] = wb.GetSheetName(i);
            wb.Close();
            return names;
        }

        /// <summary>
        /// Excel のシートを読む（数値は double、日付は表示文字列、論理値は bool、数式は計算済みの値）
        /// </summary>
        public static List<object[]> ReadExcel(string path, int sheetIndex)
        {
            IWorkbook wb = OpenWorkbook(path);
            List<object[]> rows = new List<object[]>();
            try
            {
                ISheet sheet = wb.GetSheetAt(Math.Max(0, Math.Min(sheetIndex, wb.NumberOfSheets - 1)));
                DataFormatter formatter = new DataFormatter(CultureInfo.InvariantCulture);
                for (int r = 0; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null || row.LastCellNum <= 0)
                    {
                        rows.Add(new object[0]);
                        continue;
                    }
                    object[] values = new object[row.LastCellNum];
                    for (int c = 0; c < values.Length; c++)
                    {
                        ICell cell = row.GetCell(c);
                        if (cell != null)
                            values[c] = CellValue(cell, formatter);
                    }
                    rows.Add(values);
                }
            }
            finally
            {
                wb.Close();
            }
            while (rows.Count > 0 && rows[rows.Count - 1].Length == 0)
                rows.RemoveAt(rows.Count - 1);
            return rows;
        }

        private static object CellValue(ICell cell, DataFormatter formatter)
        {
            NpoiCellType type = cell.CellType == NpoiCellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case NpoiCellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell))
                        return cell.DateCellValue.HasValue ? FormatDate(cell.DateCellValue.Value) : null;
                    return cell.NumericCellValue;
                case NpoiCellType.String:
                    string s = cell.StringCellValue;
                    return string.IsNullOrEmpty(s) ? null : s;
                case NpoiCellType.Boolean:
                    return cell.BooleanCellValue;
                case NpoiCellType.Error:
                    return formatter.FormatCellValue(cell);
                default:
                    return null;
            }
        }

        private static string FormatDate(DateTime d)
        {
            return d.TimeOfDay == TimeSpan.Zero ? d.ToString("yyyy/MM/dd") : d.ToString("yyyy/MM/dd HH:mm:ss");
        }

        /// <summary>
        /// Excel ファイルを書く（拡張子 .xlsx なら XSSF、それ以外は HSSF）
        /// </summary>
        public static void WriteExcel(string path, IEnumerable<object[]> rows, string sheetName)
        {
            bool xlsx = string.Equals(Path.GetExtension(path), ".xlsx", StringComparison.OrdinalIgnoreCase);
            IWorkbook wb = xlsx ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            ISheet sheet = wb.CreateSheet(string.IsNullOrEmpty(sheetName) ? "Sheet1" : sheetName);
            int r = 0;
            foreach (object[] values in rows)
            {
                IRow row = sheet.CreateRow(r++);
                for (int c = 0; c < values.Length; c++)
                {
                    object v = values[c];
                    if (v == null)
                        continue;
                    ICell cell = row.CreateCell(c);
                    if (v is double || v is int || v is float || v is decimal || v is long)
                        cell.SetCellValue(Convert.ToDouble(v));
                    else if (v is bool)
                        cell.SetCellValue((bool)v);
                    else
                        cell.SetCellValue(Convert.ToString(v));
                }
            }
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                wb.Write(fs);
            wb.Close();
        }

        #endregion
    }
}
