/*
 * Draws the selection outline and handles of a rotatable rectangle, reads its settings from a
 * tagged text made of records separated by "\r\r\n", and copies it into a new instance.
 * DrawOutline scales the stored center and size by screen resolution and zoom, rotates the canvas
 * around the position's center, and paints a frame, eight square handles, a rotation knob and
 * alignment or size markers. ParsingItiXML assigns fields tag by tag, then refreshes the object,
 * gives it an index if it has none and builds a display formula. Clone copies fields and lists and
 * calls EndResize last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace Alrinex.Objects
{
	internal partial class ItiRect : ItiDrawObject //矩形本体
	{
		#region Draw
		public override void DrawOutline(object sender, Graphics graphics)
		{
			System.Drawing.Drawing2D.GraphicsContainer graphigContainer = graphics.BeginContainer();
			{
				// Smoothing is turned on only for angles that are not multiples of 90. For
				// example, 45 is smoothed and 180 is not, because axis-aligned edges stay sharp
				// without it.
				if (_fcurl % 90.0f != 0)
					graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				// The transform is cleared and the unit set to pixels, so every coordinate below
				// is in device pixels. EndContainer at the end restores the caller's settings.
				graphics.ResetTransform();
				graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;
				// e is the alpha of the outline pens. It drops to 200 while an old region is
				// recorded on a selected object, or while a cell is moving. That lower value also
				// skips the hatched frame below.
				int e = 255;
				// size is half a handle's side, so every square handle is 2*size = 6 pixels wide.
				int size = (System.Convert.ToInt32(3));
				PointF ptOldLocation = rtOldRegion.Location;
				if ((!ptOldLocation.IsEmpty || !rtOldRegion.Size.IsEmpty) && SetSelection)
					e = 200;
				else if (m_bIsCellAndMoving)
					e = 200;
				SizeF resolution;
				// Document units are treated as points, so dpi/72 times the zoom converts them to
				// pixels. For example, 96 dpi at zoom 1 gives about 1.333. In pixel-unit mode only
				// the zoom applies.
				if (!ItiDocument.DisplaySystemPixelUnit)
				{
					PointF sr = ItiApp.ScreenResolution;
					resolution = new SizeF(sr.X / 72.0f * ItiApp.MainFrame.Document.m_fZoom, ItiApp.ScreenResolution.Y / 72.0f * ItiApp.MainFrame.Document.m_fZoom);
				}
				else
					resolution = new SizeF(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom);

				// Top-left is the center minus half the size, scaled and rounded. For example,
				// center (50,40), size 20x10 and scale 1.333 give left 53, top 47, width 27 and
				// height 13.
				Rectangle rt = new Rectangle(System.Convert.ToInt32((_ptfcenter.X - _szfsize.Width / 2) * resolution.Width),
					System.Convert.ToInt32((_ptfcenter.Y - _szfsize.Height / 2) * resolution.Height),
					System.Convert.ToInt32(_szfsize.Width * resolution.Width),
					System.Convert.ToInt32(_szfsize.Height * resolution.Height)
					);

				// The rectangle held by the text editor is drawn unrotated. Every other one is
				// rotated by _fcurl degrees around the scaled center of _Position.
				if (ItiApp.MainFrame.TextEditor.m_itiRect != this)
				{
					graphics.TranslateTransform((_Position.X + _Position.Width / 2) * resolution.Width, (_Position.Y + _Position.Height / 2) * resolution.Height);
					graphics.RotateTransform(_fcurl);
					graphics.TranslateTransform(-(_Position.X + _Position.Width / 2) * resolution.Width, -(_Position.Y + _Position.Height / 2) * resolution.Height);
				}

				// While this rectangle is being edited, a hatched block covers it plus a margin of
				// 2*size on every side. The +1 widens the block by one more pixel.
				if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING && ItiApp.MainFrame.TextEditor.m_itiRect == this)
				{
					System.Drawing.Drawing2D.HatchBrush sbhb = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.WideUpwardDiagonal, Color.Black, Color.White);
					graphics.FillRectangle(sbhb, rt.Left - 2 * size, rt.Top - 2 * size, rt.Width + 4 * size + 1, rt.Height + 4 * size + 1);
				}
				else if (e == 255 && SetSelection)
				{
					// Four strips, each 2*size thick, frame rt from outside. Top and bottom span
					// the full width including the corners, while left and right span only rt's
					// height.
					RectangleF[] aroutlineTop = { 
										new RectangleF(rt.Left-2*size, rt.Top-2*size,rt.Width+4*size,2*size),//top  
										new RectangleF(rt.Left-2*size, rt.Top,2*size,rt.Height),//left
										new RectangleF(rt.Left-2*size, rt.Top+rt.Height,rt.Width+4*size,2*size),//bottom
										new RectangleF(rt.Left+rt.Width, rt.Top,2*size,rt.Height)//right
											};
					System.Drawing.Drawing2D.HatchBrush gray = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent25, Color.Black, Color.White);
					// While copying, nothing is drawn in this block; only the plain rectangle
					// further down is drawn.
					if (!SetCopying)
					{
						graphics.FillRectangles(gray, aroutlineTop);
						// The edge line is drawn only for multiples of 90 degrees. It is red when
						// the region is locked and uses EdgeColor otherwise, both with alpha e.
						if (_fcurl % 90.0f == 0)
						{
							System.Drawing.Pen penEdge;
							if(SetLockRegion)
								penEdge = new Pen(Color.FromArgb(e,255,0,0));
							else
								penEdge = new Pen(Color.FromArgb(e, EdgeColor.R, EdgeColor.G, EdgeColor.B));
							graphics.DrawRectangle(penEdge, rt);
							penEdge.Dispose();
						}
					}
				}

				System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(e, System.Drawing.Color.Black));

				if (SetCopying)
				{
					graphics.DrawRectangle(pen, rt);
				}
				else
				{
					// Handles are white normally. For group members they are light gray and
					// crossed with an X.
					SolidBrush solidbrushinv = new SolidBrush(Color.White);//for normal rect
					if (m_bIsGroupMember)
					{
						solidbrushinv.Dispose();
						solidbrushinv = new SolidBrush(Color.LightGray);
					}

					
					// The handles run clockwise from the top-left: 0 top-left, 1 top-middle, 2
					// top-right, 3 right-middle, 4 bottom-right, 5 bottom-middle, 6 bottom-left, 7
					// left-middle. Corner squares sit outside rt, and middle squares are centered
					// on the edge.
					RectangleF[] arExt ={
								  new RectangleF(rt.Left-2*size, rt.Top-2*size,2*size,2*size),//top
								  new RectangleF(rt.Left+rt.Width/2-size, rt.Top-2*size,2*size,2*size),
								  new RectangleF(rt.Right, rt.Top-2*size,2*size,2*size),//top right
								  new RectangleF(rt.Right,rt.Top+rt.Height/2-size,2*size,2*size),//Right
								  new RectangleF(rt.Right, rt.Bottom,2*size,2*size),//Right Bottom
								  new RectangleF(rt.Left+rt.Width/2-size,rt.Bottom,2*size,2*size),//bottom
								  new RectangleF(rt.Left-2*size, rt.Bottom,2*size,2*size),//bottom Left
								  new RectangleF(rt.Left-2*size,rt.Top+rt.Height/2-size,2*size,2*size)};//left

					

					// The rotation knob is a 9-pixel circle centered 17 pixels above the middle of
					// the top edge.
					RectangleF rtCurlHandle = new RectangleF(rt.X + rt.Width / 2 - 4.5f, rt.Y - 17 - 4.5f, 9, 9);

					// The knob and its stem are shown only when exactly one object is selected and
					// no text is being edited.
					if (ItiApp.MainFrame.View.SelctedObjectAll.Count == 1 && ItiApp.MainFrame.TextEditor.State != EDITOR_STATE.EDITING)
					{
						graphics.DrawLine(Pens.Black, new PointF(rt.X + rt.Width / 2, rt.Y - Convert.ToInt32(17)), new PointF(rt.X + rt.Width / 2, rt.Y));
						graphics.FillEllipse(m_bIsGroupMember ? Brushes.LightGray : Brushes.Yellow, rtCurlHandle);
						graphics.DrawEllipse(Pens.Black, rtCurlHandle);

						if (m_bIsGroupMember)
						{
							graphics.DrawLine(Pens.Black, new PointF(rtCurlHandle.Left + 1.5f, rtCurlHandle.Top + 1.5f), new PointF(rtCurlHandle.Right - 1.5f, rtCurlHandle.Bottom - 1.5f));
							graphics.DrawLine(Pens.Black, new PointF(rtCurlHandle.Right - 1.5f, rtCurlHandle.Top + 1.5f), new PointF(rtCurlHandle.Left + 1.5f, rtCurlHandle.Bottom - 1.5f));
						}
					}

					foreach (var rtFill in arExt)
					{
						graphics.FillRectangle(solidbrushinv, rtFill);
						graphics.DrawRectangle(pen, rtFill.Left, rtFill.Top, rtFill.Width, rtFill.Height);
						if (m_bIsGroupMember)
						{
							graphics.DrawLine(Pens.Black, new PointF(rtFill.Left, rtFill.Top), new PointF(rtFill.Right, rtFill.Bottom));
							graphics.DrawLine(Pens.Black, new PointF(rtFill.Right, rtFill.Top), new PointF(rtFill.Left, rtFill.Bottom));
						}
					}



					// arExt1 repeats the handle positions in unrotated page pixels, with the
					// rotation worked out by hand. It is passed only to
					// can_reference_handle_of_arrange; the drawn squares always come from arExt.
					PointF ptCenter = new PointF(_ptfcenter.X * resolution.Width, _ptfcenter.Y * resolution.Height);
					SizeF sfSize = new SizeF(_szfsize.Width * resolution.Width, _szfsize.Height * resolution.Height);
					float circleSize = 3.0f;

					SizeF szfExt1 = new SizeF((2 * circleSize), (2 * circleSize));
					RectangleF[] arExt1 = null;

					// r is half the scaled diagonal, seta is the diagonal's angle taken from the
					// unscaled size, and alpha is _fcurl in radians. For example, with a scaled
					// size of 40x30 and alpha 0, r is 25. d1 is then center minus (20,15), the
					// top-left corner, shifted by circleSize to center a 6x6 square.
					float r = Convert.ToSingle(Math.Sqrt((sfSize.Width * sfSize.Width) / 4.0f + (sfSize.Height * sfSize.Height) / 4.0f));
					float seta = Convert.ToSingle(Math.Atan2(_szfsize.Height, _szfsize.Width));
					float alpha = Convert.ToSingle(_fcurl * Math.PI / 180);
					// Entry 8 (d9) lies on the rotated knob. Its 17-pixel offset is multiplied by
					// resolution/zoom, which is dpi/72 or 1.
					arExt1 = new RectangleF[]{new RectangleF(new PointF(ptCenter.X - Convert.ToSingle(r * Math.Cos(seta + alpha)) - circleSize, ptCenter.Y - Convert.ToSingle(r * Math.Sin(seta + alpha)) - circleSize), szfExt1), //左上　d1
                                         new RectangleF(new PointF(ptCenter.X + Convert.ToSingle(sfSize.Height*Math.Sin(alpha)/2) -circleSize, ptCenter.Y - Convert.ToSingle(sfSize.Height*Math.Cos(alpha)/2) - circleSize),szfExt1),//d2
                                         new RectangleF(new PointF(ptCenter.X + Convert.ToSingle(r * Math.Cos(seta - alpha))- circleSize, ptCenter.Y - Convert.ToSingle(r * Math.Sin(seta - alpha))- circleSize), szfExt1), //右上　d3
                                         new RectangleF(new PointF(ptCenter.X + Convert.ToSingle(sfSize.Width*Math.Cos(alpha)/2) - circleSize, ptCenter.Y + Convert.ToSingle(sfSize.Width*Math.Sin(alpha)/2) - circleSize),szfExt1),//d4
                                         new RectangleF(new PointF(ptCenter.X + Convert.ToSingle(r * Math.Cos(seta + alpha)) - circleSize, ptCenter.Y + Convert.ToSingle(r * Math.Sin(seta + alpha)) - circleSize), szfExt1),//右下 d5
                                         new RectangleF(new PointF(ptCenter.X - Convert.ToSingle(sfSize.Height*Math.Sin(alpha)/2) -circleSize, ptCenter.Y + Convert.ToSingle(sfSize.Height*Math.Cos(alpha)/2) - circleSize),szfExt1), //d6
                                         new RectangleF(new PointF(ptCenter.X - Convert.ToSingle(r * Math.Cos(seta - alpha)) - circleSize, ptCenter.Y + Convert.ToSingle(r * Math.Sin(seta - alpha)) - circleSize), szfExt1), //左下　d7
                                         new RectangleF(new PointF(ptCenter.X - Convert.ToSingle(sfSize.Width*Math.Cos(alpha)/2) -circleSize, ptCenter.Y - Convert.ToSingle(sfSize.Width*Math.Sin(alpha)/2) - circleSize),szfExt1),//d8
                                         new RectangleF(new PointF(ptCenter.X + Convert.ToSingle((sfSize.Height/2+17 * resolution.Width / ItiApp.MainFrame.Document.m_fZoom ) * Math.Sin(alpha)) - 1.5f * circleSize, ptCenter.Y - Convert.ToSingle((sfSize.Height/2 + 17 * resolution.Height/ ItiApp.MainFrame.Document.m_fZoom) * Math.Cos(alpha)) - 1.5f * circleSize), new SizeF(3 * circleSize, 3 * circleSize))//d9 centre
                                       
                                        };
					// Unrotated rectangles test only the odd indices, which are the edge middles
					// 1, 3, 5 and 7. Rotated ones test all eight. Both loops stop before the last
					// entry, so d9 is never tested. A passing index highlights the arExt square
					// with the same number in yellow.
					if (_fcurl == 0)
					{
						for (int i = 0; i < arExt1.Length - 1; i++)
						{
							if (i % 2 != 0 && can_reference_handle_of_arrange(arExt1[i]) && ItiRegistry.AutoValue.ItiShowAlignHandle)
							{
								graphics.FillRectangle(Brushes.Yellow, arExt[i]);
								graphics.DrawRectangle(pen, new Rectangle(Convert.ToInt32(arExt[i].X), Convert.ToInt32(arExt[i].Y), Convert.ToInt32(arExt[i].Width), Convert.ToInt32(arExt[i].Height)));
							}
						}
					}
					else
					{
						for (int i = 0; i < arExt1.Length - 1; i++)
						{
							if (can_reference_handle_of_arrange(arExt1[i]) && ItiRegistry.AutoValue.ItiShowAlignHandle)
							{
								graphics.FillRectangle(Brushes.Yellow, arExt[i]);
								graphics.DrawRectangle(pen, new Rectangle(Convert.ToInt32(arExt[i].X), Convert.ToInt32(arExt[i].Y), Convert.ToInt32(arExt[i].Width), Convert.ToInt32(arExt[i].Height)));
							}
						}
					}
					// The equal-size marker is a red outline drawn over the top-left handle.
					if (can_reference_object_of_equal_size() && ItiRegistry.AutoValue.ItiShowSizeHandle)
					{
						graphics.DrawRectangle(Pens.Red, new Rectangle(Convert.ToInt32(arExt[0].X), Convert.ToInt32(arExt[0].Y), Convert.ToInt32(arExt[0].Width), Convert.ToInt32(arExt[0].Height)));
					}
					solidbrushinv.Dispose();
				}
				pen.Dispose();
			}
			graphics.EndContainer(graphigContainer);
		}

		#endregion

		/// <summary>
		/// Parsing ItiRect from Xml string
		/// </summary>
		/// <param name="strItiRect">xml string</param>
		/// <returns></returns>
		public override bool ParsingItiXML(string strItiRect)
		{
			string strItiDrawObject = strItiRect;
			string strKey, strContent;
			int n1, n2;
			bool isCurrencyAttach = false;
			bool isAutoDate = false;
			int nWrap = 0;
			// Strikeout is cleared first because no tag below sets it, so a reused object cannot
			// keep it.
			SetFontStyle(FontStyle.Strikeout, false);
			try
			{
				// Each pass takes one record up to "\r\r\n" and removes it together with the
				// separator. Math.Min keeps the last record, which has no separator, from
				// overrunning. Text of 7 characters or fewer ends the loop.
				while (strItiDrawObject.Length > 7)
				{
					n2 = strItiDrawObject.IndexOf("\r\r\n");
					if (n2 < 0)
						n2 = strItiDrawObject.Length;
					strContent = strItiDrawObject.Substring(0, n2);
					strItiDrawObject = strItiDrawObject.Remove(0, Math.Min(strItiDrawObject.Length, n2 + 3));

					// The key is the text between the first '<' and the next '>'. The value runs
					// from after "<key>" to one character before "/key". For example,
					// "<m_nHor>1</m_nHor>" gives n1 = 8 and n2 = 10, so the value is "1".
					n1 = strContent.IndexOf("<");
					if (n1 < 0)
						break;
					n2 = strContent.IndexOf(">", n1);
					if (n2 < 0)
						break;

					strKey = strContent.Substring(n1 + 1, n2 - n1 - 1);
					n1 = strContent.IndexOf("<" + strKey + ">") + strKey.Length + 2;
					n2 = strContent.IndexOf("/" + strKey);

					string strValue;
					// With no closing tag in the record, the value continues into the following
					// text. For strEdit, the parts are joined with "\r\r\n" kept, and everything
					// up to the end of the closing tag's record is consumed. For other keys, the
					// parts are joined directly and the rest is left to be parsed again. A missing
					// closing tag skips the key, except for m_strDisp, which takes the rest of the
					// record.
					if (n2 < 0)
					{
						if (strItiDrawObject.IndexOf("</" + strKey) > -1)
						{
							if (strKey == "strEdit")
							{
								n2 = strItiDrawObject.Substring(0, strItiDrawObject.IndexOf("</" + strKey)).Length;
								strValue = strContent.Substring(n1, strContent.Length - n1) + "\r\r\n" + strItiDrawObject.Substring(0, strItiDrawObject.IndexOf("</" + strKey));
								strItiDrawObject = strItiDrawObject.Remove(0, Math.Min(strItiDrawObject.Length, n2));
								n2 = strItiDrawObject.IndexOf("\r\r\n");
								strItiDrawObject = strItiDrawObject.Remove(0, Math.Min(strItiDrawObject.Length, n2 + 3));
							}
							else
								strValue = strContent.Substring(n1, strContent.Length - n1) + strItiDrawObject.Substring(0, strItiDrawObject.IndexOf("</" + strKey));
						}
						else
						{
							if (strKey == "m_strDisp")
							{
								n2 = strContent.Length;
								strValue = strContent.Substring(n1, n2 - n1);
							}
							else
								continue;
						}
					}
					else
						strValue = strContent.Substring(n1, n2 - n1 - 1);
		
					// Empty values are skipped, so those fields keep their current values.
					if (strValue == "")
						continue;

					switch (strKey)
					{
						// The value has the form "X,Y,W,H" and negative sizes become positive. For
						// example, "10,20,-30,40" gives position (10,20), size 30x40 and center
						// (25,40). The 2.0f divisor keeps half-pixel centers.
						case "m_curPos":
							{

								int n = strValue.IndexOf(",");
								int m = strValue.IndexOf(",", n + 1);
								int p = strValue.IndexOf(",", m + 1);
								int X = Convert.ToInt32(strValue.Substring(0, n));
								int Y = Convert.ToInt32(strValue.Substring(n + 1, m - n - 1));
								int fWidth = Convert.ToInt32(strValue.Substring(m + 1, p - m - 1));
								int fHeight = Convert.ToInt32(strValue.Substring(p + 1, strValue.Length - p - 1));
								_Position = new Rectangle(new Point(X, Y), new Size(Math.Abs(fWidth), Math.Abs(fHeight)));
								_szfsize = new SizeF(_Position.Width, _Position.Height);
								_ptfcenter = new PointF(_Position.X + _Position.Width / 2.0f, _Position.Y + _Position.Height / 2.0f);
							}
							break;
						case "m_nHor":
							_enumHorzontal = (ItiTextAlignment)Convert.ToInt32(strValue);
							break;
						case "m_nVer":
							_enumVertical = (ItiTextAlignment)Convert.ToInt32(strValue);
							break;
						case "m_nField":
							_tablefieldindex = Convert.ToInt32(strValue);
							// A field index of zero or below is stored as -1.
							_tablefieldindex = (_tablefieldindex > 0) ? _tablefieldindex : -1;
							break;
						// The three comma-separated numbers become red, green and blue at full
						// opacity.
						case "m_nColor":
							{
								int nV1 = strValue.IndexOf(",");
								int nV2 = strValue.IndexOf(",", nV1 + 1);
								int a = Convert.ToInt32(strValue.Substring(0, nV1));//a
								int r = Convert.ToInt32(strValue.Substring(nV1 + 1, nV2 - nV1 - 1));//r
								int g = Convert.ToInt32(strValue.Substring(nV2 + 1, strValue.Length - nV2 - 1));//g
								colorDefault = Color.FromArgb(255, a, r, g);
								break;
							}
						case "m_bIsFix":
							SetLockRegion = (Convert.ToInt32(strValue)) == 0 ? false : true;
							break;
						case "m_bVert":
							Vertical = (Convert.ToInt32(strValue)) == 0 ? false : true;
							break;
						case "m_bTrans":
							IsNoBackColor = (Convert.ToInt32(strValue)) == 0 ? false : true;
							break;
						case "m_bAuto":
							FontAutoSize = (Convert.ToInt32(strValue)) == 0 ? false : true;
							break;
						case "m_nLine":
							// nWrap is read later by m_strDisp and strEdit. If m_nLine comes after
							// them in the text, it is still 0 at that point and their line breaks
							// are removed.
							nWrap = Convert.ToInt32(strValue);
							NoWrap = (nWrap == 0) ? false : true;
							break;
						case "m_nCharDis":
							_chardis = Convert.ToInt32(strValue);
							break;
						case "m_nLineDis":
							_linespace = Convert.ToInt32(strValue);
							break;
						case "m_nNumber":
							Index = Convert.ToInt32(strValue);
							break;
						case "m_strDisp":
							{
								if (nWrap <= 1)
								{
									strValue = strValue.Replace("\n", "");
									strValue = strValue.Replace("\r", "");
								}
								Formula = strValue;
								break;
							}
						case "m_strCalc":
							{
								// A non-empty m_strCalc replaces any Formula set by an earlier
								// m_strDisp.
								if (strValue != "")
									Formula = strValue;
								break;
							}
						case "m_nCutFormat":
							m_enumRound = (ItiRoundMethod)(Convert.ToInt32(strValue));
							break;
						case "m_cDigit":
							m_enumNumPoint = (ItiNumPoint)(Convert.ToInt32(strValue));
							break;
						case "m_bReplace":
							m_bNoBackInPrint = Convert.ToInt32(strValue) == 0 ? false : true;
							break;
						case "lfFaceName":
							// Every '@' is removed from the face name.
							fontName = strValue.Replace("@", "");
							break;
						case "lfHeight":
							fontSize = Convert.ToSingle(strValue);
							break;
						case "lfItalic":
							if (Convert.ToInt32(strValue) != 0)
								fontStyle |= FontStyle.Italic;
							else
								fontStyle &= ~FontStyle.Italic;
							break;
						case "lfUnderline":
							if (Convert.ToInt32(strValue) != 0)
								fontStyle |= FontStyle.Underline;
							else
								fontStyle &= ~FontStyle.Underline;
							break;
						case "lfWeight":
							{
								// Weights above 400 count as bold. For example, 700 sets Bold and
								// 400 clears it.
								if (Convert.ToInt32(strValue) > 400)//rem standard = 400
									fontStyle |= FontStyle.Bold;
								else
									fontStyle &= ~FontStyle.Bold;
								break;
							}
						case "strEdit":
							{
								if (nWrap <= 1)
								{
									strValue = strValue.Replace("\n", "");
									strValue = strValue.Replace("\r", "");
								}
								TextFormat = strValue;
								break;
							}
						// isCurrencyAttach has to be read before m_nCurrencyIndex. Otherwise the
						// index is stored as -1.
						case "m_bCurrencyAttach":
							isCurrencyAttach = Convert.ToInt32(strValue) == 1;
							break;
						case "m_bUseComma":
							m_bUseComma = Convert.ToInt32(strValue) == 1;
							break;
						case "m_nCurrencyIndex":
							m_enumCurrencyIdx = (ItiCurrencySign)(isCurrencyAttach ? Convert.ToInt32(strValue) : -1);
							break;
						case "m_bAutoDateView":
							isAutoDate = strValue == "1";
							break;
						case "m_strDateFormat":
							// The format is used only if m_bAutoDateView equal to "1" came
							// earlier. Three known patterns map to fixed entries of
							// ListDateTimeFormat, and any other is stored as is.
							if (isAutoDate)
							{
								switch (strValue)
								{
									case "平成%d":
										DateTimeFormat = ListDateTimeFormat[1];
										break;
									case "平成%d年%d月%d日":
										DateTimeFormat = ListDateTimeFormat[6];
										break;
									case "H%d.%d.%d.":
										DateTimeFormat = ListDateTimeFormat[7];
										break;
									default:
										DateTimeFormat = strValue;
										break;
								}
							}
							break;
						case "m_nTransparency":
							m_nTransparent = Convert.ToInt16(strValue);
							// A transparency of 100 also turns off the back color.
							if (m_nTransparent == 100)
								IsNoBackColor = true;
							break;
						case "m_bIsPrinted":
							_is_printed = (Convert.ToInt32(strValue) == 0) ? false : true;
							break;
					}
				}
			}
			catch (Exception e)
			{
				// Any conversion or substring failure lands here. It is logged, ThrowOutException
				// is called and false is returned, so Refresh and the index assignment are
				// skipped.
				ItiApp.WriteBJYLogFile(e.ToString());
				ThrowOutException();
				return false;
			}


			// After a successful parse the object is refreshed, and an object without an index
			// gets the next free index for ItiRect.
			Refresh();
			if (Index == -1)
				Index = m_pDocument.GetAvailableObjectIndex(typeof(ItiRect));


			if (Formula != "")
			{
				// FormulaText is built only when it is empty or null, so a stored display text is
				// kept.
				if (FormulaText == "" || FormulaText == null)
				{
					FormulaText = Formula;

					// Each word-then-digits token, such as "a1" or "b12", is replaced wherever it
					// is not preceded by a word character or quote and not followed by a digit.
					// The replacement is the quoted default name at ObjectDefaultNameArrray[1]
					// plus the same digits. The lookbehind keeps names already inserted from being
					// matched again.
					System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"(?<name>\w+?)(?<index>\d+)");
					System.Text.RegularExpressions.MatchCollection mc = r.Matches(Formula);
					foreach (System.Text.RegularExpressions.Match m in mc)
					{
						string sname = m.Groups["name"].Value;
						string idx = m.Groups["index"].Value;
						FormulaText = System.Text.RegularExpressions.Regex.Replace(FormulaText, @"(?<![\w""])" + System.Text.RegularExpressions.Regex.Escape(m.Value) + @"(?!\d)", x => "\"" + ItiDrawObject.ObjectDefaultNameArrray[1] + idx + "\"");
					}

					// ASCII operators and parentheses are turned into their full-width display
					// forms.
					FormulaText = FormulaText.Replace("*", "×");
					FormulaText = FormulaText.Replace("/", "÷");
					FormulaText = FormulaText.Replace("+", "＋");
					FormulaText = FormulaText.Replace("-", "－");
					FormulaText = FormulaText.Replace("(", "（");
					FormulaText = FormulaText.Replace(")", "）");
				}
			}

			// Parsing counts as failed when no size was read or no index could be assigned.
			if (_szfsize.IsEmpty || Index == -1)
				return false;
			return true;
		}

		/// <summary>
		/// The clone uses the same document. Each list is cleared and refilled, so the clone owns
		/// separate list objects holding the same elements. Some fields are copied through property
		/// getters such as FontAutoSize and AlignTextHorizon, so the clone gets what those getters
		/// return.
		/// </summary>
		public override object Clone()
		{
			ItiRect clone = new ItiRect(this.m_pDocument);
			clone.SetPreview = SetPreview;
			clone.m_bCopying = this.m_bCopying;
			clone.SetLockRate = SetLockRate;
			clone.SetLockRegion = SetLockRegion;
			// support mod rotation

			clone._fcurl = _fcurl;
			clone._ptfcenter = _ptfcenter;
			clone._szfsize = _szfsize;
			clone._Position = _Position;
			clone.fObjectHW = this.fObjectHW;
			clone.m_enumCurrencyIdx = m_enumCurrencyIdx;
			clone.m_enumNumPoint = m_enumNumPoint;
			clone.m_enumRound = m_enumRound;
			clone.m_bUseComma = m_bUseComma;

			clone._bautofontsize = FontAutoSize;
			clone.m_listFontStyle.Clear();
			clone.m_listFontStyle.AddRange(m_listFontStyle);

			clone._defaultfont = _defaultfont;
			clone._defaultfontstyle = _defaultfontstyle;
			clone._defaultfontname = _defaultfontname;

			clone._defaultfontsize = _defaultfontsize;
			clone.m_listFontSize.Clear();
			clone.m_listFontSize.AddRange(m_listFontSize);

			clone.m_listFontBound.Clear();
			clone.m_listFontBound.AddRange(m_listFontBound);

			clone.m_listFontName.Clear();
			clone.m_listFontName.AddRange(m_listFontName);

			clone.m_listFontColor.Clear();
			clone.m_listFontColor.AddRange(m_listFontColor);

			clone.colorDefault = colorDefault;

			clone.m_rtlistClips.Clear();
			clone.m_rtlistClips.AddRange(m_rtlistClips);

			clone.m_TableCellLabel = m_TableCellLabel;
			clone.m_bHideZero = m_bHideZero;

			clone._datetimeformat = _datetimeformat;

			clone.m_strNumerical = m_strNumerical;

			clone._format = _format;
			clone._pdMargin = new Padding(_pdMargin.Left, _pdMargin.Top, _pdMargin.Right, _pdMargin.Bottom);
			clone._usertext = _usertext;
			clone._text = _text;
			clone.m_rtTxtBound = m_rtTxtBound;
			clone.m_nColumns = m_nColumns;
			clone.m_nRows = m_nRows;

			clone._enumHorzontal = AlignTextHorizon;
			clone._enumVertical = AlignTextVertical;
			clone._linespace = LineSpace;
			clone._chardis = CharDistance;

			clone._bnowrap = NoWrap;
			clone._tablefieldindex = _tablefieldindex;
			clone._tablerowindex = _tablerowindex;
			clone._is_printed = _is_printed;

			clone.m_bNoBackInPrint = m_bNoBackInPrint;
			// IsNoBackColor is set through its property, unlike most fields here, which are
			// assigned directly.
			clone.IsNoBackColor = IsNoBackColor;

			clone._formula = _formula;//for moving
			clone._formulaText = _formulaText;
			clone.m_nTransparent = m_nTransparent;
			clone._bvertical = this.Vertical;

			clone._is_trimmed = this._is_trimmed;
			clone._convert_half_full = this._convert_half_full;
			clone._bIsLabelRect = this._bIsLabelRect;
			// EndResize runs after all geometry and text fields are set, so it works with the
			// clone's final values.
			clone.EndResize();
			return clone;
		}
	}
}
