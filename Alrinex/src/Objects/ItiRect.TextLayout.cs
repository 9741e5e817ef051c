/*
 * Lays out a text rectangle's characters one at a time from parallel per-character lists (font
 * name, size, style, color and measured bounds in m_listFontBound), which must stay index-aligned
 * with _text. ConfirmRegion wraps the text into lines to find the block size in m_rtTxtBound, the
 * line count m_nRows and the longest line count m_nColumns. ArrangeText then uses those results to
 * place each character it reaches into m_rtlistClips: in rows for horizontal text, or in
 * right-to-left columns when _bvertical is set. AddText and IncreaseFontSize change the text or
 * sizes and rerun MeasureFontSize, ConfirmRegion and ArrangeText in that order. ThrowOutException
 * rebuilds the lists with defaults when a failed step left their lengths mismatched.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Drawing;
using System.Linq;
using FarPoint.Win.Spread;
using System.Windows.Forms;

namespace Alrinex.Objects
{
	partial class ItiRect : ItiDrawObject
	{
		/// <summary>
		/// Fills m_rtlistClips with one rectangle per character, with margins applied. The block is
		/// first aligned as a whole on the axis across the lines. Each line is then wrapped the
		/// same way ConfirmRegion wraps it and aligned on its own along the line, and its
		/// characters are placed on a shared baseline using font metrics read through a GDI device
		/// context.
		/// </summary>
		private void ArrangeText()
		{
			try
			{
				if (_text.Length < 1) return;

				PointF pt = new PointF();
				Graphics g = GetGraphics();

				// Layout needs the block size and line count from ConfirmRegion and one measured
				// bound per character. If these are missing, ConfirmRegion is run once; if it
				// still cannot produce them, nothing is placed and m_rtlistClips keeps its old
				// contents.
				if (m_rtTxtBound.IsEmpty || _text.Length != m_listFontBound.Count)
				{
					ConfirmRegion();

					if (m_rtTxtBound.IsEmpty || _text.Length != m_listFontBound.Count)
						return;
				}
				// fJustify is the extra gap between lines under justify on the cross axis: the
				// leftover space divided among the m_nRows - 1 gaps. For example, an inner height
				// of 90 with a block height of 60 and 3 rows gives (90 - 60) / 2 = 15 per gap; an
				// overfull block gives 0 rather than a negative gap.
				float fJustify = 0;
				//세로 정렬
				if (!_bvertical)
				{
					// In row layout pt.Y is set once for the whole block, and every row is later
					// offset from it by ptBound.Y; the left, centre and right members act here as
					// top, middle and bottom.
					switch (_enumVertical)
					{
						case ItiTextAlignment.left: pt.Y = _pdMargin.Top; break;
						case ItiTextAlignment.centre: pt.Y = _pdMargin.Top + (_szfsize.Height - _pdMargin.Vertical) / 2 - m_rtTxtBound.Height / 2; break;
						case ItiTextAlignment.right: pt.Y = _szfsize.Height - (m_rtTxtBound.Height + _pdMargin.Bottom); break;
						case ItiTextAlignment.justify:
							{
								pt.Y = _pdMargin.Top;
								// A single row has no gaps to spread, so it is centred like the
								// centre case and fJustify stays 0.
								if (m_nRows == 1)
									pt.Y = _pdMargin.Top + (_szfsize.Height - _pdMargin.Vertical) / 2 - m_rtTxtBound.Height / 2;
								if (m_nRows != 1)
									fJustify = (Convert.ToSingle(_szfsize.Height - _pdMargin.Vertical) - m_rtTxtBound.Height) / (m_nRows - 1);
								if (fJustify < 0)
									fJustify = 0;
							}
							break;
					}
				}
				else //가로 정렬
				{
					//정렬
					switch (_enumHorzontal)
					{
						// In column layout pt.X is the block's left edge. Columns are later placed
						// leftward from pt.X plus the block width, so the first column ends up on
						// the right.
						case ItiTextAlignment.left: pt.X = _pdMargin.Left; break;
						case ItiTextAlignment.centre: pt.X = _pdMargin.Left + (_szfsize.Width - _pdMargin.Horizontal) / 2 - m_rtTxtBound.Width / 2; break;
						case ItiTextAlignment.right: pt.X = _pdMargin.Left + (_szfsize.Width - _pdMargin.Horizontal) - m_rtTxtBound.Width; break;
						case ItiTextAlignment.justify:
							{
								pt.X = _pdMargin.Left;
								if (m_nRows == 1)
									pt.X = _pdMargin.Left + (_szfsize.Width - _pdMargin.Horizontal) / 2 - m_rtTxtBound.Width / 2;
								if (m_nRows != 1)
									fJustify = (Convert.ToSingle(_szfsize.Width - _pdMargin.Horizontal) - m_rtTxtBound.Width) / (m_nRows - 1);
								if (fJustify < 0)
									fJustify = 0;
							}
							break;
					}
				}
				//텍스트 크기 및 위치 측정
				#region
				m_rtlistClips.Clear();
				// One entry per character keeps m_rtlistClips index-aligned with _text; any index
				// the loops below do not reach stays an empty rectangle.
				for (int i = 0; i < _text.Length; i++)
					m_rtlistClips.Add(new RectangleF());

				int nBegin = 0;
				int nIdx = 0;
				PointF ptBound = new PointF();

				// hObject holds the object that was selected in the device context before the
				// first font. Selecting it back before each DeleteObject means the font being
				// freed is no longer selected, because GDI will not delete a selected object.
				IntPtr hdc = IntPtr.Zero;
				ItiFont itiFont = null;
				float fFontCell = 0;
				float fFontDscent = 0;
				float fFontAscent = 0;
				IntPtr hObject = IntPtr.Zero;
				try
				{
				if (!_bvertical)
				{
					float maxHeight = 0, maxDscentHeight = 0;
					// The HDC is held across the whole pass for the font metric calls and is
					// handed back in the finally block below.
					hdc = g.GetHdc();
					if (nIdx < _text.Length)
					{
						// The first character's font is created and selected before the loop, so
						// each comparison below has a current font to test against.
						itiFont = ItiFont.CreateItiFont(m_listFontName[nIdx], Convert.ToInt32(m_listFontSize[nIdx]), m_listFontStyle[nIdx]);
						hObject = (IntPtr)Win32.GDI.SelectObject(hdc, itiFont.hFont);
						fFontCell = itiFont.GetLineSpacing(hdc, m_listFontStyle[nIdx]);

						fFontAscent = itiFont.GetCellAscent();
						fFontDscent = fFontCell - itiFont.GetCellAscent();
					}
					while (nIdx < _text.Length)
					{
						//열 너비 먼저 검사
						ptBound.X = 0;

						//텍스트의 폰트에 따른 행 높이 계산
						maxHeight = m_listFontBound[nBegin].Height;
						maxDscentHeight = 0;
						// A character joins the current row unless it is a newline or, with
						// wrapping active, it would reach the inner width. The row's first
						// character is taken regardless of width, so the loop always advances. For
						// example, with 10-wide characters, _chardis 2 and an inner width of 25,
						// the first two fit (running width 12, then 24), and the third wraps
						// because 24 + 10 = 34 is not below 25.
						while (nIdx < _text.Length && ((_bautofontsize || _bnowrap || nIdx == nBegin ||
							ptBound.X + m_listFontBound[nIdx].Width < _szfsize.Width - _pdMargin.Left - _pdMargin.Right) &&
							_text.Substring(nIdx, 1) != "\n"))//둘다 true이면서 \n명령이 아닌 경우 열 추가
						{
							//각 열의 크기 검사
							if (m_listFontBound[nIdx].Width > 0)
								ptBound.X += m_listFontBound[nIdx].Width + _chardis;

							//높이가 다르거나 파일이름이 다르면 지우고 다시 만들기
							if (m_listFontName[nIdx] != itiFont.lfFaceName ||
							Convert.ToInt32(m_listFontSize[nIdx]) != itiFont.lfHeight ||
							m_listFontStyle[nIdx] != itiFont.GetStyle())
							{
								// A character with another face, size or style swaps fonts, so the
								// ascent and descent ratios below belong to that character's own
								// font.
								Win32.GDI.SelectObject(hdc, hObject);
								Win32.GDI.DeleteObject(itiFont.hFont);
								itiFont.hFont = IntPtr.Zero;
								itiFont = ItiFont.CreateItiFont(m_listFontName[nIdx], Convert.ToInt32(m_listFontSize[nIdx]), m_listFontStyle[nIdx]);
								hObject = (IntPtr)Win32.GDI.SelectObject(hdc, itiFont.hFont);
								fFontCell = itiFont.GetLineSpacing(hdc, m_listFontStyle[nIdx]);

								fFontDscent = fFontCell - itiFont.GetCellAscent();
								fFontAscent = itiFont.GetCellAscent();
							}

							//행 높이 검사
							if (maxHeight < m_listFontBound[nIdx].Height)
								maxHeight = m_listFontBound[nIdx].Height;
							//최대 검사
							if (maxDscentHeight < m_listFontBound[nIdx].Height * fFontDscent / fFontCell)
								maxDscentHeight = m_listFontBound[nIdx].Height * fFontDscent / fFontCell;

							nIdx++;
						}
						// Removes the spacing added after the last character. The clamp keeps a
						// row that consumed nothing, such as one starting at a newline, at width 0
						// rather than -_chardis.
						ptBound.X -= _chardis;
						ptBound.X = Math.Max(0, ptBound.X);
						// From the second row on, the line gap (fJustify under justify, otherwise
						// _linespace) is added to maxHeight. The gap therefore appears above this
						// row's characters and pushes its baseline down.
						if (ptBound.Y != 0)//두번째 행부터 라인 스페이스 추가
							maxHeight += _enumVertical == ItiTextAlignment.justify ? fJustify : _linespace;
						// An italic last character adds a quarter of its font size to the row
						// width used for alignment, as an allowance for the slant.
						ptBound.X += nIdx > 0 && (m_listFontStyle[nIdx - 1] & FontStyle.Italic) == FontStyle.Italic ? m_listFontSize[nIdx - 1] / 4 : 0.0f;

						//정렬
						nIdx--;
						// After the inner loop nIdx is one past the row. Stepping back makes it
						// the row's inclusive last index, and the clamps hold it at nBegin for an
						// empty row and keep it inside the text.
						nIdx = Math.Max(nIdx, nBegin);
						nIdx = Math.Min(nIdx, _text.Length - 1);
						pt.X = _pdMargin.Left;
						float fJustifyColumn = 0;
						switch (_enumHorzontal)
						{
							case ItiTextAlignment.left:
								pt.X = _pdMargin.Left;
								break;
							case ItiTextAlignment.centre:
								pt.X = _pdMargin.Left + (_szfsize.Width - _pdMargin.Horizontal) / 2 - ptBound.X / 2;
								break;
							case ItiTextAlignment.right:
								pt.X = _pdMargin.Left + (_szfsize.Width - _pdMargin.Horizontal) - ptBound.X - ((m_listFontStyle[nIdx] & FontStyle.Italic) == FontStyle.Italic ? m_listFontBound[nIdx].Left : 0);
								break;
							case ItiTextAlignment.justify:
								pt.X = _pdMargin.Left;
								// Justify centres a row holding a single character, including a
								// range made of a carried newline plus one character.
								if (nIdx == nBegin || (nIdx - nBegin == 1 && _text.Substring(nBegin, 1) == "\n"))
									pt.X = _pdMargin.Left + (_szfsize.Width - _pdMargin.Horizontal) / 2 - ptBound.X / 2;
								// Leftover width is shared among the gaps between characters. The
								// gap count is nIdx - nBegin, less one when the range starts with
								// a carried newline. For example, an inner width of 100, a row
								// width of 70, zero Left and 4 characters give 30 / 3 = 10 extra
								// per gap.
								fJustifyColumn = (Convert.ToSingle(_szfsize.Width - _pdMargin.Horizontal) - ptBound.X - m_listFontBound[nIdx].Left) / (nIdx - nBegin - (_text.Substring(nBegin, 1) == "\n" ? 1 : 0));
								if (fJustifyColumn < 0)
									fJustifyColumn = 0;
								break;
						}
						//실제 텍스트 위치 정하기
						ptBound.X = 0;
						for (int i = nBegin; i <= nIdx; i++)
						{
							if (m_listFontName[i] != itiFont.lfFaceName ||
									Convert.ToInt32(m_listFontSize[i]) != itiFont.lfHeight ||
									m_listFontStyle[i] != itiFont.GetStyle())
							{
								Win32.GDI.SelectObject(hdc, hObject);
								Win32.GDI.DeleteObject(itiFont.hFont);
								itiFont.hFont = IntPtr.Zero;
								itiFont = ItiFont.CreateItiFont(m_listFontName[i], Convert.ToInt32(m_listFontSize[i]), m_listFontStyle[i]);
								hObject = (IntPtr)Win32.GDI.SelectObject(hdc, itiFont.hFont);
								fFontCell = itiFont.GetLineSpacing(hdc, m_listFontStyle[i]);

								fFontAscent = itiFont.GetCellAscent();
								fFontDscent = itiFont.GetCellDescent();
							}
							// Every character in the row sits on one baseline at maxHeight -
							// maxDscentHeight below the row top, raised by its own ascent. For
							// example, maxHeight 20, maxDscentHeight 4 and a 10-high character
							// whose ascent is 0.8 of its line spacing put its top 20 - 4 - 8 = 8
							// below the row top. Positions are rounded to whole pixels.
							m_rtlistClips[i] = new RectangleF(
								Convert.ToInt32(pt.X + ptBound.X),
									Convert.ToInt32(pt.Y + ptBound.Y + maxHeight - maxDscentHeight - m_listFontBound[i].Height * fFontAscent / fFontCell),
								m_listFontBound[i].Width,
								m_listFontBound[i].Height);

							// Zero-width characters get a rectangle but do not move the next one.
							if (m_listFontBound[i].Width > 0)
								ptBound.X += (m_listFontBound[i].Width + _chardis + fJustifyColumn);
						}
						ptBound.Y += maxHeight;

						//곧 다가올 행에 대한 초기화
						nIdx++;
						nBegin = nIdx;
						// This pt.X is the line start used by the newline markers just below; the
						// next row recomputes pt.X for itself.
						switch (_enumHorzontal)
						{
							case ItiTextAlignment.left: pt.X = _pdMargin.Left; break;
							case ItiTextAlignment.centre: case ItiTextAlignment.justify: pt.X = _pdMargin.Left + (_szfsize.Width - _pdMargin.Horizontal) / 2; break;
							case ItiTextAlignment.right: pt.X = _pdMargin.Left + (_szfsize.Width - _pdMargin.Horizontal); break;
						}

						// A newline ending this row gets a zero-width marker at the start of the
						// next line and is consumed without extra vertical advance. nBegin already
						// points at it, so the next row's range starts with this newline, and that
						// row's first height check uses the newline's height.
						if (nIdx < _text.Length && _text.Substring(nIdx, 1) == "\n")
						{
							m_rtlistClips[nIdx] = new RectangleF(
								Convert.ToInt32(pt.X),
								Convert.ToInt32(pt.Y + ptBound.Y),
								0,
								m_listFontBound[nIdx].Height);
							nIdx++;
						}

						// Each further newline adds an empty line of its own height plus
						// _linespace and moves nBegin onto itself, so the carried newline is the
						// last one consumed. Its rectangle is overwritten when the following row
						// is placed, which is why justify subtracts a gap for it.
						while (nIdx < _text.Length && _text.Substring(nIdx, 1) == "\n")
						{
							ptBound.Y += m_listFontBound[nIdx].Height + _linespace;

							m_rtlistClips[nIdx] = new RectangleF(
										Convert.ToInt32(pt.X),
										Convert.ToInt32(pt.Y + ptBound.Y),
										0,
										m_listFontBound[nIdx].Height);

							nBegin = nIdx;
							nIdx++;
						}
					}
				}
				else
				{
					// maxWidth is the current column's width (widest character plus the column
					// gap). maxWidth2 is the largest scaled descent and, unlike maxWidth, is not
					// reset per column, so it keeps the largest value seen in any column so far.
					float maxWidth = 0, maxWidth2 = 0;
					ptBound.Y = 0;
					nBegin = 0;

					// Columns run right to left. ptBound.X starts at the block's right edge (the
					// full inner width when justifying several columns), and each finished column
					// subtracts its own width.
					ptBound.X = m_rtTxtBound.Width;
					if (m_nRows > 1)
						ptBound.X = _enumHorzontal == ItiTextAlignment.justify ? _szfsize.Width - _pdMargin.Horizontal : m_rtTxtBound.Width;

					hdc = g.GetHdc();
					if (nIdx < _text.Length)
					{
						// Vertical layout selects the face name with an "@" prefix, the Windows
						// convention for a font's vertical-writing variant.
						itiFont = ItiFont.CreateItiFont("@" + m_listFontName[nIdx],
							Convert.ToInt32(m_listFontSize[nIdx]), m_listFontStyle[nIdx]);
						hObject = (IntPtr)Win32.GDI.SelectObject(hdc, itiFont.hFont);

						fFontCell = itiFont.GetLineSpacing(hdc, m_listFontStyle[nIdx]);

						fFontAscent = itiFont.GetCellAscent();
						fFontDscent = itiFont.GetCellDescent();
					}

					while (nIdx < _text.Length)
					{
						//열 너비 먼저 검사
						ptBound.Y = 0;
						maxWidth = 0;
						// Uses the same wrap rule as rows, but measured down the column against
						// the inner height.
						while (nIdx < _text.Length && ((_bautofontsize || _bnowrap || nIdx == nBegin ||
							ptBound.Y + m_listFontBound[nIdx].Height < _szfsize.Height - _pdMargin.Top - _pdMargin.Bottom)
							&& _text.Substring(nIdx, 1) != "\n"))//둘다 true이면서 \n명령이 아닌 경우 열 추가
						{
							//각 행의 크기 검사
							if (m_listFontBound[nIdx].Height > 0)
								ptBound.Y += m_listFontBound[nIdx].Height + _chardis;
							//폰트가 변경되면 다시 설정
							if (itiFont.lfFaceName != m_listFontName[nIdx] ||
								Convert.ToInt32(m_listFontSize[nIdx]) != itiFont.lfHeight ||
								m_listFontStyle[nIdx] != itiFont.GetStyle())
							{
								Win32.GDI.SelectObject(hdc, hObject);
								Win32.GDI.DeleteObject(itiFont.hFont);
								itiFont.hFont = IntPtr.Zero;
								itiFont = ItiFont.CreateItiFont("@" + m_listFontName[nIdx],
									Convert.ToInt32(m_listFontSize[nIdx]), m_listFontStyle[nIdx]);
								hObject = (IntPtr)Win32.GDI.SelectObject(hdc, itiFont.hFont);

								fFontCell = itiFont.GetLineSpacing(hdc, m_listFontStyle[nIdx]);

								fFontDscent = itiFont.GetCellDescent();
								fFontAscent = itiFont.GetCellAscent();
							}
							//행 높이 검사
							if (maxWidth < m_listFontBound[nIdx].Width)
								maxWidth = m_listFontBound[nIdx].Width;
							if (maxWidth2 < m_listFontBound[nIdx].Width * fFontDscent / fFontCell)
								maxWidth2 = m_listFontBound[nIdx].Width * fFontDscent / fFontCell;


							nIdx++;
						}
						ptBound.Y -= _chardis;
						ptBound.Y = Math.Max(0, ptBound.Y);
						// ptBound.X still at its start value means this is the first column. Later
						// columns get the gap added to their width, which places the gap on their
						// right side.
						if (ptBound.X != (_enumHorzontal == ItiTextAlignment.justify ? _szfsize.Width - _pdMargin.Horizontal : m_rtTxtBound.Width))
							maxWidth += _enumHorzontal == ItiTextAlignment.justify ? fJustify : _linespace; //두번째 열부터 라인 스페이스 추가
						ptBound.Y += nIdx > 0 && (m_listFontStyle[nIdx - 1] & FontStyle.Italic) == FontStyle.Italic ? m_listFontSize[nIdx - 1] / 4 : 0.0f;

						//정렬
						nIdx--;
						nIdx = Math.Max(nIdx, nBegin);
						nIdx = Math.Min(nIdx, _text.Length - 1);
						pt.Y = _pdMargin.Top;
						float fJustifyRow = 0;
						switch (_enumVertical)
						{
							case ItiTextAlignment.left:
								pt.Y = _pdMargin.Top;
								break;
							case ItiTextAlignment.centre:
								pt.Y = _pdMargin.Top + (_szfsize.Height - _pdMargin.Vertical) / 2 - ptBound.Y / 2;
								break;
							case ItiTextAlignment.right:
								pt.Y = _pdMargin.Top + (_szfsize.Height - _pdMargin.Vertical) - ptBound.Y
									- ((m_listFontStyle[nIdx] & FontStyle.Italic) == FontStyle.Italic ? m_listFontBound[nIdx].Top : 0);
								break;
							case ItiTextAlignment.justify:
								pt.Y = _pdMargin.Top;
								if (nIdx == nBegin || (nIdx - nBegin == 1 && _text.Substring(nBegin, 1) == "\n"))
									pt.Y = _pdMargin.Top + (_szfsize.Height - _pdMargin.Vertical) / 2 - ptBound.Y / 2;
								// Under justify the leftover height is shared among the gaps
								// between characters, counted as in the row case.
								fJustifyRow = (Convert.ToSingle(_szfsize.Height - _pdMargin.Top - _pdMargin.Bottom) - ptBound.Y - m_listFontBound[nIdx].Top) / (nIdx - nBegin - (_text.Substring(nBegin, 1) == "\n" ? 1 : 0));
								if (fJustifyRow < 0)
									fJustifyRow = 0;
								break;
						}
						//실제 텍스트 위치 정하기
						ptBound.Y = 0;
						for (int i = nBegin; i <= nIdx; i++)
						{
							if (itiFont.lfFaceName != m_listFontName[i] ||
									m_listFontSize[i] != itiFont.lfHeight ||
									m_listFontStyle[i] != itiFont.GetStyle())
							{
								Win32.GDI.SelectObject(hdc, hObject);
								Win32.GDI.DeleteObject(itiFont.hFont);
								itiFont.hFont = IntPtr.Zero;
								itiFont = ItiFont.CreateItiFont("@" + m_listFontName[i],
											Convert.ToInt32(m_listFontSize[i]), m_listFontStyle[i]);
								hObject = (IntPtr)Win32.GDI.SelectObject(hdc, itiFont.hFont);

								fFontCell = itiFont.GetLineSpacing(hdc, m_listFontStyle[i]);

								fFontDscent = itiFont.GetCellDescent();
								fFontAscent = itiFont.GetCellAscent();
							}
							// Each character is right-aligned in the column at ptBound.X and
							// shifted by maxWidth2 minus its own scaled descent, lining characters
							// up on a common axis as the row case does with a baseline.
							m_rtlistClips[i] = new RectangleF(
								Convert.ToInt32(pt.X + ptBound.X - maxWidth + maxWidth2 - m_listFontBound[i].Width * fFontDscent / fFontCell),
								Convert.ToInt32(pt.Y + ptBound.Y),
								m_listFontBound[i].Width,
								m_listFontBound[i].Height);

							if (m_listFontBound[i].Height > 0)
								ptBound.Y += (m_listFontBound[i].Height + _chardis + fJustifyRow);
						}
						ptBound.X -= maxWidth;

						//곧 다가올 열에 대한 초기화
						nIdx++;
						nBegin = nIdx;
						switch (_enumVertical)
						{
							case ItiTextAlignment.left: pt.Y = _pdMargin.Top; break;
							case ItiTextAlignment.centre: case ItiTextAlignment.justify: pt.Y = _pdMargin.Top + (_szfsize.Height - _pdMargin.Vertical) / 2; break;
							case ItiTextAlignment.right: pt.Y = _pdMargin.Top + (_szfsize.Height - _pdMargin.Vertical); break;
						}

						if (nIdx < _text.Length && _text.Substring(nIdx, 1) == "\n")
						{
							// In column layout, newline markers take the character's width with
							// zero height, at the next column's position and the column start
							// pt.Y.
							m_rtlistClips[nIdx] = new RectangleF(Convert.ToInt32(pt.X + ptBound.X - m_listFontBound[nIdx].Width), Convert.ToInt32(pt.Y), m_listFontBound[nIdx].Width, 0);
							nIdx++;
						}
						while (nIdx < _text.Length && _text.Substring(nIdx, 1) == "\n")
						{
							ptBound.X -= m_listFontBound[nIdx].Width + _linespace;
							m_rtlistClips[nIdx] = new RectangleF(Convert.ToInt32(pt.X + ptBound.X - m_listFontBound[nIdx].Width), Convert.ToInt32(pt.Y), m_listFontBound[nIdx].Width, 0);

							nBegin = nIdx;
							nIdx++;
						}
					}
				}
				}
				finally
				{
					// Releases the HDC even when layout throws, before the outer catch logs the
					// error and recovers.
					if (hdc != IntPtr.Zero)
						g.ReleaseHdc(hdc);
				}
				#endregion
			}
			catch (Exception e)
			{
				// The error is logged, and ThrowOutException resets the per-character lists if
				// their lengths no longer match the text, then lays out again.
				ItiApp.WriteEVNETECLogFile(e.ToString());
				ThrowOutException();
			}
		}

		/// <summary>
		/// Measures the wrapped text block without placing any characters. It sets
		/// m_rtTxtBound.Size and m_nRows, the number of lines (rows or columns depending on
		/// _bvertical, empty lines included). It also sets m_nColumns, the most characters with a
		/// positive extent along any single line.
		/// </summary>
		private void ConfirmRegion()
		{
			#region
			// Cleared first, so any early return or exception leaves an empty bound, which
			// ArrangeText treats as not yet measured.
			m_rtTxtBound = RectangleF.Empty;

			if (_text.Length < 1) return;
			//--------------------------
			if (_text.Length != m_listFontBound.Count)
			{
				// Bounds are measured on demand; if the counts still differ afterwards, the size
				// stays empty.
				MeasureFontSize();//각 글자의 크기를 구해줌(화면에 표시하기에 적합한 길이로)

				if (_text.Length != m_listFontBound.Count)
					return;
			}

			try
			{
				PointF pt = new PointF();
				SizeF szf = new SizeF();

				m_nColumns = 0;
				m_nRows = 0;

				int nBegin = 0;
				int nIdx = 0;
				int nCount = 0;
				if (!_bvertical)
				{

					float maxHeight = 0;
					while (nIdx < _text.Length)
					{
						//열 너비 먼저 검사
						pt.X = 0;
						maxHeight = m_listFontBound[nBegin].Height;

						nCount = 0;
						// Uses the same wrap rule as ArrangeText. nCount counts only characters
						// with positive width, so m_nColumns ignores zero-width ones.
						while (nIdx < _text.Length && ((_bautofontsize || _bnowrap || nIdx == nBegin || pt.X + m_listFontBound[nIdx].Width < _szfsize.Width - _pdMargin.Left - _pdMargin.Right) && _text.Substring(nIdx, 1) != "\n"))//둘다 true이면서 \n명령이 아닌 경우 열 추가
						{
							//각 열의 크기 검사
							if (m_listFontBound[nIdx].Width > 0)
							{
								pt.X += m_listFontBound[nIdx].Width + _chardis;
								nCount++;
							}
							//행 높이 검사
							if (maxHeight < m_listFontBound[nIdx].Height)
								maxHeight = m_listFontBound[nIdx].Height;

							nIdx++;
						}
						pt.X -= _chardis;
						pt.X = Math.Max(0, pt.X);

						if (pt.Y != 0)//두번째 행부터 라인 스페이스 추가
							maxHeight += _linespace;
						// Block width is the widest row, plus a quarter of the font size when that
						// row ends in an italic character.
						szf.Width = Math.Max(szf.Width,
							pt.X + (nIdx > 0 && (m_listFontStyle[nIdx - 1] & FontStyle.Italic) == FontStyle.Italic ? m_listFontSize[nIdx - 1] / 4 : 0.0f));

						nIdx = Math.Max(nIdx, nBegin);
						nIdx = Math.Min(nIdx, _text.Length);
						m_nColumns = Math.Max(m_nColumns, nCount);

						pt.Y += maxHeight;//라인 변경//만약 열의 크기가 해당 행의 폰트 사이즈보다 작아도 초기값은 폰트
						nBegin = nIdx;//알고리즘상 nBegin == nIdx == 다음 행의 첫 번 째 글자 임
						szf.Height = pt.Y;
						// Rows of zero height are not counted. For example, "ab\n\ncd" with
						// characters of positive height gives 3 rows.
						if (maxHeight > 0)
							m_nRows++;

						//라인 변경
						if (nIdx < _text.Length && _text.Substring(nIdx, 1) == "\n")
						{
							// A newline ending the row reserves the next line in the block height
							// (its height plus _linespace) without advancing pt.Y, because the
							// next row adds its own height there.
							szf.Height = pt.Y + m_listFontBound[nIdx].Height + _linespace;
							nIdx++;
						}
						//다음 행이 \n으로 시작하면 연속 개행 처리
						while (nIdx < _text.Length && _text.Substring(nIdx, 1) == "\n")
						{
							// Each further newline is an empty line: it advances pt.Y, keeps one
							// reserved line beyond it in szf.Height, and counts as a row.
							pt.Y += m_listFontBound[nIdx].Height + _linespace;
							//각 행의 가장 긴 폰트 높이만큼화면에 유지해줌
							szf.Height = pt.Y + m_listFontBound[nIdx].Height + _linespace;
							nBegin = nIdx;//nBegin은 열의 시작점을 의미 지금까지는 이전 do 문에서 정의된 다음 행의 첫 번 째 글자와 같다.
							nIdx++;//다음 행으로 이동해버림 지금까진 행의 첫번 째 글자와 Idx가 일치 하지만 그렇지 않을경우 가장 마지막 행에 nIdx++ 이 메모리에 적용됨
							m_nRows++;
						}
					}
				}
				else
				{
					//열 너비 먼저 검사
					float maxWidth = 0;
					// Mirrors the row case with width and height swapped; pt.X is the running
					// block width.
					pt.X = 0;
					nCount = 0;
					while (nIdx < _text.Length)
					{
						pt.Y = 0;
						maxWidth = m_listFontBound[nBegin].Width;

						nCount = 0;
						while (nIdx < _text.Length && ((_bautofontsize || _bnowrap || nIdx == nBegin || pt.Y + m_listFontBound[nIdx].Height < _szfsize.Height - _pdMargin.Top - _pdMargin.Bottom) && _text.Substring(nIdx, 1) != "\n"))//둘다 true이면서 \n명령이 아닌 경우 행 추가
						{
							//각 행의 크기 검사
							if (m_listFontBound[nIdx].Height > 0)
							{
								pt.Y += m_listFontBound[nIdx].Height + _chardis;
								nCount++;
							}
							//행 높이 검사
							if (maxWidth < m_listFontBound[nIdx].Width)
								maxWidth = m_listFontBound[nIdx].Width;

							nIdx++;
						}
						pt.Y -= _chardis;

						if (pt.X != 0)//두번째 열부터 라인 스페이스 추가
							maxWidth += _linespace;
						pt.Y += nIdx > 0 && (m_listFontStyle[nIdx - 1] & FontStyle.Italic) == FontStyle.Italic ? m_listFontSize[nIdx - 1] / 4 : 0.0f;
						szf.Height = Math.Max(szf.Height, pt.Y);

						nIdx = Math.Max(nIdx, 0);
						nIdx = Math.Min(nIdx, _text.Length);
						m_nColumns = Math.Max(m_nColumns, nCount);

						pt.X += maxWidth;

						nBegin = nIdx;

						if (maxWidth > 0)
							m_nRows++;

						szf.Width = pt.X;

						//라인 변경
						if (nIdx < _text.Length && _text.Substring(nIdx, 1) == "\n")
						{
							szf.Width = pt.X + m_listFontBound[nIdx].Width + _linespace;
							nIdx++;
						}
						//다음 행이 \n으로 시작하면 연속 개행 처리
						while (nIdx < _text.Length && _text.Substring(nIdx, 1) == "\n")
						{
							pt.X += m_listFontBound[nIdx].Width + _linespace;
							//각 행의 가장 긴 폰트 높이만큼화면에 유지해줌
							szf.Width = pt.X + m_listFontBound[nIdx].Width + _linespace;

							nBegin = nIdx;//nBegin은 열의 시작점을 의미 지금까지는 이전 do 문에서 정의된 다음 행의 첫 번 째 글자와 같다.
							nIdx++;//다음 행으로 이동해버림 지금까진 행의 첫번 째 글자와 Idx가 일치 하지만 그렇지 않을경우 가장 마지막 행에 nIdx++ 이 메모리에 적용됨

							m_nRows++;//항상 새로우 행을 그릴 때 적용 해 줌
						}
					}
				}
				// Only the size is set; the location stays at the origin from the reset above.
				m_rtTxtBound.Size = szf;
			}
			catch (Exception e)
			{
				ItiApp.WriteEVNETECLogFile(e.ToString());
				ThrowOutException();
			}
			#endregion
		}
		/// <summary>
		/// Recovery step after a layout error. When all four style lists exist but any of them
		/// differs in length from the text, every list is rebuilt with the defaults for each
		/// character and the full measure-and-layout sequence reruns. If the lengths already match,
		/// it does nothing.
		/// </summary>
		private void ThrowOutException()
		{
			if (m_listFontStyle != null && m_listFontSize != null && m_listFontName != null && m_listFontColor != null)
				if (m_listFontStyle.Count != _text.Length || m_listFontSize.Count != _text.Length || m_listFontName.Count != _text.Length || m_listFontColor.Count != _text.Length)
				{
					m_listFontStyle.Clear();
					m_listFontSize.Clear();
					m_listFontName.Clear();
					m_listFontColor.Clear();
					for (int i = 0; i < _text.Length; i++)
					{
						m_listFontStyle.Add(_defaultfontstyle);
						m_listFontSize.Add(_defaultfont.lfHeight);
						m_listFontName.Add(_defaultfont.lfFaceName);
						m_listFontColor.Add(colorDefault);
					}
					m_listTempFont = null;
					// Builds one temporary font per run of adjacent characters sharing size, name
					// and style, with the "@" face in vertical mode. It is cleared after the
					// layout calls, so it lives only for this pass; empty text skips it.
					if (m_listFontSize.Count > 0)//already has been loaded
					{
						m_listTempFont = new List<ItiFont>();
						for (int i = 0; i < _text.Length; i++)
						{
							if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] && m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1])
								m_listTempFont.Add(m_listTempFont[i - 1]);
							else
								m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i], Convert.ToInt32(m_listFontSize[i]), m_listFontStyle[i]));
						}
					}
					// After the rebuild every list matches _text.Length, so a failure inside these
					// calls that lands here again does not rebuild a second time.
					MeasureFontSize();//각 글자의 크기를 구해줌(화면에 표시하기에 적합한 길이로)
					ConfirmRegion();//텍스트 배치(이미 계산된 1글자만큼의 크기를 정확히 배치 시킴)
					ArrangeText();
					if (m_listTempFont != null) m_listTempFont.Clear();
					m_listTempFont = null;
				}
		}

		/// <summary>
		/// Appends text, reparses the format string, writes the resulting Text to a bound
		/// spreadsheet cell, refreshes dependent objects, then lays out again. Any exception is
		/// logged and handed to ThrowOutException.
		/// </summary>
		internal void AddText(string strClipText)
		{
			try
			{
				// When the object has no text yet, a leading "\n" or "\r\n" is dropped so the text
				// does not open with an empty line.
				if (_text == "" && strClipText.Substring(0, 1) == "\n")
					strClipText = strClipText.Substring(1, strClipText.Length - 1);
				else if (_text == "" && strClipText.Length > 1 && strClipText.Substring(0, 2) == "\r\n")//맨 처음에 추가하는 텍스트가 "\r\n"으로 시작했기 때문
					strClipText = strClipText.Substring(2, strClipText.Length - 2);
				TextFormat += strClipText;
				ParsingFormatString();

				// Only objects bound to a positive field index, in a document with a loaded sheet,
				// write back to it. AddAction is called before the cell changes.
				if (_tablefieldindex > 0 && m_pDocument != null && m_pDocument.m_itiTable != null &&
					m_pDocument.m_itiTable.m_sheet != null)
				{
					m_pDocument.m_itiTable.AddAction(_tablerowindex,_tablefieldindex);
					// With the separator flag on, numeric text is written through SetText and
					// other text through SetValue; with it off, SetValue is used for all text.
					if (ItiApp.MainFrame.Document.m_itiTable.m_bSetSeperator)
					{
						if (ItiApp.IsNumeric(this.Text, true))
							m_pDocument.m_itiTable.m_sheet.SetText(_tablerowindex, _tablefieldindex, this.Text);
						else
							m_pDocument.m_itiTable.m_sheet.SetValue(_tablerowindex, _tablefieldindex, this.Text);
					}
					else
						m_pDocument.m_itiTable.m_sheet.SetValue(_tablerowindex, _tablefieldindex, this.Text);

					// Objects in the main frame's document that may show this cell are refreshed,
					// including groups one level deep and this object itself when it is bound.
					foreach (ItiDrawObject data in ItiApp.MainFrame.Document.m_listObjects)
					{
						if (data is ItiTableLink)
						{
							var itiLink = data as ItiTableLink;
							// The row test is inclusive at both ends: BeginRow 5 with m_nNumRows 3
							// matches rows 5 through 8.
							if (itiLink.BeginRow <= _tablerowindex && _tablerowindex <= itiLink.BeginRow + itiLink.m_nNumRows)
								itiLink.BeginRow = itiLink.BeginRow;//이렇게하면 관련 행렬의 값이 변경됨
						}
						if (data is ItiRect)
						{
							var itiLink = data as ItiRect;
							if (itiLink.TableFieldIndex > 0)
								itiLink.Refresh();//이렇게하면 관련 행렬의 값이 변경됨
						}
						if (data is ItiGroup)
						{
							var ItiGroup = data as ItiGroup;
							foreach (ItiDrawObject data2 in ItiGroup.m_listGroupObject)
							{
								if (data2 is ItiTableLink)
								{
									var itiLink = data2 as ItiTableLink;
									if (itiLink.BeginRow <= _tablerowindex && _tablerowindex <= itiLink.BeginRow + itiLink.m_nNumRows)
										itiLink.BeginRow = itiLink.BeginRow;//이렇게하면 관련 행렬의 값이 변경됨
								}
								if (data2 is ItiRect)
								{
									var itiLink = data2 as ItiRect;
									if (itiLink.TableFieldIndex > 0)
										itiLink.Refresh();//이렇게하면 관련 행렬의 값이 변경됨
								}
							}
						}
					}
				}

				// With automatic font sizing, sizes are recalculated by AutoSizingFont and only
				// ArrangeText runs here. ArrangeText falls back to ConfirmRegion itself when the
				// bound is empty or the measured count is off.
				if (_bautofontsize)
				{
					AutoSizingFont();
					m_listTempFont = null;
					if (m_listFontSize.Count > 0)//already has been loaded
					{
						m_listTempFont = new List<ItiFont>();
						for (int i = 0; i < _text.Length; i++)
						{
							if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] && m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1])
								m_listTempFont.Add(m_listTempFont[i - 1]);
							else
								m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i], Convert.ToInt32(m_listFontSize[i]), m_listFontStyle[i]));
						}
					}
					ArrangeText();
					if (m_listTempFont != null) m_listTempFont.Clear();
					m_listTempFont = null;
					return;
				}


				// Normal path: rebuild the temporary font runs, measure each character, size the
				// block, then place the characters. Each step reads the previous step's results,
				// so the order matters.
				m_listTempFont = null;
				if (m_listFontSize.Count > 0)//already has been loaded
				{
					m_listTempFont = new List<ItiFont>();
					for (int i = 0; i < _text.Length; i++)
					{
						if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] && m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1])
							m_listTempFont.Add(m_listTempFont[i - 1]);
						else
							m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i], Convert.ToInt32(m_listFontSize[i]), m_listFontStyle[i]));
					}
				}
				MeasureFontSize();//각 글자의 크기를 구해줌(화면에 표시하기에 적합한 길이로)
				ConfirmRegion();//텍스트 배치(이미 계산된 1글자만큼의 크기를 정확히 배치 시킴)
				ArrangeText();
				if (m_listTempFont != null) m_listTempFont.Clear();
				m_listTempFont = null;
			}
			catch (Exception e)
			{
				ItiApp.WriteEVNETECLogFile(e.ToString());
				ThrowOutException();
			}
		}
		/// <summary>
		/// Adds fIncrease (negative to shrink) to every character's size and lays out again; does
		/// nothing while _bautofontsize is set.
		/// </summary>
		internal void IncreaseFontSize(float fIncrease)
		{
			if (_bautofontsize)//크기가 조정되지 않음
				return;

			// An index error from a short size list is only logged; layout still runs afterwards
			// with whatever sizes were already changed.
			try
			{
				for (int i = 0; i < _text.Length; i++)
					m_listFontSize[i] += fIncrease;
			}
			catch (Exception e)
			{
				ItiApp.WriteEVNETECLogFile(e.ToString());
			}


			m_listTempFont = null;
			if (m_listFontSize.Count > 0)//already has been loaded
			{
				m_listTempFont = new List<ItiFont>();
				for (int i = 0; i < _text.Length; i++)
				{
					if (i >= 1 && m_listFontSize[i] == m_listFontSize[i - 1] && m_listFontName[i] == m_listFontName[i - 1] && m_listFontStyle[i] == m_listFontStyle[i - 1])
						m_listTempFont.Add(m_listTempFont[i - 1]);
					else
						m_listTempFont.Add(ItiFont.CreateItiFont((_bvertical ? "@" : "") + m_listFontName[i], Convert.ToInt32(m_listFontSize[i]), m_listFontStyle[i]));
				}
			}
			MeasureFontSize();
			ConfirmRegion();
			ArrangeText();
			// Requests a repaint so the new sizes appear.
			Invalidate();
			if (m_listTempFont != null) m_listTempFont.Clear();
			m_listTempFont = null;
		}
	}
}
