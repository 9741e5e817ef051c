/*
 * Fills the rectangle property sheet from one or more selected rect objects, and writes the user's
 * auto-size, bold, italic and underline choices back to them. LoadMainInfo keeps the list in
 * m_itiListRect. For each property it shows the value when every rect agrees, and a blank, cleared
 * or indeterminate state when they differ. It sets IsLoading to true, and each handler here
 * returns at once while that flag is set, so filling the controls does not write back to the
 * objects. The handlers then change either the shared text editor (when it is in EDITING state) or
 * every rect in m_itiListRect, and then update the ItiRegistry.AutoValue defaults.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Alrinex.PropSheet
{

    internal partial class ItiPrpRect : Form, InterfaceObjectProperty
    {
        /// <summary>
        /// Needs at least one rect, because element 0 is read straight away. An empty list throws
        /// ArgumentOutOfRangeException, which the outer catch logs, and every control after that
        /// point keeps its old value. Most properties follow one pattern: compare each rect with
        /// the one before it, and if all pairs match, show the first rect's value. With a single
        /// rect the compare loops do not run, so its own values are always shown.
        /// </summary>
        private void LoadMainInfo(List<Objects.ItiRect> itilistRect)
        {
            try
            {
                // IsLoading is set to true again before each group of controls, and nothing in
                // this method clears it. While it is true, the CheckedChanged handlers below
                // ignore the programmatic changes made here.
                IsLoading = true;
                m_itiListRect = itilistRect;
                bool bSame = true;
                // IsSameFontFormat gives one int per font aspect. The merge below turns any index
                // where two rects disagree into -1, and -1 then stays for the rest of the loop.
                // Example: rects giving 1 and 0 at index 1 leave isSub[1] = -1, so the size combo
                // is cleared.
                int[] isSub = m_itiListRect[0].IsSameFontFormat();
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    int[] n = m_itiListRect[i].IsSameFontFormat();
                    // Indexes 0 to 7 are merged, so every array returned by IsSameFontFormat must
                    // have at least 8 entries.
                    for (int j = 0; j < 8; j++)
                    {
                        if (isSub[j] != n[j])
                            isSub[j] = -1;
                    }
                }

                IsLoading = true;

                // A name belongs to one object, so a multi-selection shows an empty name box.
                if (m_itiListRect.Count > 1)
                    txt_name.Text = "";
                else
                    txt_name.Text = m_itiListRect[0].Name;

                // Name, size and colour are shown only when the merged code is exactly 1. The
                // bold, italic, underline and strikeout flags below accept any value of 0 or more.
                if (isSub[0] == 1)
                    comboBoxFontName.Text = m_itiListRect[0].fontName;
                else
                    comboBoxFontName.SelectedIndex = -1;

                IsLoading = true;

                if (isSub[1] == 1)
                    comboBoxFontSize.Text = m_itiListRect[0].fontSize.ToString() + "";
                else
                    comboBoxFontSize.SelectedIndex = -1;
                // The Enabled state comes from checkBoxFontSizeAuto as it stands at this moment,
                // before the auto-size group further down sets it for this selection.
                comboBoxFontSize.Enabled = !checkBoxFontSizeAuto.Checked;

                IsLoading = true;

                if (isSub[2] == 1)
                    labelFontColor.BackColor = m_itiListRect[0].fontColor;
                else
                    labelFontColor.BackColor = System.Drawing.SystemColors.InactiveBorder;

                IsLoading = true;

                // When the rects agree, the flag is read from the first rect's fontStyle bit mask.
                // When they differ, the box goes to Indeterminate.
                if (isSub[3] >= 0)
                    checkBoxFontBold.CheckState = (m_itiListRect[0].fontStyle & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold ? CheckState.Checked : CheckState.Unchecked;
                else
                    checkBoxFontBold.CheckState = CheckState.Indeterminate;

                IsLoading = true;

                if (isSub[4] >= 0)
                    checkBoxFontItalic.CheckState = (m_itiListRect[0].fontStyle & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic ? CheckState.Checked : CheckState.Unchecked;
                else
                    checkBoxFontItalic.CheckState = CheckState.Indeterminate;

                IsLoading = true;

                if (isSub[5] >= 0)
                    checkBoxFontUnderline.CheckState = (m_itiListRect[0].fontStyle & System.Drawing.FontStyle.Underline) == System.Drawing.FontStyle.Underline ? CheckState.Checked : CheckState.Unchecked;
                else
                    checkBoxFontUnderline.CheckState = CheckState.Indeterminate;

                IsLoading = true;

                if (isSub[6] >= 0)
                    checkBoxFontStrike.CheckState = (m_itiListRect[0].fontStyle & System.Drawing.FontStyle.Strikeout) == System.Drawing.FontStyle.Strikeout ? CheckState.Checked : CheckState.Unchecked;
                else
                    checkBoxFontStrike.CheckState = CheckState.Indeterminate;

                IsLoading = true;

                bSame = true;
                // Comparing each neighbour pair is enough to prove all rects are equal, because
                // equality carries from pair to pair.
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].Vertical != m_itiListRect[i - 1].Vertical)
                    {
                        bSame = false;
                        break;
                    }
                }
                if (bSame)
                {
                    radioButtonFontDirectVertical.Checked = m_itiListRect[0].Vertical;
                    radioButtonFontDirectNormal.Checked = !m_itiListRect[0].Vertical;
                }
                else
                {
                    // With mixed directions neither radio button is checked, so neither direction
                    // is shown as selected.
                    if (m_itiListRect.Count > 1)
                    {
                        radioButtonFontDirectVertical.Checked = false;
                        radioButtonFontDirectNormal.Checked = false;
                    }
                }

                IsLoading = true;
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].FontAutoSize != m_itiListRect[i - 1].FontAutoSize)
                    {
                        bSame = false;
                        break;
                    }
                }
                if (bSame)
                {
                    IsLoading = true;
                    // CheckBox.Checked is true for both Checked and Indeterminate, so the three
                    // controls below stay enabled only when auto-size is Unchecked.
                    checkBoxFontSizeAuto.CheckState = m_itiListRect[0].FontAutoSize ? CheckState.Checked : CheckState.Unchecked;
                    IsLoading = true;
                    checkBoxNoWrap.Enabled = !checkBoxFontSizeAuto.Checked;
                    btnFontSizeIncrease.Enabled = !checkBoxFontSizeAuto.Checked;
                    btnFontSizeDecrease.Enabled = !checkBoxFontSizeAuto.Checked;
                }
                else
                {
                    IsLoading = true;
                    // Mixed auto-size gives Indeterminate, which reads as Checked, so no-wrap and
                    // the size buttons are disabled for a mixed selection.
                    checkBoxFontSizeAuto.CheckState = CheckState.Indeterminate;
                    IsLoading = true;
                    checkBoxNoWrap.Enabled = !checkBoxFontSizeAuto.Checked;
                    btnFontSizeIncrease.Enabled = !checkBoxFontSizeAuto.Checked;
                    btnFontSizeDecrease.Enabled = !checkBoxFontSizeAuto.Checked;

                }


                IsLoading = true;
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].AlignTextVertical != m_itiListRect[i - 1].AlignTextVertical)
                    {
                        bSame = false;
                        break;
                    }
                }
                // Agreeing rects show their shared alignment, while mixed ones pass
                // ItiTextAlignment.none to SetAlignVertical.
                if (bSame)
                    SetAlignVertical(m_itiListRect[0].AlignTextVertical);
                else
                {
                    if (m_itiListRect.Count > 1)
                        SetAlignVertical(Objects.ItiTextAlignment.none);
                }

                IsLoading = true;
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].AlignTextHorizon != m_itiListRect[i - 1].AlignTextHorizon)
                    {
                        bSame = false;
                        break;
                    }
                }
                if (bSame)
                    SetAlignHorizonal(m_itiListRect[0].AlignTextHorizon);
                else
                {
                    if (m_itiListRect.Count > 1)
                        SetAlignHorizonal(Objects.ItiTextAlignment.none);
                }

                IsLoading = true;
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].LineSpace != m_itiListRect[i - 1].LineSpace)
                    {
                        bSame = false;
                        break;
                    }
                }
                if (bSame)
                    numericUpDownLineSpace.Value = Convert.ToDecimal(m_itiListRect[0].LineSpace);
                else
                {
                    if (m_itiListRect.Count > 1)
                        numericUpDownLineSpace.Text = "";
                }

                IsLoading = true;
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].CharDistance != m_itiListRect[i - 1].CharDistance)
                    {
                        bSame = false;
                        break;
                    }
                }
                if (bSame)
                    numericUpDownLetterDistance.Value = Convert.ToDecimal(m_itiListRect[0].CharDistance);
                else
                {
                    if (m_itiListRect.Count > 1)
                        numericUpDownLetterDistance.Text = "";
                }


                IsLoading = true;
                // Loads the field items before the link settings below, because the checks read
                // comboBoxField.Items.Count.
                LoadTableData();
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].TableFieldIndex != m_itiListRect[i - 1].TableFieldIndex)
                    {
                        bSame = false;
                        break;
                    }
                }
                // TableFieldIndex is used as one-based, with 0 meaning not linked. Example: index
                // 3 with 5 items selects item 2 and checks the link box. Index 0 selects item 0
                // (through Math.Max) and leaves the link box unchecked, which disables the combo.
                if (bSame && comboBoxField.Items.Count > 0 && comboBoxField.Items.Count > m_itiListRect[0].TableFieldIndex - 1)
                {
                    comboBoxField.SelectedIndex = Math.Max(0, m_itiListRect[0].TableFieldIndex - 1);
                    IsLoading = true;
                    checkBoxLinkTable.CheckState = m_itiListRect[0].TableFieldIndex > 0 ? CheckState.Checked : CheckState.Unchecked;
                    IsLoading = true;
                    comboBoxField.Enabled = checkBoxLinkTable.CheckState == CheckState.Checked;
                }
                else if (bSame && comboBoxField.Items.Count > 0 && comboBoxField.Items.Count < m_itiListRect[0].TableFieldIndex)
                {
                    // This branch runs when the index points past the last item. Example: 3 items
                    // and index 5 append a char with code 65 + 5 - 1 = 69 at position 3, and that
                    // new item is selected.
                    comboBoxField.Items.Insert(comboBoxField.Items.Count, (char)(65 + m_itiListRect[0].TableFieldIndex - 1));
                    comboBoxField.SelectedIndex = comboBoxField.Items.Count - 1;
                    IsLoading = true;
                    checkBoxLinkTable.CheckState = m_itiListRect[0].TableFieldIndex > 0 ? CheckState.Checked : CheckState.Unchecked;
                    IsLoading = true;
                    comboBoxField.Enabled = checkBoxLinkTable.CheckState == CheckState.Checked;
                }
                else if (m_itiListRect.Count > 1 && comboBoxField.Items.Count > 0)
                {
                    // With a mixed link state across several rects, both controls stay enabled,
                    // with no field selected and the link box Indeterminate.
                    IsLoading = true;
                    checkBoxLinkTable.Enabled = comboBoxField.Enabled = true;
                    IsLoading = true;
                    comboBoxField.SelectedIndex = -1;
                    IsLoading = true;
                    checkBoxLinkTable.CheckState = CheckState.Indeterminate;
                }
                else
                {
                    // Reached when the combo has no items, or when one rect's index is not shown
                    // by the branches above. Linking is then disabled and unchecked.
                    checkBoxLinkTable.Enabled = comboBoxField.Enabled = false;
                    IsLoading = true;
                    checkBoxLinkTable.CheckState = CheckState.Unchecked;
                }


                IsLoading = true;
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].Trim != m_itiListRect[i - 1].Trim)
                    {
                        bSame = false;
                        break;
                    }
                }
                if (bSame)
                    chk_trim.CheckState = m_itiListRect[0].Trim ? CheckState.Checked : CheckState.Unchecked;
                else
                {
                    if (m_itiListRect.Count > 1)
                        chk_trim.CheckState = CheckState.Indeterminate;
                }



                IsLoading = true;
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].NumericConvertState != m_itiListRect[i - 1].NumericConvertState)
                    {
                        bSame = false;
                        break;
                    }
                }
                if (bSame)
                {
                    // The checkbox means some conversion is set. The two radio buttons show which
                    // one: FULL or HALF. NONE leaves both unchecked.
                    chk_Half_Fulll_Num.CheckState = m_itiListRect[0].NumericConvertState == Objects.CONVERT_HALF2FULL.NONE ? CheckState.Unchecked : CheckState.Checked;
                    rd_num_full.Checked = m_itiListRect[0].NumericConvertState == Objects.CONVERT_HALF2FULL.FULL;
                    rd_num_half.Checked = m_itiListRect[0].NumericConvertState == Objects.CONVERT_HALF2FULL.HALF;
                }
                else
                {

                    if (m_itiListRect.Count > 1)
                    {
                        chk_Half_Fulll_Num.CheckState = CheckState.Indeterminate;
                        // With mixed conversion states the box is Indeterminate and neither
                        // direction is chosen.
                        rd_num_full.Checked = rd_num_half.Checked = false;
                    }
                }



                IsLoading = true;
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].NoWrap != m_itiListRect[i - 1].NoWrap)
                    {
                        bSame = false;
                        break;
                    }
                }
                if (bSame)
                    checkBoxNoWrap.CheckState = m_itiListRect[0].NoWrap ? CheckState.Checked : CheckState.Unchecked;
                else
                {
                    if (m_itiListRect.Count > 1)
                        checkBoxNoWrap.CheckState = CheckState.Indeterminate;
                }

                IsLoading = true;
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].IsPrinted != m_itiListRect[i - 1].IsPrinted)
                    {
                        bSame = false;
                        break;
                    }
                }
                if (bSame)
                    chk_print.CheckState = m_itiListRect[0].IsPrinted ? CheckState.Checked : CheckState.Unchecked;
                else
                {
                    if (m_itiListRect.Count > 1)
                        chk_print.CheckState = CheckState.Indeterminate;
                }

                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].SetLockRegion != m_itiListRect[i - 1].SetLockRegion)
                    {
                        bSame = false;
                        break;
                    }
                }
                // Unlike the groups around it, this group does not set IsLoading again first. It
                // relies on the flag still being true from the previous group.
                if (bSame)
                    chk_fix.CheckState = m_itiListRect[0].SetLockRegion ? CheckState.Checked : CheckState.Unchecked;
                else
                {
                    if (m_itiListRect.Count > 1)
                        chk_fix.CheckState = CheckState.Indeterminate;
                }


                IsLoading = true;
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].m_bNoBackInPrint != m_itiListRect[i - 1].m_bNoBackInPrint)
                    {
                        bSame = false;
                        break;
                    }
                }
                if (bSame)
                    checkBoxNoBackground.CheckState = m_itiListRect[0].m_bNoBackInPrint ? CheckState.Checked : CheckState.Unchecked;
                else
                {
                    if (m_itiListRect.Count > 1)
                        checkBoxNoBackground.CheckState = CheckState.Indeterminate;
                }


                IsLoading = true;
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].m_nTransparent != m_itiListRect[i - 1].m_nTransparent)
                    {
                        bSame = false;
                        break;
                    }
                }
                if (bSame)
                {
                    // Text is written after Value so that the box displays the new number. The
                    // mixed branch below keeps the first rect's Value but blanks the text.
                    num_clarity.Value = Convert.ToDecimal(m_itiListRect[0].m_nTransparent);
                    IsLoading = true;
                    num_clarity.Text = num_clarity.Value.ToString();
                }
                else
                {
                    if (m_itiListRect.Count > 1)
                    {
                        IsLoading = true;
                        num_clarity.Value = Convert.ToDecimal(m_itiListRect[0].m_nTransparent);
                        IsLoading = true;
                        num_clarity.Text = "";
                    }
                }

                IsLoading = true;
                // The trackbar has no blank state, so it always shows the first rect's
                // transparency, even for a mixed selection. Convert.ToInt32 throws if the value is
                // outside the int range.
                track_clarity.Value = Convert.ToInt32(m_itiListRect[0].m_nTransparent);


                IsLoading = true;
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].Curl != m_itiListRect[i - 1].Curl)
                    {
                        bSame = false;
                        break;
                    }
                }
                if (bSame)
                {
                    num_curl.Value = Convert.ToDecimal(m_itiListRect[0].Curl);
                    IsLoading = true;
                    num_curl.Text = num_curl.Value.ToString();
                }
                else
                {
                    if (m_itiListRect.Count > 1)
                    {
                        IsLoading = true;
                        num_curl.Value = Convert.ToDecimal(m_itiListRect[0].Curl);
                        IsLoading = true;
                        num_curl.Text = "";
                    }
                }

                // While the text editor is editing, transparency cannot be changed from this
                // sheet.
                if (m_itiListRect.Count > 0 && ItiApp.MainFrame.TextEditor.State == Objects.EDITOR_STATE.EDITING)
                {
                    num_clarity.Enabled = false;
                    track_clarity.Enabled = false;
                }
                else
                {
                    num_clarity.Enabled = true;
                    track_clarity.Enabled = true;
                }



                IsLoading = true;
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].DateTimeFormat != m_itiListRect[i - 1].DateTimeFormat)
                    {
                        bSame = false;
                        break;
                    }
                }
                if (bSame)
                {
                    // An empty DateTimeFormat means no date format is set.
                    checkBoxUseDateFormat.CheckState = (m_itiListRect[0].DateTimeFormat != "") ? CheckState.Checked : CheckState.Unchecked;
                    try
                    {
                        IsLoading = true;
                        if (checkBoxUseDateFormat.CheckState == CheckState.Checked)
                        {
                            comboBoxUseDateFormat.Enabled = true;
                            // The combo is selected by the format's position in
                            // ItiRect.ListDateTimeFormat, so the combo items must be in the same
                            // order as that list. Any exception here is ignored by the empty
                            // catch.
                            if (comboBoxUseDateFormat.SelectedText != m_itiListRect[0].DateTimeFormat)
                                comboBoxUseDateFormat.SelectedIndex = Objects.ItiRect.ListDateTimeFormat.IndexOf(m_itiListRect[0].DateTimeFormat);
                        }
                        else
                            comboBoxUseDateFormat.Enabled = false;
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // When the formats differ, the box is set from TextMode instead. If all rects
                    // share a TextMode, the box is checked only when that mode is Date.
                    bSame = true;
                    for (int i = 1; i < m_itiListRect.Count; i++)
                    {
                        if (m_itiListRect[i].TextMode != m_itiListRect[i - 1].TextMode)
                        {
                            bSame = false;
                            break;
                        }
                    }
                    if (bSame)
                        checkBoxUseDateFormat.CheckState = (m_itiListRect[0].TextMode == Objects.ItiRectTextMode.Date) ? CheckState.Checked : CheckState.Unchecked;
                    else
                    {

                        // bSame is reused here as "at least one rect is in Date mode". If any is,
                        // the box becomes Indeterminate; otherwise it is Unchecked.
                        for (int i = 0; i < m_itiListRect.Count; i++)
                        {
                            if (m_itiListRect[i].TextMode == Objects.ItiRectTextMode.Date)
                            {
                                bSame = true;
                                break;
                            }
                        }
                        checkBoxUseDateFormat.CheckState = bSame == true ? CheckState.Indeterminate : CheckState.Unchecked;
                    }

                    if (checkBoxUseDateFormat.CheckState == CheckState.Unchecked)
                    {
                        comboBoxUseDateFormat.Enabled = false;
                    }
                    else
                    {
                        comboBoxUseDateFormat.Enabled = true;
                    }
                    // A mixed format never selects a combo entry, even when the box is checked.
                    comboBoxUseDateFormat.SelectedIndex = -1;


                }



                //currency
                IsLoading = true;
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (m_itiListRect[i].m_enumCurrencyIdx != m_itiListRect[i - 1].m_enumCurrencyIdx)
                    {
                        bSame = false;
                        break;
                    }
                }

                if (bSame)
                {
                    chkCurrency.CheckState = (m_itiListRect[0].m_enumCurrencyIdx == Objects.ItiCurrencySign.None) ? CheckState.Unchecked : CheckState.Checked;
                    try
                    {
                        IsLoading = true;
                        // The combo index is the enum's integer value, so cmbCurrency's items must
                        // follow the ItiCurrencySign order. An index out of range is caught by the
                        // empty catch, and the combo then keeps its old enabled state.
                        cmbCurrency.SelectedIndex = (int)m_itiListRect[0].m_enumCurrencyIdx;
                        IsLoading = true;
                        if (chkCurrency.CheckState != CheckState.Checked)
                            cmbCurrency.Enabled = false;
                        else
                            cmbCurrency.Enabled = true;
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // This group has no Count > 1 check, because mixed values can only occur with
                    // at least two rects.
                    chkCurrency.CheckState = CheckState.Indeterminate;
                    IsLoading = true;
                    cmbCurrency.Enabled = true;
                    IsLoading = true;
                    cmbCurrency.SelectedIndex = -1;
                }


                //margin
                IsLoading = true;
                bSame = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    // The four sides of each rect's Padding are compared one by one, and a single
                    // differing side marks the margins as mixed.
                    System.Windows.Forms.Padding tempPrev = m_itiListRect[i].GetMargin();
                    System.Windows.Forms.Padding tempCurr = m_itiListRect[i - 1].GetMargin();
                    if (tempPrev.Left != tempCurr.Left || tempPrev.Right != tempCurr.Right ||
                        tempPrev.Top != tempCurr.Top || tempPrev.Bottom != tempCurr.Bottom)
                    {
                        bSame = false;
                        break;
                    }
                }
                if (bSame)
                {
                    System.Windows.Forms.Padding temp = m_itiListRect[0].GetMargin();
                    numLeft.Value = Convert.ToDecimal(temp.Left);
                    IsLoading = true;
                    numRight.Value = Convert.ToDecimal(temp.Right);
                    IsLoading = true;
                    numTop.Value = Convert.ToDecimal(temp.Top);
                    IsLoading = true;
                    numBottom.Value = Convert.ToDecimal(temp.Bottom);
                    IsLoading = true;
                }
                else
                {
                    if (m_itiListRect.Count > 1)
                    {
                        // For mixed margins all four boxes are blanked, and their underlying
                        // Values are left unchanged.
                        numLeft.Text = "";
                        IsLoading = true;
                        numRight.Text = "";
                        IsLoading = true;
                        numTop.Text = "";
                        IsLoading = true;
                        numBottom.Text = "";
                    }
                }

                // Font details are loaded last, after all the other controls are set.
                LoadFontInfo();

            }
            catch (Exception ex)
            {
                // Any exception, including the one from an empty list, ends loading at that point.
                // It is written to the event log file rather than shown to the user.
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }


        }

        /// <summary>
        /// Applies auto-size either to the text being edited or to every selected rect. In both
        /// cases it then updates the no-wrap and size buttons and calls UpdateControls.
        /// </summary>
        private void checkBoxFontSizeAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            // In editing mode only the editor changes: no undo entry is added, the document is not
            // marked modified, and the registry default is left alone.
            if (ItiApp.MainFrame.TextEditor.State == Objects.EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.FontAutoSize = checkBoxFontSizeAuto.Checked;
                ItiApp.MainFrame.TextEditor.Focus();
                ItiApp.MainFrame.TextEditor.Invalidate();
                // Turning auto-size off shows the size that the editor's current selection ends up
                // with.
                if (checkBoxFontSizeAuto.Checked == false)
                    comboBoxFontSize.Text = Convert.ToString(ItiApp.MainFrame.TextEditor.GetSelectionFontSize());
            }
            else
            {
                if (!ItiApp.IsPreviewObjectPanel)
                {
                    // The document's object list is recorded as an undo step before any rect
                    // changes, except when the preview object panel is active.
                    MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
                }

                // The clip region of each changed rect is merged into reg, and the workspace is
                // invalidated with it. Each clip is disposed by its using block, and reg is
                // disposed after Invalidate.
                System.Drawing.Region reg = new System.Drawing.Region();
                foreach (Objects.ItiRect itiele in m_itiListRect)
                {
                    itiele.FontAutoSize = checkBoxFontSizeAuto.Checked;
                    using (System.Drawing.Region clip = itiele.ClipRegion())
                        reg.Union(clip);
                }
                ItiApp.MainFrame.Workspace.Invalidate(reg);
                reg.Dispose();

                // Stores the choice as the default auto-size for new objects.
                ItiRegistry.AutoValue.FontAutoSize = checkBoxFontSizeAuto.Checked;
                // IsLoading is held true while the size text is written, then cleared.
                IsLoading = true;
                comboBoxFontSize.Text = m_itiListRect[0].fontSize.ToString();
                // This is the point where IsLoading is reset to false, after LoadMainInfo left it
                // set.
                IsLoading = false;
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();

                
            }

            // Checked is also true for Indeterminate, so these three controls are enabled only
            // when auto-size is Unchecked.
            checkBoxNoWrap.Enabled = !checkBoxFontSizeAuto.Checked;
            btnFontSizeIncrease.Enabled = !checkBoxFontSizeAuto.Checked;
            btnFontSizeDecrease.Enabled = !checkBoxFontSizeAuto.Checked;

            UpdateControls();
        }


        /// <summary>
        /// Chooses one of three paths. Editing with text: style the selection and return. Editing
        /// with empty text: set the editor's pending bold style. Not editing: change every selected
        /// rect. The last two paths then update the registry's default FontStyle.
        /// </summary>
        private void checkBoxFontBold_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            // Text is compared with "" to tell apart editing existing text from an empty editor.
            if ((ItiApp.MainFrame.TextEditor.State == Objects.EDITOR_STATE.EDITING) && (ItiApp.MainFrame.TextEditor.Text != ""))
            {
                ItiApp.MainFrame.TextEditor.SetSelectionFontStyle(System.Drawing.FontStyle.Bold, checkBoxFontBold.Checked);
                if (ItiApp.MainFrame.TextEditor.m_itiRect != null)
                {
                    var editor = ItiApp.MainFrame.TextEditor;
                    // After the selection's style changes, the rect's user text is rebuilt from
                    // the editor's first font size, style, name and colour.
                    editor.m_itiRect.UpdateUserText(editor.GetFirstFontSize(), editor.GetFirstFontStyle(), editor.GetFirstFontName(), editor.GetFirstFontColor());
                }

                ItiApp.MainFrame.TextEditor.Invalidate();
                // The early return means styling inside existing text does not change the registry
                // default.
                return;
            }
            else if ((ItiApp.MainFrame.TextEditor.State == Objects.EDITOR_STATE.EDITING) && (ItiApp.MainFrame.TextEditor.Text == ""))
            {

                // With no text yet, bold is set on the editor so that text typed next uses it, and
                // focus goes back to the editor.
                ItiApp.MainFrame.TextEditor.SetFontBoldStyle(checkBoxFontBold.Checked);
                ItiApp.MainFrame.TextEditor.Focus();
            }
            else
            {
                // Every selected rect gets the bold flag and has its user text rebuilt from its
                // own first font values, after one undo snapshot of the document's objects.
                if (!ItiApp.IsPreviewObjectPanel)
                {
                    MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
                }

                System.Drawing.Region reg = new System.Drawing.Region();
                foreach (Objects.ItiRect itiele in m_itiListRect)
                {
                    itiele.SetFontStyle(System.Drawing.FontStyle.Bold, checkBoxFontBold.Checked);
                    itiele.UpdateUserText(itiele.GetFirstFontSize(), itiele.GetFirstFontStyle(), itiele.GetFirstFontName(), itiele.GetFirstFontColor());

                    using (System.Drawing.Region clip = itiele.ClipRegion())
                        reg.Union(clip);
                }
                ItiApp.MainFrame.Workspace.Invalidate(reg);
                reg.Dispose();

                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }

            // OR adds the Bold bit and AND-NOT removes it, leaving the other bits as they were.
            // Example: Italic (2) | Bold (1) = 3, and clearing gives 3 & ~1 = 2.
            if (checkBoxFontBold.Checked)
                ItiRegistry.AutoValue.FontStyle |= System.Drawing.FontStyle.Bold;
            else
                ItiRegistry.AutoValue.FontStyle &= ~System.Drawing.FontStyle.Bold;

        }

        /// <summary>
        /// Follows the same three paths as the bold handler, but for the Italic flag.
        /// </summary>
        private void checkBoxFontItalic_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            // When there is text in the editor, italic goes to the current selection. The method
            // then returns before the registry default is touched.
            if ((ItiApp.MainFrame.TextEditor.State == Objects.EDITOR_STATE.EDITING) && (ItiApp.MainFrame.TextEditor.Text != ""))
            {
                ItiApp.MainFrame.TextEditor.SetSelectionFontStyle(System.Drawing.FontStyle.Italic, checkBoxFontItalic.Checked);
                if (ItiApp.MainFrame.TextEditor.m_itiRect != null)
                {
                    var editor = ItiApp.MainFrame.TextEditor;
                    editor.m_itiRect.UpdateUserText(editor.GetFirstFontSize(), editor.GetFirstFontStyle(), editor.GetFirstFontName(), editor.GetFirstFontColor());
                }

                ItiApp.MainFrame.TextEditor.Invalidate();
                return;

            }
            else if ((ItiApp.MainFrame.TextEditor.State == Objects.EDITOR_STATE.EDITING) && (ItiApp.MainFrame.TextEditor.Text == ""))
            {
                // With an empty editor, italic is stored on the editor itself for the text typed
                // next.
                ItiApp.MainFrame.TextEditor.SetFontItalicStyle(checkBoxFontItalic.Checked);
                ItiApp.MainFrame.TextEditor.Focus();
            }
            else
            {
                if (!ItiApp.IsPreviewObjectPanel)
                {
                    MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
                }
                System.Drawing.Region reg = new System.Drawing.Region();
                foreach (Objects.ItiRect itiele in m_itiListRect)
                {
                    itiele.SetFontStyle(System.Drawing.FontStyle.Italic, checkBoxFontItalic.Checked);
                    itiele.UpdateUserText(itiele.GetFirstFontSize(), itiele.GetFirstFontStyle(), itiele.GetFirstFontName(), itiele.GetFirstFontColor());

                    using (System.Drawing.Region clip = itiele.ClipRegion())
                        reg.Union(clip);
                }
                ItiApp.MainFrame.Workspace.Invalidate(reg);
                reg.Dispose();

                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }

            // Sets or clears only the Italic bit of the default style used for new objects.
            if (checkBoxFontItalic.Checked)
                ItiRegistry.AutoValue.FontStyle |= System.Drawing.FontStyle.Italic;
            else
                ItiRegistry.AutoValue.FontStyle &= ~System.Drawing.FontStyle.Italic;
        }

        /// <summary>
        /// Follows the same three paths as the bold handler, but for the Underline flag.
        /// </summary>
        private void checkBoxFontUnderline_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            if ((ItiApp.MainFrame.TextEditor.State == Objects.EDITOR_STATE.EDITING) && (ItiApp.MainFrame.TextEditor.Text != ""))
            {
                // Only the editor's selection is underlined. The rect's stored user text is then
                // rebuilt from the editor's first font values.
                ItiApp.MainFrame.TextEditor.SetSelectionFontStyle(System.Drawing.FontStyle.Underline, checkBoxFontUnderline.Checked);
                if (ItiApp.MainFrame.TextEditor.m_itiRect != null)
                {
                    var editor = ItiApp.MainFrame.TextEditor;
                    editor.m_itiRect.UpdateUserText(editor.GetFirstFontSize(), editor.GetFirstFontStyle(), editor.GetFirstFontName(), editor.GetFirstFontColor());
                }

                ItiApp.MainFrame.TextEditor.Invalidate();
                return;

            }
            else if ((ItiApp.MainFrame.TextEditor.State == Objects.EDITOR_STATE.EDITING) && (ItiApp.MainFrame.TextEditor.Text == ""))
            {
                // With an empty editor, underline is stored on the editor for the text typed next.
                ItiApp.MainFrame.TextEditor.SetFontUnderlineStyle(checkBoxFontUnderline.Checked);
                ItiApp.MainFrame.TextEditor.Focus();
            }
            else
            {
                if (!ItiApp.IsPreviewObjectPanel)
                {
                    MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
                }
                System.Drawing.Region reg = new System.Drawing.Region();
                foreach (Objects.ItiRect itiele in m_itiListRect)
                {
                    itiele.SetFontStyle(System.Drawing.FontStyle.Underline, checkBoxFontUnderline.Checked);
                    itiele.UpdateUserText(itiele.GetFirstFontSize(), itiele.GetFirstFontStyle(), itiele.GetFirstFontName(), itiele.GetFirstFontColor());

                    using (System.Drawing.Region clip = itiele.ClipRegion())
                        reg.Union(clip);
                }
                ItiApp.MainFrame.Workspace.Invalidate(reg);
                reg.Dispose();

                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }

            // Sets or clears only the Underline bit in the default style. Example: Bold |
            // Underline = 1 | 4 = 5, and clearing gives 5 & ~4 = 1.
            if (checkBoxFontUnderline.Checked)
                ItiRegistry.AutoValue.FontStyle |= System.Drawing.FontStyle.Underline;
            else
                ItiRegistry.AutoValue.FontStyle &= ~System.Drawing.FontStyle.Underline;
        }
    }
}
