/*
 * Keeps per-character formatting for a rectangular text box in four parallel lists (style, size,
 * face name, colour) that hold one entry for each character of _text, and every edit here changes
 * those lists in step with the text. Size and style changes then build a short-lived per-character
 * font list in m_listTempFont, run the measure, region and arrange steps in that order, and clear
 * the list again. Auto-sized text goes through AutoSizingFont and ArrangeText instead. Other
 * members rebuild the format string from the lists, read a linked cell value from the Spread
 * sheet, and wrap formula cell references in rounding functions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using Alrinex.PropSheet;

namespace Alrinex.Objects
{
	internal partial class ItiRect : ItiDrawObject
	{
		#region ---------类函数---------
		/// <summary>按指定量变小字体大小。</summary>
		/// <remarks>字体大小最小为1。</remarks>
		/// <param name="fDecrease">变小量。</param>
		internal void DecreaseFontSize(float fDecrease)
		{
			if (_bautofontsize) return; //防止修改自动大小文本

			try
			{
				// Each size drops by fDecrease but never below 1, so 1.5 with a decrease of 2
				// gives 1 rather than -0.5. An exception here is logged and the relayout below
				// still runs.
				for (int i = 0; i < _text.Length; i++)
					m_listFontSize[i] = Math.Max(1, m_listFontSize[i] - fDecrease);
			}
			catch (Exception ex)
			{
				ItiApp.WriteEVNETECLogFile(ex.ToString());
			}

			m_listTempFont = null;
			if (m_listFontSize.Count > 0)
			{
				// One font is made per character, and a run of equal size, face and style shares the
				// previous entry's font object. Any other character creates a font from its face and
				// style, with "@" before the face name when _bvertical is set; that prefix is the
				// Windows name of a face's vertical form. Convert.ToInt32 rounds the float size to
				// an integer with halves going to even, so 10.5 becomes 10.
				m_listTempFont = new List<ItiFont>();
				for (int i = 0; i < _text.Length; i++)
				{
					if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] &&
						m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1]) //可不做静态数组进行全文统一字体。
						m_listTempFont.Add(m_listTempFont[i - 1]);
					else
						m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i],
																					Convert.ToInt32(m_listFontSize[i]),
																					m_listFontStyle[i]));
				}
			}
			// m_listTempFont stays filled for exactly the span of these calls and is emptied and
			// nulled after ArrangeText, so these steps stay in this order.
			MeasureFontSize();
			ConfirmRegion();//这个一定得有。
			ArrangeText();
			Invalidate();
			if (m_listTempFont != null)
				m_listTempFont.Clear();
			m_listTempFont = null;
		}
		/// <summary>变小一个字体大小。</summary>
		/// <remarks></remarks>
		internal void DecreaseFontSize()
		{
			if (_bautofontsize) return; //防止修改自动大小文本

			// Steps down to the next lower entry of the shared size table m_nlistFontSize, walking
			// from its last entry down; this treats the table as ascending, with the largest value
			// last. A size between two entries falls to the lower one, a size equal to an entry
			// falls to the one below, and a size at or below the first entry is left as is. Sizes
			// above the last entry lose 10 each step instead, so 100 becomes 90 when the table
			// ends below 100.
			for (int i = 0; i < _text.Length; i++)
			{
				if (m_listFontSize[i] <= Alrinex.ItiObjectView.m_nlistFontSize[Alrinex.ItiObjectView.m_nlistFontSize.Length - 1])
				{
					for (int j = Alrinex.ItiObjectView.m_nlistFontSize.Length - 1; j >= 0; j--)
					{
						if (m_listFontSize[i] > Alrinex.ItiObjectView.m_nlistFontSize[j])
						{
							m_listFontSize[i] = Alrinex.ItiObjectView.m_nlistFontSize[j];
							break;
						}
					}
				}
				else
					m_listFontSize[i] -= 10;
			}

			// Same font rebuild and relayout as the float overload above; fonts are shared only
			// between neighbours of equal size, face and style.
			m_listTempFont = null;
			if (m_listFontSize.Count > 0)
			{
				m_listTempFont = new List<ItiFont>();
				for (int i = 0; i < _text.Length; i++)
				{
					if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] &&
						m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1]) //可不做静态数组进行全文统一字体。
						m_listTempFont.Add(m_listTempFont[i - 1]);
					else
						m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i],
																					Convert.ToInt32(m_listFontSize[i]),
																					m_listFontStyle[i]));
				}
			}
			MeasureFontSize();
			ConfirmRegion();//这个一定得有。
			ArrangeText();
			Invalidate();
			if (m_listTempFont != null)
				m_listTempFont.Clear();
			m_listTempFont = null;
		}
		/// <summary>变大一个字体大小。</summary>
		/// <remarks></remarks>
		internal void IncreaseFontSize()
		{
			if (_bautofontsize) return; //防止修改自动大小文本

			// Mirrors the step down: a size below the last table entry rises to the first entry
			// larger than it. So a size between two entries goes to the upper one, and one equal
			// to an entry goes to the next. A size at or above the last entry grows by 10.
			for (int i = 0; i < _text.Length; i++)
			{
				if (m_listFontSize[i] < Alrinex.ItiObjectView.m_nlistFontSize[Alrinex.ItiObjectView.m_nlistFontSize.Length - 1])
				{
					for (int j = 0; j < Alrinex.ItiObjectView.m_nlistFontSize.Length; j++)
					{
						if (m_listFontSize[i] < Alrinex.ItiObjectView.m_nlistFontSize[j])
						{
							m_listFontSize[i] = Alrinex.ItiObjectView.m_nlistFontSize[j];
							break;
						}
					}
				}
				else
					m_listFontSize[i] += 10;
			}

			m_listTempFont = null;
			if (m_listFontSize.Count > 0)
			{
				m_listTempFont = new List<ItiFont>();
				for (int i = 0; i < _text.Length; i++)
				{
					if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] &&
						m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1]) //可不做静态数组进行全文统一字体。
						m_listTempFont.Add(m_listTempFont[i - 1]);
					else
						m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i],
																					Convert.ToInt32(m_listFontSize[i]),
																					m_listFontStyle[i]));
				}
			}
			MeasureFontSize();
			ConfirmRegion();//这个一定得有。
			ArrangeText();
			Invalidate();
			if (m_listTempFont != null)
				m_listTempFont.Clear();
			m_listTempFont = null;
		}
		/// <summary>计算本文本的数值。没有公式时将文字转换为数值，否则计算公式。</summary>
		/// <returns>运算结果。没有公式且文字不是数值时，返回0。</returns>
		internal double EvaluateFormula()
		{
			if (_formula.Length < 1)
			{
				try
				{
					return Convert.ToDouble(_text);
				}
				catch { return 0; }
			}
			else
				return EvaluateFormula(_formula);
		}
		/// <summary>设定或清除指定的字体类型。</summary>
		/// <param name="fontStyle">FontStyle</param>
		/// <param name="bIsSet">如果为 true 则设定否则清除指定的字体样式。</param>
		internal void SetFontStyle(FontStyle fontStyle, bool bIsSet)
		{
			try
			{
				// The flag is set or cleared both in the default style, from which a fresh default
				// font is made, and in every character's style. A flag already present on some
				// characters and absent on others therefore ends the same on all of them.
				FontStyle fs = _defaultfontstyle;
				if (bIsSet)
					fs |= fontStyle;
				else
					fs &= ~fontStyle;

				_defaultfont = ItiFont.CreateItiFont((_bvertical ? "@" : "") + _defaultfont.lfFaceName,
													 _defaultfont.lfHeight, fs);
				_defaultfontstyle = fs;//用于上一步创建字体的参数

				for (int i = 0; i < _text.Length; i++)
				{
					if (bIsSet)
						m_listFontStyle[i] |= fontStyle;
					else
						m_listFontStyle[i] &= ~fontStyle;
				}

				_format = MakingFormatString();

				// Only a change that includes Italic reruns layout here; a bold, underline or
				// strikeout change ends once the format string is rebuilt. Auto-sized text gets
				// new sizes from AutoSizingFont and is then only arranged, while fixed-size text
				// is measured and its region confirmed before arranging.
				if ((fontStyle & FontStyle.Italic) == FontStyle.Italic)
				{
					//注意：下面函数：AutoSizingFont、MeasureFontSize、ConfirmRegion、ArrangeText必须一起采用
					if (_bautofontsize)
					{
						AutoSizingFont();

						m_listTempFont = null;
						if (m_listFontSize.Count > 0)
						{
							m_listTempFont = new List<ItiFont>();
							for (int i = 0; i < _text.Length; i++)
							{
								if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] &&
									m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1]) //可不做静态数组进行全文统一字体。
									m_listTempFont.Add(m_listTempFont[i - 1]);
								else
									m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i],
																				Convert.ToInt32(m_listFontSize[i]),
																				m_listFontStyle[i]));
							}
						}
						ArrangeText();

						if (m_listTempFont != null)
							m_listTempFont.Clear();
						m_listTempFont = null;
					}
					else
					{
						m_listTempFont = null;
						if (m_listFontSize.Count > 0)
						{
							m_listTempFont = new List<ItiFont>();
							for (int i = 0; i < _text.Length; i++)
							{
								if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] &&
									m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1]) //可不做静态数组进行全文统一字体。
									m_listTempFont.Add(m_listTempFont[i - 1]);
								else
									m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i],
																				Convert.ToInt32(m_listFontSize[i]),
																				m_listFontStyle[i]));
							}
						}
						MeasureFontSize();
						ConfirmRegion();//这个一定得有。
						ArrangeText();

						if (m_listTempFont != null)
							m_listTempFont.Clear();
						m_listTempFont = null;
					}
				}
			}
			catch (Exception ex)
			{
				ItiApp.WriteEVNETECLogFile(ex.ToString());
			}
		}

		/// <summary>替换文本里指定的值，支持大小写</summary>
		/// <param name="strFind">目标字串。</param>
		/// <param name="strReplace">Replacement string.</param>
		/// <param name="bIdentCapital">是否识别大小写字母。字段名识别大小写，普通文字可以不识别大小写。</param>
		/// <param name="bWH">为true时直接按文字查找。</param>
		internal void ReplaceText(string strFind, string strReplace, bool bIdentCapital, bool bWH)
		{
			try
			{
				// a holds the text still to search and f the result built so far. j is the match
				// position within a, c the matched length, and i a running character index that
				// keeps the formatting lists aligned.
				string f = "";
				string a = _text;
				int j = -1;
				int i = 0;
				int c = -1;

				// For a case-insensitive search the target is lowered once, and each remaining
				// piece is lowered only for the search. Text outside matches is copied from a, so
				// it keeps its original case in f.
				strFind = (bIdentCapital ? strFind : strFind.ToLower());

				while (a.Length > 0)
				{
					if (bWH)
					{
						j = (bIdentCapital ? a : a.ToLower()).IndexOf(strFind);
						c = strFind.Length;
					}
					else
					{
						// Without bWH the match position comes back through j and the matched
						// length as the return value, so a match can be longer or shorter than
						// strFind.
						c = Alrinex.PropSheet.Commons.ReplaceString.GetSourceLength(strFind, (bIdentCapital ? a : a.ToLower()), ref j);
					}

					// No match, or a zero-length one, copies the rest of a to the result and ends
					// the loop.
					if (c < 1 || j < 0)
					{
						f += a;
						a = "";
					}
					else
					{
						f += (a.Substring(0, j) + strReplace);
						a = a.Substring(j + c, a.Length - (j + c));
						// i moves to the last character of this match. Replacing "cd" with "X" in
						// "abcdef" gives j 2 and c 2, so i becomes 3 and f becomes "abX", with
						// "ef" left in a.
						i = f.Length - strReplace.Length + c - 1;
						i = Math.Max(0, i);

						// A shorter replacement removes c minus its length entries, at i and
						// below. In the example the entry at 3, for "d", goes, and "X" keeps the
						// format of "c", leaving five entries for "abXef". Any failure while
						// removing is swallowed.
						if (strReplace.Length < c)
						{
							try
							{
								for (int k = 0; k < c - strReplace.Length; k++)
								{
									m_listFontStyle.RemoveAt(i - k);
									m_listFontSize.RemoveAt(i - k);
									m_listFontName.RemoveAt(i - k);
									m_listFontColor.RemoveAt(i - k);
								}
							}
							catch { }
						}
						// A longer replacement inserts copies of the entry at i, so the added
						// characters take the format already at that place.
						if (strReplace.Length > c)
						{
							for (int k = 0; k < strReplace.Length - c; k++)
							{
								m_listFontStyle.Insert(i, m_listFontStyle[i]);
								m_listFontSize.Insert(i, m_listFontSize[i]);
								m_listFontName.Insert(i, m_listFontName[i]);
								m_listFontColor.Insert(i, m_listFontColor[i]);
							}
						}
					}
				}

				// _text changes only after every match is handled, and the format string is then
				// rebuilt from the adjusted lists. On any failure the exception is logged and
				// ThrowOutException is called.
				_text = f;

				this.TextFormat = MakingFormatString();
			}
			catch (Exception ex)
			{
				ItiApp.WriteEVNETECLogFile(ex.ToString());
				ThrowOutException();
			}
		}
		/// <summary>获取母字体的样式。</summary>
		/// <returns>返回母字体样式。如果没有，则采用默认设置的字体样式。</returns>
		public FontStyle GetFirstFontStyle()
		{
			// These four getters read the first character's attribute and fall back to the
			// matching default field when the text has no formatting entries.
			if (m_listFontStyle.Count > 0)
				return (m_listFontStyle[0]);
			else
				return (this._defaultfontstyle);
		}
		/// <summary>获取母字体的大小。</summary>
		/// <value>母字体的大小。</value>
		public float GetFirstFontSize()
		{
			if (m_listFontSize.Count > 0)
				return (m_listFontSize[0]);
			else
				return (this._defaultfontsize);
		}
		/// <summary>获取母字体的中文名称。</summary>
		/// <returns>母字体的中文名称。如果没有，则采用默认设置的字体中文名称。</returns>
		public string GetFirstFontName()
		{
			if (m_listFontName.Count > 0)
				return (m_listFontName[0]);
			else
				return (this._defaultfontname);
		}
		/// <summary>获取母字体的颜色。</summary>
		/// <returns>母字体的颜色。如果没有，则采用默认设置的字体颜色。</returns>
		public Color GetFirstFontColor()
		{
			if (m_listFontColor.Count > 0)
				return (m_listFontColor[0]);
			else
				return (this.colorDefault);
		}
		/// <summary>采用第一个字的属性创建默认字体。</summary>
		public void SetEmptyedDefaultFont()
		{
			// Builds the default font from the first character's face, size and style, taking the
			// defaults where the lists are empty. The size is rounded to an integer, and "@" is
			// added for vertical text.
			_defaultfont = ItiFont.CreateItiFont((_bvertical ? "@" : "") + GetFirstFontName(),
												  Convert.ToInt32(GetFirstFontSize()),
												  this.GetFirstFontStyle());
		}
		#region 没有使用的成员函数
		/// <summary>检测指定的点上是否有比本矩形文本位于更靠上层的文本对象。</summary>
		/// <param name="ptPoint">指定页面位置。</param>
		/// <returns>如果有位于更上层的对象，返回true，否则false。</returns>
		/// <remarks>用来判断ptPoint这点上是否有比本矩形文本位于更靠上层的文本对象。</remarks>
		private bool bThereIsNoOverlappedObject(System.Drawing.Point ptPoint)
		{
			// Returns true only when an object is found at ptPoint, it is not this box, and its
			// index in the document's object list is higher than this box's. No object, this box
			// itself or a lower index all give false.
			int loc0 = this.m_pDocument.m_listObjects.IndexOf(this);
			ItiDrawObject itiObj = ItiApp.MainFrame.View.GetObjectOnPoint(ptPoint, ItiApp.MainFrame.Workspace, true, true, true);
			if (itiObj == null)
				return false;
			int loc = this.m_pDocument.m_listObjects.IndexOf(itiObj);
			if (loc == loc0)
				return false;
			if (loc < loc0)
				return false;

			return true;
		}
		#endregion //endof 没有使用的成员函数
		/// <summary>将指定的字符串变成单一格式</summary>
		/// <param name="strText">待处理的字符串.</param>
		/// <returns>采用第一个字的格式生成的格式字符串。</returns>
		public string UnifiedTextFormat(string strText)
		{
			// Null or empty text returns an empty string and leaves the lists alone. Otherwise the
			// first character's face, colour, style and size are read before the lists are
			// cleared, and each list then gets one identical entry per character of strText. _text
			// is swapped for strText only while MakingFormatString runs, so afterwards the lists
			// match strText's length rather than _text's.
			if (strText == "" || strText == null) return "";
			if (_defaultfont == null)
				SetEmptyedDefaultFont();

			string strFontName = m_listFontName.Count > 0 ? m_listFontName[0] : _defaultfontname;
			Color colorText = m_listFontColor.Count > 0 ? m_listFontColor[0] : colorDefault;
			FontStyle fstyle = m_listFontStyle.Count > 0 ? m_listFontStyle[0] : _defaultfontstyle;
			float ffontsize = m_listFontSize.Count > 0 ? m_listFontSize[0] : _defaultfontsize; //采用默认值是可以的。

			//清理
			m_listFontName.Clear();
			m_listFontColor.Clear();
			m_listFontStyle.Clear();
			m_listFontSize.Clear();

			for (int i = 0; i < strText.Length; i++)
			{
				m_listFontName.Add(strFontName);
				m_listFontColor.Add(colorText);
				m_listFontStyle.Add(fstyle);
				m_listFontSize.Add(ffontsize);
			}

			string strTemp = _text;
			_text = strText;
			string strFormat = MakingFormatString();
			_text = strTemp;

			return strFormat;
		}

		/// <summary>文本是否有格式化？</summary>
		/// <param name="szFormat">格式化参数字符串.</param>
		/// <returns>有格式化返回true。</returns>
		private bool IsFormatedType(string szFormat)
		{
			// Null counts as empty, and any one marker anywhere in the string is enough. A marker
			// such as "\\b" is also the start of "\\bnone", so the shorter checks match the longer
			// tags too.
			if (szFormat == null) szFormat = "";
			if (szFormat.IndexOf("\\font{") >= 0)
				return true;
			if (szFormat.IndexOf("\\fs{") >= 0)
				return true;
			if (szFormat.IndexOf("\\cf{") >= 0)
				return true;
			if (szFormat.IndexOf("\\ulnone") >= 0)
				return true;
			if (szFormat.IndexOf("\\ul") >= 0)
				return true;
			if (szFormat.IndexOf("\\strikenone") >= 0)
				return true;
			if (szFormat.IndexOf("\\strike") >= 0)
				return true;
			if (szFormat.IndexOf("\\bnone") >= 0)
				return true;
			if (szFormat.IndexOf("\\b") >= 0)
				return true;
			if (szFormat.IndexOf("\\inone") >= 0)
				return true;
			if (szFormat.IndexOf("\\i") >= 0)
				return true;

			return false;
		}

		#region ----------文件函数groups-------------
		/// <summary>去除格式化数字串前得货币符。</summary>
		/// <param name="_format">数字串.</param>
		/// <returns>如果为数字串返回true.</returns>
		/// <remarks>如果格式串是数字，去除前导货币符。</remarks>
		public static bool RemoveFormatNumber(ref string _format)
		{
			string sResult = _format;
			//先去掉货币符。
			for (int i = 0; i < CurrencySign.Length; i++)
			{
				if (sResult.StartsWith((Convert.ToString(CurrencySign[i]))))
				{
					sResult = sResult.Substring((Convert.ToString(CurrencySign[i])).Length);
				}
			}
			sResult = sResult.Replace("\\", "");

			if (!ItiApp.IsNumeric(sResult, true))
				return false;

			try
			{
				Convert.ToDouble(sResult);
			}
			catch
			{
				return false;
			}

			_format = sResult;

			return true;
		}
		#endregion //endof ----------FILE groups-------------
		#region ---------处理公式(包含替换掉公式里的缓冲变量【n31,n32...n2*59,2amp类似】避免重复)---------
		/// <summary>为公式中引用的、指定了小数位数的单元格变量套上舍入函数。</summary>
		/// <param name="strFormula">公式字符串.</param>
		/// <remarks>
		/// 按单元格的进位方式采用FLOOR、CEILING或ROUND。</remarks>
		/// <returns>格式化后的公式字符串.</returns>
		private string RegulateFormula(string strFormula)
		{
			// The document comes from ItiApp.itiDoc when running from the command line, and from
			// the main window otherwise.
			ItiDocument doc = ItiApp.IsProcessCommandLine ? ItiApp.itiDoc : ItiApp.MainFrame.Document;

			// Splitting on the arithmetic operators and brackets leaves the operand tokens. Each
			// token is rewritten into the tag form GetCellFromTag reads, and a cell whose decimal
			// setting is not automatic is kept once in iris.
			char[] split = new char[] { '-', '+', '*', '/', '(', ')' };
			string[] re = strFormula.Split(split);
			List<ItiRect> iris = new List<ItiRect>();
			foreach (string sz in re)
			{
				string szTemp = sz.Replace("n", "SG");
				szTemp = szTemp.Replace("t", "");

				//从符号获取表格字段信息。
				int x = 0;//字段
				int y = 0;//行
				ItiApp.GetCellFromTag(szTemp, ref x, ref y);
				ItiRect iri = doc.GetCellRect(x - 1, y);//列号需减1。
				if (iri != null && iri.m_enumNumPoint != ItiNumPoint.NumPointAuto)
				{
					if (iris.IndexOf(iri) < 0)
						iris.Add(iri);
				}
			}

			foreach (ItiRect iri in iris)
			{
				//先整理出变量和变量函数。
				string szVar = iri.Index < 0 ? iri.m_TableCellLabel : "n" + Convert.ToString(iri.Index);
				string szFunc = "";
				if (iri.m_enumRound == ItiRoundMethod.CutDown)
				{
					szFunc = "FLOOR(" + szVar + "," + Convert.ToString(Math.Pow(0.1, (int)iri.m_enumNumPoint)) + ")";
				}
				else if (iri.m_enumRound == ItiRoundMethod.CutUp)
				{
					szFunc = "CEILING(" + szVar + "," + Convert.ToString(Math.Pow(0.1, (int)iri.m_enumNumPoint)) + ")";
				}
				else if (iri.m_enumRound == ItiRoundMethod.Round)
				{
					szFunc += "ROUND(" + szVar + "," + Convert.ToString((int)iri.m_enumNumPoint) + ")";
				}

				//搜寻strFormula里有没有，有则替换为公式变量函数
				int loc = 0;
				// A match followed by a digit is skipped, so "n3" does not hit inside "n31". loc
				// moves past the inserted function so the variable inside it is not wrapped again.
				// With "n3" rounded to 2 digits, "n31+n3" becomes "n31+ROUND(n3,2)".
				while (loc >= 0)
				{
					loc = strFormula.IndexOf(szVar, loc);
					if (loc < 0) break;
					if (loc + szVar.Length < strFormula.Length &&
						strFormula[loc + szVar.Length] >= '0' &&
						strFormula[loc + szVar.Length] <= '9')
					{
						loc += szVar.Length;
					}
					else
					{
						strFormula = strFormula.Substring(0, loc) + szFunc +
							strFormula.Substring(loc + szVar.Length);
						loc += szFunc.Length;
					}
				}
			}

			return strFormula;
		}
		#endregion //endof ---------处理公式(包含替换掉公式里的缓冲变量【n31,n32...n2*59,2amp类似】避免重复)---------
		/// <summary>将字符串里的数字变成全角或半角</summary>
		/// <param name="strText">Text of the string.</param>
		/// <param name="bIsFull">为true时变成全角，否则变成半角。</param>
		/// <returns>转换后的字符串。</returns>
		public static string ConvertNumberToHalfOrFull(string strText, bool bIsFull)
		{
			// Maps ASCII digits to the fullwidth digits U+FF10 to U+FF19 and "." to the fullwidth
			// full stop U+FF0E, or back again when bIsFull is false; "3.5" becomes "３．５". Other
			// characters pass through unchanged.
			string strResult = strText;
			string strSource = "";
			char strTo;
			for (int i = 0; i < strResult.Length; i++)
			{
				strTo = strResult[i];
				if (bIsFull && '0' <= strTo && strTo <= '9')
					strSource += Convert.ToChar(65296 + strTo - 48);
				else if (!bIsFull && 65296 <= strTo && strTo <= 65305)
					strSource += Convert.ToChar(48 + strTo - 65296);
				else if (bIsFull && '.' == strTo)
					strSource += '．';
				else if (!bIsFull && 65294 == strTo)
					strSource += '.';
				else
					strSource += strTo;
			}
			return strSource;
		}

		/// <summary>得到原始文本。</summary>
		/// <returns>原始文本</returns>
		/// <remarks></remarks>
		public string OriginalText()
		{
			// Formula mode returns the numerical string in the first character's uniform format
			// only when a formula is set, and text mode only when that string is non-empty;
			// otherwise both return TextFormat. UnifiedTextFormat also rewrites the formatting
			// lists to that string's length. Date mode always returns TextFormat.
			switch (TextMode)
			{
				case ItiRectTextMode.Formula:
					if (_formula == "")
						return (this.TextFormat);
					else
						return UnifiedTextFormat(m_strNumerical);
				case ItiRectTextMode.Date:
					return (this.TextFormat);
				case ItiRectTextMode.Text:
					if (m_strNumerical != null && m_strNumerical != "")
						return UnifiedTextFormat(m_strNumerical);
					else
						return (this.TextFormat);//取实际值
#region Getting value from 从Table里取值。
				default:
					// Any other mode reads the linked cell, taking the Spread control from ItiApp
					// on the command line and from the main window otherwise. It falls back to
					// _text when there are no sheets, no table sheet or the field index lies past
					// the last column.
					FarPoint.Win.Spread.FpSpread fpSpread = ItiApp.IsProcessCommandLine ? ItiApp.fpSpread : ItiApp.MainFrame.GetSpread();
					if (fpSpread.Sheets.Count < 1)
						return _text;
					FarPoint.Win.Spread.SheetView sheet = GetTableSheet();
					if (sheet == null || _tablefieldindex > sheet.ColumnCount - 1)
						return _text;
					return Convert.ToString(sheet.GetValue(_tablerowindex, _tablefieldindex));
#endregion
			}
		}
		#endregion //endof ---------件函数---------
		#region ---------成员函数---------
		/// <summary>处理非托管资源.</summary>
		/// <param name="disposing">True=Destructor. False=Finalizer. Both have been called.</param>
		protected override void Dispose(bool disposing)
		{
			// The disposed flag makes repeat calls do nothing. Each formatting and layout list is
			// emptied and then set to null.
			if (!disposed)
			{
				//Dispose our extra resources.
				if (m_listFontBound != null) m_listFontBound.Clear();
				m_listFontBound = null;
				if (m_listFontColor != null) m_listFontColor.Clear();
				m_listFontColor = null;
				if (m_listFontName != null) m_listFontName.Clear();
				m_listFontName = null;
				if (m_listFontSize != null) m_listFontSize.Clear();
				m_listFontSize = null;
				if (m_rtlistClips != null) m_rtlistClips.Clear();
				m_rtlistClips = null;
				if (m_listFontStyle != null) m_listFontStyle.Clear();
				m_listFontStyle = null;
				if (m_listTempFont != null) m_listTempFont.Clear();
				m_listTempFont = null;
				disposed = true;
			}
		}
		/// <summary>返回属性类的类型。</summary>
		/// <returns>返回派生于PropSheetBase的类型。</returns>
		public override Type GetPropertyType()
		{
			return (typeof(ItiPrpRect));
		}
		#region ---------大小调整---------
		/// <summary>调整大小.</summary>
		/// <param name="m_itiResizeState">Bitmap状态字段。</param>
		/// <param name="ptMouseDown">鼠标按钮按下时的坐标点.</param>
		/// <param name="ptMousePoint">鼠标当前的坐标点.</param>
		/// <param name="nIsMovingMode">移动或调整大小的模式。</param>
		public override void Resize(ItiEnumResize m_itiResizeState, PointF ptMouseDown, PointF ptMousePoint, int nIsMovingMode)
		{
			// The base class applies the new bounds first, so the font sizing and layout below
			// work on the resized box. Auto-sized text gets new sizes from AutoSizingFont and is
			// only arranged; fixed-size text is measured and its region confirmed before
			// arranging.
			base.Resize(m_itiResizeState, ptMouseDown, ptMousePoint, nIsMovingMode);

			//注意：下面函数：AutoSizingFont、MeasureFontSize、ConfirmRegion、ArrangeText必须一起采用
			if (_bautofontsize)
			{
				AutoSizingFont();
				m_listTempFont = null;
				if (m_listFontSize.Count > 0)
				{
					m_listTempFont = new List<ItiFont>();
					for (int i = 0; i < _text.Length; i++)
					{
						// Like the size-change methods, this shares a font with the previous
						// character only when size, face name and style all match.
						if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] &&
							m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1]) //可不做静态数组进行全文统一字体。
							m_listTempFont.Add(m_listTempFont[i - 1]);
						else
							m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i],
																		Convert.ToInt32(m_listFontSize[i]),
																		m_listFontStyle[i]));
					}
				}
				ArrangeText();
				if (m_listTempFont != null)
					m_listTempFont.Clear();
				m_listTempFont = null;
			}
			else
			{
				m_listTempFont = null;
				if (m_listFontSize.Count > 0)
				{
					m_listTempFont = new List<ItiFont>();
					for (int i = 0; i < _text.Length; i++)
					{
						if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] &&
							m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1]) //可不做静态数组进行全文统一字体。
							m_listTempFont.Add(m_listTempFont[i - 1]);
						else
							m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i],
																		Convert.ToInt32(m_listFontSize[i]),
																		m_listFontStyle[i]));
					}
				}
				MeasureFontSize();
				ConfirmRegion();//这个一定得有。
				ArrangeText();
				if (m_listTempFont != null)
					m_listTempFont.Clear();
				m_listTempFont = null;
			}
		}
		#endregion //endof ---------大小调整---------
		/// <summary>得到或设置矩形的宽度和高度。</summary>
		public override SizeF Size
		{
			get { return _szfsize; }
			set
			{
				// Setting an equal size returns early and skips relayout. Otherwise the base
				// setter stores the size, and then the same two layout paths as Resize run.
				if (_szfsize == value) return;
				base.Size = value;

				//注意：下面函数：AutoSizingFont、MeasureFontSize、ConfirmRegion、ArrangeText必须一起采用
				if (_bautofontsize)
				{
					AutoSizingFont();
					m_listTempFont = null;
					if (m_listFontSize.Count > 0)
					{
						m_listTempFont = new List<ItiFont>();
						for (int i = 0; i < _text.Length; i++)
						{
							if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] &&
								m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1]) //可不做静态数组进行全文统一字体。
								m_listTempFont.Add(m_listTempFont[i - 1]);
							else
								m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i],
																			Convert.ToInt32(m_listFontSize[i]),
																			m_listFontStyle[i]));
						}
					}
					ArrangeText();
					if (m_listTempFont != null)
						m_listTempFont.Clear();
					m_listTempFont = null;
				}
				else
				{
					m_listTempFont = null;
					if (m_listFontSize.Count > 0)
					{
						m_listTempFont = new List<ItiFont>();
						for (int i = 0; i < _text.Length; i++)
						{
							if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] &&
								m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1]) //可不做静态数组进行全文统一字体。
								m_listTempFont.Add(m_listTempFont[i - 1]);
							else
								m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i],
																			Convert.ToInt32(m_listFontSize[i]),
																			m_listFontStyle[i]));
						}
					}
					MeasureFontSize();
					ConfirmRegion();//这个一定得有。
					ArrangeText();
					if (m_listTempFont != null)
						m_listTempFont.Clear();
					m_listTempFont = null;
				}
			}
		}
		#endregion //endof ---------成员函数---------
	}
}
