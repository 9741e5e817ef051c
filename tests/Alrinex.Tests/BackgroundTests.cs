/*
 * Makes its own inputs: a 1000 x 500 image at a chosen dpi and a two-page PDF written by hand. It
 * runs the background commands by clicking their menu items and answers their dialogs through
 * TheProgram.OnDialog. It then checks the background bitmap's size and pixels, the status bar's
 * size and dpi text, and the document's angle, offset and zoom. ChooseFile waits a second before
 * answering a file dialog, so tests that use it pump messages for longer than that before
 * asserting.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Alrinex.Extension;
using Microsoft.Win32;
using Xunit;

namespace Alrinex.Tests
{
    [Collection("The program")]
    public class BackgroundTests
    {
        /// <summary>A 1000 x 500 page at the given dpi, white with a black 100-pixel square at its top-left.</summary>
        internal static string MakeImage(string name, float dpi)
        {
            string path = Path.Combine(TheProgram.TempDir(), name);
            using (Bitmap bmp = new Bitmap(1000, 500))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.FillRectangle(Brushes.Black, 0, 0, 100, 100);
                }
                bmp.SetResolution(dpi, dpi);
                ImageCodec.Encode(bmp, path);
            }
            return path;
        }

        /// <summary>A two-page A4 PDF; the second page has a black square at its lower-left.</summary>
        internal static string MakePdf()
        {
            string[] objects = { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R 4 0 R] /Count 2 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] >>", "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 5 0 R >>",
                "<< /Length 16 >>\nstream\n0 0 100 100 re f\nendstream" };
            // Each xref entry is 20 characters: a ten-digit offset, a five-digit generation, the
            // type, and a space before the newline. "0 6" lists object 0, the free head, and the
            // five objects.
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n"), xref = new StringBuilder("xref\n0 6\n0000000000 65535 f \n");
            for (int i = 0; i < objects.Length; i++)
            {
                // pdf.Length before an object is appended is that object's offset from the file's
                // start. It counts bytes as well as characters because all the text is ASCII.
                xref.AppendFormat("{0:D10} 00000 n \n", pdf.Length);
                pdf.AppendFormat("{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]);
            }
            string path = Path.Combine(TheProgram.TempDir(), "pages.pdf");
            // startxref is the final pdf.Length because the xref table follows the objects
            // directly. The stream's /Length 16 is the length of "0 0 100 100 re f", a filled
            // 100-point square at the page origin, which is the lower-left corner in PDF.
            File.WriteAllText(path, pdf.ToString() + xref + "trailer\n<< /Size 6 /Root 1 0 R >>\nstartxref\n" + pdf.Length + "\n%%EOF\n");
            return path;
        }

        /// <summary>Answers Mono's open or save dialog with a file, a second after it was first seen.</summary>
        internal static Action<Form> ChooseFile(string path)
        {
            // The closure keeps seen across calls. It is MaxValue until a file dialog first
            // appears, then that moment, so the answer comes only after the dialog has been up for
            // a second.
            DateTime seen = DateTime.MaxValue;
            return form =>
            {
                FileDialog dialog = TheProgram.FileDialogOf(form);
                seen = dialog != null && seen == DateTime.MaxValue ? DateTime.Now : seen;
                if (dialog == null || DateTime.Now - seen < TimeSpan.FromSeconds(1))
                    return;
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
            };
        }

        /// <summary>Opens the window, drops the 200-dpi page on it unless told not to, runs the test, closes it.</summary>
        internal static void OnWindow(Action<MainFrame> test, bool drop = true)
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                if (drop)
                    Paper.Drop(frame, MakeImage("form.png", 200));
                test(frame);
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }

        private static Bitmap Back(MainFrame frame)
        {
            return frame.Document.BackgroundImage;
        }

        private static bool IsBlack(MainFrame frame, int x, int y)
        {
            return Back(frame).GetPixel(x, y).ToArgb() == Color.Black.ToArgb();
        }

        private static string StatusBar(MainFrame frame)
        {
            return string.Join(" ", TheProgram.Field<StatusStrip>(frame, "itiStatusBar").Items.Cast<ToolStripItem>().Select(item => item.Text));
        }

        [Fact]
        public void AnImageFileAndAPdfPageBecomeTheBackgroundAtTheirDpi()
        {
            OnWindow(frame =>
            {
                TheProgram.OnDialog = ChooseFile(MakeImage("form.png", 200));
                TheProgram.Click(frame, "menuBackgroundFromFile");
                TheProgram.Pump(1500);
                Assert.Equal(new Size(1000, 500), Back(frame).Size);
                // 1000 x 500 pixels at 200 dpi are 5 x 2.5 inches, which is 127 x 63.5 mm at 25.4
                // mm an inch.
                Assert.Contains("127 x 63.5 ミリメートル 200 dpi", StatusBar(frame));

                // exported, the background is written; both image dialogs then start in its folder
                string exported = Path.Combine(TheProgram.TempDir(), "back.png");
                TheProgram.OnDialog = ChooseFile(exported);
                TheProgram.Click(frame, "menuBackgroundExpert");
                TheProgram.Pump(1500);
                Assert.Equal(new Size(1000, 500), ImageCodec.Decode(exported).Size);
                // The trailing separator is trimmed because the stored start folder may end with
                // one.
                foreach (string item in new[] { "menuBackgroundExpert", "menuBackgroundFromFile" })
                    Assert.Equal(Path.GetDirectoryName(exported), TheProgram.StartFolder(frame, item).TrimEnd(Path.DirectorySeparatorChar));

                // Deleted first so that the later File.Exists proves loading the PDF wrote it.
                File.Delete(Path.Combine(ItiApp.WorkPath, "RandomBmp.bmp"));
                // Made once, outside the handler, so its first-seen time survives between the
                // handler's calls. A new one on each call would never wait out its second.
                Action<Form> choose = ChooseFile(MakePdf());
                TheProgram.OnDialog = form =>
                {
                    if (form.Text != "PDF文書のページ選択")
                    {
                        choose(form);
                        return;
                    }
                    TheProgram.Field<NumericUpDown>(form, "numupdown_page").Value = 2;
                    TheProgram.Field<NumericUpDown>(form, "numDPI").Value = 150;
                    ((Button)form.AcceptButton).PerformClick();
                };
                TheProgram.Click(frame, "menuBackgroundFromFile");
                TheProgram.Pump(3000);
                // A 595 x 842 point page at 150 dpi gives 595 * 150 / 72 = 1239.6 and 842 * 150 /
                // 72 = 1754.2, kept as 1239 x 1754 pixels, and 1239 / 150 * 25.4 = 209.80 mm. The
                // square at the lower-left covers about the bottom 208 rows, so pixel (50, 1700),
                // 54 rows from the bottom, is black.
                Assert.Equal(new Size(1239, 1754), Back(frame).Size);
                Assert.Contains("209.80 x 297.01 ミリメートル 150 dpi", StatusBar(frame));
                Assert.True(IsBlack(frame, 50, 1700));
                // the page's copy lies beside the work files
                Assert.True(File.Exists(Path.Combine(ItiApp.WorkPath, "RandomBmp.bmp")));
            }, false);
        }

        [Fact]
        public void TheScannerFillsTheBackgroundAtTheScanDpiThroughTwainAndThroughTheLinker()
        {
            Environment.SetEnvironmentVariable("ALRINEX_SCANNER_IMAGE", MakeImage("scan.bmp", 150));
            string company = String.IsNullOrEmpty(Application.CompanyName) ? "Alrinex" : Application.CompanyName;
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + company + @"\Alrinex");
            try
            {
                OnWindow(frame =>
                {
                    // TWAIN, started from the start-up dialog: the scan ends with message 1025
                    TheProgram.Click(frame, "menuWindowShowStartUpDialog");
                    Form startup = TheProgram.Field<Form>(frame, "startupdlg");
                    TheProgram.Field<Button>(startup, "btnImageFromScanner").PerformClick();
                    TheProgram.Pump(1500);
                    Assert.Contains("169.33 x 84.67 ミリメートル 150 dpi", StatusBar(frame));
                    Assert.False(startup.Visible);
                    Assert.True(frame.Enabled);
                }, false);
                key.SetValue("UseJalrelinLinker", 1);
                OnWindow(frame =>
                {
                    TheProgram.Click(frame, "menuBackgroundFromScanner");
                    // No pump here: the status bar must already show the scan when Click returns.
                    Assert.Contains("169.33 x 84.67 ミリメートル 150 dpi", StatusBar(frame));
                }, false);
            }
            finally
            {
                key.DeleteValue("UseJalrelinLinker", false);
                Environment.SetEnvironmentVariable("ALRINEX_SCANNER_IMAGE", null);
            }
        }

        [Fact]
        public void RotatingTurnsTheImageAndSettingTheDpiResamplesItAtTheSameSize()
        {
            OnWindow(frame =>
            {
                TheProgram.Click(frame, "menuBackgroundRotateCW");
                // Clockwise turns 1000 x 500 into 500 x 1000 and moves the top-left square to the
                // top-right, so (450, 50) is black; the flip then puts it at the bottom-left.
                Assert.Equal(new Size(500, 1000), Back(frame).Size);
                Assert.True(IsBlack(frame, 450, 50));
                TheProgram.Click(frame, "menuBackgroundRotateFlip");
                Assert.True(IsBlack(frame, 50, 950));
                TheProgram.Click(frame, "menuBackgroundRotateCCW");
                // Anticlockwise from there gives 1000 x 500 again, with the square at the
                // bottom-right.
                Assert.True(IsBlack(frame, 950, 450));

                TheProgram.OnDialog = form =>
                {
                    ((SetDPI)form).textBoxDPI.Text = "100";
                    form.DialogResult = DialogResult.OK;
                };
                TheProgram.Click(frame, "menuBackgroundSetDPI");
                // Going from 200 to 100 dpi halves the pixels, 1000 x 500 to 500 x 250, while the
                // page stays 127 x 63.5 mm.
                Assert.Equal(new Size(500, 250), Back(frame).Size);
                Assert.Contains("127 x 63.5 ミリメートル 100 dpi", StatusBar(frame));
            });
        }

        [Fact]
        public void AngleOffsetAndZoomAreKeptInDegreesPointsAndTheZoomSteps()
        {
            OnWindow(frame =>
            {
                TheProgram.OnDialog = form =>
                {
                    TheProgram.Field<NumericUpDown>(form, "numericAngle").Value = 1.5m;
                    form.DialogResult = DialogResult.OK;
                };
                TheProgram.Click(frame, "menuBackgroundAdjustAngle");
                Assert.Equal(1.5f, frame.Document.m_fAngle);

                TheProgram.OnDialog = form =>
                {
                    TheProgram.Field<NumericUpDown>(form, "numericX").Value = 10;
                    TheProgram.Field<NumericUpDown>(form, "numericY").Value = -5;
                    form.DialogResult = DialogResult.OK;
                };
                TheProgram.Click(frame, "toolstripBackgroundAdjustOffset");
                // 10 and -5 come out as 28.35 and -14.17, as millimetres converted to points at 72
                // / 25.4 would.
                Assert.Equal(28.35f, frame.Document.m_ptfOffset.X, 2);
                Assert.Equal(-14.17f, frame.Document.m_ptfOffset.Y, 2);

                TheProgram.Click(frame, "menuWindowObjectView");
                TheProgram.Click(frame, "menuBackgroundZoomNormal");
                TheProgram.Click(frame, "menuBackgroundZoomIn");
                // After the normal zoom, one step in gives 1.1 and two steps out give 0.9, so each
                // step is 0.1.
                Assert.Equal(1.1f, frame.Document.m_fZoom, 3);
                TheProgram.Click(frame, "menuBackgroundZoomOut");
                TheProgram.Click(frame, "menuBackgroundZoomOut");
                Assert.Equal(0.9f, frame.Document.m_fZoom, 3);
                TheProgram.Click(frame, "menuBackgroundZoomAll");
                // Zoom all must fit the 1000-pixel width into the picture box's parent, with at
                // most 40 pixels to spare.
                Assert.InRange(1000 * frame.Document.m_fZoom, TheProgram.Field<Control>(frame, "_picturebox").Parent.Width - 40, TheProgram.Field<Control>(frame, "_picturebox").Parent.Width);
            });
        }

        [Fact]
        public void AnUnreadableImageIsRefusedWithTheProgramsMessage()
        {
            OnWindow(frame =>
            {
                string bad = Path.Combine(TheProgram.TempDir(), "broken.png");
                File.WriteAllText(bad, "not an image");
                TheProgram.OnDialog = ChooseFile(bad);
                TheProgram.Click(frame, "menuBackgroundFromFile");
                TheProgram.Pump(1500);
                Assert.Contains("broken.png は開くことができないファイルです。", TheProgram.Messages);
            });
        }
    }
}
