/*
 * Runs the property sheet for a table object on the page. The constructor fills the font-name,
 * font-size and currency lists. RestoreProperties takes the first selected ItiTableLink into
 * m_itiLink, labels its fields from the first spreadsheet sheet and fills the table-wide controls.
 * LoadTableLinkColumnInfo then shows cell formatting, either summarised over the first row (index
 * 0) or for a single column (index k shows column k-1). Apply writes the table-wide values back,
 * recomputes the cells, reloads the panel and refreshes the view. bLoadingPage2 and IsLoading are
 * held true while values are copied from the object into the controls.
 */
#region Using Directives

using Alrinex;
using System;
using System.Drawing;
using Alrinex.Objects;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Alrinex.PropSheet
{
    internal partial class ItiPrpTableLink : Form, InterfaceObjectProperty
    {
        #region Constructors

        /// <summary>
        /// Fills the choice lists once for each form. Font names come from the shared
        /// ItiApp.m_listFontNames cache when both it and m_listCharset hold entries. Otherwise the
        /// font enumeration string is parsed and the cache is built here, so later forms take the
        /// first branch. Any exception in the font part is logged, and the form still gets its
        /// sorted name list and its currency items.
        /// </summary>
        public ItiPrpTableLink()
        {
            // The designer-created controls must exist before their item lists are cleared and
            // filled below.
            InitializeComponent();
            // Each size in ItiObjectView.m_nlistFontSize becomes a text item such as "8".
            // LoadTableLinkColumnInfo selects a size by setting Text, not by index.
            this.comboBoxFontSize.Items.Clear();
            foreach ( int nTemp in ItiObjectView.m_nlistFontSize )
            {
                this.comboBoxFontSize.Items.Add( Convert.ToString( nTemp ) );
            }

            this.comboBoxFontName.Items.Clear();
            try
            {
                // The cache is used only when both lists are non-empty. The parse below adds a
                // face name and then its charset byte, so one index finds both a face and its
                // charset.
                if ( ItiApp.m_listFontNames.Count > 0 && ItiApp.m_listCharset.Count > 0 )
                {
                    foreach (string strFontName in ItiApp.m_listFontNames)
                    {
                        this.comboBoxFontName.Items.Add(strFontName);
                    }
                }
                else
                {
                    // The enumeration is a "\r\n"-separated list of "face,charset" entries. Take
                    // "FaceA,0\r\nFaceB,128": the first pass finds nPos 7, takes "FaceA,0" and
                    // cuts the string to "FaceB,128". The second pass finds no separator, uses the
                    // whole remaining string and then sets it empty, which ends the loop.
                    string strEnum = ItiApp.GetEnumFontFamilies();
                    int nPos = 0;
                    while ( strEnum.Length > 0 )
                    {
                        nPos = strEnum.IndexOf( "\r\n" );
                        // Without a trailing separator, the last entry runs to the end of the
                        // string.
                        if ( nPos < 0 )
                        {
                            nPos = strEnum.Length;
                        }

                        string strFontName = strEnum.Substring( 0, nPos );
                        // Empty entries, such as those from a doubled separator, and entries
                        // without a comma are skipped, but they still advance the scan.
                        if ( strFontName.Length > 0 )
                        {
                            int nPosCharset = strFontName.IndexOf( "," );
                            if ( nPosCharset >= 0 )
                            {
                                string strFontFaceName = strFontName.Substring( 0, nPosCharset );
                                string strCharset = strFontName.Substring( nPosCharset + 1 );
                                // nPosCharset is reused here to hold the face's index in the
                                // shared cache; -1 means the face has not been seen before.
                                nPosCharset = ItiApp.m_listFontNames.IndexOf( strFontFaceName );
                                if ( nPosCharset == -1 )
                                {
                                    // The face and its charset are cached before the test fonts
                                    // are made. A face whose font creation fails therefore stays
                                    // in the cache but is left out of this combo box.
                                    // Convert.ToByte throws on a charset that is not a number from
                                    // 0 to 255. The outer catch logs that exception, and the
                                    // remaining entries are not read.
                                    ItiApp.m_listFontNames.Add( strFontFaceName );
                                    ItiApp.m_listCharset.Add( Convert.ToByte( strCharset ) );
                                    try
                                    {
                                        // If either CreateItiFont call throws, the Add is skipped
                                        // and the face is not listed. The listed text is
                                        // lfFaceName of the second font, which is built with every
                                        // style flag set.
                                        ItiFont font = ItiFont.CreateItiFont( strFontFaceName, 8, FontStyle.Regular );
                                        font = ItiFont.CreateItiFont( strFontFaceName, 8, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout );
                                        this.comboBoxFontName.Items.Add( font.lfFaceName );
                                    }
                                    catch
                                    { }
                                }
                                else
                                {
                                    // A face that is enumerated again updates its cached charset
                                    // only while the stored value is 0 or 1. A stored 0 followed
                                    // by "FaceA,128" becomes 128, while a stored 128 is kept
                                    // against a later "FaceA,0".
                                    if ( ItiApp.m_listCharset[nPosCharset] <= 1 )
                                    {
                                        ItiApp.m_listCharset[nPosCharset] = Convert.ToByte( strCharset );
                                    }
                                }
                            }
                        }
                        // Drop the entry together with its two-character separator. When the entry
                        // ran to the end of the string, clear the string to stop the loop.
                        if ( nPos != strEnum.Length )
                        {
                            strEnum = strEnum.Substring( nPos + 2, strEnum.Length - ( nPos + 2 ) );
                        }
                        else
                        {
                            // An empty string ends the while loop, because its condition checks
                            // Length.
                            strEnum = "";
                        }
                    }
                }
            }
            catch ( Exception e )
            {
                ItiApp.WriteBJYLogFile( e.ToString() );
            }
            // Sorting is switched on after filling, so names from either branch are shown
            // alphabetically, and combo positions do not follow the cache order.
            this.comboBoxFontName.Sorted = true;

            // Each currency character gets a sample amount, giving four items such as "$1234" in
            // the string's order. LoadTableLinkColumnInfo selects these items with
            // (int)m_enumCurrencyIdx, so reordering the string changes which sign an index shows.
            const string strCurrency = "¥$£€";
            for ( int i = 0; i < strCurrency.Length; i++ )
            {
                this.cmbCurrency.Items.Add( Convert.ToString( strCurrency[i] + "1234" ) );
            }
        }
        /// <summary>
        /// Set true while LoadTableLinkColumnInfo and RestoreProperties copy object values into the
        /// controls. Those methods set it false only in their finally blocks. It starts true and
        /// stays true until the first of those methods finishes.
        /// </summary>
        private bool bLoadingPage2 = true;
        /// <summary>
        /// Display names for spreadsheet columns 1 onward. Entry n-1 names field number n, and
        /// repeated headers carry a "(column)" suffix.
        /// </summary>
        List<string> listTableColLabel = new List<string>();
        int nPreviousIdx = -1;
        float fPrevFontSize = 1f;
        #endregion
        /// <summary>
        /// Fills the cell-format controls from m_itiLink. Index 0 shows the values shared by every
        /// first-row cell, leaving a control blank, Indeterminate or neutral where the cells
        /// differ; index k shows column k-1 alone. Cells are stored row by row,
        /// m_listSelectOrder.Count per row, so entry r * Count + c is row r, column c. A negative
        /// index does nothing. Past that check, an exception is logged, and the finally block
        /// refreshes the form and clears bLoadingPage2.
        /// </summary>
        private void LoadTableLinkColumnInfo( int nTableLinkColumnIdx )
        {
            if ( nTableLinkColumnIdx < 0 )
            {
                return;
            }

            try
            {
                bLoadingPage2 = true;
                // With no cells yet, the else branch initialises the object and calls this method
                // again.
                if ( m_itiLink.m_listLinkRect.Count > 0 )
                {
                    // An index past the number of shown columns falls back to the summary view and
                    // moves both column pickers to item 0. Index Count itself passes the check and
                    // maps to the last column.
                    if ( nTableLinkColumnIdx > m_itiLink.m_listSelectOrder.Count )
                    {
                        nTableLinkColumnIdx = 0;
                        comboColumn.SelectedIndex = 0;
                        comboColTable3.SelectedIndex = 0;
                    }

                    if ( nTableLinkColumnIdx == 0 )
                    {
                        // Each block below compares neighbouring cells of the first row. When
                        // every neighbour pair is exactly equal, all the cells match, and cell 0's
                        // value is shown.
                        bool bSame = true;
                        int i = 0;
                        bLoadingPage2 = true;
                        MakeColumnFieldCombobox();
                        bLoadingPage2 = true;

                        bSame = true;
                        // Widths count as the same when neighbours differ by at most 1. The check
                        // is pairwise, so widths 100, 100.8 and 101.6 pass although the two ends
                        // differ by 1.6, and 100 is shown. Widths 100 and 102 blank the box.
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( Math.Abs( m_itiLink.m_listLinkRect[i - 1].Region.Width - m_itiLink.m_listLinkRect[i].Region.Width ) > 1f )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        numericWidth.Text = ( bSame ) ? Convert.ToString( m_itiLink.m_listLinkRect[0].Region.Width ) : "";
                        // While an object is being created, the size boxes are blanked whatever
                        // the cells hold.
                        if (ItiApp.MainFrame.View.m_bIsObjectCreating)
                        {
                            numericWidth.Text =  "";
                        }
                        bLoadingPage2 = true;
                        bSame = true;
                        // Heights are compared down the first column: entries (i-1)*Count and
                        // i*Count are the first cells of rows i-1 and i, with the same 1-unit
                        // tolerance. The loop runs over m_nNumRows, and an index beyond the list
                        // throws, which ends the load in the catch block.
                        for ( i = 1; i < m_itiLink.m_nNumRows; i++ )
                        {
                            if ( Math.Abs( m_itiLink.m_listLinkRect[( i - 1 ) * m_itiLink.m_listSelectOrder.Count].Region.Height - m_itiLink.m_listLinkRect[i * m_itiLink.m_listSelectOrder.Count].Region.Height ) > 1f )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        // The shown height is cell 0's height, which is the first row's height.
                        numericHeight.Text = ( bSame ) ? Convert.ToString( m_itiLink.m_listLinkRect[0].Region.Height ) : "";
                        if (ItiApp.MainFrame.View.m_bIsObjectCreating)
                        {
                            numericHeight.Text =  "";
                        }
                        bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i].AlignTextVertical != m_itiLink.m_listLinkRect[i - 1].AlignTextVertical )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        // A mixed result passes ItiTextAlignment.none. With a single cell the loop
                        // never runs and bSame stays true.
                        if ( bSame )
                        {
                            SetAlignVertical( m_itiLink.m_listLinkRect[0].AlignTextVertical );
                        }
                        else if ( m_itiLink.m_listLinkRect.Count > 1 )
                        {
                            SetAlignVertical( ItiTextAlignment.none );
                        }
                        bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i].AlignTextHorizon != m_itiLink.m_listLinkRect[i - 1].AlignTextHorizon )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            SetAlignHorizonal( m_itiLink.m_listLinkRect[0].AlignTextHorizon );
                        }
                        else if ( m_itiLink.m_listLinkRect.Count > 1 )
                        {
                            SetAlignHorizonal( ItiTextAlignment.none );
                        }
                        bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i].LineSpace != m_itiLink.m_listLinkRect[i - 1].LineSpace )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        // NumericUpDown.Value throws when the value lies outside Minimum to
                        // Maximum, which ends the load in the catch block. Text is copied from
                        // Value so that the box shows the number again after an earlier mixed
                        // state left it blank.
                        if ( bSame )
                        {
                            this.numericLineSpaceACell.Value = Convert.ToDecimal( m_itiLink.m_listLinkRect[0].LineSpace );
                            this.numericLineSpaceACell.Text = this.numericLineSpaceACell.Value.ToString();
                        }
                        else
                        {
                            // Blank text marks mixed line spacing; Value keeps whatever it held
                            // before.
                            this.numericLineSpaceACell.Text = "";
                        }

                        bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i].CharDistance != m_itiLink.m_listLinkRect[i - 1].CharDistance )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            this.numericDistanceALetter.Value = Convert.ToDecimal( m_itiLink.m_listLinkRect[0].CharDistance );
                            this.numericDistanceALetter.Text = this.numericDistanceALetter.Value.ToString();
                        }
                        else
                        {
                            this.numericDistanceALetter.Text = "";
                        }

                        bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i].fontName != m_itiLink.m_listLinkRect[i - 1].fontName )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            // Font name and size are set through Text, so a name that is not in
                            // the list still shows as typed text.
                            this.comboBoxFontName.Text = m_itiLink.m_listLinkRect[0].fontName;
                        }
                        else
                        {
                            this.comboBoxFontName.Text = "";
                        }
                        bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i].fontSize != m_itiLink.m_listLinkRect[i - 1].fontSize )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            this.comboBoxFontSize.Text = Convert.ToString( m_itiLink.m_listLinkRect[0].fontSize );
                        }
                        else
                        {
                            this.comboBoxFontSize.Text = "";
                        }
                        bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i - 1].fontColor != m_itiLink.m_listLinkRect[i].fontColor )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            this.labelFontColor.BackColor = m_itiLink.m_listLinkRect[0].fontColor;
                        }
                        else
                        {
                            // Mixed colours show the system control colour as a neutral swatch.
                            this.labelFontColor.BackColor = Color.FromKnownColor( KnownColor.Control );
                        }

                        bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i - 1].FontAutoSize != m_itiLink.m_listLinkRect[i].FontAutoSize )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        // Mixed flags use the Indeterminate third state. The four style blocks
                        // below follow the same pattern, each masking out one FontStyle flag so
                        // that the other bits don't affect the comparison.
                        if ( bSame )
                        {
                            this.checkBoxFontSizeAuto.CheckState = ( m_itiLink.m_listLinkRect[0].FontAutoSize ) ? CheckState.Checked : CheckState.Unchecked;
                        }
                        else
                        {
                            this.checkBoxFontSizeAuto.CheckState = CheckState.Indeterminate;
                        }

                        // This flag belongs to the whole table rather than to a cell, so it is
                        // copied without any comparison.
                        this.chk_generalize_fontsize.Checked = m_itiLink.IsGeneralizedFontSize;

                        bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            // Only the Bold bit is compared: a Bold cell and a Bold|Italic cell
                            // count as the same here.
                            if ( ( m_itiLink.m_listLinkRect[i - 1].fontStyle & FontStyle.Bold ) != ( m_itiLink.m_listLinkRect[i].fontStyle & FontStyle.Bold ) )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            this.checkBoxFontBold.CheckState = ( ( m_itiLink.m_listLinkRect[0].fontStyle & FontStyle.Bold ) == FontStyle.Bold ) ? CheckState.Checked : CheckState.Unchecked;
                        }
                        else
                        {
                            this.checkBoxFontBold.CheckState = CheckState.Indeterminate;
                        }
                        bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( ( m_itiLink.m_listLinkRect[i - 1].fontStyle & FontStyle.Italic ) != ( m_itiLink.m_listLinkRect[i].fontStyle & FontStyle.Italic ) )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            this.checkBoxFontItalic.CheckState = ( ( m_itiLink.m_listLinkRect[0].fontStyle & FontStyle.Italic ) == FontStyle.Italic ) ? CheckState.Checked : CheckState.Unchecked;
                        }
                        else
                        {
                            this.checkBoxFontItalic.CheckState = CheckState.Indeterminate;
                        }
                        bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( ( m_itiLink.m_listLinkRect[i - 1].fontStyle & FontStyle.Underline ) != ( m_itiLink.m_listLinkRect[i].fontStyle & FontStyle.Underline ) )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            this.checkBoxUnderline.CheckState = ( ( m_itiLink.m_listLinkRect[0].fontStyle & FontStyle.Underline ) == FontStyle.Underline ) ? CheckState.Checked : CheckState.Unchecked;
                        }
                        else
                        {
                            this.checkBoxUnderline.CheckState = CheckState.Indeterminate;
                        }
                        bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( ( m_itiLink.m_listLinkRect[i - 1].fontStyle & FontStyle.Strikeout ) != ( m_itiLink.m_listLinkRect[i].fontStyle & FontStyle.Strikeout ) )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            this.checkBoxFontStrike.CheckState = ( ( m_itiLink.m_listLinkRect[0].fontStyle & FontStyle.Strikeout ) == FontStyle.Strikeout ) ? CheckState.Checked : CheckState.Unchecked;
                        }
                        else
                        {
                            this.checkBoxFontStrike.CheckState = CheckState.Indeterminate;
                        }

                        bLoadingPage2 = true;
                        bSame = true;
                        // With AutoCheck off, the two buttons change only through explicit
                        // assignment. Both are therefore written in each case below, and a mixed
                        // selection leaves both unchecked.
                        radioButtonFontDirectNormal.AutoCheck = false;
                        radioButtonFontDirectVertical.AutoCheck = false;

                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i].Vertical != m_itiLink.m_listLinkRect[i - 1].Vertical )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            this.radioButtonFontDirectNormal.Checked = !m_itiLink.m_listLinkRect[0].Vertical;
                            this.radioButtonFontDirectVertical.Checked = m_itiLink.m_listLinkRect[0].Vertical;
                        }
                        else
                        {
                            this.radioButtonFontDirectVertical.Checked = false;
                            this.radioButtonFontDirectNormal.Checked = false;
                        }

                        #region 数値表示処理

                        // The number-format settings follow the same compare-neighbours pattern as
                        // the font settings above.
                        this.bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i - 1].m_enumNumPoint != m_itiLink.m_listLinkRect[i].m_enumNumPoint )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            // The enum value is used directly as the combo index; mixed values
                            // select nothing (-1).
                            this.comboNumPoint.SelectedIndex = (int)m_itiLink.m_listLinkRect[0].m_enumNumPoint;
                        }
                        else
                        {
                            this.comboNumPoint.SelectedIndex = -1;
                        }

                        this.bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i - 1].m_enumRound != m_itiLink.m_listLinkRect[i].m_enumRound )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            this.comboRound.SelectedIndex = (int)m_itiLink.m_listLinkRect[0].m_enumRound;
                        }
                        else
                        {
                            this.comboRound.SelectedIndex = -1;
                        }

                        // Trim is shown through a three-state box, like the font flags.
                        this.bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i - 1].Trim != m_itiLink.m_listLinkRect[i].Trim )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            chkTrim.CheckState = m_itiLink.m_listLinkRect[0].Trim ? CheckState.Checked : CheckState.Unchecked;
                        }
                        else
                        {
                            chkTrim.CheckState = CheckState.Indeterminate;
                        }

                        this.bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i - 1].m_bUseComma != m_itiLink.m_listLinkRect[i].m_bUseComma )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            // After a full loop i equals Count, so i-1 is the last first-row cell,
                            // which matches cell 0 whenever bSame holds. With a single cell the
                            // loop doesn't run and i-1 is 0.
                            this.checkUseThousandSign.CheckState = m_itiLink.m_listLinkRect[i - 1].m_bUseComma ? CheckState.Checked : CheckState.Unchecked;
                        }
                        else
                        {
                            this.checkUseThousandSign.CheckState = CheckState.Indeterminate;
                        }

                        this.bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i - 1].m_bHideZero != m_itiLink.m_listLinkRect[i].m_bHideZero )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            this.chkZeroShow.CheckState = m_itiLink.m_listLinkRect[i - 1].m_bHideZero ? CheckState.Checked : CheckState.Unchecked;
                        }
                        else
                        {
                            this.chkZeroShow.CheckState = CheckState.Indeterminate;
                        }

                        this.bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i - 1].m_enumCurrencyIdx != m_itiLink.m_listLinkRect[i].m_enumCurrencyIdx )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            // None maps to an unchecked sign box. Any other sign checks the box
                            // and selects the matching cmbCurrency item.
                            this.checkUseCurrecySign.CheckState = m_itiLink.m_listLinkRect[0].m_enumCurrencyIdx == ItiCurrencySign.None ? CheckState.Unchecked : CheckState.Checked;
                            this.cmbCurrency.SelectedIndex = (int)m_itiLink.m_listLinkRect[0].m_enumCurrencyIdx;
                        }
                        else
                        {
                            this.checkUseCurrecySign.CheckState = CheckState.Indeterminate;
                            this.cmbCurrency.SelectedIndex = -1;
                        }
                        this.bLoadingPage2 = true;
                        // The currency list stays enabled for both Checked and Indeterminate. It
                        // is disabled only when no cell uses a sign.
                        this.cmbCurrency.Enabled = ( this.checkUseCurrecySign.CheckState == CheckState.Unchecked )
                                                            ? false : true;

                        bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            if ( m_itiLink.m_listLinkRect[i - 1].NumericConvertState != m_itiLink.m_listLinkRect[i].NumericConvertState )
                            {
                                bSame = false;
                                break;
                            }
                        }
                        if ( bSame )
                        {
                            // Cells stored as HALF uncheck the conversion box, and any other state
                            // checks it. The two radio buttons are enabled only while the box is
                            // not Unchecked.
                            this.chkHalfFullNum.CheckState = m_itiLink.m_listLinkRect[0].NumericConvertState == CONVERT_HALF2FULL.HALF ? CheckState.Unchecked : CheckState.Checked;
                        }
                        else
                        {
                            this.chkHalfFullNum.CheckState = CheckState.Indeterminate;
                        }
                        bLoadingPage2 = true;
                        this.rdFullNum.Enabled = this.rdHaldecNum.Enabled = ( this.chkHalfFullNum.CheckState == CheckState.Unchecked )
                                      ? false : true;//数値変換する場合のみ全角半角を指定出来る
                        bLoadingPage2 = true;
                        // In the mixed (Indeterminate) case the radios are enabled and follow cell
                        // 0: cells FULL then HALF give rdFullNum checked and rdHaldecNum clear.
                        // Disabled radios are both cleared.
                        this.rdFullNum.Checked = this.rdFullNum.Enabled ? m_itiLink.m_listLinkRect[0].NumericConvertState == CONVERT_HALF2FULL.FULL : false;

                        bLoadingPage2 = true;
                        this.rdHaldecNum.Checked = this.rdHaldecNum.Enabled ? !this.rdFullNum.Checked : false;
                        #endregion //数値変換関連表示処理

                        bLoadingPage2 = true;
                        bSame = true;
                        for ( i = 1; i < m_itiLink.m_listSelectOrder.Count; i++ )
                        {
                            // Margins are compared as whole Padding values, so a difference on any
                            // one side counts as mixed.
                            if (m_itiLink.m_listLinkRect[i-1].GetMargin() != m_itiLink.m_listLinkRect[i].GetMargin())
                            {
                                bSame = false;
                                break;
                            }
                        }
                        Padding pad = m_itiLink.m_listLinkRect[0].GetMargin();
                        if (bSame)
                        {
                            this.numLeft.Value = ( decimal) pad.Left;
                            this.numRight.Value = (decimal)pad.Right;
                            this.numTop.Value = (decimal)pad.Top;
                            this.numBottom.Value = (decimal)pad.Bottom;
                        }
                        else
                        {
                            // Mixed margins show zero on all four sides.
                            this.numLeft.Value = this.numRight.Value = this.numTop.Value = this.numBottom.Value = 0;
                        }

                    }
                    else
                    {
                        // Single-column view. The index is shifted to a zero-based column c, whose
                        // settings are read from m_listLinkRect[c], that column's first-row cell.
                        MakeColumnFieldCombobox();
                        nTableLinkColumnIdx--;
                        try
                        {
                            // m_listWidth holds cumulative right edges. The last column has no
                            // upper bound, and any other column may grow until its right neighbour
                            // is 10 wide. With edges 50, 120 and 200, column 1 gets a maximum of
                            // 200-50-10 = 140, column 0 gets 120-10 = 110, and column 2 is
                            // unbounded. Errors while setting the bounds are ignored.
                            if ( nTableLinkColumnIdx >= m_itiLink.m_listSelectOrder.Count - 1 )
                            {
                                numericWidth.Maximum = decimal.MaxValue;
                            }
                            else if ( nTableLinkColumnIdx > 0 )
                            {
                                numericWidth.Maximum = Convert.ToDecimal( m_itiLink.m_listWidth[nTableLinkColumnIdx + 1] - m_itiLink.m_listWidth[nTableLinkColumnIdx - 1] - 10f );
                            }
                            else
                            {
                                numericWidth.Maximum = Convert.ToDecimal( m_itiLink.m_listWidth[nTableLinkColumnIdx + 1] - 10f );
                            }
                            // No column can be set narrower than 10, matching the 10 kept for the
                            // neighbour above.
                            numericWidth.Minimum = Convert.ToDecimal( 10f );
                        }
                        catch
                        {
                        }
                        bLoadingPage2 = true;
                        // A column's width is its right edge minus the previous edge. With edges
                        // 50, 120 and 200, column 1 shows 70 and column 0 shows 50. A width
                        // outside the bounds just set throws and ends the load in the catch block.
                        if ( nTableLinkColumnIdx > 0 )
                        {
                            numericWidth.Value = Convert.ToDecimal( m_itiLink.m_listWidth[nTableLinkColumnIdx] - m_itiLink.m_listWidth[nTableLinkColumnIdx - 1] );
                        }
                        else
                        {
                            numericWidth.Value = Convert.ToDecimal( m_itiLink.m_listWidth[nTableLinkColumnIdx] );
                        }
                        numericWidth.Text = numericWidth.Value.ToString();
                        bool bSame = true;
                        bLoadingPage2 = true;
                        // Row heights use a looser 5-unit tolerance here than the 1 used in the
                        // summary view.
                        for ( int i = 1; i < m_itiLink.m_nNumRows; i++ )
                        {
                            if ( Math.Abs( m_itiLink.m_listLinkRect[i * m_itiLink.m_listSelectOrder.Count].Region.Height - m_itiLink.m_listLinkRect[( i - 1 ) * m_itiLink.m_listSelectOrder.Count].Region.Height ) > 5f )
                            {
                                bSame = false;
                                break;
                            }
                        }

                        try
                        {
                            // Height has no upper bound and a floor of 10. The value is clamped
                            // into this range before it is assigned.
                            numericHeight.Maximum = decimal.MaxValue;
                            numericHeight.Minimum = Convert.ToDecimal( 10f );
                        }
                        catch
                        {
                        }

                        if ( bSame )
                        {
                            // The shown height is m_listHeight[0] clamped into the box's range, so
                            // a stored 6 shows as the minimum 10 rather than throwing.
                            numericHeight.Value = Math.Max( numericHeight.Minimum, Math.Min( numericHeight.Maximum, Convert.ToDecimal( m_itiLink.m_listHeight[0] ) ) );
                            numericHeight.Text = numericHeight.Value.ToString();
                        }
                        else
                        {
                            numericHeight.Text = "";
                        }
                        bLoadingPage2 = true;
                        // From here on, every value comes from the chosen column's first-row cell,
                        // with no comparison against other rows.
                        SetAlignHorizonal( m_itiLink.m_listLinkRect[nTableLinkColumnIdx].AlignTextHorizon );
                        bLoadingPage2 = true;
                        SetAlignVertical( m_itiLink.m_listLinkRect[nTableLinkColumnIdx].AlignTextVertical );
                        bLoadingPage2 = true;
                        this.numericLineSpaceACell.Value = Convert.ToDecimal( m_itiLink.m_listLinkRect[nTableLinkColumnIdx].LineSpace );
                        bLoadingPage2 = true;
                        this.numericDistanceALetter.Value = Convert.ToDecimal( m_itiLink.m_listLinkRect[nTableLinkColumnIdx].CharDistance );
                        bLoadingPage2 = true;
                        this.comboBoxFontName.Text = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].fontName;
                        bLoadingPage2 = true;
                        this.comboBoxFontSize.Text = Convert.ToString( m_itiLink.m_listLinkRect[nTableLinkColumnIdx].fontSize );
                        bLoadingPage2 = true;
                        this.labelFontColor.BackColor = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].fontColor;
                        bLoadingPage2 = true;

                        // Resetting to Unchecked first matters. While a box is Indeterminate,
                        // Checked already reads true, so assigning true would leave the box
                        // Indeterminate.
                        this.checkBoxFontSizeAuto.CheckState = CheckState.Unchecked;
                        bLoadingPage2 = true;
                        this.checkBoxFontSizeAuto.Checked = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].FontAutoSize;
                        bLoadingPage2 = true;
                        this.checkBoxFontBold.CheckState = CheckState.Unchecked;
                        bLoadingPage2 = true;
                        this.checkBoxFontBold.Checked = ( m_itiLink.m_listLinkRect[nTableLinkColumnIdx].fontStyle & FontStyle.Bold ) == FontStyle.Bold;
                        bLoadingPage2 = true;
                        this.checkBoxFontItalic.CheckState = CheckState.Unchecked;
                        bLoadingPage2 = true;
                        this.checkBoxFontItalic.Checked = ( m_itiLink.m_listLinkRect[nTableLinkColumnIdx].fontStyle & FontStyle.Italic ) == FontStyle.Italic;
                        bLoadingPage2 = true;
                        this.checkBoxUnderline.CheckState = CheckState.Unchecked;
                        bLoadingPage2 = true;
                        this.checkBoxUnderline.Checked = ( m_itiLink.m_listLinkRect[nTableLinkColumnIdx].fontStyle & FontStyle.Underline ) == FontStyle.Underline;
                        bLoadingPage2 = true;
                        this.checkBoxFontStrike.CheckState = CheckState.Unchecked;
                        bLoadingPage2 = true;
                        this.checkBoxFontStrike.Checked = ( m_itiLink.m_listLinkRect[nTableLinkColumnIdx].fontStyle & FontStyle.Strikeout ) == FontStyle.Strikeout;
                        bLoadingPage2 = true;
                        // Both direction buttons are assigned, so the result does not depend on
                        // AutoCheck, which the summary view turns off.
                        this.radioButtonFontDirectNormal.Checked = !m_itiLink.m_listLinkRect[nTableLinkColumnIdx].Vertical;
                        bLoadingPage2 = true;
                        this.radioButtonFontDirectVertical.Checked = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].Vertical;

                        #region 数値表示処理

                        bLoadingPage2 = true;
                        // Direct enum-to-index casts, as in the summary view. An index outside the
                        // combo's items throws ArgumentOutOfRangeException and ends the load.
                        this.comboNumPoint.SelectedIndex = (int)( m_itiLink.m_listLinkRect[nTableLinkColumnIdx].m_enumNumPoint );
                        bLoadingPage2 = true;
                        this.comboRound.SelectedIndex = (int)( m_itiLink.m_listLinkRect[nTableLinkColumnIdx].m_enumRound );
                        bLoadingPage2 = true;
                        this.checkUseCurrecySign.CheckState = CheckState.Unchecked;
                        bLoadingPage2 = true;
                        this.checkUseCurrecySign.Checked = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].m_enumCurrencyIdx != ItiCurrencySign.None;
                        bLoadingPage2 = true;
                        this.checkUseThousandSign.CheckState = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].m_bUseComma ? CheckState.Checked : CheckState.Unchecked;
                        bLoadingPage2 = true;
                        this.chkZeroShow.CheckState = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].m_bHideZero ? CheckState.Checked : CheckState.Unchecked;
                        bLoadingPage2 = true;
                        this.chkTrim.CheckState = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].Trim ? CheckState.Checked : CheckState.Unchecked;
                        bLoadingPage2 = true;
                        // The currency list is enabled from the sign box set just above, before
                        // its selection is written.
                        this.cmbCurrency.Enabled = this.checkUseCurrecySign.Checked;
                        bLoadingPage2 = true;
                        this.cmbCurrency.SelectedIndex = (int)( m_itiLink.m_listLinkRect[nTableLinkColumnIdx].m_enumCurrencyIdx );

                        bLoadingPage2 = true;
                        this.chkHalfFullNum.CheckState = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].NumericConvertState == CONVERT_HALF2FULL.HALF ? CheckState.Unchecked : CheckState.Checked;
                        bLoadingPage2 = true;
                        this.rdFullNum.Enabled = this.rdHaldecNum.Enabled = ( this.chkHalfFullNum.CheckState == CheckState.Unchecked )
                                      ? false : true;//数値変換する場合のみ全角半角を指定出来る
                        bLoadingPage2 = true;
                        this.rdFullNum.Checked = this.rdFullNum.Enabled ? m_itiLink.m_listLinkRect[nTableLinkColumnIdx].NumericConvertState == CONVERT_HALF2FULL.FULL : false;
                        bLoadingPage2 = true;
                        this.rdHaldecNum.Checked = this.rdHaldecNum.Enabled ? !this.rdFullNum.Checked : false;
                        #endregion //数値変換関連表示処理
                        bLoadingPage2 = true;
                        // Margins are copied without the summary view's comparison. A side outside
                        // a box's range throws and ends the load.
                        var margin = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].GetMargin();
                        this.numLeft.Value = (decimal)margin.Left;
                        this.numRight.Value = (decimal)margin.Right;
                        this.numTop.Value = (decimal)margin.Top;
                        this.numBottom.Value = (decimal)margin.Bottom;
                    }
                }
                else
                {
                    // Returning here, inside the try, still runs the finally block, which
                    // refreshes the form and clears the flag.
                    if (m_itiLink.Region.IsEmpty)
                    {
                        return;
                    }
                    // Initialize builds the cells, and then the same index is loaded again. The
                    // inner call's finally clears bLoadingPage2 before this call's finally does.
                    m_itiLink.Initialize();
                    LoadTableLinkColumnInfo( nTableLinkColumnIdx );
                }
            }
            catch ( Exception e )
            {
                ItiApp.WriteBJYLogFile( e.ToString() );
            }
            finally
            {
                // Runs after every load that passes the index check, including one that ended in a
                // logged exception, so the form refresh reflects whatever values were filled
                // before the failure.
                UpdateControls();//フォーム表示更新

                bLoadingPage2 = false;
            }


        }
        /// <summary>
        /// Writes the table-wide settings to m_itiLink and rebuilds it. At least one field must
        /// stay checked; otherwise the user is told, and the check marks are reset from
        /// m_listSelectOrder. The field order and the table-wide values are written first. The
        /// cells are then equalised, optionally resized to their text and given new regions. Only
        /// after that are the panel reloaded and the view redrawn.
        /// </summary>
        private void Apply()
        {
            if (checkedListTableField.CheckedItems.Count == 0)
            {
                MessageBox.Show("表オブジェクトでは必ず１つ以上の列を表示してください。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Item i is checked again exactly when m_listFieldOrder[i] is among the selected
                // fields, which undoes the user's unchecking. Nothing is written to the object.
                for (int i = 0; i < m_itiLink.m_listFieldOrder.Count; i++)
                {
                    checkedListTableField.SetItemChecked(i, m_itiLink.m_listSelectOrder.IndexOf(m_itiLink.m_listFieldOrder[i]) == -1 ? false : true);
                }
                return;
            }
            MakeFieldOrdder();


            m_itiLink.m_nNumRows = Convert.ToInt32( numericRowNumPerPage.Value );
            m_itiLink.NoBackInPrint = checkNoBackPrint.Checked;
            m_itiLink.m_bShowEdge = checkEdge.Checked;
            m_itiLink.m_nWeightTextureLine = Convert.ToInt32( numericEdgeSize.Value );
            m_itiLink.m_colorEdge = labelEdgeColor.BackColor;
            m_itiLink.m_nTextureVerticDistance = Convert.ToInt32( numericLineSpace.Value );
            m_itiLink.m_nTextureHorizoDistance = Convert.ToInt32( numericCharDistance.Value );

            // EqualSecondsToFirstCell, and ReSizeColumnsByText when bIsExpand is set, run before
            // UpdateCellRegion. The row count and the edge and spacing values above are already
            // stored by then.
            m_itiLink.EqualSecondsToFirstCell();
            if ( bIsExpand )
            {
                m_itiLink.ReSizeColumnsByText();
            }

            m_itiLink.UpdateCellRegion();

            // The panel is reloaded for the selected field. List index i becomes column index i+1
            // because 0 is the summary view, and no selection (-1) gives 0.
            int indexLast = checkedListTableField.SelectedIndex;
            LoadTableLinkColumnInfo( indexLast + 1 );
            // bOnlyContents is forced true only for RefreshObjects and is then restored, so the
            // main frame's previous setting survives.
            bool bTemp = ItiApp.MainFrame.bOnlyContents;
            ItiApp.MainFrame.bOnlyContents = true;

            ItiApp.MainFrame.RefreshObjects( false );


            ItiApp.MainFrame.bOnlyContents = bTemp;
            // The selection is put back after the redraw, with no selection becoming the first
            // item.
            checkedListTableField.SelectedIndex = ( indexLast == -1 ) ? 0 : indexLast;
            // The document is marked modified and the tool strip refreshed only after the object
            // and the view are updated.
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            UpdateControls();//フォーム表示更新
        }

        #region InterfaceObjectProperty メンバ

        /// <summary>
        /// コントロールを更新中（変更を表オブジェクトに反映しない）
        /// </summary>
        public bool IsLoading { get; set; }

        public TabControl PropertyContainer
        {
            get { return tabControl; }
        }

        /// <summary>
        /// Reports the drawing-object type that this sheet edits.
        /// </summary>
        public Type GetOwnerItiDrawObjectType()
        {
            return typeof(ItiTableLink);
        }

        /// <summary>
        /// 選択中の表オブジェクトから値を読み込む。表の列名（0 列目は行の選択用なので除く）、
        /// 列の並び順と表示する列、行数、罫線、透明度を表示し、選択中の列の設定を読み込む
        /// </summary>
        public void RestoreProperties()
        {
            // Only the first ItiTableLink in the selection is shown. With none, the method returns
            // before setting any flag or calling UpdateControls, and m_itiLink keeps its previous
            // object.
            ItiTableLink link = null;
            foreach (ItiDrawObject obj in ItiApp.MainFrame.View.SelctedObjectAll)
            {
                if (obj is ItiTableLink)
                {
                    link = (ItiTableLink)obj;
                    break;
                }
            }
            if (link == null) return;
            m_itiLink = link;
            try
            {
                // Both loading flags are raised before any control changes and are cleared
                // together in finally. The nested LoadTableLinkColumnInfo call also clears
                // bLoadingPage2 on its way out.
                IsLoading = true;
                bLoadingPage2 = true;
                listTableColLabel.Clear();
                // Labels come from sheet 0 of the spreadsheet. Column 0 is skipped, so label index
                // n-1 belongs to column n. A null header converts to "", which falls back to the
                // column's Label. Headers "Amount" in columns 1 and 3 give "Amount" and
                // "Amount(3)". With no spreadsheet or no sheets, the list stays empty.
                FarPoint.Win.Spread.FpSpread spread = ItiApp.MainFrame.GetSpread();
                if (spread != null && spread.Sheets.Count > 0)
                {
                    FarPoint.Win.Spread.SheetView sheet = spread.Sheets[0];
                    for (int c = 1; c < sheet.ColumnCount; c++)
                    {
                        string strHeader = Convert.ToString(sheet.ColumnHeader.Cells.Get(0, c).Value);
                        if (strHeader == "") strHeader = sheet.Columns[c].Label;
                        // 列名は一覧の中で区別できるようにする
                        if (listTableColLabel.Contains(strHeader)) strHeader += "(" + c + ")";
                        listTableColLabel.Add(strHeader);
                    }
                }
                checkedListTableField.Items.Clear();
                // Items follow m_listFieldOrder and are checked when the field is in
                // m_listSelectOrder. Field numbers outside 1 to the label count are skipped.
                foreach (int nField in m_itiLink.m_listFieldOrder)
                {
                    if (nField >= 1 && nField <= listTableColLabel.Count)
                        checkedListTableField.Items.Add(listTableColLabel[nField - 1], m_itiLink.m_listSelectOrder.Contains(nField));
                }
                txt_name.Text = m_itiLink.Name;
                // The two print boxes are set as opposites from the same flag.
                chk_print.Checked = m_itiLink.IsPrinted;
                checkBoxNotPrint.Checked = !m_itiLink.IsPrinted;
                chk_fix.Checked = m_itiLink.SetLockRegion;
                // NumericUpDown.Value throws if the stored value is outside the box's range. The
                // catch logs it, and the controls after this one keep their old values.
                numericRowNumPerPage.Value = m_itiLink.m_nNumRows;
                checkNoBackPrint.Checked = m_itiLink.NoBackInPrint;
                checkBoxNoBackground.Checked = m_itiLink.IsNoBackColor;
                checkEdge.Checked = m_itiLink.m_bShowEdge;
                numericEdgeSize.Value = m_itiLink.m_nWeightTextureLine;
                labelEdgeColor.BackColor = m_itiLink.m_colorEdge;
                numericLineSpace.Value = m_itiLink.m_nTextureVerticDistance;
                numericCharDistance.Value = m_itiLink.m_nTextureHorizoDistance;
                if (m_itiLink.m_listLinkRect.Count > 0)
                {
                    // Transparency is read from the first cell only, and only when cells exist.
                    // The track bar takes the same value as an int.
                    num_clarity.Value = m_itiLink.m_listLinkRect[0].m_nTransparent;
                    track_clarity.Value = (int)num_clarity.Value;
                }
                MakeColumnFieldCombobox();
                // No column selection (-1) loads the summary view, index 0.
                LoadTableLinkColumnInfo(Math.Max(0, comboColumn.SelectedIndex));
            }
            catch (Exception e)
            {
                ItiApp.WriteEVNETECLogFile(e.ToString());
            }
            finally
            {
                bLoadingPage2 = false;
                IsLoading = false;
            }
            // Placed outside the try, so it also runs after a logged exception.
            UpdateControls();
        }

        #endregion

        /// <summary>
        /// ItiPrpRect の縦位置の設定を使う
        /// </summary>
        private void SetAlignVertical(ItiTextAlignment itiTextAlignment)
        {
            ItiPrpRect.SetAlignVertical(this, rd_v_bottom, rd_v_top, rd_v_center, rd_v_justify, itiTextAlignment);
        }

        /// <summary>
        /// ItiPrpRect の横位置の設定を使う
        /// </summary>
        private void SetAlignHorizonal(ItiTextAlignment itiTextAlignment)
        {
            ItiPrpRect.SetAlignHorizonal(this, rd_h_right, rd_h_left, rd_h_center, rd_h_justify, itiTextAlignment);
        }
    }
}
