/*
 * Drives printing from the main window against a local CUPS spool and checks the PostScript jobs
 * that land there. Printer snapshots the spool's data files before an action and polls for the new
 * one. It renders single pages with ghostscript and looks for dark pixels inside an area given in
 * inches, and Copies reads the copy count from the job's control file. Each test assigns
 * TheProgram.OnDialog before the menu click that opens the dialog it answers. The collection
 * attribute makes these tests run one at a time with the other tests of "The program".
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Alrinex.Objects;
using Xunit;

namespace Alrinex.Tests
{
    /// <summary>
    /// The CUPS queue the program prints to: each job's PostScript stays in its spool, and
    /// ghostscript turns a page of it into an image.
    /// </summary>
    internal static class Printer
    {
        /// <summary>Runs the action and returns the PostScript of the job it queued (null if none came).</summary>
        public static string NewJob(Action action)
        {
            // The snapshot of the existing data files ("d" prefix) means only a file created after
            // the action can count as this job; files left by earlier jobs are skipped by Except.
            string[] before = Directory.GetFiles("/var/spool/cups", "d*");
            action();
            // Tries up to 100 times, calling TheProgram.Pump(100) between tries, because the spool
            // file can appear some time after the click that queued it.
            for (int i = 0; i < 100; i++, TheProgram.Pump(100))
            {
                // If more than one new file appeared, the last one in ordinal name order is taken.
                string job = Directory.GetFiles("/var/spool/cups", "d*").Except(before).OrderBy(f => f).LastOrDefault();
                // A file that exists but is still empty is not treated as a job yet, so a caller
                // never gets a file with nothing written in it.
                if (job != null && new FileInfo(job).Length > 0)
                {
                    // One more pump after the first bytes arrive, before callers read the whole
                    // file.
                    TheProgram.Pump(500);
                    return job;
                }
            }
            // Null means no job appeared; the preview-after-print check asserts exactly this.
            return null;
        }

        /// <summary>Writes a page of the job as a BMP image at the given resolution, moved right and down by the points given.</summary>
        public static string Render(string job, int page, int dpi, string bmp, float right = 0, float down = 0)
        {
            // bmp16m writes a 24-bit BMP at the given dpi, and FirstPage equal to LastPage renders
            // just that one page. The -c snippet sets PageOffset in points before the job file
            // after -f runs. WaitForExit blocks until gs has finished writing the image the caller
            // opens next.
            Process.Start("gs", string.Format("-q -dNOPAUSE -dBATCH -sDEVICE=bmp16m -r{0} -dFirstPage={1} -dLastPage={1} -o {2} -c \"<</PageOffset [{4} {5}]>> setpagedevice\" -f {3}", dpi, page, bmp, job, right, down)).WaitForExit();
            return bmp;
        }

        /// <summary>Whether anything is printed inside the area (inches from the paper's corner) of a page.</summary>
        public static bool Ink(string job, int page, RectangleF inches)
        {
            // At 50 dpi one inch is 50 pixels, so an area from 1 to 2 inches across scans columns
            // 50 to 99. A pixel with red below 160 counts as ink, so light greys read as blank
            // paper. The first dark pixel ends the scan with true. An area reaching past the page
            // makes GetPixel throw.
            using (Bitmap image = new Bitmap(Render(job, page, 50, Path.Combine(TheProgram.TempDir(), "page.bmp"))))
                for (int x = (int)(inches.Left * 50); x < inches.Right * 50; x++)
                    for (int y = (int)(inches.Top * 50); y < inches.Bottom * 50; y++)
                        if (image.GetPixel(x, y).R < 160)
                            return true;
            return false;
        }

        /// <summary>Where a box lies on the paper, in inches.</summary>
        public static RectangleF Inches(ItiDrawObject box)
        {
            // Region is in background-image pixels. Dividing by the image's horizontal dpi gives
            // inches, and that one value is used for both axes: at 200 dpi a Region X of 400 is 2
            // inches.
            float dpi = box.m_pDocument.BackgroundImage.HorizontalResolution;
            return new RectangleF(box.Region.X / dpi, box.Region.Y / dpi, box.Region.Width / dpi, box.Region.Height / dpi);
        }

        /// <summary>Copies asked for the job, from its CUPS control file (written within 30 s).</summary>
        public static int Copies(string job)
        {
            // The control file's name is "c" plus the five characters after the data file's
            // leading "d": a data file named d00012-001 gives c00012.
            string file = "/var/spool/cups/c" + Path.GetFileName(job).Substring(1, 5);
            // Waits up to 60 pumps for the control file. If it never appears, ReadAllBytes throws
            // and the test fails there.
            for (int i = 0; i < 60 && !File.Exists(file); i++)
                TheProgram.Pump(1000);
            byte[] control = File.ReadAllBytes(file);
            // IPP encodes an attribute as its name, a two-byte value length, then the value.
            // Skipping the 6 bytes of "copies" and the 2 of the length lands on the value. The
            // range stops 12 bytes short of the end so the 4 value bytes read below stay in the
            // array, and First throws if the name is absent.
            int at = Enumerable.Range(0, control.Length - 12).First(i => System.Text.Encoding.ASCII.GetString(control, i, 6) == "copies") + 8;
            // The count is a big-endian 32-bit integer: bytes 00 00 00 02 give 2.
            return control[at] << 24 | control[at + 1] << 16 | control[at + 2] << 8 | control[at + 3];
        }

        /// <summary>
        /// Depth-first walk that yields each control before all of its descendants, at any nesting
        /// depth.
        /// </summary>
        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control control in parent.Controls)
                foreach (Control child in new[] { control }.Concat(All(control)))
                    yield return child;
        }

        /// <summary>
        /// Clicks the first button anywhere in the form whose text matches exactly; First throws if
        /// there is none.
        /// </summary>
        public static void Press(Form form, string text)
        {
            All(form).OfType<Button>().First(button => button.Text == text).PerformClick();
        }
    }

    [Collection("The program")]
    public class PrintTests
    {
        [Fact]
        public void SetUpPreviewAndPrintPutTheFilledRowsWithTheirBackgroundOnA4PagesAndCopies()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                Table.NewForm(frame, new[] { "山田" }, new[] { "鈴木" });
                ItiRect name = Table.Box(frame, 60);
                name.TableFieldIndex = 1;
                float dpi = frame.Document.BackgroundImage.HorizontalResolution;
                using (Graphics g = Graphics.FromImage(frame.Document.BackgroundImage))
                    g.FillRectangle(Brushes.Black, 0, 5 * dpi, 1654, dpi / 10);
                TheProgram.OnDialog = form =>
                {
                    // The form's second combo box is used as the paper size list and A4 is found
                    // by its text. FindIndex returns -1 if no item reads "A4".
                    ComboBox paper = form.Controls.OfType<ComboBox>().ElementAt(1);
                    paper.SelectedIndex = paper.Items.Cast<object>().ToList().FindIndex(item => item.ToString() == "A4");
                    Printer.Press(form, "OK");
                };
                TheProgram.Click(frame, "menuFileSetUpPrint");
                TheProgram.Click(frame, "menuFilePrintWithBackground");
                int ticks = 0;
                // The handler counts its calls and acts only on the tenth. It then raises the
                // preview toolbar's first button through the protected OnButtonClick and closes
                // the form. That click is what queues the job NewJob waits for.
                TheProgram.OnDialog = form =>
                {
                    if (++ticks != 10)
                        return;
                    ToolBar bar = Printer.All(form).OfType<ToolBar>().First();
                    typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons[0]) });
                    form.Close();
                };
                string job = Printer.NewJob(() => TheProgram.Click(frame, "menuFilePrintPreview"));
                // Two pages for the two data rows, on A4 given in points: 210 × 297 mm at 72
                // points per inch is 595 × 842.
                Assert.Contains("%%Pages: 2", File.ReadAllText(job));
                Assert.Contains("%%DocumentMedia: A4 595 842", File.ReadAllText(job));
                // Page 2 must carry ink both where the table-linked box lies and on the background
                // band.
                Assert.True(Printer.Ink(job, 2, Printer.Inches(name)));
                Assert.True(Printer.Ink(job, 2, new RectangleF(1, 5, 1, 0.1f)));
                TheProgram.OnDialog = form =>
                {
                    // The copies field is set to 2, which Copies later reads back from the control
                    // file.
                    Printer.All(form).OfType<NumericUpDown>().First().Value = 2;
                    Printer.Press(form, "OK");
                };
                // a saved layout's job is named after its file
                frame.Document.m_strFileName = Path.Combine(TheProgram.TempDir(), "rows.tp5");
                Assert.Equal(2, Printer.Copies(Printer.NewJob(() => TheProgram.Click(frame, "menuFilePrint"))));
                // DocumentName is the file name alone, without its directory.
                Assert.Equal("rows.tp5", TheProgram.Field<PrintDocument>(frame, "printDocument").DocumentName);
                // a preview after a print shows the pages and sends nothing to the printer
                int shown = 0;
                // ticks is shared with the earlier preview handler's closure, so it is reset
                // before the new handler counts again.
                ticks = 0;
                TheProgram.OnDialog = form =>
                {
                    if (++ticks != 10)
                        return;
                    // The page count is read from the preview control's private page_infos array
                    // by reflection; it must be 2, the same as the printed job.
                    shown = ((Array)typeof(PrintPreviewControl).GetField("page_infos", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(((PrintPreviewDialog)form).PrintPreviewControl)).Length;
                    form.Close();
                };
                // A null job proves that the preview alone spooled nothing.
                Assert.Null(Printer.NewJob(() => TheProgram.Click(frame, "menuFilePrintPreview")));
                Assert.Equal(2, shown);
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void ManualOffsetMovesThePrintAndTheAutomaticOneReadsTheScannedTestPage()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                Table.NewForm(frame, new[] { "山田" });
                ItiRect name = Table.Box(frame, 60);
                name.TableFieldIndex = 1;
                // Manual adjust: unit index 0 with a horizontal value of 10. The checks below read
                // this as 10 mm, about 0.3937 inch.
                TheProgram.OnDialog = form =>
                {
                    TheProgram.Field<ComboBox>(form, "comboBoxUnit").SelectedIndex = 0;
                    TheProgram.Field<NumericUpDown>(form, "numericHoriz").Value = 10;
                    TheProgram.Field<Button>(form, "buttonOK").PerformClick();
                };
                TheProgram.Click(frame, "menuFilePrintAdjust");
                // Accepts the print dialog as OK without touching its fields.
                TheProgram.OnDialog = form => form.DialogResult = DialogResult.OK;
                string job = Printer.NewJob(() => TheProgram.Click(frame, "menuFilePrint"));
                RectangleF box = Printer.Inches(name);
                // After the 10 mm shift, the first 0.3 inch of the box's old area is blank, and
                // the box shifted by 0.39 inch has ink.
                Assert.False(Printer.Ink(job, 1, new RectangleF(box.X, box.Y, 0.3f, box.Height)));
                Assert.True(Printer.Ink(job, 1, new RectangleF(box.X + 0.39f, box.Y, box.Width, box.Height)));

                // 自動調整：テストページを印刷し、その PostScript を 300 dpi の画像にしてスキャナから渡す。
                // ずれずに刷られたページは 0.3 mm 未満、右へ 5.00 mm・下へ 2.96 mm ずれて刷られたページはそのずれを読む
                string scan = Path.Combine(TheProgram.TempDir(), "scan.bmp");
                // Snapshot taken before the automatic adjustment prints its test page, so the
                // handler below can find that page's job by Except.
                string[] before = Directory.GetFiles("/var/spool/cups", "d*");
                string testPage = null;
                float right = 0, down = 0;
                // Once the test page exists, Auto0 is answered No and the page is not printed
                // again. Auto0 on the first pass and Auto1 are answered Yes, and every other form
                // OK. On Auto1 the handler waits up to 100 × 100 ms for the job, then renders it
                // at 300 dpi with the current offset. The image path goes into
                // ALRINEX_SCANNER_IMAGE.
                TheProgram.OnDialog = form =>
                {
                    if (form is AdjustPrinterOffsetAuto1)
                    {
                        for (int i = 0; i < 100 && testPage == null; i++, System.Threading.Thread.Sleep(100))
                            testPage = Directory.GetFiles("/var/spool/cups", "d*").Except(before).FirstOrDefault();
                        System.Threading.Thread.Sleep(500);
                        Environment.SetEnvironmentVariable("ALRINEX_SCANNER_IMAGE", Printer.Render(testPage, 1, 300, scan, right, down));
                    }
                    // the test page is printed once, then only scanned
                    form.DialogResult = form is AdjustPrinterOffsetAuto0 && testPage != null ? DialogResult.No : form is AdjustPrinterOffsetAuto0 || form is AdjustPrinterOffsetAuto1 ? DialogResult.Yes : DialogResult.OK;
                };
                // Clears the messages, starts the automatic adjustment and waits up to 100 pumps
                // for the completion message. It parses "上/下へ N mm、左/右へ N mm" into [vertical,
                // horizontal] with up and left positive. A page shifted 2.96 mm down should read
                // "上へ2.96mm", giving +2.96. The pattern allows E so exponent forms parse too.
                Func<float[]> adjust = () =>
                {
                    TheProgram.Messages.Clear();
                    TheProgram.Click(frame, "menuFileAutoPrintAdjust");
                    for (int i = 0; i < 100 && !TheProgram.Messages.Any(m => m.Contains("自動印刷位置調整が完了しました")); i++)
                        TheProgram.Pump(100);
                    Match read = Regex.Match(string.Join("", TheProgram.Messages), "(上|下)へ([-0-9.E]+)mm、(左|右)へ([-0-9.E]+)mm");
                    // On a mismatch, the failure message shows every message the program gave.
                    Assert.True(read.Success, string.Join("", TheProgram.Messages));
                    return new[] { float.Parse(read.Groups[2].Value) * (read.Groups[1].Value == "上" ? 1 : -1), float.Parse(read.Groups[4].Value) * (read.Groups[3].Value == "左" ? 1 : -1) };
                };
                float[] offset = adjust();
                Assert.InRange(offset[0], -0.3f, 0.3f);
                Assert.InRange(offset[1], -0.3f, 0.3f);
                // Millimetres to points for PageOffset: 5.00 × 72 / 25.4 ≈ 14.17 and 2.96 × 72 /
                // 25.4 ≈ 8.39.
                right = 5.00f * 72 / 25.4f;
                down = 2.96f * 72 / 25.4f;
                offset = adjust();
                // The reading must match the applied shift within 0.3 mm on each axis.
                Assert.InRange(offset[0], 2.96f - 0.3f, 2.96f + 0.3f);
                Assert.InRange(offset[1], 5.00f - 0.3f, 5.00f + 0.3f);
            }
            finally
            {
                // Cleared in finally so no later test starts with this scanner image set.
                Environment.SetEnvironmentVariable("ALRINEX_SCANNER_IMAGE", null);
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void TablePrintSetupGivesALandscapePreviewAndPrint()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                Table.NewForm(frame, new[] { "山田", "1200" }, new[] { "鈴木", "35" });
                TheProgram.OnDialog = form =>
                {
                    // Landscape is chosen in the table print setup and confirmed with OK.
                    TheProgram.Field<RadioButton>(form, "radioPaperLandscape").Checked = true;
                    TheProgram.Field<Button>(form, "buttonOK").PerformClick();
                };
                TheProgram.Click(frame, "menuTableSetUpPrint");
                bool landscape = false;
                // Prints the dialog's document again through a PreviewPrintController, which
                // renders the pages to images in memory. The first page must be wider than it is
                // tall, and the settings must say landscape.
                TheProgram.OnDialog = form =>
                {
                    // the pages as the preview makes them
                    PrintDocument doc = ((PrintPreviewDialog)form).Document;
                    PreviewPrintController preview = new PreviewPrintController();
                    doc.PrintController = preview;
                    doc.Print();
                    Image page = preview.GetPreviewPageInfo()[0].Image;
                    landscape = doc.DefaultPageSettings.Landscape && page.Width > page.Height;
                    form.Close();
                };
                TheProgram.Click(frame, "menuTablePrintPreview");
                Assert.True(landscape);
                TheProgram.OnDialog = form => Printer.Press(form, "OK");
                frame.Document.m_strFileName = Path.Combine(TheProgram.TempDir(), "rows.tp5");
                string job = Printer.NewJob(() => TheProgram.Click(frame, "menuTablePrint"));
                // Landscape A4 appears with the width first, 297 × 210 mm.
                Assert.Contains("%%DocumentMedia: 297x210mm", File.ReadAllText(job));
                // The spread's print job is named after the saved file, like the paper print's
                // DocumentName.
                Assert.Equal("rows.tp5", TheProgram.Field<FarPoint.Win.Spread.FpSpread>(frame, "fpSpreadForPrint").ActiveSheet.PrintInfo.JobName);
                // Ink must fall between 0.5 and 2.5 inches across and 0.5 and 1 inch down on page
                // 1.
                Assert.True(Printer.Ink(job, 1, new RectangleF(0.5f, 0.5f, 2, 0.5f)));
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }
    }
}
