/*
 * Turns a computed number into display text and keeps the rectangle's per-character font layout in
 * step with it. MakeFormatNumber rounds or truncates the value, formats it with group separators,
 * decimal digits and an optional currency sign, and stores the result as the text format before
 * re-laying out the text; SetMargin runs the same re-layout after a margin change. Both build a
 * temporary per-character ItiFont list from the parallel font name, size and style lists, which
 * must hold an entry for each character of _text. That list is kept only for the measure, region
 * and arrange calls and is then cleared. When automatic font sizing is on, AutoSizingFont rescales
 * the sizes before arranging, and MakingFormatString serialises the per-character attributes back
 * into a tagged string.
 */
namespace Alrinex.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    internal partial class ItiRect : ItiDrawObject
    {
        /// <summary>
        /// Fomula 또는 TableField에 의해 계산된 숫자로부터 서식을 적용하여 최종적인 문자열을 산출
        /// </summary>
        public string MakeFormatNumber()
        {
            // Any exception in parsing, formatting or layout is logged and turns the result into
            // an empty string.
            try
            {
                double lfNumerical = 0, lfNum;

                // A division-by-zero result from a formula shows as empty text and leaves the
                // current format and layout untouched.
                if (m_strNumerical == "#DIV/0!")
                    return "";

                string strText = m_strNumerical;
                // Outside Formula mode the stored value may already carry formatting, so it is
                // stripped first; if stripping fails, nothing is shown.
                if (this.TextMode != ItiRectTextMode.Formula)
                    if (!RemoveFormatNumber(ref strText))
                        return "";
                string strResult = "";

                lfNumerical = System.Convert.ToDouble(strText);

                if (m_enumNumPoint != ItiNumPoint.NumPointAuto)
                {
                    if (ItiRoundMethod.Round == m_enumRound)
                    {
                        // Round goes to the set number of decimals with halves away from zero, so
                        // 1.25 at one decimal becomes 1.3 rather than banker's 1.2.
                        lfNumerical = Math.Round(lfNumerical, (int)m_enumNumPoint, System.MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        // The truncating modes scale by 10^digits, cut to an integer and scale
                        // back: with one decimal, CutDown turns 1.27 into 12.7, then 12, then 1.2,
                        // and CutUp turns 1.21 into 13 and then 1.3. Floor and Ceiling act toward
                        // negative and positive infinity, so CutDown turns -1.27 into -1.3. Any
                        // other mode leaves the value unchanged.
                        lfNum = Math.Pow(10, (int)m_enumNumPoint);
                        lfNumerical *= lfNum;
                        switch (m_enumRound)
                        {
                            case ItiRoundMethod.CutDown:
                                lfNumerical = Math.Floor(lfNumerical);
                                break;
                            case ItiRoundMethod.CutUp:
                                lfNumerical = Math.Ceiling(lfNumerical);
                                break;
                            default:
                                break;
                        }
                        lfNumerical /= lfNum;
                    }
                }
                // With hide-zero set, a zero value clears the format and repaints, and the method
                // returns "0" without running the number formatting or font rebuild below.
                if (lfNumerical == 0 && m_bHideZero == true)
                {
                    _format = "";
                    ParsingFormatString();
                    Invalidate();
                    return "0";
                }

                // Number formatting uses the ja-JP culture's separators, not the current thread
                // culture, so the output does not change with the machine's locale.
                System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.CultureInfo("ja-JP", true).NumberFormat;

                if (m_bUseComma == false)
                    numberFormatInfo.NumberGroupSeparator = "";

                // In auto mode, 99 decimal digits are requested so that no precision is lost; the
                // trailing zeros this produces are trimmed below.
                if (m_enumNumPoint != ItiNumPoint.NumPointAuto)
                    numberFormatInfo.NumberDecimalDigits = System.Convert.ToInt32(m_enumNumPoint);
                else
                    numberFormatInfo.NumberDecimalDigits = 99;

                strResult = lfNumerical.ToString("N", numberFormatInfo);

                // Trimming drops trailing native zero digits and then a bare decimal separator,
                // and only while a separator is still present: 1.5 becomes "1.5" and 3 becomes
                // "3", while "300" keeps its zeros.
                if (ItiNumPoint.NumPointAuto == m_enumNumPoint)
                    while (strResult.Length > 1 && strResult.IndexOf(numberFormatInfo.NumberDecimalSeparator) > 0 && (strResult.EndsWith(numberFormatInfo.NativeDigits[0]) || strResult.EndsWith(numberFormatInfo.NumberDecimalSeparator)))
                        strResult = strResult.Substring(0, strResult.Length - 1);

                if (m_enumCurrencyIdx != ItiCurrencySign.None)
                {
                    // The currency sign, picked from CurrencySign by the enum's integer value, is
                    // prefixed to the formatted number.
                    strResult = System.Convert.ToString(CurrencySign[(int)m_enumCurrencyIdx]) + strResult;
                    // With a currency sign, the stored format is replaced only when a formula is
                    // set or the value is below 10^15; otherwise the previous _format is kept.
                    if (_formula.Length > 0 || lfNumerical < Math.Pow(10, 15))
                    {
                        _format = UnifiedTextFormat(strResult);
                    }
                }
                else
                {
                    // Without a currency sign, the formatted string is used if commas or fixed
                    // decimals are requested; otherwise the raw numerical string is used, again
                    // only for formulas or values below 10^15.
                    if (m_bUseComma == true || m_enumNumPoint != ItiNumPoint.NumPointAuto)
                        _format = UnifiedTextFormat(strResult);
                    else if (_formula.Length > 0 || lfNumerical < Math.Pow(10, 15))
                        _format = UnifiedTextFormat(m_strNumerical);
                }

                // The new _format has to be parsed into the per-character lists before fonts are
                // built from them.
                ParsingFormatString();

                if (_bautofontsize)
                {
                    // AutoSizingFont already measures and confirms the region itself, so this
                    // branch goes straight to building fonts and arranging.
                    AutoSizingFont();

                    m_listTempFont = null;
                    if (m_listFontSize.Count > 0)
                    {
                        m_listTempFont = new List<ItiFont>();
                        for (int i = 0; i < _text.Length; ++i)
                        {
                            // Consecutive characters with the same size, name and style share one
                            // ItiFont instance; the "@" prefix selects the vertical-writing
                            // variant of the face when the text is vertical.
                            if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] && m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1])
                                m_listTempFont.Add(m_listTempFont[i - 1]);
                            else
                                m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i], System.Convert.ToInt32(m_listFontSize[i]), m_listFontStyle[i]));
                        }
                    }

                    ArrangeText();
                    Invalidate();

                    if (null != m_listTempFont)
                    {
                        // The temporary font list is needed only while ArrangeText runs, so it is
                        // cleared and dropped before returning.
                        this.m_listTempFont.Clear();
                    }
                    m_listTempFont = null;

                    return strResult;
                }

                m_listTempFont = null;
                if (m_listFontSize.Count > 0)
                {
                    m_listTempFont = new List<ItiFont>();
                    for (int i = 0; i < _text.Length; ++i)
                    {
                        if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] && m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1])
                            m_listTempFont.Add(m_listTempFont[i - 1]);
                        else
                            m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i], System.Convert.ToInt32(m_listFontSize[i]), m_listFontStyle[i]));
                    }
                }

                // Without auto sizing, the text is measured with the sizes as they stand, the
                // region is confirmed, and then the characters are laid out in that order.
                MeasureFontSize();
                ConfirmRegion();
                ArrangeText();
                Invalidate();

                if (null != m_listTempFont)
                {
                    this.m_listTempFont.Clear();
                }
                m_listTempFont = null;

                return strResult;

            }
            catch (Exception ex)
            {
                Alrinex.ItiApp.WriteBJYLogFile(ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// 문자별 Font 정보를 서식 태그가 포함된 문자열로 변환한다.
        /// </summary>
        private string MakingFormatString()
        {
            // Empty text yields an empty tagged string.
            if (_text.Length < 1)
                return "";

            // The first character always emits its font, size and colour tags because of the i ==
            // 0 checks, so the starting values here matter only for later comparisons.
            Color prevColor = new Color();

            string strName = "";
            float lfFamily = -1;
            FontStyle prevStyle = FontStyle.Regular;

            string strXml = "";

            try
            {
                for (int i = 0; i < _text.Length; ++i)
                {
                    // Tags are written only where an attribute changes from the previous
                    // character. For "ab" with only "a" bold, the output is font, size and colour
                    // tags, then \b, then "a", then \bnone, then "b".
                    if (m_listFontName[i] != strName || i == 0)
                    {
                        strName = m_listFontName[i];
                        strXml += @"\font{" + strName + "}";
                    }

                    if (m_listFontSize[i] != lfFamily || i == 0)
                    {
                        lfFamily = m_listFontSize[i];
                        strXml += @"\fs{" + System.Convert.ToString(lfFamily) + "}";
                    }

                    if (m_listFontColor[i] != prevColor || i == 0)
                    {
                        prevColor = m_listFontColor[i];
                        // Colour is written as eight hexadecimal digits in alpha, red, green, blue
                        // order.
                        strXml += @"\cf{" + String.Format("{0:X2}{1:X2}{2:X2}{3:X2}", prevColor.A, prevColor.R, prevColor.G, prevColor.B) + "}";
                    }

                    if (m_listFontStyle[i] != prevStyle || i == 0)
                    {
                        // Each style flag is tracked separately in prevStyle, so turning one flag
                        // on or off emits only that flag's tag; flags not set on the first
                        // character emit nothing.
                        if ((m_listFontStyle[i] & FontStyle.Bold) == FontStyle.Bold
                            && (prevStyle & FontStyle.Bold) != FontStyle.Bold)
                        {
                            prevStyle |= FontStyle.Bold;
                            strXml += @"\b";
                        }
                        if ((m_listFontStyle[i] & FontStyle.Bold) != FontStyle.Bold
                            && (prevStyle & FontStyle.Bold) == FontStyle.Bold)
                        {
                            prevStyle &= ~FontStyle.Bold;
                            strXml += @"\bnone";
                        }

                        if ((m_listFontStyle[i] & FontStyle.Italic) == FontStyle.Italic
                            && (prevStyle & FontStyle.Italic) != FontStyle.Italic)
                        {
                            prevStyle |= FontStyle.Italic;
                            strXml += @"\i";
                        }
                        if ((m_listFontStyle[i] & FontStyle.Italic) != FontStyle.Italic
                            && (prevStyle & FontStyle.Italic) == FontStyle.Italic)
                        {
                            prevStyle &= ~FontStyle.Italic;
                            strXml += @"\inone";
                        }

                        if ((m_listFontStyle[i] & FontStyle.Strikeout) == FontStyle.Strikeout
                            && (prevStyle & FontStyle.Strikeout) != FontStyle.Strikeout)
                        {
                            prevStyle |= FontStyle.Strikeout;
                            strXml += @"\strike";
                        }
                        if ((m_listFontStyle[i] & FontStyle.Strikeout) != FontStyle.Strikeout
                            && (prevStyle & FontStyle.Strikeout) == FontStyle.Strikeout)
                        {
                            prevStyle &= ~FontStyle.Strikeout;
                            strXml += @"\strikenone";
                        }

                        if ((m_listFontStyle[i] & FontStyle.Underline) == FontStyle.Underline
                            && (prevStyle & FontStyle.Underline) != FontStyle.Underline)
                        {
                            prevStyle |= FontStyle.Underline;
                            strXml += @"\ul";
                        }
                        if ((m_listFontStyle[i] & FontStyle.Underline) != FontStyle.Underline
                            && (prevStyle & FontStyle.Underline) == FontStyle.Underline)
                        {
                            prevStyle &= ~FontStyle.Underline;
                            strXml += @"\ulnone";
                        }
                    }
                    strXml += _text.Substring(i, 1);
                }
            }
            catch (Exception ex)
            {
                Alrinex.ItiApp.WriteBJYLogFile(ex.ToString());

                // After the error is logged, ThrowOutException is called; if execution continues,
                // the partly built string is returned.
                ThrowOutException();
            }

            return strXml;
        }

        /// <summary>
        /// 해당 Rect에 문자열의 Length가 1보다 크면
        /// 문자열이 객체의 Width & Height를 벗어나지 않도록
        /// 문자열의 font size를 강제로 Style에 맞게 조절한다.
        /// </summary>
        /// <returns>전체 문자가 Rect 영역안에 들어오는지 체크</returns>
        public bool AutoSizingFont()
        {
            try
            {
                // Empty text counts as fitting, while a box of one unit or less in either
                // dimension reports false.
                if (_text.Length < 1)
                    return true;

                if (_szfsize.Width <= 1 || _szfsize.Height <= 1)
                    return false;

                m_bIsOverRegion = false;
                float lfReFactor = 1;
                bool bNowrap = _bnowrap;
                // Measurement is done with wrapping forced off so that the row and column counts
                // reflect the unwrapped text; the caller's setting is restored right after.
                _bnowrap = true;
                MeasureFontSize();
                ConfirmRegion();
                _bnowrap = bNowrap;

                if (m_nColumns < 1 || m_nRows < 1)
                    return false;

                float lf = 0;
                float lfa = 0;
                float lfb = 0;
                if (!_bvertical)
                {
                    // The aspect ratio of the measured text is compared with that of the box
                    // inside its margins to find which dimension limits the fit. Line spacing and
                    // character distance do not scale with font size, so they are subtracted from
                    // both sides. Example: box height 100, two rows, line spacing 10, measured
                    // height 130 gives (100 - 10) / (130 - 10) = 0.75.
                    lfa = m_rtTxtBound.Height / m_rtTxtBound.Width;
                    lfb = (_szfsize.Height - _pdMargin.Vertical) / (_szfsize.Width - _pdMargin.Horizontal);
                    if (lfb < lfa)
                        lfReFactor = (_szfsize.Height - _pdMargin.Vertical - (m_nRows - 1) * _linespace) / (m_rtTxtBound.Height - (m_nRows - 1) * _linespace);
                    else
                        lfReFactor = (_szfsize.Width - _pdMargin.Horizontal - (m_nColumns - 1) * _chardis) / (m_rtTxtBound.Width - (m_nColumns - 1) * _chardis);
                }
                else
                {
                    // Vertical text swaps the roles: columns run along the height and use
                    // character distance, and rows run along the width and use line spacing.
                    lfa = m_rtTxtBound.Height / m_rtTxtBound.Width;
                    lfb = (_szfsize.Height - _pdMargin.Vertical) / (_szfsize.Width - _pdMargin.Horizontal);
                    if (lfb < lfa)
                        lfReFactor = (_szfsize.Height - _pdMargin.Vertical - (m_nColumns - 1) * _chardis) / (m_rtTxtBound.Height - (m_nColumns - 1) * _chardis);
                    else
                        lfReFactor = (_szfsize.Width - _pdMargin.Horizontal - (m_nRows - 1) * _linespace) / (m_rtTxtBound.Width - (m_nRows - 1) * _linespace);
                }

                // A factor of exactly 1 means no change and reports false; a non-positive factor
                // means the gaps alone exceed the box, so the overflow flag is set.
                if (lfReFactor == 1)
                    return false;

                else if (lfReFactor <= 0)
                {
                    m_bIsOverRegion = true;
                    return false;
                }

                bool bTerm = true;
                lf = 0;
                for (int i = 0; i < _text.Length; ++i)
                {
                    // The largest font size is tracked so that later passes can shrink it in steps
                    // of 0.5.
                    lf = Math.Max(lf, m_listFontSize[i]);
                }
                float lfDec = 0.5f;
                bool bFirst = true;
                do
                {
                    for (int i = 0; i < _text.Length; ++i)
                    {
                        // Sizes scaled outside 1 to 1000 stop the loop: on the first pass this
                        // reports false with sizes unchanged, and on later passes it reports true
                        // with the last applied sizes.
                        if (m_listFontSize[i] * lfReFactor < 1 || m_listFontSize[i] * lfReFactor > 1000)
                        {
                            if (bFirst)
                                return false;
                            return true;
                        }
                        // A growth of less than 4 for any character is not applied; for example,
                        // size 10 with factor 1.3 grows by only 3.
                        if (lfReFactor > 1 && m_listFontSize[i] * Math.Abs(1 - lfReFactor) < 4)
                        {
                            if (bFirst)
                                return false;
                            return true;
                        }
                    }

                    for(int i = 0; i < _text.Length; ++i)
                        m_listFontSize[i] = System.Convert.ToSingle(Math.Floor(m_listFontSize[i] * lfReFactor));

                    lf *= lfReFactor;
                    bNowrap = _bnowrap;
                    _bnowrap = true;
                    MeasureFontSize();
                    ConfirmRegion();
                    _bnowrap = bNowrap;

                    if (!_bvertical)
                    {
                        bTerm = (_szfsize.Height - _pdMargin.Vertical - (m_nRows - 1) * _linespace) >= (m_rtTxtBound.Height - (m_nRows - 1) * _linespace)
                            && (_szfsize.Width - _pdMargin.Horizontal - (m_nColumns - 1) * _chardis) >= m_rtTxtBound.Width - (m_nColumns - 1) * _chardis;
                    }
                    else
                    {
                        bTerm = (_szfsize.Height - _pdMargin.Vertical - (m_nColumns - 1) * _chardis) >= (m_rtTxtBound.Height - (m_nColumns - 1) * _chardis)
                            && (_szfsize.Width - _pdMargin.Horizontal - (m_nRows - 1) * _linespace) >= m_rtTxtBound.Width - (m_nRows - 1) * _linespace;
                    }

                    // After the first proportional pass, each retry shrinks the largest size by
                    // 0.5: with a largest size of 20, the next factor is 19.5 / 20 = 0.975, and so
                    // on until the text fits both dimensions.
                    lfReFactor = (lf - lfDec) / lf;

                    bFirst = false;
                }
                while (!bTerm);

                return true;
            }
            catch (Exception ex)
            {
                Alrinex.ItiApp.WriteBJYLogFile(ex.ToString());
            }
            // An exception during sizing is logged and still reports true, with whatever sizes had
            // been applied.
            return true;
        }

        /// <summary>
        /// Resets the measured text bounds to an empty rectangle.
        /// </summary>
        public void InitTxtBound()
        {
            this.m_rtTxtBound = new RectangleF();
        }

        /// <summary>
        /// Re-assigns the current source of the text to its own property, so that the setter for
        /// the active mode runs again with the stored value; an exception from the formula setter
        /// is swallowed.
        /// </summary>
        public void Refresh()
        {
            switch (TextMode)
            {
                case ItiRectTextMode.Formula:
                    try
                    {
                        Formula = _formula;
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                    }
                    break;
                case ItiRectTextMode.Field:
                    TableFieldIndex = _tablefieldindex;
                    break;
                case ItiRectTextMode.Date:
                    DateTimeFormat = _datetimeformat;
                    break;
                case ItiRectTextMode.Text:
                    // In Text mode, a stored numerical string takes priority over the stored
                    // format.
                    if (m_strNumerical != null && m_strNumerical != "")
                        TextFormat = UnifiedTextFormat(m_strNumerical);
                    else
                        TextFormat = _format;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// In interactive use, the main frame's spread must have exactly one sheet, or null is
        /// returned. From the command line, the document's own table sheet is preferred, then the
        /// first sheet of the application spread, and null if neither exists.
        /// </summary>
        private FarPoint.Win.Spread.SheetView GetTableSheet()
        {
            if (!Alrinex.ItiApp.IsProcessCommandLine)
            {
                if (Alrinex.ItiApp.MainFrame.GetSpread().Sheets.Count != 1)
                    return null;

                return Alrinex.ItiApp.MainFrame.GetSpread().Sheets[0];
            }
            else
            {
                if (m_pDocument != null && m_pDocument.m_itiTable != null && m_pDocument.m_itiTable.m_sheet != null)
                    return m_pDocument.m_itiTable.m_sheet;

                if (Alrinex.ItiApp.fpSpread.Sheets.Count > 0)
                    return Alrinex.ItiApp.fpSpread.Sheets[0];

                return null;
            }
        }

        public Padding GetMargin()
        {
            return _pdMargin;
        }

        public void SetMargin(Padding pdMargin)
        {
            // A margin whose horizontal or vertical total reaches the rectangle's size is ignored,
            // which keeps the area inside the margins, used as a divisor by AutoSizingFont,
            // positive.
            if (pdMargin.Horizontal >= _szfsize.Width)
                return;
            if (pdMargin.Vertical >= _szfsize.Height)
                return;

            _pdMargin = pdMargin;

            // The re-layout mirrors MakeFormatNumber, including building and clearing the
            // temporary font list, but it does not invalidate, so repainting is left to the
            // caller.
            if (_bautofontsize)
            {
                AutoSizingFont();

                m_listTempFont = null;
                if (m_listFontSize.Count > 0)
                {
                    m_listTempFont = new List<ItiFont>();
                    for (int i = 0; i < _text.Length; ++i)
                    {
                        if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] && m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1])
                            m_listTempFont.Add(m_listTempFont[i - 1]);
                        else
                            m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i], System.Convert.ToInt32(m_listFontSize[i]), m_listFontStyle[i]));
                    }
                }

                ArrangeText();

                if (null != m_listTempFont)
                {
                    this.m_listTempFont.Clear();
                }
                m_listTempFont = null;

                return;
            }

            m_listTempFont = null;
            if (m_listFontSize.Count > 0)
            {
                m_listTempFont = new List<ItiFont>();
                for (int i = 0; i < _text.Length; ++i)
                {
                    if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] && m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1])
                        m_listTempFont.Add(m_listTempFont[i - 1]);
                    else
                        m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i], System.Convert.ToInt32(m_listFontSize[i]), m_listFontStyle[i]));
                }
            }

            // Measurement and region confirmation have to come before ArrangeText, because
            // arrangement relies on the bounds and counts they produce.
            MeasureFontSize();
            ConfirmRegion();
            ArrangeText();

            if (null != m_listTempFont)
            {
                this.m_listTempFont.Clear();
            }
            m_listTempFont = null;
        }
    }
}
