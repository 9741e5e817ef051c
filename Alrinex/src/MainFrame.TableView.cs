/*
 * Keeps the FarPoint spreadsheet behind a document in step with the layout objects drawn on the
 * workspace, and handles the table's menu commands. Edits, row selections and explicit calls walk
 * the document's m_listObjects, plus one level of ItiGroup members. They set BeginRow or
 * TableRowIndex on table links, label tables, rects and checks, call Refresh, and then invalidate
 * Workspace. The bOnlyContents flag chooses between keeping each object's current row and moving
 * it to the sheet's active row, and bIsSawChangeWH makes each resize gesture record a single
 * action on m_itiTable. Zoom, header, separator and Enter-direction commands change m_itiTable or
 * the sheet and then call UpdateToolStrip.
 */
namespace Alrinex
{
	using FarPoint.Win.Spread;
	using Alrinex.Objects;
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	internal partial class MainFrame : Form, IMessageFilter
	{
		/// <summary>
		/// Runs when a cell leaves edit mode. For custom cell types it copies the editor's text
		/// into the active cell. It then re-derives the objects that show table data, marks the
		/// document modified, repaints, and passes a synthetic Return key to m_itiTable.KeyDown;
		/// the direction menus below set m_enterAction on that same table object.
		/// </summary>
		private void fpSpread_EditModeOff(object sender, EventArgs e)
		{
			// Cells of any other type skip the copy and go straight to the object refresh.
			if (this.fpSpread.Sheets[0].ActiveCell.CellType is CustomCellType)
			{
				CustomCellType activeCell = this.fpSpread.Sheets[0].ActiveCell.CellType as CustomCellType;
				// The edit control is created lazily; creating it here keeps the Text read below
				// from dereferencing null.
				if (activeCell.editControl == null)
				{
					activeCell.CreateEditControl();
				}
				string text = activeCell.editControl.Text;
				// Normalizes CRLF to the platform newline; on Windows, where Environment.NewLine
				// is CRLF, the text passes through unchanged.
				text = text.Replace("\r\n", Environment.NewLine);
				// When m_bSetSeperator is off, numeric text loses its commas and is stored as
				// Value: if IsNumeric accepts "1,234", the cell receives "1234". Non-numeric text
				// is stored unchanged.
				if (!this._itidocument.m_itiTable.m_bSetSeperator)
				{
					if (ItiApp.IsNumeric(text, false))
					{
						text = text.Replace(",", "");
					}
					this.fpSpread.Sheets[0].ActiveCell.Value = text;
				}
				else if (ItiApp.IsNumeric(text, false))
				{
					// With m_bSetSeperator on, numeric text is assigned through the cell's Text
					// property rather than Value, with its commas kept; non-numeric text is still
					// stored as Value exactly as typed.
					this.fpSpread.Sheets[0].ActiveCell.Text = text;
				}
				else
				{
					this.fpSpread.Sheets[0].ActiveCell.Value = text;
				}
				// Clears the edit control once its text has been copied, so a later read of it
				// does not return this edit again.
				activeCell.editControl.Text = "";
			}
			ItiRect itiRect2;
			// Assigning BeginRow its own value re-runs the property setter with the unchanged row.
			// Rects are refreshed only when they show a Field bound to the column just edited.
			foreach (ItiDrawObject drawObject in this._itidocument.m_listObjects)
			{
				if (drawObject is ItiTableLink)
				{
					((ItiTableLink)(drawObject)).Refresh();
				}
				else if (drawObject is ItiLabelTable)
				{
					((ItiLabelTable)(drawObject)).AssignCellLabel();
					((ItiLabelTable)(drawObject)).BeginRow = ((ItiLabelTable)(drawObject)).BeginRow;
				}
				else
				{
					if (drawObject is ItiGroup)
					{
						// Group members get the same treatment, but only one level deep; a group
						// nested inside a group is not visited.
						foreach (ItiDrawObject groupObject in ((ItiGroup)(drawObject)).m_listGroupObject)
						{
							if (groupObject is ItiTableLink)
							{
								((ItiTableLink)(groupObject)).Refresh();
							}
							else if (groupObject is ItiLabelTable)
							{
								((ItiLabelTable)(groupObject)).AssignCellLabel();
								((ItiLabelTable)(groupObject)).BeginRow = ((ItiLabelTable)(groupObject)).BeginRow;
							}
							else if (groupObject is ItiRect)
							{
								ItiRect itiRect = (groupObject as ItiRect);
								if (itiRect.TextMode == ItiRectTextMode.Field && itiRect.TableFieldIndex == this.fpSpread.Sheets[0].ActiveColumnIndex)
								{
									itiRect.Refresh();
								}
							}
						}
						// The group is fully handled, so the top-level rect checks below are
						// skipped for it.
						continue;
					}
					if (!(drawObject is ItiRect))
					{
						continue;
					}
					itiRect2 = (drawObject as ItiRect);
					// A rect is skipped unless its TextMode is Field and its TableFieldIndex
					// equals the sheet's active column, which is the column that was just edited.
					if (itiRect2.TextMode != ItiRectTextMode.Field || itiRect2.TableFieldIndex != this.fpSpread.Sheets[0].ActiveColumnIndex)
					{
						continue;
					}
					itiRect2.Refresh();
				}
			}
			// The document is marked modified and repainted before Return is forwarded, so the
			// table's Enter handling runs after the values above are in place.
			this.Document.IsModified = true;
			this.Workspace.Invalidate();
			this.UpdateToolStrip();
			KeyEventArgs keyEventArg = new KeyEventArgs(Keys.Return);
			this._itidocument.m_itiTable.KeyDown(keyEventArg);
		}

		/// <summary>
		/// Acts only on whole-row selections: Spread reports a range spanning every column with
		/// Column and ColumnCount of -1, and any other range returns at once. bOnlyContents is
		/// cleared for the RefreshObjects call so that every bound object moves to the sheet's
		/// active row. Afterwards it is set to true, whatever it held before.
		/// </summary>
		private void fpSpread_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e.Range.Column != -1 || e.Range.ColumnCount != -1)
			{
				return;
			}
			this.bOnlyContents = false;
			this.RefreshObjects(false);
			this.bOnlyContents = true;
			// Records that the table panel has focus; this handler only ever sets it to true.
			this.bIsTablePanelFocused = true;
		}

		/// <summary>
		/// Changing events can arrive many times during one drag. bIsSawChangeWH lets only the
		/// first of them record an action on m_itiTable, and the matching Changed handler clears
		/// it. Row and column handlers share the flag. bIsColumnWidthChanged is set on every event,
		/// and nothing here clears it.
		/// </summary>
		private void fpSpread_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
		{
			this.bIsColumnWidthChanged = true;
			if (this.bIsSawChangeWH)
			{
				return;
			}
			this.bIsSawChangeWH = true;
			this._itidocument.m_itiTable.AddAction(e);
		}

		private void fpSpread_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
		{
			// Ends the gesture so the next Changing event records a new action.
			this.bIsSawChangeWH = false;
		}

		private void fpSpread_RowHeightChanging(object sender, RowHeightChangingEventArgs e)
		{
			if (this.bIsSawChangeWH)
			{
				return;
			}
			this.bIsSawChangeWH = true;
			this._itidocument.m_itiTable.AddAction(e);
		}

		private void fpSpread_RowHeightChanged(object sender, RowHeightChangedEventArgs e)
		{
			this.bIsSawChangeWH = false;
		}

		/// <summary>
		/// Mirrors the sheet's zoom in the toolbar combo box: a factor of 1.25 becomes "125%";
		/// Convert.ToInt32 rounds rather than truncates.
		/// </summary>
		private void fpSpread_UserZooming(object sender, ZoomEventArgs e)
		{
			this.toolStripComboBoxTableZoom.Text = (Convert.ToInt32(e.NewZoomFactor * 100f)).ToString() + "%";
		}

		/// <summary>
		/// Selects the down direction for the table's Enter action; the three handlers below differ
		/// only in the direction they set. Does nothing when no document or table is loaded.
		/// </summary>
		private void menuTableMovingDirectionDown_Click(object sender, EventArgs e)
		{
			if (this._itidocument == null || this._itidocument.m_itiTable == null)
			{
				return;
			}
			this._itidocument.m_itiTable.m_enterAction = ItiTableEnterAction.down;
			this.UpdateToolStrip();
		}

		private void menuTableMovingDirectionRight_Click(object sender, EventArgs e)
		{
			if (this._itidocument == null || this._itidocument.m_itiTable == null)
			{
				return;
			}
			this._itidocument.m_itiTable.m_enterAction = ItiTableEnterAction.right;
			this.UpdateToolStrip();
		}

		private void menuTableMovingDirectionUp_Click(object sender, EventArgs e)
		{
			if (this._itidocument == null || this._itidocument.m_itiTable == null)
			{
				return;
			}
			this._itidocument.m_itiTable.m_enterAction = ItiTableEnterAction.up;
			this.UpdateToolStrip();
		}

		private void menuTableMovingDirectionLeft_Click(object sender, EventArgs e)
		{
			if (this._itidocument == null || this._itidocument.m_itiTable == null)
			{
				return;
			}
			this._itidocument.m_itiTable.m_enterAction = ItiTableEnterAction.left;
			this.UpdateToolStrip();
		}

		/// <summary>
		/// Toggles the table's header setting, recording the old value on m_itiTable before
		/// flipping it. It then re-reads every field-bound rect and brings the first table link or
		/// label table back in line with the sheet.
		/// </summary>
		private void menuTableViewField_Click(object sender, EventArgs e)
		{
			if (this._itidocument == null || this._itidocument.m_itiTable == null)
			{
				return;
			}
			this._itidocument.m_itiTable.AddAction(this._itidocument.m_itiTable.m_bSetHeader);
			this._itidocument.m_itiTable.SetHeader(!this._itidocument.m_itiTable.m_bSetHeader);
            Alrinex.Objects.ItiTableLink itiTableLink = null;
            Alrinex.Objects.ItiLabelTable itiLabelTable = null;
            Alrinex.Objects.ItiRect itiRect = null;
            Alrinex.Objects.ItiGroup itiGroup = null;
			// The region collects the area to repaint and is disposed on both return paths below.
			System.Drawing.Region region = new System.Drawing.Region();
			// Searches top-level objects and one level of group members for a table link or label
			// table; a top-level match ends the search.
			foreach (Alrinex.Objects.ItiDrawObject drawObject in this._itidocument.m_listObjects)
			{
				if (drawObject is Alrinex.Objects.ItiTableLink)
				{
					itiTableLink = (drawObject as Alrinex.Objects.ItiTableLink);
					break;
				}
				if (drawObject is Alrinex.Objects.ItiLabelTable)
				{
					itiLabelTable = (drawObject as Alrinex.Objects.ItiLabelTable);
					break;
				}
				if (drawObject is Alrinex.Objects.ItiGroup)
				{
					foreach (Alrinex.Objects.ItiDrawObject groupObject in ((Alrinex.Objects.ItiGroup)(drawObject)).m_listGroupObject)
					{
						if (groupObject is Alrinex.Objects.ItiTableLink)
						{
							itiTableLink = (groupObject as Alrinex.Objects.ItiTableLink);
							break;
						}
						if (groupObject is Alrinex.Objects.ItiLabelTable)
						{
							itiLabelTable = (groupObject as Alrinex.Objects.ItiLabelTable);
							break;
						}
					}
				}
			}
			// Every rect bound to a column is refreshed and invalidated, top level and one group
			// level deep, whatever its TextMode. A bound rect has TableFieldIndex of 0 or more; -1
			// means unbound, as menuTableInit sets it.
			foreach (Alrinex.Objects.ItiDrawObject drawObject in this._itidocument.m_listObjects)
			{
				if (drawObject is Alrinex.Objects.ItiRect)
				{
					itiRect = (drawObject as Alrinex.Objects.ItiRect);
					if (itiRect.TableFieldIndex >= 0)
					{
						itiRect.Refresh();
						itiRect.Invalidate();
					}
				}
				if (!(drawObject is Alrinex.Objects.ItiGroup))
				{
					continue;
				}
				itiGroup = (drawObject as Alrinex.Objects.ItiGroup);
				foreach (Alrinex.Objects.ItiDrawObject groupObject in itiGroup.m_listGroupObject)
				{
					if (!(groupObject is Alrinex.Objects.ItiRect))
					{
						continue;
					}
					itiRect = (groupObject as Alrinex.Objects.ItiRect);
					if (itiRect.TableFieldIndex < 0)
					{
						continue;
					}
					itiRect.Refresh();
					itiRect.Invalidate();
				}
			}
			this.UpdateToolStrip();
			this.ShowProperty();
			// Without a table link or label table there is nothing more to realign, so the region
			// is released before returning.
			if (itiTableLink == null && itiLabelTable == null)
			{
				region.Dispose();
				return;
			}
			// Priority order: a selected table link, then any label table, then an unselected
			// table link. The unselected link is first shrunk when it has more rows than the
			// sheet.
			if (itiTableLink != null && itiTableLink.SetSelection)
			{
				itiTableLink.BeginRow = itiTableLink.BeginRow;
			}
			else if (itiLabelTable != null)
			{
				itiLabelTable.BeginRow = itiLabelTable.BeginRow;
			}
			else if (itiTableLink != null)
			{
				// Example: a link with m_nNumRows 10 over a sheet of 6 rows becomes 6 rows. With a
				// Region.Height of 300 each step is 50, so m_listHeight holds the cumulative
				// bottoms 50, 100, ... 300. Rows 6 to 9 of the formula sheet then lose their
				// formula and are set to "0" in each column listed in m_listSelectOrder.
				if (itiTableLink.m_nNumRows > ItiApp.MainFrame.GetSpread().Sheets[0].RowCount)
				{
					int mNumRows = itiTableLink.m_nNumRows;
					itiTableLink.m_nNumRows = ItiApp.MainFrame.GetSpread().Sheets[0].RowCount;
					float single = (float)(itiTableLink.Region.Height / itiTableLink.m_nNumRows);
					itiTableLink.m_listHeight.Clear();
					for (int i = 0; i < itiTableLink.m_nNumRows; i++)
					{
						itiTableLink.m_listHeight.Add((i + 1) * single);
					}
					itiTableLink.RegulateItiRectCount();
					itiTableLink.UpdateCellRegion();
					// Command-line processing uses ItiApp's own formula sheet; the interactive
					// path uses the main frame's.
					SheetView mainFrame = (!ItiApp.IsProcessCommandLine ? ItiApp.MainFrame.fpSheetForFormula : ItiApp.fpSheetForFormula);
					for (int j = itiTableLink.m_nNumRows; j < mNumRows; j++)
					{
						for (int k = 0; k < itiTableLink.m_listSelectOrder.Count; k++)
						{
							try
							{
								// m_listSelectOrder holds 1-based column numbers, hence the -1. A
								// failure on one cell is logged and the loop moves on to the next
								// cell.
								mainFrame.SetFormula(j, itiTableLink.m_listSelectOrder[k] - 1, "");
								mainFrame.SetValue(j, itiTableLink.m_listSelectOrder[k] - 1, "0");
							}
							catch (Exception exception)
							{
								ItiApp.WriteBJYLogFile(exception.ToString());
							}
						}
					}
				}
				// Re-runs the BeginRow setter with the row already set, after the resize above.
				itiTableLink.BeginRow = itiTableLink.BeginRow;
			}
			// itiTableLink is preferred when both were found; at least one of them is non-null
			// here because of the earlier return.
			region.Union((itiTableLink != null ? itiTableLink.ClipRegion() : itiLabelTable.ClipRegion()));
			this.Workspace.Invalidate(region);
			region.Dispose();
		}

		/// <summary>
		/// Steps the sheet zoom to the first entry of ItiTableView.m_nlistZoomTable above the
		/// current percentage. For example, with entries 75, 100, 150 in that order and a zoom of
		/// 1.0, 100 is not above 100, so 150 is chosen. When no entry is greater, the shared
		/// m_nIdxZoomTable keeps its previous value, clamped into range, and that zoom is applied.
		/// Acts only when a document is open and the spread has exactly one sheet.
		/// </summary>
		private void menuTableZoomIn_Click(object sender, EventArgs e)
		{
			if (this._itidocument == null || this.fpSpread.Sheets.Count != 1)
			{
				return;
			}
			int nIdxZoomTable = 0;
			while (true)
			{
				if (nIdxZoomTable >= ItiTableView.m_nlistZoomTable.Length)
				{
					break;
				}
				else if (ItiTableView.m_nlistZoomTable[nIdxZoomTable] > Convert.ToInt32(this.fpSpread.ActiveSheet.ZoomFactor * 100f))
				{
					ItiTableView.m_nIdxZoomTable = nIdxZoomTable;
					break;
				}
				else
				{
					nIdxZoomTable++;
				}
			}
			ItiTableView.m_nIdxZoomTable = Math.Max(0, Math.Min(ItiTableView.m_nIdxZoomTable, ItiTableView.m_nlistZoomTable.Length - 1));
			float single = Convert.ToSingle(ItiTableView.m_nlistZoomTable[ItiTableView.m_nIdxZoomTable]);
			this.fpSpread.ActiveSheet.ZoomFactor = single / 100f;
			this.toolStripComboBoxTableZoom.Text = (ItiTableView.m_nlistZoomTable[ItiTableView.m_nIdxZoomTable]).ToString() + "%";
			// With a background image present, the zoom change counts as a document modification.
			if (this._itidocument.BackgroundImage != null)
			{
				this._itidocument.IsModified = true;
			}
			this.UpdateToolStrip();
		}

		/// <summary>
		/// Mirror of zoom in: scans from the last entry down and picks the first one below the
		/// current percentage, with the same fallback and clamping when none is smaller.
		/// </summary>
		private void menuTableZoomOut_Click(object sender, EventArgs e)
		{
			if (this._itidocument == null || this.fpSpread.Sheets.Count != 1)
			{
				return;
			}
			int nIdxZoomTable = ItiTableView.m_nlistZoomTable.Length - 1;
			while (true)
			{
				if (nIdxZoomTable < 0)
				{
					break;
				}
				else if (ItiTableView.m_nlistZoomTable[nIdxZoomTable] < Convert.ToInt32(this.fpSpread.ActiveSheet.ZoomFactor * 100f))
				{
					ItiTableView.m_nIdxZoomTable = nIdxZoomTable;
					break;
				}
				else
				{
					nIdxZoomTable--;
				}
			}
			ItiTableView.m_nIdxZoomTable = Math.Max(0, Math.Min(ItiTableView.m_nIdxZoomTable, ItiTableView.m_nlistZoomTable.Length - 1));
			float single = Convert.ToSingle(ItiTableView.m_nlistZoomTable[ItiTableView.m_nIdxZoomTable]);
			this.fpSpread.ActiveSheet.ZoomFactor = single / 100f;
			this.toolStripComboBoxTableZoom.Text = (ItiTableView.m_nlistZoomTable[ItiTableView.m_nIdxZoomTable]).ToString() + "%";
			if (this._itidocument.BackgroundImage != null)
			{
				this._itidocument.IsModified = true;
			}
			this.UpdateToolStrip();
		}

		/// <summary>
		/// Resets the table to its initial state. If a table link or label table exists, the user
		/// must confirm its removal with OK; Cancel aborts the whole command and leaves the table
		/// as it was.
		/// </summary>
		private void menuTableInit_Click(object sender, EventArgs e)
		{
			if (!this.CanDoOperation(sender))
			{
				return;
			}
			Alrinex.Objects.ItiDrawObject itemTableOrLabel = this.isTableOrLabelObjectExist(true);
			if (itemTableOrLabel != null)
			{
				if (MessageBox.Show(Alrinex.Properties.Resources.MsgDeleteTableLink, Application.ProductName, MessageBoxButtons.OKCancel) != DialogResult.OK)
				{
					return;
				}
				this.RemoveTableObject(itemTableOrLabel);
				this.Workspace.Invalidate();
			}
			this._itidocument.m_itiTable.InitTable();
			// After InitTable, the object viewer's create option goes back to select.
			this._itiobject_viewer.m_itiCreateOption = ItiEnumCreateOption.select;
			bool flag = false;
			Alrinex.Objects.ItiRect itiRect2;
			// Unbinds each top-level Field rect from its column; group members are not visited.
			// TextFormat is read before TableFieldIndex is set to -1 and written back afterwards,
			// so the format in place before unbinding is kept. flag records whether any selected
			// rect or selected check exists at top level, and the property panel is refreshed only
			// then.
			foreach (Alrinex.Objects.ItiDrawObject drawObject in this._itidocument.m_listObjects)
			{
				if (drawObject is Alrinex.Objects.ItiRect)
				{
					itiRect2 = (drawObject as Alrinex.Objects.ItiRect);
					if (itiRect2.TextMode == ItiRectTextMode.Field)
					{
						string textFormat = itiRect2.TextFormat;
						itiRect2.TableFieldIndex = -1;
						itiRect2.TextFormat = textFormat;
						if (itiRect2.SetSelection)
						{
							flag = true;
						}
					}
					else if (itiRect2.SetSelection)
					{
						flag = true;
					}
				}
				if (drawObject is Alrinex.Objects.ItiCheck && drawObject.SetSelection)
				{
					flag = true;
				}
			}
			if (flag)
			{
				this.ShowProperty();
			}
			if (this._itidocument.BackgroundImage != null)
			{
				this._itidocument.IsModified = true;
			}
			this.UpdateToolStrip();
		}

		/// <summary>
		/// Flips m_bSetSeperator and applies it to the table; fpSpread_EditModeOff reads the same
		/// flag when it stores edited text.
		/// </summary>
		private void menuTableUseSeperator_Click(object sender, EventArgs e)
		{
			this._itidocument.m_itiTable.m_bSetSeperator = !this._itidocument.m_itiTable.m_bSetSeperator;
			this._itidocument.m_itiTable.SetSeperator(this._itidocument.m_itiTable.m_bSetSeperator);
			this.UpdateToolStrip();
		}

		/// <summary>
		/// Moves every table link and label table to row nRowIdx and makes that row the sheet's
		/// active row. Unless a table object exists outside book-print mode, it also points rects
		/// at that row and refreshes them.
		/// </summary>
		public void RestoreRowIndex(int nRowIdx)
		{
			// flag becomes true when a table link or label table exists at top level or one level
			// inside a group; the search stops at the first one found.
			bool flag = false;
			Alrinex.Objects.ItiGroup itiGroup = null;
			foreach (Alrinex.Objects.ItiDrawObject itiDrawObject in this._itidocument.m_listObjects)
			{
				if (itiDrawObject is Alrinex.Objects.ItiTableLink)
				{
					flag = true;
				}
				else if (itiDrawObject is Alrinex.Objects.ItiLabelTable)
				{
					flag = true;
				}
				if (itiDrawObject is Alrinex.Objects.ItiGroup)
				{
					itiGroup = (itiDrawObject as Alrinex.Objects.ItiGroup);
					foreach (Alrinex.Objects.ItiDrawObject itiDrawObject1 in itiGroup.m_listGroupObject)
					{
						if (itiDrawObject1 is Alrinex.Objects.ItiTableLink)
						{
							flag = true;
							break;
						}
						if (itiDrawObject1 is Alrinex.Objects.ItiLabelTable)
						{
							flag = true;
							break;
						}
					}
				}
				if (flag)
				{
					break;
				}
			}
			foreach (Alrinex.Objects.ItiDrawObject drawObject in this._itidocument.m_listObjects)
			{
				if (drawObject is Alrinex.Objects.ItiTableLink)
				{
					((Alrinex.Objects.ItiTableLink)drawObject).BeginRow = nRowIdx;
				}
				else if (drawObject is Alrinex.Objects.ItiLabelTable)
				{
					((Alrinex.Objects.ItiLabelTable)drawObject).BeginRow = nRowIdx;
				}
				else if (drawObject is Alrinex.Objects.ItiGroup)
				{
					foreach (Alrinex.Objects.ItiDrawObject groupObject in ((Alrinex.Objects.ItiGroup)drawObject).m_listGroupObject)
					{
						if (groupObject is Alrinex.Objects.ItiTableLink)
						{
							((Alrinex.Objects.ItiTableLink)groupObject).BeginRow = nRowIdx;
						}
						else if (groupObject is Alrinex.Objects.ItiLabelTable)
						{
							((Alrinex.Objects.ItiLabelTable)groupObject).BeginRow = nRowIdx;
						}
					}
				}
			}
			if (this.fpSpread != null && this.fpSpread.ActiveSheet != null)
			{
				this.fpSpread.ActiveSheet.ActiveRowIndex = nRowIdx;
			}
			// Rects are rebound only when no table object was found or the document is in
			// book-print mode; otherwise they keep their row. Inside a group, the first rect met
			// under that condition ends the group's loop, which has the same effect as skipping
			// all its rects. Checks are not touched here.
			foreach (Alrinex.Objects.ItiDrawObject itiDrawObject2 in this._itidocument.m_listObjects)
			{
				if (itiDrawObject2 is Alrinex.Objects.ItiRect)
				{
					if (!(flag && !this._itidocument.m_bIsBookPrintMode))
					{
						((Alrinex.Objects.ItiRect)itiDrawObject2).TableRowIndex = nRowIdx;
						((Alrinex.Objects.ItiRect)itiDrawObject2).Refresh();
					}
					else
					{
						continue;
					}
				}
				else if (itiDrawObject2 is Alrinex.Objects.ItiGroup)
				{
					foreach (Alrinex.Objects.ItiDrawObject itiDrawObject3 in ((Alrinex.Objects.ItiGroup)itiDrawObject2).m_listGroupObject)
					{
						if (!(itiDrawObject3 is Alrinex.Objects.ItiRect))
						{
							continue;
						}
						if (flag && !this._itidocument.m_bIsBookPrintMode)
						{
							break;
						}
						((Alrinex.Objects.ItiRect)itiDrawObject3).TableRowIndex = nRowIdx;
						((Alrinex.Objects.ItiRect)itiDrawObject3).Refresh();
					}
				}
			}
			this.Workspace.Invalidate();
		}

		/// <summary>
		/// Re-evaluates every rect in Formula mode, top level and one group level deep. It repaints
		/// only the union of their clip regions rather than the whole workspace, and each clip
		/// region is disposed once it is merged.
		/// </summary>
		public void FormulaRefresh()
		{
			System.Drawing.Region region = new System.Drawing.Region();
			foreach (Alrinex.Objects.ItiDrawObject drawObject in this._itidocument.m_listObjects)
			{
				if (drawObject is Alrinex.Objects.ItiRect)
				{
					Alrinex.Objects.ItiRect itiRect = (Alrinex.Objects.ItiRect)drawObject;
					if (itiRect.TextMode != Alrinex.Objects.ItiRectTextMode.Formula)
					{
						continue;
					}
					itiRect.Refresh();
					using (System.Drawing.Region clip = itiRect.ClipRegion())
					{
						region.Union(clip);
					}
				}
				else if (drawObject is Alrinex.Objects.ItiGroup)
				{
					foreach (Alrinex.Objects.ItiDrawObject groupObject in ((Alrinex.Objects.ItiGroup)drawObject).m_listGroupObject)
					{
						Alrinex.Objects.ItiRect groupRect = groupObject as Alrinex.Objects.ItiRect;
						if (!(groupObject is Alrinex.Objects.ItiRect) || groupRect.TextMode != Alrinex.Objects.ItiRectTextMode.Formula)
						{
							continue;
						}
						groupRect.Refresh();
						using (System.Drawing.Region clip = groupRect.ClipRegion())
						{
							region.Union(clip);
						}
					}
				}
			}
			this.Workspace.Invalidate(region);
			region.Dispose();
		}

		/// <summary>
		/// Realigns all table-bound objects with the sheet. When bOnlyContents is true, each object
		/// keeps its row and only re-runs its setter or Refresh; when false, each moves to the
		/// sheet's active row. bIsPrint selects the print variant in the else branch.
		/// </summary>
		public void RefreshObjects(bool bIsPrint)
		{
			// The m_itiInBox control is hidden and disabled before any object changes.
			if (this.m_itiInBox.Visible)
			{
				this.m_itiInBox.Enabled = false;
				this.m_itiInBox.Visible = false;
			}
			if (!bIsPrint)
			{
				foreach (Alrinex.Objects.ItiDrawObject drawObject in this._itidocument.m_listObjects)
				{
					if (drawObject is Alrinex.Objects.ItiTableLink)
					{
						if (this.bOnlyContents)
						{
							((Alrinex.Objects.ItiTableLink)drawObject).BeginRow = ((Alrinex.Objects.ItiTableLink)drawObject).BeginRow;
						}
						else
						{
							((Alrinex.Objects.ItiTableLink)drawObject).BeginRow = this.fpSpread.ActiveSheet.ActiveRowIndex;
						}
					}
					else if (drawObject is Alrinex.Objects.ItiLabelTable)
					{
						if (this.bOnlyContents)
						{
							((Alrinex.Objects.ItiLabelTable)drawObject).BeginRow = ((Alrinex.Objects.ItiLabelTable)drawObject).BeginRow;
						}
						else
						{
							((Alrinex.Objects.ItiLabelTable)drawObject).BeginRow = this.fpSpread.ActiveSheet.ActiveRowIndex;
						}
					}
					else if (drawObject is Alrinex.Objects.ItiGroup)
					{
						foreach (Alrinex.Objects.ItiDrawObject groupObject in ((Alrinex.Objects.ItiGroup)drawObject).m_listGroupObject)
						{
							if (groupObject is Alrinex.Objects.ItiTableLink)
							{
								if (this.bOnlyContents)
								{
									((Alrinex.Objects.ItiTableLink)groupObject).BeginRow = ((Alrinex.Objects.ItiTableLink)groupObject).BeginRow;
								}
								else
								{
									((Alrinex.Objects.ItiTableLink)groupObject).BeginRow = this.fpSpread.ActiveSheet.ActiveRowIndex;
								}
							}
							else if (groupObject is Alrinex.Objects.ItiLabelTable)
							{
								if (this.bOnlyContents)
								{
									((Alrinex.Objects.ItiLabelTable)groupObject).BeginRow = ((Alrinex.Objects.ItiLabelTable)groupObject).BeginRow;
								}
								else
								{
									((Alrinex.Objects.ItiLabelTable)groupObject).BeginRow = this.fpSpread.ActiveSheet.ActiveRowIndex;
								}
							}
						}
					}
				}
				// Rects get Refresh. Checks have no Refresh call here, so their TableRowIndex is
				// reassigned instead, using its own value when bOnlyContents is true.
				foreach (Alrinex.Objects.ItiDrawObject itiDrawObject in this._itidocument.m_listObjects)
				{
					if (itiDrawObject is Alrinex.Objects.ItiRect)
					{
						if (this.bOnlyContents)
						{
							((Alrinex.Objects.ItiRect)itiDrawObject).Refresh();
						}
						else
						{
							((Alrinex.Objects.ItiRect)itiDrawObject).TableRowIndex = this.fpSpread.ActiveSheet.ActiveRowIndex;
							((Alrinex.Objects.ItiRect)itiDrawObject).Refresh();
						}
					}
					else if (itiDrawObject is Alrinex.Objects.ItiCheck)
					{
						if (this.bOnlyContents)
						{
							((Alrinex.Objects.ItiCheck)itiDrawObject).TableRowIndex = ((Alrinex.Objects.ItiCheck)itiDrawObject).TableRowIndex;
						}
						else
						{
							((Alrinex.Objects.ItiCheck)itiDrawObject).TableRowIndex = this.fpSpread.ActiveSheet.ActiveRowIndex;
						}
					}
					else if (itiDrawObject is Alrinex.Objects.ItiGroup)
					{
						foreach (Alrinex.Objects.ItiDrawObject itiDrawObject1 in ((Alrinex.Objects.ItiGroup)itiDrawObject).m_listGroupObject)
						{
							if (itiDrawObject1 is Alrinex.Objects.ItiRect)
							{
								if (this.bOnlyContents)
								{
									((Alrinex.Objects.ItiRect)itiDrawObject1).Refresh();
								}
								else
								{
									((Alrinex.Objects.ItiRect)itiDrawObject1).TableRowIndex = this.fpSpread.ActiveSheet.ActiveRowIndex;
									((Alrinex.Objects.ItiRect)itiDrawObject1).Refresh();
								}
							}
							else if (itiDrawObject1 is Alrinex.Objects.ItiCheck)
							{
								if (this.bOnlyContents)
								{
									((Alrinex.Objects.ItiCheck)itiDrawObject1).TableRowIndex = ((Alrinex.Objects.ItiCheck)itiDrawObject1).TableRowIndex;
								}
								else
								{
									((Alrinex.Objects.ItiCheck)itiDrawObject1).TableRowIndex = this.fpSpread.ActiveSheet.ActiveRowIndex;
								}
							}
						}
					}
				}
			}
			else
			{
				// flag is set only by a top-level table link or label table; unlike
				// RestoreRowIndex, group members are not searched.
				bool flag = false;
				foreach (Alrinex.Objects.ItiDrawObject drawObject in this._itidocument.m_listObjects)
				{
					if (drawObject is Alrinex.Objects.ItiTableLink || drawObject is Alrinex.Objects.ItiLabelTable)
					{
						flag = true;
						break;
					}
				}
				// Outside book-print mode, table links and label tables are realigned as on
				// screen; in book-print mode they are left alone.
				foreach (Alrinex.Objects.ItiDrawObject drawObject in this._itidocument.m_listObjects)
				{
					if (drawObject is Alrinex.Objects.ItiTableLink && !this._itidocument.m_bIsBookPrintMode)
					{
						if (this.bOnlyContents)
						{
							((Alrinex.Objects.ItiTableLink)drawObject).BeginRow = ((Alrinex.Objects.ItiTableLink)drawObject).BeginRow;
						}
						else
						{
							((Alrinex.Objects.ItiTableLink)drawObject).BeginRow = this.fpSpread.ActiveSheet.ActiveRowIndex;
						}
					}
					else if (drawObject is Alrinex.Objects.ItiLabelTable && !this._itidocument.m_bIsBookPrintMode)
					{
						if (this.bOnlyContents)
						{
							((Alrinex.Objects.ItiLabelTable)drawObject).BeginRow = ((Alrinex.Objects.ItiLabelTable)drawObject).BeginRow;
						}
						else
						{
							((Alrinex.Objects.ItiLabelTable)drawObject).BeginRow = this.fpSpread.ActiveSheet.ActiveRowIndex;
						}
					}
					else if (drawObject is Alrinex.Objects.ItiGroup)
					{
						foreach (Alrinex.Objects.ItiDrawObject groupObject in ((Alrinex.Objects.ItiGroup)drawObject).m_listGroupObject)
						{
							if (groupObject is Alrinex.Objects.ItiTableLink && !this._itidocument.m_bIsBookPrintMode)
							{
								if (this.bOnlyContents)
								{
									((Alrinex.Objects.ItiTableLink)groupObject).BeginRow = ((Alrinex.Objects.ItiTableLink)groupObject).BeginRow;
								}
								else
								{
									((Alrinex.Objects.ItiTableLink)groupObject).BeginRow = this.fpSpread.ActiveSheet.ActiveRowIndex;
								}
							}
							else if (groupObject is Alrinex.Objects.ItiLabelTable && !this._itidocument.m_bIsBookPrintMode)
							{
								if (this.bOnlyContents)
								{
									((Alrinex.Objects.ItiLabelTable)groupObject).BeginRow = ((Alrinex.Objects.ItiLabelTable)groupObject).BeginRow;
								}
								else
								{
									((Alrinex.Objects.ItiLabelTable)groupObject).BeginRow = this.fpSpread.ActiveSheet.ActiveRowIndex;
								}
							}
						}
					}
				}
				// Rects and checks are updated only when no top-level table object exists or the
				// document is in book-print mode, the reverse of the condition used above for
				// table objects.
				foreach (Alrinex.Objects.ItiDrawObject itiDrawObject2 in this._itidocument.m_listObjects)
				{
					if (itiDrawObject2 is Alrinex.Objects.ItiRect)
					{
						if (flag && !this._itidocument.m_bIsBookPrintMode)
						{
							continue;
						}
						if (this.bOnlyContents)
						{
							((Alrinex.Objects.ItiRect)itiDrawObject2).Refresh();
						}
						else
						{
							((Alrinex.Objects.ItiRect)itiDrawObject2).TableRowIndex = this.fpSpread.ActiveSheet.ActiveRowIndex;
							((Alrinex.Objects.ItiRect)itiDrawObject2).Refresh();
						}
					}
					else if (itiDrawObject2 is Alrinex.Objects.ItiCheck)
					{
						if (flag && !this._itidocument.m_bIsBookPrintMode)
						{
							continue;
						}
						if (this.bOnlyContents)
						{
							((Alrinex.Objects.ItiCheck)itiDrawObject2).TableRowIndex = ((Alrinex.Objects.ItiCheck)itiDrawObject2).TableRowIndex;
						}
						else
						{
							((Alrinex.Objects.ItiCheck)itiDrawObject2).TableRowIndex = this.fpSpread.ActiveSheet.ActiveRowIndex;
						}
					}
					else if (itiDrawObject2 is Alrinex.Objects.ItiGroup)
					{
						foreach (Alrinex.Objects.ItiDrawObject itiDrawObject3 in ((Alrinex.Objects.ItiGroup)itiDrawObject2).m_listGroupObject)
						{
							if (itiDrawObject3 is Alrinex.Objects.ItiRect)
							{
								if (flag && !this._itidocument.m_bIsBookPrintMode)
								{
									continue;
								}
								if (this.bOnlyContents)
								{
									((Alrinex.Objects.ItiRect)itiDrawObject3).Refresh();
								}
								else
								{
									((Alrinex.Objects.ItiRect)itiDrawObject3).TableRowIndex = this.fpSpread.ActiveSheet.ActiveRowIndex;
									((Alrinex.Objects.ItiRect)itiDrawObject3).Refresh();
								}
							}
							else if (itiDrawObject3 is Alrinex.Objects.ItiCheck && (!flag || this._itidocument.m_bIsBookPrintMode))
							{
								if (this.bOnlyContents)
								{
									((Alrinex.Objects.ItiCheck)itiDrawObject3).TableRowIndex = ((Alrinex.Objects.ItiCheck)itiDrawObject3).TableRowIndex;
								}
								else
								{
									((Alrinex.Objects.ItiCheck)itiDrawObject3).TableRowIndex = this.fpSpread.ActiveSheet.ActiveRowIndex;
								}
							}
						}
					}
				}
			}
			// NotRefreshProperty lets a caller suppress the property panel refresh; the workspace
			// is repainted either way.
			if (!this.NotRefreshProperty)
			{
				this.ShowProperty();
			}
			this.Workspace.Invalidate();
		}

		/// <summary>
		/// Returns the first table link or label table in the document, at top level or one group
		/// level deep, or null if there is none. The search runs only when the document has a
		/// background image and at least one object. With bInit false, a label table counts only if
		/// one of its rects has TableFieldIndex of 0 or more; otherwise null is returned. With
		/// bInit true any label table is returned, which is how menuTableInit calls it before
		/// removing the object.
		/// </summary>
		public Alrinex.Objects.ItiDrawObject isTableOrLabelObjectExist(bool bInit)
		{
			Alrinex.Objects.ItiTableLink itiTableLink = null;
			Alrinex.Objects.ItiLabelTable itiLabelTable = null;
			// Reads the document through ItiApp.MainFrame rather than through this instance's own
			// fields.
			if (ItiApp.MainFrame.Document.BackgroundImage != null && ItiApp.MainFrame.Document.m_listObjects.Count > 0)
			{
				foreach (Alrinex.Objects.ItiDrawObject objItiDrawObject in ItiApp.MainFrame.Document.m_listObjects)
				{
					if (objItiDrawObject is Alrinex.Objects.ItiTableLink)
					{
						itiTableLink = (objItiDrawObject as Alrinex.Objects.ItiTableLink);
						break;
					}
					if (objItiDrawObject is Alrinex.Objects.ItiLabelTable)
					{
						itiLabelTable = (objItiDrawObject as Alrinex.Objects.ItiLabelTable);
						break;
					}
					if (objItiDrawObject is Alrinex.Objects.ItiGroup)
					{
						foreach (Alrinex.Objects.ItiDrawObject itiDrawObject in ((Alrinex.Objects.ItiGroup)objItiDrawObject).m_listGroupObject)
						{
							if (itiDrawObject is Alrinex.Objects.ItiTableLink)
							{
								itiTableLink = (itiDrawObject as Alrinex.Objects.ItiTableLink);
								break;
							}
							if (itiDrawObject is Alrinex.Objects.ItiLabelTable)
							{
								itiLabelTable = (itiDrawObject as Alrinex.Objects.ItiLabelTable);
								break;
							}
						}
						// A match inside a group ends the outer search as well.
						if (itiTableLink != null || itiLabelTable != null)
						{
							break;
						}
					}
				}
			}
			if (itiLabelTable != null && !bInit)
			{
				bool flag = false;
				foreach (Alrinex.Objects.ItiRect labelRect in itiLabelTable.m_listRects)
				{
					if (labelRect.TableFieldIndex < 0)
					{
						continue;
					}
					flag = true;
					break;
				}
				if (!flag)
				{
					return null;
				}
				return itiLabelTable;
			}
			if (itiTableLink == null)
			{
				return itiLabelTable;
			}
			return itiTableLink;
		}
	}
}
