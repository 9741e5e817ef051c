/*
 * Saves a page with a text box both as an image and as a PDF, then checks the results. The image
 * must be twice the paper size at 200 dpi. The PDF is looked up in the PDF folder of the user
 * profile and turned back into a PNG with pdftoppm. Dark measures the share of dark pixels inside
 * a rectangle given in 200-dpi pixels, so both renders can be tested with the same rectangles.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alrinex.Extension;
using Xunit;

namespace Alrinex.Tests
{
    [Collection("The program")]
    public class ExportTests
    {
        /// <summary>Share of dark pixels of a page image inside a rectangle given in 200-dpi page pixels.</summary>
        private static double Dark(MainFrame frame, Bitmap page, RectangleF at200)
        {
            // f scales 200-dpi pixels to the bitmap: the page width divided by twice the paper
            // width. It is 1 for the saved image, which is twice the paper size, and about 0.25
            // for the 50-dpi PDF render.
            float f = page.Width / (frame.Document.m_PaperSize.Width * 2f);
            int dark = 0, all = 0;
            for (int x = (int)(at200.Left * f); x < (int)(at200.Right * f); x++)
                for (int y = (int)(at200.Top * f); y < (int)(at200.Bottom * f); y++, all++)
                    dark += page.GetPixel(x, y).GetBrightness() < 0.5f ? 1 : 0;
            // An empty rectangle leaves all at 0, and the result is then NaN.
            return (double)dark / all;
        }

        [Fact]
        public void ThePageIsSavedAsAnImageOfThePaperSizeAndAsAPdfThroughThePdfQueue()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // Only a PDF in that folder written after this moment, one second before the test
            // began, counts as this test's output.
            DateTime start = DateTime.Now.AddSeconds(-1);
            BackgroundTests.OnWindow(frame =>
            {
                TheProgram.Click(frame, "menuFilePrintWithBackground");
                RectangleF box = Paper.TextBox(frame, 100, "HELLO").Region;
                string path = Path.Combine(TheProgram.TempDir(), "page.png");
                // a saved layout offers its own name for the image and names the PDF after it
                frame.Document.m_strFileName = Path.Combine(TheProgram.TempDir(), "form.tp5");
                string offered = null;
                Action<Form> choose = BackgroundTests.ChooseFile(path);
                TheProgram.OnDialog = form =>
                {
                    // Only the file name of the first dialog is kept; later calls leave it
                    // unchanged.
                    offered = offered ?? TheProgram.FileDialogOf(form)?.FileName;
                    choose(form);
                };
                TheProgram.Click(frame, "menuFileSaveToImage");
                TheProgram.Pump(2000);
                Assert.Equal("form", offered);
                using (Bitmap page = ImageCodec.Decode(path))
                {
                    Assert.Equal(new Size(frame.Document.m_PaperSize.Width * 2, frame.Document.m_PaperSize.Height * 2), page.Size);
                    Assert.Equal(200f, page.HorizontalResolution);
                    // Every pixel in the 90x90 square at (5,5) has to be dark.
                    Assert.Equal(1.0, Dark(frame, page, new RectangleF(5, 5, 90, 90)));
                    // The text box must be partly dark, between 0.2% and 50% of its pixels, which
                    // shows the text was drawn.
                    Assert.InRange(Dark(frame, page, box), 0.002, 0.5);
                }

                TheProgram.Click(frame, "menuFileSaveToPDF");
                string pdf = null;
                // Checks for the PDF up to 60 times, 500 ms apart, which is about 30 seconds in
                // all.
                for (int i = 0; i < 60 && pdf == null; i++)
                {
                    TheProgram.Pump(500);
                    pdf = Directory.GetFiles(dir, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) > start);
                }
                Assert.Equal("form.pdf", TheProgram.Field<PrintDocument>(frame, "printDocument").DocumentName);
                // pdftoppm renders the single page at 50 dpi into path + "_pdf.png".
                Process.Start("pdftoppm", "-r 50 -png -singlefile \"" + pdf + "\" " + path + "_pdf").WaitForExit();
                using (Bitmap page = new Bitmap(path + "_pdf.png"))
                {
                    Assert.Equal(1.0, Dark(frame, page, new RectangleF(5, 5, 90, 90)));
                    Assert.InRange(Dark(frame, page, box), 0.002, 0.5);
                }
            });
        }
    }
}
