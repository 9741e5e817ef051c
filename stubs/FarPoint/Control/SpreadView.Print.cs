// FarPoint Spread（表計算コントロール）の代替実装。プログラム側の呼び出しから書いたもの。
// シートの印刷：PrintInfo に従って PrintDocument を作り、改ページ位置と用紙の端でページを分け、
// 見出し・セル・罫線を描く。Preview なら SetPrintPreview のダイアログで表示する。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace FarPoint.Win.Spread
{
    public partial class SpreadView
    {
        /// <summary>画面のピクセルを印刷の 1/100 インチにする倍率</summary>
        private const float PrintScale = 100f / 96f;

        private PrintPreviewDialog m_printPreview;

        /// <summary>
        /// プレビューに使うダイアログ（PrintInfo.Preview が true の時）
        /// </summary>
        public void SetPrintPreview(PrintPreviewDialog dialog)
        {
            m_printPreview = dialog;
        }

        /// <summary>
        /// シートを印刷する（PrintInfo.Preview ならプレビュー）
        /// </summary>
        public void PrintSheet(SheetView sheet)
        {
            if (sheet == null)
                return;
            StopCellEditing();
            PrintInfo pi = sheet.PrintInfo;
            using (PrintDocument doc = new PrintDocument())
            {
                doc.DocumentName = string.IsNullOrEmpty(pi.JobName) ? sheet.SheetName : pi.JobName;
                if (!string.IsNullOrEmpty(pi.Printer))
                    doc.PrinterSettings.PrinterName = pi.Printer;
                if (pi.PaperSize != null)
                    doc.DefaultPageSettings.PaperSize = pi.PaperSize;
                doc.DefaultPageSettings.Landscape = pi.Orientation == PrintOrientation.Landscape;
                if (pi.Margin != null)
                    doc.DefaultPageSettings.Margins = new Margins(pi.Margin.Left, pi.Margin.Right, pi.Margin.Top, pi.Margin.Bottom);
                SheetPrinter printer = new SheetPrinter(sheet, Font);
                doc.BeginPrint += printer.BeginPrint;
                doc.QueryPageSettings += SheetPrinter.QueryPageSettings;
                doc.PrintPage += printer.PrintPage;
                if (pi.Preview && m_printPreview != null)
                {
                    m_printPreview.Document = doc;
                    m_printPreview.ShowDialog();
                }
                else
                {
                    doc.Print();
                }
            }
        }

        /// <summary>
        /// シート 1 枚の印刷（ページ分けと描画）
        /// </summary>
        private class SheetPrinter
        {
            private readonly SheetView m_sheet;
            private readonly Font m_font;
            private readonly List<int[]> m_rowPages = new List<int[]>();
            private readonly List<int[]> m_columnPages = new List<int[]>();
            private readonly List<int[]> m_pages = new List<int[]>();
            private int m_pageIndex;

            public SheetPrinter(SheetView sheet, Font font)
            {
                m_sheet = sheet;
                m_font = font;
            }

            private PrintInfo Info
            {
                get { return m_sheet.PrintInfo; }
            }

            private int RowHeaderWidth
            {
                get { return Math.Max(35, 8 * Math.Max(1, m_sheet.RowCount).ToString().Length + 14); }
            }

            private int HeaderHeight
            {
                get { return HeaderRowHeight * Math.Max(1, m_sheet.ColumnHeaderRowCount); }
            }

            /// <summary>
            /// 印刷の最初にページを分ける（プレビューで何度も呼ばれる）
            /// </summary>
            public void BeginPrint(object sender, PrintEventArgs e)
            {
                PrintDocument doc = (PrintDocument)sender;
                Rectangle bounds = MarginBounds(doc.DefaultPageSettings);
                int lastRow = m_sheet.RowCount - 1, lastColumn = m_sheet.ColumnCount - 1;
                if (Info.UseMax)
                {
                    lastRow = m_sheet.GetLastNonEmptyRow(NonEmptyItemFlag.Data);
                    lastColumn = m_sheet.GetLastNonEmptyColumn(NonEmptyItemFlag.Data);
                }
                m_rowPages.Clear();
                m_columnPages.Clear();
                Split(m_rowPages, lastRow, (int)((bounds.Height) / PrintScale) - HeaderHeight, m_sheet.GetRowHeight, r => m_sheet.Rows[r].PageBreak);
                Split(m_columnPages, lastColumn, (int)((bounds.Width) / PrintScale) - RowHeaderWidth, m_sheet.GetColumnWidth, c => m_sheet.Columns[c].PageBreak);
                m_pages.Clear();
                if (m_rowPages.Count == 0 || m_columnPages.Count == 0)
                {
                    m_pages.Add(null);
                }
                else if (Info.PageOrder == PrintPageOrder.OverThenDown)
                {
                    foreach (int[] rows in m_rowPages)
                        foreach (int[] columns in m_columnPages)
                            m_pages.Add(new int[] { rows[0], rows[1], columns[0], columns[1] });
                }
                else
                {
                    foreach (int[] columns in m_columnPages)
                        foreach (int[] rows in m_rowPages)
                            m_pages.Add(new int[] { rows[0], rows[1], columns[0], columns[1] });
                }
                m_pageIndex = 0;
            }

            /// <summary>
            /// 0..last を改ページ位置と紙の大きさ（room）で [先頭, 末尾] に分ける
            /// </summary>
            private static void Split(List<int[]> pages, int last, int room, Func<int, int> size, Func<int, bool> pageBreak)
            {
                int start = 0;
                while (start <= last)
                {
                    int end = start, used = size(start);
                    while (end + 1 <= last && !pageBreak(end + 1) && used + size(end + 1) <= room)
                    {
                        end++;
                        used += size(end);
                    }
                    pages.Add(new int[] { start, end });
                    start = end + 1;
                }
            }

            /// <summary>
            /// Mono のプレビューは用紙の向きを見ずに縦のページを描くので、横向きのプレビューでは
            /// ページの用紙の縦と横を入れ替えて縦向きにする
            /// </summary>
            public static void QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
            {
                PaperSize paper = e.PageSettings.PaperSize;
                if (!((PrintDocument)sender).PrintController.IsPreview || !e.PageSettings.Landscape)
                    return;
                e.PageSettings.PaperSize = new PaperSize(paper.PaperName, paper.Height, paper.Width);
                e.PageSettings.Landscape = false;
            }

            /// <summary>
            /// 余白の内側（用紙の大きさ・向き・余白から求める）
            /// </summary>
            private static Rectangle MarginBounds(PageSettings ps)
            {
                PaperSize paper = ps.PaperSize;
                int w = ps.Landscape ? paper.Height : paper.Width, h = ps.Landscape ? paper.Width : paper.Height;
                Margins m = ps.Margins;
                return new Rectangle(m.Left, m.Top, Math.Max(1, w - m.Left - m.Right), Math.Max(1, h - m.Top - m.Bottom));
            }

            /// <summary>
            /// 1 ページを描く。Mono の PostScript 印刷では文字の位置が線とずれるので、
            /// ページの表を 200dpi の画像に描いてから貼る
            /// </summary>
            public void PrintPage(object sender, PrintPageEventArgs e)
            {
                int[] page = m_pageIndex < m_pages.Count ? m_pages[m_pageIndex] : null;
                m_pageIndex++;
                e.HasMorePages = m_pageIndex < m_pages.Count;
                if (page == null)
                    return;
                int width = RowHeaderWidth + 1, height = HeaderHeight + 1;
                for (int c = page[2]; c <= page[3]; c++)
                    width += m_sheet.GetColumnWidth(c);
                for (int r = page[0]; r <= page[1]; r++)
                    height += m_sheet.GetRowHeight(r);
                float k = PrintScale * 2f;
                using (Bitmap bmp = new Bitmap(Math.Max(1, (int)Math.Ceiling(width * k)), Math.Max(1, (int)Math.Ceiling(height * k))))
                {
                    bmp.SetResolution(200f, 200f);
                    using (Graphics bg = Graphics.FromImage(bmp))
                    {
                        bg.Clear(Color.White);
                        bg.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        bg.ScaleTransform(k, k);
                        DrawPage(bg, page, width - 1, height - 1);
                    }
                    Rectangle mb = e.MarginBounds;
                    e.Graphics.DrawImage(bmp, new RectangleF(mb.Left, mb.Top, width * PrintScale, height * PrintScale));
                }
            }

            /// <summary>
            /// 表の 1 ページ分（見出し・セル・罫線）を画面ピクセル単位で描く
            /// </summary>
            private void DrawPage(Graphics g, int[] page, int width, int height)
            {
                int rhw = RowHeaderWidth, hh = HeaderHeight;
                bool shadow = Info.ShowShadows;
                using (Pen gridPen = new Pen(Color.Gray, 0.5f))
                using (Brush headerBrush = new SolidBrush(Color.FromArgb(224, 224, 224)))
                using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;

                    // 列見出し
                    int x = rhw;
                    int hrows = Math.Max(1, m_sheet.ColumnHeaderRowCount);
                    for (int c = page[2]; c <= page[3]; c++)
                    {
                        int w = m_sheet.GetColumnWidth(c);
                        for (int hr = 0; hr < hrows; hr++)
                        {
                            Rectangle rc = new Rectangle(x, hr * HeaderRowHeight, w, HeaderRowHeight);
                            if (shadow)
                                g.FillRectangle(headerBrush, rc);
                            g.DrawString(m_sheet.GetHeaderText(hr, c), m_font, Brushes.Black, rc, sf);
                            g.DrawRectangle(gridPen, rc);
                        }
                        x += w;
                    }
                    if (shadow)
                        g.FillRectangle(headerBrush, 0, 0, rhw, hh);
                    g.DrawRectangle(gridPen, 0, 0, rhw, hh);

                    // 行見出しとセル
                    int y = hh;
                    for (int r = page[0]; r <= page[1]; r++)
                    {
                        int h = m_sheet.GetRowHeight(r);
                        Rectangle rh = new Rectangle(0, y, rhw, h);
                        if (shadow)
                            g.FillRectangle(headerBrush, rh);
                        g.DrawString((r + 1).ToString(), m_font, Brushes.Black, rh, sf);
                        g.DrawRectangle(gridPen, rh);
                        x = rhw;
                        for (int c = page[2]; c <= page[3]; c++)
                        {
                            int w = m_sheet.GetColumnWidth(c);
                            Rectangle rc = new Rectangle(x, y, w, h);
                            if (w > 0 && h > 0)
                            {
                                System.Drawing.Drawing2D.GraphicsState state = g.Save();
                                g.IntersectClip(rc);
                                m_sheet.GetCellTypeOrDefault(r, c).PaintCell(g, rc, m_sheet.GetValue(r, c), false, 1f);
                                g.Restore(state);
                            }
                            if (Info.ShowGrid)
                                g.DrawRectangle(gridPen, rc);
                            x += w;
                        }
                        y += h;
                    }
                    if (Info.ShowBorder)
                    {
                        using (Pen borderPen = new Pen(Color.Black, 1f))
                            g.DrawRectangle(borderPen, 0, 0, width, height);
                    }
                }
            }
        }
    }
}
