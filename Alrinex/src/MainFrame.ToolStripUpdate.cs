/*
 * Recomputes the Enabled and Checked states of the main form's menu items and toolbar buttons. It
 * reads the open document (_itidocument), the object viewer's selection and create mode
 * (_itiobject_viewer), the spreadsheet control fpSpread, flags on ItiApp and ItiObjectView, and
 * registry values. The method returns at once when no document object exists. Otherwise it derives
 * bIsDocEmpty from a missing background image and works section by section through background,
 * edit, print, save, object, view, table and window items. Later sections can override states set
 * earlier, so their order matters. It may also reset the viewer's create mode to select, and it
 * ends by refreshing visible find/replace dialogs and the status bar.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Xml.Linq;
using Alrinex.MainClasses;
using Alrinex.Objects;
using Microsoft.Win32;
using Jalrelin.extension;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;

namespace Alrinex{
	internal partial class MainFrame : Form, IMessageFilter{
		// 툴바 업데이트
		#region Public Method : void public void UpdateToolStrip()
		public void UpdateToolStrip(){
			// With no document object nothing is touched, so every item keeps whatever state the
			// previous call left.
			if( _itidocument==null){
				return;
			}

#region Init : bool bIsDocEmpty...
			// A document without a background image counts as empty. Nearly every section below
			// keys off this flag and disables its items when it is true.
			bool bIsDocEmpty=(_itidocument.BackgroundImage==null);
			// 배경의 기울기 수정 가능여부
			menuBackgroundInitAngle.Enabled= _itidocument.m_fAngle!=0;
			// Reflects whether the rectangle object manager window currently exists, independent
			// of whether the document is empty.
			menuRectObjectManager.Checked=form_view_text_object!=null;

			// Fills the zoom box only when it is blank, taking the value from the document's zoom
			// factor: m_fZoom 1.5 becomes "150%". A non-blank box keeps its text, which the
			// zoom-button checks below then parse.
			toolStripComboBoxZoom.Text=(toolStripComboBoxZoom.Text=="")?Convert.ToString(Convert.ToInt32(_itidocument.m_fZoom*100f))+"%":toolStripComboBoxZoom.Text;
#endregion
			
#region 배경
			// Without a background every zoom, rotate, angle, DPI and object-manager control is
			// switched off, and the object manager is also unchecked.
			if(bIsDocEmpty){
				menuBackgroundZoom.Enabled=false;
				menuBackgroundSetDPI.Enabled=false;
				menuBackgroundRotate.Enabled=false;
				menuBackgroundAdjustAngle.Enabled=false;
				menuBackgroundEdit.Enabled=false;
				menuBackgroundExpert.Enabled=false;
				menuObjectManager.Enabled=false;
				menuObjectManager.Checked=false;
				menuRectObjectManager.Enabled=false;
				toolStripBackgroundAdjustAngle.Enabled=false;
				toolstripBackgroundAdjustOffset.Enabled=false;
				toolStripBackgroundExpert.Enabled=false;
				toolStripBackgroundRotateCCW.Enabled=false;
				toolStripBackgroundRotateCW.Enabled=false;
				toolStripBackgroundRotateFlip.Enabled=false;
				toolStripComboBoxZoom.Enabled=false;
				toolStripBackgroundZoomAll.Enabled=false;
				toolStripBackgroundZoomIn.Enabled=false;
				toolStripBackgroundZoomNormal.Enabled=false;
				toolStripBackgroundZoomOut.Enabled=false;
			}else{
				menuBackgroundZoom.Enabled=true;
				menuBackgroundSetDPI.Enabled=true;
				menuBackgroundRotate.Enabled=true;
				menuBackgroundAdjustAngle.Enabled=true;
				menuBackgroundEdit.Enabled=true;
				menuBackgroundExpert.Enabled=true;
				menuObjectManager.Enabled=true;
				// The object manager menu item shows as checked while the registry counter
				// ObjectListDialogShowed is below 2.
				menuObjectManager.Checked=ItiRegistry.AutoValue.ObjectListDialogShowed<2;
				menuRectObjectManager.Enabled=true;
				toolstripBackgroundAdjustOffset.Enabled=true;
				toolStripBackgroundAdjustAngle.Enabled=true;
				toolStripBackgroundExpert.Enabled=true;
				toolStripBackgroundRotateCCW.Enabled=true;
				toolStripBackgroundRotateCW.Enabled=true;
				toolStripBackgroundRotateFlip.Enabled=true;
				toolStripComboBoxZoom.Enabled=true;
				// Zoom in is allowed while the last entry of ItiObjectView.m_nlistZoom exceeds the
				// percentage in the zoom box, and zoom out is allowed while the first entry is
				// smaller. The text must parse as an integer once "%" is removed, or
				// Convert.ToInt32 throws. Example: a last entry of 800 and a box reading "400%"
				// give 800>400, so zoom in is enabled.
				toolStripBackgroundZoomIn.Enabled=ItiObjectView.m_nlistZoom[ItiObjectView.m_nlistZoom.Length-1]>Convert.ToInt32(toolStripComboBoxZoom.Text.Replace("%",""));
				// The checked state follows the viewer's current create mode, independent of
				// whether the button is enabled.
				toolStripBackgroundZoomIn.Checked=_itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.zoomIn;
				toolStripBackgroundZoomOut.Enabled=ItiObjectView.m_nlistZoom[0]<Convert.ToInt32(toolStripComboBoxZoom.Text.Replace("%",""));
				toolStripBackgroundZoomOut.Checked=_itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.zoomOut;
				// Normal zoom is offered whenever the zoom factor is not exactly 1. The factor is
				// read through ItiApp.MainFrame.Document rather than _itidocument.
				toolStripBackgroundZoomNormal.Enabled=ItiApp.MainFrame.Document.m_fZoom!=1;
				// Fit-to-window stays available until the document reports that it is already in
				// the all-view state.
				toolStripBackgroundZoomAll.Enabled=!_itidocument.m_bIsAllView;
			}
#endregion

			/// <summary> 객체 복사 관련(Enabled 만...) </summary>
#region 객체 복사(Enabled 만)
			if(bIsDocEmpty || ItiObjectView.IsSelectObjectModeForFormulaEdit){
				// In an empty document, or while objects are being picked for formula editing,
				// this chained assignment turns off all clipboard, undo/redo, selection and group
				// menu items at once.
				menuEditCopy.Enabled=toolStripEditCopy.Enabled=menuEditCut.Enabled=toolStripEditCut.Enabled=menuEditDelete.Enabled=toolStripEditDelete.Enabled=menuEditPaste.Enabled=toolStripEditPaste.Enabled=menuEditRedo.Enabled=toolStripEditRedo.Enabled=menuEditUndo.Enabled=toolStripEditUndo.Enabled=menuEditCopyFormat.Enabled=menuEditCopyText.Enabled=menuEditDeleteText.Enabled=menuEditPasteFormat.Enabled=menuEditPasteText.Enabled=menuEditSelectAll.Enabled=menuEditSelect.Enabled=menuEditInvertSelection.Enabled=menuEditClearSelection.Enabled=menuEditGroup.Enabled=false;
				// Find and replace stay available in this branch only when the spreadsheet control
				// holds exactly one sheet.
				menuEditFindText.Enabled=toolStripEditFindText.Enabled=menuEditReplaceText.Enabled=toolStripEditReplaceText.Enabled=fpSpread.Sheets.Count==1;
				toolEditGroup.Enabled=false;
				toolEditUnGroup.Enabled=false;
			}else{
				// bIsExistLabelTable ends true only when every selected object is an ItiTableLink
				// or ItiLabelTable and, for a group member, every sibling in its parent group is
				// one too. An empty selection leaves it true. When it is true, copy and cut are
				// refused.
				bool bIsExistLabelTable=true;
				foreach(ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll){
					if(!(obj is ItiTableLink) && !(obj is ItiLabelTable)){
						bIsExistLabelTable=false;
						break;
					}else{
						// For a selected group member the whole parent group is examined. The
						// inner break leaves only the child loop, but the flag is already false by
						// then.
						if(obj.m_bIsGroupMember && obj.m_itiGroupParent!=null){
							ItiGroup group=obj.m_itiGroupParent as ItiGroup;
							foreach(ItiDrawObject child in group.m_listGroupObject){
								if(!(child is ItiTableLink) && !(child is ItiLabelTable)){
									bIsExistLabelTable=false;
									break;
								}
							}
						}
					}
				}
				// Copy and cut need a selection that is not made up only of table links or label
				// tables, no preview object panel, and the in-box editor not in the EDITING state.
				// Delete on the next line drops the table-only rule.
				menuEditCopy.Enabled=toolStripEditCopy.Enabled=menuEditCut.Enabled=toolStripEditCut.Enabled=_itiobject_viewer.ObjectCount>0 && !bIsExistLabelTable && !ItiApp.IsPreviewObjectPanel && !(ItiApp.MainFrame.m_itiInBox.State==EDITOR_STATE.EDITING);
				menuEditDelete.Enabled=toolStripEditDelete.Enabled=_itiobject_viewer.ObjectCount>0 && !ItiApp.IsPreviewObjectPanel && !(ItiApp.MainFrame.m_itiInBox.State==EDITOR_STATE.EDITING);
				//#region 텍스트가 포함되어있는지 체크 중...텍스트가 있으면 복사 및 삭제 사용 가능
				bool bTextExist=false;
				// Copying and deleting text need at least one selected ItiRect whose Text is
				// non-empty.
				foreach(ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll){
					if(obj is ItiRect){
						if(((ItiRect)obj).Text.Length>0){
							bTextExist=true;
							break;
						}
					}
				}
				menuEditDeleteText.Enabled=menuEditCopyText.Enabled=bTextExist;
				//#endregion
				//#region 텍스트 붙여넣기 체크 중...텍스트가 있으면 붙여넣기 가능
				try{
					// Everything in this try block reads the clipboard and the object lists. Any
					// exception is written to the log, and the items not yet reached in the block
					// keep their previous states.
					bool bIsOneTextObje=false;
					foreach(ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll){
						if(obj is ItiRect){
							bIsOneTextObje=true;
							break;
						}
					}
					// A preview object panel masks the result, so paste text stays off there even
					// when an ItiRect is selected.
					bIsOneTextObje&=!ItiApp.IsPreviewObjectPanel;
					// Either Unicode or ANSI text on the clipboard qualifies for pasting into the
					// selected text object.
					menuEditPasteText.Enabled=bIsOneTextObje && (Clipboard.ContainsText(TextDataFormat.UnicodeText) || Clipboard.ContainsText(TextDataFormat.Text));
					//#endregion
					//#region 텍스트 찾기 및 바꾸기 체크 중...텍스트가 하나라도 있으면 커서를 둘 수 있음
					if(!bTextExist){
						// When the selection had no text, the whole document is searched:
						// top-level ItiRect objects and the direct members of each ItiGroup. One
						// non-empty Text anywhere is enough.
						foreach(ItiDrawObject obj in _itidocument.m_listObjects){
							if(obj is ItiRect){
								if(((ItiRect)obj).Text.Length>0){
									bTextExist=true;
									break;
								}
							}else if(obj is ItiGroup){
								ItiGroup grp=(ItiGroup)obj;
								foreach(ItiDrawObject obj2 in grp.m_listGroupObject){
									if(obj2 is ItiRect){
										if(((ItiRect)obj2).Text.Length>0){
											bTextExist=true;
											break;
										}
									}
								}
							}
						}
					}
					// Find/replace is enabled by any text found above or by a single-sheet
					// spreadsheet, so a document without text but with one sheet still allows it.
					menuEditFindText.Enabled=toolStripEditFindText.Enabled=menuEditReplaceText.Enabled=toolStripEditReplaceText.Enabled=bTextExist || fpSpread.Sheets.Count==1;
					//#endregion
					//#region 붙여넣기 체크 중...객체가 붙여넣기가 되면 붙여넣기 가능
					menuEditPaste.Enabled=toolStripEditPaste.Enabled=ItiClipboard.ContainsObjects() && !(ItiApp.MainFrame.m_itiInBox.State==EDITOR_STATE.EDITING);
					//#endregion
					//#region 형식 복사 및 붙여넣기 체크 중...텍스트가 One객체 중 텍스트가 하나라도 있으면 복사 및 붙여넣기 가능
					bTextExist=false;
					// bTextExist is reused from here on with a different meaning: the selection
					// contains an ItiRect at all, whether or not its text is empty.
					foreach(ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll){
						if(obj is ItiRect){
							bTextExist=true;
							break;
						}
					}
					bTextExist&=!ItiApp.IsPreviewObjectPanel;
						
					// Copy format needs exactly one selected object, and that object must be an
					// ItiRect. Paste format accepts several selected objects but also needs a
					// stored format in ItiClipboard.
					menuEditCopyFormat.Enabled=(_itiobject_viewer.ObjectCount==1 && bTextExist);
					menuEditPasteFormat.Enabled=bTextExist && ItiClipboard.ContainsFormat();
				}catch(Exception ex){
					// Logging is the only handling, so the method goes on to redo and the later
					// sections after a failure.
					ItiApp.WriteBJYLogFile(ex.ToString());
				}
				//#endregion
				//#region 다시 실행 가능 여부...
				toolStripEditRedo.Enabled=menuEditRedo.Enabled=ItiUndoRedoAction.CanRedo();
				//#endregion
				//#region 객체 모두 선악 가능 여부
				menuEditSelect.Enabled=menuEditSelectAll.Enabled=_itidocument.m_listObjects.Count>0;
				// Any ItiRectSet at the top level of the document disables select and select all,
				// even when other objects exist.
				foreach(ItiDrawObject obj  in _itidocument.m_listObjects){
					if(obj is ItiRectSet){
						menuEditSelect.Enabled=menuEditSelectAll.Enabled=false;
					}
				}
				//#endregion
				//#region 모두 선택 - 가능 객체 타입 선택
				bool bIsContainImage=false;
				// The four type flags drive the select-by-type items. With a selection they
				// reflect only the selected objects; otherwise they reflect the whole document,
				// including direct group members.
				bool bIsContainShape=false;
				bool bIsContainRect=false;
				bool bIsContainCheck=false;
				// Example: with one ItiImage selected, only the image flag turns true.
				// Select-images is enabled and select-text stays off, even if the document holds
				// ItiRect objects.
				if(_itiobject_viewer.ObjectCount>=1){
					foreach(ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll){
						if(obj is ItiImage){
							bIsContainImage=true;
							break;
						}
					}
					foreach(ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll){
						if(obj is ItiShape){
							bIsContainShape=true;
							break;
						}
					}
					foreach(ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll){
						if(obj is ItiRect){
							bIsContainRect=true;
							break;
						}
					}
					foreach(ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll){
						if(obj is ItiCheck){
							bIsContainCheck=true;
							break;
						}
					}
					// Only this selection branch applies the preview-panel mask; the document-wide
					// branch below does not.
					bIsContainImage&=!ItiApp.IsPreviewObjectPanel;
					bIsContainShape&=!ItiApp.IsPreviewObjectPanel;
					bIsContainRect&=!ItiApp.IsPreviewObjectPanel;
					bIsContainCheck&=!ItiApp.IsPreviewObjectPanel;
				}else{
					// Each loop stops at the first top-level hit. Inside a group a hit breaks only
					// the child loop, and the outer loop continues with the flag already true.
					foreach(ItiDrawObject obj in _itidocument.m_listObjects){
						if(obj is ItiImage){
							bIsContainImage=true;
							break;
						}else if(obj is ItiGroup){
							ItiGroup grp=(ItiGroup)obj;
							foreach(ItiDrawObject obj2 in grp.m_listGroupObject){
								if(obj2 is ItiImage){
									bIsContainImage=true;
									break;
								}
							}
						}
					}
					foreach(ItiDrawObject obj in _itidocument.m_listObjects){
						if(obj is ItiShape){
							bIsContainShape=true;
							break;
						}else if(obj is ItiGroup){
							ItiGroup grp=(ItiGroup)obj;
							foreach(ItiDrawObject obj2 in grp.m_listGroupObject){
								if(obj2 is ItiShape){
									bIsContainShape=true;
									break;
								}
							}
						}
					}

					foreach(ItiDrawObject obj in _itidocument.m_listObjects){
						if(obj is ItiRect){
							bIsContainRect=true;
							break;
						}else if(obj is ItiGroup){
							ItiGroup grp=(ItiGroup)obj;
							foreach(ItiDrawObject obj2 in grp.m_listGroupObject){
								if(obj2 is ItiRect){
									bIsContainRect=true;
									break;
								}
							}
						}
					}
					foreach(ItiDrawObject obj in _itidocument.m_listObjects){
						if(obj is ItiCheck){
							bIsContainCheck=true;
							break;
						}else if(obj is ItiGroup){
							ItiGroup grp=(ItiGroup)obj;
							foreach(ItiDrawObject obj2 in grp.m_listGroupObject){
								if(obj2 is ItiCheck){
									bIsContainCheck=true;
									break;
								}
							}
						}
					}
				}
				// These four items are set only in this non-empty branch. In the empty branch they
				// keep their last state.
				menuEditSelectImage.Enabled=bIsContainImage;
				menuEditSelectShape.Enabled=bIsContainShape;
				menuEditSelectText.Enabled=bIsContainRect;
				menuEditSelectCheck.Enabled=bIsContainCheck;
				//#endregion
				//#region 실행 취소
				toolStripEditUndo.Enabled=menuEditUndo.Enabled=ItiUndoRedoAction.CanUndo();
				//#endregion
				//#region 그룹 설정 및 해제
				bool bIsConstantRect=false;
				// bIsGroup records that the selection touches a group. listNoGroupObject collects
				// the distinct top-level units that a new group would contain.
				bool bIsGroup=false;
				List<ItiDrawObject> listNoGroupObject=new List<ItiDrawObject>();
				// A selected group counts as one unit, and a group member is replaced by its
				// parent, which IndexOf keeps from being added twice. An ItiRecogRegion blocks
				// grouping, and anything else counts as itself. Example: two members of one group
				// plus a loose object give two units, so grouping is possible.
				foreach(ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll){
					if(obj is ItiGroup){
						bIsGroup=true;
						listNoGroupObject.Add(obj);						
					}else if(obj.m_bIsGroupMember && obj.m_itiGroupParent!=null){
						bIsGroup=true;
						if(listNoGroupObject.IndexOf(obj.m_itiGroupParent)<0){
							listNoGroupObject.Add(obj.m_itiGroupParent);
						}
					}else if(obj is ItiRecogRegion){
						// A recognition region in the selection disables grouping on its own,
						// whatever else is selected.
						bIsConstantRect=true;
					}else{
						listNoGroupObject.Add(obj);
					}
				}
				// nCntObject counts leaf objects: each group contributes its direct children and
				// not itself. Example: a group of 3 plus 2 loose objects gives 5. Invert selection
				// then needs a non-empty selection smaller than that count, so 2 selected enables
				// it and 5 selected does not.
				int nCntObject=0;
				foreach(ItiDrawObject obj in _itidocument.m_listObjects){
					if(obj is ItiGroup){
						foreach(ItiDrawObject child in ((ItiGroup)obj).m_listGroupObject){
							nCntObject++;
						}
						continue;
					}
					nCntObject++;
				}
				// Grouping needs no recognition region, at least two units, no preview panel, and
				// no label table in the forced EDITING state. A null ForcedEdit_LabelTable counts
				// as not editing.
				menuEditGroup.Enabled=toolEditGroup.Enabled=!bIsConstantRect && listNoGroupObject.Count>1 && !ItiApp.IsPreviewObjectPanel && ((ItiApp.MainFrame.ForcedEdit_LabelTable!=null)?(ItiApp.MainFrame.ForcedEdit_LabelTable.State != ItiLabelTable.ItiLabelTableState.EDITING):true);
				toolEditUnGroup.Enabled=bIsGroup;
				// The group menu item is forced on whenever ungroup is available, overriding the
				// result of the line above.
				if(toolEditUnGroup.Enabled)
					menuEditGroup.Enabled=true;
				//#endregion
				//#region 선택 영역 처리
				menuEditInvertSelection.Enabled=!ItiApp.IsPreviewObjectPanel && nCntObject>_itiobject_viewer.ObjectCount && _itiobject_viewer.ObjectCount>0;
				// Clearing the selection needs a non-empty selection outside the preview panel.
				menuEditClearSelection.Enabled=(_itiobject_viewer.ObjectCount>0 && !ItiApp.IsPreviewObjectPanel);
				// Any top-level ItiRectSet overrides both selection items to disabled, as it did
				// for select all.
				foreach(ItiDrawObject obj in _itidocument.m_listObjects){
					if(obj is ItiRectSet){
						menuEditInvertSelection.Enabled=menuEditClearSelection.Enabled=false;
					}
				}
			}
#endregion
			
#region 출력(PDF)
			// The print, quick print and preview items simply mirror bIsDocEmpty and do not depend
			// on the selection.
			if(bIsDocEmpty){
				menuFilePrint.Enabled=false;
				toolStripFilePrint.Enabled=false;
			}else {
				menuFilePrint.Enabled=true;
				toolStripFilePrint.Enabled=true;
			}

			// 출력(빠른출력)
			if(bIsDocEmpty){
				menuFilePrintAdjust.Enabled=false;
				toolStripFilePrintAdjust.Enabled=false;
			}else {
				menuFilePrintAdjust.Enabled=true;
				toolStripFilePrintAdjust.Enabled=true;
			}

			// 출력미리보기
			if(bIsDocEmpty){
				menuFilePrintPreview.Enabled=false;
				toolStripFilePrintPreview.Enabled=false;
			}else {
				menuFilePrintPreview.Enabled=true;
				toolStripFilePrintPreview.Enabled=true;
			}

			// 배경그림 포함된 출력
			if(bIsDocEmpty){
				menuFilePrintWithBackground.Enabled=false;
				menuFilePrintWithBackground.Checked=false;
				toolStripFilePrintWithBackground.Enabled=false;
				toolStripFilePrintWithBackground.Checked=false;
			}else {
				menuFilePrintWithBackground.Enabled=true;
				// The print-with-background check mirrors the document's m_bPrintBackImage flag
				// and is cleared when the document is empty.
				menuFilePrintWithBackground.Checked=_itidocument.m_bPrintBackImage;
				toolStripFilePrintWithBackground.Enabled=true;
				toolStripFilePrintWithBackground.Checked=_itidocument.m_bPrintBackImage;
			}
#endregion
			
#region 저장
			// Save needs a background and unsaved changes (IsModified). Save As, image export and
			// PDF export need only the background.
			if(bIsDocEmpty){
				menuFileSave.Enabled=false;
				toolStripFileSave.Enabled=false;
			}
			else if(_itidocument!=null && _itidocument.IsModified){
				menuFileSave.Enabled=true;
				toolStripFileSave.Enabled=true;
			}else{
				menuFileSave.Enabled=false;
				toolStripFileSave.Enabled=false;
			}

			if(bIsDocEmpty){
				menuFileSaveAs.Enabled=false;
			}else{
				menuFileSaveAs.Enabled=true;
			}

			if(bIsDocEmpty){
				menuFileSaveToImage.Enabled=false;
			}else{
				menuFileSaveToImage.Enabled=true;
			}

			if(bIsDocEmpty){
				menuFileSaveToPDF.Enabled=false;
				toolStripFileSaveToPDF.Enabled=false;
			}else {
				menuFileSaveToPDF.Enabled=true;
				toolStripFileSaveToPDF.Enabled=true;
			}

			// 프린터 설정
			if(bIsDocEmpty){
				menuFileSetUpPrint.Enabled=false;
			}else {
				menuFileSetUpPrint.Enabled=true;
			}
			#endregion

#region 객체
			// Transparent-all is off and unchecked when the document is empty or has no objects.
			if(bIsDocEmpty){
				menuObectTransparentAll.Enabled=false;
				toolStripObjectTransparentAll.Enabled=false;
				toolStripObjectTransparentAll.Checked=menuObectTransparentAll.Checked=false;
			}else{
				if(_itidocument.m_listObjects.Count<1){
					menuObectTransparentAll.Enabled=toolStripObjectTransparentAll.Enabled=toolStripObjectTransparentAll.Checked=menuObectTransparentAll.Checked=false;
				}else{
					// count tallies top-level ItiShape objects and label tables without rects. The
					// item is disabled only when every top-level object falls in that tally.
					// Example: three objects that are all ItiShape give 3==3 and disable it, while
					// any image or text object enables it.
					int count=0;
					foreach(ItiDrawObject obj in  _itidocument.m_listObjects){
						if(obj is ItiShape){
							count++;
						}
						if(obj is ItiLabelTable && ((ItiLabelTable)obj).m_listRects.Count==0){
							count++;
						}
					}
					toolStripObjectTransparentAll.Enabled=menuObectTransparentAll.Enabled=!(count==_itidocument.m_listObjects.Count);
					// The item shows as checked only when every non-group object and every direct
					// child of every group has IsNoBackColor set. The first object with a back
					// colour ends the scan.
					bool bIsNoColor=true;
					foreach(ItiDrawObject obj in  _itidocument.m_listObjects){
						if(!(obj is ItiGroup) && !obj.IsNoBackColor){
							bIsNoColor=false;
							break;
						}else if(obj is ItiGroup){
							ItiGroup parent=obj as ItiGroup;
							foreach(ItiDrawObject child in  parent.m_listGroupObject){
								if(!child.IsNoBackColor){
									bIsNoColor=false;
									break;
								}
							}
						}

					}
					toolStripObjectTransparentAll.Checked=menuObectTransparentAll.Checked=bIsNoColor;
				}
			}

				{
					// Alignment needs more than one selected object, a primary SelctedObject that
					// is not an ItiRectSet, and at least one selected object whose SetLockRegion
					// is false. Example: three selected objects that are all locked give cnt 3,
					// equal to ObjectCount, so every align control is disabled.
					bool bIsValid=false;
					{
						if(_itiobject_viewer.ObjectCount>1){
							bIsValid=true;
							if(_itiobject_viewer.SelctedObject is ItiRectSet ){
								bIsValid=false;
							}
							if(bIsValid){
								int cnt=0;
								foreach(ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll){
									if(obj.SetLockRegion){
										cnt++;
									}
								}
								if(cnt==_itiobject_viewer.ObjectCount){
									bIsValid=false;
								}
							}
							
						}
						if(!bIsValid){
							menuObjectAlign.Enabled=false;
							toolStripObjectAlignBottom.Enabled=false;
							toolStripObjectAlignCenter.Enabled=false;
							toolStripObjectAlignEqualizeHeight.Enabled=false;
							toolStripObjectAlignEqualizeHorzSpace.Enabled=false;
							toolStripObjectAlignEqualizeSize.Enabled=false;
							toolStripObjectAlignEqualizeVertSpace.Enabled=false;
							toolStripObjectAlignEqualizeWidth.Enabled=false;
							toolStripObjectAlignLeft.Enabled=false;
							toolStripObjectAlignMiddle.Enabled=false;
							toolStripObjectAlignRight.Enabled=false;
							toolStripObjectAlignTop.Enabled=false;
						}else {
							menuObjectAlign.Enabled=true;
							toolStripObjectAlignBottom.Enabled=true;
							toolStripObjectAlignCenter.Enabled=true;
							toolStripObjectAlignEqualizeHeight.Enabled=true;
							toolStripObjectAlignEqualizeHorzSpace.Enabled=true;
							toolStripObjectAlignEqualizeSize.Enabled=true;
							toolStripObjectAlignEqualizeVertSpace.Enabled=true;
							toolStripObjectAlignEqualizeWidth.Enabled=true;
							toolStripObjectAlignLeft.Enabled=true;
							toolStripObjectAlignMiddle.Enabled=true;
							toolStripObjectAlignRight.Enabled=true;
							toolStripObjectAlignTop.Enabled=true;
						}
					}

					{
						//#region 바깥의 객체들물~
						if(bIsDocEmpty){
							menuObjectDeleteOutdoor.Enabled=false;
						}else{
							// Delete-outside is enabled when the Region of some top-level object
							// does not intersect the background rectangle anchored at (0,0).
							// Groups are tested as a whole.
							bool bIsExistObjectOuterBackgroundRange=false;
							Size size=new Size();
							// Unless the document displays in system pixel units, the background
							// size is converted from image pixels to screen pixels. Example: 2480
							// px at 300 dpi on a 96 dpi screen gives 2480/300*96 = 793.6, which
							// rounds to 794.
							if(!ItiDocument.DisplaySystemPixelUnit){
								size.Width=Convert.ToInt32(Convert.ToSingle(_itidocument.BackgroundImage.Width)/_itidocument.BackgroundImage.HorizontalResolution* ItiApp.ScreenResolution.X);
								size.Height=Convert.ToInt32(Convert.ToSingle(_itidocument.BackgroundImage.Height)/_itidocument.BackgroundImage.VerticalResolution* ItiApp.ScreenResolution.Y);
							}else{
								size=_itidocument.BackgroundImage.Size;
							}
							RectangleF r=new RectangleF(new PointF(0,0),(SizeF)size);
							foreach(ItiDrawObject obj in _itidocument.m_listObjects){
								if(!r.IntersectsWith(obj.Region)){ 
									bIsExistObjectOuterBackgroundRange=true; 
									break;
								}
							}
							menuObjectDeleteOutdoor.Enabled=bIsExistObjectOuterBackgroundRange;
						}
						//#endregion
					}

					//#region 객체 속성 창~~
					if(bIsHoldView){
						// The default-property settings are unavailable while bIsHoldView is true,
						// regardless of the document's state.
						menuSettingDefaultProperty.Enabled=false;
					}else{
						menuSettingDefaultProperty.Enabled=true;
					}
					//#endregion

					//#region 자동화
					if(bIsDocEmpty || bIsHoldView){
						// When allowed, the field display toggles follow the document's
						// m_bShowField flag.
						menuObjectFieldInfo.Enabled=false;
						menuObjectFieldInfo.Checked=false;
						toolStripObjectFieldInfo.Enabled=false;
						toolStripObjectFieldInfo.Checked=false;
					}else{
						menuObjectFieldInfo.Enabled=true;
						toolStripObjectFieldInfo.Enabled=true;
						menuObjectFieldInfo.Checked=_itidocument.m_bShowField;
						toolStripObjectFieldInfo.Checked=_itidocument.m_bShowField;
					}
					//#endregion
					//#region 객체 잠금 및 모두 잠금
					if(bIsDocEmpty){
						// Lock needs a non-empty selection outside the preview panel. It shows as
						// checked when at least one selected object has SetLockRegion set.
						menuObjectLock.Enabled=false;
				        toolStripObjectLock.Enabled=false;
				        toolStripObjectLock.Checked=false;
					}else if(_itiobject_viewer.ObjectCount<1 || ItiApp.IsPreviewObjectPanel){
						menuObjectLock.Enabled=false;
				        toolStripObjectLock.Enabled=false;
				        toolStripObjectLock.Checked=false;
					}else{
						menuObjectLock.Enabled=true;
				        toolStripObjectLock.Enabled=true;
				        bool bIsLocked=false;
					    foreach(ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll){
					        if(obj.SetLockRegion){
					           	bIsLocked=true; 
					           	break;
					        }
					    }
					    bIsLocked&=!ItiApp.IsPreviewObjectPanel;
					    menuObjectLock.Checked=bIsLocked;
				        toolStripObjectLock.Checked=bIsLocked;
					}

					// Lock-all tests leaf objects: group children individually and other objects
					// directly. It is checked only when every one is locked, and a group with no
					// children adds nothing to the test.
					if(bIsDocEmpty || _itidocument.m_listObjects.Count<1){
						menuObjectLockAll.Enabled=menuObjectLockAll.Checked=toolStripObjectLockAll.Checked=toolStripObjectLockAll.Enabled=false;
					}else {
						menuObjectLockAll.Enabled=true;
				        toolStripObjectLockAll.Enabled=true;
				        bool bIsLocked=true;
					    foreach(ItiDrawObject obj in  _itidocument.m_listObjects){
					        if(obj is ItiGroup){
					            foreach(ItiDrawObject obj2 in ((ItiGroup)obj).m_listGroupObject){
						            if(!obj2.SetLockRegion){
						               	bIsLocked=false; 
						               	break;
						            }
						        }
					        }else{
						        if(!obj.SetLockRegion){
						           	bIsLocked=false; 
						           	break;
						        }
						    }
					    }
					    // The preview mask is applied after the scan, so in a preview panel the
					    // item is enabled but never checked.
					    bIsLocked&=!ItiApp.IsPreviewObjectPanel;
					    menuObjectLockAll.Checked=bIsLocked;
				        toolStripObjectLockAll.Checked=bIsLocked;
					}
					//#endregion
					
					//#region 객체 생성 - 행렬
					if(bIsDocEmpty || bIsHoldView || ItiObjectView.IsSelectObjectModeForFormulaEdit){
						// Each create-mode item below is disabled for an empty document, a hold
						// view or formula-pick mode. Otherwise its check mirrors whether the
						// viewer's m_itiCreateOption equals that mode.
						menuObjectNewMatrix.Enabled=false;
						toolStripObjectNewMatrix.Enabled=false;
					}else {
						menuObjectNewMatrix.Enabled=true;
						toolStripObjectNewMatrix.Enabled=true;
						if(_itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.createRectSet){
							menuObjectNewMatrix.Checked=true;
							toolStripObjectNewMatrix.Checked=true;
						}else{
							menuObjectNewMatrix.Checked=false;
							toolStripObjectNewMatrix.Checked=false;
						}
					}
					//#endregion

					//#region 객체 생성 - 이미지
					if(bIsDocEmpty || bIsHoldView || ItiObjectView.IsSelectObjectModeForFormulaEdit){
						menuObjectNewImage.Enabled=false;
						toolStripObjectNewImage.Enabled=false;
						toolStripObjectNewImage.Checked=false;
					}else {
						menuObjectNewImage.Enabled=true;
						toolStripObjectNewImage.Enabled=true;
						if(_itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.createImage){
							menuObjectNewImage.Checked=true;
							toolStripObjectNewImage.Checked=true;
						}else{
							menuObjectNewImage.Checked=false;
							toolStripObjectNewImage.Checked=false;
						}
					}
					//#endregion

					//#region 객체 생성 - 텍스트
					if(bIsDocEmpty || bIsHoldView || ItiObjectView.IsSelectObjectModeForFormulaEdit){
						menuObjectNewRecogRegion.Enabled=false;
						toolStripNewRecogRegion.Enabled=false;
						toolStripNewRecogRegion.Checked=false;
					}else {
						menuObjectNewRecogRegion.Enabled=true;
						toolStripNewRecogRegion.Enabled=true;
						// Only the toolbar button follows the create mode here; this block does
						// not set the menu item's Checked state.
						if(_itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.createRecogRegion){
							toolStripNewRecogRegion.Checked=true;
						}else{
							toolStripNewRecogRegion.Checked=false;
						}
					}
					//#endregion
					
					//#region 객체 생성 - 체크
					if(bIsDocEmpty || bIsHoldView || ItiObjectView.IsSelectObjectModeForFormulaEdit){
						menuObjectNewCheck.Enabled=false;
						toolStripObjectNewCheck.Enabled=false;
						toolStripObjectNewCheck.Checked=false;
					}else {
						menuObjectNewCheck.Enabled=true;
						toolStripObjectNewCheck.Enabled=true;
						if(_itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.createChecker){
							menuObjectNewCheck.Checked=true;
							toolStripObjectNewCheck.Checked=true;
						}else{
							menuObjectNewCheck.Checked=false;
							toolStripObjectNewCheck.Checked=false;
						}
					}
					//#endregion

					//#region 문서 열지 않은 경우 / 홀드시 이미지, 텍스트, 체크, 선모양, 버튼, 타원, 툴바 비활성
					if(bIsDocEmpty || bIsHoldView || ItiObjectView.IsSelectObjectModeForFormulaEdit){
						// Every item of toolStripCreateShape is cast to ToolStripButton, so any
						// other kind of item there would throw InvalidCastException. The enabling
						// branch leaves Checked alone, because the shape checks are set further
						// down.
						foreach(ToolStripButton obj in toolStripCreateShape.Items){
							obj.Enabled=false;
							obj.Checked=false;
						}
					}else{
						foreach(ToolStripButton obj in toolStripCreateShape.Items){
							obj.Enabled=true;
						}
					}
					//#endregion
					
					#region 객체 생성 - 테이블링커
					bool bIsExist=false;
					// bIsExist is true when a table link or label table exists at top level or as
					// a direct group child. The extra break leaves the outer loop once a group has
					// produced a hit.
					foreach(ItiDrawObject obj in  _itidocument.m_listObjects){
						if(obj is ItiTableLink || obj is ItiLabelTable){
							bIsExist=true;
							break;
						}else if(obj is ItiGroup){
							foreach(ItiDrawObject obj2 in ((ItiGroup)obj).m_listGroupObject){
								if(obj2 is ItiTableLink || obj2 is ItiLabelTable){
									bIsExist=true;
									break;
								}
							}
							if(bIsExist)
								break;
						}
					}
					
					//#region 문서 열지 않은 경우 or 테이블링커가 있는 경우 or 테이블이 하나도 없는 경우 or 홀드회 테이블링커 비활성
					if(bIsDocEmpty || bIsExist || bIsHoldView || fpSpread.Sheets.Count<1 || ItiObjectView.IsSelectObjectModeForFormulaEdit){
						// Creating a table linker also needs at least one sheet in fpSpread and no
						// existing table link or label table.
						menuObjectNewTableLinker.Enabled=false;
						toolStripObjectNewTableLinker.Enabled=false;
						toolStripObjectNewTableLinker.Checked=false;
					}else{
						menuObjectNewTableLinker.Enabled=true;
						toolStripObjectNewTableLinker.Enabled=true;
					}

					// If a table object already exists while the viewer is still in table-linker
					// mode, the mode is reset to select, which changes viewer state. & evaluates
					// both operands but gives the same result as && here.
					if(bIsExist & _itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.createTableLinker)
						_itiobject_viewer.m_itiCreateOption=ItiEnumCreateOption.select;
					
					if(_itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.createTableLinker){		// 객체 생성 - 테이블 바인드 체크
						menuObjectNewTableLinker.Checked=true;
						toolStripObjectNewTableLinker.Checked=true;
					}else{
						menuObjectNewTableLinker.Checked=false;
						toolStripObjectNewTableLinker.Checked=false;
					}
					#endregion

					#region 객체 생성 - 레이블 테이블 생성
					//#region 문서 열지 않은 경우 or 레이블 테이블이 이미 만들어진 경우 or 테이블이 하나도 없는 경우 or 일반적인 펜슬 조정의 경우 레이블테이블 비활성
					// 문서를 열지 않았을 때<b/>or 레이블테이블이 하나라도 있을 때<b/>or 테이블이 하나도 없을 때<b/>or 홀드회<b/>or 일반적인 펜슬조정의 경우 레이블테이블 비활성
					if(bIsDocEmpty || bIsExist || bIsHoldView || fpSpread.Sheets.Count<1 || ItiObjectView.IsSelectObjectModeForFormulaEdit){
						// Label table creation uses exactly the same conditions as the table
						// linker, including the shared bIsExist flag.
						menuObjectNewLabelTableLnk.Enabled=false;
						toolStripObjectNewLabelTableLnk.Enabled=false;
						toolStripObjectNewLabelTableLnk.Checked=false;
					}else{
						menuObjectNewLabelTableLnk.Enabled=true;
						toolStripObjectNewLabelTableLnk.Enabled=true;
					}

					// Same reset as above, for label-table mode.
					if(bIsExist & _itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.createLabelTable)
						_itiobject_viewer.m_itiCreateOption=ItiEnumCreateOption.select;
					
					if(_itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.createLabelTable){		// 레이블테이블 체크
						menuObjectNewLabelTableLnk.Checked=true;
						toolStripObjectNewLabelTableLnk.Checked=true;
					}else{
						menuObjectNewLabelTableLnk.Checked=false;
						toolStripObjectNewLabelTableLnk.Checked=false;
					}
					#endregion
					
					//#endregion
					
					//#region 문서 열지 않은 경우/holdview 또는 fpSpread.Sheets.Count 불필요/텍스트,테이블,이미지, 도형, 체크..만 있으면 비활성
					#region 객체 생성 - 글상자
					if(bIsDocEmpty || bIsHoldView || ItiObjectView.IsSelectObjectModeForFormulaEdit){
						// Text-box creation does not depend on the spreadsheet's sheet count.
						menuObjectNewText.Enabled=false;
						toolStripObjectNewText.Enabled=false;
						toolStripObjectNewText.Checked=false;
					}else{
						menuObjectNewText.Enabled=true;
						toolStripObjectNewText.Enabled=true;
						if(_itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.createText){
							menuObjectNewText.Checked=true;
							toolStripObjectNewText.Checked=true;
						}else{
							menuObjectNewText.Checked=false;
							toolStripObjectNewText.Checked=false;
						}
					}
					#endregion
					//#endregion

					#region 객체 인식 - 테이블 인식
					if(bIsDocEmpty || bIsHoldView || ItiObjectView.IsSelectObjectModeForFormulaEdit){
						// Table recognition uses the same gate as the other create modes, and its
						// toolbar button is unchecked when disabled.
						menuObjectRecognizeTable.Enabled=false;
						toolStripObjectRecogRegion.Enabled=false;
						toolStripObjectRecogRegion.Checked=false;
					}else{
						menuObjectRecognizeTable.Enabled=true;
						toolStripObjectRecogRegion.Enabled=true;
					}

					// This section runs after the individual create blocks and can override them.
					// A label table in the forced EDITING state disables shape, check, image,
					// recognition and matrix creation even though they were enabled above.
					if(bIsDocEmpty || bIsHoldView || ItiObjectView.IsSelectObjectModeForFormulaEdit){
						menuObjectNewShape.Enabled=false;
						menuObjectNewShape.Checked=false;
					}
					else if(ForcedEdit_LabelTable!=null && ForcedEdit_LabelTable.State==ItiLabelTable.ItiLabelTableState.EDITING){
						menuObjectNewShape.Enabled=menuObjectNewCheck.Enabled=menuObjectNewImage.Enabled=menuObjectNewRecogRegion.Enabled=menuObjectNewMatrix.Enabled=menuObjectRecognizeTable.Enabled=false;
						toolStripObjectNewCheck.Enabled=toolStripNewRecogRegion.Enabled=toolStripObjectNewImage.Enabled=toolStripObjectNewMatrix.Enabled=toolStripObjectRecogRegion.Enabled=false;

						tool_shape_line.Enabled=false;
						tool_shape_rect.Enabled=false;
						tool_shape_ellipse.Enabled=false;
						tool_shape_round.Enabled=false;
						tool_shape_cross.Enabled=false;
						tool_shape_check.Enabled=false;
						tool_shape_diamond.Enabled=false;
						tool_shape_star.Enabled=false;
						tool_shape_heart.Enabled=false;

					}else{
						// Outside that state everything is re-enabled. All listed shape checks are
						// cleared before the pair matching View.CreatingShape is set, so at most
						// one shape shows as checked.
						menuObjectNewShape.Enabled=menuObjectNewCheck.Enabled=menuObjectNewImage.Enabled=menuObjectNewRecogRegion.Enabled=menuObjectNewMatrix.Enabled=menuObjectRecognizeTable.Enabled=true;
						toolStripObjectNewCheck.Enabled=toolStripNewRecogRegion.Enabled=toolStripObjectNewImage.Enabled=toolStripObjectNewMatrix.Enabled=toolStripObjectRecogRegion.Enabled=true;

						tool_shape_line.Enabled=true;
						tool_shape_rect.Enabled=true;
						tool_shape_ellipse.Enabled=true;
						tool_shape_round.Enabled=true;
						tool_shape_cross.Enabled=true;
						tool_shape_check.Enabled=true;
						tool_shape_diamond.Enabled=true;
						tool_shape_star.Enabled=true;
						tool_shape_heart.Enabled=true;

						menuObjectShapeNewLine.Checked=menuObjectShapeRect.Checked=menuObjectShapeRoundRect.Checked=menuObjectShapeRound.Checked=menuObjectShapeStar.Checked=menuObjectShapeDiamond.Checked=menuObjectShapeCheck1.Checked=menuObjectShapeCheck2.Checked=menuObjectShapeHeart.Checked=false;

						tool_shape_line.Checked=tool_shape_round.Checked=tool_shape_ellipse.Checked=tool_shape_rect.Checked=tool_shape_star.Checked=tool_shape_heart.Checked=tool_shape_diamond.Checked=tool_shape_check.Checked=tool_shape_cross.Checked=false;

						// Shape checks follow View.CreatingShape rather than m_itiCreateOption,
						// and a value with no case leaves every shape unchecked.
						switch (View.CreatingShape){
							case ItiKindShape.line:
								tool_shape_line.Checked=menuObjectShapeNewLine.Checked=true;
								break;
							case ItiKindShape.roundedrectangle:
								tool_shape_round.Checked=menuObjectShapeRoundRect.Checked=true;
								break;
							case ItiKindShape.ellipse:
								tool_shape_ellipse.Checked=menuObjectShapeRound.Checked=true;
								break;
							case ItiKindShape.rectangle:
								tool_shape_rect.Checked=menuObjectShapeRect.Checked=true;
								break;
							case ItiKindShape.star:
								tool_shape_star.Checked=menuObjectShapeStar.Checked=true;
								break;
							case ItiKindShape.heart:
								tool_shape_heart.Checked=menuObjectShapeHeart.Checked=true;
								break;
							case ItiKindShape.diamond:
								tool_shape_diamond.Checked=menuObjectShapeDiamond.Checked=true;
								break;
							case ItiKindShape.check1:
								tool_shape_check.Checked=menuObjectShapeCheck1.Checked=true;
								break;
							case ItiKindShape.check2:
								tool_shape_cross.Checked=menuObjectShapeCheck2.Checked=true;
								break;
							default:
							break;
						}
					}
					#endregion
					
					//#region 맨 앞으로/뒤로/맨 위로/아래로
					if(ForcedEdit_LabelTable!=null && ForcedEdit_LabelTable.State==ItiLabelTable.ItiLabelTableState.EDITING){
						// The ordering commands need exactly one selected object outside the
						// preview panel, and all of them are off while a label table is in the
						// forced EDITING state.
						menuObjectOrderBack.Enabled=menuObjectOrderBottom.Enabled=toolStripObjectOrderBottom.Enabled=menuObjectOrderFront.Enabled=menuObjectOrderTop.Enabled=toolStripObjectOrderTop.Enabled=false;
					}else{
						menuObjectOrderBack.Enabled=menuObjectOrderBottom.Enabled=toolStripObjectOrderBottom.Enabled=menuObjectOrderFront.Enabled=menuObjectOrderTop.Enabled=toolStripObjectOrderTop.Enabled=_itiobject_viewer.ObjectCount==1 && !ItiApp.IsPreviewObjectPanel;
					}
					//#endregion
					
					//#region 객체 뷰
					if(bIsDocEmpty){
						menuViewObjectProperty.Enabled=false;
						menuViewObjectProperty.Checked=false;
						toolStripObjectProperty.Enabled=false;
						toolStripObjectProperty.Checked=false;
					}else {
						menuViewObjectProperty.Enabled=true;
						toolStripObjectProperty.Enabled=true;
						// The property item is checked while the left panel of splitContainerAll
						// is expanded.
						menuViewObjectProperty.Checked=!splitContainerAll.Panel1Collapsed;
						toolStripObjectProperty.Checked=!splitContainerAll.Panel1Collapsed;
					}
					//#endregion

					#region 객체 뷰 - 이미지 회전/기울기
					menuObjectRotateImage.Enabled=false;
					// The rotate controls start disabled and are enabled only inside the block
					// below.
					toolStripObjectRotateImageCCW90.Enabled=false;
					toolStripObjectRotateCW90.Enabled=false;
					toolStripObjectRotateImageFlip.Enabled=false;
					{
						if(!bIsDocEmpty && !ItiApp.IsPreviewObjectPanel){
							// Rotation needs three things. The selection must hold a shape, a
							// check or a non-preview ItiRect. At least one selected object must be
							// unlocked: bIsLocked turns true on the first object whose
							// SetLockRegion is false. At least one selected object must not be a
							// group member.
							bool bIsValidObject=false;
							foreach(ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll){
								if((obj is ItiShape) || ((obj is ItiRect) && (obj as ItiRect).m_bIsPreviewRect==false) || obj is ItiCheck){
									bIsValidObject=true;
									break;
								}
							}
							//#region Selected Objects 모두 객체 잠금이 Ok일 때...
							bool bIsLocked=false;
							foreach(ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll){
								if(!obj.SetLockRegion){
									bIsLocked=true;
									break;
								}
							}

							bool bIsOneMemberInSelection=false;
							foreach(ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll){
								if(!obj.m_bIsGroupMember){
									bIsOneMemberInSelection=true;
									break;							
								}
							}
							menuObjectRotateImage.Enabled=toolStripObjectRotateImageCCW90.Enabled=toolStripObjectRotateCW90.Enabled=toolStripObjectRotateImageFlip.Enabled=bIsValidObject && bIsLocked && bIsOneMemberInSelection;
							//#endregion
						}
						#endregion
						
						#region 문서를 열지 않았을 때<b/>or 객체를 선택하지 않았을 때
						// Select mode is checked when the viewer's create mode is select.
						if(bIsDocEmpty){
							menuObjectSelectObject.Enabled=false;
							menuObjectSelectObject.Checked=false;
							toolStripObjectSelectObject.Enabled=false;
							toolStripObjectSelectObject.Checked=false;
						}else{
							menuObjectSelectObject.Enabled=true;
							toolStripObjectSelectObject.Enabled=true;
							if(_itiobject_viewer.m_itiCreateOption==ItiEnumCreateOption.select){
								menuObjectSelectObject.Checked=true;
								toolStripObjectSelectObject.Checked=true;
							}else{
								menuObjectSelectObject.Checked=false;
								toolStripObjectSelectObject.Checked=false;
							}
						}
						#endregion
							
						#region 객체 파일럿 투과...
						if(bIsDocEmpty){
							menuObjectTransparency.Enabled=false;
							toolStripObjectTransparency.Enabled=false;
							toolStripObjectTransparency.Checked=false;
						}else if(_itiobject_viewer.ObjectCount<1 || ItiApp.IsPreviewObjectPanel){
							menuObjectTransparency.Enabled=false;
							toolStripObjectTransparency.Enabled=false;
							toolStripObjectTransparency.Checked=false;
						}else{
							//#region 선택된 객체에 투과 설정이 가능한 객체가 있을 때
							bool bIsNoBackColarExist=false;
							bool bIsNoBackColarExistForRecog=false;
							// Transparency is enabled when the selection holds an eligible type:
							// text, check, image, table link, rect set, or label table with rects.
							// It is checked when one of them has IsNoBackColor, and the scan stops
							// at the first such object.
							foreach(ItiDrawObject obj in _itiobject_viewer.SelctedObjectAll){
								if(obj is ItiRect ||obj is ItiCheck || obj is ItiImage || obj is ItiTableLink || obj is ItiRectSet || (obj is ItiLabelTable && ((ItiLabelTable)obj).m_listRects.Count>0)){
									bIsNoBackColarExist=true;
									if(obj.IsNoBackColor){
										bIsNoBackColarExistForRecog=true;
										break;
									}
								}
							}
							bIsNoBackColarExistForRecog&=!ItiApp.IsPreviewObjectPanel;
							if(bIsNoBackColarExist){
								menuObjectTransparency.Enabled=true;
								menuObjectTransparency.Checked=bIsNoBackColarExistForRecog;
								toolStripObjectTransparency.Enabled=true;
								toolStripObjectTransparency.Checked=bIsNoBackColarExistForRecog;
							}else{
								menuObjectTransparency.Enabled=false;
								menuObjectTransparency.Checked=false;
								toolStripObjectTransparency.Enabled=false;
								toolStripObjectTransparency.Checked=false;
							}
							//#endregion
						}
						#endregion
							
						#region 가이드 삭제 및 느낌표 있을 때...
						// Deleting all guides requires at least one horizontal or vertical guide.
						if(bIsDocEmpty){
							menuViewDeleteAllGuide.Enabled=false;
						}else{
							menuViewDeleteAllGuide.Enabled=(_itidocument.m_listHGuide.Count>0 || _itidocument.m_listVGuide.Count>0);
						}
						#endregion
							
						#region 그리드 보기
						if(bIsDocEmpty){
							menuViewGrid.Enabled=false;
							menuViewGrid.Checked=false;
							toolStripViewGrid.Enabled=false;
							toolStripViewGrid.Checked=false;
						}else{
							menuViewGrid.Enabled=true;
							toolStripViewGrid.Enabled=true;
							menuViewGrid.Checked=_itidocument.m_bIsGridOn;
							toolStripViewGrid.Checked=_itidocument.m_bIsGridOn;
						}
						#endregion
						
						#region 그리드에 스냅
						if(bIsDocEmpty){
							menuViewGrideSnap.Enabled=false;
							menuViewGrideSnap.Checked=false;
						}else{
							menuViewGrideSnap.Enabled=true;
							menuViewGrideSnap.Checked=_itidocument.m_bIsSnapeToGrid;
						}
						#endregion
						
						#region 그리드에 스냅 방향
						if(bIsDocEmpty){
							menuViewGrideSnapDirection.Enabled=false;
						}else{
							menuViewGrideSnapDirection.Enabled=true;
							// The four snap-direction items act as a radio group: exactly one
							// matches m_itiGridSnapDirect when it holds one of these four values.
							menuViewGrideSnapDirectionLeftBottom.Checked=_itidocument.m_itiGridSnapDirect==ItiGridSnapDirection.LeftBottom;
							menuViewGrideSnapDirectionRightBottom.Checked=_itidocument.m_itiGridSnapDirect==ItiGridSnapDirection.RightBottom;
							menuViewGrideSnapDirectionLeftTop.Checked=_itidocument.m_itiGridSnapDirect==ItiGridSnapDirection.LeftTop;
							menuViewGrideSnapDirectionRightTop.Checked=_itidocument.m_itiGridSnapDirect==ItiGridSnapDirection.RightTop;
						}
						#endregion
							
						#region 가이드
						// Guide visibility and guide lock reflect the document flags even when the
						// document is empty.
						menuViewGuide.Enabled=!bIsDocEmpty;
						menuViewGuide.Checked=_itidocument.m_bIsGuideOn;

						// Guide lock needs at least one guide in either the horizontal or the
						// vertical list.
						menuViewLockGuide.Enabled=menuViewGuideSnap.Enabled=!bIsDocEmpty && (_itidocument.m_listHGuide.Count>0 || _itidocument.m_listVGuide.Count>0);
						menuViewLockGuide.Checked=_itidocument.m_bLockGuid;

						if(bIsDocEmpty){
							menuViewGuideSnap.Enabled=false;
							menuViewGuideSnap.Checked=false;
						}else{
							menuViewGuideSnap.Enabled=true;
							menuViewGuideSnap.Checked=_itidocument.m_bIsSnapeToGuide;
						}
						#endregion

						#region 새 사용자 가이드
						if(bIsDocEmpty){
										menuViewNewGuide.Enabled=false;
						}else{
							menuViewNewGuide.Enabled=true;
						}
						#endregion
							
						#region 눈금자
						if(bIsDocEmpty){
							menuViewRuler.Enabled=false;
							toolStripViewRuler.Enabled=false;
						}else{
							menuViewRuler.Enabled=true;
							toolStripViewRuler.Enabled=true;
							menuViewRuler.Checked=_itidocument.m_bIsRulerOn;
							toolStripViewRuler.Checked=_itidocument.m_bIsRulerOn;
						}
						#endregion
							
						#region 테이블 뷰
						// Every table item requires exactly one sheet in fpSpread; zero sheets or
						// several sheets disable them all.
						if(fpSpread.Sheets.Count!=1){
							toolStripComboBoxTableZoom.Enabled=false;
							toolStripTableSave.Enabled=false;
							menuTableSave.Enabled=false;
							toolStripTableAutoSize.Enabled=false;
							menuTableAutoSize.Enabled=false;
							toolStripTableSize.Enabled=false;
							menuTableSize.Enabled=false;
							menuTableUseSeperator.Enabled=false;
							menuTableZoomOut.Enabled=false;
							menuTableZoomIn.Enabled=false;
							menuTableInit.Enabled=false;
							menuTableMovingDirection.Enabled=false;
							menuTablePrint.Enabled=false;
							menuTablePrintPreview.Enabled=false;
							menuTableSetUpPrint.Enabled=false;
							menuTableViewField.Enabled=false;
						}else{
							// With one sheet, the items also need a document table whose m_sheet
							// is set.
							bool bIsExistTable=_itidocument!=null && _itidocument.m_itiTable!=null && _itidocument.m_itiTable.m_sheet!=null;
							toolStripComboBoxTableZoom.Enabled=bIsExistTable;
							menuTableSave.Enabled=bIsExistTable;
							toolStripTableSave.Enabled=bIsExistTable;
							toolStripTableAutoSize.Enabled=bIsExistTable;
							menuTableAutoSize.Enabled=bIsExistTable;
							toolStripTableSize.Enabled=bIsExistTable;
							menuTableSize.Enabled=bIsExistTable;
							// The table zoom items step through ItiTableView.m_nlistZoomTable by
							// the index m_nIdxZoomTable. Zoom out needs an index below the last
							// one, and zoom in needs an index above 0. Example: with 5 entries,
							// index 4 disables zoom out and index 0 disables zoom in.
							menuTableZoomOut.Enabled=bIsExistTable && (ItiTableView.m_nIdxZoomTable<ItiTableView.m_nlistZoomTable.Length-1);
							menuTableZoomIn.Enabled=bIsExistTable && ItiTableView.m_nIdxZoomTable>0;
							menuTableInit.Enabled=bIsExistTable;
							menuTableMovingDirection.Enabled=bIsExistTable;
							// The Enter-direction items form a radio group over m_enterAction and
							// are updated only when a table exists.
							if(bIsExistTable){
								menuTableMovingDirectionLeft.Checked=(_itidocument.m_itiTable.m_enterAction==ItiTableEnterAction.left);
								menuTableMovingDirectionDown.Checked=(_itidocument.m_itiTable.m_enterAction==ItiTableEnterAction.down);
								menuTableMovingDirectionRight.Checked=(_itidocument.m_itiTable.m_enterAction==ItiTableEnterAction.right);
								menuTableMovingDirectionUp.Checked=(_itidocument.m_itiTable.m_enterAction==ItiTableEnterAction.up);
							}
							menuTablePrint.Enabled=bIsExistTable;
							menuTablePrintPreview.Enabled=bIsExistTable;
							menuTableSetUpPrint.Enabled=bIsExistTable;
							menuTableUseSeperator.Enabled=bIsExistTable;
							menuTableUseSeperator.Checked=bIsExistTable && _itidocument.m_itiTable.m_bSetSeperator;

							// The field view needs only a table object, not its sheet, and its
							// check mirrors m_bSetHeader.
							if(fpSpread.Sheets.Count!=1 || _itidocument==null || _itidocument.m_itiTable==null){
								menuTableViewField.Enabled=false;
							}else{
								menuTableViewField.Enabled=true;
								menuTableViewField.Checked=_itidocument.m_itiTable.m_bSetHeader;
							}
						}
						#endregion

						#region 도큐멘트창, 객체창
						// menuWindowObjectView is set first because the table-mode test below
						// reads it.
						menuWindowObjectView.Checked=splitContainerView.Panel2Collapsed;
						menuWindowBoth.Checked=(!splitContainerView.Panel1Collapsed && !splitContainerView.Panel2Collapsed);
						// The left pane's minimum width is the property panel width plus 19 while
						// that panel is shown, and 18 otherwise. Example: a 200-pixel panel gives
						// 219.
						splitContainerView.Panel1MinSize=(!splitContainerAll.Panel1Collapsed) ? pnProperty.Width+19 : 18;
							
						// In table-only mode with the 18-pixel minimum, the splitter is moved to
						// that minimum.
						if(menuWindowTable.Checked && splitContainerView.Panel1MinSize==18)
							splitContainerView.SplitterDistance=18;
							
						// Table-only mode is checked when the splitter sits at or below the
						// minimum and the object view is not checked. This also clears the
						// both-panes check set above.
						if(splitContainerView.SplitterDistance<=splitContainerView.Panel1MinSize && !menuWindowObjectView.Checked){
							menuWindowTable.Checked=true;
							menuWindowBoth.Checked=false;
						}else{
							menuWindowTable.Checked=false;
						}
						#endregion
						
						#region 선택시 가이드 삭제 가능여부
						// This runs after every edit rule, so selected guides can enable delete
						// even in an empty document or in formula-pick mode, where it was turned
						// off.
						if(!menuEditDelete.Enabled){
							menuEditDelete.Enabled=(_itiobject_viewer.m_listSelectedHGuide.Count!=0 || _itiobject_viewer.m_listSelectedVGuide.Count!=0);
						}
					}
					#endregion

					#region 도구바 상태바 설정
					// The toolbar and status bar menu checks come straight from registry values,
					// not from the controls' own visibility.
					menuViewMainToolbar.Checked = ItiRegistry.AutoValue.IsMainTBar;
					menuViewEditToolbar.Checked = ItiRegistry.AutoValue.IsEditTBar;
					menuViewObjectToolbar.Checked = ItiRegistry.AutoValue.IsObjectTBar;
					menuViewCreateShapeToolbar.Checked = ItiRegistry.AutoValue.IsCreateShapeTBar;
					menuViewArrangeToolbar.Checked = ItiRegistry.AutoValue.IsArrangeTBar;
					menuViewControlToolbar.Checked = ItiRegistry.AutoValue.IsControlTBar;
					menuViewStatusBar.Checked = ItiRegistry.AutoValue.IsStatusBar;
					#endregion
				}
#endregion

			#region 찾기/바꾸기 다이얼로그 갱신
			// The find and replace dialogs refresh their controls only while visible, after all
			// the menu states above are settled.
			if(finddlg != null && finddlg.Visible)
				finddlg.UpdateControls();
			if(replacedlg!=null && replacedlg.Visible)
				replacedlg.UpdateControls();
			#endregion
			
			#region 열려진 문서가 없는경우
			{
				// The status bar is refreshed on every call that gets past the document check.
				UpdateStatusBar();
				// For an empty document the viewer returns to select mode with the default cursor.
				// The create-mode checks above were computed before this reset.
				if(bIsDocEmpty){
					_itiobject_viewer.m_itiCreateOption=ItiEnumCreateOption.select;
					_picturebox.Cursor=System.Windows.Forms.Cursors.Default;
				}
			}
			#endregion
		}
		#endregion Public Method : void public void UpdateToolStrip()
	}
}
