/*
 * Describes a logical font as a face name, an integer pixel size, a style and a vertical flag
 * taken from a leading "@", and turns it into GDI+ fonts in two ways. The hFont property creates
 * one Font on first use, registers it with Win32.GDI.AddObject and keeps the returned handle,
 * which the finalizer releases with DeleteObject. Metric queries and CreateFont go through GetFont
 * instead, a static cache shared by all callers and keyed by face, size and style, so equal
 * requests return the same Font instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Alrinex.Objects
{
    /// <summary>
    /// 論理フォント（書体名・サイズ・スタイル）。名前の先頭の "@" は縦書き用フォントを表す。
    /// hFont は Win32.GDI のハンドル表に登録した System.Drawing.Font のハンドル。
    /// </summary>
    [Serializable]
    internal class ItiFont
    {
        /// <summary>書体名（"@" を除く）</summary>
        public string lfFaceName = "";
        /// <summary>フォントサイズ（整数）</summary>
        public int lfHeight;
        private FontStyle m_style;
        private bool m_bVertical;
        [NonSerialized]
        private IntPtr m_hFont = IntPtr.Zero;

        private static readonly Dictionary<string, Font> s_cacheFont = new Dictionary<string, Font>();

        /// <summary>フォントを作成する。</summary>
        /// <param name="strFaceName">書体名（先頭 "@" で縦書き）</param>
        /// <param name="nSize">サイズ</param>
        /// <param name="style">スタイル</param>
        public static ItiFont CreateItiFont(string strFaceName, int nSize, FontStyle style)
        {
            ItiFont itiFont = new ItiFont();
            if (strFaceName == null)
                strFaceName = "";
            // A name such as "@Name" gives vertical true and stored face "Name", so the "@" never
            // reaches a Font constructor later.
            itiFont.m_bVertical = strFaceName.StartsWith("@");
            itiFont.lfFaceName = strFaceName.TrimStart('@');
            itiFont.lfHeight = nSize;
            itiFont.m_style = style;
            // No handle exists yet, so finalization stays off until the hFont getter creates one
            // and re-registers the object.
            GC.SuppressFinalize(itiFont);
            return itiFont;
        }

        ~ItiFont()
        {
            if (m_hFont != IntPtr.Zero)
                Win32.GDI.DeleteObject(m_hFont);
        }

        /// <summary>GDI ハンドル（初回参照時に作成）。</summary>
        public IntPtr hFont
        {
            get
            {
                if (m_hFont == IntPtr.Zero)
                {
                    // The height is clamped to at least 1 because Font rejects a zero or negative
                    // size, and an empty face name falls back to the system default font.
                    m_hFont = Win32.GDI.AddObject(new Font(FontName(lfFaceName), Math.Max(1, lfHeight), m_style, GraphicsUnit.Pixel));
                    GC.ReRegisterForFinalize(this);
                }
                return m_hFont;
            }
            set { m_hFont = value; }
        }

        /// <summary>縦書きフォントかどうか。</summary>
        public bool IsVertical
        {
            get { return m_bVertical; }
        }

        /// <summary>スタイルを返す。</summary>
        public FontStyle GetStyle()
        {
            return m_style;
        }

        /// <summary>行間（デザイン単位）。</summary>
        public float GetLineSpacing(IntPtr hdc, FontStyle style)
        {
            // Metrics are read in design units from the family, so the size 10 used to fetch the
            // cached font does not change the result.
            FontFamily family = GetFont(lfFaceName, 10, style).FontFamily;
            return family.GetLineSpacing(style);
        }

        /// <summary>アセント（デザイン単位）。</summary>
        public float GetCellAscent()
        {
            return GetFont(lfFaceName, 10, m_style).FontFamily.GetCellAscent(m_style);
        }

        /// <summary>ディセント（デザイン単位）。</summary>
        public float GetCellDescent()
        {
            return GetFont(lfFaceName, 10, m_style).FontFamily.GetCellDescent(m_style);
        }

        /// <summary>このフォントの System.Drawing.Font（em サイズはピクセル）。</summary>
        public Font CreateFont(float fEmPixel)
        {
            return GetFont(lfFaceName, fEmPixel, m_style);
        }

        /// <summary>
        /// 共有の System.Drawing.Font（ピクセル単位）を返す。破棄しないこと。
        /// </summary>
        internal static Font GetFont(string strFaceName, float fEmPixel, FontStyle style)
        {
            strFaceName = FontName(strFaceName);
            // Sizes below half a pixel are raised to 0.5, so Font never receives a zero or
            // negative em size.
            fEmPixel = Math.Max(0.5f, fEmPixel);
            // The round-trip "R" format keeps distinct float sizes as distinct keys. For example,
            // a bold 10.5 px font gives "Face|10.5|1".
            string strKey = strFaceName + "|" + fEmPixel.ToString("R") + "|" + (int)style;
            lock (s_cacheFont)
            {
                Font font;
                if (!s_cacheFont.TryGetValue(strKey, out font))
                {
                    // Past 1000 entries the whole cache is dropped rather than single fonts being
                    // evicted, and the cache is rebuilt from later requests.
                    if (s_cacheFont.Count > 1000)
                        s_cacheFont.Clear();
                    font = new Font(strFaceName, fEmPixel, style, GraphicsUnit.Pixel);
                    s_cacheFont[strKey] = font;
                }
                return font;
            }
        }

        private static string FontName(string strFaceName)
        {
            strFaceName = (strFaceName ?? "").TrimStart('@');
            return strFaceName == "" ? SystemFonts.DefaultFont.Name : strFaceName;
        }
    }
}
