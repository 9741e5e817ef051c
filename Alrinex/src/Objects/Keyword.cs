/*
 * Tag names of the older text layout format read by ItiTableLink.ParsingItiXML. Each record is
 * "<tag>value</tag>" followed by END_ST3. A table link is a "CDrawBook" element whose column block
 * DRAWBOOKCOLINFO holds one "ColInfo" element per column.
 */
namespace Alrinex.Objects
{
    /// <summary>
    /// 旧形式のテキストのタグ名
    /// </summary>
    internal static class Keyword
    {
        /// <summary>レコードの区切り</summary>
        public const string END_ST3 = "\r\r\n";
        /// <summary>表リンクの要素名</summary>
        public const string xmp_DocInfoTableLink = "CDrawBook";
        /// <summary>表リンクの列情報の要素名</summary>
        public const string xmp_DocInfoTableLinkColInfo = "ColInfo";
        /// <summary>表リンクの列情報のブロック</summary>
        public const string DRAWBOOKCOLINFO = "m_aryColInfo";

        /// <summary>
        /// Tag names for the table link's own properties inside its CDrawBook element. Each string
        /// equals its constant's name, so the tag in the text is exactly the identifier shown here.
        /// </summary>
        public const string m_curPos = "m_curPos";
        public const string m_bIsFix = "m_bIsFix";
        public const string m_bTrans = "m_bTrans";
        public const string m_bReplace = "m_bReplace";
        public const string m_nRows = "m_nRows";
        public const string m_bShowFrame = "m_bShowFrame";
        public const string m_nFrameWidth = "m_nFrameWidth";
        public const string m_nFrameColor = "m_nFrameColor";
        public const string m_fHorGap = "m_fHorGap";
        public const string m_fVerGap = "m_fVerGap";
        public const string m_bAutoWidth = "m_bAutoWidth";
        public const string m_fCellHeight = "m_fCellHeight";
        public const string m_bMatchCellSize = "m_bMatchCellSize";
        public const string nColInfoCount = "nColInfoCount";

        /// <summary>
        /// Tag names read inside each ColInfo element of the DRAWBOOKCOLINFO block, one set per
        /// column. As above, each tag string matches the constant's name, spelling included.
        /// </summary>
        public const string nField = "nField";
        public const string fCellWidth = "fCellWidth";
        public const string nHor = "nHor";
        public const string nVer = "nVer";
        public const string nLine = "nLine";
        public const string nLineDis = "nLineDis";
        public const string nCharDis = "nCharDis";
        public const string lfFaceName = "lfFaceName";
        public const string lfHeight = "lfHeight";
        public const string lfItalic = "lfItalic";
        public const string lfUnderline = "lfUnderline";
        public const string lfWeight = "lfWeight";
        public const string bAuto = "bAuto";
        public const string bVert = "bVert";
        public const string cDigit = "cDigit";
        public const string nCutFormat = "nCutFormat";
        public const string bUseComma = "bUseComma";
        public const string bCurrencyAttach = "bCurrencyAttach";
        public const string nCurecyIndex = "nCurecyIndex";
        public const string nColor = "nColor";
    }
}
