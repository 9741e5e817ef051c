/*
 * Starts the application and holds its process-wide state in static fields. Main prepares the work
 * and log folders and parses the command line. It then either runs the main window, or loads a
 * document, binds an optional data table, prints through a PrintDocument and exits without showing
 * the window. During command-line printing, the formula sheet's CellChanged handler and the
 * PrintPage handler both read the static itiDoc, itiView, fpSpread and printDocument that
 * ProcessCommandLine fills, and nNowPage carries the page position from one PrintPage call to the
 * next. Small helpers cover log writing, numeric and UTF-8 checks, font charset lookup and
 * cell-tag parsing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Resources;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Alrinex.PropSheet;
using Alrinex.Extension;
using Alrinex.Objects;
using System.Security.AccessControl;
using System.Security;
using System.Drawing;
using System.Threading;
using Alrinex.MainClasses;
using System.Runtime.CompilerServices;


namespace Alrinex
{
    /// <summary>
    /// Every member is static, so this class serves as shared state between Main, the command-line
    /// printer and whatever reads its public fields, such as WorkPath, itiDoc and
    /// IsProcessCommandLine.
    /// </summary>
    class ItiApp
    {
        /// <summary>
        /// ITIPROのパスを保持します。
        /// </summary>
        public static string WorkPath;
        /// <summary>
        /// ログファイルパスを保持します。
        /// </summary>
        public static string LogPath;
        /// <summary>
        /// ログファイル名を保持します。
        /// </summary>
        static string strLogFileName;
        /// <summary>
        /// Kept parallel to m_listFontNames: the charset at index i belongs to the font name at
        /// index i, and GetFontCharset only uses the pairing while both lists have the same count.
        /// </summary>
        [NonSerialized]
        public static List<byte> m_listCharset = new List<byte>();
        [NonSerialized]
        public static List<string> m_listFontNames = new List<string>();

        /// <summary>
        /// Thread threadLogoを保持します。
        /// </summary>
        public static Thread threadLogo;
        [NonSerialized]
        public static int m_nBeginRow = 0;

        /// <summary>
        /// 一時表状態のtrue
        /// </summary>
        [NonSerialized]
        public static bool IsTempSpread = false;
        [NonSerialized]
        public static int IsTempSheetIndex = -1;

        /// <summary>
        /// 変換可能であるか判定するためのint
        /// </summary>
        [NonSerialized]
        public static int AppKey = -1;
        /// <summary>
        /// Full argument array from Environment.GetCommandLineArgs, where index 0 is the program
        /// itself, which is why ProcessArguments starts parsing at index 1.
        /// </summary>
        public static string[] command_args;

        public static float fStrechX = 1f;
        public static float fStrechY = 1f;
        public static float fSolutionX = 1f;
        public static float fSolutionY = 1f;
        public static float fCrdX = 0f;
        public static float fCrdY = 0f;
        private static int nIdx = 0;

        /// <summary>
        /// 図形のプレビュー状態のtrue
        /// </summary>
        private static bool _isPreview = false;
        /// <summary>
        /// アプリケーション終了時のtrue
        /// </summary>
        private static bool _isClosing = false;
        /// <summary>
        /// 図形Rect上を、dragしながら通過しているときのtrue
        /// </summary>
        private static bool _isRect = false;

        /// <summary>
        /// メインのエントリポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            //パス取得
            PrepaireWorkPath();
            //ログのパス作福
            PrepareLogPath();
            //DateTime形単位を取得
            ItiRect.LoadDateTimeFormatList();
            //コマンドライン処理
            if (ProcessArguments() == false)
            {
                // ProcessArguments returns false on bad options and also after any command-line
                // print run, because ProcessCommandLine returns false on every path; in those
                // cases the process ends here, before the splash thread or main window start.
                return;
            }

            // The splash dialog runs modally on its own thread so it can show while the main
            // window is built; Main joins this thread at the end, so shutdown waits until that
            // dialog has closed.
            threadLogo = new Thread(new ThreadStart(ThreadProc));
            threadLogo.Start();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                // A failure here is only logged and start-up continues regardless.
                ImageCodec.LoadAllExtensionFilters(Application.StartupPath);
            }
            catch (Exception ex)
            {
                WriteBJYLogFile(ex.ToString());
            }
            // Each windowed run starts with a fresh log: the old file is removed here, and
            // WriteBJYLogFile reopens the file in append mode for every later entry.
            strLogFileName = LogPath + "TWAIN_LOG.log";
            try
            {
                if (File.Exists(strLogFileName))
                {
                    File.Delete(strLogFileName);
                }
            }
            catch (Exception ex)
            {
                WriteBJYLogFile(ex.ToString());
            }
            Random r;
            FileInfo fInfo;
            try
            {
                r = new Random();
                fInfo = new FileInfo(Application.ExecutablePath);
                // Random.Next(n) yields 0 to n-1, so AppKey falls between 0 and one less than the
                // millisecond part of the executable's last-access time; when that millisecond is
                // 0, Next(0) returns 0 rather than throwing.
                AppKey = r.Next(fInfo.LastAccessTime.Millisecond);
                // Run blocks until the main window closes; an exception escaping it is logged and
                // the clean-up below still runs.
                Application.Run(new MainFrame());
            }
            catch (Exception ex)
            {
                WriteBJYLogFile(ex.ToString());
            }
            // Shutdown order: clear the undo history, empty the work folder, save both registry
            // settings, then wait for the splash thread.
            ItiUndoRedoAction.ClearHistory();
            DirectoryInfo dirInfo = new DirectoryInfo(WorkPath);
            try
            {
                // Only files directly in WorkPath are deleted, which includes temporary font-list
                // files from GetEnumFontFamilies; subfolders are kept, and the first failed delete
                // leaves the loop silently with the remaining files in place.
                foreach (FileInfo fInfoDel in dirInfo.GetFiles())
                {
                    fInfoDel.Delete();
                }
            }
            catch
            {
            }
            ItiRegistry.AutoValue.Save();
            ItiRegistry.Default.Save();
            // Join waits for ThreadProc, which returns only when the splash dialog's ShowDialog
            // returns.
            threadLogo.Join();
            GC.Collect();
        }
        /// <summary>
        /// Interface of protected static variable _isPreview.  
        /// </summary>
        /// <returns>true if Preview the parts of Jalrelin Document.
        /// false if Preview not the parts of Jalrelin Document.</returns>
        public static bool IsPreviewObjectPanel
        {
            get
            {
                return _isPreview;
            }
            set
            {
                _isPreview = value;
            }
        }
        /// <summary>
        /// Interface of protected static variable _isClosing.  
        /// </summary>
        /// <returns>true if Jalrelin Document Exit.
        /// false if Not exit.</returns>
        public static bool IsClosing
        {
            get
            {
                return _isClosing;
            }
            set
            {
                _isClosing = value;
            }
        }
        /// <summary>
        /// Interface of protected static variable _isRect.  
        /// </summary>
        /// <returns>true if Rect drageenter.
        /// false if Rect not drageenter.</returns>
        public static bool IsRectObject
        {
            get
            {
                return _isRect;
            }
            set
            {
                _isRect = value;
            }
        }
        /// <summary>
        /// Document path from -i or from a bare .tp2 to .tp5 argument; while it is empty, the other
        /// options treat -i as not yet seen.
        /// </summary>
        public static string FileName = "";
        /// <summary>
        /// Data table path from -d; when it is empty, ProcessCommandLine matches no table kind and
        /// keeps the document's own table.
        /// </summary>
        public static string TableName = "";
        /// <summary>
        /// Rows requested with -r, one-based as typed and made zero-based just before
        /// ProcessCommandLine; duplicates are kept, so "-r 2,1-3" gives 2,1,2,3 and then 1,0,1,2.
        /// </summary>
        public static List<int> Rows = new List<int>();
        /// <summary>
        /// IsPrintBackground holds the -b value and HasPrintBackground records that -b was given,
        /// so the document's own setting is overridden only then; HassShowObject and
        /// IsBookPrintMode pair the same way for -s.
        /// </summary>
        public static bool IsPrintBackground = false;
        public static bool HasPrintBackground = false;
        public static bool IsBookPrintMode = false;
        public static bool HassShowObject = false;
        public static bool IsAllRows = false;
        /// <summary>
        /// Set by ProcessCommandLine; SheetFormula_CellChanged reads it to choose the static
        /// formula sheet and itiDoc instead of those of MainFrame.
        /// </summary>
        public static bool IsProcessCommandLine = false;
        /// <summary>
        /// Copies per print job from -n, cast to short when applied to PrinterSettings.Copies.
        /// </summary>
        public static int PageCount = 1;

        /// <summary>
        /// Zero-based page counter advanced by PrintPageOfCommandLine; -1 while idle, set to 0
        /// before printing and back to -1 after the last page.
        /// </summary>
        private static int nNowPage = -1;
        /// <summary>
        /// Active sheet row captured before printing, then written back to table links, rects,
        /// checks and the sheet once printing is done.
        /// </summary>
        private static int nCurRowIdx = 0;

        /// <summary>
        /// MainFrameのExcel状表を宣言及び定義します。
        /// </summary>
        public static FpSpread fpSpread = null;
        /// <summary>
        /// Formula sheet used by command-line printing: 501 columns by 2001 rows, with its
        /// CellChanged event wired to SheetFormula_CellChanged.
        /// </summary>
        public static FpSpread fpSpreadForFormula = null;
        public static SheetView fpSheetForFormula = null;
        /// <summary>
        /// Document and view for command-line printing, filled by ProcessCommandLine and read by
        /// both event handlers below.
        /// </summary>
        public static ItiDocument itiDoc = null;
        public static ItiObjectView itiView = null;
        public static PrintDocument printDocument = null;
        /// <summary>
        /// Interface of public static variable MainFrame.
        /// MainFrameを向いたポインタを利用する者がいない場合本インターフェースを利用してください。Null参照例外対策。
        /// </summary>
        public static MainFrame MainFrame
        {
            // Looks the window up in Application.OpenForms on each access instead of caching it,
            // and returns the first MainFrame found, or null when none is open, as before Run
            // starts or during command-line printing.
            get
            {
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is MainFrame)
                    {
                        MainFrame TmpMainFrame = (MainFrame)frm;
                        return TmpMainFrame;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// その端末の１インチあたりの解像度
        /// </summary>
        public static PointF ScreenResolution
        {
            get
            {
                // With no open form there is no Graphics to ask, so 96 by 96 dots per inch is
                // returned as the fallback.
                if (Application.OpenForms.Count < 1) return new PointF(96, 96);
      
                // The resolution comes from the first open form's Graphics, which the using block
                // disposes after DpiX and DpiY are copied.
                using (Graphics graphics = Application.OpenForms[0].CreateGraphics())
                {
                    return new PointF(graphics.DpiX, graphics.DpiY);
                }

            }
        }
        /// <summary>
        /// static member function ShowLogoThread
        /// </summary>
        public static void ThreadProc()
        {
            // Runs on threadLogo; ShowDialog blocks this thread until the dialog closes.
            LogoDlg log = new LogoDlg();
            log.ShowDialog();
        }
        /// <summary>
        /// Itiproのログのパスを取得し、保持する。
        /// </summary>
        static string PrepareLogPath()
        {
            // Cuts the executable path after its last separator, so dir\app.exe becomes dir\ with
            // the trailing separator kept for direct appending; a path without a separator, or one
            // already ending in one, is left unchanged.
            LogPath = Application.ExecutablePath;
            int findLocation = LogPath.LastIndexOf(Path.DirectorySeparatorChar);
            if (findLocation >= 0 && findLocation < LogPath.Length - 1)
                LogPath = LogPath.Substring(0, findLocation + 1);

            if (System.IO.Directory.Exists(LogPath) == false)
                System.IO.Directory.CreateDirectory(LogPath);
            // The returned value equals LogPath; Main ignores it and reads the field.
            return LogPath;
        }
        /// <summary>
        /// Itiproのパスを作成する。
        /// </summary>
        static void PrepaireWorkPath()
        {
            // Itiproのパス
            WorkPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            // WorkPath is built under the user's local application data folder, using a fixed
            // folder name and then the resource PathWork, and it ends with a separator so callers
            // can append file names by plain concatenation.
            WorkPath = Path.Combine(WorkPath, "SolviRio_Japan");
            WorkPath = Path.Combine(WorkPath, Properties.Resources.PathWork) + Path.DirectorySeparatorChar;
            if (!System.IO.Directory.Exists(WorkPath))
            {
                System.IO.Directory.CreateDirectory(WorkPath);
            }
            // Access-control calls are made only on Windows NT platforms; elsewhere the folder
            // keeps its default permissions.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;   // ACL は Windows のみ
            DirectoryInfo directoryInfo = new DirectoryInfo(WorkPath);
            DirectorySecurity ds = directoryInfo.GetAccessControl();
            FileSystemAccessRule fsar = new FileSystemAccessRule(Environment.UserDomainName + "\\" + Environment.UserName,
                FileSystemRights.FullControl, AccessControlType.Allow);
            ds.AddAccessRule(fsar);
            directoryInfo.SetAccessControl(ds);
        }
        /// <summary>
        /// interface of protected static method WriteBJYLogFile()
        /// this function write log file
        /// </summary>
        /// <param name="strWrite"></param>
        internal static void WriteBJYLogFile(string strWrite)
        {
            // Every failure, such as an unwritable log folder, is swallowed, so a logging call
            // never throws to its caller.
            try
            {
                // Entry layout is newline, running index, tab, time, tab, text; the first entry at
                // 9:05:07.042 starts "0\t:9h5m7s42'::\t", with no zero padding.
                strWrite = Environment.NewLine + nIdx.ToString() + "\t:" +
                    string.Format("{0}h{1}m{2}s{3}'::\t", DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, DateTime.Now.Millisecond) + strWrite;
                // nIdx counts entries for this process only and starts again at 0 on each launch.
                nIdx++;
                strLogFileName = LogPath + "TWAIN_LOG.log";
                // The file is opened in append mode and closed after each entry, so it is not held
                // open between writes.
                StreamWriter swWirte = new StreamWriter(strLogFileName, true);
                swWirte.Write(strWrite);
                swWirte.Flush();
                swWirte.Close();

            }
            catch
            {
            }
        }

        /// <summary>
        /// イベント・例外のログを書き込む(WriteBJYLogFile と同じログファイル)
        /// </summary>
        internal static void WriteEVNETECLogFile(string strWrite)
        {
            // Shares the same log file and entry numbering as WriteBJYLogFile.
            WriteBJYLogFile(strWrite);
        }
        /// <summary>
        /// Check if the string is number
        /// </summary>
        /// <param name="strValue">string what you want to check</param>
        /// <param name="bForce">重複の小数点許可</param>
        /// <returns>true if the string is number
        /// false if the string is nor number</returns>
        public static bool IsNumeric(string strValue, bool bForce)
        {
            // Accepts an optional leading '-', then digits, commas after the first character and
            // at most one '.'; any other character gives false, and bForce only decides whether a
            // leading '0' is allowed.
            if (strValue.Length < 1) return false;
            // The single string "0" is accepted even when bForce is false, which otherwise rejects
            // a leading zero.
            if (strValue.Length == 1 && strValue == "0") return true;
            // The first character is checked here and skipped by the loop: '-' passes, and a digit
            // passes if it is at least '1' (or '0' with bForce), so "012" fails without bForce and
            // passes with it; a leading '.' always fails.
            if (strValue[0] != '-')
                if (strValue[0] < (bForce ? '0' : '1') || strValue[0] > '9')
                    return false;

            bool bNum = true;
            bool bPoint = false;

            // Because the first character is not checked again, a lone "-" returns true.
            for (int i = 1; i < strValue.Length; i++)
            {
                // Only the first '.' is consumed here; a second one reaches the non-digit test
                // with bPoint set and fails, so "1.2.3" returns false while "1,000.5" and "-.5"
                // return true.
                if (!bPoint && strValue[i] == '.')
                {
                    bPoint = true;
                    continue;
                }

                // Commas are skipped wherever they appear, so "1,,2" also counts as numeric.
                if (strValue[i] == ',') continue;
                if (strValue[i] > '9' || strValue[i] < '0')
                {
                    if (bPoint || strValue[i] != '.')
                    {
                        bNum = false;
                        break;
                    }
                }
            }

            return bNum;
        }
        /// <summary>
        /// Check that file is utf-8
        /// 
        /// </summary>
        /// <param name="sbInputStream">判定するファイルのストリーム</param>
        /// <returns>true if the file utf-8
        /// false if the file is shift jis</returns>
        public static bool IsUTF8(FileStream sbInputStream)
        {
            // Walks every byte as UTF-8: the number of leading 1 bits in a lead byte gives the
            // sequence length, each following byte must match 10xxxxxx, and any break returns
            // false; data with no byte of 0x80 or above also returns false, so true needs at least
            // one well-formed multi-byte sequence and no malformed one.
            int i;
            byte cOctets;  // octets to go in this UTF-8 encoded character
            byte cByte;
            bool bBOM = true;
            // Length bytes are read from the current position, so the stream is expected at its
            // start and is left at its end; a caller must rewind it before reading it again.
            long larBytes = sbInputStream.Length;
            cOctets = 0;

            for (i = 0; i < larBytes; ++i)
            {
                cByte = (byte)sbInputStream.ReadByte();
                // bBOM stays true only while every byte read is below 0x80; the first high byte
                // clears it.
                if ((cByte & 0x80) != 0)
                    bBOM = false;
                if (cOctets == 0)
                {
                    if (cByte >= 0x80)
                    {
                        // Counts leading 1 bits by shifting left: E3 (11100011) gives 3, so after
                        // the decrement cOctets is 2 continuation bytes.
                        do
                        {
                            cByte <<= 1;
                            cOctets++;
                        }
                        while ((cByte & 0x80) != 0);

                        cOctets--;
                        // A byte with a single leading 1 (10xxxxxx) is a continuation byte where a
                        // lead byte is required, so the data is rejected.
                        if (cOctets == 0)
                            return false;
                    }
                }
                else
                {
                    // Each expected continuation byte must have 10 as its top two bits; E3 81 82
                    // passes, and the count falls back to 0.
                    if ((cByte & 0xC0) != 0x80)
                        return false;
                    cOctets--;
                }
            }
            // A sequence cut off by the end of the data, such as a final lone E3, leaves cOctets
            // above 0 and is rejected.
            if (cOctets > 0) // shouldn't have anything left over at the end
                return false;
            // Pure ASCII data, and an empty stream, end here with false.
            if(bBOM)
                return false;
            return true;
        }
        /// <summary>
        /// Has ItiDocument.EnumeriateFontFamilies write the font list to a temporary file in
        /// WorkPath named after Environment.TickCount, then reads the whole file back as one string
        /// and deletes it. Any failure is logged and whatever was read so far is returned, which is
        /// the empty string if the read never happened.
        /// </summary>
        public static string GetEnumFontFamilies()
        {
            string FontNames = "";
            try
            {
                string sTickCounnt = Environment.TickCount.ToString();
                sTickCounnt += ".log";
                string strPath = WorkPath + sTickCounnt;
                ItiDocument.EnumeriateFontFamilies(strPath);
                StreamReader tmpSr = null;
                // Encoding.Default is only the fallback; the true argument lets a byte order mark
                // in the file choose the encoding.
                tmpSr = new StreamReader(strPath, Encoding.Default, true);
                FontNames = tmpSr.ReadToEnd();
                tmpSr.Close();
                // If this delete fails, the text already read is still returned and the file stays
                // in WorkPath, whose files Main deletes after the main window closes.
                File.Delete(strPath);
            }
            catch (Exception ex)
            {
                WriteBJYLogFile(ex.ToString());
            }
            return FontNames;
        }
        /// <summary>
        /// Finds a font's charset by exact, case-sensitive name in the parallel lists, taking the
        /// first match; 0x80 is returned when the name is missing or the lists differ in length.
        /// </summary>
        public static byte GetFontCharset(string szFontName)
        {
            if (m_listFontNames.Count != m_listCharset.Count) return 0x80;
            int idx = m_listFontNames.IndexOf(szFontName);
            if (idx < 0) return 0x80;

            return m_listCharset[idx];
        }
        /// <summary>
        /// Get whether IsTP4 is refered
        /// </summary>
        public static bool IsTP4
        {
            get;
            set;
        }
        /// <summary>
        /// tagで示されているcellのrow, columnを返す
        /// </summary>
        /// <param name="strTag">as string</param>
        /// <param name="nRow">as integer, row index of strTag</param>
        /// <param name="nColumn">as integer, column index of strTag</param>
        /// <returns></returns>
        public static int GetCellFromTag(string strTag, ref int nRow, ref int nColumn)
        {
            // Parses capital column letters followed by a row number: letters are read in base 26
            // with A=1 and then made zero-based, so "AB12" gives 1*26+2=28, column 27 and row 12,
            // with the row left as written. Both outputs are zeroed first; an empty tag returns -1
            // and every other tag returns 0.
            nRow = 0;
            nColumn = 0;
            if (strTag == "") return -1;
            int nStep;

            for (nStep = 0; nStep < strTag.Length; nStep++)
            {
                // Scanning stops at the first character outside A to Z, so lowercase letters end
                // the column part and go to the number parser.
                if ('A' > strTag[nStep] || strTag[nStep] > 'Z') break;
                nColumn = nColumn * 26 + (strTag[nStep] - 'A') + 1;
            }
            // A tag that begins with a digit leaves nColumn at 0, so this yields -1.
            nColumn--;
            // Parsing goes through double so text such as "12.0" works; Convert.ToInt32 rounds
            // half to even, non-numeric text throws FormatException to the caller, and a tag of
            // letters only gets row 0.
            nRow = nStep < strTag.Length ? Convert.ToInt32(Convert.ToDouble(strTag.Substring(nStep))) : 0;

            return 0;
        }

        /// <summary>
        /// コマンドラインを処理します
        /// </summary>
        static bool ProcessArguments()
        {
            // コマンドライン引数を取得する
            command_args = Environment.GetCommandLineArgs();
            // Options are read as flag and value pairs, so a flag without a value makes
            // command_args[i + 1] throw IndexOutOfRangeException, which the general catch below
            // reports. -i must come before -d, -r, -b, -s and -n, because each of those throws
            // InvalidOptionOrder while FileName is empty.
            try
            {
                for (int i = 1; i < command_args.Length; i += 2)
                {
                    switch (command_args[i])
                    {
                        case "-i":
                            FileName = command_args[i + 1];
                            break;
                        case "-d":
                            if (FileName == "")
                                throw new Exception(Properties.Resources.InvalidOptionOrder);
                            // The extension test is literal and case-sensitive, so only names
                            // ending exactly in .xls, .csv or .sid are accepted as tables.
                            if (!command_args[i + 1].EndsWith(".xls")
                                 && !command_args[i + 1].EndsWith(".csv")
                                 && !command_args[i + 1].EndsWith(".sid"))
                            {
                                throw new Exception(Properties.Resources.ExpectedJalrelinFileName);
                            }
                            TableName = command_args[i + 1];
                            break;
                        case "-r":
                            if (FileName == "")
                                throw new Exception(Properties.Resources.InvalidOptionOrder);
                            string[] subrowlist = command_args[i + 1].Split(new char[] { ',' });
                            int col;

                            // A value with no comma is "all", "0", one range a-b or one row
                            // number; a comma list is split, and each item is either a number or a
                            // range.
                            if (subrowlist.Length < 2)
                            {
                                if (command_args[i + 1].Equals("all"))
                                {
                                    IsAllRows = true;
                                    break;
                                }
                                // "0" clears IsAllRows and adds no row, so no row filter is
                                // applied later.
                                if (command_args[i + 1].Equals("0"))
                                {
                                    IsAllRows = false;
                                    break;
                                }

                                if (command_args[i + 1].Contains("-"))
                                {
                                    subrowlist = command_args[i + 1].Split(new char[] { '-' });
                                    // Ranges are inclusive: "3-5" adds 3, 4 and 5, a reversed
                                    // range such as "5-3" adds nothing, and a leading '-' leaves
                                    // an empty first part that fails conversion with
                                    // FormatException.
                                    for (col = Convert.ToInt32(subrowlist[0]); col <= Convert.ToInt32(subrowlist[1]); col++)
                                        Rows.Add(col);
                                    break;
                                }
                                Rows.Add(Convert.ToInt32(command_args[i + 1]));
                            }
                            else
                                foreach (string subrow in subrowlist)
                                {
                                    if (!subrow.Contains("-"))
                                        Rows.Add(Convert.ToInt32(subrow));
                                    else
                                    {
                                        string[] number_string = subrow.Split(new char[] { '-' });
                                        for (col = Convert.ToInt32(number_string[0]);
                                            col <= Convert.ToInt32(number_string[1]); col++)
                                            Rows.Add(col);
                                    }
                                }
                            break;
                        case "-b":
                            // Marks that -b was given; the value is compared case-insensitively,
                            // and anything other than on or off throws ExpectedBoolValue.
                            HasPrintBackground = true;
                            if (FileName == "")
                                throw new Exception(Properties.Resources.InvalidOptionOrder);
                            if (command_args[i + 1].ToLower().Equals("on"))
                            {
                                IsPrintBackground = true;
                                break;
                            }
                            if (command_args[i + 1].ToLower().Equals("off"))
                            {
                                IsPrintBackground = false;
                                break;
                            }
                            throw new Exception(Properties.Resources.ExpectedBoolValue);
                        case "-s":
                            // Same pattern as -b, but the value goes to IsBookPrintMode.
                            HassShowObject = true;
                            if (FileName == "")
                                throw new Exception(Properties.Resources.InvalidOptionOrder);
                            if (command_args[i + 1].ToLower().Equals("on"))
                            {
                                IsBookPrintMode = true;
                                break;
                            }
                            if (command_args[i + 1].ToLower().Equals("off"))
                            {
                                IsBookPrintMode = false;
                                break;
                            }
                            throw new Exception(Properties.Resources.ExpectedBoolValue);
                        case "-n":
                            if (FileName == "")
                                throw new Exception(Properties.Resources.InvalidOptionOrder);
                            // Non-numeric text throws FormatException, which the catch below
                            // reports with a generic message; zero or negative counts are refused
                            // here.
                            PageCount = Convert.ToInt32(command_args[i + 1]);
                            if (PageCount < 1)
                            {
                                MessageBox.Show(Properties.Resources.InvalidPrintCopies, Application.ProductName);
                                return false;
                            }
                            break;
                        default:
                            // An unrecognised flag is read as a plain document path by testing the
                            // first argument; when it ends in .tp2 to .tp5, parsing stops with
                            // true and the main window opens with FileName set. Otherwise
                            // InvalidOption is thrown when more than one argument was given, and
                            // InvalidFile when only one was.
                            if (command_args[1].EndsWith(".tp5")
                                 || command_args[1].EndsWith(".tp2")
                                 || command_args[1].EndsWith(".tp3")
                                 || command_args[1].EndsWith(".tp4"))
                            {
                                FileName = command_args[1];
                                return true;
                            }
                            if (command_args.Length > 2)
                                throw new Exception(Properties.Resources.InvalidOption);
                            else
                                throw new Exception(Properties.Resources.InvalidFile);
                    }
                }
            }
            catch (FormatException fe)
            {
                // Both catches log and show the message and return false, so Main exits.
                WriteBJYLogFile(fe.Message);
                MessageBox.Show("正確な値を入力してください。", Application.ProductName);
                return false;
            }
            catch (Exception ex)
            {
                WriteBJYLogFile(ex.Message);
                MessageBox.Show(ex.Message, Application.ProductName);
                return false;
            }

            // No arguments at all means a normal windowed start.
            if (command_args.Length == 1)
            {
                return true;
            }
            // Only a given table path is checked for existence here; the document path is resolved
            // later in ProcessCommandLine.
            if (TableName.Length > 0 && !File.Exists(TableName))
            {
                MessageBox.Show(String.Format(Properties.Resources.FileNoFile, TableName), Application.ProductName);
                return false;
            }

            // Converts the one-based rows typed on the command line to zero-based sheet row
            // indices, so 1 becomes 0.
            for (int index = 0; index < Rows.Count; index++)
                Rows[index]--;

            // ProcessCommandLine returns false on every path, so reaching this line always ends
            // with Main returning before the window starts.
            return ProcessCommandLine();
        }
        /// <summary>
        /// MainFrameクラスのコマンドライン関係operationを代わり、コマンドラインの遂行
        /// </summary>
        static bool ProcessCommandLine()
        {
            // Loads FileName, binds the optional table, applies the row and print overrides,
            // prints once through printDocument and then restores the row state, with all shared
            // state held in the static fields. IsProcessCommandLine is set first so that
            // SheetFormula_CellChanged reads this method's formula sheet and itiDoc instead of
            // MainFrame's.
            IsProcessCommandLine = true;
            fpSpread = new FpSpread();
            fpSpreadForFormula = new FpSpread();
            fpSheetForFormula = new SheetView();
            fpSpreadForFormula.Sheets.Add(fpSheetForFormula);
            fpSheetForFormula.ColumnCount = 501;
            fpSheetForFormula.RowCount = 2001;
            fpSheetForFormula.CellChanged += new SheetViewEventHandler(SheetFormula_CellChanged);
            printDocument = new System.Drawing.Printing.PrintDocument();
            printDocument.PrintPage += new PrintPageEventHandler(PrintPageOfCommandLine);
            // The formatter is given ItiDocumentBinder so that type resolution during Deserialize
            // goes through that binder.
            BinaryFormatter bf = new BinaryFormatter { Binder = new ItiDocumentBinder() };

            FileStream fs = null;
            string strFileName = FileName;
            bool bExistItix = false;
            try
            {
                // A name without an extension is resolved in fixed order: the bare file itself,
                // then .tp5, .tp4, .tp3 and .tp2, so with report.tp4 and report.tp3 present,
                // "report" opens report.tp4. No match throws FileNotFoundException, which is
                // reported below.
                if (Path.GetExtension(strFileName) == "")
                {
                    string fullpath_tp3 = strFileName + ".tp3";
                    string fullpath_tp4 = strFileName + ".tp4";
                    string fullpath_tp2 = strFileName + ".tp2";
                    string fullpath_tp5 = strFileName + ".tp5";
                    if (File.Exists(strFileName))
                    {
                        // An existing bare file is handled as a .tp5 document: .tp5 is added here
                        // so the branches below take the .tp5 path, and bExistItix makes that path
                        // strip the four added characters again before opening the file.
                        bExistItix = true;
                        strFileName = fullpath_tp5;
                    }
                    else if (File.Exists(fullpath_tp5))
                        strFileName = fullpath_tp5;
                    else if (File.Exists(fullpath_tp4))
                        strFileName = fullpath_tp4;
                    else if (File.Exists(fullpath_tp3))
                        strFileName = fullpath_tp3;
                    else if (File.Exists(fullpath_tp2))
                        strFileName = fullpath_tp2;
                    else
                        throw new FileNotFoundException();
                }
                // Any extension other than .tp4 or .tp5 goes through OpenJalrelin3File; that
                // branch leaves itiView null until it is created after table loading, and it does
                // not apply the document's orientation or paper size.
                if (Path.GetExtension(strFileName) != ".tp4" && Path.GetExtension(strFileName) != ".tp5") // 3ファイル
                {
                    itiDoc = new ItiDocument();
                    itiDoc.OpenJalrelin3File(strFileName);
                    itiDoc.m_strFileName = strFileName;
                }
                else                    // 4,5ファイル
                {
                    string tp5FilePath;
                    if (Path.GetExtension(strFileName) != ".tp5") // 4ファイル
                    {
                        // A .tp4 file is converted first and the converted file is deserialized,
                        // while m_strFileName keeps the original .tp4 name; IsTP4 records the
                        // conversion.
                        tp5FilePath = Jalrelin4Linker.ConvertToAlrinex(strFileName);
                        fs = new FileStream(tp5FilePath, System.IO.FileMode.Open);
                        IsTP4 = true;
                    }
                    else                                    // 5ファイル
                    {
                        //  ~sと同名かチェック
                        if (bExistItix)
                            strFileName = strFileName.Substring(0, strFileName.Length - 4);
                        fs = new FileStream(strFileName, System.IO.FileMode.Open);
                    }
                    itiDoc = new ItiDocument();
                    itiDoc = (ItiDocument)bf.Deserialize(fs);
                    // Early returns inside the try still run the finally block, so the stream gets
                    // closed.
                    if (itiDoc == null) return false;

                    itiDoc.m_strFileName = strFileName;
                    itiView = null;
                    itiView = new ItiObjectView(itiDoc);

                    bool bBackExist = itiDoc.BackgroundImage != null;
                    // A document without a background image is not printed; PrintPageOfCommandLine
                    // would also stop on it.
                    if (!bBackExist) return false;

                    // Before printing, every top-level ItiRectSet is selected in the view and
                    // every top-level group gets its outline flag set.
                    foreach (ItiDrawObject item in itiDoc.m_listObjects)
                        if (item is ItiRectSet)
                            itiView.select_object(item, true);
                    foreach (ItiDrawObject item in itiDoc.m_listObjects)
                        if (item is ItiGroup)
                            ((ItiGroup)item).m_bDrawOutLine = true;

                    // Orientation and paper come from the document: m_bPrintPortrait false means
                    // landscape.
                    printDocument.DefaultPageSettings.Landscape = !itiDoc.m_bPrintPortrait;
                    printDocument.DefaultPageSettings.PaperSize = itiDoc.m_PaperSize;
                }
            }
            catch (FileNotFoundException fe)
            {
                MessageBox.Show(fe.Message, Application.ProductName);
                return false;
            }
            catch (ArgumentNullException narg)
            {
                //  FILE#20    ファイルが壊れています。または違うフォーマット
                MessageBox.Show(narg.Message, Application.ProductName);
                return false;
            }
            catch (SerializationException serEx)
            {
                //  FILE#20    ファイルが壊れています。または違うフォーマット
                MessageBox.Show(serEx.Message, Application.ProductName);
                return false;
            }
            catch (SecurityException se)
            {
                MessageBox.Show(se.Message, Application.ProductName);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.FileOpenError0 + "\n" + ex.Message, Application.ProductName);
                return false;
            }
            finally
            {
                // Closes the deserialization stream on every outcome, including the early returns
                // above.
                if (fs != null)
                    fs.Close();
            }
            // The header flag is saved before a new table may replace the sheet, so it can be
            // applied again to the replacement.
            bool tmpSetHeader = itiDoc.m_itiTable.m_bSetHeader;

            // Records which rows have column 0 set true in the document's current sheet; column 0
            // holds the row-selection checkbox, and these indices carry the selection over when no
            // -r was given.
            List<int> listChecked = new List<int>();
            if (itiDoc.m_itiTable.m_sheet != null)
            {
                SheetView sheet = itiDoc.m_itiTable.m_sheet;
                for (int row = 0; row < sheet.RowCount; row++)
                {
                    if (sheet.GetValue(row, 0) != null && (bool)sheet.GetValue(row, 0))
                        listChecked.Add(row);
                }
            }
            // With -r, column 0 of the current sheet is rewritten so that exactly the listed rows
            // are checked; if even the smallest listed row lies beyond the sheet, a warning is
            // shown but processing continues. The same step runs again on a newly loaded table
            // below.
            if (Rows.Count > 0)
            {
                SheetView sheet = itiDoc.m_itiTable.m_sheet;
                if (sheet == null)
                {
                    MessageBox.Show(Properties.Resources.InvalidSheetCount, Application.ProductName);
                }
                else
                {
                    if (Rows.Count > 0)
                    {
                        Rows.Sort();
                        if (Rows[0] >= sheet.RowCount)
                            MessageBox.Show(Properties.Resources.InvalidInputRows, Application.ProductName);
                    }
                    for (int row = 0; row < sheet.RowCount; row++)
                    {
                        if (Rows.IndexOf(row) < 0)
                            sheet.SetValue(row, 0, false);
                        else
                            sheet.SetValue(row, 0, true);
                    }
                }

            }
            // A fresh FpSpread replaces the one created at the start of this method; the table
            // sheet is added to it further down.
            fpSpread = new FpSpread();
            // The table kind is the lowercased extension of TableName without its dot; an empty
            // TableName gives an empty string, matches no branch and keeps the document's own
            // table.
            string tableName = Path.GetExtension(TableName).ToLower();
            tableName = tableName.Replace(".", "");
            CustomCheckCellType dCheckbox;
            bool bOpen = false;
            {
                bOpen = false;
                if (tableName == "csv")
                {
                    // Each loader starts from a null m_sheet; the sheet it replaces is disposed
                    // first.
                    if (itiDoc.m_itiTable.m_sheet != null)
                    {
                        // 前に指定した表を破棄する
                        itiDoc.m_itiTable.m_sheet.Dispose();
                        itiDoc.m_itiTable.m_sheet = null;
                    }
                    bOpen = itiDoc.m_itiTable.MakeDataTable(TableName, 0, true);
                }
                if (tableName == "xls" || tableName == "xlsx")
                {
                    if (itiDoc.m_itiTable.m_sheet != null)
                    {
                        // 前に指定した表を破棄する
                        itiDoc.m_itiTable.m_sheet.Dispose();
                        itiDoc.m_itiTable.m_sheet = null;
                    }
                    bOpen = itiDoc.m_itiTable.MakeExcelTable(TableName);
                }
                if (tableName == "sid")
                {
                    if (itiDoc.m_itiTable.m_sheet != null)
                    {
                        // 前に指定した表を破棄する
                        itiDoc.m_itiTable.m_sheet.Dispose();
                        itiDoc.m_itiTable.m_sheet = null;
                    }
                    // A .sid table is read with OpenJalrelin3File into the same document.
                    bOpen = itiDoc.OpenJalrelin3File(TableName);
                }
                dCheckbox = new CustomCheckCellType();
            }
            if (bOpen)
            {
                if (tableName == "csv" || tableName == "xls" || tableName == "xlsx")
                {
                    // After a csv or Excel load the header flag is cleared, and SetHeader(true)
                    // runs only if the document had a header, so the new table takes over the
                    // document's header setting.
                    itiDoc.m_itiTable.m_bSetHeader = false;
                    // ヘッダがあるなら、ヘッダありに再設定する
                    if (tmpSetHeader)
                        itiDoc.m_itiTable.SetHeader(true);
                }
                if (Rows.Count > 0)
                {
                    SheetView sheet = itiDoc.m_itiTable.m_sheet;
                    if (sheet == null)
                    {
                        MessageBox.Show(Properties.Resources.InvalidSheetCount, Application.ProductName);
                    }
                    else
                    {
                        if (Rows.Count > 0)
                        {
                            Rows.Sort();
                            if (Rows[0] >= sheet.RowCount)
                                MessageBox.Show(Properties.Resources.InvalidInputRows, Application.ProductName);
                        }
                        for (int row = 0; row < sheet.RowCount; row++)
                        {
                            if (Rows.IndexOf(row) < 0)
                                sheet.SetValue(row, 0, false);
                            else
                                sheet.SetValue(row, 0, true);
                        }
                    }
                }
                else
                {
                    // Without -r, each row gets the shared checkbox cell type if it lacks one, and
                    // is checked only if the same row index was checked in the replaced sheet;
                    // rows 0 and 2 checked before stay checked in the new table.
                    for (int Step = 0; Step < itiDoc.m_itiTable.m_sheet.Rows.Count; Step++)
                    {
                        // 行選択用チェックボックスを表につける
                        if (!(itiDoc.m_itiTable.m_sheet.GetCellType(Step, 0) is CustomCheckCellType))
                            itiDoc.m_itiTable.m_sheet.Cells[Step, 0].CellType = dCheckbox;
                        if (listChecked.IndexOf(Step) < 0)
                            itiDoc.m_itiTable.m_sheet.SetValue(Step, 0, false);
                        else
                            itiDoc.m_itiTable.m_sheet.SetValue(Step, 0, true);
                    }
                }

                // Every object is pointed at itiDoc again, and each table link at top level or
                // directly inside a group has BeginRow assigned to itself so its setter runs
                // against the new table; deeper group nesting is not visited.
                foreach (ItiDrawObject item in itiDoc.m_listObjects)
                {
                    item.m_pDocument = itiDoc;
                    // テーブルリンクは行をリセットする
                    if (item is ItiTableLink)
                    {
                        ((ItiTableLink)item).BeginRow = ((ItiTableLink)item).BeginRow;
                        continue;
                    }

                    if (!(item is ItiGroup)) continue;
                    foreach (ItiDrawObject o in ((ItiGroup)item).m_listGroupObject)
                    {
                        // テーブルリンクは行をリセットする
                        if (o is ItiTableLink)
                            ((ItiTableLink)o).BeginRow = ((ItiTableLink)o).BeginRow;
                    }
                }

                // A second pass refreshes every ItiRect at top level or directly inside a group,
                // after the table links have been reset.
                foreach (ItiDrawObject item in itiDoc.m_listObjects)
                {
                    item.m_pDocument = itiDoc;
                    if (item is ItiRect)
                    {
                        ((ItiRect)item).Refresh();
                        continue;
                    }
                    if (!(item is ItiGroup)) continue;
                    foreach (ItiDrawObject o in ((ItiGroup)item).m_listGroupObject)
                    {
                        if (o is ItiRect)
                            ((ItiRect)o).Refresh();
                    }
                }
            }
            // The document's settings are overridden only when -b or -s was given.
            if (HasPrintBackground)
                itiDoc.m_bPrintBackImage = IsPrintBackground;
            if (HassShowObject)
                itiDoc.m_bIsBookPrintMode = IsBookPrintMode;

            int nPageCount = -1; int nRowOfPage = -1;
            // The table sheet is attached only while fpSpread has no sheet, so the
            // fpSpread.Sheets[0] used during printing is that table.
            if (itiDoc.m_itiTable.m_sheet != null && fpSpread.Sheets.Count < 1)
                fpSpread.Sheets.Add(itiDoc.m_itiTable.m_sheet);
            // Passes printDocument and both counters by reference for the document to update
            // before printing.
            itiDoc.GetPrintInfo(ref printDocument, ref nPageCount, ref nRowOfPage);

            //ItiView クラスの生成
            if (itiView == null)
                itiView = new ItiObjectView(itiDoc);

            // PageCount is at least 1 here, because -n refuses smaller values.
            printDocument.PrinterSettings.Copies = (short)PageCount;
            // The counters are reset before Print so that the first PrintPage call handles page 0.
            nNowPage = 0;
            nCurRowIdx = 0;
            if (PrinterSettings.InstalledPrinters.Count < 1)
            {
                MessageBox.Show(Properties.Resources.NoPrinter, Application.ProductName);
                return false;
            }
            bool hasInstallPrinter = false;
            // The saved printer name is matched as a substring of each installed printer's name,
            // so a partial name, or an empty one, counts as installed.
            for (int index = 0; index < PrinterSettings.InstalledPrinters.Count; index++)
            {
                if (PrinterSettings.InstalledPrinters[index].Contains(itiDoc.m_strPrinterName))
                {
                    hasInstallPrinter = true;
                    break;
                }
            }
            // The active row is captured before printing moves it, so it can be restored
            // afterwards.
            if (fpSpread != null && fpSpread.Sheets != null && fpSpread.Sheets.Count > 0)
                nCurRowIdx = fpSpread.Sheets[0].ActiveRowIndex;
            if (!hasInstallPrinter)
            {
                MessageBox.Show("設定に保存されているプリンターが見つかりませんでした。\nプリンターの再設定を行ってください", Application.ProductName);
                // A new PrinterSettings starts on the system default printer, whose name replaces
                // the one that was not found.
                PrinterSettings p = new PrinterSettings();
                printDocument.PrinterSettings.PrinterName = p.PrinterName;
            }

            try
            {
                // Print calls PrintPageOfCommandLine once per page before returning, moving the
                // sheet's active row as it goes.
                printDocument.Print();

                // Looks for a table link or label table at top level or one group level down; the
                // result decides below whether rects and checks follow the restored row.
                bool exist_table = false;
                foreach (ItiDrawObject _target in itiDoc.m_listObjects)
                {
                    if (_target is ItiTableLink || _target is ItiLabelTable)
                    {
                        exist_table = true;
                    }
                    if (_target is ItiGroup)
                    {
                        ItiGroup group = _target as ItiGroup;

                        foreach (ItiDrawObject target in group.m_listGroupObject)
                        {
                            if (target is ItiTableLink || target is ItiLabelTable)
                            {
                                exist_table = true;
                                break;
                            }
                        }
                    }
                    if (exist_table == true)
                    {
                        break;
                    }
                }

                // Table links and label tables at top level or directly in a group are set back to
                // the row captured before printing.
                foreach (ItiDrawObject item in itiDoc.m_listObjects)
                {
                    if (item is ItiTableLink || item is ItiLabelTable)
                        ((ItiTableLink)item).BeginRow = nCurRowIdx;
                    else if (item is ItiGroup)
                    {
                        foreach (ItiDrawObject o in ((ItiGroup)item).m_listGroupObject)
                        {
                            // テーブルリンクは行をリセットする
                            if (o is ItiTableLink || o is ItiLabelTable)
                                ((ItiTableLink)o).BeginRow = nCurRowIdx;
                        }
                    }
                }

                if (fpSpread != null && fpSpread.Sheets != null && fpSpread.Sheets.Count > 0)
                    fpSpread.Sheets[0].ActiveRowIndex = nCurRowIdx;
                // Rects and checks are tied to the restored row only when there is no table object
                // or book print mode is on, the same rule PrintPageOfCommandLine applies per page;
                // checks read the sheet's active row, which was just set to nCurRowIdx.
                foreach (ItiDrawObject _target in itiDoc.m_listObjects)
                {
                    if (_target is ItiRect && (!exist_table || itiDoc.m_bIsBookPrintMode))
                    {
                        ((ItiRect)_target).TableRowIndex = nCurRowIdx;
                        ((ItiRect)_target).Refresh();
                    }
                    else if (_target is ItiCheck && (!exist_table || itiDoc.m_bIsBookPrintMode))
                    {
                        ((ItiCheck)_target).TableRowIndex = fpSpread.Sheets[0].ActiveRowIndex;
                    }
                    if (_target is ItiGroup)
                    {
                        ItiGroup group = _target as ItiGroup;

                        foreach (ItiDrawObject target in group.m_listGroupObject)
                        {
                            if (target is ItiRect && (!exist_table || itiDoc.m_bIsBookPrintMode))
                            {
                                ((ItiRect)target).TableRowIndex = nCurRowIdx;
                                ((ItiRect)target).Refresh();
                            }
                            else if (target is ItiCheck && (!exist_table || itiDoc.m_bIsBookPrintMode))
                            {
                                ((ItiCheck)target).TableRowIndex = fpSpread.Sheets[0].ActiveRowIndex;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteBJYLogFile(ex.ToString());
                return false;
            }
            // A successful print also returns false, so Main exits without opening the main
            // window.
            return false;
        }
        /// <summary>
        /// Write Formula Change eventrs into MainFrame's Spread Sheet 
        /// </summary>
        static void SheetFormula_CellChanged(object sender, SheetViewEventArgs e)
        {
            // Copies values from the formula sheet into the rects bound to the changed cells; an
            // event with a negative row or column is ignored.
            if (e.Row < 0 || e.Column < 0) return;

            // IsProcessCommandLine chooses between the static formula sheet and document of
            // command-line printing and those of the main window.
            SheetView sheet = !IsProcessCommandLine ? MainFrame.fpSheetForFormula : fpSheetForFormula;
            if (sheet == null) return;

            string strFormula = "";

            // Walks the whole changed block, so Row 3, RowCount 2, Column 1, ColumnCount 1 visits
            // (3,1) and (4,1); cells without a bound rect are skipped.
            for (int row = e.Row; row < e.Row + e.RowCount; row++)
            {
                for (int column = e.Column; column < e.Column + e.ColumnCount; column++)
                {
                    ItiRect rect = !IsProcessCommandLine ? MainFrame.Document.GetCellRect(row, column) : itiDoc.GetCellRect(row, column);

                    if (rect == null) continue;

                    strFormula = Convert.ToString(sheet.GetValue(row, column));
                    ItiRectTextMode textMode = rect.TextMode;

                    // Only rects in Formula text mode take the value; all others are left
                    // untouched.
                    if (textMode == ItiRectTextMode.Formula)
                    {
                        rect.m_strNumerical = strFormula;

                        // Text that starts with '#' and ends with '!' or '?' is shown as empty
                        // instead of being parsed as a number.
                        if (strFormula.Length > 0 && strFormula[0] == '#')
                        {
                            if (strFormula[strFormula.Length - 1] == '!' || strFormula[strFormula.Length - 1] == '?')
                            {
                                rect.m_strNumerical = "";

                                rect.TextFormat = rect.UnifiedTextFormat(rect.m_strNumerical);
                                rect.Invalidate();
                                continue;
                            }
                        }

                        // RemoveFormatNumber edits m_strNumerical in place, and when it reports
                        // failure the value becomes "0"; an empty result from MakeFormatNumber
                        // throws, and the exception leaves the handler to whatever code changed
                        // the cell.
                        if (ItiRect.RemoveFormatNumber(ref rect.m_strNumerical))
                        {
                            if (rect.MakeFormatNumber() == "")
                            {
                                throw new Exception();
                            }
                        }
                        else
                        {
                            rect.m_strNumerical = "0";
                            if (rect.MakeFormatNumber() == "")
                            {
                                throw new Exception();
                            }
                        }
                    }

                }
            }
        }
        /// <summary>
        /// コマンドライン使用時の印刷
        /// </summary>
        static void PrintPageOfCommandLine(object sender, PrintPageEventArgs e)
        {
            // Prints one page per call: it selects the table row for nNowPage, binds table links,
            // label tables, rects and checks to that row, decides whether another page follows,
            // and then paints through itiView. Any exception is logged and not rethrown.
            try
            {
                e.PageSettings.Margins = new Margins(0, 0, 0, 0);
                // Returning here skips painting and leaves HasMorePages at its default of false,
                // so the job ends after this page.
                if (itiDoc == null) return;
                if (itiDoc.BackgroundImage == null) return;
                // In CurrentPage mode exactly one page is printed; otherwise each page is mapped
                // to a table row.
                if (printDocument.PrinterSettings.PrintRange != System.Drawing.Printing.PrintRange.CurrentPage)
                {
                    int row = itiDoc.GetRowIdxOfPage(nNowPage);
                    // FromPage and ToPage are one-based while nNowPage is zero-based, hence the
                    // -1, so FromPage 1 to ToPage 3 admits nNowPage 0 to 2; a negative row or one
                    // past the sheet stops the job after this page.
                    if (row >= 0 && row < itiDoc.m_itiTable.m_sheet.RowCount &&
                        nNowPage >= printDocument.PrinterSettings.FromPage - 1 &&
                        nNowPage <= printDocument.PrinterSettings.ToPage - 1)
                    {
                        // The row reaches the objects by being selected and made active, since
                        // every assignment below reads ActiveRowIndex.
                        fpSpread.Sheets[0].AddSelection(row, -1, 1, -1);
                        fpSpread.Sheets[0].SetActiveCell(row, 0, false);
                        // Table presence is judged here from top-level objects only.
                        bool exist_table = false;
                        foreach (ItiDrawObject target in itiDoc.m_listObjects)
                        {
                            if (target is ItiTableLink || target is ItiLabelTable)
                            {
                                exist_table = true;
                                break;
                            }
                        }
                        foreach (ItiDrawObject target in itiDoc.m_listObjects)
                        {

                            // Outside book print mode, table links and label tables start at this
                            // page's row.
                            if (target is ItiTableLink && !itiDoc.m_bIsBookPrintMode)
                                ((ItiTableLink)target).BeginRow = fpSpread.Sheets[0].ActiveRowIndex;
                            else if (target is ItiLabelTable && !itiDoc.m_bIsBookPrintMode)
                                ((ItiLabelTable)target).BeginRow = fpSpread.Sheets[0].ActiveRowIndex;
                            else if (target is ItiGroup)
                            {
                                foreach (ItiDrawObject o in ((ItiGroup)target).m_listGroupObject)
                                {
                                    if (o is ItiTableLink && !itiDoc.m_bIsBookPrintMode)
                                        ((ItiTableLink)o).BeginRow = fpSpread.Sheets[0].ActiveRowIndex;
                                    else if (o is ItiLabelTable && !itiDoc.m_bIsBookPrintMode)
                                        ((ItiLabelTable)o).BeginRow = fpSpread.Sheets[0].ActiveRowIndex;
                                }
                            }
                        }
                        foreach (ItiDrawObject _target in itiDoc.m_listObjects)
                        {

                            // Rects and checks follow this page's row only when there is no table
                            // object or book print mode is on.
                            if (_target is ItiRect && (!exist_table || itiDoc.m_bIsBookPrintMode))
                            {
                                ((ItiRect)_target).TableRowIndex = fpSpread.Sheets[0].ActiveRowIndex;
                                ((ItiRect)_target).Refresh();
                            }
                            else if (_target is ItiCheck && (!exist_table || itiDoc.m_bIsBookPrintMode))
                            {
                                ((ItiCheck)_target).TableRowIndex = fpSpread.Sheets[0].ActiveRowIndex;
                            }
                            if (_target is ItiGroup)
                            {
                                ItiGroup group = _target as ItiGroup;

                                foreach (ItiDrawObject target in group.m_listGroupObject)
                                {
                                    if (target is ItiRect && (!exist_table || itiDoc.m_bIsBookPrintMode))
                                    {
                                        ((ItiRect)target).TableRowIndex = fpSpread.Sheets[0].ActiveRowIndex;
                                        ((ItiRect)target).Refresh();
                                    }
                                    else if (target is ItiCheck && (!exist_table || itiDoc.m_bIsBookPrintMode))
                                    {
                                        ((ItiCheck)target).TableRowIndex = fpSpread.Sheets[0].ActiveRowIndex;
                                    }
                                }
                            }
                        }
                        // Another page follows only if the next page maps to a row and lies within
                        // the page range.
                        e.HasMorePages = itiDoc.GetRowIdxOfPage(nNowPage + 1) >= 0 &&
                            nNowPage + 1 >= printDocument.PrinterSettings.FromPage - 1 &&
                            nNowPage + 1 <= printDocument.PrinterSettings.ToPage - 1;
                    }
                    else
                    {
                        e.HasMorePages = false;
                    }
                }
                else
                {
                    e.HasMorePages = false;
                }

                // The counter advances before painting, and after the last page it returns to -1.
                nNowPage++;
                itiView.PaintToPrinter(sender, e, itiDoc.m_ptCoordinate);
                if (!e.HasMorePages)
                {
                    nNowPage = -1;
                    return;
                }

            }
            catch (Exception ex)
            {
                WriteBJYLogFile(ex.ToString());
            }
        }
    }
}
