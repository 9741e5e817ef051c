/*
 * Handles a frame's rich text. ParseFormat splits a format string with backslash tags into plain
 * text plus one font name, size, colour and style per character, and BuildFormatString turns such
 * lists back into the string form. MeasureFontSize sizes each character in document units with a
 * shared measuring Graphics, ArrangeText places the boxes, and DrawWrite draws the text character
 * by character, horizontally or vertically, remeasuring first when the resolution scale has
 * changed. Formulas that reference other frames by n-numbers are checked for reference cycles and
 * evaluated in a shared spreadsheet cell in this frame's row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Text;
using System.Text.RegularExpressions;

namespace Alrinex.Objects
{
    internal partial class ItiRect : ItiDrawObject
    {
        /// <summary>プレビュー用（未配置）の矩形かどうか。</summary>
        [NonSerialized]
        public bool m_bIsPreviewRect = false;
        /// <summary>最後に文字を測った時の、ポイント→文書単位の倍率。</summary>
        [NonSerialized]
        private float m_fMeasuredScale = 0;

        /// <summary>
        /// Created on first use by MeasureGraphics and shared by every frame.
        /// </summary>
        private static Graphics s_grpMeasure;
        private static readonly StringFormat s_sfTypographic = NewTypographicFormat();
        /// <summary>縦書きで回転させて描く全角記号。</summary>
        private const string RotatedInVertical = "ー－―‐～〜…‥（）「」『』【】〔〕［］｛｝〈〉《》＜＞＝→←｜：；＿";

        #region 書式文字列
        /// <summary>
        /// 書式文字列（\font{名前}\fs{サイズ}\cf{AARRGGBB}\b\bnone\i\inone\strike\strikenone\ul\ulnone と文字）を
        /// 文字列と文字ごとの書式に分解する。書式の初期値は引数で渡し、最後の書式を引数に返す。
        /// </summary>
        internal static string ParseFormat(string strFormat, ref string strName, ref float fSize, ref Color color, ref FontStyle style,
            List<string> listName, List<float> listSize, List<Color> listColor, List<FontStyle> listStyle)
        {
            StringBuilder sb = new StringBuilder();
            string f = strFormat ?? "";
            // Each "none" tag comes before the tag it begins with, so "\bnone" is not read as "\b"
            // followed by "none". Even positions clear a style and odd positions set it.
            string[] astrFlag = { @"\bnone", @"\b", @"\inone", @"\i", @"\strikenone", @"\strike", @"\ulnone", @"\ul" };
            FontStyle[] aStyle = { FontStyle.Bold, FontStyle.Italic, FontStyle.Strikeout, FontStyle.Underline };
            int i = 0;
            while (i < f.Length)
            {
                if (f[i] == '\\')
                {
                    // The closing brace is searched from here, so a tag value runs up to the first
                    // "}" after the backslash.
                    int nEnd = f.IndexOf('}', i);
                    string strValue = null;
                    // A value that fails to convert, such as a non-numeric size, leaves strValue
                    // null, and the tag is then treated as unrecognised.
                    try
                    {
                        if (nEnd > 0 && string.CompareOrdinal(f, i, @"\font{", 0, 6) == 0)
                            strName = strValue = f.Substring(i + 6, nEnd - i - 6);
                        else if (nEnd > 0 && string.CompareOrdinal(f, i, @"\fs{", 0, 4) == 0)
                            fSize = Convert.ToSingle(strValue = f.Substring(i + 4, nEnd - i - 4));
                        else if (nEnd > 0 && string.CompareOrdinal(f, i, @"\cf{", 0, 4) == 0)
                            color = Color.FromArgb(Convert.ToInt32(strValue = f.Substring(i + 4, nEnd - i - 4), 16));
                    }
                    catch (Exception)
                    {
                        strValue = null;
                    }
                    if (strValue != null)
                    {
                        i = nEnd + 1;
                        continue;
                    }
                    // The matching flag index k picks aStyle[k/2]. "\i" is k=3 and sets Italic,
                    // while "\inone" is k=2 and clears it.
                    int k = 0;
                    while (k < astrFlag.Length && string.CompareOrdinal(f, i, astrFlag[k], 0, astrFlag[k].Length) != 0)
                        k++;
                    if (k < astrFlag.Length)
                    {
                        if (k % 2 == 0)
                            style &= ~aStyle[k / 2];
                        else
                            style |= aStyle[k / 2];
                        i += astrFlag[k].Length;
                        continue;
                    }
                }
                // A backslash that starts no known tag falls through and is kept as an ordinary
                // character. Carriage returns are dropped, so a line break is a single '\n'.
                if (f[i] != '\r')
                {
                    sb.Append(f[i]);
                    // When lists are given, each kept character adds exactly one entry to each of
                    // the four lists, so all four stay as long as the returned text.
                    if (listName != null)
                    {
                        listName.Add(strName);
                        listSize.Add(fSize);
                        listColor.Add(color);
                        listStyle.Add(style);
                    }
                }
                i++;
            }
            return sb.ToString();
        }

        /// <summary>文字列と文字ごとの書式から書式文字列を作る（MakingFormatString と同じ形式）。</summary>
        internal static string BuildFormatString(string strText, IList<string> listName, IList<float> listSize, IList<Color> listColor, IList<FontStyle> listStyle)
        {
            StringBuilder sb = new StringBuilder();
            // Starting from Regular means the first character emits only the style flags it turns
            // on. Font, size and colour tags are always written before the first character.
            FontStyle prevStyle = FontStyle.Regular;
            string[] astrFlag = { @"\b", @"\i", @"\strike", @"\ul" };
            FontStyle[] aStyle = { FontStyle.Bold, FontStyle.Italic, FontStyle.Strikeout, FontStyle.Underline };
            for (int i = 0; i < strText.Length; i++)
            {
                // Tags are emitted only where a value differs from the previous character. For
                // example, "ab" with a bold a and a regular b gives the font, size and colour
                // tags, then "\b", "a", "\bnone", "b".
                if (i == 0 || listName[i] != listName[i - 1])
                    sb.Append(@"\font{" + listName[i] + "}");
                if (i == 0 || listSize[i] != listSize[i - 1])
                    sb.Append(@"\fs{" + Convert.ToString(listSize[i]) + "}");
                if (i == 0 || listColor[i] != listColor[i - 1])
                    sb.Append(@"\cf{" + String.Format("{0:X2}{1:X2}{2:X2}{3:X2}", listColor[i].A, listColor[i].R, listColor[i].G, listColor[i].B) + "}");
                for (int k = 0; k < aStyle.Length; k++)
                {
                    if ((listStyle[i] & aStyle[k]) != (prevStyle & aStyle[k]))
                        sb.Append(astrFlag[k] + ((listStyle[i] & aStyle[k]) == aStyle[k] ? "" : "none"));
                }
                prevStyle = listStyle[i];
                sb.Append(strText[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 一つの書式で書式文字列を作る。文字列が空の場合は書式だけを返す（枠のフォントは残る）。
        /// </summary>
        public string MakingFormatText(string strText, float fSize, FontStyle style, string strName, Color color)
        {
            // A one-space string yields the full header, and dropping that last space leaves only
            // the tags. So empty text returns a format with no characters.
            string strFormat = BuildFormatString(" ", new string[] { strName }, new float[] { fSize }, new Color[] { color }, new FontStyle[] { style });
            return strFormat.Substring(0, strFormat.Length - 1) + (strText ?? "");
        }

        /// <summary>
        /// _format から表示文字列と文字ごとの書式リストを作り直す。
        /// 文字の無い書式はその書式を既定のフォントにする。
        /// </summary>
        private void ParsingFormatString()
        {
            string strName = _defaultfontname;
            float fSize = _defaultfontsize;
            Color color = colorDefault;
            // For formatted strings the style starts as Regular, so the tags alone decide it.
            // Otherwise the frame's default style is the starting point.
            FontStyle style = IsFormatedType(_format) ? FontStyle.Regular : _defaultfontstyle;
            m_listFontName.Clear();
            m_listFontSize.Clear();
            m_listFontColor.Clear();
            m_listFontStyle.Clear();
            _text = ParseFormat(_format, ref strName, ref fSize, ref color, ref style, m_listFontName, m_listFontSize, m_listFontColor, m_listFontStyle);
            // A format holding only tags ends with the parsed values in the ref variables. These
            // become the frame defaults, so an empty frame keeps that font.
            if (_text.Length == 0 && !string.IsNullOrEmpty(_format))
            {
                _defaultfontname = strName;
                _defaultfontsize = fSize;
                colorDefault = color;
                _defaultfontstyle = style;
                SetEmptyedDefaultFont();
            }
        }

        /// <summary>
        /// 数式・フィールドを外した時に戻す入力文字列の書式を変更する。
        /// </summary>
        public void UpdateUserText(float fSize, FontStyle style, string strName, Color color)
        {
            if (string.IsNullOrEmpty(_usertext))
                return;
            // Copies are passed to ParseFormat so the caller's values survive for the rebuild.
            // With no lists passed, the parse only strips the old tags.
            string strN = strName;
            float fS = fSize;
            Color c = color;
            FontStyle fs = style;
            string strText = ParseFormat(_usertext, ref strN, ref fS, ref c, ref fs, null, null, null, null);
            _usertext = MakingFormatText(strText, fSize, style, strName, color);
        }
        #endregion

        #region 計測・描画
        /// <summary>ポイントから文書単位への倍率（背景画像の解像度 / 72）。</summary>
        internal float FontScale()
        {
            // In point units, text is drawn at its nominal size. In pixel units, a 300 dpi
            // background gives 300/72 ≈ 4.17, so a 12 pt character becomes 50 pixels.
            if (!ItiDocument.DisplaySystemPixelUnit)
                return 1.0f;
            if (m_pDocument != null && m_pDocument.BackgroundImage != null && m_pDocument.BackgroundImage.VerticalResolution > 0)
                return m_pDocument.BackgroundImage.VerticalResolution / 72.0f;
            // Without a usable background resolution, 96 dpi is assumed.
            return 96.0f / 72.0f;
        }

        private static Graphics MeasureGraphics
        {
            get
            {
                if (s_grpMeasure == null)
                {
                    // A 1×1 bitmap is enough because only measurements are taken. The antialias
                    // hint matches DrawWrite, so measured widths agree with drawn ones.
                    s_grpMeasure = Graphics.FromImage(new Bitmap(1, 1));
                    s_grpMeasure.PageUnit = GraphicsUnit.Pixel;
                    s_grpMeasure.TextRenderingHint = TextRenderingHint.AntiAlias;
                }
                return s_grpMeasure;
            }
        }

        private static StringFormat NewTypographicFormat()
        {
            StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
            // GenericTypographic drops the default padding, and MeasureTrailingSpaces gives a
            // space its real width instead of zero.
            sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
            return sf;
        }

        /// <summary>一文字の送り幅（ピクセル単位のフォントで）。</summary>
        private static float MeasureCharWidth(char c, Font font)
        {
            return MeasureGraphics.MeasureString(c.ToString(), font, PointF.Empty, s_sfTypographic).Width;
        }

        /// <summary>縦書きで正立させる文字かどうか（全角文字）。</summary>
        private static bool IsUprightInVertical(char c)
        {
            // Characters from U+2E80 upward count as full width, except the half-width katakana
            // block U+FF61–U+FF9F and the listed marks, which are drawn rotated.
            return c >= 0x2E80 && !(c >= 0xFF61 && c <= 0xFF9F) && RotatedInVertical.IndexOf(c) < 0;
        }

        /// <summary>
        /// 文字ごとの大きさ（文書単位）を m_listFontBound に求める。
        /// 横書き: 幅=送り幅, 高さ=行の高さ。縦書き: 幅=列の幅, 高さ=送り幅。改行文字は送り 0。
        /// </summary>
        private void MeasureFontSize()
        {
            m_listFontBound.Clear();
            if (_text == null || _text.Length < 1)
                return;
            // The four format lists must match the text length character for character. Otherwise
            // nothing is measured and m_listFontBound stays empty.
            if (m_listFontName.Count != _text.Length || m_listFontSize.Count != _text.Length ||
                m_listFontStyle.Count != _text.Length || m_listFontColor.Count != _text.Length)
            {
                ThrowOutException();
                return;
            }
            float fScale = FontScale();
            m_fMeasuredScale = fScale;
            Graphics g = MeasureGraphics;
            for (int i = 0; i < _text.Length; i++)
            {
                Font font = ItiFont.GetFont(m_listFontName[i], m_listFontSize[i] * fScale, m_listFontStyle[i]);
                // Line height is the em size scaled by line spacing over em height. For example, a
                // 20 px font with spacing 2355 and em height 2048 gives about 23 px.
                float fLine = font.Size * font.FontFamily.GetLineSpacing(font.Style) / font.FontFamily.GetEmHeight(font.Style);
                char c = _text[i];
                // Upright vertical characters advance at least one em, so full-width glyphs get
                // square cells even when their measured width is narrower.
                float fAdvance = (c == '\n') ? 0 : (_bvertical && IsUprightInVertical(c) ? Math.Max(font.Size, MeasureCharWidth(c, font)) : MeasureCharWidth(c, font));
                if (!_bvertical)
                    m_listFontBound.Add(new RectangleF(0, 0, fAdvance, fLine));
                else
                    m_listFontBound.Add(new RectangleF(0, 0, fLine, fAdvance));
            }
        }

        /// <summary>
        /// 背景画像が変わった時（解像度・大きさ）に文字を測り直して配置し直す。
        /// </summary>
        public void BackgroundResized()
        {
            if (_text == null)
                return;
            // With automatic sizing, AutoSizingFont takes the place of the explicit measure and
            // ConfirmRegion steps. ArrangeText then places the boxes in either case.
            if (_bautofontsize)
                AutoSizingFont();
            else
            {
                MeasureFontSize();
                ConfirmRegion();
            }
            ArrangeText();
        }

        /// <summary>
        /// 文字を描く。横書き・縦書き、文字ごとのフォント・色で、ArrangeText が決めた位置に描く。
        /// 画面では Draw が設定した変換（回転込み）のまま、印刷・PDF では枠の回転をここで加える。
        /// </summary>
        public void DrawWrite(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            if (_text == null || _text.Length < 1)
                return;
            // A changed scale, or list lengths that disagree with the text, trigger a full
            // remeasure and rearrangement before drawing.
            if (m_fMeasuredScale != FontScale() || m_listFontBound.Count != _text.Length || m_rtlistClips.Count != _text.Length)
                BackgroundResized();
            // If the lists still disagree after that, nothing is drawn, so no list is indexed past
            // its end.
            if (m_rtlistClips.Count != _text.Length || m_listFontColor.Count != _text.Length)
                return;

            // 入れ子のコンテナは libgdiplus でクリップがずれるため Save/Restore を使う
            GraphicsState gs = graphics.Save();
            graphics.PageUnit = ItiDocument.DisplaySystemPixelUnit ? GraphicsUnit.Pixel : GraphicsUnit.Point;
            graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            // When printing, the frame's rotation is applied here around its centre; on screen the
            // caller's transform already holds it.
            if (bprint && _fcurl != 0)
            {
                graphics.TranslateTransform(_ptfcenter.X, _ptfcenter.Y);
                graphics.RotateTransform(_fcurl);
                graphics.TranslateTransform(-_ptfcenter.X, -_ptfcenter.Y);
            }
            // Character boxes are offsets from the top-left corner of the unrotated frame.
            float fLeft = _ptfcenter.X - _szfsize.Width / 2.0f;
            float fTop = _ptfcenter.Y - _szfsize.Height / 2.0f;
            float fScale = FontScale();
            SolidBrush brush = new SolidBrush(Color.Black);
            try
            {
                for (int i = 0; i < _text.Length; i++)
                {
                    char c = _text[i];
                    if (c == '\n')
                        continue;
                    Font font = ItiFont.GetFont(m_listFontName[i], m_listFontSize[i] * fScale, m_listFontStyle[i]);
                    brush.Color = m_listFontColor[i];
                    RectangleF rt = m_rtlistClips[i];
                    if (!_bvertical)
                    {
                        graphics.DrawString(c.ToString(), font, brush, fLeft + rt.X, fTop + rt.Y, s_sfTypographic);
                    }
                    else if (IsUprightInVertical(c))
                    {
                        // The glyph is centred in its column by half the gap between the column
                        // width and the glyph's own advance.
                        float fX = fLeft + rt.X + (rt.Width - MeasureCharWidth(c, font)) / 2.0f;
                        float fY = fTop + rt.Y;
                        // These comma and full-stop marks are moved right and up by 0.55 em so
                        // they sit in the upper right of their cell.
                        if ("、。，．".IndexOf(c) >= 0)
                        {
                            fX += font.Size * 0.55f;
                            fY -= font.Size * 0.55f;
                        }
                        graphics.DrawString(c.ToString(), font, brush, fX, fY, s_sfTypographic);
                    }
                    else
                    {
                        GraphicsState state = graphics.Save();
                        // Other characters are turned 90° clockwise around the top-right corner of
                        // their box, so the text runs downward and the glyph falls inside the
                        // column.
                        graphics.TranslateTransform(fLeft + rt.X + rt.Width, fTop + rt.Y);
                        graphics.RotateTransform(90);
                        graphics.DrawString(c.ToString(), font, brush, 0, 0, s_sfTypographic);
                        graphics.Restore(state);
                    }
                }
            }
            catch (Exception e)
            {
                // A drawing failure is logged and the remaining characters are skipped. The brush
                // and graphics state are still restored below.
                ItiApp.WriteEVNETECLogFile(e.ToString());
            }
            brush.Dispose();
            graphics.Restore(gs);
        }
        #endregion

        #region 数式
        /// <summary>
        /// 数式が参照する枠（n番号）をたどり、listIndex の番号に戻る循環参照があれば true。
        /// </summary>
        public bool CheckIdxCross(string strFormula, List<int> listIndex)
        {
            if (string.IsNullOrEmpty(strFormula))
                return false;
            ItiDocument doc = m_pDocument ?? (ItiApp.IsProcessCommandLine ? ItiApp.itiDoc : ItiApp.MainFrame.Document);
            // A reference is an n followed by digits and not preceded by a letter. So "n3+n12"
            // yields 3 and 12, but the n in "min3" does not match.
            foreach (Match match in Regex.Matches(strFormula, @"(?<![A-Za-z])n(\d+)"))
            {
                int nIdx = Convert.ToInt32(match.Groups[1].Value);
                if (listIndex.Contains(nIdx))
                    return true;
                // Frame numbers are 1-based, hence nIdx - 1 for the cell lookup. A referenced
                // frame without a formula ends that branch.
                ItiRect rect = doc == null ? null : doc.GetCellRect(nIdx - 1, ItiDocument.MaxColumns);
                if (rect == null || string.IsNullOrEmpty(rect.Formula))
                    continue;
                // listIndex holds the chain being followed: the number is pushed for the recursive
                // call and popped afterwards. For example, frame 1 = n2 and frame 2 = n1 finds 1
                // in the chain and reports a cycle.
                listIndex.Add(nIdx);
                bool bFound = rect.CheckIdxCross(rect.Formula, listIndex);
                listIndex.RemoveAt(listIndex.Count - 1);
                if (bFound)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 数式を計算用シート（この枠の行、500列目）で計算して値を返す。セルはこの枠の数式・値に戻す。
        /// </summary>
        internal double EvaluateFormula(string strFormula)
        {
            FarPoint.Win.Spread.SheetView sheet = ItiApp.IsProcessCommandLine ? ItiApp.fpSheetForFormula : ItiApp.MainFrame.fpSheetForFormula;
            if (Index < 1 || sheet == null)
                return 0;
            try
            {
                // The cell already holds this frame's own formula, so its value is read without
                // rewriting the cell.
                if (strFormula == _formula)
                    return Convert.ToDouble(sheet.GetValue(Index - 1, ItiDocument.MaxColumns));
                // The cell is borrowed: the formula is set and read, then the frame's own formula,
                // or the cell's previous plain value, is put back.
                object oldValue = sheet.GetValue(Index - 1, ItiDocument.MaxColumns);
                sheet.SetFormula(Index - 1, ItiDocument.MaxColumns, SheetFormula(strFormula));
                double dValue = Convert.ToDouble(sheet.GetValue(Index - 1, ItiDocument.MaxColumns));
                if (_formula != "")
                    sheet.SetFormula(Index - 1, ItiDocument.MaxColumns, SheetFormula(_formula));
                else
                {
                    sheet.SetFormula(Index - 1, ItiDocument.MaxColumns, "");
                    sheet.SetValue(Index - 1, ItiDocument.MaxColumns, oldValue);
                }
                return dValue;
            }
            catch (Exception)
            {
                // Any spreadsheet or conversion failure gives 0, the same result as an index below
                // 1 or a missing sheet.
                return 0;
            }
        }

        /// <summary>数式を計算用シートの式にする（Formula と同じ変換: n→SG, t を除く）。</summary>
        private string SheetFormula(string strFormula)
        {
            // Each n becomes the column label, so "n3" refers to row 3 of the calculation column.
            // Every t is then removed.
            string str = RegulateFormula(strFormula).Replace("n", ItiDocument.MaxColumnLabel);
            string strCalc = str.Replace("t", "");
            // If removing t empties a non-empty formula, the formula from before the removal is
            // returned.
            return (strCalc == "" && str != "") ? str : strCalc;
        }
        #endregion
    }
}
