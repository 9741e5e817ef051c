/*
 * Handles the main frame's Save As, exit and recent-file menu commands, the print-with-background
 * toggle, and the scrolling, resizing and close logic of the workspace. The Save As command and
 * the save step of closing both write a request XML into ItiApp.WorkPath and pass it to
 * GetJalrelinFileSave along with the path of a reply XML. They then read the chosen path and
 * filter index back from that reply and call FileSave. ResizeBackScreen works out the displayed
 * image size from the document zoom and the image and screen resolutions, then sizes the picture
 * box and sets up the scroll bars. The scroll handlers and UpdateItiRectRegion then keep the
 * picture box and the edit box aligned with those values. OnClosing can cancel the close, and it
 * saves splitter state to the registry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Xsl;
using FarPoint.Win.Spread;
using Alrinex.Objects;
using Alrinex.PropSheet.Commons;
using Alrinex.Properties;

namespace Alrinex
{
	/// <summary>
	/// 응용 프로그램의 주 프레임을 나타냅니다.
	/// </summary>
	internal partial class MainFrame : Form, IMessageFilter
	{


		#region 멤버변수

		#endregion

		#region 메뉴핸들러
		/// <summary>
		/// [프로젝트 파일을 다른 이름/경로로 저장하기] 메뉴 핸들러입니다.
		/// 파일저장대화상자를 출력합니다.
		/// </summary>
		private void menuFileSaveAs_Click(object sender, System.EventArgs e)
		{
			// With no document open, m_bCancel is set and nothing is written.
			if (_itidocument == null)
			{
				m_bCancel = true;
				return;
			}
			if (!CanDoOperation(sender))
				return;

			// The text editor is hidden and disabled before the file dialog round trip starts.
			TextEditor.Visible = false;
			TextEditor.Enabled = false;

			XmlWriterSettings oSetting = new XmlWriterSettings();
			oSetting.Encoding = Encoding.UTF8;
			oSetting.Indent = true;
			oSetting.IndentChars = "   ";

			//출력용 xml파일을 먼저 write 
            XmlWriter oWriter = XmlWriter.Create(ItiApp.WorkPath + "outSave.XML", oSetting);

			// The request has a SampleTest root whose children are Filter, DefaultPath, Ext,
			// SelIndex and InitialFileName, in that order.
			oWriter.WriteStartElement("SampleTest");
			oWriter.WriteStartElement("Filter");
            oWriter.WriteValue(Properties.Resources.FilterTP5Save + "||");
            oWriter.WriteEndElement();

			oWriter.WriteStartElement("DefaultPath");
			oWriter.WriteValue(ItiRegistry.AutoValue.PreviousFilePath);
			oWriter.WriteEndElement();

            oWriter.WriteStartElement("Ext");
            oWriter.WriteValue("tp5");
            oWriter.WriteEndElement();

			oWriter.WriteStartElement("SelIndex");
			// A document that is untitled, empty-named or not a .tp5 file starts with the
			// registry's last filter index; otherwise the document's own nBackImageSaveType is
			// used.
			if (_itidocument.m_strFileName == "" || _itidocument.m_strFileName == Resources.NoTitle ||
				_itidocument.m_strFileName.EndsWith(".tp5") == false)
				oWriter.WriteValue(ItiRegistry.AutoValue.PreviousImageFilterIndex.ToString());
			else
				oWriter.WriteValue(_itidocument.nBackImageSaveType.ToString());
			oWriter.WriteEndElement();

			//현재 파일이름에서 경로 제거하고 .tp5만 붙여서 다시 이름으로 설정
			string strFileNameTP5 = _itidocument.m_strFileName;
			// Example: for "C:\work\plan.v2.bmp", pos points just past the last separator and the
			// text up to the last dot is kept, giving "plan.v2.tp5". If no dot follows pos, the
			// whole string, directory included, is kept and ".tp5" is appended.
			int pos = 0;
			pos = strFileNameTP5.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1;
			if (pos <= 0)
				pos = 0;
			if (strFileNameTP5.LastIndexOf(".") > pos)
				strFileNameTP5 = strFileNameTP5.Substring(pos, strFileNameTP5.LastIndexOf(".") - pos );
			strFileNameTP5 += ".tp5";

			oWriter.WriteStartElement("InitialFileName");
			oWriter.WriteValue(strFileNameTP5);
			oWriter.WriteEndElement();

			// The writer is closed before GetJalrelinFileSave runs, so the request file is
			// complete on disk.
			oWriter.Close();
			oWriter = null;
			oSetting = null;

			// A return value of 0 is treated as a cancelled dialog: m_bCancel is set and the reply
			// file is never read.
			if (GetJalrelinFileSave(ItiApp.WorkPath + "outSave.XML", ItiApp.WorkPath + "inSave.XML") == 0)
			{
				m_bCancel = true;
				return;
			}

			XmlReaderSettings oRSetting = new XmlReaderSettings();
			oRSetting.IgnoreWhitespace = true;
            XmlReader oReader = XmlReader.Create(ItiApp.WorkPath + "inSave.XML", oRSetting);

			// ReadStartElement needs the reply's elements in exactly this order (FilePath,
			// SelIndex, Ext) and throws otherwise. Ext is read only to move past it.
			oReader.ReadStartElement("SampleTest");

			oReader.ReadStartElement("FilePath");
			string strFilePath = oReader.ReadContentAsString();
			oReader.ReadEndElement();

			oReader.ReadStartElement("SelIndex");
			// The chosen filter index goes both to the document and to the registry, so the next
			// dialog preselects it.
			_itidocument.nBackImageSaveType = oReader.ReadContentAsInt();
			ItiRegistry.AutoValue.PreviousImageFilterIndex = _itidocument.nBackImageSaveType;// 지난 선택 인덱스 저장
			oReader.ReadEndElement();

            oReader.ReadStartElement("Ext");
            oReader.ReadContentAsString();
            oReader.ReadEndElement();

			oReader.Close();
			oReader = null;
			oRSetting = null;

			// Path.GetExtension includes the dot. For example, "plan" has no extension and becomes
			// "plan.tp5".
			string strExted = System.IO.Path.GetExtension(strFilePath);
			if (strExted != ".tp5")
				strFilePath += ".tp5";

			// Choosing the same path for an unmodified document skips the save but still resets
			// the undo counter.
			if (ItiRegistry.AutoValue.PreviousFilePath == strFilePath && !_itidocument.IsModified)
			{
				m_nUndoRedoCounter = 0;
				return;
			}
			// The registry path is updated before FileSave, and the title bar is refreshed after
			// it.
			ItiRegistry.AutoValue.PreviousFilePath = strFilePath;			// 파일경로 설정

			FileSave(strFilePath);
			UpdateTitleBar();												// 타이틀바 갱신
            m_nUndoRedoCounter = 0;
		}

		/// <summary>
		/// [프로그램 끝내기] 메뉴 핸들러입니다.
		/// 주 프레임 종료 이벤트를 호출합니다.
		/// </summary>
		private void menuFileAppExit_Click(object sender, System.EventArgs e)
		{
			// When an ItiRectSet is the selected object, Exit opens its dialog through
			// RectSetDlgFunction instead of closing the form.
			if (_itiobject_viewer != null && _itiobject_viewer.SelctedObjectAll != null
				&& _itiobject_viewer.ObjectCount > 0 && _itiobject_viewer.SelctedObject is ItiRectSet)
			{
				ItiRectSet rectset = (ItiRectSet)_itiobject_viewer.SelctedObject;
				_itiobject_viewer.RectSetDlgFunction(sender, rectset);
				return;
			}
			else
				Close();
			return;
		}

		/// <summary>
		/// 최근목록 메뉴 아이템 선택 이벤트 핸들러입니다.
		/// </summary>
		private void menuFileMRU_Click(object sender, System.EventArgs e)
		{
			// The startup dialog's visibility is captured before the file opens, so the decision
			// below uses the state at click time.
			bool bShowFlag = startupdlg != null ? startupdlg.Visible : false;
			// The menu item's text is used directly as the file path.
			string strFilePath = ((ToolStripMenuItem)sender).Text;
			if (!File.Exists(strFilePath))
			{
				MessageBox.Show(String.Format(Resources.FileNoFile, strFilePath), Application.ProductName);
				// A missing file is removed from the registry's recent list, the menu is rebuilt,
				// and the startup dialog's controls are refreshed.
				ItiRegistry.AutoValue.RecentFileList.Remove(strFilePath);
				UpdateRecentFileList("");			// 처음의 경우에 갱신
				if (startupdlg != null)
					startupdlg.UpdateControls();
				return;
			}
			// Undo and redo history is cleared before another file is loaded.
			Alrinex.MainClasses.ItiUndoRedoAction.ClearHistory();
			OpenFile(strFilePath);
			// The startup dialog is shown again only if it was visible before and the opened
			// document has no background image.
			if (_itidocument.BackgroundImage == null && bShowFlag != false)
				ShowStartUpDlg(true);
			else
				ShowStartUpDlg(false);
			_picturebox.Invalidate();
		}
		/// <summary>
		/// [배경과 함께 인쇄] 메뉴 핸들러입니다.
		/// 맨 뒤에 있는 배경 개체의 출력을 결정합니다.
		/// </summary>
		private void menuFilePrintWithBackground_Click(object sender, System.EventArgs e)
		{
			// The menu check and the toolbar check both follow the document flag, and the change
			// marks the document as modified.
			_itidocument.m_bPrintBackImage = !_itidocument.m_bPrintBackImage;	// 토글
			menuFilePrintWithBackground.Checked = _itidocument.m_bPrintBackImage;
			toolStripFilePrintWithBackground.Checked = _itidocument.m_bPrintBackImage;
			_itidocument.IsModified = true;
			UpdateToolStrip();
		}
		#endregion

		#region 보조 속성 관련

        /// <summary>
        /// 문서 객체의 편집 컨트롤의 프로퍼티입니다.
        /// </summary>
        public ItiEditBox TextEditor
        {
            get { return m_itiInBox; }
        }

		/// <summary>
		/// 배경 컨트롤 프로퍼티입니다.
		/// </summary>
		public Alrinex.MainClasses.Background Workspace
		{
			get { return _picturebox; }
		}

		/// <summary>
		/// 수평 눈금자 객체 프로퍼티입니다.
		/// </summary>
		public PictureBox HorizontalRuler
		{
			get { return panelHRuler; }
		}

		/// <summary>
		/// 수직 눈금자 객체 프로퍼티입니다.
		/// </summary>
		public PictureBox VerticalRuler
		{
			get { return panelVRuler; }
		}

		#endregion

		#region 컨트롤 이벤트 함수들

		/// <summary>
		/// 수직 스크롤바 Scroll 이벤트 핸들러입니다.
		/// </summary>
		private void vscrollObjectView_Scroll(object sender, ScrollEventArgs e)
		{
			// The picture box's top is set to minus the scroll value; for example, NewValue 120
			// puts it at Y = -120. The ruler is repainted at once and the edit box is moved to
			// match.
			_picturebox.Location = new Point(_picturebox.Location.X, -e.NewValue);
			panelVRuler.Invalidate();
			panelVRuler.Update();
			UpdateItiRectRegion();
		}

		/// <summary>
		/// 수평 스크롤바 Scroll 이벤트 핸들러입니다.
		/// </summary>
		private void hscrollObjectView_Scroll(object sender, ScrollEventArgs e)
		{
			// Horizontal counterpart of the vertical handler: the picture box's X becomes minus
			// the scroll value.
			_picturebox.Location = new Point(-e.NewValue, _picturebox.Location.Y);
			panelHRuler.Invalidate();
			panelHRuler.Update();
			UpdateItiRectRegion();
		}

		internal void ShowItiFormatBox(ItiRect itiRect)
		{
			// The edit box stores its current rect before it is pointed at the new one; it is then
			// set to EDITING and the workspace is repainted.
			m_itiInBox.SaveItiRect();
			m_itiInBox.m_itiRect = itiRect;

			// 포맷 박스의 상태 수정
			m_itiInBox.State = EDITOR_STATE.EDITING;
			_picturebox.Invalidate();
		}

		/// <summary>
		/// 문서 객체의 편집 컨트롤의 화면상 표시 영역(위치, 크기)을 갱신합니다.
		/// </summary>
		public void UpdateItiRectRegion()
		{
			ItiRect itiRect = m_itiInBox.m_itiRect;
			// With no target rect, the edit box keeps its position and size.
			if (itiRect == null) return;
			// 편집 컨트롤의 위치 설정
			Point ptLocation = new Point();
            // The rect is rebuilt from its center and size; center (100,50) with size (40,20)
            // gives (80,40,40,20).
            RectangleF rtIti = new RectangleF(itiRect.Center.X - itiRect.Size.Width / 2, itiRect.Center.Y - itiRect.Size.Height / 2,
                itiRect.Size.Width, itiRect.Size.Height);
			// Outside pixel-unit display, the region's top-left goes through ConvertToPhysicPixel.
			// In pixel-unit display, the coordinates are multiplied by the zoom; left 80 at zoom
			// 1.5 gives 120.
			if (!ItiDocument.DisplaySystemPixelUnit)
				ptLocation = _picturebox.PointToScreen(ItiObjectView.ConvertToPhysicPixel(
					new PointF(itiRect.Region.Left, itiRect.Region.Top)));
			else
				ptLocation = _picturebox.PointToScreen(new Point(
					Convert.ToInt32(rtIti.Left * ItiApp.MainFrame.Document.m_fZoom),
					Convert.ToInt32(rtIti.Top * ItiApp.MainFrame.Document.m_fZoom)));
			// The screen point is converted into the client coordinates of the picture box's
			// parent before it is assigned as the edit box location.
			ptLocation = _picturebox.Parent.PointToClient(ptLocation);
			m_itiInBox.Location = new Point(ptLocation.X, ptLocation.Y);

			// 크기 설정

			if (!ItiDocument.DisplaySystemPixelUnit)
				ptLocation = ItiObjectView.ConvertToPhysicPixel(new PointF(rtIti.Width,
					rtIti.Height));
			else
				ptLocation = new Point(Convert.ToInt32(Math.Ceiling(rtIti.Width) * ItiApp.MainFrame.Document.m_fZoom),
					Convert.ToInt32(Math.Ceiling(rtIti.Height) * ItiApp.MainFrame.Document.m_fZoom));
			// One pixel is added to each dimension. In pixel-unit mode the width is rounded up
			// before zooming: 40.2 at zoom 2 gives 41 × 2 = 82, so the box is 83 wide.
			m_itiInBox.Size = new Size(ptLocation.X + 1, ptLocation.Y + 1);
		}

		#endregion

        /// <summary>
        /// Returns fpTempSpread while ItiApp.IsTempSpread is set, and fpSpread otherwise.
        /// </summary>
        public FpSpread GetSpread()
        {
            if (ItiApp.IsTempSpread == false)
                return fpSpread;
            else
                return fpTempSpread;
        }


        public void ResizeSplitContainer(object sender, System.EventArgs e)
        {
            // Does nothing until a background image is loaded.
            if (_itidocument == null || _itidocument.BackgroundImage == null)
				return;

			// 문서 변경 표시
			_itidocument.m_bIsAllView = false;
			_itidocument.IsModified = true;

			// 리사이즈 처리
			ResizeBackScreen(sender, e);
			// Focus moves to the workspace unless the edit box is in the middle of editing.
			if (ItiApp.MainFrame.TextEditor.State != EDITOR_STATE.EDITING)
				_picturebox.Focus();
        }

		public void ResizeBackScreen(object sender, System.EventArgs e)
		{
			if (_itidocument == null || _itidocument.BackgroundImage == null)
				return;
			try
			{
				// The base OnSizeChanged is skipped when the DPI menu item is the sender.
				if (sender != menuBackgroundSetDPI)
					base.OnSizeChanged(e);

				Size ptImage = new Size();

				// 뷰 영역
				Point ptClient = _picturebox.Parent.Parent.Parent.PointToClient(_picturebox.Parent.PointToScreen(new Point(0, 0)));
				Size ptView = _picturebox.Parent.Parent.Parent.ClientSize;
				ptView = new Size(ptView.Width - ptClient.X, ptView.Height - ptClient.Y);

				// 실제 이미지 픽셀수
				PointF ptResolution = new PointF(ItiApp.ScreenResolution.X, ItiApp.ScreenResolution.Y);

				// 파일보기에서 오시면 각각 줌을 조정, 기본보기에서 올땐 변화없음
				if (_itidocument.m_bIsAllView)
				{
					Rectangle rtView = new Rectangle();
					rtView = splitContainerView.RectangleToScreen(splitContainerView.ClientRectangle);
					Rectangle rtPre = ((Control)_picturebox).Parent.RectangleToScreen(((Control)_picturebox).Parent.ClientRectangle);
					rtView = new Rectangle(ptClient, new Size(ptView.Width, rtView.Bottom - rtPre.Top));
					// 이미지 크기 계산
                    if (!ItiDocument.DisplaySystemPixelUnit)
                    {
                        // The image's own DPI is mapped to screen pixels; 2000 px at 300 dpi on a
                        // 96 dpi screen gives 640.
                        ptImage.Width = Convert.ToInt32(Convert.ToSingle(_itidocument.BackgroundImage.Width) /
                            _itidocument.BackgroundImage.HorizontalResolution * ptResolution.X);
                        ptImage.Height = Convert.ToInt32(Convert.ToSingle(_itidocument.BackgroundImage.Height) /
                            _itidocument.BackgroundImage.VerticalResolution * ptResolution.Y);
                    }
                    else
                        ptImage = _itidocument.BackgroundImage.Size;
					// 배경화면을 표시할 화면의 비율이 배경화면 해상도의 비율보다 작으면 세로 기준, 크면 가로 기준
					if (Convert.ToSingle(rtView.Height) / Convert.ToSingle(rtView.Width) <
						Convert.ToSingle(ptImage.Height) / Convert.ToSingle(ptImage.Width))
					{
						ItiApp.MainFrame.Document.m_fZoom = Convert.ToSingle(rtView.Height) / Convert.ToSingle(ptImage.Height);
					}
					else
					{
						ItiApp.MainFrame.Document.m_fZoom = Convert.ToSingle(rtView.Width) / Convert.ToSingle(ptImage.Width);
					}
					// The zoom is capped at the last entry of m_nlistZoom, which is compared as a
					// percentage.
					if (Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * 100) > ItiObjectView.m_nlistZoom[ItiObjectView.m_nlistZoom.Length - 1])
						ItiApp.MainFrame.Document.m_fZoom = Convert.ToSingle(ItiObjectView.m_nlistZoom[ItiObjectView.m_nlistZoom.Length - 1] / 100);

					// bIsOnlyTextAssign is raised only while the zoom combo text is updated to the
					// new percentage.
					bIsOnlyTextAssign = true;
					toolStripComboBoxZoom.Text = Convert.ToString(Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * 100)) + "%";
					bIsOnlyTextAssign = false;

					_picturebox.Size = rtView.Size;
				}

				// 계산된 이미지 사이즈를 viewer의 줌에 맞게 조정
                if (!ItiDocument.DisplaySystemPixelUnit)
                {
                    // The displayed size is recomputed with the current zoom in both modes,
                    // including when fit-to-view was skipped.
                    ptImage.Width = Convert.ToInt32(Convert.ToSingle(_itidocument.BackgroundImage.Width) /
                        _itidocument.BackgroundImage.HorizontalResolution * ptResolution.X * ItiApp.MainFrame.Document.m_fZoom);
                    ptImage.Height = Convert.ToInt32(Convert.ToSingle(_itidocument.BackgroundImage.Height) /
                        _itidocument.BackgroundImage.VerticalResolution * ptResolution.Y * ItiApp.MainFrame.Document.m_fZoom);
                }
                else
                    ptImage = new Size(Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * _itidocument.BackgroundImage.Width),
                        Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * _itidocument.BackgroundImage.Height));

				// 콘트롤의 크기 조정
				Size ptTemp = new Size();
				// The picture box is never smaller than the view area in either direction.
				ptTemp.Width = Math.Max(ptImage.Width, ptView.Width);
				ptTemp.Height = Math.Max(ptImage.Height, ptView.Height);
				// 콘트롤의 위치 조정					
				_picturebox.Location = new Point(
					Math.Min(0, _picturebox.Location.X),
					Math.Min(0, _picturebox.Location.Y));
				// 콘트롤의 사이즈 조정
				_picturebox.Size = ptTemp;


				// 수평 스크롤바, 수직스크롤바 위치 조정, 수평스크롤바 수평 사이즈 조정
				// 이미지가 뷰 사이즈보다 큰 경우
				if (ptImage.Width > ptView.Width)
				{
					hscrollObjectView.Minimum = 0;
					// Maximum is the image extent and LargeChange is the view extent. When both
					// bars show, 17 is added for the other bar; for example, image 1200 and view
					// 800 give Maximum 1217.
					hscrollObjectView.Maximum = Math.Max(0, ptImage.Width);
					hscrollObjectView.SmallChange = 5;
					hscrollObjectView.LargeChange = Math.Max(0, ptView.Width);
					if (ptImage.Height > ptView.Height)
						hscrollObjectView.Maximum += 17;	// 수직스크롤바 영역 포함
					hscrollObjectView.Visible = true;
				}
				else
				{
					// With no horizontal bar needed, the scroll value and the picture box's X both
					// go back to zero.
					hscrollObjectView.Visible = false;
					hscrollObjectView.Value = 0;
					_picturebox.Location = new Point(0, _picturebox.Location.Y);
				}
				// 수직 스크롤바 사이즈 조정
				if (ptImage.Height > ptView.Height)
				{
					vscrollObjectView.Minimum = 0;
					vscrollObjectView.Maximum = Math.Max(0, ptImage.Height);
					vscrollObjectView.SmallChange = 5;
					vscrollObjectView.LargeChange = Math.Max(0, ptView.Height);
					if (ptImage.Width > ptView.Width)
						vscrollObjectView.Maximum += 17;	// 수평스크롤바 영역 포함
					vscrollObjectView.Visible = true;
				}
				else
				{
					vscrollObjectView.Visible = false;
					vscrollObjectView.Value = 0; ;
					_picturebox.Location = new Point(_picturebox.Location.X, 0);
				}
				// Existing values are clamped into the new range; with Maximum 1217 and
				// LargeChange 800, the value is kept at or below 417. This matters after zooming
				// out.
				hscrollObjectView.Value =
					Math.Max(0, Math.Min(hscrollObjectView.Maximum - hscrollObjectView.LargeChange,
					hscrollObjectView.Value));
				vscrollObjectView.Value =
					Math.Max(0, Math.Min(vscrollObjectView.Maximum - vscrollObjectView.LargeChange,
					vscrollObjectView.Value));

				// 새로운 화면상 뷰 영역내 이미지 시작 좌표 조정
				_picturebox.Location = new Point(
					hscrollObjectView.Visible ? -hscrollObjectView.Value : 0,
					vscrollObjectView.Visible ? -vscrollObjectView.Value : 0);

				// 수직, 수평 스크롤바 좌표 갱신
				if (vscrollObjectView.Visible)
					tableLayoutPane.ColumnStyles[2].Width = 17;
				else
					tableLayoutPane.ColumnStyles[2].Width = 0;

				if (hscrollObjectView.Visible)
					tableLayoutPane.RowStyles[2].Height = 17;
				else
					tableLayoutPane.RowStyles[2].Height = 0;
				// 툴바 수정
				UpdateToolStrip();

				// 포맷박스 갱신
				if (TextEditor.Visible == true)
					UpdateItiRectRegion();

				_picturebox.Invalidate();
				panelVRuler.Invalidate();
				panelHRuler.Invalidate();
			}
			catch (System.Exception ex)
			{
                ItiApp.WriteBJYLogFile(ex.Message);
			}
		}

		/// <summary>
		/// dpi 변경으로 인한 가이드라인 정렬처리부분
		/// </summary>
		/// <param name="fDPIScale"></param>
		private void ChangeGuideLine(float fDPIScale)
		{
			// Every document guide and every selected guide in the viewer is scaled in place; a
			// guide at 100 with scale 1.5 moves to 150.
			List<float> m_listVGuide = _itidocument.m_listVGuide;
			List<float> m_listHGuide = _itidocument.m_listHGuide;
			List<float> m_listSelectedVGuide = ItiApp.MainFrame._itiobject_viewer.m_listSelectedVGuide;
			List<float> m_listSelectedHGuide = ItiApp.MainFrame._itiobject_viewer.m_listSelectedHGuide;
			int i = 0;
			for (; i < m_listVGuide.Count; i++)
				m_listVGuide[i] = m_listVGuide[i] * fDPIScale;
			for (i = 0; i < m_listHGuide.Count; i++)
				m_listHGuide[i] = m_listHGuide[i] * fDPIScale;
			for (i = 0; i < m_listSelectedVGuide.Count; i++)
				m_listSelectedVGuide[i] = m_listSelectedVGuide[i] * fDPIScale;
			for (i = 0; i < m_listSelectedHGuide.Count; i++)
				m_listSelectedHGuide[i] = m_listSelectedHGuide[i] * fDPIScale;

			// Grid size is scaled too, except when the unit is Pixel.
			if (_itidocument.m_enumUnit != ItiUnit.Pixel)
				_itidocument.m_ptGridSize = new SizeF(_itidocument.m_ptGridSize.Width * fDPIScale, _itidocument.m_ptGridSize.Height * fDPIScale);

		}

		#region 상태바 보기 처리

		/// <summary>
		/// 눈금자 보기 처리
		/// </summary>
		/// <param name="bRulerOn"></param>
		private void ShowRuler(bool bRulerOn)
		{
			// Without a viewer nothing changes. Otherwise, column 0 and row 0 of the layout are 20
			// when the ruler is on and 0 when it is off.
			if (_itiobject_viewer == null)
				return;
			_itidocument.m_bIsRulerOn = bRulerOn;
			if (bRulerOn)
			{
				tableLayoutPane.ColumnStyles[0].Width = 20;
				tableLayoutPane.RowStyles[0].Height = 20;
			}
			else
			{
				tableLayoutPane.ColumnStyles[0].Width = 0;
				tableLayoutPane.RowStyles[0].Height = 0;
			}
			// 상태 처리
			menuViewRuler.Checked = bRulerOn;
			toolStripViewRuler.Checked = bRulerOn;
		}

		#endregion
		protected override bool CanEnableIme
		{
			get { return true; }
		}

		/// <summary>
		/// Checks run in order, and the first two cancel the close: active formula-edit selection,
		/// then a selected ItiRectSet. After those come the save prompt and the registry updates.
		/// </summary>
		protected override  void OnClosing(CancelEventArgs e)
		{
			// 다이얼로그가 활성화된 상태라면 false
            if (ItiObjectView.IsSelectObjectModeForFormulaEdit)
			{
				MessageBox.Show(Resources.MsgEquInputSettle);
				e.Cancel = true;
				return;
			}

			if (_itiobject_viewer != null && _itiobject_viewer.SelctedObjectAll != null
				&& _itiobject_viewer.ObjectCount > 0 && _itiobject_viewer.SelctedObject is ItiRectSet)
			{
				ItiRectSet rectset = (ItiRectSet)_itiobject_viewer.SelctedObject;
				object obj = new object();
				_itiobject_viewer.RectSetDlgFunction(obj, rectset);

				e.Cancel = true;
				return;
			}

			// The toolbar location is stored unless the window is minimized.
			if (this.WindowState != FormWindowState.Minimized)
				StoreToolbarLocation();

			e.Cancel = false;
			// IsClosing is set to true before the prompts and recomputed from e.Cancel at the end.
			ItiApp.IsClosing = true;

			if (_itidocument != null)
			{

				// A modified document with a background image gets Yes/No/Cancel. Otherwise the
				// user is only asked to confirm exit, and No cancels.
				if (_itidocument.IsModified && _itidocument.BackgroundImage != null)
				{
					switch (MessageBox.Show(
						Resources.NotifyFileSave,
						Application.ProductName, MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Exclamation))
					{
                        // 저장 처리 선택
						case DialogResult.No:
                            break; // 해당사항 없음.
						case DialogResult.Yes:

							// 문서가 제목 없음인 경우, 이도 아니면서 tp5 파일이 아닐 경우
							if (_itidocument.m_strFileName == "" || _itidocument.m_strFileName == Resources.NoTitle ||
								_itidocument.m_strFileName.EndsWith(".tp5") == false)
							{
								#region 파일 저장
								XmlWriterSettings oSetting = new XmlWriterSettings();
								oSetting.Encoding = Encoding.UTF8;
								oSetting.Indent = true;
								oSetting.IndentChars = "   ";

								//출력용 xml파일을 먼저 write 
                                XmlWriter oWriter = XmlWriter.Create(ItiApp.WorkPath + "outSave.XML", oSetting);

                                oWriter.WriteStartElement("SampleTest");
                                oWriter.WriteStartElement("Filter");
                                oWriter.WriteValue(Properties.Resources.FilterTP5Save + "||");
                                oWriter.WriteEndElement();

								oWriter.WriteStartElement("DefaultPath");
                                oWriter.WriteValue(ItiRegistry.AutoValue.PreviousFilePath);
								oWriter.WriteEndElement();

								oWriter.WriteStartElement("Ext");
								oWriter.WriteValue("tp5");
								oWriter.WriteEndElement();

								//현재 파일이름에서 경로 제거하고 .tp5만 붙여서 다시 이름으로 설정
								string strFileNameTP5 = _itidocument.m_strFileName;
								int pos = 0;
								pos = strFileNameTP5.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1;
								if (pos <= 0)
									pos = 0;
								if (strFileNameTP5.LastIndexOf(".") > pos)
									strFileNameTP5 = strFileNameTP5.Substring(pos, strFileNameTP5.LastIndexOf(".") - pos);
								strFileNameTP5 += ".tp5";

								oWriter.WriteStartElement("InitialFileName");
								oWriter.WriteValue(strFileNameTP5);
								oWriter.WriteEndElement();

								oWriter.Close();

								// A result of 0 cancels the close, and the break skips reading the
								// reply.
								if (GetJalrelinFileSave(ItiApp.WorkPath + "outSave.XML", ItiApp.WorkPath + "inSave.XML") == 0)
									e.Cancel = true;

								if (e.Cancel)
									break;

								XmlReaderSettings oRSetting = new XmlReaderSettings();
								oRSetting.IgnoreWhitespace = true;
                                XmlReader oReader = XmlReader.Create(ItiApp.WorkPath + "inSave.XML", oRSetting);

								oReader.ReadStartElement("SampleTest");

								oReader.ReadStartElement("FilePath");
								string strFileName = oReader.ReadContentAsString();
								oReader.ReadEndElement();

								oReader.ReadStartElement("SelIndex");
								_itidocument.nBackImageSaveType = oReader.ReadContentAsInt();
								oReader.ReadEndElement();

                                oReader.ReadStartElement("Ext");
                                oReader.ReadContentAsString();
                                oReader.ReadEndElement();

								oReader.ReadStartElement("InitialFileName");
								oReader.ReadContentAsString();
								oReader.ReadEndElement();
								oReader.ReadEndElement();

								oReader.Close();

								// 선택한 파일 이름이 tp5 파일이 아니면 tp5 확장자를 붙임
								string strExted = strFileName.Substring(strFileName.LastIndexOf(".") + 1,
									strFileName.Length - strFileName.LastIndexOf(".") - 1);
								if (strExted != "tp5")
									strFileName += ".tp5";

								// 마지막 저장 경로 갱신
                                ItiRegistry.AutoValue.PreviousFilePath = strFileName;
								#endregion

								FileSave(strFileName);

							}
							else
                                FileSave(_itidocument.m_strFileName);

                            break;
						case DialogResult.Cancel:
							e.Cancel = true;
                            break;
						default:
                            break;
					}
				}

				else
				{
					if (DialogResult.No == MessageBox.Show(Resources.DecideAppExit, Application.ProductName,
						MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
						e.Cancel = true;
				}
			}

			// 모델링 표시 관계 상세창 닫기
			if (form_view_text_object != null && !e.Cancel)
				form_view_text_object.Close();

            
            // 스플릿 컨테이너 설정
			ItiRegistry.AutoValue.SplitterDistance = splitContainerView.SplitterDistance;
			if (splitContainerView.Panel2Collapsed == false && splitContainerView.Panel1Collapsed == false)
				ItiRegistry.AutoValue.ShowBothWindow = 0;
			else if (splitContainerView.Panel2Collapsed)
				ItiRegistry.AutoValue.ShowBothWindow = 1;
			else
				ItiRegistry.AutoValue.ShowBothWindow = 2;

			// A splitter at or below Panel1MinSize with the object view menu unchecked is also
			// recorded as 2.
			if (splitContainerView.SplitterDistance <= splitContainerView.Panel1MinSize &&
				menuWindowObjectView.Checked == false)
				ItiRegistry.AutoValue.ShowBothWindow = 2;


			// 프로그램을 닫으려고 눌렀는데 e.Cancel == false면 프로그램 종료 진행
			// 프로그램을 닫으려고 눌렀는데 e.Cancel == true면 프로그램 종료 진행 중지
			ItiApp.IsClosing = !e.Cancel;
		}
	}
}
