/*
 * Fills the font, size, currency and date-format choices when the dialog is built, and builds a
 * calculation formula one token at a time. Each token is classified by IsOperator and checked by
 * CanInput against the last character of the expression, and AddStringInEquation then appends it,
 * replaces part of the expression or ignores it. NomalizeFormula converts between the
 * button-caption form the user sees and plain ASCII operators. SetFormula writes both forms to
 * every rect in m_itiListRect and repaints them. The operator and bracket sets come from the
 * button captions in the constructor, so every check depends on the constructor having run first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Alrinex.Objects;
using Alrinex.Properties;
using System.Drawing;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;


namespace Alrinex.PropSheet
{
	internal partial class ItiPrpRect : Form, InterfaceObjectProperty
	{
		#region inputformula

		string strD8Express = "(（*＊）)";
		Keys[] nonShiftKeys = {
  Keys.Oemcomma,
  Keys.OemQuotes,
  Keys.Oemtilde,
  Keys.OemPipe
 };
		Keys[] ShiftKeys = {
  Keys.OemMinus,
  Keys.OemPeriod,
  Keys.OemQuestion
 };
		float fPrevFontSize = 1;
		string str_old_formula = "";

		#endregion

		/// <summary>
		/// The font lists in ItiApp are static and shared, so only the first dialog parses the
		/// system font enumeration and later dialogs copy the cached names.
		/// </summary>
		public ItiPrpRect()
		{
			InitializeComponent();

			foreach (int val in ItiObjectView.m_nlistFontSize)
				comboBoxFontSize.Items.Add(Convert.ToString(val));

			bool bSystemFontNameIsLoaded = false;
			try
			{
				// If either shared list is null, Count throws and the catch replaces both with
				// empty lists, which sends control into the loading branch.
				bSystemFontNameIsLoaded = ItiApp.m_listFontNames.Count > 0 && ItiApp.m_listCharset.Count > 0;
			}
			catch (Exception e)
			{
				ItiApp.WriteBJYLogFile(e.ToString());
				ItiApp.m_listFontNames = new List<string>();
				ItiApp.m_listCharset = new List<byte>();
			}
			if (bSystemFontNameIsLoaded)
			{//すでにロード済み
				try
				{
					foreach (string val in ItiApp.m_listFontNames)
						comboBoxFontName.Items.Add(val);
				}
				catch (Exception e)
				{
					ItiApp.WriteBJYLogFile(e.ToString());
				}
			}
			else
			{//未ロード
				try
				{
					// Reads the enumeration as CRLF-separated lines of face name, colon, charset
					// number; a last line with no CRLF runs to the end of the string.
					string strFontLog = ItiApp.GetEnumFontFamilies();
					int nPos = 0;
					while (strFontLog.Length > 0)
					{
						nPos = strFontLog.IndexOf("\r\n");
						if (nPos < 0)
							nPos = strFontLog.Length;
						string strName = strFontLog.Substring(0, nPos);
						if (strName.Length > 0)
						{
							// LastIndexOf keeps any colon that is part of the face name; a line
							// with no colon is skipped.
							int n = strName.LastIndexOf(":");
							if (n >= 0)
							{
								try
								{
									string strFaceName = strName.Substring(0, n);
									string strCharset = strName.Substring(n + 1);
									n = ItiApp.m_listFontNames.IndexOf(strFaceName);
									if (n == -1)
									{
										try
										{
											// The charset is converted before anything is added,
											// so a non-numeric or out-of-byte-range value skips
											// the font and leaves m_listFontNames and
											// m_listCharset the same length and index-aligned.
											byte nCharset = Convert.ToByte(strCharset);
											ItiApp.m_listFontNames.Add(strFaceName);
											ItiApp.m_listCharset.Add(nCharset);
											ItiFont iFont = ItiFont.CreateItiFont(strFaceName, 8, FontStyle.Regular);
											iFont = ItiFont.CreateItiFont(strFaceName, 8, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout);
											comboBoxFontName.Items.Add(iFont.lfFaceName);
										}
										catch (Exception e)
										{
											ItiApp.WriteBJYLogFile(e.ToString());
										}
									}
									else
									{
										try
										{
											// For a face that is listed more than once, a stored
											// charset of 0 or 1 is overwritten by the later value;
											// higher values are kept.
											if (ItiApp.m_listCharset[n] <= 1)
												ItiApp.m_listCharset[n] = Convert.ToByte(strCharset);
										}
										catch (Exception e)
										{
											ItiApp.WriteBJYLogFile(e.ToString());
										}
									}
								}
								catch (Exception e)
								{
									ItiApp.WriteBJYLogFile(e.ToString());
								}
							}
						}
						// Skips past the CRLF; when no separator was found, the rest of the string
						// was consumed and the loop ends.
						if (nPos != strFontLog.Length)
							strFontLog = strFontLog.Substring(nPos + 2, strFontLog.Length - (nPos + 2));
						else
							strFontLog = "";
					}
				}
				catch (Exception e)
				{
					ItiApp.WriteBJYLogFile(e.ToString());
				}
			}
			comboBoxFontName.Sorted = true;

			// Each currency symbol is shown before the sample 1234, in the symbol string's order;
			// InsertItemsToList strips the same four symbols.
			for (int i = 0; i < "¥$£€".Length; i++)
				cmbCurrency.Items.Add(Convert.ToString("¥$£€"[i] + "1234"));

			try
			{
				DateTime DateNow = DateTime.Now;
				DateTimeFormatInfo dtfi = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;

				comboBoxUseDateFormat.Items.Clear();
				for (int n = 0; n < ItiRect.ListDateTimeFormat.Count; n++)
				{
					// Year, month, day and weekday formats get a label prefix (year only, month
					// only, day only, weekday only) before today's date rendered in that format.
					if (ItiRect.ListDateTimeFormat[n].ToLower() == "yyyy" ||
						ItiRect.ListDateTimeFormat[n].ToLower() == "yy" ||
						ItiRect.ListDateTimeFormat[n].ToLower() == "y")
						comboBoxUseDateFormat.Items.Add("年のみ(" + DateNow.ToString(ItiRect.ListDateTimeFormat[n], dtfi) + ")");
					else if (ItiRect.ListDateTimeFormat[n].TrimStart('%') == ItiRect.SpecialYear.Substring(2, ItiRect.SpecialYear.Length - 2))
						comboBoxUseDateFormat.Items.Add("年のみ(" + DateNow.ToString(ItiRect.ListDateTimeFormat[n], dtfi) + ")");
					else if (ItiRect.ListDateTimeFormat[n].ToLower() == "mm")
						comboBoxUseDateFormat.Items.Add("月のみ(" + DateNow.ToString(ItiRect.ListDateTimeFormat[n], dtfi) + ")");
					else if (ItiRect.ListDateTimeFormat[n].ToLower() == "dd")
						comboBoxUseDateFormat.Items.Add("日のみ(" + DateNow.ToString(ItiRect.ListDateTimeFormat[n], dtfi) + ")");
					else if (ItiRect.ListDateTimeFormat[n].ToLower() == "ddd")
						comboBoxUseDateFormat.Items.Add("曜日のみ(" + DateNow.ToString(ItiRect.ListDateTimeFormat[n], dtfi) + ")");
					else
					{
						// Removes gg, the era specifier in .NET custom date formats, before the
						// preview is rendered.
						String strTemp = ItiRect.ListDateTimeFormat[n].Replace("gg", "");
						comboBoxUseDateFormat.Items.Add(DateNow.ToString(strTemp, dtfi));
					}
				}

				// These sets hold the button captions, so IsOperator, IsLastOperator and CanInput
				// recognise exactly what the buttons insert.
				strOperator += btnMultiply.Text + btnDivide.Text + btnPlus.Text + btnMinus.Text;
				strBracketOpen += btnLeftBraket.Text;
				strBracketClose += btnRightBraket.Text;


				txtFormula.Font = this.Font;

			}
			catch (Exception e)
			{
				ItiApp.WriteBJYLogFile(e.ToString());
			}
		}

		//////////////////////////////////////////////////////////////////////////////

		private string NomalizeFormula(string strInput, bool bNomalize)
		{
			// With false, each quote-delimited piece that is neither a formula-sheet cell name
			// (after removing t) nor a name known to the document gets its line breaks removed and
			// its ASCII operators and brackets turned into button captions.
			if (!bNomalize)
			{//正規化されていない状態から正規化された状態へ
				char[] charQuatation = { '\"' };
				string[] strQuatationList = strInput.Split(charQuatation);

				bool bError = false;
				int index = -1;

				SheetView sheetForFormula = ItiApp.MainFrame.fpSheetForFormula;
				Cell cellForFormula = null;
				string CellInputString = "";
				int nPiece = -1;
				foreach (string strInp in strQuatationList)
				{
					nPiece++;
					if (strInp == "") continue;
					CellInputString = strInp;
					CellInputString = CellInputString.Replace("t", "");
					cellForFormula = sheetForFormula.Cells[CellInputString];
					if (cellForFormula != null) continue;
					bError = ItiApp.MainFrame.Document.IsUsedName(strInp, ref index);
					if(bError != false) continue;
					CellInputString = strInp.Replace("\n", "");
					CellInputString = CellInputString.Replace("\r", "");
					CellInputString = CellInputString.Replace("*", btnMultiply.Text);
					CellInputString = CellInputString.Replace("/", btnDivide.Text);
					CellInputString = CellInputString.Replace("+", btnPlus.Text);
					CellInputString = CellInputString.Replace("-", btnMinus.Text);
					CellInputString = CellInputString.Replace("(", btnLeftBraket.Text);
					CellInputString = CellInputString.Replace(")", btnRightBraket.Text);
					strQuatationList[nPiece] = CellInputString;
				}

				return string.Join("\"", strQuatationList);
			}
			else
			{//正規化された状態から正規化したされていない状態へ

				// With true, half-width and full-width spaces and line breaks are stripped, and
				// captions are mapped back to ASCII, which gives the form stored in Formula.
				strInput = strInput.Replace(" ", "");
				strInput = strInput.Replace("　", "");
				strInput = strInput.Replace("\n", "");
				strInput = strInput.Replace("\r", "");


				strInput = strInput.Replace(btnMultiply.Text, "*");
				strInput = strInput.Replace(btnDivide.Text, "/");
				strInput = strInput.Replace(btnPlus.Text, "+");
				strInput = strInput.Replace(btnMinus.Text, "-");
				strInput = strInput.Replace(btnLeftBraket.Text, "(");
				strInput = strInput.Replace(btnRightBraket.Text, ")");



				return strInput;
			}
		}

		private String AddStringInEquation(string strParsing, string strInput)
		{
			if (strInput.Length < 1)
				return strParsing;
			switch (CanInput(strParsing, strInput))
			{
				case ActionAdd.Not:
					return strParsing;
				case ActionAdd.Add:
					return strParsing + strInput;
				case ActionAdd.Replace:
					try
					{
						// Replace is refused when the expression ends with a closing bracket.
						int n = strParsing.Substring(strParsing.Length - 1, 1).LastIndexOfAny(strBracketClose.ToCharArray());
						if (n != -1) return strParsing;
						// The cut point is the last operator or opening bracket. With captions as
						// operators: A plus B receiving C cuts after plus, giving A plus C. A plus
						// receiving minus cuts at the last character, giving A minus. With no cut
						// point, the input replaces everything.
						if (n == -1)
							n = Math.Max(n, (Math.Max(strParsing.LastIndexOfAny(strOperator.ToCharArray()),
								strParsing.LastIndexOfAny(strBracketOpen.ToCharArray()))));
						if (n == -1) return strInput;
						if (n == strParsing.Length - 1)
							return strParsing.Substring(0, strParsing.Length - 1) + strInput;
						else
							return strParsing.Substring(0, n + 1) + strInput;

					}
					catch (Exception e)
					{
						ItiApp.WriteBJYLogFile(e.ToString());
					}
					return strParsing;
				default:
					return strParsing;
			}
		}

		/// <summary>
		/// Shows the message as a tooltip on the sending control; a sender that is not a Control
		/// throws and is logged.
		/// </summary>
		private void ShowErrorMessage(object sender, string p)
		{
			try
			{
				toolTip.Show(p, (Control)sender);
			}
			catch (Exception e)
			{
				ItiApp.WriteBJYLogFile(e.ToString());
			}
		}

		/// <summary>
		/// Adds one line of the form label-or-name = value; fields already in m_itiListRect are not
		/// listed.
		/// </summary>
		private void InsertItemsToList(ItiRect itiRect)
		{
			String strCalc = "";
			bool bUseLabel = false;

			bUseLabel = (itiRect.m_TableCellLabel != null && itiRect.m_TableCellLabel != "");

			SheetView sheetForFormula = !ItiApp.IsProcessCommandLine ? ItiApp.MainFrame.fpSheetForFormula : ItiApp.fpSheetForFormula;

			// A labelled field outside the label table uses its displayed text as a plain decimal.
			// Example: ¥001,200.50 becomes 1200.5. Example: 0.000 becomes .000, then ., then 0.,
			// then 0, and finally 0.0.
			if (itiRect.m_TableCellLabel != null && itiRect.m_TableCellLabel != "" && !itiRect.IsInLabelTable)
			{
				if (itiRect.m_strNumerical != null && itiRect.m_strNumerical != "")
				{
					strCalc = itiRect.Text.Replace(",", "");
					for (int n = 0; n < "¥$£€".Length; n++)
						strCalc = strCalc.Replace(Convert.ToString("¥$£€"[n]), "");
				}
				else
				{
					strCalc = "0.0";
				}
				int i = 0;
				// Stops one character short of the end so that at least one character remains.
				for (; i < strCalc.Length - 1 && strCalc[i] == '0'; i++)
					;
				strCalc = strCalc.Substring(i);
				if (strCalc.Contains('.'))
				{
					i = strCalc.Length - 1;
					for (; i >= 1 && strCalc[i] == '0'; i--)
						;
					strCalc = strCalc.Substring(0, i + 1);
				}
				if (strCalc == "") strCalc = "0.0";
				if (strCalc[0] == '.')
					strCalc = "0" + strCalc;
				if (strCalc[strCalc.Length - 1] == '.')
					strCalc = strCalc.Substring(0, strCalc.Length - 1);
				if (strCalc == "0") strCalc = "0.0";
			}
			else
			{
				// Other fields read their value from the formula sheet at row Index - 1, column
				// 500.
				strCalc = Convert.ToString(sheetForFormula.GetValue(itiRect.Index - 1, ItiDocument.MaxColumns));
			}

			if (m_itiListRect.IndexOf(itiRect) < 0)
			{
				lstRectObject.Items.Add((bUseLabel ? itiRect.m_TableCellLabel : itiRect.Name) + " = " + strCalc);
			}
		}

		/// <summary>
		/// True when the expression ends in an operator or an opening bracket; the expression must
		/// not be empty, and CanInput checks that before calling.
		/// </summary>
		bool IsLastOperator(string strParsing)
		{
			string strLast = strParsing.Substring(strParsing.Length - 1, 1);
			if (strOperator.IndexOf(strLast) != -1
				|| strBracketOpen.IndexOf(strLast) != -1)
				return true;
			return false;
		}

		private bool SetFormula(bool bAllowEmptyFormula)
		{
			int nPrevSelectionIndex = txtFormula.SelectionStart;
			string strErrorMessage = "";
			Region regionInvalidate = new Region();
			try
			{
				String strExpression = txtFormula.Text;
				// An empty text returns true at once only when empty formulas are allowed;
				// otherwise it is checked like any other text.
				if (strExpression == "")
				{
					if (bAllowEmptyFormula)
					{
						regionInvalidate.Dispose();
						return true;
					}
				}

				String strFormula = MakeRealFormulaString(strExpression);
				strFormula = NomalizeFormula(strFormula, true);

				// An empty result is reported through the catch as an invalid formula.
				if (strFormula == "")
					throw new Exception();

				foreach (ItiRect element in m_itiListRect)
				{
					regionInvalidate.Union(element.ClipRegion());
					// FormulaText keeps the text as typed, and Formula gets the ASCII form.
					element.FormulaText = strExpression;
					element.Formula = strFormula;
				}
			}
			catch (Exception e)
			{
				if (e.InnerException != null)
					strErrorMessage = e.InnerException.Message;
				else
					strErrorMessage = Resources.InvalidFormula;
			}
			finally
			{
				// On error, the caret goes back to where it was so that the user can correct the
				// text in place.
				if (strErrorMessage != "")
				{
					MessageBox.Show(strErrorMessage, Application.ProductName);
					txtFormula.Focus();
					txtFormula.SelectionStart = nPrevSelectionIndex;
					txtFormula.SelectionLength = 0;
				}
			}
			ItiApp.MainFrame.Workspace.Invalidate(regionInvalidate);
			regionInvalidate.Dispose();

			// When empty formulas are not allowed, the result is true even after an error message.
			if (!bAllowEmptyFormula)
				return true;

			if (strErrorMessage == "")
			{
				// Only a successful call that allows empty formulas settles the input and leaves
				// field-selection mode.
				m_bInputSettle = true;
				ItiObjectView.IsSelectObjectModeForFormulaEdit = false;
				return true;
			}
			return false;
		}

		public enum InputSign
		{
			Operator,
			OpenBracket,
			CloseBracket,
			Number,
			Error
		}

		/// <summary>
		/// Checks the operator, opening-bracket and closing-bracket sets first, then a number, then
		/// a formula-sheet cell reference.
		/// </summary>
		private InputSign IsOperator(string p)
		{
			if (strOperator.IndexOf(p) != -1)
				return InputSign.Operator;
			if (strBracketOpen.IndexOf(p) != -1)
				return InputSign.OpenBracket;
			if (strBracketClose.IndexOf(p) != -1)
				return InputSign.CloseBracket;
			float fValue;
			String strValue = p;
			// n counts as the digit 1, so n or 2n parses as a number.
			strValue = strValue.ToLower().Replace("n", "1");
			if (float.TryParse(strValue, out fValue))
				return InputSign.Number;
			strValue = p;

			SheetView sheetForFormula = ItiApp.MainFrame.fpSheetForFormula;
			Cell cellForFormula = null;
			try
			{
				// t is removed before the lookup, as in NomalizeFormula; a lookup that throws
				// counts as no cell.
				cellForFormula = sheetForFormula.Cells[strValue.Replace("t", "")];
			}
			catch
			{
				cellForFormula = null;
			}
			if (cellForFormula != null)
			{
				return InputSign.Number;
			}
			return InputSign.Error;
		}

		public enum ActionAdd
		{
			Take,
			Not,
			Add,
			Replace
		}

		private ActionAdd CanInput(string strParsing, string p)
		{
			// On an empty expression everything except an operator is added, so no expression
			// starts with an operator.
			if (strParsing.Length < 1)
			{
				if (IsOperator(p) != InputSign.Operator)
					return ActionAdd.Add;
				else
					return ActionAdd.Not;
			}
			if (p.Length < 1)
				return ActionAdd.Not;
			try
			{
				bool bLastIsOperator = IsLastOperator(strParsing);

				switch (IsOperator(p))
				{
					case InputSign.Operator:
						// An operator after an operator or opening bracket is Replace, which swaps
						// that last character for the new operator.
						if (bLastIsOperator)
							return ActionAdd.Replace;
						else
							return ActionAdd.Add;

					case InputSign.OpenBracket:

						//一番最後の文字が演算子なら追加する
						if (bLastIsOperator)
						{
							if (strBracketOpen.IndexOf(strParsing.Substring(strParsing.Length - 1, 1)) != -1)
								return ActionAdd.Add;
							else if (strBracketClose.IndexOf(strParsing.Substring(strParsing.Length - 1, 1)) != -1)
								return ActionAdd.Not;
							else
								return ActionAdd.Add;
						}
						return ActionAdd.Not;
					case InputSign.CloseBracket:
						//一番最後の文字が演算子でなければ、入力できる
						if (!bLastIsOperator)
						{
							int nOpenBracketCount = 0, nCloseBracketCount = 0;
							foreach (char c in strParsing.ToCharArray())
							{
								if (strBracketOpen.IndexOf(Convert.ToString(c)) != -1)
									nOpenBracketCount++;
								if (strBracketClose.IndexOf(Convert.ToString(c)) != -1)
									nCloseBracketCount++;
							}
							if (nOpenBracketCount > nCloseBracketCount)
								return ActionAdd.Add;
							else
								return ActionAdd.Not;
						}
						return ActionAdd.Not;
					case InputSign.Number:
						// An operand after an operator or bracket is appended; after another
						// operand it replaces the trailing operand.
						if (bLastIsOperator)
							return ActionAdd.Add;
						else
							return ActionAdd.Replace;
				}
			}
			catch (Exception e)
			{
				ItiApp.WriteBJYLogFile(e.ToString());
			}
			// Error tokens and any exception fall through to Add.
			return ActionAdd.Add;
		}
	}
}
