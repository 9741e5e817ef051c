/*
 * Drives the property panel for rectangle objects. Each handler reads a control and writes the
 * value to one of two places: the in-place text editor while it is editing, or every ItiRect in
 * m_itiListRect. On the object path it records an undo snapshot first (unless the preview panel is
 * shown), marks the document modified and repaints only the union of the objects' clip regions.
 * The combo-box handlers act only when bIsUserMouseClick was set by a commit or key event, and
 * IsLoading stops handlers while the code itself fills controls. RestoreProperties reloads the
 * panel from the view's selection, or puts an object picked on the canvas into the formula;
 * UpdateControls then enables controls to match the check boxes and the editor state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alrinex.Extension;
using System.Collections.Generic;
using Alrinex.Objects;

namespace Alrinex.PropSheet
{
    /// <summary>
    /// 사각형 객체에 대한 속성페이지를 표시하는 클래스 입니다.
    /// </summary>
    partial class ItiPrpRect : System.Windows.Forms.Form, InterfaceObjectProperty
    {
        #region "<연산식 계산에 필요한 변수들>"
        //OPERATOR상수
        public static string strOperator = "+-*/";
        //열린괄호 상수
        public static string strBracketOpen = "([{";
        //닫힌괄호 상수
        public static string strBracketClose = ")]}";
        //연산식
        public static bool m_bInputSettle = true;
        #endregion "<연산식 계산에 필요한 변수들>"
        #region 열거
        #endregion 열거

        #region Code Method
        /// <summary>
        /// Runs only after SelectionChangeCommitted or KeyDown has raised bIsUserMouseClick, so
        /// text the code sets when loading is not applied to objects. The flag is cleared at once,
        /// so each commit applies one change.
        /// </summary>
        private void comboBoxFontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bIsUserMouseClick == false)
            {
                return;
            }
            bIsUserMouseClick = false;

            try
            {
                string strFontName = comboBoxFontName.Text;

                // An empty name or an empty object list stops here, so no undo snapshot is
                // recorded for a change that does nothing.
                if (strFontName == "" || m_itiListRect.Count == 0)
                    return;
                //최적화
                if(ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
                {
                    ItiApp.MainFrame.TextEditor.SetFontName(strFontName);
                    ItiApp.MainFrame.TextEditor.SetSelectionFontName(strFontName);
                }
                else
                {
                    // The preview panel gets no undo entry; otherwise the whole object list is
                    // snapshotted before any fontName is changed, so the snapshot holds the old
                    // names.
                    if (!ItiApp.IsPreviewObjectPanel)
                    {
                        MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
                    }

                    // Each object's clip region is added to this region, so only the area the
                    // changed objects cover is invalidated, not the whole workspace.
                    Region rgn = new Region();

                    foreach (ItiRect itiRect in m_itiListRect)
                    {
                        itiRect.fontName = strFontName;
                        //최적화
                        rgn.Union(itiRect.ClipRegion());
                    }
                    ItiApp.MainFrame.Document.IsModified = true;
                    ItiApp.MainFrame.UpdateToolStrip();
                    //최적화
                    ItiApp.MainFrame.Workspace.Invalidate(rgn);
                }
                // Recorded on both paths, including the editing path.
                ItiRegistry.AutoValue.FontName = strFontName;
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
        }

        private void comboBoxFontName_KeyDown(object sender, KeyEventArgs e)
        {
            // Raising the flag before the Return check lets the direct call below pass the gate in
            // the SelectedIndexChanged handler.
            bIsUserMouseClick = true;

            // Mono raises SelectedIndexChanged before KeyDown and SelectionChangeCommitted, so an
            // arrow key's or a mouse pick's new font is applied here and in the commit.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                comboBoxFontName_SelectedIndexChanged(sender, e);
        }

        private void comboBoxFontName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            bIsUserMouseClick = true;
            comboBoxFontName_SelectedIndexChanged(sender, e);
        }

        private void comboBoxFontSize_KeyDown(object sender, KeyEventArgs e)
        {
            bIsUserMouseClick = true;

            if (e.KeyCode == Keys.Return)
                setComboBoxFontSize( 0,true);
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                comboBoxFontSize_SelectedIndexChanged(sender, e);
        }

        private void comboBoxFontSize_GotFocus(object sender, EventArgs e)
        {
            // Keeps the first object's size as the fallback that setComboBoxFontSize uses when the
            // typed text cannot be parsed.
            fPrevFontSize = m_itiListRect[0].fontSize;
        }

        private void comboBoxFontSize_LostFocus(object sender, EventArgs e)
        {
            // Leaving the box commits whatever was typed, with the range and format messages
            // enabled.
            setComboBoxFontSize(0, true);
        }

        private void comboBoxFontSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            bIsUserMouseClick = true;
            comboBoxFontSize_SelectedIndexChanged(sender, e);
        }

        private void comboBoxFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips changes that setComboBoxFontSize makes itself when it writes the rounded size
            // back to the box.
            if (IsLoading)
                return;

            IsLoading = false;

            //마우스로 클릭한 경우에만
            if (bIsUserMouseClick == false)
            {
                return;
            }
            bIsUserMouseClick = false;
            setComboBoxFontSize(0, true);
        }

        /// <summary>
        /// The dialog opens on the swatch's current colour. On OK, an editing text box gets the
        /// colour only on its selection and its rect's user text is rebuilt from the editor's
        /// first-run attributes. Otherwise every selected rect takes the colour and rebuilds its
        /// own user text.
        /// </summary>
        private void labelFontColor_Click(object sender, EventArgs e)
        {
            ColorDialog clrdlg = new ColorDialog();
            clrdlg.ShowHelp = true;
            clrdlg.Color = labelFontColor.BackColor;

            if (clrdlg.ShowDialog() == DialogResult.OK)
            {
                if(ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
                {
                    ItiApp.MainFrame.TextEditor.SetSelectionFontColor(clrdlg.Color);
                    if (ItiApp.MainFrame.TextEditor.m_itiRect != null)
                    {
                   		ItiEditBox textEditor = ItiApp.MainFrame.TextEditor;
                        textEditor.m_itiRect.UpdateUserText(textEditor.GetFirstFontSize(), textEditor.GetFirstFontStyle(), textEditor.GetFirstFontName(), textEditor.GetFirstFontColor());
                    }
                    labelFontColor.BackColor = clrdlg.Color;

                    // The editing path returns before the registry value, the modified flag and
                    // the repaint below, so those run only when objects were changed directly.
                    return;
                }
                if (!ItiApp.IsPreviewObjectPanel)
                {
                    MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
                }
                Region rgn = new Region();

                foreach (ItiRect itiRect in m_itiListRect)
                {
                    itiRect.fontColor = clrdlg.Color;
                    itiRect.UpdateUserText(itiRect.GetFirstFontSize(), itiRect.GetFirstFontStyle(), itiRect.GetFirstFontName(), itiRect.GetFirstFontColor());
                    //최적화
                    rgn.Union(itiRect.ClipRegion());
                }

                labelFontColor.BackColor = clrdlg.Color;
                ItiRegistry.AutoValue.FontColor = clrdlg.Color;
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
                ItiApp.MainFrame.Workspace.Invalidate(rgn);
            }
        }

        private void track_clarity_Scroll(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            // The track bar and the numeric box hold the same value; the numeric box's change
            // handler then applies it.
            num_clarity.Value = track_clarity.Value;

            numericUpDownTransparent_ValueChanged(sender, e);
        }

        /// <summary>
        /// Repeats while a size button is held. The step starts at ±0.5 from MouseDown and grows by
        /// 0.5 in the same direction each tick: 0.5, 1.0, 1.5 upward or -0.5, -1.0, -1.5 downward,
        /// so holding longer speeds the change. Messages are off so range clamping does not pop up
        /// during the repeat.
        /// </summary>
        private void tmTickValue_Tick(object sender, EventArgs e)
        {
            // Auto font size makes manual steps meaningless, so the timer stops itself.
            if (checkBoxFontSizeAuto.Checked)
            {
                tmTickValue.Enabled = false;
                return;
            }
            setComboBoxFontSize(fIncrement,false);
    			    
            // Mouse의 증속이 연속되도록
            bIsUserMouseClick = true;
             // Mouse의 속도에 따라 증가
            fIncrement += Math.Abs(fIncrement)/fIncrement * (float)0.5f;
        }

        // 변경전 문자열 저장
        private void txt_name_GotFocus(object sender, EventArgs e)
        {
            // Kept so LostFocus can put the old name back when the document rejects the new one.
            strTxtName = txt_name.Text;
        }
        // Focus를 잃었을 때 존재하는지 확인하고 다시 변경
        private void txt_name_LostFocus(object sender, EventArgs e)
        {
            if (ItiApp.MainFrame == null || ItiApp.MainFrame.Document == null)
                return;

            // The document decides whether the first selected object may take the typed name; on
            // refusal the box shows the previous name again and nothing is renamed here.
            bool bNameChange = ItiApp.MainFrame.Document.IsNameChangable(m_itiListRect[0], txt_name.Text);
            if (!bNameChange)
            {
                txt_name.Text = strTxtName;
            }
        }

        private void txt_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Moving focus to the tab control makes the name box lose focus, which runs the
                // name check in txt_name_LostFocus.
                this.tabRectPrp.Focus();
                e.Handled = false;
            }
        }
        private void tabPage_1_Enter(object sender, EventArgs e)
        {
            // Both main-frame flags are set together while this page has focus and cleared
            // together on leave.
            ItiApp.MainFrame.bIsPropertyPanelFocused = true;
            ItiApp.MainFrame.bIsTablePanelFocused = true;
        }

        private void tabPage_1_Leave(object sender, EventArgs e)
        {
            ItiApp.MainFrame.bIsPropertyPanelFocused = false;
            ItiApp.MainFrame.bIsTablePanelFocused = false;
        }

        private void btnFontSizeIncrease_Click(object sender, EventArgs e)
        {
            // Auto size keeps the size box disabled, so the step buttons do nothing then.
            if (checkBoxFontSizeAuto.Checked)
                return;
            
            bIsUserMouseClick = true;
            
            setComboBoxFontSize(1, true);
        }

        private void btnFontSizeDecrease_Click(object sender, EventArgs e)
        {
            if (checkBoxFontSizeAuto.Checked)
                return;

            bIsUserMouseClick = true;

            setComboBoxFontSize(-1, true);
        }

        /// <summary>
        /// One handler serves both size buttons; the sender picks the sign, so the decrease button
        /// starts at -0.5 and the other at +0.5 before the repeat timer starts.
        /// </summary>
        private void btnFontSizeIncrease_MouseDown(object sender, MouseEventArgs e)
        {
            // Scroll의 방향 결정
            if ((Button)sender == btnFontSizeDecrease)
            {
                fIncrement = (float)-0.5;
            }
            else
            {
                fIncrement = (float)0.5;
            }
            tmTickValue.Enabled = true;
        }
        private void btnFontSizeIncrease_MouseUp(object sender, MouseEventArgs e)
        {
            // Zeroing the step and stopping the timer ends the repeat as soon as the button is
            // released.
            fIncrement = 0;
            tmTickValue.Enabled = false;
        }
        /// <summary>
        /// Steps the angle down to the next lower multiple of 90, wrapping below 0 to 270. For
        /// integer angles the formula reduces to floor((v-1)/90)*90: 0 gives -90, shown as 270; 90
        /// gives 0; 45 gives 0; 270 gives 180.
        /// </summary>
        private void btn_rotate_CW_Click(object sender, EventArgs e)
        {
            //mirror_curl
            decimal cw   = (Math.Floor(((num_curl.Value + 359) - 90) / 90) - 3) * 90;
            if (cw >= 360)  cw -= 360;
            if (cw < 0)     cw = (360 + cw);

            // The snapshot is taken before num_curl changes, so it is recorded before any handler
            // of that value change runs.
            MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);

            this.num_curl.Value = cw;
        }

        /// <summary>
        /// Steps the angle up to the next higher multiple of 90, wrapping 360 to 0: 0 gives 90, 45
        /// gives 90, 300 gives 360, shown as 0.
        /// </summary>
        private void btn_rotate_W_Click(object sender, EventArgs e)
        {
            //mirror_curl
            decimal cw   = Math.Floor((num_curl.Value + 90) / 90) * 90;
            if (cw >= 360)  cw -= 360;
            if (cw < 0)     cw = (360 + cw);

            MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);

            this.num_curl.Value = cw;
        }
        /// <summary>
        /// Reads the rd_v_ buttons, the same ones SetAlignVertical writes: bottom maps to right,
        /// top to left, center to centre, justify to justify; with none checked it returns none.
        /// </summary>
        private ItiTextAlignment GetAlignHorizonal()
        {
            if (rd_v_bottom.Checked)
                return ItiTextAlignment.right;
            else if (rd_v_top.Checked)
                return ItiTextAlignment.left;
            else if (rd_v_center.Checked)
                return ItiTextAlignment.centre;
            else if (rd_v_justify.Checked)
                return ItiTextAlignment.justify;
            else
                return ItiTextAlignment.none;
        }

        /// <summary>
        /// Reads the rd_h_ buttons, the ones SetAlignHorizonal writes, with the same mapping; no
        /// checked button gives none.
        /// </summary>
        private ItiTextAlignment GetAlignVertical()
        {
            if (rd_h_right.Checked)
                return ItiTextAlignment.right;
            else if (rd_h_left.Checked)
                return ItiTextAlignment.left;
            else if (rd_h_center.Checked)
                return ItiTextAlignment.centre;
            else if (rd_h_justify.Checked)
                return ItiTextAlignment.justify;
            else
                return ItiTextAlignment.none;
        }
        
        /// <summary>
        /// Keeps only the ItiRect items from the view's full selection, in selection order. Returns
        /// null rather than an empty list when there is no main frame or no rect, so callers must
        /// test for null.
        /// </summary>
        private List<ItiRect> GetSelectedObjects()
        {
            MainFrame mainframe = ItiApp.MainFrame;
            if (mainframe == null) return null;

            List<ItiRect> listRect = new List<ItiRect>();
            foreach (ItiDrawObject iDraw in mainframe.View.SelctedObjectAll)
            {
                if (iDraw is ItiRect)
                {
                    listRect.Add((ItiRect)iDraw);
                }
            }
            if (listRect.Count < 1) return null;

            return listRect;
        }
        
        /// <summary>
        /// Fills the font controls. Outside text editing they come from the first selected object.
        /// While editing they come from the editor's selection, where a mixed selection can show
        /// check boxes as indeterminate.
        /// </summary>
        private void LoadFontInfo()
        {
           	ItiEditBox textEditor = ItiApp.MainFrame.TextEditor;
            
            // IsLoading is raised before any control is set, so change handlers that test it
            // ignore these updates.
            IsLoading = true;
            if (textEditor.Visible == false || textEditor.State != EDITOR_STATE.EDITING)
            {
                if (m_itiListRect == null || m_itiListRect.Count < 1)
                    return;
                
                if (IsLoading)
                    return;
                IsLoading = true;
                //폰트 기울임 설정
                checkBoxFontItalic.Checked = ((m_itiListRect[0].fontStyle & FontStyle.Italic) == FontStyle.Italic);
                //폰트 굵게 설정
                checkBoxFontBold.Checked = ((m_itiListRect[0].fontStyle & FontStyle.Bold) == FontStyle.Bold);
                //폰트 취소선 설정
                checkBoxFontStrike.Checked = ((m_itiListRect[0].fontStyle & FontStyle.Strikeout) == FontStyle.Strikeout);
                //폰트 밑줄 설정
                checkBoxFontUnderline.Checked = ((m_itiListRect[0].fontStyle & FontStyle.Underline) == FontStyle.Underline);
                //폰트이름설정
                comboBoxFontName.Text = m_itiListRect[0].fontName;
                //폰트 크기 설정
                comboBoxFontSize.Text = m_itiListRect[0].fontSize.ToString();

                IsLoading = false;
                
                return;
            }
            try
            {
            	// Indexes 3 to 6 of the returned array are used for bold, italic, underline and
            	// strikeout. A negative entry becomes Indeterminate, a positive one Checked and
            	// zero Unchecked; for example {.., .., .., 1, -1, 0, 0} gives bold checked, italic
            	// indeterminate and the other two unchecked.
            	int[] nSelectionFontState = textEditor.IsSameFontFormat();
            	
            	if (nSelectionFontState[3] < 0)//폰트굵게설정
            	    checkBoxFontBold.CheckState = CheckState.Indeterminate;
            	else
            	    checkBoxFontBold.CheckState = (CheckState)(nSelectionFontState[3] > 0 ? CheckState.Checked : CheckState.Unchecked);

            	if (nSelectionFontState[4] < 0)//폰트 기울임 설정
            	    checkBoxFontItalic.CheckState = CheckState.Indeterminate;
            	else
            	    checkBoxFontItalic.CheckState = (CheckState)(nSelectionFontState[4] > 0 ? CheckState.Checked : CheckState.Unchecked);

            	if (nSelectionFontState[5] < 0)//폰트 밑줄 설정
            	    checkBoxFontUnderline.CheckState = CheckState.Indeterminate;
            	else
            	    checkBoxFontUnderline.CheckState = (CheckState)(nSelectionFontState[5] > 0 ? CheckState.Checked : CheckState.Unchecked);
            	
            	if (nSelectionFontState[6] < 0)//폰트 취소선 설정
            	    checkBoxFontStrike.CheckState = CheckState.Indeterminate;
            	else
            	    checkBoxFontStrike.CheckState = (CheckState)(nSelectionFontState[6] > 0 ? CheckState.Checked : CheckState.Unchecked);
            	
            	comboBoxFontName.Text = textEditor.GetSelectionFontName();
            	
            	float fontSize = textEditor.GetSelectionFontSize();
            	
            	// A size of zero or less leaves the box empty instead of showing a number.
            	if (fontSize > 0) comboBoxFontSize.Text = Convert.ToString(fontSize);
            	else comboBoxFontSize.Text = "";
            	
            	labelFontColor.BackColor = textEditor.GetSelectionFontColor();
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// Sets the numeric half/full conversion state on every selected rect, then repaints the
        /// whole workspace rather than a clip region. No undo snapshot is recorded here.
        /// </summary>
        private void makeNumToFullHalf(CONVERT_HALF2FULL chfState)
        {
            foreach (ItiRect rect in m_itiListRect)
            {
                rect.NumericConvertState = chfState;
            }
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }

        /// <summary>
        /// Rebuilds the field list from the spreadsheet. Linking is disabled unless there is
        /// exactly one sheet.
        /// </summary>
        private void LoadTableData()
        {
            comboBoxField.Items.Clear();

            FarPoint.Win.Spread.FpSpread spread = ItiApp.MainFrame.GetSpread();
            if (spread == null || spread.Sheets.Count != 1)
            {
                checkBoxLinkTable.Enabled = false;
                comboBoxField.Enabled = false;
                return;
            }
            checkBoxLinkTable.Enabled = true;

            string strHeader = "";
            // Column 0 is skipped, so list index i corresponds to sheet column i+1.
            for (int c = 1; c < spread.Sheets[0].ColumnCount; c++)
            {
                strHeader = spread.Sheets[0].Columns.Get(c).Label;
                // An empty column label falls back to the text of header row 0 for that column.
                if (strHeader.Length < 1)
                {
                    strHeader = (string)spread.Sheets[0].ColumnHeader.Cells.Get(0, c).Value;
                }
                // A header that equals an item already in the list gets that count as a suffix.
                // For example, columns "Name" and "Name" give the items "Name" and "Name(1)".
                int nSameNameItem = 0;
                for (int k = 0; k < comboBoxField.Items.Count; k++)
                {
                    if (comboBoxField.Items[k].ToString() == strHeader)
                        nSameNameItem++;
                }
                if (nSameNameItem > 0)
                {
                    while (comboBoxField.Items.Contains(strHeader + "(" + nSameNameItem + ")"))
                        nSameNameItem++;
                    strHeader = strHeader + "(" + nSameNameItem + ")";
                }

                comboBoxField.Items.Add(strHeader);
            }
        }
        /// <summary>
        /// IsLoading is held up while the radio buttons change, so handlers that test it do not
        /// write alignment back to objects. A value of none leaves all four unchecked.
        /// </summary>
        private void SetAlignVertical(ItiTextAlignment itiTextAlignment)
        {
            SetAlignVertical(this, rd_v_bottom, rd_v_top, rd_v_center, rd_v_justify, itiTextAlignment);
        }

        /// <summary>
        /// 縦位置のラジオボタンを設定する（ItiPrpTableLink と共用）
        /// </summary>
        internal static void SetAlignVertical(InterfaceObjectProperty prp, RadioButton rd_v_bottom, RadioButton rd_v_top, RadioButton rd_v_center, RadioButton rd_v_justify, ItiTextAlignment itiTextAlignment)
        {
            prp.IsLoading = true;
            rd_v_bottom.Checked = (itiTextAlignment == ItiTextAlignment.right);
            rd_v_top.Checked = (itiTextAlignment == ItiTextAlignment.left);
            rd_v_center.Checked = (itiTextAlignment == ItiTextAlignment.centre);
            rd_v_justify.Checked = (itiTextAlignment == ItiTextAlignment.justify);
            prp.IsLoading = false;
        }

        private void SetAlignHorizonal(ItiTextAlignment itiTextAlignment)
        {
            SetAlignHorizonal(this, rd_h_right, rd_h_left, rd_h_center, rd_h_justify, itiTextAlignment);
        }

        /// <summary>
        /// 横位置のラジオボタンを設定する（ItiPrpTableLink と共用）
        /// </summary>
        internal static void SetAlignHorizonal(InterfaceObjectProperty prp, RadioButton rd_h_right, RadioButton rd_h_left, RadioButton rd_h_center, RadioButton rd_h_justify, ItiTextAlignment itiTextAlignment)
        {
            prp.IsLoading = true;
            rd_h_right.Checked = (itiTextAlignment == ItiTextAlignment.right);
            rd_h_left.Checked = (itiTextAlignment == ItiTextAlignment.left);
            rd_h_center.Checked = (itiTextAlignment == ItiTextAlignment.centre);
            rd_h_justify.Checked = (itiTextAlignment == ItiTextAlignment.justify);
            prp.IsLoading = false;
        }

        /// <summary>
        /// Adds fIncAmount to the number in the size box, rounds it to a whole size, clamps it to
        /// 1..999 and applies it. The IsLoading guard stops the rewrite of the box text at the end
        /// from re-entering through the combo-box events.
        /// </summary>
        private void setComboBoxFontSize(float fIncAmount, bool bMessage)
        {
            if (IsLoading)
                return;

            IsLoading = true;

            float fNewFontSize = fPrevFontSize;
            
            try
            {
                // Math.Round uses ties-to-even here: 12 + 1.5 = 13.5 gives 14, while 12 + 0.5 =
                // 12.5 gives 12.
                fNewFontSize = Convert.ToSingle(Math.Round(Convert.ToDouble(Convert.ToSingle(comboBoxFontSize.Text) + fIncAmount)));

                // Out of range values are clamped, not rejected: 0 becomes 1 and 1200 becomes 999.
                // The message appears only when bMessage is true, so timer steps clamp silently.
                if (fNewFontSize < 1 || fNewFontSize >= 1000)
                {
                    if (bMessage) MessageBox.Show(Alrinex.Properties.Resources.InvalidFontSizeRange, Application.ProductName);
                    fNewFontSize = (fNewFontSize < 1) ? (float)1 : (float)999;
                }
                // Only a successfully parsed size becomes the new fallback; both catch blocks
                // reuse the old one.
                fPrevFontSize = fNewFontSize;
            }
            catch (FormatException ex)
            {
                string strExceptionMsg = ex.Message;
                // Text that is not a number, such as "abc", shows this message even when bMessage
                // is false, and the previous size is applied again.
                MessageBox.Show(Alrinex.Properties.Resources.InvalidNumberValue, Application.ProductName);
                fNewFontSize = fPrevFontSize;
            }
            catch (Exception ex)
            {
                string strExceptionMsg = ex.Message;
                MessageBox.Show(ex.Message, Application.ProductName);
                fNewFontSize = fPrevFontSize;
            }

            // While editing, only the editor's selection changes, and the rect's user text is
            // rebuilt from the editor's first-run attributes. No undo entry, modified flag or
            // registry value is set on this path.
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.SetSelectionFontSize(fNewFontSize);
                if (ItiApp.MainFrame.TextEditor.m_itiRect != null)
                {
                	ItiEditBox textEditor = ItiApp.MainFrame.TextEditor;
                    textEditor.m_itiRect.UpdateUserText(textEditor.GetFirstFontSize(), textEditor.GetFirstFontStyle(), textEditor.GetFirstFontName(), textEditor.GetFirstFontColor());
                }
            }
            else
            {
                if (!ItiApp.IsPreviewObjectPanel)
                {
                    MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
                }

                Region rgn = new Region();

                // Each rect gets the new size, and its user text is rebuilt from its own first-run
                // attributes before its clip region is added for repainting.
                foreach (ItiRect itiRect in m_itiListRect)
                {
                    itiRect.fontSize = fNewFontSize;
                    itiRect.UpdateUserText(itiRect.GetFirstFontSize(), itiRect.GetFirstFontStyle(), itiRect.GetFirstFontName(), itiRect.GetFirstFontColor());
                    rgn.Union(itiRect.ClipRegion());
                }
                //최적화
                ItiRegistry.AutoValue.FontSize = fNewFontSize;
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
                ItiApp.MainFrame.Workspace.Invalidate(rgn);
            }

            // Writing the box back normalises typed text such as "12.4" to "12" and restores the
            // fallback after a bad entry.
            comboBoxFontSize.Text = Convert.ToString(fNewFontSize);

            IsLoading = false;
        }

        public void EnableTransparencyCtrl(bool bIsEnable)
        {
            num_clarity.Enabled = bIsEnable;
            track_clarity.Enabled = bIsEnable;
        }
        
        /// <summary>
        /// Sets which controls are enabled from the editor state and check boxes. It reads
        /// m_itiListRect[0], so it expects at least one selected object.
        /// </summary>
        public void UpdateControls()
        {
            // Transparency cannot be changed while the text editor is editing.
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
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
            // Rotation controls are disabled when chk_fix is checked or the first selected object
            // belongs to a group; IsLoading covers the change so handlers that test it ignore it.
            num_curl.Enabled = btn_rotate_CW.Enabled = btn_rotate_W.Enabled = !(chk_fix.Checked || m_itiListRect[0].m_bIsGroupMember);
            IsLoading = false;
            if (ItiApp.MainFrame.ForcedEdit_LabelTable != null)
            {
                txt_name.Enabled = false;
            }
            else
            {
                // A name can be edited only for a single selected object, and never while a forced
                // label table is set.
                txt_name.Enabled = (m_itiListRect.Count == 1) ? true : false;
            }
            cmbCurrency.Enabled = chkCurrency.Checked;
            comboBoxFontSize.Enabled = !(checkBoxFontSizeAuto.Checked);
            // The field list, trim and half/full number options depend on table linking being
            // fully checked.
            comboBoxField.Enabled = chk_trim.Enabled = chk_Half_Fulll_Num.Enabled = checkBoxLinkTable.CheckState == CheckState.Checked;
            comboBoxUseDateFormat.Enabled = checkBoxUseDateFormat.Checked;
            // The half/full radio buttons need linking checked and the half/full check box not
            // unchecked, so an indeterminate check box still enables them.
            rd_num_full.Enabled = rd_num_half.Enabled = (!(checkBoxLinkTable.CheckState == CheckState.Checked)) ? false : !(chk_Half_Fulll_Num.CheckState == CheckState.Unchecked);

            // start 연산식 계산..
            txtFormula.Enabled = btnClear.Enabled =
            btnLeftBraket.Enabled = btnRightBraket.Enabled
            = btnDivide.Enabled = btnPlus.Enabled = btnMinus.Enabled = btnMultiply.Enabled
            = lstRectObject.Enabled = btnNum7.Enabled = btnNum8.Enabled = btnNum9.Enabled
            = btnNum4.Enabled = btnNum5.Enabled = btnNum6.Enabled = btnNum6.Enabled
            = btnNum1.Enabled = btnNum2.Enabled = btnNum3.Enabled = btnNumPoint.Enabled
            = btnNum0.Enabled = btnBack.Enabled = btn_cancel.Enabled = btnSettle.Enabled 
            = chk_edit_formula.Checked;

            // The formula check box also switches the view into pick mode for formula editing.
            // Turning it on clears any pending pick and hides the text editor, which is why
            // transparency is enabled again afterwards.
            ItiObjectView.IsSelectObjectModeForFormulaEdit = chk_edit_formula.Checked;
            if (ItiObjectView.IsSelectObjectModeForFormulaEdit)
            {
                ItiObjectView.SelectedObjectIdx = "";
                ItiObjectView.SelectedObjectName = "";
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;
                num_clarity.Enabled = true;
                track_clarity.Enabled = true;
            }
        }


        /// <summary>
        /// Shared guard for the whole panel: true while the code itself fills controls, so handlers
        /// that test it do not push those values back to objects.
        /// </summary>
        public bool IsLoading { get; set; }
        #endregion Code Method
        #region InterfaceObjectProperty 멤버
        /// <summary>
        /// Has two paths. If pick mode is off and the view holds a picked object, the object's
        /// quoted name goes into the formula and the method returns at once. Otherwise, when the
        /// tab is visible, it reloads the selection's properties and formula and then calls
        /// UpdateControls.
        /// </summary>
        public void RestoreProperties()
        {
            try
            {
                IsLoading = true;

                if (!ItiObjectView.IsSelectObjectModeForFormulaEdit )
                {
                    if (ItiObjectView.SelectedObjectIdx != "")
                    {
                        // Pick mode is turned back on, so the next pick adds to the same formula.
                        ItiObjectView.IsSelectObjectModeForFormulaEdit = true;
                        try
                        {
                            string objectName = ItiObjectView.SelectedObjectName;
                            
                           	// IsLoading is lowered only around the formula insertion, so handlers
                           	// that test it process the new text, and is then put back.
                           	bool isLoading = IsLoading;
                       		IsLoading = false;
                             txtFormula.Text = AddStringInEquation(txtFormula.Text, "\"" + objectName + "\"");
                           	IsLoading = isLoading;

                          
                            //리스트 항목자동선택
                            for (int i = 0; i < lstRectObject.Items.Count; i++)
                            {
                                // Selects the first list item whose text contains the picked name;
                                // this is a substring match, not an exact one.
                                if (((string)lstRectObject.Items[i]).IndexOf(objectName) != -1)
                                {
                                    lstRectObject.SelectedIndex = i; break;
                                }
                            }
                            // 커서를 마지막으로 이동
                            txtFormula.SelectionStart = txtFormula.TextLength;
                            txtFormula.Focus();
                        }
                        catch (Exception ex)
                        {
                            ItiApp.WriteBJYLogFile(ex.ToString());
                        }
                        // The pending pick is cleared so the next RestoreProperties call does not
                        // insert the same name again.
                        ItiObjectView.SelectedObjectIdx = "";
                        ItiObjectView.SelectedObjectName = "";
                        IsLoading = false;//
                        return;
                    }
                }


                if (this.tabRectPrp.Visible)
                {
                    try
                    {
                        // m_bInputSettle is static, so resetting it here affects every instance of
                        // this panel.
                        m_bInputSettle = true;

                        List<ItiRect> listRect = GetSelectedObjects();
                        // With no rect selected the method returns from inside the try, before
                        // UpdateControls runs.
                        if (listRect == null || listRect.Count < 1) return;

                        LoadMainInfo(listRect);

                        LoadFormulaInfo(listRect);
                    }
                    catch (Exception ex)
                    {
                        ItiApp.WriteBJYLogFile(ex.ToString());
                    }
                }
                else
                {
                    // A hidden tab skips reloading and also returns before UpdateControls.
                    return;
                }
                
                IsLoading = false;
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.Message);
            }
            UpdateControls();
        }
       
        /// <summary>
        /// Tells callers that this panel serves ItiRect objects.
        /// </summary>
        public Type GetOwnerItiDrawObjectType()
        {
            return typeof(ItiRect);
        }
        /// <summary>
        /// Exposes the tab control that holds the pages, not the form itself.
        /// </summary>
        public TabControl PropertyContainer
        {
            get
            {
                return this.tabRectPrp;
            }
        }
        #endregion
        private void txt_name_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
