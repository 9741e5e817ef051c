/*
 * Reads and writes image files and keeps their resolution in both directions.
 * LoadAllExtensionFilters scans a folder's assemblies for plugin filters and appends their
 * decoders to a static list. DecodeFilterString and Decode both use that list, so the scan must
 * run before plugin formats can be offered in a dialog or opened. Decode sends standard extensions
 * through GDI+ from an in-memory copy of the file, and other extensions to the first plugin
 * decoder whose extension matches. Encode writes only through GDI+, then patches the BMP, PNG or
 * JPEG header bytes so the saved resolution matches the bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;

namespace Alrinex.Extension
{
    /// <summary>
    /// 画像ファイルの読み込みと書き込み。標準形式はSystem.Drawingで、その他の形式は
    /// プラグイン（IImageCodecFilter）のデコーダで扱います。解像度は読み込みと書き込みの両方で保持します。
    /// </summary>
    public static class ImageCodec
    {
        /// <summary>
        /// 標準で扱う形式：拡張子、説明、GDI+の形式
        /// </summary>
        private static readonly string[] _standard_extensions = { "bmp", "gif", "jpg", "jpeg", "png", "tif", "tiff" };
        private static readonly string[] _standard_descriptions = { "BMP Files", "GIF Files", "JPG Files", "JPEG Files", "PNG Files", "TIF Files", "TIFF Files" };
        /// <summary>
        /// Index i in the three arrays describes the same format, so they must keep the same length
        /// and order; jpg and jpeg both map to Jpeg and tif and tiff to Tiff, and Encode picks the
        /// format by the extension's index here.
        /// </summary>
        private static readonly ImageFormat[] _standard_formats = { ImageFormat.Bmp, ImageFormat.Gif, ImageFormat.Jpeg, ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Tiff, ImageFormat.Tiff };
        private const string ALL_FILES_FILTER = "すべてのﾌｧｲﾙ (*.*)|*.*";

        /// <summary>
        /// 読み込まれたプラグインのデコーダ
        /// </summary>
        private static readonly List<ImageDecoderInfo> _decoders = new List<ImageDecoderInfo>();
        /// <summary>
        /// Plugin types already instantiated, so a second call of LoadAllExtensionFilters on the
        /// same or another folder does not register a type's decoders twice.
        /// </summary>
        private static readonly List<Type> _filter_types = new List<Type>();

        /// <summary>
        /// フォルダ内のアセンブリからIImageCodecFilterを実装したクラスを探し、デコーダを登録します。
        /// </summary>
        public static void LoadAllExtensionFilters(string dir)
        {
            // Files that are not .NET assemblies (BadImageFormatException) and assemblies whose
            // types fail to load are skipped; other exceptions from loading or from a plugin
            // constructor reach the caller.
            foreach (string file in Directory.GetFiles(dir, "*.dll"))
            {
                Assembly asm;
                try
                {
                    asm = Assembly.LoadFrom(file);
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                Type[] types;
                try
                {
                    types = asm.GetTypes();
                }
                catch (ReflectionTypeLoadException)
                {
                    continue;
                }
                foreach (Type t in types)
                {
                    // Only concrete classes implementing IImageCodecFilter with a public
                    // parameterless constructor qualify, because Activator.CreateInstance below
                    // needs that constructor.
                    if (t.IsClass && !t.IsAbstract && typeof(IImageCodecFilter).IsAssignableFrom(t)
                        && t.GetConstructor(Type.EmptyTypes) != null && !_filter_types.Contains(t))
                    {
                        RegisterFilter((IImageCodecFilter)Activator.CreateInstance(t));
                        _filter_types.Add(t);
                    }
                }
            }
        }

        private static void RegisterFilter(IImageCodecFilter filter)
        {
            // Decoders are appended in the plugin's index order, after those of earlier plugins,
            // and null entries are skipped; this order sets the dialog filter order and decides
            // which decoder wins when two plugins claim the same extension.
            for (int i = 0; i < filter.DecoderCount; i++)
            {
                ImageDecoderInfo info = filter.GetDecoder(i);
                if (info != null)
                {
                    _decoders.Add(info);
                }
            }
        }

        /// <summary>
        /// 読み込み用のファイルフィルタ（先頭にすべての画像ファイル）
        /// </summary>
        public static string DecodeFilterString
        {
            // Builds FileDialog "description|pattern" pairs: first one pair whose pattern joins
            // every extension, such as "*.bmp;*.gif;...;*.tiff;" plus plugin ones, then one pair
            // per format, then the all-files pair. With no plugins loaded that gives 1 + 7 + 1 = 9
            // pairs.
            get
            {
                string all = "";
                string each = "";
                for (int i = 0; i < _standard_extensions.Length; i++)
                {
                    all += "*." + _standard_extensions[i] + ";";
                    each += _standard_descriptions[i] + "(*." + _standard_extensions[i] + ")|*." + _standard_extensions[i] + "|";
                }
                foreach (ImageDecoderInfo info in _decoders)
                {
                    all += "*." + info.FileFormat.Extension + ";";
                    each += info.FileFormat.Description + "(*." + info.FileFormat.Extension + ")|*." + info.FileFormat.Extension + "|";
                }
                return "すべての画像ﾌｧｲﾙ(" + all + ")|" + all + "|" + each + ALL_FILES_FILTER;
            }
        }

        /// <summary>
        /// 書き込み用のファイルフィルタ（標準形式のみ）
        /// </summary>
        public static string EncodeFilterString
        {
            // Lists the seven standard formats only, because Encode has no plugin path and falls
            // back to BMP for an extension it does not know.
            get
            {
                string each = "";
                for (int i = 0; i < _standard_extensions.Length; i++)
                {
                    each += _standard_descriptions[i] + "(*." + _standard_extensions[i] + ")|*." + _standard_extensions[i] + "|";
                }
                return each + ALL_FILES_FILTER;
            }
        }

        /// <summary>
        /// Returns the text after the last '.' in lower case, e.g. "Scan.TIFF" gives "tiff" and
        /// "300,C:\a.pdf" gives "pdf"; a path without a dot gives "", which matches no format.
        /// </summary>
        private static string GetExtension(string path)
        {
            int idx = path.LastIndexOf('.');
            return idx < 0 ? "" : path.Substring(idx + 1).ToLowerInvariant();
        }

        /// <summary>
        /// 画像ファイルを読み込みます。ファイルはロックしません。ファイルがないとき、対応しない形式のときはnullを返します。
        /// プラグイン形式のパスはそのままデコーダに渡します（PDFは"dpi,パス"）。
        /// </summary>
        public static Bitmap Decode(string path)
        {
            string ext = GetExtension(path);
            // Plugin paths are not checked with File.Exists, since they may carry a prefix; if no
            // decoder matches, the result is null.
            if (Array.IndexOf(_standard_extensions, ext) < 0)
            {
                foreach (ImageDecoderInfo info in _decoders)
                {
                    // Case-insensitive comparison, and the first registered decoder for an
                    // extension wins.
                    if (String.Compare(info.FileFormat.Extension, ext, true) == 0)
                    {
                        return info.GetDecoder().Decode(path);
                    }
                }
                return null;
            }
            if (!File.Exists(path))
            {
                return null;
            }
            // The whole file is read first and decoded from a MemoryStream, so the file stays
            // unlocked and the raw bytes remain available for the BMP header check below.
            byte[] data = File.ReadAllBytes(path);
            Bitmap bmp;
            // 壊れた画像は Image.FromStream の ArgumentException のまま返します（呼び出し側がメッセージを出します）。
            using (MemoryStream ms = new MemoryStream(data))
            using (Image img = Image.FromStream(ms))
            {
                // Copying into a new Bitmap lets the stream and the source image be disposed when
                // the using blocks end; GDI+ needs the stream for as long as the source image
                // lives.
                bmp = new Bitmap(img);
                // GDI+ values are rounded, e.g. 95.9866 becomes 96.
                float dpiX = (float)Math.Round(img.HorizontalResolution);
                float dpiY = (float)Math.Round(img.VerticalResolution);
                // For BMP the header replaces what GDI+ reports: offsets 38 and 42 hold pixels per
                // metre, and 3780 × 0.0254 = 96.012 rounds to 96.
                if (IsBmp(data))
                {
                    // BMPの解像度はヘッダ（1メートルあたりの画素数）から読みます。
                    dpiX = (float)Math.Round(BitConverter.ToInt32(data, 38) * 0.0254);
                    dpiY = (float)Math.Round(BitConverter.ToInt32(data, 42) * 0.0254);
                }
                // When the file stores no resolution, e.g. a BMP whose fields are 0, the bitmap
                // gets 96 × 96.
                if (dpiX <= 0 || dpiY <= 0)
                {
                    dpiX = dpiY = 96f;
                }
                bmp.SetResolution(dpiX, dpiY);
            }
            return bmp;
        }

        /// <summary>
        /// Requiring more than 46 bytes keeps the reads and writes at offsets 38–45 inside the
        /// array; "BM" is the BMP signature.
        /// </summary>
        private static bool IsBmp(byte[] data)
        {
            return data.Length > 46 && data[0] == 'B' && data[1] == 'M';
        }

        /// <summary>
        /// 拡張子の形式で画像を書き込み、解像度も書き込みます。
        /// </summary>
        public static void Encode(Bitmap img, string path)
        {
            // An unknown or plugin extension is written as BMP data even though the file keeps
            // that extension.
            int idx = Array.IndexOf(_standard_extensions, GetExtension(path));
            ImageFormat format = idx < 0 ? ImageFormat.Bmp : _standard_formats[idx];
            byte[] data;
            using (MemoryStream ms = new MemoryStream())
            {
                img.Save(ms, format);
                data = ms.ToArray();
            }
            // Only BMP, PNG and JPEG output is patched; GIF and TIFF bytes are written as GDI+
            // produced them.
            if (format.Equals(ImageFormat.Bmp))
            {
                data = SetBmpResolution(data, img.HorizontalResolution, img.VerticalResolution);
            }
            else if (format.Equals(ImageFormat.Png))
            {
                data = SetPngResolution(data, img.HorizontalResolution, img.VerticalResolution);
            }
            else if (format.Equals(ImageFormat.Jpeg))
            {
                data = SetJpegResolution(data, img.HorizontalResolution, img.VerticalResolution);
            }
            File.WriteAllBytes(path, data);
        }

        private static byte[] SetBmpResolution(byte[] data, float dpiX, float dpiY)
        {
            if (IsBmp(data))
            {
                // Inverse of the read in Decode: 96 dpi / 0.0254 = 3779.53, stored as 3780.
                BitConverter.GetBytes((int)Math.Round(dpiX / 0.0254)).CopyTo(data, 38);
                BitConverter.GetBytes((int)Math.Round(dpiY / 0.0254)).CopyTo(data, 42);
            }
            return data;
        }

        /// <summary>
        /// PNGのIHDRの直後にpHYsチャンクを入れます（既存のpHYsは除きます）。
        /// </summary>
        private static byte[] SetPngResolution(byte[] data, float dpiX, float dpiY)
        {
            // Copies the 8-byte signature, then walks chunks made of a 4-byte length, 4-byte type,
            // data and 4-byte CRC, so each chunk spans len + 12 bytes.
            List<byte> result = new List<byte>();
            result.AddRange(new ArraySegment<byte>(data, 0, 8));
            int pos = 8;
            while (pos + 12 <= data.Length)
            {
                int len = ReadBigEndian(data, pos);
                string type = System.Text.Encoding.ASCII.GetString(data, pos + 4, 4);
                // Existing pHYs chunks are dropped so they are not duplicated alongside the one
                // inserted after IHDR.
                if (type != "pHYs")
                {
                    result.AddRange(new ArraySegment<byte>(data, pos, len + 12));
                }
                if (type == "IHDR")
                {
                    // The 21 bytes are: length 9, type, X and Y pixels per unit, unit byte 1 for
                    // metres, and the CRC over type and data (13 bytes from offset 4).
                    byte[] chunk = new byte[21];
                    WriteBigEndian(chunk, 0, 9);
                    System.Text.Encoding.ASCII.GetBytes("pHYs").CopyTo(chunk, 4);
                    WriteBigEndian(chunk, 8, (int)Math.Round(dpiX / 0.0254));
                    WriteBigEndian(chunk, 12, (int)Math.Round(dpiY / 0.0254));
                    chunk[16] = 1;
                    WriteBigEndian(chunk, 17, (int)Crc32(chunk, 4, 13));
                    result.AddRange(chunk);
                }
                // The loop ends once fewer than 12 bytes remain, so trailing bytes shorter than a
                // chunk header are not copied.
                pos += len + 12;
            }
            return result.ToArray();
        }

        /// <summary>
        /// JPEGのJFIFヘッダの密度をdpiにします。
        /// </summary>
        private static byte[] SetJpegResolution(byte[] data, float dpiX, float dpiY)
        {
            // The file is changed only when bytes 2–3 are the APP0 marker and bytes 6–9 spell
            // JFIF. In that case byte 13 is the density unit (1 = dots per inch) and bytes 14–17
            // hold X and Y density big-endian.
            if (data.Length > 18 && data[2] == 0xFF && data[3] == 0xE0 && System.Text.Encoding.ASCII.GetString(data, 6, 4) == "JFIF")
            {
                data[13] = 1;
                // The dpi is truncated, not rounded: 96 gives bytes 0x00 0x60, while 95.9 is
                // stored as 95.
                data[14] = (byte)((int)dpiX >> 8);
                data[15] = (byte)((int)dpiX & 0xFF);
                data[16] = (byte)((int)dpiY >> 8);
                data[17] = (byte)((int)dpiY & 0xFF);
            }
            return data;
        }

        /// <summary>
        /// PNG stores integers big-endian; bytes 00 00 00 0D read as 13, the IHDR data length.
        /// </summary>
        private static int ReadBigEndian(byte[] data, int pos)
        {
            return (data[pos] << 24) | (data[pos + 1] << 16) | (data[pos + 2] << 8) | data[pos + 3];
        }

        private static void WriteBigEndian(byte[] data, int pos, int value)
        {
            data[pos] = (byte)(value >> 24);
            data[pos + 1] = (byte)(value >> 16);
            data[pos + 2] = (byte)(value >> 8);
            data[pos + 3] = (byte)value;
        }

        /// <summary>
        /// Bitwise CRC-32 with the reflected polynomial that PNG uses. It starts from all ones,
        /// covers count bytes from offset, and inverts the result at the end.
        /// </summary>
        private static uint Crc32(byte[] data, int offset, int count)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= data[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return ~crc;
        }
    }
}
