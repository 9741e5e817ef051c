/*
 * Shows a modal dialog that reads a FarPoint sheet's PrintInfo and its column and row page breaks
 * into controls on three tabs, then writes them back only when OK is clicked. The caller must set
 * m_Table before the form loads, because the Load handler reads all starting values from its
 * sheet. Margins are shown in whole millimetres but stored in hundredths of an inch, and
 * fmmInch100Inch converts between the two. Page breaks are edited as lists of index strings, and
 * OK rebuilds every break on the sheet from those lists. Cancel writes nothing, since all writes
 * happen in buttonOK_Click.
 */
namespace Alrinex.PropSheet.TableView
{
	using System;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using FarPoint.Win.Spread;

	/// <summary>
	/// Edits the print settings of a table view's sheet through controls built in
	/// InitializeComponent, filled by the Load handler and committed by buttonOK_Click. The add and
	/// delete buttons on the page-break tab change only the two list boxes, checking range and
	/// duplicates against the sheet's current row and column counts, and nothing reaches the sheet
	/// until OK. Two CheckedChanged handlers swap the preview pictures among four bitmaps that the
	/// form owns and releases in Dispose. After OK the caller can read m_nPages and
	/// MarginForTablePrint, and the main frame's document is marked modified.
	/// </summary>
	internal class TablePrintSetup : System.Windows.Forms.Form
	{
		#region Member List

		/// <summary>
		/// Margins to show at the next opening; when null at load it is taken from the sheet's
		/// PrintInfo.Margin, and OK assigns it the margin just written.
		/// </summary>
		public PrintMargin MarginForTablePrint {get;set;} 	//印刷左上マージン

		/// <summary>
		/// Millimetres per hundredth of an inch (25.4 / 100); multiply to get mm, divide to get
		/// hundredths.
		/// </summary>
		private const	float	fmmInch100Inch =  0.254F;

		/// <summary>
		/// The two page-order pictures and the two paper-orientation pictures are made in the Load
		/// handler (blank stand-ins for the Resources folder bitmaps, which are not shipped), before
		/// any radio button can fire a handler that shows them.
		/// </summary>
		private Bitmap	m_bmpPortrait; 
		private Bitmap	m_bmpLandscape; 
		private Bitmap	m_bmpPageTopDown;
		private Bitmap	m_bmpPageLeftRight;

		private System.ComponentModel.IContainer components;
		#endregion
		private System.Windows.Forms.Label  labelPrinterName;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboPageSize;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.PictureBox pictureOrientation;
		private System.Windows.Forms.RadioButton radioPageDirectionVertical;
		private System.Windows.Forms.RadioButton radioPageDirectionHorizon;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.PictureBox picturePageDirection;
		private System.Windows.Forms.RadioButton radioPaperLandscape;
		private System.Windows.Forms.RadioButton radioPaperPortrait;
		private Alrinex.Extension.NumericUpDownEx numericUDRight;
		private Alrinex.Extension.NumericUpDownEx numericUDBottom;
		private Alrinex.Extension.NumericUpDownEx numericUDLeft;
		private Alrinex.Extension.NumericUpDownEx numericUDTop;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.ListBox listRow;
		private System.Windows.Forms.Button buttonRowDel;
		private System.Windows.Forms.Button buttonRowAdd;
		private Alrinex.Extension.TextBoxEx textRow;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button buttonColAdd;
		private Alrinex.Extension.TextBoxEx textCol;
		private System.Windows.Forms.ListBox listCol;
		private System.Windows.Forms.Button buttonColDel;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// Sheet whose PrintInfo and page breaks are edited; must be set before the form is shown.
		/// </summary>
		public ItiTableView m_Table;
		/// <summary>
		/// Planned page count, set only by OK from the number of manual breaks.
		/// </summary>
		public int			m_nPages = 1;				//印刷予定ページ数

		private System.Windows.Forms.CheckBox checkOnlyValidData;
		private System.Windows.Forms.CheckBox checkHeaderColor;
		private System.Windows.Forms.CheckBox checkOutLine;
		private System.Windows.Forms.CheckBox checkGridOn;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		//*****************************************************************************
		//		<<	TablePrintSetup >>
		//*****************************************************************************
		public TablePrintSetup()
		{
			// Builds and wires all controls, including the Load handler; m_Table is not read here,
			// so it can be set after construction and before the form is shown.
			InitializeComponent();
		}


		/// <summary>
		/// Runs when the form is first shown and reads, in order, the printer, paper list,
		/// orientation, page order, margins, breaks and sheet options; the paper size must be known
		/// before the margin maximums can be computed from it.
		/// </summary>
		private void TablePrintSetup_Load(object sender, EventArgs ea)
		{
			try
			{
					//入力チェック
					if( m_Table == null )
					{
						this.Close();
					}
					// Any exception from here on, such as no paper size, is shown, logged and
					// closes the dialog.
					this.Cursor = Cursors.WaitCursor;
					// Load writes to pi the same way OK does, filling Printer when it is empty and
					// PaperSize when it is null, so those two can change before OK or Cancel is
					// chosen.
					PrintInfo pi = m_Table.m_sheet.PrintInfo;
					// A new PrintDocument starts on the default printer, so its paper list comes
					// from the stored printer only when that name matches an installed printer; an
					// unknown or empty name leaves the default printer's list.
					PrintDocument pdoc = new PrintDocument();
					if( pi.Printer == null || pi.Printer == "" )
					{
						pi.Printer = ItiApp.MainFrame.Document.m_strPrinterName;
					}
					else
					{
						// The match is an exact, case-sensitive string comparison with each
						// installed printer name.
						for(int p=0; p <PrinterSettings.InstalledPrinters.Count; p++)
						{
							if( PrinterSettings.InstalledPrinters[p] == pi.Printer )
							{
								pdoc.PrinterSettings.PrinterName = pi.Printer;
								break;
							}
						}
					}
					PaperSize ps;

					// Shows the filled-in or stored name even when the paper list below comes from
					// the default printer.
					this.labelPrinterName.Text = pi.Printer;
					// Items are whole PaperSize objects; DisplayMember makes the box show their
					// PaperName, and OK reads the object back from SelectedItem.
					this.comboPageSize.DisplayMember="PaperName";
					// Every paper size of the chosen printer is listed, and when the sheet has
					// none yet the first one whose name contains "A4" is taken, since later
					// matches no longer see a null PaperSize.
					for( int i = 0; i < pdoc.PrinterSettings.PaperSizes.Count; i++)
					{
						ps = pdoc.PrinterSettings.PaperSizes[i];
						this.comboPageSize.Items.Add(ps);
						if(pi.PaperSize == null )
						{
							if( ps.PaperName.Contains("A4"))
								pi.PaperSize = (PaperSize)ps;
						}

					}
					
					// Loaded before the radio buttons are set below, because setting Checked fires
					// the handlers that assign these images.
					this.m_bmpPortrait = new Bitmap(1, 1);	// PAPER_PO.BMP（配布されていない）の代わりの空の画像
					this.m_bmpLandscape = new Bitmap(1, 1);	// PAPER_LA.BMP（配布されていない）の代わりの空の画像

					this.m_bmpPageTopDown = new Bitmap(1, 1);	// TPBREAKM.BMP（配布されていない）の代わりの空の画像
					this.m_bmpPageLeftRight = new Bitmap(1, 1);	// BMP00011.BMP（配布されていない）の代わりの空の画像

					
					// Each pair is set so that one button is checked: any orientation other than
					// Portrait shows as landscape, and any page order other than OverThenDown
					// shows as top-down.
					radioPaperPortrait.Checked = (pi.Orientation == PrintOrientation.Portrait);
					radioPaperLandscape.Checked = !(pi.Orientation == PrintOrientation.Portrait);

					radioPageDirectionHorizon.Checked	= ( pi.PageOrder == PrintPageOrder.OverThenDown);
					radioPageDirectionVertical.Checked	= !(pi.PageOrder == PrintPageOrder.OverThenDown);

					// If no paper size was stored and no "A4" name exists, PaperSize is still null
					// here and the exception path closes the dialog.
					this.comboPageSize.Text = pi.PaperSize.PaperName;

					// Hundredths of an inch become millimetres: a width of 827 gives 827 × 0.254 =
					// 210.06, which rounds to 210. The maximums are raised from the designer's 100
					// before the values below are assigned.
					this.numericUDLeft.Maximum	= Convert.ToInt32(pi.PaperSize.Width * fmmInch100Inch) ;
					this.numericUDRight.Maximum	= Convert.ToInt32(pi.PaperSize.Width * fmmInch100Inch);
					this.numericUDTop.Maximum	= Convert.ToInt32(pi.PaperSize.Height * fmmInch100Inch);
					this.numericUDBottom.Maximum = Convert.ToInt32(pi.PaperSize.Height * fmmInch100Inch);
					
					//以前、入力したデータを利用する。

					if(this.MarginForTablePrint == null)
					{
						// A margin already held in MarginForTablePrint, set by the caller or by a
						// previous OK, takes precedence over the sheet's own margin.
						this.MarginForTablePrint = pi.Margin;
					}

					// A stored margin of 100 hundredths shows as 25 mm (25.4 rounded); OK turns 25
					// back into 25 / 0.254 = 98.4, stored as 98.
					this.numericUDLeft.Value = Convert.ToInt32(this.MarginForTablePrint.Left * fmmInch100Inch);
					this.numericUDRight.Value = Convert.ToInt32(this.MarginForTablePrint.Right * fmmInch100Inch);
					this.numericUDTop.Value = Convert.ToInt32(this.MarginForTablePrint.Top * fmmInch100Inch);
					this.numericUDBottom.Value = Convert.ToInt32(this.MarginForTablePrint.Bottom * fmmInch100Inch);

					// Index 0 is never listed, even if it has a break.
					for(int nc = 1;nc < m_Table.m_sheet.Columns.Count;nc++)
					{
						if(m_Table.m_sheet.Columns[nc].PageBreak == true)
						{
							this.listCol.Items.Add(nc.ToString());
						}
					}
					// Rows get the same scan as columns; the strings added to both lists are
					// parsed back into indexes by OK.
					for(int nr = 1;nr < m_Table.m_sheet.Rows.Count;nr++)
					{
						if(m_Table.m_sheet.Rows[nr].PageBreak == true)
						{
							this.listRow.Items.Add(nr.ToString());
						}
					}
					
					// Each check box maps one PrintInfo flag, and OK writes the same four flags
					// back.
					checkGridOn.Checked = pi.ShowGrid;
					checkOutLine.Checked = pi.ShowBorder;
					checkOnlyValidData.Checked = pi.UseMax;
					checkHeaderColor.Checked = pi.ShowShadows;

					// Called directly because setting Checked to the value it already has raises
					// no CheckedChanged, and the pictures would then stay empty.
					this.radioPageDirectionTopDown_CheckedChanged(radioPageDirectionHorizon,new System.EventArgs());
					this.radioPaperPortrait_CheckedChanged(radioPaperPortrait,new System.EventArgs());

					this.Cursor = Cursors.Default;
			}
			catch(System.Exception ex)
			{
				// The user sees only ex.Message, while ex.ToString, which includes the stack
				// trace, goes to the log file.
				MessageBox.Show(ex.Message);
				ItiApp.WriteBJYLogFile(ex.ToString());
				this.Close();
			}

		}

		/// <summary>
		/// Runs before the form closes with DialogResult.OK, so the sheet is fully updated by the
		/// time the caller sees the result.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			PrintInfo pi = m_Table.m_sheet.PrintInfo;
			// Each radio pair maps back to the same enum values read at load, so an unchanged
			// dialog writes the same orientation and page order.
			pi.Orientation			= radioPaperPortrait.Checked ? PrintOrientation.Portrait: PrintOrientation.Landscape;
			pi.PageOrder			= radioPageDirectionHorizon.Checked ? PrintPageOrder.OverThenDown:PrintPageOrder.DownThenOver;
			// SelectedItem holds one of the PaperSize objects added at load.
			if(this.comboPageSize.SelectedItem != null)
				pi.PaperSize		= (System.Drawing.Printing.PaperSize)this.comboPageSize.SelectedItem;
			// Converting from mm divides by 0.254 and rounds: 10 mm gives 39.37, stored as 39,
			// which shows as 10 again at the next load (39 × 0.254 = 9.906).
			pi.Margin.Left			= Convert.ToInt32(Convert.ToSingle(numericUDLeft.Value) / fmmInch100Inch);
			pi.Margin.Right			= Convert.ToInt32(Convert.ToSingle(numericUDRight.Value) / fmmInch100Inch);
			pi.Margin.Top			= Convert.ToInt32(Convert.ToSingle(numericUDTop.Value) / fmmInch100Inch);
			pi.Margin.Bottom		= Convert.ToInt32(Convert.ToSingle(numericUDBottom.Value) / fmmInch100Inch);
			this.MarginForTablePrint = pi.Margin;
			// All breaks are cleared first, so a break removed from a list is also removed from
			// the sheet, and the lists then fully define the breaks.
			foreach(FarPoint.Win.Spread.Column c in m_Table.m_sheet.Columns)
			{
				c.PageBreak = false;
			}
			if(listCol.Items.Count > 0)
			{
				foreach(string ss in this.listCol.Items)
				{
					// Each entry was written with int.ToString by Load or an Add button, so
					// Convert.ToInt32 parses it back to the same index.
					this.m_Table.m_sheet.Columns[Convert.ToInt32(ss)].PageBreak = true;
				}
			}
			foreach (FarPoint.Win.Spread.Row r in m_Table.m_sheet.Rows)
			{
				r.PageBreak = false;
			}
			if(listRow.Items.Count > 0)
			{
				foreach(string ss in this.listRow.Items)
				{
					this.m_Table.m_sheet.Rows[Convert.ToInt32(ss)].PageBreak = true;
				}
			}
			pi.ShowGrid				= this.checkGridOn.Checked;
			pi.ShowBorder			= this.checkOutLine.Checked;
			pi.UseMax				= this.checkOnlyValidData.Checked;
			pi.ShowShadows			= this.checkHeaderColor.Checked;
			// Counts only manual breaks: 2 column breaks and 1 row break give (2+1) × (1+1) = 6
			// pages.
			m_nPages = (listCol.Items.Count+1) * (listRow.Items.Count+1);
			// Marks the document changed even when nothing was edited.
			ItiApp.MainFrame.Document.IsModified = true;
			// Refreshes the main frame's tool strip after IsModified is set, so it is redrawn
			// against the newly modified document.
			ItiApp.MainFrame.UpdateToolStrip();
		}

		//*****************************************************************************
		//		<<	radioPaperPortrait_CheckedChanged >>
		//*****************************************************************************
		private void radioPaperPortrait_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only radioPaperPortrait is wired to this handler; checking radioPaperLandscape
			// unchecks it in the same group, which raises its CheckedChanged too, so both choices
			// arrive here.
			if(radioPaperPortrait.Checked)
			{
				// picturePageDirection sits in the paper-orientation group (groupBox1), so it
				// shows the paper pictures.
				this.picturePageDirection.Image = m_bmpPortrait;
			}
			else
			{
				this.picturePageDirection.Image =  m_bmpLandscape;
			}
		}

		//*****************************************************************************
		//		<<	radioPageDirectionTopDown_CheckedChanged >>
		//*****************************************************************************
		private void radioPageDirectionTopDown_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioPageDirectionHorizon.Checked)
			{
				// pictureOrientation sits in the page-order group (groupBox3); as with the paper
				// pair, only radioPageDirectionHorizon is wired, and unchecking it also lands
				// here.
				this.pictureOrientation.Image =  m_bmpPageLeftRight;
			}
			else
			{
				this.pictureOrientation.Image =  m_bmpPageTopDown;
			}
		}

		/// <summary>
		/// Non-numeric text makes Convert.ToInt32 throw; the catch only logs it, so the user sees
		/// no message, while the finally block still clears the box.
		/// </summary>
		private void buttonColAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(this.textCol.Text != "")
				{
					int nCol = Convert.ToInt32(this.textCol.Text);
					// Accepts 3 to Columns.Count − 1; with 10 columns that is 3 to 9.
					if( nCol < 3 || nCol >  (this.m_Table.m_sheet.Columns.Count - 1))
					{
						// The lower bound is 3 here but 1 for rows, and Load lists column breaks
						// from 1 upward, so a loaded break at column 1 or 2 can be deleted but not
						// added back.
						string ss = string.Format("可能な列番号の範囲は{0}から{1}までです。",3,this.m_Table.m_sheet.Columns.Count - 1);
						MessageBox.Show(ss);
						textCol.Focus();
						return;
					}
					// Entries are compared as strings, and parsing then calling ToString turns
					// "05" into "5", so the same column typed two ways is still found.
					if(this.listCol.Items.Contains(nCol.ToString()))
					{
						string ss = string.Format("{0}列は既に選択されています。",nCol);
						MessageBox.Show(ss);
						textCol.Focus();
						return;
						
					}
					// Entries keep the order they were added in, not numeric order; OK sets breaks
					// by index, so the order does not matter.
					listCol.Items.Add(nCol.ToString());
				}
			}
			catch(System.Exception ex)
			{
				ItiApp.WriteBJYLogFile(ex.ToString());
			}
			finally
			{
				// The finally block also runs after the early returns, so rejected input is
				// cleared as well.
				this.textCol.Text	= "";
				this.textCol.Focus();
			}

		}

		/// <summary>
		/// Only the list changes here; the sheet's break for that column goes away at OK, which
		/// clears every break before applying the list.
		/// </summary>
		private void buttonColDel_Click(object sender, System.EventArgs e)
		{
			// Does nothing when no item is selected.
			if(this.listCol.Items.Count > 0 && this.listCol.SelectedIndex >= 0)
				this.listCol.Items.RemoveAt(this.listCol.SelectedIndex);
		}

		private void buttonRowAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(this.textRow.Text != "")
				{
					// Validated like columns, except that the lower bound is 1, which matches the
					// rows Load can list.
					int nRow = Convert.ToInt32(this.textRow.Text);
					// Accepts 1 to Rows.Count − 1.
					if(nRow <1 || nRow >  (this.m_Table.m_sheet.Rows.Count - 1))
					{
						string ss = string.Format("可能な行番号の範囲は1から{0}までです。",this.m_Table.m_sheet.Rows.Count - 1);
						MessageBox.Show(ss);
						textRow.Focus();
						return;
					}
					if(this.listRow.Items.Contains(nRow.ToString()))
					{
						string ss = string.Format("{0}行は既に選択されています。",nRow);
						MessageBox.Show(ss);
						textRow.Focus();
						return;
						
					}
					listRow.Items.Add(nRow.ToString());
				}
			}
			catch(System.Exception ex)
			{
				ItiApp.WriteBJYLogFile(ex.ToString());
			}
			finally
			{
				this.textRow.Text = "";
				this.textRow.Focus();
			}
		}

		/// <summary>
		/// Mirrors buttonColDel_Click for the row list.
		/// </summary>
		private void buttonRowDel_Click(object sender, System.EventArgs e)
		{
			if(this.listRow.Items.Count > 0 && this.listRow.SelectedIndex >= 0)
				this.listRow.Items.RemoveAt(this.listRow.SelectedIndex);	
		}

		private void numericUDLeft_ValueChanged(object sender, System.EventArgs e)
		{
		
		}

		private void numericUDRight_ValueChanged(object sender, System.EventArgs e)
		{
		
		}

		private void numericUDBottom_ValueChanged(object sender, System.EventArgs e)
		{
		
		}

		private void numericUDTop_ValueChanged(object sender, System.EventArgs e)
		{
		
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Container components are released only on explicit disposal, not from the finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The four bitmaps are created in Load rather than through components, so they are
				// disposed here explicitly; they can be null if Load stopped before creating them.
				if(m_bmpPortrait != null) m_bmpPortrait.Dispose();
				if(m_bmpLandscape != null) m_bmpLandscape.Dispose();
				if(m_bmpPageTopDown != null) m_bmpPageTopDown.Dispose();
				if(m_bmpPageLeftRight != null) m_bmpPageLeftRight.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboPageSize = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.pictureOrientation = new System.Windows.Forms.PictureBox();
			this.radioPageDirectionVertical = new System.Windows.Forms.RadioButton();
			this.radioPageDirectionHorizon = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.numericUDRight = new Alrinex.Extension.NumericUpDownEx();
			this.numericUDBottom = new Alrinex.Extension.NumericUpDownEx();
			this.numericUDLeft = new Alrinex.Extension.NumericUpDownEx();
			this.numericUDTop = new Alrinex.Extension.NumericUpDownEx();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.picturePageDirection = new System.Windows.Forms.PictureBox();
			this.radioPaperLandscape = new System.Windows.Forms.RadioButton();
			this.radioPaperPortrait = new System.Windows.Forms.RadioButton();
			this.labelPrinterName = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.listRow = new System.Windows.Forms.ListBox();
			this.buttonRowDel = new System.Windows.Forms.Button();
			this.buttonRowAdd = new System.Windows.Forms.Button();
			this.textRow = new Alrinex.Extension.TextBoxEx();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.listCol = new System.Windows.Forms.ListBox();
			this.buttonColDel = new System.Windows.Forms.Button();
			this.buttonColAdd = new System.Windows.Forms.Button();
			this.textCol = new Alrinex.Extension.TextBoxEx();
			this.label8 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.checkHeaderColor = new System.Windows.Forms.CheckBox();
			this.checkOutLine = new System.Windows.Forms.CheckBox();
			this.checkGridOn = new System.Windows.Forms.CheckBox();
			this.checkOnlyValidData = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureOrientation)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUDRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUDBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUDLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUDTop)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picturePageDirection)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboPageSize
			// 
			this.comboPageSize.FormattingEnabled = true;
			this.comboPageSize.Location = new System.Drawing.Point(51, 105);
			this.comboPageSize.Name = "comboPageSize";
			this.comboPageSize.Size = new System.Drawing.Size(150, 21);
			this.comboPageSize.TabIndex = 3;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(8, 108);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(37, 13);
			this.label7.TabIndex = 6;
			this.label7.Text = "用紙 :";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.pictureOrientation);
			this.groupBox3.Controls.Add(this.radioPageDirectionVertical);
			this.groupBox3.Controls.Add(this.radioPageDirectionHorizon);
			this.groupBox3.Location = new System.Drawing.Point(227, 131);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(163, 100);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "ページ方向 ";
			// 
			// pictureOrientation
			// 
			this.pictureOrientation.Location = new System.Drawing.Point(77, 14);
			this.pictureOrientation.Name = "pictureOrientation";
			this.pictureOrientation.Size = new System.Drawing.Size(80, 80);
			this.pictureOrientation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureOrientation.TabIndex = 3;
			this.pictureOrientation.TabStop = false;
			// 
			// radioPageDirectionVertical
			// 
			this.radioPageDirectionVertical.AutoSize = true;
			this.radioPageDirectionVertical.Location = new System.Drawing.Point(6, 53);
			this.radioPageDirectionVertical.Name = "radioPageDirectionVertical";
			this.radioPageDirectionVertical.Size = new System.Drawing.Size(61, 17);
			this.radioPageDirectionVertical.TabIndex = 1;
			this.radioPageDirectionVertical.TabStop = true;
			this.radioPageDirectionVertical.Text = "下方向";
			this.radioPageDirectionVertical.UseVisualStyleBackColor = true;
			// 
			// radioPageDirectionHorizon
			// 
			this.radioPageDirectionHorizon.AutoSize = true;
			this.radioPageDirectionHorizon.Location = new System.Drawing.Point(6, 30);
			this.radioPageDirectionHorizon.Name = "radioPageDirectionHorizon";
			this.radioPageDirectionHorizon.Size = new System.Drawing.Size(61, 17);
			this.radioPageDirectionHorizon.TabIndex = 0;
			this.radioPageDirectionHorizon.TabStop = true;
			this.radioPageDirectionHorizon.Text = "横方向";
			this.radioPageDirectionHorizon.UseVisualStyleBackColor = true;
			this.radioPageDirectionHorizon.CheckedChanged += new System.EventHandler(this.radioPageDirectionTopDown_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.numericUDRight);
			this.groupBox2.Controls.Add(this.numericUDBottom);
			this.groupBox2.Controls.Add(this.numericUDLeft);
			this.groupBox2.Controls.Add(this.numericUDTop);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Location = new System.Drawing.Point(6, 131);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(215, 100);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "余白 (単位：mm）";
			// 
			// numericUDRight
			// 
			this.numericUDRight.DecimalPlaces = 0;
			this.numericUDRight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUDRight.Location = new System.Drawing.Point(145, 60);
			this.numericUDRight.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numericUDRight.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numericUDRight.Name = "numericUDRight";
			this.numericUDRight.Size = new System.Drawing.Size(62, 20);
			this.numericUDRight.TabIndex = 3;
			this.numericUDRight.Text = "0";
			this.numericUDRight.UnitString = "";
			this.numericUDRight.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numericUDRight.ValueChanged += new System.EventHandler(this.numericUDRight_ValueChanged);
			// 
			// numericUDBottom
			// 
			this.numericUDBottom.DecimalPlaces = 0;
			this.numericUDBottom.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUDBottom.Location = new System.Drawing.Point(34, 60);
			this.numericUDBottom.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numericUDBottom.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numericUDBottom.Name = "numericUDBottom";
			this.numericUDBottom.Size = new System.Drawing.Size(62, 20);
			this.numericUDBottom.TabIndex = 2;
			this.numericUDBottom.Text = "0";
			this.numericUDBottom.UnitString = "";
			this.numericUDBottom.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numericUDBottom.ValueChanged += new System.EventHandler(this.numericUDBottom_ValueChanged);
			// 
			// numericUDLeft
			// 
			this.numericUDLeft.DecimalPlaces = 0;
			this.numericUDLeft.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUDLeft.Location = new System.Drawing.Point(145, 28);
			this.numericUDLeft.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numericUDLeft.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numericUDLeft.Name = "numericUDLeft";
			this.numericUDLeft.Size = new System.Drawing.Size(62, 20);
			this.numericUDLeft.TabIndex = 1;
			this.numericUDLeft.Text = "0";
			this.numericUDLeft.UnitString = "";
			this.numericUDLeft.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numericUDLeft.ValueChanged += new System.EventHandler(this.numericUDLeft_ValueChanged);
			// 
			// numericUDTop
			// 
			this.numericUDTop.DecimalPlaces = 0;
			this.numericUDTop.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUDTop.Location = new System.Drawing.Point(34, 26);
			this.numericUDTop.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numericUDTop.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numericUDTop.Name = "numericUDTop";
			this.numericUDTop.Size = new System.Drawing.Size(62, 20);
			this.numericUDTop.TabIndex = 0;
			this.numericUDTop.Text = "0";
			this.numericUDTop.UnitString = "";
			this.numericUDTop.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numericUDTop.ValueChanged += new System.EventHandler(this.numericUDTop_ValueChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(7, 64);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(25, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "下 :";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(114, 64);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(25, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "右 :";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(114, 30);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(25, 13);
			this.label5.TabIndex = 0;
			this.label5.Text = "左 :";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(7, 30);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(25, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "上 :";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.picturePageDirection);
			this.groupBox1.Controls.Add(this.radioPaperLandscape);
			this.groupBox1.Controls.Add(this.radioPaperPortrait);
			this.groupBox1.Location = new System.Drawing.Point(249, 13);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(141, 96);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "用紙方向";
			// 
			// picturePageDirection
			// 
			this.picturePageDirection.Location = new System.Drawing.Point(65, 15);
			this.picturePageDirection.Name = "picturePageDirection";
			this.picturePageDirection.Size = new System.Drawing.Size(67, 65);
			this.picturePageDirection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picturePageDirection.TabIndex = 2;
			this.picturePageDirection.TabStop = false;
			// 
			// radioPaperLandscape
			// 
			this.radioPaperLandscape.AutoSize = true;
			this.radioPaperLandscape.Location = new System.Drawing.Point(14, 57);
			this.radioPaperLandscape.Name = "radioPaperLandscape";
			this.radioPaperLandscape.Size = new System.Drawing.Size(37, 17);
			this.radioPaperLandscape.TabIndex = 1;
			this.radioPaperLandscape.TabStop = true;
			this.radioPaperLandscape.Text = "横";
			this.radioPaperLandscape.UseVisualStyleBackColor = true;
			// 
			// radioPaperPortrait
			// 
			this.radioPaperPortrait.AutoSize = true;
			this.radioPaperPortrait.Location = new System.Drawing.Point(14, 34);
			this.radioPaperPortrait.Name = "radioPaperPortrait";
			this.radioPaperPortrait.Size = new System.Drawing.Size(37, 17);
			this.radioPaperPortrait.TabIndex = 0;
			this.radioPaperPortrait.TabStop = true;
			this.radioPaperPortrait.Text = "縦";
			this.radioPaperPortrait.UseVisualStyleBackColor = true;
			this.radioPaperPortrait.CheckedChanged += new System.EventHandler(this.radioPaperPortrait_CheckedChanged);
			// 
			// labelPrinterName
			// 
			this.labelPrinterName.Location = new System.Drawing.Point(48, 37);
			this.labelPrinterName.Name = "labelPrinterName";
			this.labelPrinterName.Size = new System.Drawing.Size(195, 57);
			this.labelPrinterName.TabIndex = 1;
			this.labelPrinterName.Text = "label3";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(404, 272);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.comboPageSize);
			this.tabPage1.Controls.Add(this.label7);
			this.tabPage1.Controls.Add(this.groupBox3);
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Controls.Add(this.labelPrinterName);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(396, 246);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "ページ設定";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 37);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(46, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "プリンタ :";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(157, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "ページ様式を指定ししてください ";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox5);
			this.tabPage2.Controls.Add(this.groupBox4);
			this.tabPage2.Controls.Add(this.label8);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(396, 246);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "改ページの設定";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.listRow);
			this.groupBox5.Controls.Add(this.buttonRowDel);
			this.groupBox5.Controls.Add(this.buttonRowAdd);
			this.groupBox5.Controls.Add(this.textRow);
			this.groupBox5.Location = new System.Drawing.Point(195, 31);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(170, 166);
			this.groupBox5.TabIndex = 1;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "行";
			// 
			// listRow
			// 
			this.listRow.FormattingEnabled = true;
			this.listRow.Location = new System.Drawing.Point(16, 55);
			this.listRow.Name = "listRow";
			this.listRow.Size = new System.Drawing.Size(59, 95);
			this.listRow.TabIndex = 2;
			// 
			// buttonRowDel
			// 
			this.buttonRowDel.Location = new System.Drawing.Point(96, 58);
			this.buttonRowDel.Name = "buttonRowDel";
			this.buttonRowDel.Size = new System.Drawing.Size(53, 23);
			this.buttonRowDel.TabIndex = 3;
			this.buttonRowDel.Text = "削除";
			this.buttonRowDel.UseVisualStyleBackColor = true;
			this.buttonRowDel.Click += new System.EventHandler(this.buttonRowDel_Click);
			// 
			// buttonRowAdd
			// 
			this.buttonRowAdd.Location = new System.Drawing.Point(96, 29);
			this.buttonRowAdd.Name = "buttonRowAdd";
			this.buttonRowAdd.Size = new System.Drawing.Size(53, 23);
			this.buttonRowAdd.TabIndex = 1;
			this.buttonRowAdd.Text = "追加";
			this.buttonRowAdd.UseVisualStyleBackColor = true;
			this.buttonRowAdd.Click += new System.EventHandler(this.buttonRowAdd_Click);
			// 
			// textRow
			// 
			this.textRow.Location = new System.Drawing.Point(16, 29);
			this.textRow.Name = "textRow";
			this.textRow.Size = new System.Drawing.Size(59, 20);
			this.textRow.TabIndex = 0;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.listCol);
			this.groupBox4.Controls.Add(this.buttonColDel);
			this.groupBox4.Controls.Add(this.buttonColAdd);
			this.groupBox4.Controls.Add(this.textCol);
			this.groupBox4.Location = new System.Drawing.Point(19, 31);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(170, 166);
			this.groupBox4.TabIndex = 0;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "列";
			// 
			// listCol
			// 
			this.listCol.FormattingEnabled = true;
			this.listCol.Location = new System.Drawing.Point(16, 55);
			this.listCol.Name = "listCol";
			this.listCol.Size = new System.Drawing.Size(59, 95);
			this.listCol.TabIndex = 2;
			// 
			// buttonColDel
			// 
			this.buttonColDel.Location = new System.Drawing.Point(96, 58);
			this.buttonColDel.Name = "buttonColDel";
			this.buttonColDel.Size = new System.Drawing.Size(53, 23);
			this.buttonColDel.TabIndex = 3;
			this.buttonColDel.Text = "削除";
			this.buttonColDel.UseVisualStyleBackColor = true;
			this.buttonColDel.Click += new System.EventHandler(this.buttonColDel_Click);
			// 
			// buttonColAdd
			// 
			this.buttonColAdd.Location = new System.Drawing.Point(96, 29);
			this.buttonColAdd.Name = "buttonColAdd";
			this.buttonColAdd.Size = new System.Drawing.Size(53, 23);
			this.buttonColAdd.TabIndex = 1;
			this.buttonColAdd.Text = "追加";
			this.buttonColAdd.UseVisualStyleBackColor = true;
			this.buttonColAdd.Click += new System.EventHandler(this.buttonColAdd_Click);
			// 
			// textCol
			// 
			this.textCol.Location = new System.Drawing.Point(16, 29);
			this.textCol.Name = "textCol";
			this.textCol.Size = new System.Drawing.Size(59, 20);
			this.textCol.TabIndex = 0;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(8, 3);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(157, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "改ページ位置を入力してください";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.checkHeaderColor);
			this.tabPage3.Controls.Add(this.checkOutLine);
			this.tabPage3.Controls.Add(this.checkGridOn);
			this.tabPage3.Controls.Add(this.checkOnlyValidData);
			this.tabPage3.Controls.Add(this.label9);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(396, 246);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "シートの設定";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// checkHeaderColor
			// 
			this.checkHeaderColor.AutoSize = true;
			this.checkHeaderColor.Location = new System.Drawing.Point(39, 162);
			this.checkHeaderColor.Name = "checkHeaderColor";
			this.checkHeaderColor.Size = new System.Drawing.Size(142, 17);
			this.checkHeaderColor.TabIndex = 3;
			this.checkHeaderColor.Text = "列/行ヘッダに色を付ける";
			this.checkHeaderColor.UseVisualStyleBackColor = true;
			// 
			// checkOutLine
			// 
			this.checkOutLine.AutoSize = true;
			this.checkOutLine.Location = new System.Drawing.Point(39, 125);
			this.checkOutLine.Name = "checkOutLine";
			this.checkOutLine.Size = new System.Drawing.Size(123, 17);
			this.checkOutLine.TabIndex = 2;
			this.checkOutLine.Text = "シート境界線を出力";
			this.checkOutLine.UseVisualStyleBackColor = true;
			// 
			// checkGridOn
			// 
			this.checkGridOn.AutoSize = true;
			this.checkGridOn.Location = new System.Drawing.Point(39, 88);
			this.checkGridOn.Name = "checkGridOn";
			this.checkGridOn.Size = new System.Drawing.Size(103, 17);
			this.checkGridOn.TabIndex = 1;
			this.checkGridOn.Text = "グリッド線を出力";
			this.checkGridOn.UseVisualStyleBackColor = true;
			// 
			// checkOnlyValidData
			// 
			this.checkOnlyValidData.AutoSize = true;
			this.checkOnlyValidData.Location = new System.Drawing.Point(39, 51);
			this.checkOnlyValidData.Name = "checkOnlyValidData";
			this.checkOnlyValidData.Size = new System.Drawing.Size(163, 17);
			this.checkOnlyValidData.TabIndex = 0;
			this.checkOnlyValidData.Text = "セルに値がある範囲だけ出力";
			this.checkOnlyValidData.UseVisualStyleBackColor = true;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(24, 18);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(202, 13);
			this.label9.TabIndex = 4;
			this.label9.Text = "印刷時のシートの書式を指定してください ";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(211, 278);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(302, 278);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// TablePrintSetup
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(404, 309);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TablePrintSetup";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "表データの印刷設定";
			this.Load += new System.EventHandler(this.TablePrintSetup_Load);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureOrientation)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUDRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUDBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUDLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUDTop)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picturePageDirection)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion


	}
}
