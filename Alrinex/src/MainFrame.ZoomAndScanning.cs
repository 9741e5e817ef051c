/*
 * Handles the main window's view and menu commands: zoom steps for the scanned form image, print
 * offset adjustment, scanner acquisition, moving the table panel between the splitter and a
 * floating window, the start-up dialog, context menu enabling and the title bar. Zoom handlers
 * write the shared document zoom, call ResizeBackScreen and then re-sync the toolbar. A TWAIN scan
 * runs in three steps. ReadFromTwain disables the window and installs a message filter,
 * PreFilterMessage hands messages to the TWAIN filter, and WndProc receives message 1025, loads
 * the image and calls EndingScan to undo the first step. The start-up dialog and the table panel
 * keep their state in form fields that several handlers read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Alrinex.MainClasses;
using Alrinex.Objects;
using Alrinex.PropSheet;
using Alrinex.PropSheet.Commons;

namespace Alrinex {
	partial class MainFrame : System.Windows.Forms.Form, IMessageFilter {

		/// <summary>
		/// Asks for confirmation only when a background image already exists. It then runs the
		/// offset dialog and moves every drawing object according to how the "apply offset to
		/// objects" setting changed. Each move is scaled by 1.3888888 when DisplaySystemPixelUnit
		/// is set.
		/// </summary>
		private void menuBackgroundAdjustOffset_Click(object sender, EventArgs e) {
			if(_itidocument.BackgroundImage!=null &&
				MessageBox.Show(Alrinex.Properties.Resources.ConfirmAction, Alrinex.Properties.Resources.ConfirmActionTitle, MessageBoxButtons.OKCancel)!=DialogResult.OK)
				return;

			AdjustBackImageExt sheet=new AdjustBackImageExt();
			sheet.Image=_itidocument.BackgroundImage;
			sheet.Offset=_itidocument.m_ptfOffset;
			sheet.IsAppliedObjects=_itidocument.m_bAppliedOffsetToObjects;
			sheet.Unit=(int)_itidocument.m_enumUnit;
			sheet.GuidPosition=psGuid;
			if(sheet.ShowDialog(this)==DialogResult.OK) {
				PointF ptfOffsetBefore=_itidocument.m_ptfOffset;
				_itidocument.m_ptfOffset=sheet.Offset;
				// ptfOffsetBefore is reused to hold old minus new offset. Example: old offset
				// (5,3) and new (2,1) give (3,2).
				ptfOffsetBefore=new PointF(ptfOffsetBefore.X-_itidocument.m_ptfOffset.X, ptfOffsetBefore.Y-_itidocument.m_ptfOffset.Y);

				// オブジェクトの移動
				bool bTemp=_itidocument.m_bAppliedOffsetToObjects;
				_itidocument.m_bAppliedOffsetToObjects=sheet.IsAppliedObjects;
				// Setting switched on: every object gains the full new offset.
				if(!bTemp && _itidocument.m_bAppliedOffsetToObjects) {
					foreach(ItiDrawObject obj in _itidocument.m_listObjects) {
						obj.Center=new PointF(obj.Center.X+_itidocument.m_ptfOffset.X*(ItiDocument.DisplaySystemPixelUnit?1.3888888f:1f), obj.Center.Y+_itidocument.m_ptfOffset.Y*(ItiDocument.DisplaySystemPixelUnit?1.3888888f:1f));
						// Line shapes also have their Region moved by the same amount, so a line's
						// extent stays with its center.
						if(obj is ItiShape && (obj as ItiShape).m_shape==ItiKindShape.line) {
							obj.Region=new RectangleF(new PointF(obj.Region.Left+_itidocument.m_ptfOffset.X*(ItiDocument.DisplaySystemPixelUnit?1.3888888f:1f), obj.Region.Top+_itidocument.m_ptfOffset.Y*(ItiDocument.DisplaySystemPixelUnit?1.3888888f:1f)), obj.Region.Size);
						}
					}
				} else if(bTemp && !_itidocument.m_bAppliedOffsetToObjects) {
					foreach(ItiDrawObject obj in _itidocument.m_listObjects) {
						obj.Center=new PointF(obj.Center.X-(_itidocument.m_ptfOffset.X+ptfOffsetBefore.X)*(ItiDocument.DisplaySystemPixelUnit?1.3888888f:1f), obj.Center.Y-(_itidocument.m_ptfOffset.Y+ptfOffsetBefore.Y)*(ItiDocument.DisplaySystemPixelUnit?1.3888888f:1f));
						if(obj is ItiShape && (obj as ItiShape).m_shape==ItiKindShape.line) {
							obj.Region=new RectangleF(new PointF(obj.Region.Left-(_itidocument.m_ptfOffset.X+ptfOffsetBefore.X)*(ItiDocument.DisplaySystemPixelUnit?1.3888888f:1f), obj.Region.Top-(_itidocument.m_ptfOffset.Y+ptfOffsetBefore.Y)*(ItiDocument.DisplaySystemPixelUnit?1.3888888f:1f)), obj.Region.Size);
						}
					}
				} else if(bTemp && _itidocument.m_bAppliedOffsetToObjects) {
					foreach(ItiDrawObject obj in _itidocument.m_listObjects) {
						obj.Center=new PointF(obj.Center.X-ptfOffsetBefore.X*(ItiDocument.DisplaySystemPixelUnit?1.3888888f:1f), obj.Center.Y-ptfOffsetBefore.Y*(ItiDocument.DisplaySystemPixelUnit?1.3888888f:1f));
						if(obj is ItiShape && (obj as ItiShape).m_shape==ItiKindShape.line) {
							obj.Region=new RectangleF(new PointF(obj.Region.Left-ptfOffsetBefore.X*(ItiDocument.DisplaySystemPixelUnit?1.3888888f:1f), obj.Region.Top-ptfOffsetBefore.Y*(ItiDocument.DisplaySystemPixelUnit?1.3888888f:1f)), obj.Region.Size);
						}
					}
				}
				psGuid=sheet.GuidPosition;
				_picturebox.Invalidate();
			}
		}

		/// <summary>
		/// Steps zoom up to the next tenth, capped at the last zoom list entry divided by 100. It
		/// keeps the view point under the parent's top-left corner fixed on screen.
		/// </summary>
		private void toolStripBackgroundZoomIn_Click(object sender, EventArgs e) {
			if(_itidocument==null)
				return;

			bool bCondition=(_itidocument.BackgroundImage!=null);
			if(!bCondition)
				return;
			// Does nothing once the zoom is already above the largest list entry.
			if(ItiApp.MainFrame.Document.m_fZoom>Convert.ToSingle(ItiObjectView.m_nlistZoom[ItiObjectView.m_nlistZoom.Length-1])/100f)
				return;

			// This is the parent's origin in picture box coordinates, i.e. the image point at the
			// top-left of the visible area. Its unit position is taken before the zoom changes.
			Point ptMouse=_picturebox.PointToClient(_picturebox.Parent.PointToScreen(new Point()));
			PointF ptfView=ItiObjectView.ConvertToUnitPoint(ptMouse);
			int value=Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom*100f);
			// Integer steps round down to a tenth and add one. 1.25 → 125 → 135/10 = 13 → 1.3, and
			// 1.30 → 140/10 = 14 → 1.4.
			value=(value+10)/10;
			ItiApp.MainFrame.Document.m_fZoom=Math.Min(Convert.ToSingle(ItiObjectView.m_nlistZoom[ItiObjectView.m_nlistZoom.Length-1])/100f, value/10f);
			toolStripComboBoxZoom.Text=Convert.ToString(Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom*100f))+"%";

			_itidocument.m_bIsAllView=false;
			ResizeBackScreen(sender, e);

			// Finds where the same unit point lands after resizing. The scroll bars are then set
			// so that point's screen offset from the view is unchanged, clamped to
			// 0..Maximum−LargeChange.
			Point ptAfter=ItiObjectView.ConvertToPhysicPixel(ptfView);
			ptfView=(PointF)ptMouse;
			Point ptActPixel=new Point(ptMouse.X-hscrollObjectView.Value, ptMouse.Y-vscrollObjectView.Value);
			hscrollObjectView.Value=Math.Max(0, Math.Min(hscrollObjectView.Maximum-hscrollObjectView.LargeChange, ptAfter.X-ptActPixel.X));
			vscrollObjectView.Value=Math.Max(0, Math.Min(vscrollObjectView.Maximum-vscrollObjectView.LargeChange, ptAfter.Y-ptActPixel.Y));
			// The picture box is moved by the negative scroll value only along axes whose scroll
			// bar is visible.
			_picturebox.Location=new Point(hscrollObjectView.Visible ? -hscrollObjectView.Value : 0, vscrollObjectView.Visible ? -vscrollObjectView.Value : 0);
			if(TextEditor.Visible)
				UpdateItiRectRegion();
			UpdateToolStrip();
		}

		/// <summary>
		/// Steps zoom down to the previous tenth and clamps it to the first and last zoom list
		/// entries. It scrolls the same way as zoom in.
		/// </summary>
		private void toolStripBackgroundZoomOut_Click(object sender, EventArgs e) {
			if(_itidocument==null)
				return;

			bool bCondition=(_itidocument.BackgroundImage!=null);
			if(!bCondition)
				return;

			Point ptMouse=_picturebox.PointToClient(_picturebox.Parent.PointToScreen(new Point()));
			PointF ptfView=ItiObjectView.ConvertToUnitPoint(ptMouse);
			int value=Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom*100f);
			// A value already on a tenth drops a whole step. 130 → 120 → 12 → 1.2, while 125 → 12
			// → 1.2.
			if(value==value/10*10)
				value-=10;
			value=value/10;
			ItiApp.MainFrame.Document.m_fZoom=Math.Max(Convert.ToSingle(ItiObjectView.m_nlistZoom[0])/100f, value/10f);
			ItiApp.MainFrame.Document.m_fZoom=Math.Min(Convert.ToSingle(ItiObjectView.m_nlistZoom[ItiObjectView.m_nlistZoom.Length-1])/100f, ItiApp.MainFrame.Document.m_fZoom);
			toolStripComboBoxZoom.Text=Convert.ToString(Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom*100f))+"%";

			_itidocument.m_bIsAllView=false;
			ResizeBackScreen(sender, e);

			Point ptAfter=ItiObjectView.ConvertToPhysicPixel(ptfView);
			ptfView=(PointF)ptMouse;
			Point ptActPixel=new Point(ptMouse.X-hscrollObjectView.Value, ptMouse.Y-vscrollObjectView.Value);
			hscrollObjectView.Value=Math.Max(0, Math.Min(hscrollObjectView.Maximum-hscrollObjectView.LargeChange, ptAfter.X-ptActPixel.X));
			vscrollObjectView.Value=Math.Max(0, Math.Min(vscrollObjectView.Maximum-vscrollObjectView.LargeChange, ptAfter.Y-ptActPixel.Y));
			_picturebox.Location=new Point(hscrollObjectView.Visible ? -hscrollObjectView.Value : 0, vscrollObjectView.Visible ? -vscrollObjectView.Value : 0);
			if(TextEditor.Visible)
				UpdateItiRectRegion();
			UpdateToolStrip();
		}

		private void toolStripBackgroundZoomNormal_Click(object sender, EventArgs e) {
			if(_itidocument==null)
				return;

			bool bCondition=(_itidocument.BackgroundImage!=null);
			if(!bCondition)
				return;
			// Index 4 is clamped into the zoom list's bounds so a shorter list cannot overrun.
			ItiObjectView.m_nindexZoom=4;
			ItiObjectView.m_nindexZoom=Math.Min(ItiObjectView.m_nindexZoom, ItiObjectView.m_nlistZoom.Length-1);
			ItiObjectView.m_nindexZoom=Math.Max(0, ItiObjectView.m_nindexZoom);
			ItiApp.MainFrame.Document.m_fZoom=Convert.ToSingle(ItiObjectView.m_nlistZoom[ItiObjectView.m_nindexZoom])/100f;
			toolStripComboBoxZoom.Text=Convert.ToString(Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom*100f))+"%";

			_itidocument.m_bIsAllView=false;
			ResizeBackScreen(sender, e);
			// Re-applies the zoom tool cursor after resizing, when a zoom tool is the active
			// create option.
			if(_itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.zoomIn) {
				_picturebox.Cursor=m_cursorZoomIn;
			}
			if(_itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.zoomOut) {
				_picturebox.Cursor=m_cursorZoomOut;
			}
			UpdateToolStrip();
		}

		/// <summary>
		/// Turns on whole-image view and lets ResizeBackScreen choose the size. The explicit zoom
		/// value is left untouched.
		/// </summary>
		private void toolStripBackgroundZoomAll_Click(object sender, EventArgs e) {
			_itidocument.m_bIsAllView=true;
			ResizeBackScreen(sender, e);
			if(_itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.zoomIn) {
				_picturebox.Cursor=m_cursorZoomIn;
			}
			if(_itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.zoomOut) {
				_picturebox.Cursor=m_cursorZoomOut;
			}
			UpdateToolStrip();
		}

		private void toolStripComboBoxZoom_GotFocus(object sender, EventArgs e) {
			// Both focus flags stay set while the zoom box is being edited. They are cleared in
			// LostFocus.
			bIsPropertyPanelFocused=true;
			bIsTablePanelFocused=true;
		}
		/// <summary>
		/// Commits typed zoom text. The "%" is stripped and the rest parsed. Unparsable text
		/// restores the current zoom. Otherwise the value is clamped to the zoom list range and
		/// rounded to a whole percent, so "87.6" becomes 88% and zoom 0.88.
		/// </summary>
		private void toolStripComboBoxZoom_LostFocus(object sender, EventArgs e) {
			toolStripComboBoxZoom.Text=toolStripComboBoxZoom.Text.Replace("%", "");
			bIsPropertyPanelFocused=false;
			bIsTablePanelFocused=false;

			float fvalue;
			bool bConvert=float.TryParse(toolStripComboBoxZoom.Text, out fvalue);
			if(!bConvert) {
				toolStripComboBoxZoom.Text=Convert.ToString(Convert.ToInt32(Document.m_fZoom*100f))+"%";
				return;
			}

			fvalue=Math.Min((float)ItiObjectView.m_nlistZoom[ItiObjectView.m_nlistZoom.Length-1], Math.Max((float)ItiObjectView.m_nlistZoom[0], fvalue));
			// Convert.ToInt32 rounds halves to even, so 86.5 becomes 86.
			fvalue=Convert.ToInt32(fvalue);

			toolStripComboBoxZoom.Text=Convert.ToString(fvalue)+"%";

			_itidocument.m_fZoom=(float)fvalue/100f;
			_itidocument.m_bIsAllView=false;

			ResizeBackScreen(sender, e);
			UpdateToolStrip();
		}
		private void toolStripComboBoxZoom_KeyDown(object sender, KeyEventArgs e) {
			if(bIsHoldView) return;
			// Enter commits the text through the LostFocus handler, except while bIsHoldView is
			// set.
			if(e.KeyData==Keys.Return) {
				toolStripComboBoxZoom_LostFocus(sender, e);
			}
		}
		/// <summary>
		/// Applies a list pick. The index is stored in m_nindexZoom and the entry is used as a
		/// percentage. It is ignored with no background image, while bIsOnlyTextAssign is set, or
		/// when nothing is selected.
		/// </summary>
		private void toolStripComboBoxZoom_SelectedIndexChanged(object sender, EventArgs e) {
			if(_itidocument==null || _itidocument.BackgroundImage==null)
				return;

			if(bIsOnlyTextAssign)
				return;

			if(toolStripComboBoxZoom.SelectedIndex<0)
				return;

			ItiObjectView.m_nindexZoom=toolStripComboBoxZoom.SelectedIndex;
			float value=Convert.ToSingle(ItiObjectView.m_nlistZoom[ItiObjectView.m_nindexZoom]);
			value=Math.Min((float)ItiObjectView.m_nlistZoom[ItiObjectView.m_nlistZoom.Length-1], Math.Max((float)ItiObjectView.m_nlistZoom[0], value));
			ItiApp.MainFrame.Document.m_fZoom=value/100f;

			_itidocument.m_bIsAllView=false;

			ResizeBackScreen(sender, e);
			// Rulers are redrawn here because this path does not call UpdateToolStrip.
			panelVRuler.Invalidate();
			panelHRuler.Invalidate();
		}

		/// <summary>
		/// Creates a document if none exists and confirms before replacing an existing background.
		/// </summary>
		private void toolStripBackgroundFromScanner_Click(object sender, EventArgs e) {
			if(_itidocument==null)
				CreateDocument();
			if(_itidocument.BackgroundImage!=null && MessageBox.Show(Alrinex.Properties.Resources.ConfirmAction, Alrinex.Properties.Resources.ConfirmActionTitle, MessageBoxButtons.OKCancel)!=DialogResult.OK)
				return;

			// The linker path scans synchronously and continues below. The TWAIN path only starts
			// acquisition and returns. Its completion is handled in WndProc when message 1025
			// arrives.
			if(bUseJalrelinLinker) {
				if(!_itidocument.ImageFromScanner()) {
					return;
				}
			} else {
				ItiDocument.m_bIsAdjustingPrint=false;
				ReadFromTwain();
				return;
			}

			ShowStartUpDlg(false);

			// 印刷範囲情報の再取得
			_itiobject_viewer.bIsGot_print_area_info=false;

			_itidocument.IsModified=true;
			UpdateToolStrip();
			ResizeBackScreen(ItiApp.MainFrame, new EventArgs());
			// A new scan resets any rotation angle.
			_itidocument.m_fAngle=0f;
			ShowRuler(_itidocument.m_bIsRulerOn);
		}

		/// <summary>
		/// Opens scanner selection through the linker or TWAIN. On TWAIN failure the error box is
		/// shown unless the TWAIN state query returns 3. Exceptions are only logged.
		/// </summary>
		private void menuFileSetTwain_Click(object sender, EventArgs e) {
			if(_itidocument==null)
				return;
			try {
				ItiApp.WriteEVNETECLogFile("Setting Twain");
				if(bUseJalrelinLinker) {
					_itidocument.OnSelectScanner();
				} else {
					if(!ItiDocument.SelectTwain()) {
						int ret=ItiDocument.GetTwainState();
						if(ret!=3) {
							MessageBox.Show("スキャナからの読み取りができませんでした。スキャナの接続を確認してください。", System.Windows.Forms.Application.ProductName);
						}
					}
				}
			} catch(Exception ex) {
				ItiApp.WriteEVNETECLogFile(ex.Message);
			}
		}

		/// <summary>
		/// Reverses ReadFromTwain. It removes the filter, re-enables the window and a visible
		/// start-up dialog, and brings the window forward. msgfilter makes repeated calls harmless.
		/// </summary>
		private void EndingScan() {
			if(msgfilter) {
				Application.RemoveMessageFilter(this);
				msgfilter=false;
				Enabled=true;
				if(startupdlg!=null && startupdlg.Visible) {
					//スタートアップダイアログを有効にします。
					startupdlg.Enabled=true;
				}
				Activate();
			}
		}
		/// <summary>
		/// Starts a TWAIN acquisition. The window and any visible start-up dialog are disabled
		/// until EndingScan runs.
		/// </summary>
		public void ReadFromTwain() {
			try {
				if(!ItiDocument.BeginScan()) {
					return;
				}
				// msgfilter guards against registering the same filter twice when a scan is
				// started again before the previous one ends.
				if(!msgfilter) {
					// メインフレームを無効にします。
					this.Enabled=false;
					if(startupdlg!=null && startupdlg.Visible) {
						//スタートアップダイアログを無効にします。
						startupdlg.Enabled=false;
					}
					ItiApp.WriteEVNETECLogFile("-- Set filtering as true");
					msgfilter=true;
					Application.AddMessageFilter(this);
				}
				ItiApp.WriteEVNETECLogFile("-- Acquiring");
			} catch(Exception ex) {
				ItiApp.WriteEVNETECLogFile(ex.Message);
			}
		}

		/// <summary>
		/// Message 1025 signals scan completion, with WParam and LParam read as horizontal and
		/// vertical DPI. A zero in either one only ends the scan.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m) {
			try {
				if(m.Msg==1025) {
					if(m.WParam!=IntPtr.Zero && m.LParam!=IntPtr.Zero) {
						long DPIX=(long)m.WParam;
						long DPIY=(long)m.LParam;
						// Taken before the image is replaced, so the panels are docked only when
						// the document had no background before this scan.
						bool bIsNoBackground=(_itidocument==null || _itidocument.BackgroundImage==null);
						string strBmpFileName=ItiApp.WorkPath+"ScanImage.bmp";
						// A non-empty strScanImageForAutoPrintAdjust means the scan feeds
						// automatic print adjustment. The file is moved there, stamped with the
						// DPI, re-encoded and passed to AdjustOffsetAutoSecond, and the background
						// is not changed.
						if(strScanImageForAutoPrintAdjust!="") {
							ItiDocument.m_DPIforAdjust=new PointF(DPIX, DPIY);
							System.IO.File.Move(strBmpFileName, strScanImageForAutoPrintAdjust);
							Bitmap bitmap=Alrinex.Extension.ImageCodec.Decode(strScanImageForAutoPrintAdjust);
							if(bitmap==null) {
								EndingScan();
								return;
							}
							bitmap.SetResolution(DPIX, DPIY);
							Alrinex.Extension.ImageCodec.Encode(bitmap, strScanImageForAutoPrintAdjust);
							bitmap.Dispose();
							ItiDocument.AdjustOffsetAutoSecond();
						} else {
							// Read Image 
							Bitmap bitmap=Alrinex.Extension.ImageCodec.Decode(strBmpFileName);
							if(bitmap==null) {
								EndingScan();
								return;
							}
							// The old background bitmap is disposed before it is replaced. The new
							// one gets the scan DPI so its physical size is right, and the
							// temporary bitmap file is then deleted.
							if(_itidocument.BackgroundImage!=null) {
								_itidocument.BackgroundImage.Dispose();
							}
							_itidocument.BackgroundImage=null;
							bitmap.SetResolution(DPIX, DPIY);
							_itidocument.BackgroundImage=bitmap;
							_itidocument.IsModified=true;
							System.IO.File.Delete(strBmpFileName);
						}
						// The start-up dialog closes only for a normal scan. The adjusting flag is
						// cleared afterward for the next scan.
						if(!ItiDocument.m_bIsAdjustingPrint) {
							ShowStartUpDlg(false);
						}
						if(bIsNoBackground) {
							DockPropertyAndObjList();
						}

						// 印刷範囲情報の再取得
						_itiobject_viewer.bIsGot_print_area_info=false;

						ItiDocument.m_bIsAdjustingPrint=false;
						UpdateToolStrip();
						ResizeBackScreen(ItiApp.MainFrame, new EventArgs());
						_itidocument.m_fAngle=0f;
						ShowRuler(_itidocument.m_bIsRulerOn);
						EndingScan();
					} else {
						EndingScan();
					}
				}
			} catch(Exception ex) {
				ItiApp.WriteEVNETECLogFile(ex.ToString());
				EndingScan();
			} finally {
				// Every message, including 1025, still reaches the base window procedure.
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// Returning true removes a message from the queue. With the linker every message is
		/// swallowed. Otherwise only the messages the TWAIN filter claims are removed, and an
		/// exception lets the message through.
		/// </summary>
		bool System.Windows.Forms.IMessageFilter.PreFilterMessage(ref Message m) {
			if(bUseJalrelinLinker) {
				return true;
			}
			try {
				if(ItiDocument.FilterTwainMessage(ref m)!=0)
					return true;
			} catch(Exception ex) {
				ItiApp.WriteEVNETECLogFile(ex.Message);
				return false;
			}
			return false;
		}

		/// <summary>
		/// Shows only the object view by collapsing the table panel.
		/// </summary>
		private void menuWindowObjectView_Click(object sender, EventArgs e) {
			splitContainerView.Panel1Collapsed=false;
			splitContainerView.Panel2Collapsed=true;
			UpdateToolStrip();
		}

		/// <summary>
		/// A floating table window is closed first. The splitter is then set to Panel1's minimum
		/// size so the table takes most of the width.
		/// </summary>
		private void menuWindowTable_Click(object sender, EventArgs e) {
			if(!(fpSpread.Parent is SplitterPanel)) {
				((Form)fpSpread.Parent).Close();
			}
			splitContainerView.Panel2Collapsed=false;
			splitContainerView.SplitterDistance=splitContainerView.Panel1MinSize;	// Mono ignores the distance while Panel2 is collapsed
			splitContainerView.Panel1Collapsed=false;
			UpdateToolStrip();
		}

		private void menuWindowShowStartUpDialog_Click(object sender, EventArgs e) {
			if(null!=startupdlg && startupdlg.Visible) {
				ShowStartUpDlg(false);
			} else {
				m_bIsShowStartDialog=true;
				ShowStartUpDlg(true);
			}
			UpdateToolStrip();
		}

		/// <summary>
		/// Shows both panes, with the splitter at three quarters of the width computed in integer
		/// steps: width 1002 → 250*3 = 750.
		/// </summary>
		public void menuWindowBoth_Click(object sender, EventArgs e) {
			if(!(fpSpread.Parent is SplitterPanel)) {
				((Form)fpSpread.Parent).Close();
			}
			splitContainerView.Panel2Collapsed=false;
			splitContainerView.SplitterDistance=splitContainerView.Width/4*3;	// Mono ignores the distance while Panel2 is collapsed
			splitContainerView.Panel1Collapsed=false;
			m_bIsTablePanelDocked=false;
			UpdateToolStrip();
		}

		/// <summary>
		/// Reopens both panes only when the table pane is collapsed and m_bIsTablePanelDocked is
		/// false, so a floating table window is left alone.
		/// </summary>
		public void ShowTablePane() {
			// 表示する時は、テーブルパネルがドッキングされている？
			// テーブルデータが非表示ならば、見えるようにする
			if(splitContainerView.Panel2Collapsed && !m_bIsTablePanelDocked) {
				ItiApp.MainFrame.menuWindowBoth_Click(this, new EventArgs());
			}
		}

		/// <summary>
		/// Puts back the dock button that toolStripTableDock_Click removed, and shows the table
		/// pane again.
		/// </summary>
		public void RestoreToolStrip() {
			toolStripTable.Items.Add(toolStripTableDock);
			this.splitContainerView.Panel2Collapsed=false;
		}

		/// <summary>
		/// Carries out the choice made in the start-up dialog. An empty file name opens the file
		/// dialog. Otherwise the file is opened directly and the dialog closes if a background was
		/// loaded. Afterwards the ruler follows m_bShowRuler whenever a background exists.
		/// </summary>
		public void ProcessReqireOfStartUpDlg(ItiStartUpReqire require, string filename, bool bNotShowNext) {
			switch(require) {
				case ItiStartUpReqire.FileOpen:
					if(filename=="") {
						menuFileOpen_Click(this, new EventArgs());
					} else {
						OpenFile(filename);
						// 空でなければ非表示にする。
						if(_itidocument.BackgroundImage!=null) {
							ShowStartUpDlg(false);
						}
					}
					break;
				case ItiStartUpReqire.ImageFromFile:
					menuBackgroundFromFile_Click(this, new EventArgs());
					break;
				case ItiStartUpReqire.ImageFromScanner:
					toolStripBackgroundFromScanner_Click(this, new EventArgs());
					break;
				case ItiStartUpReqire.ClosedByUser:
					UpdateToolStrip();
					break;
			}

			if(_itidocument!=null && _itidocument.BackgroundImage!=null) {
				ShowRuler(m_bShowRuler);
			}
		}

		/// <summary>
		/// &amp;&amp; binds tighter than ||. So a document with a background, or any spread sheet
		/// at all, turns a show request into a close.
		/// </summary>
		private void ShowStartUpDlg(bool bShow) {
			if(bShow) {
				if(_itidocument!=null && _itidocument.BackgroundImage!=null || fpSpread.Sheets.Count>0) {
					ShowStartUpDlg(false);
					return;
				}
				// Shows only when the registry setting allows it or the user asked for it through
				// the menu.
				if(!ItiRegistry.AutoValue.ShowStartUpDialog && !m_bIsShowStartDialog)
					return;

				// A closed form cannot be shown again, so a new dialog is built when the old one
				// is gone or was never created.
				if(null==startupdlg || !startupdlg.Created)
					startupdlg=new StartUpDialog();
				if(!startupdlg.Visible) {
					startupdlg.Show(this);
					form_property.Hide();
				}
			} else {
				// Closing drops the reference and clears the explicit request. With no dialog
				// open, the request flag stays as it was.
				if(null!=startupdlg) {
					// Mono ignores Close() on a disabled form (a TWAIN scan disables the dialog)
					startupdlg.Enabled=true;
					startupdlg.Close();
					startupdlg=null;
				} else {
					return;
				}
				m_bIsShowStartDialog=false;
			}
		}

		/// <summary>
		/// Only works while the spread sits in the splitter. It moves the spread and its toolbar
		/// into a floating tool window sized to the table pane's width and the splitter's height,
		/// and hands that window the original panel.
		/// </summary>
		private void toolStripTableDock_Click(object sender, EventArgs e) {
			if(!(fpSpread.Parent is SplitterPanel))
				return;
			ItiTblDlgFrame sheet=new ItiTblDlgFrame(fpSpread.Parent as Panel);
			sheet.Controls.Clear();
			sheet.Text="表データ";
			sheet.Controls.Add(fpSpread);
			sheet.Controls.Add(toolStripTable);
			sheet.ShowInTaskbar=false;
			// The dock button is taken off while floating. RestoreToolStrip adds it back.
			toolStripTable.Items.Remove(toolStripTableDock);
			Size size=new Size(splitContainerView.Panel2.Width, splitContainerView.Height);
			sheet.ClientSize=size;
			sheet.StartPosition=FormStartPosition.CenterScreen;
			sheet.FormBorderStyle=FormBorderStyle.SizableToolWindow;
			sheet.BackColor=Color.FromArgb(0x96, 0x96, 0x96);
			splitContainerView.Panel2Collapsed=true;
			sheet.Show(this);
			// This flag makes ShowTablePane leave the panes alone while the table floats.
			m_bIsTablePanelDocked=true;
		}

		private void UpdateContextMenu() {
			// 直前の状態に戻す
			contextUndo.Enabled=MainClasses.ItiUndoRedoAction.CanUndo();
			contextRedo.Enabled=MainClasses.ItiUndoRedoAction.CanRedo();
			// Stays true only if every selected object is an ItiTableLink or ItiLabelTable. An
			// empty selection also leaves it true. Cut and copy need it false.
			bool bNotLabelTableAndLink=true;
			foreach(ItiDrawObject ido in _itiobject_viewer.SelctedObjectAll) {
				if(!(ido is ItiTableLink || ido is ItiLabelTable)) {
					bNotLabelTableAndLink=false;
					break;
				}
				if(ido is ItiGroup) {
					foreach(ItiDrawObject ido2 in (ido as ItiGroup).m_listGroupObject) {
						if(!(ido2 is ItiTableLink || ido2 is ItiLabelTable)) {
							bNotLabelTableAndLink=false;
							break;
						}
					}
				}
			}
			// Cut, copy, delete and paste are all disabled while the in-box editor is in its
			// editing state.
			contextCut.Enabled=contextCopy.Enabled=(_itiobject_viewer.ObjectCount>0 && !bNotLabelTableAndLink && (ItiApp.MainFrame.m_itiInBox.State != EDITOR_STATE.EDITING));
			contextDelete.Enabled=(_itiobject_viewer.ObjectCount>0 && !ItiApp.IsPreviewObjectPanel && (ItiApp.MainFrame.m_itiInBox.State != EDITOR_STATE.EDITING));
			contextPaste.Enabled=(ItiClipboard.ContainsObjects() && (ItiApp.MainFrame.m_itiInBox.State != EDITOR_STATE.EDITING));

			bool bIncludeRect=false, bIncludeRect_hasDataRect=false;
			foreach(ItiDrawObject ido in _itiobject_viewer.SelctedObjectAll) {
				if(ido is ItiRect) {
					bIncludeRect=true;
					break;
				}
			}
			foreach(ItiDrawObject ido in _itiobject_viewer.SelctedObjectAll) {
				if(ido is ItiRect && (ido as ItiRect).Text.Length>0) {
					bIncludeRect_hasDataRect=true;
					break;
				}
			}
			// Copy string needs exactly one ItiRect. Delete string needs at least one ItiRect with
			// text, outside the preview panel.
			int count=0;
			foreach(ItiDrawObject ido in _itiobject_viewer.SelctedObjectAll) {
				if(ido is ItiRect) {
					++count;
				}
			}
			contextCopyString.Enabled=count==1;
			contextDeleteString.Enabled=(bIncludeRect && bIncludeRect_hasDataRect && !ItiApp.IsPreviewObjectPanel);
			bIncludeRect=false;
			foreach(ItiDrawObject ido in _itiobject_viewer.SelctedObjectAll) {
				if(ido is ItiRect) {
					bIncludeRect=true;
					break;
				}
			}
			// Paste string needs an ItiRect outside preview and Unicode or plain text on the
			// system clipboard. Copy format and paste format reuse this combined flag.
			bIncludeRect&=!ItiApp.IsPreviewObjectPanel;
			contextPasteString.Enabled=(
				(bIncludeRect
					&& (System.Windows.Forms.Clipboard.ContainsText(TextDataFormat.UnicodeText)
						|| System.Windows.Forms.Clipboard.ContainsText(TextDataFormat.Text))
				)
			);
			contextOrderTop.Enabled=(contextOrderBottom.Enabled=(contextOrderForward.Enabled=(contextOrderBackward.Enabled=_itiobject_viewer.ObjectCount==1 && !ItiApp.IsPreviewObjectPanel)));
			contextCopyFormat.Enabled=_itiobject_viewer.ObjectCount==1 && bIncludeRect;
			contextPasteFormat.Enabled=bIncludeRect && ItiClipboard.ContainsFormat();
			bool bIncludeRecogRegion=false;
			bool bGroupSelect=false;
			// Builds the units a grouping would join. Each group, or the parent of a selected
			// group member, counts once, and other objects count singly. Recognition regions block
			// grouping. Two members of one group give a single unit, so grouping is disabled.
			List<ItiDrawObject> grouplist=new List<ItiDrawObject>();
			foreach(ItiDrawObject ido in _itiobject_viewer.SelctedObjectAll) {
				if(ido is ItiGroup) {
					bGroupSelect=true;
					grouplist.Add(ido);
				} else if(ido.m_bIsGroupMember && ido.m_itiGroupParent!=null) {
					bGroupSelect=true;
					if(grouplist.IndexOf(ido.m_itiGroupParent)<0)
						grouplist.Add(ido.m_itiGroupParent);
				} else if(ido is ItiRecogRegion) {
					bIncludeRecogRegion=true;
				} else {
					grouplist.Add(ido);
				}
			}
			contextArrangeObjects.Enabled=(_itiobject_viewer.ObjectCount==1 && !ItiApp.IsPreviewObjectPanel
				&& (ItiApp.MainFrame.ForcedEdit_LabelTable!=null ? ItiApp.MainFrame.ForcedEdit_LabelTable.State!=Alrinex.Objects.ItiLabelTable.ItiLabelTableState.EDITING : true)
			);
			contextGoupSet.Enabled=(!bIncludeRecogRegion && grouplist.Count>1 && !ItiApp.IsPreviewObjectPanel
				&& (ItiApp.MainFrame.ForcedEdit_LabelTable!=null ? ItiApp.MainFrame.ForcedEdit_LabelTable.State!=Alrinex.Objects.ItiLabelTable.ItiLabelTableState.EDITING : true)
			);
			contextGroup.Enabled=(!bIncludeRecogRegion && grouplist.Count>1);
			// Any group involvement enables ungroup and also forces the group set item on,
			// overriding its earlier conditions.
			contextUnGroup.Enabled=bGroupSelect;
			if(contextUnGroup.Enabled)
				contextGoupSet.Enabled=true;

			contextHold.Checked=bIsHoldView;
			// Per-word entry is offered only while the favourites window is not open.
			context_everyword.Enabled=wnd_favourite==null;
		}

		/// <summary>
		/// Shows the text after the last path separator plus the product name, so "C:\forms\a.ipf" gives
		/// "a.ipf - " followed by the name. With no path separator, LastIndexOf returns −1 and the whole
		/// name is kept. The no-title placeholder is shown as it is.
		/// </summary>
		private void UpdateTitleBar() {
			if(_itidocument.m_strFileName!=Alrinex.Properties.Resources.NoTitle) {
				string title=_itidocument.m_strFileName;
				title=title.Substring(title.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1, title.Length-title.LastIndexOf(System.IO.Path.DirectorySeparatorChar)-1);
				this.Text=title+" - "+Application.ProductName;
			} else {
				this.Text=_itidocument.m_strFileName+" - "+Application.ProductName;
			}
		}
	}
}
