// Stand-in for PageSetupDlg.dll: the printer setup dialog, the font list, and the TWAIN scanner.
// The printer dialog picks among the installed printers with their paper sizes and sources. The
// font list is the installed fonts. The scanner is not a device here: it hands the program the
// image file named by the environment variable ALRINEX_SCANNER_IMAGE, written to
// <work path>ScanImage.bmp, then sends message 1025 with the image's resolution to the window
// given to InitializeTwain (0/0 when no image is set, which the program takes as a cancelled scan).
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Alrinex.Extension;

namespace Alrinex.StandIns
{
    public static class PageSetupDlg
    {
        private static IntPtr _hWnd = IntPtr.Zero;
        private static string _strWorkPath = "";

        /// <summary>
        /// Printer, paper, orientation (1 portrait, 2 landscape) and paper source. Returns 0 when cancelled.
        /// </summary>
        public static int GetPrintDlg(ref string strPrinterName, ref int nPageIndex, ref int nLandScape, ref int nPgDefSrc)
        {
            using (PrintSetupForm form = new PrintSetupForm(strPrinterName, nPageIndex, nLandScape, nPgDefSrc))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return 0;
                strPrinterName = form.PrinterName;
                nPageIndex = form.PaperRawKind;
                nLandScape = form.Landscape ? 2 : 1;
                nPgDefSrc = form.PaperSourceRawKind;
                return 1;
            }
        }

        /// <summary>
        /// 用紙の番号（RawKind）。Mono は CUPS の A3・A4・A5・JIS B5 などを区別せず Custom (0) にするので、
        /// その時は名前から標準の番号（A4 なら 9）にする
        /// </summary>
        public static int RawKindOf(PaperSize size)
        {
            PaperKind kind;
            if (size.RawKind != 0 || !Enum.TryParse(size.PaperName.Replace("JIS ", ""), out kind))
                return size.RawKind;
            return (int)kind;
        }

        /// <summary>
        /// Writes the installed font families, one per line, as "name,charset" and "name:charset"
        /// (128 for fonts with Japanese characters, 0 otherwise). Returns the number of families.
        /// </summary>
        public static int EnumeriateFontFamilies(string szTargetPath)
        {
            StringBuilder sb = new StringBuilder();
            FontFamily[] families = new InstalledFontCollection().Families;
            foreach (FontFamily family in families)
            {
                int nCharset = 0;
                foreach (char c in family.Name)
                {
                    if (c > 0x2E80)
                        nCharset = 128;
                }
                sb.Append(family.Name + "," + nCharset + "\r\n");
                sb.Append(family.Name + ":" + nCharset + "\r\n");
            }
            File.WriteAllText(szTargetPath, sb.ToString(), Encoding.UTF8);
            return families.Length;
        }

        public static bool InitializeTwain(IntPtr hWnd, string strPath)
        {
            _hWnd = hWnd;
            _strWorkPath = strPath;
            return true;
        }

        public static bool DeinitializeTwain()
        {
            _hWnd = IntPtr.Zero;
            return true;
        }

        public static bool SelectTwain()
        {
            return true;
        }

        /// <summary>
        /// 3: source manager open without a source (no image set); 4: source open.
        /// </summary>
        public static int GetTwainState()
        {
            return String.IsNullOrEmpty(Environment.GetEnvironmentVariable("ALRINEX_SCANNER_IMAGE")) ? 3 : 4;
        }

        public static int FilterTwainMessage(ref Message lpmsg)
        {
            return 0;
        }

        /// <summary>
        /// Starts the acquisition; its end is message 1025 to the window.
        /// </summary>
        public static bool BeginScan()
        {
            Control window = Control.FromHandle(_hWnd);
            if (window == null)
                return false;
            Thread thread = new Thread(delegate ()
            {
                int nDpiX = 0, nDpiY = 0;
                string strSource = Environment.GetEnvironmentVariable("ALRINEX_SCANNER_IMAGE");
                try
                {
                    if (!String.IsNullOrEmpty(strSource) && File.Exists(strSource))
                    {
                        using (Bitmap bmp = ImageCodec.Decode(strSource))
                        {
                            if (bmp != null)
                            {
                                ImageCodec.Encode(bmp, _strWorkPath + "ScanImage.bmp");
                                nDpiX = (int)bmp.HorizontalResolution;
                                nDpiY = (int)bmp.VerticalResolution;
                            }
                        }
                    }
                }
                catch (ArgumentException)
                {
                    // an image that can't be read is a failed scan (0/0)
                }
                window.BeginInvoke(new MethodInvoker(delegate ()
                {
                    Message msg = Message.Create(_hWnd, 1025, new IntPtr(nDpiX), new IntPtr(nDpiY));
                    typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { msg });
                }));
            });
            thread.IsBackground = true;
            thread.Start();
            return true;
        }
    }

    /// <summary>
    /// Printer setup dialog: printer, paper size, paper source and orientation.
    /// </summary>
    internal class PrintSetupForm : Form
    {
        private readonly ComboBox comboPrinter = new ComboBox();
        private readonly ComboBox comboPaper = new ComboBox();
        private readonly ComboBox comboSource = new ComboBox();
        private readonly RadioButton radioPortrait = new RadioButton();
        private readonly RadioButton radioLandscape = new RadioButton();
        private readonly int _nPaperRawKind;
        private readonly int _nSourceRawKind;

        public PrintSetupForm(string strPrinter, int nPaperRawKind, int nLandScape, int nSourceRawKind)
        {
            _nPaperRawKind = nPaperRawKind;
            _nSourceRawKind = nSourceRawKind;
            Text = "印刷の設定";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 190);
            string[] labels = { "プリンタ:", "用紙:", "給紙方法:", "印刷の向き:" };
            for (int i = 0; i < labels.Length; i++)
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, 15 + i * 32), AutoSize = true });
            foreach (ComboBox combo in new[] { comboPrinter, comboPaper, comboSource })
            {
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                combo.Width = 240;
                Controls.Add(combo);
            }
            comboPrinter.Location = new Point(100, 12);
            comboPaper.Location = new Point(100, 44);
            comboSource.Location = new Point(100, 76);
            radioPortrait.Text = "縦";
            radioPortrait.Location = new Point(100, 108);
            radioPortrait.AutoSize = true;
            radioLandscape.Text = "横";
            radioLandscape.Location = new Point(210, 108);   // Mono の AutoSize は効かず、縦のボタン(幅 104)が重なるため
            radioLandscape.AutoSize = true;
            radioPortrait.Checked = nLandScape != 2;
            radioLandscape.Checked = nLandScape == 2;
            Controls.Add(radioPortrait);
            Controls.Add(radioLandscape);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(184, 150) };
            Button cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new Point(265, 150) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            foreach (string printer in PrinterSettings.InstalledPrinters)
                comboPrinter.Items.Add(printer);
            comboPrinter.SelectedIndexChanged += delegate { FillPaper(); };
            comboPrinter.SelectedItem = strPrinter;
            if (comboPrinter.SelectedIndex < 0 && comboPrinter.Items.Count > 0)
                comboPrinter.SelectedIndex = 0;
        }

        private void FillPaper()
        {
            PrinterSettings settings = new PrinterSettings { PrinterName = PrinterName };
            comboPaper.Items.Clear();
            comboSource.Items.Clear();
            foreach (PaperSize size in settings.PaperSizes)
            {
                comboPaper.Items.Add(new Item(size.PaperName, PageSetupDlg.RawKindOf(size)));
                if (PageSetupDlg.RawKindOf(size) == _nPaperRawKind)
                    comboPaper.SelectedIndex = comboPaper.Items.Count - 1;
            }
            foreach (PaperSource source in settings.PaperSources)
            {
                comboSource.Items.Add(new Item(source.SourceName, source.RawKind));
                if (source.RawKind == _nSourceRawKind)
                    comboSource.SelectedIndex = comboSource.Items.Count - 1;
            }
            if (comboPaper.SelectedIndex < 0 && comboPaper.Items.Count > 0)
                comboPaper.SelectedIndex = 0;
            if (comboSource.SelectedIndex < 0 && comboSource.Items.Count > 0)
                comboSource.SelectedIndex = 0;
        }

        public string PrinterName { get { return comboPrinter.SelectedItem as string ?? ""; } }
        public int PaperRawKind { get { return comboPaper.SelectedItem == null ? _nPaperRawKind : ((Item)comboPaper.SelectedItem).RawKind; } }
        public int PaperSourceRawKind { get { return comboSource.SelectedItem == null ? _nSourceRawKind : ((Item)comboSource.SelectedItem).RawKind; } }
        public bool Landscape { get { return radioLandscape.Checked; } }

        private class Item
        {
            public readonly string Name;
            public readonly int RawKind;

            public Item(string name, int rawKind)
            {
                Name = name;
                RawKind = rawKind;
            }

            public override string ToString()
            {
                return Name;
            }
        }
    }
}
