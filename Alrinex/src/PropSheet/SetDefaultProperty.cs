/*
 * Shows and edits the default attributes for new text objects, plus display, alignment, startup
 * and printing options. On load it reads them from ItiRegistry and the current document, and
 * apply_settings writes them back. SetDefaultProperty_Load fills the controls while bIsLoad is
 * true, so the change handlers do not count those assignments as user edits. Every handler for a
 * real user change ends in UpdateApplyBtn, which enables the apply button. Grid spacing is kept in
 * pixels in ptTempGridSize and shown in the chosen unit by setting the document unit around each
 * conversion. OK closes only when apply_settings succeeds.
 */
using System;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Alrinex.Objects;
using Alrinex.Extension;
using Alrinex.Properties;
namespace Alrinex.PropSheet
{
    /// <summary>
    /// 初期属性値設定、環境設定
    /// </summary>
    public partial class SetDefaultProperty : Form
    {
        /// <summary>
        /// True while controls are being filled from stored values. Handlers then return early, or
        /// UpdateApplyBtn disables the apply button instead of counting an edit. It starts true so
        /// nothing counts as an edit before Load has run.
        /// </summary>
        private bool bIsLoad = true;
        /// <summary>
        /// Grid spacing in pixels, as last committed from the grid boxes by Enter or by leaving a
        /// box. list_unit_SelectedIndexChanged converts this pixel value into the new unit rather
        /// than converting the rounded two-decimal box values.
        /// </summary>
        private PointF ptTempGridSize = PointF.Empty;
        /// <summary>
        /// Last accepted font size, put back into the combo when the typed text cannot be parsed.
        /// It falls back to 1 when the text on focus is not a number.
        /// </summary>
        private float fPrevFontSize = 1;
        /// <summary>
        /// Grid box values captured on focus; leaving a box compares against them to decide whether
        /// anything changed.
        /// </summary>
        private PointF prevGridVal = PointF.Empty;
        /// <summary>
        /// Set by UpdateApplyBtn on any user edit and cleared at the end of Load.
        /// </summary>
        private bool bIsModified;

        /// <summary>
        /// Text of the last combo box the user clicked. It is shared by every combo wired to
        /// comboBoxNumOfDecimalPoint_Click, and a selection change counts as an edit only when the
        /// new text differs from it.
        /// </summary>
        private string strPrevValue = "";

        /// <summary>
        /// constructor<br/>
        /// 初回起動時の入力補完情報の設定をここで行う。
        /// </summary>
        public SetDefaultProperty()
        {
            InitializeComponent();

            // Size choices are added as strings, so apply_settings and the focus handlers parse
            // the combo's Text back into a number.
            for (int i = 0; i < ItiObjectView.m_nlistFontSize.Length; i++)
            {
                this.comboBoxFontSize.Items.Add(Convert.ToString(ItiObjectView.m_nlistFontSize[i]));
            }

            try
            {
                // After the first enumeration, font names are cached in the static ItiApp lists,
                // so later instances of this dialog skip the parsing path below. Both lists must
                // be non-empty for the cache to be used.
                if (ItiApp.m_listFontNames.Count > 0 && ItiApp.m_listCharset.Count > 0)
                {
                    foreach (string strFontName in ItiApp.m_listFontNames)
                    {
                        comboBoxFontName.Items.Add(strFontName);
                    }
                }
                else
                {
                    // The enumeration returns one "name,charset" entry per line, separated by
                    // CRLF, and this loop consumes the string line by line. For example,
                    // "FontA,1\r\nFontA,2\r\nFontB,1" adds FontA with charset 1, replaces that
                    // with 2 because the stored charset is at most 1, then adds FontB.
                    string strFontNames = ItiApp.GetEnumFontFamilies();
                    int nPos = 0;
                    while (strFontNames.Length > 0)
                    {
                        nPos = strFontNames.IndexOf("\r\n");
                        // The last line has no CRLF, so it runs to the end of the string.
                        if (nPos < 0)
                        {
                            nPos = strFontNames.Length;
                        }
                        string strFontName = strFontNames.Substring(0, nPos);
                        if (strFontName.Length > 0)
                        {
                            // Lines without a comma are skipped.
                            int nPos2 = strFontName.IndexOf(",");
                            if (nPos2 >= 0)
                            {
                                string strName    = strFontName.Substring(0, nPos2);
                                string strCharset = strFontName.Substring(nPos2+1);
                                // nPos2 is reused here as the name's index in the cache, or -1
                                // when the name is new.
                                nPos2 = ItiApp.m_listFontNames.IndexOf(strName);
                                if (nPos2 == -1)
                                {
                                    ItiApp.m_listFontNames.Add(strName);
                                    // Names and charsets are appended together so the two lists
                                    // stay index-aligned; the charset update below relies on this.
                                    ItiApp.m_listCharset.Add(Convert.ToByte(strCharset));
                                    // Creates the font once as regular and once with every style
                                    // flag. If either call throws, the name stays in the cache
                                    // lists but is not offered in the combo on this first run;
                                    // later instances, which read the cache, do list it.
                                    try {
                                        var font = ItiFont.CreateItiFont(strName, 8, FontStyle.Regular);
                                        font = ItiFont.CreateItiFont(strName, 8, FontStyle.Italic | FontStyle.Bold | FontStyle.Strikeout | FontStyle.Underline);
                                        // The combo receives the face name reported by the created
                                        // font, not strName.
                                        this.comboBoxFontName.Items.Add(font.lfFaceName);
                                    } catch { }
                                }
                                else
                                {
                                    // For a repeated name, a stored charset of 0 or 1 is replaced
                                    // by the later entry's charset; higher stored values are kept.
                                    if (ItiApp.m_listCharset[nPos2] <= 1)
                                    {
                                        ItiApp.m_listCharset[nPos2] = Convert.ToByte(strCharset);
                                    }
                                }
                            }
                        }
                        // Drops the consumed line and its two-character CRLF. When no CRLF was
                        // found, the string is emptied, which ends the loop.
                        if (nPos != strFontNames.Length)
                        {
                            strFontNames = strFontNames.Substring(nPos+2, strFontNames.Length-(nPos+2));	// 改行コード("\r\n")は２文字分
                        }
                        else
                        {
                            strFontNames = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure stops enumeration partway: names added so far remain and the error is
                // only logged.
                ItiApp.WriteEVNETECLogFile(ex.Message);
            }
            // Sorting is switched on after filling, so the existing items are reordered
            // alphabetically whatever the cache or enumeration order was.
            comboBoxFontName.Sorted = true;
        }

        /// <summary>
        /// 保存されている初期値と環境設定を画面に反映する。
        /// </summary>
        private void SetDefaultProperty_Load(object sender, EventArgs e)
        {
            bIsLoad = true;

            // Both radios are set explicitly; their shared CheckedChanged handler returns while
            // bIsLoad is true.
            radioButtonAutoSettings.Checked = ItiRegistry.AutoValue.InitsettingAuto;
            radioButtonManualSettings.Checked = !ItiRegistry.AutoValue.InitsettingAuto;

            numericUpDownLetterDistance.Value = Convert.ToDecimal(ItiRegistry.Default.CharDistance);
            numericUpDownLineSpace.Value = Convert.ToDecimal(ItiRegistry.Default.LineSpace);
            // Stored alignment values are combo indexes from 0 to 3, in the order of the items
            // defined for each combo.
            comboBoxAlignVer.SelectedIndex = ItiRegistry.Default.AlignTextVertical;
            comboBoxAlignHor.SelectedIndex = ItiRegistry.Default.AlignTextHorizon;

            // Cleared first so that only the flags present in the stored FontStyle end up checked.
            checkBoxFontStrike.Checked = false;
            checkBoxUnderline.Checked = false;
            checkBoxFontItalic.Checked = false;
            checkBoxFontBold.Checked = false;

            if ((ItiRegistry.Default.FontStyle & FontStyle.Strikeout) == FontStyle.Strikeout)
            {
                checkBoxFontStrike.Checked = true;
            }
            if ((ItiRegistry.Default.FontStyle & FontStyle.Underline) == FontStyle.Underline)
            {
                checkBoxUnderline.Checked = true;
            }
            if ((ItiRegistry.Default.FontStyle & FontStyle.Italic) == FontStyle.Italic)
            {
                checkBoxFontItalic.Checked = true;
            }
            if ((ItiRegistry.Default.FontStyle & FontStyle.Bold) == FontStyle.Bold)
            {
                checkBoxFontBold.Checked = true;
            }
            checkBoxFontSizeAuto.Checked = ItiRegistry.Default.FontAutoSize;
            labelFontColor.BackColor = ItiRegistry.Default.FontColor;
            comboBoxFontSize.Text = Convert.ToString(ItiRegistry.Default.FontSize);
            // A Currency of -1 means no currency sign; any other value is the symbol index.
            // Checking the box runs its handler, which selects index 0 when nothing is selected,
            // and the SelectedIndex assignment below then overwrites that with the stored index.
            checkBoxIsUsingCurrencySign.Checked = ItiRegistry.Default.Currency != -1;
            checkBoxSign1000.Checked = ItiRegistry.Default.Use1000;
            comboBoxRoundMethod.SelectedIndex = ItiRegistry.Default.DecimalRound;
            comboBoxNumOfDecimalPoint.SelectedIndex = ItiRegistry.Default.DecimalPoint;
            comboBoxCurrencySymbol.SelectedIndex = ItiRegistry.Default.Currency;
            radioButtonFontDirectVertical.Checked = ItiRegistry.Default.StringVertical;
            radioButtonFontDirectNormal.Checked = !radioButtonFontDirectVertical.Checked;
            checkBoxNoBackInPrint.Checked = ItiRegistry.Default.NoBackInPrint;
            checkBoxNoWrap.Checked = ItiRegistry.Default.NoWrap;
            numericUpDownTransparency.Value = Convert.ToDecimal(ItiRegistry.Default.DecimalTransparent);
            chkHideZero.Checked = ItiRegistry.Default.HideZero;

            // The stored font name is added when missing, so the name check in apply_settings
            // accepts it even if enumeration did not list it.
            if (comboBoxFontName.Items.IndexOf(ItiRegistry.Default.FontName) == -1)
            {
                comboBoxFontName.Items.Add(ItiRegistry.Default.FontName);
            }
            comboBoxFontName.Text = ItiRegistry.Default.FontName;

            load_tabpage2();
            load_tabpage3();

            // load_tabpage2 ends with bIsLoad false, so handlers raised by load_tabpage3 may
            // already have enabled the apply button. UpdateControl runs with the flag true, which
            // disables the button again, and bIsModified is cleared last.
            bIsLoad = true;		// checkBoxFontSizeAuto_CheckedChanged_1(sender, e)が２回呼ばれるのを回避
            UpdateControl();
            bIsLoad = false;
            bIsModified = false;
        }

        /// <summary>
        /// load_tabpage3()<br/>
        /// 「その他」の動作設定を調べて
        /// UI反映する。
        /// </summary>
        private void load_tabpage3()
        {
            chk_Show_StartWindow.Checked = ItiRegistry.AutoValue.ShowStartUpDialog;
            chk_Show_Tutorial.Checked = ItiRegistry.AutoValue.ShowTutorialAtStart;
            chk_InputStringWithKeyDown.Checked = ItiRegistry.AutoValue.InputTextStatus;
            // The table print mode is read from the open document, not from the registry, so it
            // reflects that document.
            rdPrintTableInShow.Checked = ItiApp.MainFrame.Document.m_bIsBookPrintMode;
            rdPrintTableInTable.Checked = !ItiApp.MainFrame.Document.m_bIsBookPrintMode;

            rdSelectBack.Checked = !ItiRegistry.AutoValue.TabSelectFront;
            rdSelectFront.Checked = ItiRegistry.AutoValue.TabSelectFront;
        }

        private void load_tabpage2()
        {
            // The document unit is reset from the stored value first, because the list selection
            // and the conversions below read it.
            ItiApp.MainFrame.Document.m_enumUnit = (ItiUnit)ItiRegistry.AutoValue.PrintAdjustUnit;

            // Filling the list and setting its index raise SelectedIndexChanged; the flag makes
            // that handler return without converting the grid values.
            bIsLoad = true;
            list_unit.Items.Clear();
            for (int i = 0; i < ItiDocument.UNIT_TEXT_JAPAN.Length; i++)
            {
                list_unit.Items.Add(ItiDocument.UNIT_TEXT_JAPAN[i]);
            }

            // The unit enum value is used directly as the list index, so UNIT_TEXT_JAPAN must be
            // in the same order as ItiUnit.
            list_unit.SelectedIndex = (int)ItiApp.MainFrame.Document.m_enumUnit;
            bIsLoad = false;

            radioButtonGridToFront.Checked = ItiApp.MainFrame.Document.m_bIsGridOnTopOfObject;
            radioButtonGridToBack.Checked = !ItiApp.MainFrame.Document.m_bIsGridOnTopOfObject;
            this.label_grid_h.Text = this.label_grid_v.Text = ItiDocument.UNIT_TEXT_JAPAN[(int)ItiApp.MainFrame.Document.m_enumUnit];

            // The grid size and the allowed range of 1 to 999 pixels are converted into the
            // current unit. Every conversion is also told whether the document has a background
            // image.
            PointF ptVal = ItiDocument.GetValueInCurrentUnit(ItiApp.MainFrame.Document.m_ptGridSize.ToPointF(), (ItiApp.MainFrame.Document.BackgroundImage != null));
            PointF ptMin = ItiDocument.GetValueInCurrentUnit(new PointF(1f, 1f), (ItiApp.MainFrame.Document.BackgroundImage != null));
            PointF ptMax = ItiDocument.GetValueInCurrentUnit(new PointF(999f, 999f), (ItiApp.MainFrame.Document.BackgroundImage != null));
            // Keeps the pixel value so later unit switches convert from it and not from the
            // rounded box value.
            ptTempGridSize = ItiApp.MainFrame.Document.m_ptGridSize.ToPointF();

            // Bounds are set before Value, and Value is clamped into them, because a NumericUpDown
            // rejects a value outside its range. For example, a converted 0.5 with a minimum of 1
            // is shown as 1.
            num_grid_h.Minimum = Convert.ToDecimal(ptMin.X);
            num_grid_v.Minimum = Convert.ToDecimal(ptMin.Y);
            num_grid_h.Maximum = Convert.ToDecimal(ptMax.X);
            num_grid_v.Maximum = Convert.ToDecimal(ptMax.Y);
            num_grid_h.Value = Convert.ToDecimal((ptVal.X < ptMin.X ? ptMin.X : ptVal.X > ptMax.X ? ptMax.X : ptVal.X));
            num_grid_v.Value = Convert.ToDecimal((ptVal.Y < ptMin.Y ? ptMin.Y : ptVal.Y > ptMax.Y ? ptMax.Y : ptVal.Y));
            lalSelectColor.BackColor = ItiApp.MainFrame.Document.m_colorGrid;

            // Each radio is checked when the stored mode equals its value, so a stored value
            // matching none leaves that group unchecked.
            ItiAlignLocatin nHVMode = (ItiAlignLocatin)ItiRegistry.AutoValue.AlignLocation;
            ItiEqualSize nEqualMode = (ItiEqualSize)ItiRegistry.AutoValue.EqualSize;
            radioAlignFirst.Checked = nHVMode == ItiAlignLocatin.First;
            radioAlignLast.Checked = nHVMode == ItiAlignLocatin.Last;
            radioAlignMost.Checked = nHVMode == ItiAlignLocatin.Most;
            radioEqualFirst.Checked = nEqualMode == ItiEqualSize.First;
            radioEqualLast.Checked = nEqualMode == ItiEqualSize.Last;

            // Set again because the block above cleared it; without it the reference checkboxes'
            // handlers would count these assignments as edits.
            bIsLoad = true;
            chk_show_location_ref.Checked = ItiRegistry.AutoValue.ItiShowAlignHandle;
            chk_show_size_ref.Checked = ItiRegistry.AutoValue.ItiShowSizeHandle;

            // The mode radios are enabled only while their reference marker is shown, the same
            // rule the checkbox handlers apply on user changes.
            radioAlignLast.Enabled = radioAlignFirst.Enabled = radioAlignMost.Enabled = chk_show_location_ref.Checked;
            radioEqualLast.Enabled = radioEqualFirst.Enabled = chk_show_size_ref.Checked;

            bIsLoad = false;
        }

        /// <summary>
        /// 手動設定ラジオボタンが選択されているかどうかを調べて
        /// コンポーネントを活性化/非活性化します。<br/>
        /// 初期値設定を変更したかどうかの判断もここで行う。
        /// </summary>
        private void UpdateControl()
        {
            // In automatic mode every tabPage1 child except the two mode radios is disabled.
            // groupBox7 holds all the attribute controls, so disabling it disables them all.
            if (radioButtonAutoSettings.Checked)
            {
                foreach (Control c in this.tabPage1.Controls)
                {
                    if (c.Name != "radioButtonAutoSettings" && c.Name != "radioButtonManualSettings" && c.Name != "buttonSet" && c.Name != "buttonCancel")
                    {
                        c.Enabled = false;
                    }
                }
                // The swatch shows the plain control colour. apply_settings treats exactly that
                // colour as no choice and does not store it.
                labelFontColor.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
            }
            else
            {
                foreach (Control c in this.tabPage1.Controls)
                {
                    if (c.Name != "radioButtonAutoSettings" && c.Name != "radioButtonManualSettings")
                    {
                        c.Enabled = true;
                    }
                }
                // Manual mode shows the stored font colour again.
                labelFontColor.BackColor = ItiRegistry.Default.FontColor;

                // While auto-size is checked, the size combo and the no-wrap box are disabled.
                // checkBoxFontSizeAuto_CheckedChanged_1 applies the same rule on user changes.
                if (checkBoxFontSizeAuto.Checked)
                {
                    checkBoxNoWrap.Enabled = false;
                    comboBoxFontSize.Enabled = false;
                }
                else
                {
                    checkBoxNoWrap.Enabled = true;
                    comboBoxFontSize.Enabled = true;
                }

                // Index 3 is the last horizontal alignment item; while it is selected, the
                // letter-spacing box is disabled.
                if (comboBoxAlignHor.SelectedIndex == 3)
                {
                    numericUpDownLetterDistance.Enabled = false;
                }
                else
                {
                    numericUpDownLetterDistance.Enabled = true;
                }

                comboBoxCurrencySymbol.Enabled = checkBoxIsUsingCurrencySign.Checked;
            }
            // This also runs during Load, where bIsLoad makes it disable the apply button.
            UpdateApplyBtn();
        }

        /// <summary>
        /// 「適用」ボタンの活性状態を切り替えます。
        /// </summary>
        private void UpdateApplyBtn()
        {
            // While loading, the button is disabled and bIsModified is left unchanged.
            if (bIsLoad)
            {
                btn_apply.Enabled = false;
                return;
            }
            // Any call outside loading counts as an edit, even when the value ends up where it
            // started.
            btn_apply.Enabled = bIsModified = true;
        }

        /// <summary>
        /// 初期値設定と環境設定を適用します。
        /// </summary>
        /// <returns></returns>
        private bool apply_settings()
        {
            // 結果をレジストリに保存する
            ItiRegistry.AutoValue.InitsettingAuto = radioButtonAutoSettings.Checked;

            // In automatic mode the text defaults are copied from an existing rectangle object
            // instead of from the controls.
            bool isAllObjectParameterSame = ItiRegistry.AutoValue.InitsettingAuto;
            ItiRect rectForAdjust = null;
            // The loop keeps overwriting rectForAdjust, so the last ItiRect in m_listObjects is
            // the one used.
            foreach (ItiDrawObject io in ItiApp.MainFrame.Document.m_listObjects)
            {
                if (io is ItiRect)
                {
                    rectForAdjust = (ItiRect)io;
                }
            }
            // With no rectangle in the document, the control values are used even in automatic
            // mode.
            if (rectForAdjust == null)
            {
                isAllObjectParameterSame = false;
            }

            ItiRegistry.Default.CharDistance = isAllObjectParameterSame ? rectForAdjust.CharDistance : Convert.ToInt32(numericUpDownLetterDistance.Value);
            ItiRegistry.Default.LineSpace = isAllObjectParameterSame ? rectForAdjust.LineSpace : Convert.ToInt32(numericUpDownLineSpace.Value);
            ItiRegistry.Default.AlignTextVertical = isAllObjectParameterSame ? (int)rectForAdjust.AlignTextVertical : comboBoxAlignVer.SelectedIndex;
            ItiRegistry.Default.AlignTextHorizon = isAllObjectParameterSame ? (int)rectForAdjust.AlignTextHorizon : comboBoxAlignHor.SelectedIndex;

            // The style is built from the checkboxes here but stored only after the font name and
            // size checks below pass.
            FontStyle fontStyle = FontStyle.Regular;
            fontStyle = checkBoxFontStrike.Checked ? fontStyle | FontStyle.Strikeout : fontStyle;
            fontStyle = checkBoxUnderline.Checked ? fontStyle | FontStyle.Underline : fontStyle;
            fontStyle = checkBoxFontItalic.Checked ? fontStyle | FontStyle.Italic : fontStyle;
            fontStyle = checkBoxFontBold.Checked ? fontStyle | FontStyle.Bold : fontStyle;

            ItiRegistry.Default.FontAutoSize = isAllObjectParameterSame ? rectForAdjust.FontAutoSize : checkBoxFontSizeAuto.Checked;

            // The plain control colour is the placeholder shown in automatic mode, so it is never
            // written as the font colour.
            Color fColor = isAllObjectParameterSame ? rectForAdjust.fontColor : labelFontColor.BackColor;
            if (fColor != System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control))
            {	// バックグラウンドカラーで表現してるので直しましたヨ
                ItiRegistry.Default.FontColor = fColor;
            }

            // The typed font name must be one of the combo items. Otherwise a message is shown and
            // the method returns false, which keeps OK from closing.
            string strFontName = comboBoxFontName.Text;
            if (!comboBoxFontName.Items.Contains(strFontName))
            {
                MessageBox.Show(Resources.InvalidFontName, Application.ProductName);
                return false;
            }

            float val = 0;
            // The size is truncated to a whole number and written back before parsing; for
            // example, "10.7" becomes "10".
            double val2 = Math.Floor(Convert.ToSingle(comboBoxFontSize.Text));
            comboBoxFontSize.Text = Convert.ToString(val2);
            if (!float.TryParse(comboBoxFontSize.Text, out val))
            {
                MessageBox.Show(Resources.InvalidFontSize, Application.ProductName);
                return false;
            }
            // Valid sizes are 1 through 999. On failure the text is reset to 1 when there is no
            // rectangle, to 1 when the rectangle's size is below 1, and otherwise to the
            // rectangle's size.
            if (val < 1 || val >= 1000)
            {
                MessageBox.Show(Resources.InvalidFontSizeRange, Application.ProductName);
                if (rectForAdjust == null)
                    comboBoxFontSize.Text = 1f.ToString();
                else if (rectForAdjust.fontSize < 1)
                    comboBoxFontSize.Text = 1f.ToString();
                else
                    comboBoxFontSize.Text = rectForAdjust.fontSize.ToString();
                return false;
            }

            ItiRegistry.Default.FontStyle = isAllObjectParameterSame ? rectForAdjust.fontStyle : fontStyle;
            ItiRegistry.Default.FontName = isAllObjectParameterSame ? rectForAdjust.fontName : strFontName;
            ItiRegistry.Default.FontSize = isAllObjectParameterSame ? rectForAdjust.fontSize : val;

            // An unchecked currency sign is stored as -1, which Load maps back to an unchecked
            // box.
            ItiRegistry.Default.Currency = isAllObjectParameterSame ? (int)rectForAdjust.m_enumCurrencyIdx : (checkBoxIsUsingCurrencySign.Checked ? comboBoxCurrencySymbol.SelectedIndex : -1);
            ItiRegistry.Default.Use1000 = isAllObjectParameterSame ? rectForAdjust.m_bUseComma : checkBoxSign1000.Checked;
            ItiRegistry.Default.DecimalRound = isAllObjectParameterSame ? (int)rectForAdjust.m_enumRound : comboBoxRoundMethod.SelectedIndex;
            ItiRegistry.Default.DecimalPoint = isAllObjectParameterSame ? (int)rectForAdjust.m_enumNumPoint : comboBoxNumOfDecimalPoint.SelectedIndex;
            ItiRegistry.Default.StringVertical = isAllObjectParameterSame ? rectForAdjust.Vertical : radioButtonFontDirectVertical.Checked;
            ItiRegistry.Default.NoBackInPrint = isAllObjectParameterSame ? rectForAdjust.m_bNoBackInPrint : checkBoxNoBackInPrint.Checked;
            ItiRegistry.Default.NoWrap = isAllObjectParameterSame ? rectForAdjust.NoWrap : checkBoxNoWrap.Checked;
            ItiRegistry.Default.DecimalTransparent = isAllObjectParameterSame ? rectForAdjust.m_nTransparent : Convert.ToInt32(numericUpDownTransparency.Value);
            ItiRegistry.Default.HideZero = isAllObjectParameterSame ? rectForAdjust.m_bHideZero : chkHideZero.Checked;

            // The unit index is stored before the comparison below, so bromanChanged is true while
            // the document still holds the previous unit.
            ItiRegistry.AutoValue.PrintAdjustUnit = list_unit.SelectedIndex;

            bool bromanChanged = ItiApp.MainFrame.Document.m_enumUnit != (ItiUnit)ItiRegistry.AutoValue.PrintAdjustUnit;

            ItiApp.MainFrame.Document.m_enumUnit = ((ItiUnit)ItiRegistry.AutoValue.PrintAdjustUnit);
            ItiApp.MainFrame.Document.m_bIsGridOnTopOfObject = radioButtonGridToFront.Checked;
            // The grid boxes are read in the newly selected unit and converted back to pixels for
            // the document.
            PointF ptGrid = ItiDocument.GetValueInPixel(new PointF(Convert.ToSingle(num_grid_h.Value), Convert.ToSingle(num_grid_v.Value)));
            ItiApp.MainFrame.Document.m_ptGridSize = new SizeF(ptGrid.X, ptGrid.Y);
            ItiApp.MainFrame.Document.m_colorGrid = lalSelectColor.BackColor;

            // First is the default; Last or Most replaces it when its radio is checked.
            ItiAlignLocatin nHVMode = ItiAlignLocatin.First;
            ItiEqualSize nEqualMode = ItiEqualSize.First;
            if (radioAlignLast.Checked) { nHVMode = ItiAlignLocatin.Last; }
            if (radioAlignMost.Checked) { nHVMode = ItiAlignLocatin.Most; }
            if (radioEqualLast.Checked) { nEqualMode = ItiEqualSize.Last; }
            ItiRegistry.AutoValue.AlignLocation = (int)nHVMode;
            ItiRegistry.AutoValue.EqualSize = (int)nEqualMode;
            ItiRegistry.AutoValue.ItiShowAlignHandle = chk_show_location_ref.Checked;
            ItiRegistry.AutoValue.ItiShowSizeHandle = chk_show_size_ref.Checked;

            ItiRegistry.AutoValue.ShowStartUpDialog = chk_Show_StartWindow.Checked;
            ItiRegistry.AutoValue.ShowTutorialAtStart = chk_Show_Tutorial.Checked;
            ItiRegistry.AutoValue.InputTextStatus = chk_InputStringWithKeyDown.Checked;
            ItiRegistry.AutoValue.TabSelectFront = rdSelectFront.Checked;
            ItiApp.MainFrame.Document.m_bIsBookPrintMode = rdPrintTableInShow.Checked;

            // When the main frame has a background image, the document is flagged as modified.
            if (ItiApp.MainFrame.BackgroundImage != null)
            {
                ItiApp.MainFrame.Document.IsModified = true;
            }
            // Rulers are redrawn only when the unit changed; the workspace, tool strip and status
            // bar are refreshed every time.
            if (bromanChanged)
            {
                ItiApp.MainFrame.HorizontalRuler.Invalidate();
                ItiApp.MainFrame.VerticalRuler.Invalidate();
            }
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.UpdateToolStrip();
            ItiApp.MainFrame.UpdateStatusBar();
            return true;
        }

        #region イベントハンドラ
        /// <summary>
        /// Wired only to the automatic radio, but checking the manual radio unchecks it, so this
        /// runs for either choice.
        /// </summary>
        private void radioButtonAutoSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (bIsLoad)
                return;
            UpdateControl();
        }

        private void labelFontColor_Click(object sender, EventArgs e)
        {
            // The dialog starts at the current swatch colour; only OK changes the colour and
            // counts as an edit.
            ColorDialog cD = new ColorDialog();
            cD.ShowHelp = true;
            cD.Color = labelFontColor.BackColor;
            if (cD.ShowDialog() == DialogResult.OK)
            {
                labelFontColor.BackColor = cD.Color;
                UpdateApplyBtn();
            }
        }

        /// <summary>
        /// 対象となるカラーオブジェクト選択時に<br/>
        /// カラーパレットを表示させる。
        /// </summary>
        private void lalSelectColor_Click(object sender, EventArgs e)
        {
            // Unlike the font colour swatch, this counts as an edit even when the dialog is
            // cancelled.
            ColorDialog cD = new ColorDialog();
            cD.ShowHelp = true;
            cD.Color = lalSelectColor.BackColor;
            if (cD.ShowDialog() == DialogResult.OK)
            {
                lalSelectColor.BackColor = cD.Color;
            }
            UpdateApplyBtn();
        }

        private void list_unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bIsLoad)
            {
                return;
            }
            // The conversions read the unit from the document, so the selected unit is set
            // temporarily and the previous one restored. The document unit itself changes only in
            // apply_settings.
            ItiUnit prevUnit = ItiApp.MainFrame.Document.m_enumUnit;
            ItiApp.MainFrame.Document.m_enumUnit = ((ItiUnit)list_unit.SelectedIndex);
            // Converts from the pixel value in ptTempGridSize and from the 1 to 999 pixel range,
            // then clamps the shown values the same way load_tabpage2 does.
            PointF ptGridSize = ItiDocument.GetValueInCurrentUnit(ptTempGridSize, (ItiApp.MainFrame.Document.BackgroundImage != null));
            PointF ptMin = ItiDocument.GetValueInCurrentUnit(new PointF(1f, 1f), (ItiApp.MainFrame.Document.BackgroundImage != null));
            PointF ptMax = ItiDocument.GetValueInCurrentUnit(new PointF(999f, 999f), (ItiApp.MainFrame.Document.BackgroundImage != null));
            ItiApp.MainFrame.Document.m_enumUnit = (prevUnit);

            num_grid_h.Minimum = Convert.ToDecimal(ptMin.X);
            num_grid_v.Minimum = Convert.ToDecimal(ptMin.Y);
            num_grid_h.Maximum = Convert.ToDecimal(ptMax.X);
            num_grid_v.Maximum = Convert.ToDecimal(ptMax.Y);
            num_grid_h.Value = Convert.ToDecimal((ptGridSize.X < ptMin.X ? ptMin.X : ptGridSize.X > ptMax.X ? ptMax.X : ptGridSize.X));
            num_grid_v.Value = Convert.ToDecimal((ptGridSize.Y < ptMin.Y ? ptMin.Y : ptGridSize.Y > ptMax.Y ? ptMax.Y : ptGridSize.Y));

            this.label_grid_h.Text = this.label_grid_v.Text = ItiDocument.UNIT_TEXT_JAPAN[list_unit.SelectedIndex];
            UpdateApplyBtn();
        }

        /// <summary>
        /// Enterキーでグリッド間隔の入力値を確定する
        /// </summary>
        private void num_grid_h_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a plain Enter commits; with modifier keys held, KeyData differs from
            // Keys.Return.
            if (e.KeyData != Keys.Return)
            {
                return;
            }

            // Stores the current box values as pixels in the chosen unit, so a following unit
            // change converts this new value.
            ItiUnit prevUnit = ItiApp.MainFrame.Document.m_enumUnit;
            ItiApp.MainFrame.Document.m_enumUnit = ((ItiUnit)list_unit.SelectedIndex);
            ptTempGridSize = ItiDocument.GetValueInPixel(new PointF(Convert.ToSingle(num_grid_h.Value), Convert.ToSingle(num_grid_v.Value)));
            ItiApp.MainFrame.Document.m_enumUnit = (prevUnit);
            UpdateApplyBtn();
        }

        private void num_grid_h_GotFocus(object sender, EventArgs e)
        {
            prevGridVal = new PointF(Convert.ToSingle(num_grid_h.Value), Convert.ToSingle(num_grid_v.Value));
        }

        private void num_grid_h_LostFocus(object sender, EventArgs e)
        {
            // The same commit as on Enter. The edit flag is raised only when either box differs
            // from the values saved on focus.
            ItiUnit prevUnit = ItiApp.MainFrame.Document.m_enumUnit;
            ItiApp.MainFrame.Document.m_enumUnit = ((ItiUnit)list_unit.SelectedIndex);
            ptTempGridSize = ItiDocument.GetValueInPixel(new PointF(Convert.ToSingle(num_grid_h.Value), Convert.ToSingle(num_grid_v.Value)));
            ItiApp.MainFrame.Document.m_enumUnit = (prevUnit);

            if (prevGridVal.X != Convert.ToSingle(num_grid_h.Value) || prevGridVal.Y != Convert.ToSingle(num_grid_v.Value))
            {
                UpdateApplyBtn();
            }
        }

        /// <summary>
        /// Shared ValueChanged handler for all numeric boxes. It does not check bIsLoad itself;
        /// during load, UpdateApplyBtn disables the button instead.
        /// </summary>
        private void numericUpDownLineSpace_ValueChanged(object sender, EventArgs e)
        {

            UpdateApplyBtn();
        }

        private void checkBoxIsUsingCurrencySign_CheckedChanged(object sender, EventArgs e)
        {
            // When the box is checked with no symbol selected, the first symbol is chosen, so
            // SelectedIndex is at least 0 whenever the box is checked.
            if (this.checkBoxIsUsingCurrencySign.Checked)
            {
                this.comboBoxCurrencySymbol.SelectedIndex = Math.Max(0, this.comboBoxCurrencySymbol.SelectedIndex);
            }

            // This handler does not call UpdateApplyBtn itself.
            this.comboBoxCurrencySymbol.Enabled = checkBoxIsUsingCurrencySign.Checked;
        }

        private void chk_show_location_ref_CheckedChanged(object sender, EventArgs e)
        {
            if (bIsLoad)
            {
                return;
            }
            radioAlignLast.Enabled = radioAlignFirst.Enabled = radioAlignMost.Enabled = chk_show_location_ref.Checked;
            UpdateApplyBtn();
        }
        private void chk_show_size_ref_CheckedChanged(object sender, EventArgs e)
        {
            if (bIsLoad)
            {
                return;
            }
            radioEqualLast.Enabled = radioEqualFirst.Enabled = chk_show_size_ref.Checked;
            UpdateApplyBtn();
        }

        private void chk_Show_StartWindow_CheckedChanged(object sender, EventArgs e)
        {
            if (bIsLoad)
            {
                return;
            }
            UpdateApplyBtn();
        }

        #endregion イベントハンドラ

        private void checkBoxFontSizeAuto_CheckedChanged_1(object sender, EventArgs e)
        {
            // Shared by the attribute checkboxes and radios. Only the auto-size checkbox also
            // toggles the size combo and the no-wrap box; the others just count an edit. Radio
            // buttons are not CheckBox, so they go straight to UpdateApplyBtn.
            if (sender is CheckBox && ((CheckBox)sender).Name == "checkBoxFontSizeAuto")
            {
                if (bIsLoad == true)	// checkBoxFontSizeAuto_CheckedChanged_1(sender, e)が２回呼ばれるのを回避
                    return;

                //２つのチェックボックスを連携。
                if (checkBoxFontSizeAuto.Checked)
                {
                    checkBoxNoWrap.Enabled = false;
                    comboBoxFontSize.Enabled = false;
                }
                else
                {
                    checkBoxNoWrap.Enabled = true;
                    comboBoxFontSize.Enabled = true;
                }
            }
            UpdateApplyBtn();
        }

        /// <summary>
        /// 定型文のインポート
        /// </summary>
        private void btnImportString_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = Resources.FilterXML;
                // Opens in the folder last used for either import or export.
                dlg.InitialDirectory =ItiRegistry.AutoValue.PreviousXMLPath;
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Keeps the folder part of the chosen path, up to the last directory separator.
                ItiRegistry.AutoValue.PreviousXMLPath = dlg.FileName.Substring(0, dlg.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar));

                // DTDs are refused and no resolver is used when reading the file.
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                XElement xml;
                using (XmlReader reader = XmlReader.Create(dlg.FileName, settings))
                {
                    xml = XElement.Load(reader);
                }
                // Only direct children of the root named A, B, C and D are read, each into the
                // matching list. Text already in a list is skipped, so an import merges into the
                // lists rather than replacing them.
                var xmlA = from el in xml.Elements("A") select el;
                foreach (XElement el in xmlA)
                {
                    if (ItiRegistry.AutoValue.WordListFavouriteA.IndexOf(el.Value) == -1)
                    {
                        // 未登録のみ
                        ItiRegistry.AutoValue.WordListFavouriteA.Add(el.Value);
                    }
                }

                xmlA = from el in xml.Elements("B") select el;
                foreach (XElement el in xmlA)
                {
                    if (ItiRegistry.AutoValue.WordListFavouriteB.IndexOf(el.Value) == -1)
                    {
                        // 未登録のみ
                        ItiRegistry.AutoValue.WordListFavouriteB.Add(el.Value);
                    }
                }

                xmlA = from el in xml.Elements("C") select el;
                foreach (XElement el in xmlA)
                {
                    if (ItiRegistry.AutoValue.WordListFavouriteC.IndexOf(el.Value) == -1)
                    {
                        // 未登録のみ
                        ItiRegistry.AutoValue.WordListFavouriteC.Add(el.Value);
                    }
                }

                xmlA = from el in xml.Elements("D") select el;
                foreach (XElement el in xmlA)
                {
                    if (ItiRegistry.AutoValue.WordListFavouriteD.IndexOf(el.Value) == -1)
                    {
                        // 未登録のみ
                        ItiRegistry.AutoValue.WordListFavouriteD.Add(el.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                // Read and parse errors are logged with their stack trace and no message is shown.
                // Phrases added before the error stay in the lists.
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// 定型入力文エクスポート
        /// </summary>
        private void btnExportString_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = Resources.FilterXML;
                dlg.FileName = "定型文";
                dlg.InitialDirectory =ItiRegistry.AutoValue.PreviousXMLPath;
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                ItiRegistry.AutoValue.PreviousXMLPath = dlg.FileName.Substring(0, dlg.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar));

                // The root name and product attributes are fixed; the import reads children by
                // name only and ignores both.
                XElement xml = new XElement("定型文");
                xml.Add(new XAttribute("ProductName", Application.ProductName));
                xml.Add(new XAttribute("ProductVersion", Application.ProductVersion));

                // Entries are written in list order, A to D, one element per phrase, which is the
                // layout btnImportString_Click reads back.
                for (int i=0; i < ItiRegistry.AutoValue.WordListFavouriteA.Count; i++)
                {
                    xml.Add(new XElement("A", ItiRegistry.AutoValue.WordListFavouriteA[i]));
                }

                for (int i=0; i < ItiRegistry.AutoValue.WordListFavouriteB.Count; i++)
                {
                    xml.Add(new XElement("B", ItiRegistry.AutoValue.WordListFavouriteB[i]));
                }

                for (int i=0; i < ItiRegistry.AutoValue.WordListFavouriteC.Count; i++)
                {
                    xml.Add(new XElement("C", ItiRegistry.AutoValue.WordListFavouriteC[i]));
                }

                for (int i=0; i < ItiRegistry.AutoValue.WordListFavouriteD.Count; i++)
                {
                    xml.Add(new XElement("D", ItiRegistry.AutoValue.WordListFavouriteD[i]));
                }

                xml.Save(dlg.FileName);
                xml.RemoveAll();
                xml = null;
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // The dialog stays open when validation fails, so the user can correct the input.
            if (apply_settings())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        private void btn_apply_Click(object sender, EventArgs e)
        {
            // The button is disabled whatever apply_settings returns.
            apply_settings();
            btn_apply.Enabled = false;
        }

        /// <summary>
        /// 文字サイズコンボに編集前の値を記録しておく
        /// </summary>
        private void comboBoxFontSize_GotFocus(object sender, EventArgs e)
        {
            // Remembers the size before editing so that an unparsable entry can be reverted to it.
            try
            {
                fPrevFontSize = Convert.ToSingle(comboBoxFontSize.Text);
            }
            catch (Exception)
            {
                fPrevFontSize = 1f;
            }
        }

        /// <summary>
        /// 文字サイズコンボの値のチェック
        /// </summary>
        private void comboBoxFontSize_LostFocus(object sender, EventArgs e)
        {
            // Skipped during Load. Setting bIsLoad also blocks nested calls while this check and
            // its message boxes run.
            if (bIsLoad == true)
                return;
            bIsLoad = true;

            float val = 1;
            try
            {
                val = Convert.ToSingle(comboBoxFontSize.Text);
                // Out-of-range sizes are clamped (0.5 becomes 1 and 1200 becomes 999), and the
                // clamped value becomes the accepted size.
                if (val < 1 || val >= 1000)
                {
                    MessageBox.Show(Resources.InvalidFontSizeRange, Application.ProductName);
                    val = val < 1 ? 1 : 999;
                }

                fPrevFontSize = val;
            }
            catch (Exception)
            {
                // Unparsable text reverts to the size accepted before.
                MessageBox.Show(Resources.InvalidFontSize, Application.ProductName);

                val = fPrevFontSize;
            }

            // The combo always ends up showing fPrevFontSize, which here holds either the newly
            // accepted size or the earlier one.
            comboBoxFontSize.Text = Convert.ToString(fPrevFontSize);

            bIsLoad = false;
        }

        /// <summary>
        /// 文字サイズコンボ上でのキー入力
        /// </summary>
        private void comboBoxFontSize_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same check as leaving the box.
            if (e.KeyCode == Keys.Return)
            {
                comboBoxFontSize_LostFocus(sender, new EventArgs());
            }
        }

        private void comboBoxAlignHor_SelectedValueChanged(object sender, EventArgs e)
        {
            // Counts an edit only when the text differs from the one recorded by the last click on
            // any combo. A change with no earlier click compares against the empty initial value.
            if (sender is ComboBox)
            {
                if (strPrevValue != ((ComboBox)sender).Text)
                {
                    UpdateApplyBtn();
                }
            }
        }

        /// <summary>
        /// Records the combo's text on click, before the user picks a new entry.
        /// </summary>
        private void comboBoxNumOfDecimalPoint_Click(object sender, EventArgs e)
        {
            if (sender is ComboBox)
            {
                strPrevValue = ((ComboBox)sender).Text;
            }
        }
    }
}
