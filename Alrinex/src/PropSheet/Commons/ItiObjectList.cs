/*
 * Shows the drawing objects of the main frame's document as grid rows, rebuilt by Restore from a
 * flattened copy of the document's object list. In that copy, top-level groups are replaced by
 * their members, and label-table rects, rect sets and recognition regions are dropped. Rows run in
 * reverse list order, so row r maps to list index Count - r - 1, and every handler that touches an
 * object uses that mapping. Cell edits, the three bulk toggles and selection changes write
 * straight back to the objects and the main frame's view, then repaint. IsLoading is held while
 * Restore or a handler runs, so the grid and check-box events those writes raise return at once.
 * Mouse down, move and up track whether a drag is selecting rows, which Restore reads before
 * moving the current cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alrinex.Extension;
using Alrinex.Extension.ItiDataGrid;
using Alrinex.Objects;
using resources=Jalrelin.resources;

// オブジェクトリスト、オブジェクトの重なり順序 
// Object List and Order of Overlapping Objects

namespace Alrinex.PropSheet.Commons
{
	//=========================================
	// ITIオブジェクトリストクラス
	//=========================================
	internal class ItiObjectList : FormEx
	{
		//--------------------------------------
		// 表示オブジェクトの -別- 
		//--------------------------------------
		private const int nObjectMiniSize = 9;

		//--------------------------------------
		// ロードのフラグ
		//--------------------------------------
		private bool IsLoading = false;

		//--------------------------------------
		// 一覧表示の神オブジェクトリスト
		//--------------------------------------
		private List<ItiDrawObject> _list_objects;

		// Blank 25 x 25 image shared by every fill-column cell
		private readonly Bitmap _blank_image = new Bitmap(25, 25);

		//--------------------------------------
		// ツールチップの文字列
		//--------------------------------------
		public List<string> ToolTipString
		{
			get 
			{
				// Hands out the list object itself, so a caller sees, and can change, the strings
				// gathered by the constructor.
				return this.lstTooltipString;
			}
		}

		//--------------------------------------
		// ドラッグによる複数選択中フラグ
		//--------------------------------------
		private bool? bIsMultiSelectByDrag = null;

		//--------------------------------------
		// ツールチップ文字列保持用リスト
		//--------------------------------------
		private List<string> lstTooltipString = new List<string>();

		//=================================================================
		// コンストラクタ
		//=================================================================
		public ItiObjectList()
		{
			// Must run first: it creates pnObjList, its child controls and ObjectListToolTip,
			// which the loop below reads.
			InitializeComponent();

			//----------------------------------------------
			// 顧客マニュアルリンク用メッセージIDの設定
			//----------------------------------------------
			this.m_strStatus = "USER_MESSAGE_OBJECTLIST";

			//----------------------------------------------
			// ツールチップの文字列を登録
			//----------------------------------------------
			foreach (Control ctrl in this.pnObjList.Controls)
			{
				// Strings are stored in pnObjList.Controls order, the order the controls were
				// added in InitializeComponent, so an index into ToolTipString lines up with that
				// child order.
				this.lstTooltipString.Add(this.ObjectListToolTip.GetToolTip(ctrl));
			}
		}

		//=================================================================
		// ロードイベントハンドラー
		//=================================================================
		private void ItiObjectList_Load(object sender, EventArgs e)
		{
			// Builds the rows when the window first loads; with no open document Restore returns
			// without touching the grid.
			Restore();
		}

		//=================================================================
		// VisibleChangedイベントハンドラー
		//=================================================================
		private void ItiObjectList_VisibleChanged(object sender, EventArgs e)
		{
			// Showing or hiding the window rechecks whether the placeholder scroll bar is needed.
			RefreshGhostVScrollBar();
		}

		//=================================================================
		// ゴーストスクロールバーの再表示
		//=================================================================
		public void RefreshGhostVScrollBar()
		{
			// Shows the disabled ghostVScrollBar over the grid's right edge while the grid's own
			// vertical bar is hidden, and hides it once the real bar appears; when the two already
			// agree, a call changes nothing.
			if (!dataGridView.bVScrollVisible && !ghostVScrollBar.Visible)
			{
				this.ghostVScrollBar.Visible = true;

				// Placed inside the grid's 1-pixel border on the right: with the designer's grid
				// at (0, 32), 304 wide and 350 high, and a reported bar width of 17, X = 0 + 304 -
				// 17 - 1 = 286 and Y = 33, and the size below comes to 17 x 348.
				this.ghostVScrollBar.Location = new Point(this.dataGridView.Location.X + this.dataGridView.Size.Width - dataGridView.iVScrollSize.Width - 1, this.dataGridView.Location.Y + 1);
				this.ghostVScrollBar.Size = new Size(this.dataGridView.iVScrollSize.Width, this.dataGridView.Height - 2);
			}
			else if (dataGridView.bVScrollVisible && ghostVScrollBar.Visible)
			{
				this.ghostVScrollBar.Visible = false;
			}
		}

		//=================================================================
		// リストの再構成
		//=================================================================
		public void Restore()
		{
			//--------------------------------
			// ドキュメントがなければ何もしない
			//--------------------------------
			if (ItiApp.MainFrame.Document == null)
			{
				return;
			}

			//--------------------------------
			// ロードフラグを立てる
			//--------------------------------
			IsLoading = true;

			//--------------------------------
			// 一覧表示リストに現在のオブジェクトリストをコピーし、グループの下に所属するオブジェクトに置き換え
			//--------------------------------
			if (this._list_objects == null)
			{
				// The same list instance is reused across calls; it is only allocated by the first
				// Restore.
				this._list_objects = new List<ItiDrawObject>();
			}
			else
			{
				this._list_objects.Clear();
			}
			// Starts as a copy of the document's top-level list; the loop walks the document's
			// list rather than this copy, so removing and inserting here never disturbs the
			// iteration.
			this._list_objects.AddRange(ItiApp.MainFrame.Document.m_listObjects);
			int nObjIndex;
			foreach (ItiDrawObject obj in ItiApp.MainFrame.Document.m_listObjects)
			{
				// Rects belonging to a label table get no row of their own; the fix and
				// transparency handlers reach them through their table.
				if (obj is ItiRect && ((ItiRect)obj).IsInLabelTable)
				{
					this._list_objects.Remove(obj);
				}
				else if (obj is ItiGroup)
				{
					// A group is replaced in place by its members, which keep its position in the
					// order: a document list [A, G{B, C}, D] becomes [A, B, C, D]. Only top-level
					// groups are flattened, and the inserted members are not filtered again.
					nObjIndex = this._list_objects.IndexOf(obj);
					this._list_objects.Remove(obj);
					this._list_objects.InsertRange(nObjIndex, ((ItiGroup)obj).m_listGroupObject);
				}
				else if (obj is ItiRectSet)
				{
					this._list_objects.Remove(obj);
				}
				//文字認識未対応の場合、文字認識エリアがオブジェクトリストに表示されるのでそれの対策
				else if (obj is ItiRecogRegion)
				{
					this._list_objects.Remove(obj);
				}
			}

			//--------------------------------
			// 一覧表示をいったんクリアする
			//--------------------------------
			if (this._list_objects.Count < 1)
			{
				// With nothing to list, every row is deselected while the flag blocks the
				// selection handler; then the rows, order buttons and bulk toggles are cleared and
				// disabled.
				this.IsLoading = true;
				for (int i = 0; i < this.dataGridView.Rows.Count; i++)
				{
					this.dataGridView.Rows[i].Selected = false;
				}
				this.RefreshGhostVScrollBar();
				this.dataGridView.Rows.Clear();
				this.btnMoveUp.Enabled = false;
				this.btnMoveDown.Enabled = false;
				this.chkPrintAll.Enabled = false;
				this.chkPrintAll.Checked = false;
				this.chkFixAll.Enabled = false;
				this.chkFixAll.Checked = false;
				this.chkClaryAll.Enabled = false;
				this.chkClaryAll.Checked = false;
				this.IsLoading = false;
				return;
			}

			// Print-all is enabled only if some listed object is a rect, image or check, the only
			// types the print handlers change; transparency also counts table links and label
			// tables holding at least one rect.
			bool bIsPrintAllRequired = false;
			bool bIsClarityAllRequired = false;
			foreach (ItiDrawObject obj in this._list_objects)
			{
				if (!bIsPrintAllRequired)
				{
					if (obj is ItiRect || obj is ItiImage || obj is ItiCheck)
						bIsPrintAllRequired = true;
				}
				if (!bIsClarityAllRequired)
				{
					if (obj is ItiRect || obj is ItiImage || obj is ItiCheck || obj is ItiTableLink
						|| obj is ItiLabelTable && ((ItiLabelTable)obj).m_listRects.Count > 0)
						bIsClarityAllRequired = true;
				}
			}
			// Locking applies to every type, so the bulk fix toggle is always enabled once the
			// list has entries.
			bool bIsFixAllRequired = true;
			this.chkPrintAll.Enabled = bIsPrintAllRequired;
			this.chkFixAll.Enabled = bIsFixAllRequired;
			this.chkClaryAll.Enabled = bIsClarityAllRequired;
			// Setting RowCount keeps existing rows and their cells and only adds or removes rows
			// at the end, so the loop below rewrites each row's cells.
			this.dataGridView.RowCount = this._list_objects.Count;

			//------------------------------
			// 選択してるオブジェクトにカーソルを移動させる。もし１つ以上選択しているなら一番最初に作成されたオブジェクトにカーソルを移動
			//------------------------------
			FarPoint.Win.Spread.FpSpread fps = ItiApp.MainFrame.GetSpread();

			// fps may be null; the field-label lookups check for it. These three flags start true
			// and are ANDed per object to decide whether each bulk toggle shows one common state.
			bool bIsPrintTheSame = true;
			bool bIsFixTheSame = true;
			bool bIsClarityTheSame = true;
			// Reference for the print toggle: IsPrinted of list index 0 (the bottom row) when it
			// can print, otherwise false. Every printable object must match it for the toggle to
			// show a plain checked or unchecked state.
			bool bFirstObjectPrint = _list_objects[0] is ItiRect || _list_objects[0] is ItiCheck || _list_objects[0] is ItiImage ? _list_objects[0].IsPrinted : false;
			int nFirstObjIndex = -1;
			bool bIsScrolled = false;
			// When a selected object is a rect inside a label table, that table is marked as
			// selecting and bIsScrolled is set early, so the loop below marks rows but never moves
			// the current cell.
			foreach (ItiDrawObject obj in ItiApp.MainFrame.View.SelctedObjectAll)
			{
				if (obj is ItiRect && obj.m_bIsSelecting && ((ItiRect)obj).IsInLabelTable)
				{
					bIsScrolled = true;
					ItiApp.MainFrame.ForcedEdit_LabelTable.m_bIsSelecting = true;
					break;
				}
			}
			// Rows are filled in reverse list order, row = Count - index - 1: with 4 objects, list
			// index 3 goes to row 0 and index 0 to row 3.
			for (nObjIndex = this._list_objects.Count - 1; nObjIndex >= 0; nObjIndex--)
			{
				nFirstObjIndex = this._list_objects.Count - nObjIndex - 1;

				if (this._list_objects[nObjIndex].m_bIsSelecting)
				{
					this.dataGridView.Rows[nFirstObjIndex].Selected = true;
					if (!bIsScrolled)
					{
						bIsScrolled = true;
						// The current cell moves only to the first selected row met, which is the
						// topmost, and only when no drag selection is running (flag null or
						// false).
						if (!this.bIsMultiSelectByDrag.HasValue || !this.bIsMultiSelectByDrag.Value)
						{
							this.dataGridView.CurrentCell = this.dataGridView.Rows[nFirstObjIndex].Cells[0];
						}
					}
				}
				else
				{
					// Rows are reused from the previous call, so unselected objects must be
					// deselected explicitly.
					this.dataGridView.Rows[nFirstObjIndex].Selected = false;
				}

				//------------------------------
				// 一覧表示リストの同位置にあるオブジェクトをスキャンしてグリッドビューの情報を構築
				//------------------------------
				ItiDataGridLabelBCell cell = this.dataGridView.Rows[nFirstObjIndex].Cells[0] as ItiDataGridLabelBCell;
				ItiDataGridLabelBCell.ITILABEL_CELL_VALUE cell_value = new ItiDataGridLabelBCell.ITILABEL_CELL_VALUE();

				// Column 0 takes a label-cell value made of the object's name, its type and the
				// field label set below.
				cell_value.OBJECT_NAME = this._list_objects[nObjIndex].Name;
				cell_value.TYPE = ItiDrawObject.GetObjectType(this._list_objects[nObjIndex].GetType());
				this.dataGridView.Rows[nFirstObjIndex].Cells[2].Value = this._list_objects[nObjIndex].SetLockRegion;
				this.dataGridView.Rows[nFirstObjIndex].Cells[2].ToolTipText = "オブジェクトの固定ON/OFFを切り替えます。";
				// Every object has a lock cell, and the bulk fix toggle shows checked only when
				// all of them are locked.
				bIsFixTheSame = bIsFixTheSame && this._list_objects[nObjIndex].SetLockRegion;

				if (this._list_objects[nObjIndex] is ItiRect)
				{
					// A field label is looked up only when the Spread control exists, has exactly
					// one sheet and the rect is bound to a column index above zero; otherwise the
					// label stays empty.
					if (fps != null && fps.Sheets.Count == 1 && ((ItiRect)this._list_objects[nObjIndex]).TableFieldIndex > 0)
					{
						try
						{
							cell_value.FIELD_LABEL = fps.Sheets[0].Columns.Get(((ItiRect)this._list_objects[nObjIndex]).TableFieldIndex).Label;
							if (cell_value.FIELD_LABEL.Length < 1)
							{
								// An empty column Label falls back to the value of header row 0 in
								// that column.
								cell_value.FIELD_LABEL = (string)fps.Sheets[0].ColumnHeader.Cells.Get(0, ((ItiRect)this._list_objects[nObjIndex]).TableFieldIndex).Value;
							}
						}
						catch (Exception ex)
						{
							ex.Message.ToString();
							// If the Spread lookup throws, the label becomes a column letter
							// counted from A: TableFieldIndex 3 gives 'A' + 3 - 1 = 'C'.
							cell_value.FIELD_LABEL = new string((Char)(((int)'A') + ((ItiRect)this._list_objects[nObjIndex]).TableFieldIndex - 1), 1);
						}
					}
					else
					{
						cell_value.FIELD_LABEL = "";
					}
					// Rects get print, lock and transparency cells, and their print and
					// transparency states feed the bulk toggle comparisons.
					this.dataGridView.Rows[nFirstObjIndex].Cells[1].Value = this._list_objects[nObjIndex].IsPrinted;
					bIsPrintTheSame = bIsPrintTheSame && this._list_objects[nObjIndex].IsPrinted == bFirstObjectPrint;
					this.dataGridView.Rows[nFirstObjIndex].Cells[1].ToolTipText = "オブジェクトの印刷対象ON/OFFを切り替えます。";
					this.dataGridView.Rows[nFirstObjIndex].Cells[3].Value = this._list_objects[nObjIndex].IsNoBackColor;
					bIsClarityTheSame = bIsClarityTheSame && this._list_objects[nObjIndex].IsNoBackColor;
					this.dataGridView.Rows[nFirstObjIndex].Cells[3].ToolTipText = "オブジェクトの背景透過ON/OFFを切り替えます。";
				}
				else if (this._list_objects[nObjIndex] is ItiCheck)
				{
					// Same lookup as for rects but without the try/catch, so an exception from the
					// Spread calls propagates out of Restore.
					if (fps != null && fps.Sheets.Count == 1 && ((ItiCheck)this._list_objects[nObjIndex]).TableFieldIndex > 0)
					{
						cell_value.FIELD_LABEL = fps.Sheets[0].Columns.Get(((ItiCheck)this._list_objects[nObjIndex]).TableFieldIndex).Label;
						if (cell_value.FIELD_LABEL.Length < 1)
						{
							cell_value.FIELD_LABEL = (string)fps.Sheets[0].ColumnHeader.Cells.Get(0, ((ItiCheck)this._list_objects[nObjIndex]).TableFieldIndex).Value;
						}
					}
					else
					{
						cell_value.FIELD_LABEL = "";
					}
					this.dataGridView.Rows[nFirstObjIndex].Cells[1].Value = this._list_objects[nObjIndex].IsPrinted;
					this.dataGridView.Rows[nFirstObjIndex].Cells[1].ToolTipText = "オブジェクトの印刷対象ON/OFFを切り替えます。";
					bIsPrintTheSame = bIsPrintTheSame && this._list_objects[nObjIndex].IsPrinted == bFirstObjectPrint;
					this.dataGridView.Rows[nFirstObjIndex].Cells[3].Value = this._list_objects[nObjIndex].IsNoBackColor;
					bIsClarityTheSame = bIsClarityTheSame && this._list_objects[nObjIndex].IsNoBackColor;
					this.dataGridView.Rows[nFirstObjIndex].Cells[3].ToolTipText = "オブジェクトの背景透過ON/OFFを切り替えます。";
				}
				else
				{
					cell_value.FIELD_LABEL = "";
					// Among the remaining types only images carry a print flag; shapes, table
					// links, label tables and others get a null print value.
					if (this._list_objects[nObjIndex] is ItiImage)
					{
						this.dataGridView.Rows[nFirstObjIndex].Cells[1].Value = this._list_objects[nObjIndex].IsPrinted;
						bIsPrintTheSame = bIsPrintTheSame && this._list_objects[nObjIndex].IsPrinted == bFirstObjectPrint;
						this.dataGridView.Rows[nFirstObjIndex].Cells[1].ToolTipText = "オブジェクトの印刷対象ON/OFFを切り替えます。";
					}
					else
					{
						this.dataGridView.Rows[nFirstObjIndex].Cells[1].Value = null;
					}
					// Transparency applies to images, table links and label tables that contain
					// rects; other types get a null value in column 3.
					if (this._list_objects[nObjIndex] is ItiImage || this._list_objects[nObjIndex] is ItiTableLink
						|| this._list_objects[nObjIndex] is ItiLabelTable && ((ItiLabelTable)this._list_objects[nObjIndex]).m_listRects.Count > 0)
					{
						this.dataGridView.Rows[nFirstObjIndex].Cells[3].Value = this._list_objects[nObjIndex].IsNoBackColor;
						bIsClarityTheSame = bIsClarityTheSame && this._list_objects[nObjIndex].IsNoBackColor;
						this.dataGridView.Rows[nFirstObjIndex].Cells[3].ToolTipText = "オブジェクトの背景透過ON/OFFを切り替えます。";
					}
					else
					{
						this.dataGridView.Rows[nFirstObjIndex].Cells[3].Value = null;
					}
				}

				cell.Value = cell_value;
				// The first matching test in this order decides the type icon of the name cell.
				if (this._list_objects[nObjIndex] is ItiRect)
				{
					cell.ButtonImage = Jalrelin.resources.Properties.Resources.TypeText;
				}
				else if (this._list_objects[nObjIndex] is ItiShape)
				{
					cell.ButtonImage = Jalrelin.resources.Properties.Resources.TypeShape;
				}
				else if (this._list_objects[nObjIndex] is ItiCheck)
				{
					cell.ButtonImage = Jalrelin.resources.Properties.Resources.TypeCheckMark;
				}
				else if (this._list_objects[nObjIndex] is ItiTableLink)
				{
					cell.ButtonImage = Jalrelin.resources.Properties.Resources.TypeTable;
				}
				else if (this._list_objects[nObjIndex] is ItiImage)
				{
					cell.ButtonImage = Jalrelin.resources.Properties.Resources.TypeImage;
				}
				else if (this._list_objects[nObjIndex] is ItiLabelTable)
				{
					cell.ButtonImage = Jalrelin.resources.Properties.Resources.TypeLabel;
				}

				// Columns 1 to 3 always get their button images, even where their value was set to
				// null above.
				ItiDataGridButtonCell cell1 = this.dataGridView.Rows[nFirstObjIndex].Cells[1] as ItiDataGridButtonCell;
				cell1.ButtonImage = Jalrelin.resources.Properties.Resources.ObjectPrint;
				ItiDataGridButtonCell cell2 = this.dataGridView.Rows[nFirstObjIndex].Cells[2] as ItiDataGridButtonCell;
				cell2.ButtonImage = Jalrelin.resources.Properties.Resources.ObjectFix;
				ItiDataGridButtonCell cell3 = this.dataGridView.Rows[nFirstObjIndex].Cells[3] as ItiDataGridButtonCell;
				cell3.ButtonImage = Jalrelin.resources.Properties.Resources.ObjectTransparent;

				// Column 4 is the fill column: every row gets an empty label value and a blank 25
				// x 25 bitmap there.
				ItiDataGridLabelBCell cell4 = this.dataGridView.Rows[nFirstObjIndex].Cells[4] as ItiDataGridLabelBCell;
				ItiDataGridLabelBCell.ITILABEL_CELL_VALUE cell_value1 = new ItiDataGridLabelBCell.ITILABEL_CELL_VALUE();
				cell_value1.OBJECT_NAME = "";
				cell_value1.TYPE = default(ItiDataGridLabelBCell.OBJECT_TYPE);
				cell4.Value = cell_value1;
				cell4.ButtonImage = this._blank_image;
			}

			//--------------------------------
			// ボタン類の書き換え
			//--------------------------------
			if (this.dataGridView.SelectedRows.Count > 1) this.btnMoveUp.Enabled = this.btnMoveDown.Enabled = false;
			else if (this.dataGridView.SelectedRows.Count == 1)
			{
				// Reordering is offered only for exactly one selected row: up is disabled on row
				// 0, down on the last row, and any multiple or empty selection disables both.
				this.btnMoveUp.Enabled = this.dataGridView.SelectedRows[0].Index > 0;
				this.btnMoveDown.Enabled = this.dataGridView.SelectedRows[0].Index < this.dataGridView.RowCount - 1;
			}
			else
				this.btnMoveUp.Enabled = this.btnMoveDown.Enabled = false;

			chkPrintAll.CheckState = bIsPrintTheSame ? (bFirstObjectPrint ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate;
			// These assignments run with IsLoading still set, so the CheckedChanged handlers
			// return at once instead of rewriting every object. The print toggle set just above
			// shows Indeterminate when printable objects differ; transparency is only checked
			// while its toggle is enabled.
			chkFixAll.Checked = bIsFixTheSame;
			chkClaryAll.Checked = chkClaryAll.Enabled ? bIsClarityTheSame : false;

			//--------------------------------
			// スクロールバーの状態を再表示
			//--------------------------------
			this.RefreshGhostVScrollBar();

			//--------------------------------
			// ロードフラグを解除
			//--------------------------------
			IsLoading = false;
		}


		//////////////////////////////////// 順序制御イベント ////////////////////////////////////
		//[以下] - 順序制御イベント

		//=================================================================
		// オブジェクトを前面に移動する
		//=================================================================
		private void btnMoveUp_Click(object sender, EventArgs e)
		{
			// Reorders through the main frame, then rebuilds the rows so they show the new order
			// and selection.
			ItiApp.MainFrame.Object_Order_Front();
			Restore();
		}

		//=================================================================
		// オブジェクトを背面に移動する
		//=================================================================
		private void btnMoveDown_Click(object sender, EventArgs e)
		{
			ItiApp.MainFrame.Object_Order_Back();
			Restore();
		}

		//=================================================================
		// 全体印刷設定切り替え
		//=================================================================
		private void chkPrintAll_CheckedChanged(object sender, EventArgs e)
		{
			//--------------------------------
			// 処理中ならエントリしない
			//--------------------------------
			if (IsLoading) return;

			//--------------------------------
			// 処理開始
			//--------------------------------
			this.IsLoading = true;
			// Only rects, checks and images change; any state other than Checked, including
			// Indeterminate, writes false.
			for (int i = 0; i < this._list_objects.Count; i++)
			{
				if (this._list_objects[i] is ItiRect || this._list_objects[i] is ItiCheck || this._list_objects[i] is ItiImage)
				{
					this._list_objects[i].IsPrinted = (this.chkPrintAll.CheckState == CheckState.Checked);
				}
			}
			// The document is marked modified, then the toolbar, workspace and property view are
			// refreshed through the main frame; any grid or toggle event raised meanwhile is
			// ignored because IsLoading is still set.
			ItiApp.MainFrame.Document.IsModified = true;
			ItiApp.MainFrame.UpdateToolStrip();
			ItiApp.MainFrame.Workspace.Invalidate();
			ItiApp.MainFrame.ShowProperty();
			this.IsLoading = false;
		}

		//=================================================================
		// 全体固定ロック切り替え
		//=================================================================
		private void chkFixAll_CheckedChanged(object sender, EventArgs e)
		{
			//--------------------------------
			// 処理中ならエントリしない
			//--------------------------------
			if (IsLoading) return;

			//--------------------------------
			// 処理開始
			//--------------------------------
			this.IsLoading = true;
			for (int i = 0; i < this._list_objects.Count; i++)
			{
				// Restore already flattened top-level groups, so this branch meets only groups
				// that were themselves group members; their members are locked too.
				if (this._list_objects[i] is ItiGroup) //グループの場合は配下に所属するデータも書き換え
				{
					ItiGroup obj_group = (ItiGroup)this._list_objects[i];
					foreach (ItiDrawObject obj in obj_group.m_listGroupObject)
					{
						obj.SetLockRegion = (this.chkFixAll.CheckState == CheckState.Checked);
					}
				}
				else if (this._list_objects[i] is ItiLabelTable) //ラベルテーブルの場合は配下に所属するデータも書き換え
				{
					// Label-table rects were left out of the list, so they are reached here
					// through their table.
					ItiLabelTable obj_table = (ItiLabelTable)this._list_objects[i];
					foreach (ItiRect obj in obj_table.m_listRects)
					{
						obj.SetLockRegion = (this.chkFixAll.CheckState == CheckState.Checked);
					}
				}
				// Every listed object is set as well, including the group or table itself.
				this._list_objects[i].SetLockRegion = (this.chkFixAll.CheckState == CheckState.Checked);
			}

			//--------------------------------
			// データの更新
			//--------------------------------
			ItiApp.MainFrame.Document.IsModified = true;
			ItiApp.MainFrame.UpdateToolStrip();
			ItiApp.MainFrame.Workspace.Invalidate();
			ItiApp.MainFrame.ShowProperty();
			this.IsLoading = false;
		}

		//=================================================================
		// 全体背景透明設定切り替え
		//=================================================================
		private void chkClaryAll_CheckedChanged(object sender, EventArgs e)
		{
			//--------------------------------
			// 処理中ならエントリしない
			//--------------------------------
			if (IsLoading) return;

			//--------------------------------
			// 処理開始
			//--------------------------------
			this.IsLoading = true;
			// Same type filter as the per-row transparency cell: rects, images, checks and table
			// links.
			for (int i = 0; i < this._list_objects.Count; i++)
			{
				if (this._list_objects[i] is ItiRect || this._list_objects[i] is ItiImage || this._list_objects[i] is ItiCheck || this._list_objects[i] is ItiTableLink)
				{
					this._list_objects[i].IsNoBackColor = (this.chkClaryAll.CheckState == CheckState.Checked);
				}
				// A label table and each of its rects take the new state; unlike the row cell,
				// this applies even to a table with no rects.
				if (this._list_objects[i] is ItiLabelTable) //ラベルテーブルの場合は配下に所属するデータも書き換え
				{
					this._list_objects[i].IsNoBackColor = (this.chkClaryAll.CheckState == CheckState.Checked);
					ItiLabelTable obj_table = this._list_objects[i] as ItiLabelTable;
					foreach (ItiRect obj in obj_table.m_listRects)
					{
						obj.IsNoBackColor = (this.chkClaryAll.CheckState == CheckState.Checked);
					}
				}
			}

			//--------------------------------
			// データの更新
			//--------------------------------
			ItiApp.MainFrame.Document.IsModified = true;
			ItiApp.MainFrame.UpdateToolStrip();
			ItiApp.MainFrame.Workspace.Invalidate();
			ItiApp.MainFrame.ShowProperty();
			this.IsLoading = false;
		}

		//=================================================================
		// 直接オブジェクトの選択が変更された
		//=================================================================
		private void dataGridView_SelectionChanged(object sender, EventArgs e)
		{
			//--------------------------------
			// 処理中ならエントリしない
			//--------------------------------
			// Mono の DataGridView は破棄時に選択を解除してこのイベントを起こす（文書を閉じた後）
			if (this.IsLoading || ItiApp.MainFrame == null || ItiApp.MainFrame.View == null) return;
			// Held until every exit, including the early return below, so ClearSelection and the
			// row selections made here do not re-enter this handler.
			this.IsLoading = true;

			//--------------------------------
			// ここで選択されたものは、オブジェクトリストのもの
			//--------------------------------
			//------------------
			// 先に届出印選択エリアの処理をしてしまう
			//------------------
			if (ItiApp.MainFrame.View.ObjectCount > 0
				&& ItiApp.MainFrame.View.SelctedObject is ItiRectSet)
			{
				// When the view's current selection is a rect set, its dialog function runs first;
				// the single selected row, if there is one, is remembered before that call.
				int _nObjIndex = -1;
				if (this.dataGridView.SelectedRows.Count == 1)
				{
					_nObjIndex = this.dataGridView.SelectedRows[0].Index;
				}
				ItiRectSet obj_set = (ItiRectSet)ItiApp.MainFrame.View.SelctedObject;
				if (!ItiApp.MainFrame.View.RectSetDlgFunction(sender, obj_set))
				{
					// A false result drops the grid selection and leaves without touching the
					// view's selection.
					this.dataGridView.ClearSelection();
					this.IsLoading = false;
					return;
				}
				else
				{
					if (_nObjIndex != -1)
					{
						this.dataGridView.ClearSelection();
						// Otherwise the remembered row is shifted by the set's rows times columns
						// and selected instead: for a 2 x 3 set, row 1 becomes row 1 + 6 = 7.
						this.dataGridView.Rows[_nObjIndex + (obj_set).m_nNumRows * (obj_set).m_nNumColumns].Selected = true;
					}
				}
			}
			// A label table being edited is returned to normal, and the view's creation mode to
			// select, before the selection is rebuilt.
			if (ItiApp.MainFrame.ForcedEdit_LabelTable != null && ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
			{
				ItiApp.MainFrame.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
				ItiApp.MainFrame.View.m_itiCreateOption = ItiEnumCreateOption.select;
			}

			//------------------
			// グリッドに表示されている選択オブジェクトだけを使用するため、現在の選択オブジェクトを一度リセットして必要なものだけを一覧表示から再取得
			//------------------
			ItiApp.MainFrame.View.ClearSelectObjectList(sender);
			// The view's selection is rebuilt from the grid: each selected row maps back by Count
			// - row - 1, so with 5 objects row 0 is list index 4.
			foreach (DataGridViewRow selectedRow in this.dataGridView.SelectedRows)
			{
				int nIndex = this._list_objects.Count - selectedRow.Index - 1;
				ItiApp.MainFrame.View.SelctedObjectAll.Add(this._list_objects[nIndex]);
				//m_bIsSelectingの代入と再描画を同時にしてしまい再描画の２重呼び出しを防ぐ
				this._list_objects[nIndex].SetSelection = true;
			}
			ItiApp.MainFrame.Workspace.Invalidate();
			ItiApp.MainFrame.ShowProperty();
			this.IsLoading = false;
		}

		//=================================================================
		// 直接オブジェクトのオブジェクト名、各属性情報、配置情報が手動変更された
		//=================================================================
		private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Ignored while IsLoading is set by Restore, the bulk toggles or selection handling;
			// only user edits reach the objects.
			if (this.IsLoading) return;

			//--------------------------------
			// オブジェクトがなければ何もせず終了
			//--------------------------------
			if (_list_objects == null || _list_objects.Count < 1) return;

			//--------------------------------
			// ここで編集されたセルの行からオブジェクトを特定する
			//--------------------------------
			int nObjIndex = this._list_objects.Count - e.RowIndex - 1;
			// The edited row maps back to its object by the same reversed index as in Restore.
			// Column 3 is transparency, 2 is lock and 1 is print, each applied to the same types
			// as the matching bulk toggle, with groups and label tables passing the value to their
			// members.
			if (e.ColumnIndex == 3) //--> 背景透過設定
			{
				if (this._list_objects[nObjIndex] is ItiRect || this._list_objects[nObjIndex] is ItiCheck || this._list_objects[nObjIndex] is ItiImage || this._list_objects[nObjIndex] is ItiTableLink)
				{
					this._list_objects[nObjIndex].IsNoBackColor = (bool)this.dataGridView.Rows[e.RowIndex].Cells[3].Value;
				}
				if (this._list_objects[nObjIndex] is ItiLabelTable) //ラベルテーブルの場合は配下に所属するデータも書き換え
				{
					this._list_objects[nObjIndex].IsNoBackColor = (bool)this.dataGridView.Rows[e.RowIndex].Cells[3].Value;
					ItiLabelTable obj_table = this._list_objects[nObjIndex] as ItiLabelTable;
					foreach (ItiRect obj in obj_table.m_listRects)
					{
						obj.IsNoBackColor = (bool)this.dataGridView.Rows[e.RowIndex].Cells[3].Value;
					}
				}
			}
			else if (e.ColumnIndex == 2) //-->　固定設定
			{
				if (this._list_objects[nObjIndex] is ItiGroup) //グループの場合は配下に所属するデータも書き換え
				{
					ItiGroup obj_group = (ItiGroup)this._list_objects[nObjIndex];
					foreach (ItiDrawObject obj in obj_group.m_listGroupObject)
					{
						obj.SetLockRegion = (bool)this.dataGridView.Rows[e.RowIndex].Cells[2].Value;
					}
				}
				else if (this._list_objects[nObjIndex] is ItiLabelTable) //ラベルテーブルの場合は配下に所属するデータも書き換え
				{
					ItiLabelTable obj_table = (ItiLabelTable)this._list_objects[nObjIndex];
					foreach (ItiRect obj in obj_table.m_listRects)
					{
						obj.SetLockRegion = (bool)this.dataGridView.Rows[e.RowIndex].Cells[2].Value;
					}
				}
				// The object itself is locked after any members.
				this._list_objects[nObjIndex].SetLockRegion = (bool)this.dataGridView.Rows[e.RowIndex].Cells[2].Value;
			}
			else if (e.ColumnIndex == 1) //--> 印刷対象
			{
				if (this._list_objects[nObjIndex] is ItiRect || this._list_objects[nObjIndex] is ItiCheck || this._list_objects[nObjIndex] is ItiImage)
				{
					this._list_objects[nObjIndex].IsPrinted = (bool)this.dataGridView.Rows[e.RowIndex].Cells[1].Value;
				}
			}
			// Any edit that gets past the guards, in any column, marks the document modified and
			// refreshes the main frame; unlike the other handlers, this one does not set
			// IsLoading.
			ItiApp.MainFrame.Document.IsModified = true;
			ItiApp.MainFrame.UpdateToolStrip();
			ItiApp.MainFrame.Workspace.Invalidate();
			ItiApp.MainFrame.ShowProperty();
		}

		//=================================================================
		// 一覧の領域がリサイズされた場合スクロールバーの状態を再描画
		//=================================================================
		private void dataGridView_Resize(object sender, EventArgs e)
		{
		    // Resizing can show or hide the grid's own bar, so the placeholder is rechecked.
		    RefreshGhostVScrollBar();
		}

		//=================================================================
		// データグリッドビューにフォーカスされたので、フォーカスしてることを記録
		//=================================================================
		private void dataGridView_Enter(object sender, EventArgs e)
		{
			if (ItiApp.MainFrame.Document != null)
			{
				// Records on the document that the list has focus; Leave clears it, and both skip
				// when no document is open.
				ItiApp.MainFrame.Document.m_bObjListFocused = true;
			}
		}

		//=================================================================
		// データグリッドビューのフォーカスが外れたので、フォーカスしてないことを記録
		//=================================================================
		private void dataGridView_Leave(object sender, EventArgs e)
		{
			if (ItiApp.MainFrame.Document != null)
			{
				ItiApp.MainFrame.Document.m_bObjListFocused = false;
			}
		}

		//=================================================================
		// データグリッドビューのマウスダウン
		//=================================================================
		private void dataGridView_MouseDown(object sender, MouseEventArgs e)
		{
			//データグリッドビューのマウスダウン時では、
			//まだドラッグ中とは判別しないので、falseでOK
			this.bIsMultiSelectByDrag = false;
		}

		//=================================================================
		// データグリッドビューのマウスムーブ
		//=================================================================
		private void dataGridView_MouseMove(object sender, MouseEventArgs e)
		{
			//マウスダウン後のマウスムーブ＝ドラッグによる複数選択の開始
			if (this.bIsMultiSelectByDrag == false)
			{
				// Only a mouse press moves the flag from null to false, so moving with no button
				// down leaves it null; Restore treats null and false alike and holds the current
				// cell only while it is true.
				this.bIsMultiSelectByDrag = true;
			}
		}

		//=================================================================
		// データグリッドビューのマウスアップ
		//=================================================================
		private void dataGridView_MouseUp(object sender, MouseEventArgs e)
		{
			//最後はマウスアップなので、nullに戻し、
			//次からはまたマウスのイベントには応答しないようにしておく
			this.bIsMultiSelectByDrag = null;
		}

		//[以上] - 順序制御イベント
		//////////////////////////////////// 順序制御イベント ////////////////////////////////////


		//////////////////////////////////// クローズイベント ////////////////////////////////////
		//[以下] - クローズイベント

		/// <summary>
		/// ウィンドウが閉じられるイベント処理
		/// </summary>
		/// <param name="e"></param>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			//--------------------------------
			// オーナーフォームが閉じられる場合はそのまま閉じる
			//--------------------------------
		    if (e.CloseReason == CloseReason.FormOwnerClosing)
		    {
				// Returning without cancelling lets the close go ahead when the owner form closes.
				return;
			}

			//--------------------------------
			// フォームを閉じずに非表示にする
			//--------------------------------
			e.Cancel = true;
            // Any other close request is cancelled, the registry setting is written and the main
            // frame hides the window, so this instance and its grid survive to be shown again.
            ItiRegistry.AutoValue.ObjectListDialogShowed = 1;

			//--------------------------------
			// オブジェクトリスト非表示
			//--------------------------------
			ItiApp.MainFrame.ShowObjectListDialog(false);
			//[以上] - クローズイベント
		}
		//////////////////////////////////// クローズイベント ////////////////////////////////////

		// フォーカスを設定しない
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch (keyData)
			{
				//--------------------------------
				// 上下左右キーはメインフレームで処理する
				//--------------------------------
				case Keys.Left:
				// keyData includes modifier keys, so only bare arrow keys match; Shift+Up and
				// similar go to the base handler and the grid.
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					//処理を実行
					ItiApp.MainFrame.force_ProcessCmdKey(ref msg, keyData);
					// Returning true marks the key handled, so the grid never sees a bare arrow
					// key and does not move its current row.
					return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		//////////////////////////////////// 破棄処理 ////////////////////////////////////
		//[以下] - 破棄処理

		/// <summary>
		/// 使用中リソースの後処理
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				// components owns the ToolTip created with it in InitializeComponent, so this
				// disposes the tooltip as well.
				components.Dispose();
			}
			if (disposing)
			{
				this._blank_image.Dispose();
			}
			base.Dispose(disposing);
		}

		private IContainer components;

		private ItiDataGridLabelBColumn col_blank;

		private Panel pnObjList;
        private VScrollBar ghostVScrollBar;
        private Button btnMoveUp;
		private CheckBox chkClaryAll;
		private Button btnMoveDown;
		private DataGridViewEx dataGridView;
		private CheckBox chkFixAll;
		private Label label1;
		private CheckBox chkPrintAll;

		private ItiDataGridLabelBColumn itiDataGridLabelBColumn1;
		private ItiDataGridButtonColumn itiDataGridButtonColumn1;
		private ItiDataGridLabelBColumn itiDataGridLabelBColumn2;
		private ItiDataGridButtonColumn itiDataGridButtonColumn2;
		private ItiDataGridButtonColumn itiDataGridButtonColumn3;

		/// <summary>
		/// Grid columns, in index order 0 to 4 as added to dataGridView: name and type, print,
		/// lock, transparency, and a fill column; Restore and the cell-edit handler address cells
		/// by these indexes.
		/// </summary>
		private ItiDataGridLabelBColumn col_object_name;
		private ItiDataGridButtonColumn col_is_print;
		private ItiDataGridButtonColumn col_is_fix;
		private ItiDataGridButtonColumn col_is_clarity;
		private ItiDataGridLabelBColumn Blank;
		private ToolTip ObjectListToolTip;

		/// <summary>
		/// 設計サポートに必要なメソッド - このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItiObjectList));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			this.pnObjList = new System.Windows.Forms.Panel();
			this.ghostVScrollBar = new System.Windows.Forms.VScrollBar();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.chkClaryAll = new System.Windows.Forms.CheckBox();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.dataGridView = new Alrinex.Extension.DataGridViewEx();
			this.col_object_name = new Alrinex.Extension.ItiDataGrid.ItiDataGridLabelBColumn();
			this.col_is_print = new Alrinex.Extension.ItiDataGrid.ItiDataGridButtonColumn();
			this.col_is_fix = new Alrinex.Extension.ItiDataGrid.ItiDataGridButtonColumn();
			this.col_is_clarity = new Alrinex.Extension.ItiDataGrid.ItiDataGridButtonColumn();
			this.Blank = new Alrinex.Extension.ItiDataGrid.ItiDataGridLabelBColumn();
			this.chkFixAll = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.chkPrintAll = new System.Windows.Forms.CheckBox();
			this.itiDataGridLabelBColumn1 = new Alrinex.Extension.ItiDataGrid.ItiDataGridLabelBColumn();
			this.itiDataGridButtonColumn1 = new Alrinex.Extension.ItiDataGrid.ItiDataGridButtonColumn();
			this.itiDataGridLabelBColumn2 = new Alrinex.Extension.ItiDataGrid.ItiDataGridLabelBColumn();
			this.itiDataGridButtonColumn2 = new Alrinex.Extension.ItiDataGrid.ItiDataGridButtonColumn();
			this.itiDataGridButtonColumn3 = new Alrinex.Extension.ItiDataGrid.ItiDataGridButtonColumn();
			this.ObjectListToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pnObjList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// pnObjList
			// 
			this.pnObjList.AutoSize = true;
			this.pnObjList.Controls.Add(this.ghostVScrollBar);
			this.pnObjList.Controls.Add(this.btnMoveUp);
			this.pnObjList.Controls.Add(this.chkClaryAll);
			this.pnObjList.Controls.Add(this.btnMoveDown);
			this.pnObjList.Controls.Add(this.dataGridView);
			this.pnObjList.Controls.Add(this.chkFixAll);
			this.pnObjList.Controls.Add(this.chkPrintAll);
			this.pnObjList.Controls.Add(this.label1);
			this.pnObjList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnObjList.Location = new System.Drawing.Point(3, 3);
			this.pnObjList.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.pnObjList.Name = "pnObjList";
			this.pnObjList.Size = new System.Drawing.Size(304, 382);
			this.pnObjList.TabIndex = 0;
			// 
			// ghostVScrollBar
			// 
			this.ghostVScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ghostVScrollBar.Enabled = false;
			this.ghostVScrollBar.Location = new System.Drawing.Point(286, 33);
			this.ghostVScrollBar.Name = "ghostVScrollBar";
			this.ghostVScrollBar.Size = new System.Drawing.Size(17, 348);
			this.ghostVScrollBar.TabIndex = 7;
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnMoveUp.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUp.Image")));
			this.btnMoveUp.Location = new System.Drawing.Point(10, 3);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(50, 23);
			this.btnMoveUp.TabIndex = 0;
			this.ObjectListToolTip.SetToolTip(this.btnMoveUp, "選択中のオブジェクトを１段階前面へ移動します。");
			this.btnMoveUp.UseVisualStyleBackColor = true;
			this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
			// 
			// chkClaryAll
			// 
			this.chkClaryAll.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkClaryAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.chkClaryAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.chkClaryAll.Image = ((System.Drawing.Image)(resources.GetObject("chkClaryAll.Image")));
			this.chkClaryAll.Location = new System.Drawing.Point(262, 2);
			this.chkClaryAll.Name = "chkClaryAll";
			this.chkClaryAll.Size = new System.Drawing.Size(24, 24);
			this.chkClaryAll.TabIndex = 5;
			this.ObjectListToolTip.SetToolTip(this.chkClaryAll, "すべてのオブジェクトの背景透過ON/OFFを一括で切り替えます。");
			this.chkClaryAll.UseVisualStyleBackColor = true;
			this.chkClaryAll.CheckedChanged += new System.EventHandler(this.chkClaryAll_CheckedChanged);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnMoveDown.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDown.Image")));
			this.btnMoveDown.Location = new System.Drawing.Point(63, 3);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(50, 23);
			this.btnMoveDown.TabIndex = 1;
			this.ObjectListToolTip.SetToolTip(this.btnMoveDown, "選択中のオブジェクトを１段階背面へ移動します。");
			this.btnMoveDown.UseVisualStyleBackColor = true;
			this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.AllowUserToDeleteRows = false;
			this.dataGridView.AllowUserToResizeColumns = false;
			this.dataGridView.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.dataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView.bVScrollVisible = false;
			this.dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.dataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.InactiveCaption;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
#pragma warning disable 618
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
#pragma warning restore 618
			this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView.ColumnHeadersHeight = 20;
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridView.ColumnHeadersVisible = false;
			this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.col_object_name,
			this.col_is_print,
			this.col_is_fix,
			this.col_is_clarity,
			this.Blank});
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
#pragma warning disable 618
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
#pragma warning restore 618
			this.dataGridView.DefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridView.EnableHeadersVisualStyles = false;
			this.dataGridView.GridColor = System.Drawing.SystemColors.ControlText;
			this.dataGridView.Location = new System.Drawing.Point(0, 32);
			this.dataGridView.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.LightBlue;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
#pragma warning disable 618
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
#pragma warning restore 618
			this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.dataGridView.RowHeadersWidth = 20;
			this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.dataGridView.RowsDefaultCellStyle = dataGridViewCellStyle5;
			this.dataGridView.RowTemplate.Height = 47;
#pragma warning disable 618
			this.dataGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
#pragma warning restore 618
			this.dataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView.ShowEditingIcon = false;
			this.dataGridView.Size = new System.Drawing.Size(304, 350);
			this.dataGridView.TabIndex = 6;
			this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
			this.dataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
			this.dataGridView.Enter += new System.EventHandler(this.dataGridView_Enter);
			this.dataGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseMove);
			this.dataGridView.Leave += new System.EventHandler(this.dataGridView_Leave);
			this.dataGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseUp);
			this.dataGridView.Resize += new System.EventHandler(this.dataGridView_Resize);
			this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
			// 
			// col_object_name
			// 
			this.col_object_name.HeaderText = "Name and Type";
			this.col_object_name.Name = "col_object_name";
#pragma warning disable 618
			this.col_object_name.Resizable = System.Windows.Forms.DataGridViewTriState.False;
#pragma warning restore 618
			this.col_object_name.Width = 188;
			// 
			// col_is_print
			// 
			this.col_is_print.ButtonImage = null;
			this.col_is_print.HeaderText = "Print";
			this.col_is_print.Name = "col_is_print";
			this.col_is_print.Width = 26;
			// 
			// col_is_fix
			// 
			this.col_is_fix.ButtonImage = null;
			this.col_is_fix.HeaderText = "Fix";
			this.col_is_fix.Name = "col_is_fix";
			this.col_is_fix.Width = 26;
			// 
			// col_is_clarity
			// 
			this.col_is_clarity.ButtonImage = null;
			this.col_is_clarity.HeaderText = "Clarity";
			this.col_is_clarity.Name = "col_is_clarity";
			this.col_is_clarity.Width = 26;
			// 
			// Blank
			// 
#pragma warning disable 618
			this.Blank.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
#pragma warning restore 618
			this.Blank.HeaderText = "Blank";
			this.Blank.Name = "Blank";
			// 
			// chkFixAll
			// 
			this.chkFixAll.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkFixAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.chkFixAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.chkFixAll.Image = ((System.Drawing.Image)(resources.GetObject("chkFixAll.Image")));
			this.chkFixAll.Location = new System.Drawing.Point(236, 2);
			this.chkFixAll.Name = "chkFixAll";
			this.chkFixAll.Size = new System.Drawing.Size(24, 24);
			this.chkFixAll.TabIndex = 4;
			this.ObjectListToolTip.SetToolTip(this.chkFixAll, "すべてのオブジェクトの固定ON/OFFを一括で切り替えます。");
			this.chkFixAll.UseVisualStyleBackColor = true;
			this.chkFixAll.CheckedChanged += new System.EventHandler(this.chkFixAll_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(146, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 15);
			this.label1.TabIndex = 2;
			this.label1.Text = "一括設定";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkPrintAll
			// 
			this.chkPrintAll.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkPrintAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.chkPrintAll.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkPrintAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.chkPrintAll.Image = ((System.Drawing.Image)(resources.GetObject("chkPrintAll.Image")));
			this.chkPrintAll.Location = new System.Drawing.Point(210, 2);
			this.chkPrintAll.Name = "chkPrintAll";
			this.chkPrintAll.Size = new System.Drawing.Size(24, 24);
			this.chkPrintAll.TabIndex = 3;
			this.ObjectListToolTip.SetToolTip(this.chkPrintAll, "すべてのオブジェクトの印刷対象ON/OFFを一括で切り替えます。");
			this.chkPrintAll.UseVisualStyleBackColor = true;
			this.chkPrintAll.CheckedChanged += new System.EventHandler(this.chkPrintAll_CheckedChanged);
			// 
			// itiDataGridLabelBColumn1
			// 
			this.itiDataGridLabelBColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.itiDataGridLabelBColumn1.HeaderText = "Name and Type";
			this.itiDataGridLabelBColumn1.Name = "itiDataGridLabelBColumn1";
#pragma warning disable 618
			this.itiDataGridLabelBColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
#pragma warning restore 618
			// 
			// itiDataGridButtonColumn1
			// 
			this.itiDataGridButtonColumn1.ButtonImage = ((System.Drawing.Image)(resources.GetObject("itiDataGridButtonColumn1.ButtonImage")));
			this.itiDataGridButtonColumn1.HeaderText = "Print";
			this.itiDataGridButtonColumn1.Name = "itiDataGridButtonColumn1";
			this.itiDataGridButtonColumn1.Width = 26;
			// 
			// itiDataGridLabelBColumn2
			// 
#pragma warning disable 618
			this.itiDataGridLabelBColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
#pragma warning restore 618
			this.itiDataGridLabelBColumn2.HeaderText = "Blank";
			this.itiDataGridLabelBColumn2.Name = "itiDataGridLabelBColumn2";
#pragma warning disable 618
			this.itiDataGridLabelBColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
#pragma warning restore 618
			// 
			// itiDataGridButtonColumn2
			// 
			this.itiDataGridButtonColumn2.ButtonImage = ((System.Drawing.Image)(resources.GetObject("itiDataGridButtonColumn2.ButtonImage")));
			this.itiDataGridButtonColumn2.HeaderText = "Fix";
			this.itiDataGridButtonColumn2.Name = "itiDataGridButtonColumn2";
			this.itiDataGridButtonColumn2.Width = 26;
			// 
			// itiDataGridButtonColumn3
			// 
			this.itiDataGridButtonColumn3.ButtonImage = ((System.Drawing.Image)(resources.GetObject("itiDataGridButtonColumn3.ButtonImage")));
			this.itiDataGridButtonColumn3.HeaderText = "Clarity";
			this.itiDataGridButtonColumn3.Name = "itiDataGridButtonColumn3";
			this.itiDataGridButtonColumn3.Width = 26;
			// 
			// ItiObjectList
			// 
#pragma warning disable 618
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
#pragma warning restore 618
			this.ClientSize = new System.Drawing.Size(310, 405);
			this.Controls.Add(this.pnObjList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(328, 10000);
			this.MinimumSize = new System.Drawing.Size(328, 20 + 14);
			this.Name = "ItiObjectList";
			this.Padding = new System.Windows.Forms.Padding(3, 3, 3, 20);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "オブジェクトリスト";
			this.Load += new System.EventHandler(this.ItiObjectList_Load);
			this.VisibleChanged += new System.EventHandler(this.ItiObjectList_VisibleChanged);
			this.pnObjList.ResumeLayout(false);
			this.pnObjList.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}//ItiObjectList End
}//End of namespace Jalrelin
