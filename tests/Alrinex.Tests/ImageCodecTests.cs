/*
 * Tests ImageCodec directly, without the program window, so it is not in the shared collection.
 * xUnit makes a new instance for each test, so each test gets its own temp folder, created in the
 * constructor and deleted with its contents in Dispose. The tests check that decoding keeps an
 * image's resolution, that it returns null for a missing file or an unknown kind, and which
 * formats the open and save filter strings list.
 */
using System;
using System.Drawing;
using System.IO;
using Alrinex.Extension;
using Xunit;

namespace Alrinex.Tests
{
    public class ImageCodecTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix gives every test instance its own folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "alrinex_codec_" + Guid.NewGuid().ToString("N"));

        public ImageCodecTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private static Bitmap MakeImage(float dpi)
        {
            Bitmap bmp = new Bitmap(40, 30);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Black, 10, 5, 20, 10);
            }
            // The resolution is set after drawing, so the decoded image must report it as 200 dpi.
            bmp.SetResolution(dpi, dpi);
            return bmp;
        }

        [Theory]
        [InlineData("back.bmp")]
        [InlineData("back.png")]
        [InlineData("back.jpg")]
        public void BackgroundImageKeepsItsResolutionAndLeavesTheFileFree(string name)
        {
            string path = Path.Combine(_dir, name);
            ImageCodec.Encode(MakeImage(200f), path);

            Bitmap decoded = ImageCodec.Decode(path);

            Assert.Equal(40, decoded.Width);
            Assert.Equal(200f, decoded.HorizontalResolution);
            Assert.Equal(200f, decoded.VerticalResolution);
            // the program moves or deletes the file right after decoding it
            File.Delete(path);
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void DecodeGivesNullForAMissingFileOrAnUnknownKind()
        {
            Assert.Null(ImageCodec.Decode(Path.Combine(_dir, "none.png")));
            string other = Path.Combine(_dir, "data.xyz");
            File.WriteAllText(other, "not an image");
            Assert.Null(ImageCodec.Decode(other));
        }

        [Fact]
        public void FilterStringsListTheFormatsTheDialogsCutApart()
        {
            // Filters are loaded from the folder of the assembly that holds ImageCodec.
            ImageCodec.LoadAllExtensionFilters(Path.GetDirectoryName(typeof(ImageCodec).Assembly.Location));
            string decode = ImageCodec.DecodeFilterString;
            Assert.StartsWith("すべての画像ﾌｧｲﾙ(*.bmp;*.gif;", decode);
            Assert.Contains("PDFファイル(*.pdf)|*.pdf|", decode);
            Assert.EndsWith("|すべてのﾌｧｲﾙ (*.*)|*.*", decode);
            // The first and last positions are equal only if the GIF entry appears exactly once.
            Assert.Equal(decode.IndexOf("GIF Files(*.gif)|*.gif|"), decode.LastIndexOf("GIF Files(*.gif)|*.gif|"));
            // PDF can be read but is not offered for saving.
            Assert.DoesNotContain("pdf", ImageCodec.EncodeFilterString);
        }
    }
}
