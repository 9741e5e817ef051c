/*
 * Hit testing and double-click handling for the drawing view. On_MouseDblClick does one of two
 * things. If nothing lies under the first click, it creates a new object at the button-down point,
 * sized from the last object or a registry default. Otherwise it selects the object under the
 * click and, for an ItiRect, opens text input. GetObjectOnPoint scans the document's objects, or
 * the forced-edit label table's new cell rects while that table is EDITING, from the end of the
 * list back. It returns the first one ObjectContainPoint reports a hit on, and that method
 * recurses into groups, table links and label tables. GetItiRotatePath supplies the rotated
 * outlines that both ObjectContainPoint and ContainObjectWithinRegion test against, the latter
 * comparing an object with rtLastSelect.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using Microsoft.Win32;
using Alrinex;
using Alrinex.Objects;

namespace Alrinex
{
	internal partial class ItiObjectView : IDisposable
	{
		/// <summary>
		/// Builds the forced cell's rectangle by splitting the table region evenly: with a Region
		/// width of 300, 3 columns and ForcedColIdx 2, the cell starts at Left + 200 and is 100
		/// wide. The first selected object must be an ItiRect, since the cast result is
		/// dereferenced. Returns false after removing the object, or true after clipping it into
		/// the cell.
		/// </summary>
		private bool ProcessRectObjInCellEditing()
		{
			ItiLabelTable ltable = ItiApp.MainFrame.ForcedEdit_LabelTable;
			RectangleF rect = new RectangleF(
				ltable.Region.Left + ltable.Region.Width  / ltable.m_nNumColumns*ltable.ForcedColIdx,
				ltable.Region.Top  + ltable.Region.Height / ltable.m_nNumRows*ltable.ForcedRowIdx,
				ltable.Region.Width / ltable.m_nNumColumns,
				ltable.Region.Height / ltable.m_nNumRows);

			// A rect created wholly outside the cell being edited is removed again and the
			// selection and property panel are cleared.
			if(!rect.IntersectsWith(this._selected_objects[0].Region))
			{
				_document.m_listObjects.Remove(_selected_objects[0]);
				this.ClearSelectObjectList(ItiApp.MainFrame.Workspace);
				ItiApp.MainFrame.ClearProperty();
				ItiApp.MainFrame.Workspace.Invalidate();
				return false;
			}
			// Intersect replaces rect with the overlap, so an object hanging past the cell border
			// is shrunk to fit inside it.
			rect.Intersect(_selected_objects[0].Region);
			if(rect != _selected_objects[0].Region)
			{
				_selected_objects[0].Region = rect;
			}

			(_selected_objects[0] as Objects.ItiRect).IsInLabelTable = true;

			// Registering the rect here is what lets GetObjectOnPoint find it, because only
			// NewCellRects are searched while the table is EDITING.
			ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellRects.Add(
				_selected_objects[0] as Objects.ItiRect);

			return true;
		}

		public void On_MouseDblClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A zoom of zero or less would make the 6/zoom margins used below meaningless, so such
			// a double click is ignored.
			if(ItiApp.MainFrame.Document.m_fZoom <= 0)
				return;

			if(IsSelectObjectModeForFormulaEdit) return;

			PointF pt;
			if(!ItiDocument.DisplaySystemPixelUnit)
				pt = ConvertToUnitPoint(e.Location);
			else
				pt = ConvertToLogicPixel(e.Location);

			// The double click only counts at the same point recorded in ptDoubleClick; if the
			// cursor moved, the view is just repainted.
			if(ptDoubleClick != pt )
			{
				ItiApp.MainFrame.Workspace.Invalidate();
				return;
			}

			// The flag is consumed here, so exactly one double click is swallowed after it is set.
			if(bDoubleClickBySelect)
			{
				bDoubleClickBySelect = false;
				return;
			}


			// In text creation mode, with something selected and no label table in forced edit,
			// the first selected object is taken out of the document and the mode returns to
			// select.
			if((m_itiCreateOption == ItiEnumCreateOption.createText) && 
				this.ObjectCount > 0 && ItiApp.MainFrame.ForcedEdit_LabelTable == null)
			{

				m_itiCreateOption = ItiEnumCreateOption.select;
				_document.m_listObjects.Remove(_selected_objects[0]);
				ClearSelectObjectList(sender);
				ItiApp.MainFrame.ClearProperty();
			}


			Objects.ItiDrawObject itiObject = null;
			// A 1x1 rectangle at the first click, used later to tell a click on a text rect from a
			// click in the margin around it.
			RectangleF rtOne = new RectangleF(ptFirstClick, new SizeF(1,1));
			Cursor handle = null;
			if(this.ObjectCount > 0)
			{
				itiObject = _selected_objects[0];
			}

			bool bInputDbItiRect = false;
			if(itiObject==null)
			{
				// Nothing is selected, so hit-test at the first click without descending into
				// groups but looking inside table links.
				itiObject = GetObjectOnPoint(ptFirstClick, sender, false, false, true);

				//마우스를 누른곳에 오브젝트가 없어도 핸들이 표시 되어있으면
				//여전히 그 핸들을 선택된 것으로 인식하도록...
				if(itiObject==null)
				{
					// Scan from the end of the list so the last-added object whose resize handle
					// is under the click wins.
					for(int i1=_document.m_listObjects.Count-1; i1>=0; i1--)
					{
						if((_document.m_listObjects[i1].IsMouseOnHandle(ptFirstClick,out handle)
							==ItiEnumResize.none)==false)
						{
							itiObject = _document.m_listObjects[i1];
							break;
						}
					}
				}
			}

			// Only a double click on empty space with no modifier keys held creates an object.
			if(itiObject==null && (Control.ModifierKeys == Keys.None))
			{	
				RectangleF rtNew = new RectangleF();
				// With more than one object, the new object copies the size of the last one in the
				// list; otherwise it uses the size stored in the registry.
				if(_document.m_listObjects.Count > 1)
				{
					RectangleF rtTemp = _document.m_listObjects[_document.m_listObjects.Count-1].Region;
					rtNew.Size = rtTemp.Size;
				}
				else
				{
					rtNew.Size = ItiRegistry.AutoValue.LastObjectSize;
				}

				if(enumprecreate == ItiEnumCreateOption.select)
					return;

				Objects.ItiDrawObject drawObject=null;

				// The object is placed at the left-button-down point, not at the double-click
				// point.
				rtNew.Location = this.m_ptLBtnDown;
				switch(enumprecreate)
				{
					case ItiEnumCreateOption.createText:
						drawObject = new Objects.ItiRect(_document);
						bInputDbItiRect = true;
						break;
					case ItiEnumCreateOption.createImage:
						drawObject = new Objects.ItiImage(_document);
						break;
					case ItiEnumCreateOption.createChecker:
						drawObject = new Objects.ItiCheck(_document);
						break;
					// A new shape takes every style setting from the registry defaults.
					case ItiEnumCreateOption.createShap:
						drawObject = new Objects.ItiShape(_document);
						Objects.ItiShape shape =  drawObject as Objects.ItiShape;
						shape.m_shape = (ItiKindShape)ItiRegistry.AutoValue.ItiShapeNType;
						shape.m_nNumberOfBorn = ItiRegistry.AutoValue.ItiShapeNumOfBorn;
						shape.m_nRoundedSize = ItiRegistry.AutoValue.ItiShapeRoundedSize;
						shape.Curl = ItiRegistry.AutoValue.ItiShapeAngle;
						shape.m_bEdged= ItiRegistry.AutoValue.ItiShapeIsEdged;
						shape.m_colorPen = ItiRegistry.AutoValue.ItiShapePenColor;
						shape.m_fPenWidth = ItiRegistry.AutoValue.ItiShapeFPenWidth;
						shape.m_bDashLine = ItiRegistry.AutoValue.ItiShapeIsDashLine;
						shape.m_fDash1= ItiRegistry.AutoValue.ItiShapeFDash1;
						shape.m_fDash2 = ItiRegistry.AutoValue.ItiShapeFDash2;
						shape.m_bFilled = ItiRegistry.AutoValue.ItiShapeIsFilled;
						shape.m_colorBrush = ItiRegistry.AutoValue.ItiShapeBrushColor;
						shape.m_nFillPattern = ItiRegistry.AutoValue.ItiShapeNFillPattern;
						shape.m_nLineStyleBegin = ItiRegistry.AutoValue.ItiShapeLineStyleBegin;
						shape.m_nLineStyleEnd = ItiRegistry.AutoValue.ItiShapeLineStyleEnd;					
						shape.m_fSizeBeginPt = ItiRegistry.AutoValue.ItiShapeSizeBeginPt;
					    shape.m_fSizeEndPt = ItiRegistry.AutoValue.ItiShapeSizeEndPt;
						break;
					default:
						return;
				}

				// A size under 9 in either direction cancels creation and returns to select mode.
				// The one exception is a line that is short in only one direction: 40 x 0 is kept
				// as a horizontal line, while 5 x 5 is rejected.
				if(System.Math.Abs(rtNew.Width) < 9 || System.Math.Abs(rtNew.Height) < 9)
				{
					if(enumprecreate == ItiEnumCreateOption.createShap)
					{
						Objects.ItiShape shape =  drawObject as Objects.ItiShape;
						if((shape.m_shape == ItiKindShape.line) == false
							|| ((shape.m_shape == ItiKindShape.line)
							&& System.Math.Abs(rtNew.Width) < 9 && System.Math.Abs(rtNew.Height) < 9 ))
						{
							this.m_itiCreateOption = ItiEnumCreateOption.select;
							ItiApp.MainFrame.UpdateToolStrip();
							return;
						}
					}
					else
					{
						this.m_itiCreateOption = ItiEnumCreateOption.select;
						ItiApp.MainFrame.UpdateToolStrip();
						return;
					}
				}

				// With 1999 objects counted one more may be added; at 2000 the user gets an
				// overload message.
				if(ItiDocument.GetObjectsCount(_document.m_listObjects) + 1 > 2000)
				{
					MessageBox.Show(Properties.Resources.ErrorOverloadObject, Application.ProductName);
					return;
				}

				drawObject.Region =rtNew;
				drawObject.SetSelection = true;
				
				// The new object becomes the only selection and is appended last, so the
				// end-to-start scans in GetObjectOnPoint find it first.
				ClearSelectObjectList(sender);
				ItiApp.MainFrame.ClearProperty();
				_selected_objects.Add(drawObject);
				_document.m_listObjects.Add(drawObject);

				// While a label table is being edited, a new text rect is clipped into the forced
				// cell. If it fell outside, m_ptLBtnDown is reset to (-1,-1) and creation stops.
				if(_selected_objects[0] is ItiRect && 
				   ItiApp.MainFrame.ForcedEdit_LabelTable != null &&
				   ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
				{
					bool b = ProcessRectObjInCellEditing();
					if(b == false)
					{
						m_ptLBtnDown = new Point(-1, -1);
						return;
					}
				}

				
				// The creation mode stays active after a successful creation.
				m_itiCreateOption = enumprecreate;
				_document.IsModified=true;
				ItiApp.MainFrame.UpdateToolStrip();
				ItiApp.MainFrame.Workspace.Invalidate();
				ItiApp.MainFrame.ShowProperty();
			
				if(bInputDbItiRect)
				{
					ItiApp.MainFrame.ShowItiFormatBox(_selected_objects[0] as ItiRect);
				}
			}
			else if(itiObject!=null)
			{
				// Double click on an existing object: select it first if it is not yet selected.
				if(!itiObject.SetSelection)
				{
					ClearSelectObjectList(sender);
					itiObject.SetSelection = true;
					_selected_objects.Add(itiObject);
					ItiApp.MainFrame.ShowProperty();
					ItiApp.MainFrame.Workspace.Invalidate();
				}
				// An ItiRect becomes the only selection and enters text input. The exception is a
				// click in the ring of width 6/zoom just outside its region: at zoom 2 the ring is
				// 3 units, so a click 2 units past the right edge returns without editing.
				if(itiObject is Objects.ItiRect)
				{
					Objects.ItiRect itiTextObject=itiObject as Objects.ItiRect;

					ClearSelectObjectList(sender);
					itiTextObject.SetSelection = true;
					_selected_objects.Add(itiTextObject);

					float fMgn = 6.0f/ItiApp.MainFrame.Document.m_fZoom;
					RectangleF r=itiTextObject.Region;
					r.Inflate(fMgn,fMgn); 
					{
						if( (r.IntersectsWith(rtOne)) && 
							!(itiTextObject.Region.IntersectsWith(rtOne)) )
							return;
					}
					
					itiTextObject.m_bInputTextStatus = true;
					ItiApp.MainFrame.ShowItiFormatBox(itiTextObject);
				}
			}
		}

		/// <summary>
		/// Returns whether the object overlaps rtLastSelect. Rotatable objects use their rotated
		/// outline moved to their Center. Others use their region, with width and height raised to
		/// at least 1 so an empty rectangle still has area.
		/// </summary>
		bool ContainObjectWithinRegion(ItiDrawObject itiObj)
		{		
			Region rtRegion=null;
			Region lastRegion=null;
			GraphicsPath shape=null;			
			Matrix M;
			RectangleF sizeNor;		

			if(itiObj.CanRotate)
			{
				GetItiRotatePath(itiObj, out shape);
				M = new Matrix();
				M.Translate(itiObj.Center.X, itiObj.Center.Y, MatrixOrder.Append);
				shape.Transform(M);
				rtRegion = new Region(shape);				
				lastRegion = new Region(shape);
			}
			else
			{
				RectangleF rt = itiObj.Region;
				sizeNor = new RectangleF(rt.Location, 
					new SizeF(itiObj.Region.Size.Width<1? 1.0f: itiObj.Region.Size.Width, 
					itiObj.Region.Size.Height<1?1.0f:itiObj.Region.Size.Height));
				rtRegion = new Region(sizeNor);
				lastRegion = new Region(sizeNor);
			}			

			if(itiObj is Objects.ItiShape)
			{
				bool  bInVisible = true;
				bool  bIn=false;
				Objects.ItiShape shape1 = itiObj as Objects.ItiShape;
				// For a hollow, non-line shape, tests the corners of rtLastSelect against the
				// rotated outline in shape. A corner lying on the outline means overlap. If every
				// corner is inside the shape, the selection sits within the hollow interior and
				// touches nothing drawn.
				if((shape1.m_shape == ItiKindShape.line || shape1.m_bFilled) == false)
				{
					Pen shapePen=shape1.GetItiShapePen(false);
					PointF[] pt={
									new PointF(rtLastSelect.Left - shape1.m_fPenWidth/2.0f,rtLastSelect.Top), 
									new PointF(rtLastSelect.Left,rtLastSelect.Bottom),
									new PointF(rtLastSelect.Right,rtLastSelect.Bottom),
									new PointF(rtLastSelect.Right,rtLastSelect.Top)
								}; 

					foreach(PointF p in pt)
					{
						if(shape.IsOutlineVisible(p,shape1.GetItiShapePen(false))==true)
						{
							bIn=true;
							break;
						}
						bInVisible = bInVisible && shape.IsVisible(p);
					}
					if(bIn)
						return true;
					if(bInVisible)
						return false;

				}
			}

			// The union equals the xor exactly when the two areas do not intersect, so unequal
			// regions mean the object overlaps the selection rectangle.
			lastRegion.Union(rtLastSelect);
			rtRegion.Xor(rtLastSelect);		
				

			using(Graphics gWorkspace = ItiApp.MainFrame.Workspace.CreateGraphics())
			if(rtRegion.Equals(lastRegion, gWorkspace) == false)
			{				
				return true;
			}

			return false;
		}

		/// <summary>
		/// Builds the object's outline path and rotates it by Curl degrees; callers then translate
		/// it by the object's Center.
		/// </summary>
		void GetItiRotatePath(ItiDrawObject itiObj,out GraphicsPath grpPath)
		{
			bool bLine = false;
			if(itiObj is Objects.ItiShape)
			{

				Objects.ItiShape itiShape = itiObj as Objects.ItiShape; 
				// A line gets a path twice as long as the longer of its width and height, with
				// zero thickness.
				SizeF resize = itiShape.m_shape == ItiKindShape.line? 
				new SizeF(itiShape.Size.Height < itiShape.Size.Width? itiShape.Size.Width * 2:itiShape.Size.Height * 2, 0): 
				new SizeF(itiShape.Size.Width<1?1.0f: itiShape.Size.Width, 
				itiShape.Size.Height<1?1.0f:itiShape.Size.Height);

				grpPath = Objects.ItiShape.GetItiShapeGraphicsPath(itiShape.m_shape, resize, itiShape.m_nRoundedSize, itiShape.m_nNumberOfBorn);
				bLine = itiShape.m_shape == ItiKindShape.line;
				if(bLine)
				{
					// When rtLastSelect has area, a line is replaced by a rectangle as long as its
					// longer side and two pen widths thick, so region tests have an area to work
					// with. For example, a 50 x 10 line with pen width 3 gives a 50 x 6 rectangle.
					if(this.rtLastSelect.Width != 0 && this.rtLastSelect.Height != 0)
					{
						grpPath =Objects.ItiShape.GetItiShapeGraphicsPath(ItiKindShape.rectangle, new SizeF(
							itiShape.Size.Height < itiShape.Size.Width? itiShape.Size.Width: itiShape.Size.Height
							, itiShape.m_fPenWidth * 2), 0, 0);
						bLine = false;
					}
				}
			}
			else
			{
				SizeF sz = itiObj.Size;
				// A selected ItiRect is widened by 6/zoom on every side, so at zoom 1 it gains 12
				// in each dimension, covering the same margin On_MouseDblClick tests.
				if(itiObj is Objects.ItiRect && itiObj.SetSelection == true)
				{
					float fMgn = 6.0f/ItiApp.MainFrame.Document.m_fZoom;
					sz = new SizeF(itiObj.Size.Width + fMgn*2, itiObj.Size.Height + fMgn*2);
				}
				sz = new SizeF(sz.Width < 1 ?1.0f: sz.Width, sz.Height<1?1.0f:sz.Height);
				grpPath = Objects.ItiShape.GetItiShapeGraphicsPath(ItiKindShape.rectangle, sz,0,0);
			}
			Matrix m = new Matrix();
			m.Rotate(itiObj.Curl);
			grpPath.Transform(m);
		}

		/// <summary>
		/// Returns the object, or the nested child, hit at pt, or null. It also returns null when
		/// sender is not a PictureBox or the zoom is zero or less. The Graphics only carries the
		/// page unit and the transforms PageToWorld uses to map the point; it is disposed at
		/// FunctionReturn on every path after it is created.
		/// </summary>
		ItiDrawObject ObjectContainPoint(ItiDrawObject itiObj, PointF pt, object sender, 
			bool bFindChildOnGroup, bool bFindChildOnTable, bool bUpDown)
		{
            if( !(sender is System.Windows.Forms.PictureBox) )
                return null;

			PointF ptLocation = pt;
			Graphics g = ((System.Windows.Forms.PictureBox)sender).CreateGraphics();
			if(!ItiDocument.DisplaySystemPixelUnit)
                g.PageUnit = System.Drawing.GraphicsUnit.Point;
			else
                g.PageUnit = GraphicsUnit.Pixel;
			if(ItiApp.MainFrame.Document.m_fZoom <= 0)
			{
				g.Dispose();
				return null;
			}

			g.ScaleTransform(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom);


			GraphicsPath shape=null;
			Objects.ItiShape rt = null;
			PointF[] pts= { ptLocation };
			RectangleF tempRT = new RectangleF(ptLocation.X, ptLocation.Y, 1, 1);
			ItiDrawObject RetObject = null;

			if(itiObj is Objects.ItiShape)	//shape
			{
				rt = (Objects.ItiShape)itiObj;
				// Shapes ordered before line in the enum are tested against their bounding box,
				// normalized so that negative sizes work: a Region at X 100 with Width -40 spans
				// 60 to 100.
				if(rt.m_shape < ItiKindShape.line)
				{
					RectangleF r = rt.Region;
					r = new RectangleF(Math.Min(r.Left, r.Right), Math.Min(r.Top, r.Bottom), Math.Abs(r.Width), Math.Abs(r.Height));
					if(r.IntersectsWith(tempRT) )
					{
						RetObject=itiObj;
					}
				}
				else 
				{					
					// Lines and later shapes are tested in their own frame. The point is mapped
					// through the translation to Center, then checked against the filled interior,
					// if any, and against the outline drawn with the hit-test pen.
					g.ResetTransform();

					g.TranslateTransform(rt.Center.X, rt.Center.Y,MatrixOrder.Append);
					PageToWorld(g, pts);

					GetItiRotatePath(rt, out shape);
					if(rt.m_shape != ItiKindShape.line && rt.m_bFilled && shape.IsVisible(pts[0], g))
					{
						RetObject = rt;
					}
					if(shape.IsOutlineVisible(pts[0],rt.GetItiShapePen(true)))
					{
						RetObject = rt;
					}
					if(RetObject == null)
					{
						// A check2 shape is also tested against the check3 path. Here the rotation
						// is put on the Graphics rather than the path, so the point is mapped
						// again from ptLocation.
						if(rt.m_shape == ItiKindShape.check2)
						{
							shape= Objects.ItiShape.GetItiShapeGraphicsPath(ItiKindShape.check3,
								rt.Size, rt.m_nRoundedSize, rt.m_nNumberOfBorn);
							g.ResetTransform();							
							g.RotateTransform(rt.Curl, MatrixOrder.Append);
							g.TranslateTransform(rt.Center.X, rt.Center.Y, MatrixOrder.Append);
							pts[0]=ptLocation;
							PageToWorld(g, pts);
							if(shape.IsVisible(pts[0], g))
							{
								RetObject = rt;
							}
						}
						if(rt.SetSelection)
						{
							Cursor handle=null;
							ItiEnumResize status = rt.IsMouseOnHandle(ptLocation, out handle);
							if((status != ItiEnumResize.none))
							{
								RetObject = rt;
							}
						}
					}
				}
			}
			else //rect,picture 
			{
				// For a table link, the first link rect under the point is returned instead of the
				// link itself.
				if(bFindChildOnTable && itiObj is Objects.ItiTableLink)
				{
					foreach(ItiRect rctSubObj in ((Objects.ItiTableLink)itiObj).m_listLinkRect)
					{
						RectangleF r = rctSubObj.Region;
						if(r.IntersectsWith(tempRT) )
						{
							RetObject = rctSubObj;
							goto FunctionReturn;
						}
					}
				}

			    // While objects are being picked for formula editing, a label table hands back the
			    // cell rect under the point.
			    if(itiObj is Objects.ItiLabelTable && (IsSelectObjectModeForFormulaEdit == true))
			    {
			      foreach(ItiRect rctSubObj in (itiObj as Objects.ItiLabelTable).m_listRects)
			      {
			        RetObject = ObjectContainPoint(rctSubObj, pt, sender, 
					    bFindChildOnGroup, bFindChildOnTable, bUpDown);
			        if(RetObject != null) goto FunctionReturn;
			      }
			    }


				// Group children are searched from last to first. Rotatable children and subgroups
				// recurse, and other children use their bounding box. A child table link recurses
				// to reach its link rect, and a selected child also answers to its resize handles.
				if(bFindChildOnGroup && itiObj is Objects.ItiGroup)
				{
					ItiGroup grp = itiObj as Objects.ItiGroup;
					for(int i=grp.m_listGroupObject.Count-1; i >= 0 ;i--)
					{
						Objects.ItiDrawObject itiDrawObj= grp.m_listGroupObject[i] as Objects.ItiDrawObject;
						if(itiDrawObj.CanRotate || itiDrawObj is Objects.ItiGroup)
						{
							RetObject = ObjectContainPoint(itiDrawObj, pt, sender, 
								bFindChildOnGroup, bFindChildOnTable, bUpDown);
							if(RetObject != null)
							{
								break;
							}
						}
						else
						{
							if(itiDrawObj is Objects.ItiLabelTable && (IsSelectObjectModeForFormulaEdit == true))
							{
								foreach(ItiRect rctSubObj in (itiDrawObj as Objects.ItiLabelTable).m_listRects)
								{
									RetObject = ObjectContainPoint(rctSubObj, pt, sender, 
										bFindChildOnGroup, bFindChildOnTable, bUpDown);
									if(RetObject != null) goto FunctionReturn;
								}
							}
							else
							{
								if(itiDrawObj.Region.IntersectsWith(tempRT) )
								{
									if(bFindChildOnTable && itiDrawObj is ItiTableLink)
									{
										RetObject = ObjectContainPoint(itiDrawObj, pt, sender, 
											bFindChildOnGroup, bFindChildOnTable, bUpDown);
									}
									else
									{
										RetObject = itiDrawObj;
									}
									break;
								}
								else if(itiDrawObj.SetSelection == true)
								{
									Cursor handle=null;
									ItiEnumResize status = itiDrawObj.IsMouseOnHandle(ptLocation, out handle);
									if((status != ItiEnumResize.none))
									{
										RetObject = itiDrawObj;
										break;
									}
								}
							}
						}
					}
				}
				else
				{					
					float fMgn = 6.0f/ItiApp.MainFrame.Document.m_fZoom;
					RectangleF rtReg = itiObj.Region;
					// Ungrouped objects: a rotated path for rotatable ones, the plain region
					// otherwise, and finally the resize handles when the object is selected.
					if(itiObj.CanRotate)
					{
						g.ResetTransform();				
						g.TranslateTransform(itiObj.Center.X, itiObj.Center.Y,MatrixOrder.Append); 
						PageToWorld(g, pts);

						GetItiRotatePath(itiObj, out shape);
						if(shape.IsVisible(pts[0], g))
						{
							RetObject = itiObj;
						}
					}
					else if(rtReg.IntersectsWith(tempRT) )
					{
						RetObject = itiObj;
					}
					else if(itiObj.SetSelection == true)
					{
						Cursor handle=null;
						ItiEnumResize status = itiObj.IsMouseOnHandle(ptLocation, out handle);
						if((status != ItiEnumResize.none))
						{
							RetObject = itiObj;
						}
					}
				}
			}	
		FunctionReturn:
            g.Dispose();
			
			return RetObject;
		}

		/// <summary>
		/// While the forced label table is EDITING, only its NewCellRects are searched; otherwise
		/// every document object is. Both lists are scanned from the end, the first hit is
		/// returned, and null means nothing lies under pt. bUpDown is only passed through.
		/// </summary>
		public ItiDrawObject GetObjectOnPoint(PointF pt, object sender, 
			bool bFindChildOnGroup, bool bFindChildOnTable, bool bUpDown = true)
		{
			if(ItiApp.MainFrame.ForcedEdit_LabelTable != null &&
			   ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
			{
				for(int i1 = ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellRects.Count-1; i1 >=  0; i1--)
				{
					ItiDrawObject itiObj = ObjectContainPoint(ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellRects[i1], 
						pt, sender, bFindChildOnGroup, bFindChildOnTable, bUpDown);
					if(itiObj != null)
						return itiObj;
				}
			}
			else
			{
				for(int i1 = _document.m_listObjects.Count-1; i1 >=  0; i1--)
				{
					ItiDrawObject itiObj = ObjectContainPoint(_document.m_listObjects[i1], 
						pt, sender, bFindChildOnGroup, bFindChildOnTable, bUpDown);
					if(itiObj != null)
						return itiObj;
				}
			}
			return null;
		}
	}
}
