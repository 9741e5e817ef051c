/*
 * Handles the main form's print commands and its background-image commands. Printing the form
 * layout goes through printDocument. The PDF-save and preview handlers reset nNowPage, set
 * bIsPreview and let GetPrintInfo fill the printer settings. They then print or show a preview,
 * which raises printDocument_PrintPage once per page, and finally call RestoreRowIndex. Table
 * printing clones the displayed sheet into fpSpreadForPrint, keeps only checked rows and prints
 * through the spreadsheet component. The background commands replace, rotate, resample or export
 * _itidocument.BackgroundImage, then mark the document modified and refresh the toolbar.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Alrinex.Objects;
using Alrinex.Properties;
using Alrinex.Extension;
using Alrinex.PropSheet;
using Alrinex.PropSheet.Background;
using Alrinex.MainClasses;
using System.Xml;
using System.Xml.Linq;
using System.ComponentModel;
namespace Alrinex
{
	/// <summary>
	/// フォーム MainFrame の概要の説明です。
	/// </summary>
	internal partial class MainFrame : System.Windows.Forms.Form
	{
        /// <summary>PDF形式保存メニュー押下時処理</summary>
        private void menuFileSaveToPDF_Click(object sender, System.EventArgs e)
        {
            // Captured before the try so the flag forced on below is put back both after printing
            // and after a caught exception. The early returns happen before the flag is changed,
            // so they need no restore.
            bool bIsShowBackground = _itidocument.m_bPrintBackImage;
            try
            {
                if (!CanDoOperation(sender))
                {
                    return;
                }
                // The inline text editor is hidden and disabled only once the operation is
                // allowed.
                this.TextEditor.Visible = false;
                this.TextEditor.Enabled = false;

                bool bExsitPDF = false;
                //インストールされているプリンターにPDFWriterがあるかどうか確認します。
                foreach (String strPrinter in PrinterSettings.InstalledPrinters)
                {
                    // Exact string comparison against the resource name. The first match selects
                    // that printer and ends the search.
                    if (strPrinter == Resources.NameOfPDFWriter)
                    {
                        bExsitPDF = true;
                        printDocument.PrinterSettings.PrinterName = Resources.NameOfPDFWriter;
                        break;
                    }
                }
                if (!bExsitPDF)
                {
                    //PDFWriterが見つからないとき
                    MessageBox.Show(Resources.NoPDFWriter, "PDF形式で保存", MessageBoxButtons.OK);
                    return;
                }
                // Background printing is forced on for PDF output whatever the document's own
                // setting is.
                _itidocument.m_bPrintBackImage = true;
                // PrintPage counts pages in nNowPage from zero, so a fresh job must start at 0.
                nNowPage = 0;
                int nBeginIndex = 0;
                // The table's current starting row is remembered because PrintPage moves the
                // selection and active cell row by row. RestoreRowIndex puts it back after
                // printing.
                if (this._itidocument != null && _itidocument.m_itiTable != null && _itidocument.m_itiTable.m_sheet != null)
                {
                    nBeginIndex = ItiApp.m_nBeginRow;
                }
                // Without a background image nothing is printed. PrintPage would also return at
                // once for such a document.
                if (this._itidocument != null && _itidocument.BackgroundImage != null)
                {
                    // With OriginAtMargins false, drawing coordinates start at the top-left of the
                    // printable area rather than at the margins.
                    this.printDocument.OriginAtMargins = false;
                    int nPaperSize = -1;
                    int nPaperSource = -1;
                    // PrintPage clears bIsPreview after the last page. Setting it here makes the
                    // PDF job follow the same state path as a preview.
                    bIsPreview = true;
                    // PrintRange and PrinterName are assigned after GetPrintInfo, so they hold
                    // whatever GetPrintInfo wrote into printDocument.
                    _itidocument.GetPrintInfo(ref printDocument, ref nPaperSize, ref nPaperSource);

                    // AllPages makes PrintPage take its per-row branch. CurrentPage would stop
                    // after a single page.
                    printDocument.PrinterSettings.PrintRange = PrintRange.AllPages;
                    printDocument.PrinterSettings.PrinterName = Resources.NameOfPDFWriter;
                    // The directory and last extension are stripped from the file name. For
                    // example, a path ending in a separator and "form1.iti" becomes "form1", then
                    // "form1.pdf". With no separator, LastIndexOf gives -1, so the whole name is
                    // kept. An untitled document keeps the NoTitle text with ".pdf" appended.
                    String strDocName = _itidocument.m_strFileName;
                    if(strDocName != Resources.NoTitle)
                    {
                        strDocName = strDocName.Substring(strDocName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1, strDocName.Length - strDocName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) - 1);
                        if (strDocName.LastIndexOf(".") >= 0)
                            strDocName = strDocName.Substring(0, strDocName.LastIndexOf("."));
                    }
                    strDocName += ".pdf";//拡張子を含む
                    this.printDocument.DocumentName = strDocName;
                    // Print blocks while PrintPage is raised for each page. The row selection is
                    // restored only after the whole job has finished.
                    this.printDocument.Print();
                    RestoreRowIndex(nBeginIndex);
                }
            }
            catch (Exception ex)
            {
                // The full exception text goes to the log, while the user sees only the message.
                ItiApp.WriteBJYLogFile(ex.ToString());
                MessageBox.Show(ex.Message, "PDF形式で保存", MessageBoxButtons.OK);
            }
            _itidocument.m_bPrintBackImage = bIsShowBackground;
        }


        /// <summary>プリントプレビューメニュー押下時処理</summary>
        private void menuFilePrintPreview_Click(object sender, System.EventArgs e)
        {

            // Here the editor is hidden even if CanDoOperation refuses the command.
            this.TextEditor.Visible = false;
            this.TextEditor.Enabled = false;
            if (!CanDoOperation(sender))
            {
                return;
            }
            if (PrinterSettings.InstalledPrinters.Count < 1)
            {
                MessageBox.Show(Resources.NoPrinter, Application.ProductName);
                return;
            }
			try
			{
				// The 400x300 client size is overridden further down by the main window's client
				// size. The dialog is also maximized before it is shown.
				CustomPrintPreviewDialog previewdlg = new CustomPrintPreviewDialog();

				previewdlg.ClientSize =  new System.Drawing.Size(400, 300);
				previewdlg.Location = new System.Drawing.Point(29, 29);
				previewdlg.Name = this.Text;
				// Unlike the PDF path, the preview uses the full stored file name as the document
				// name.
				this.printDocument.DocumentName = _itidocument.m_strFileName;
				previewdlg.MinimumSize = new System.Drawing.Size(375, 250);
				previewdlg.UseAntiAlias = true;
				bool bisExsit = false;
				previewdlg.Document = this.printDocument;
				previewdlg.ClientSize = this.ClientSize;
				int nPaperSize = 0;
				int nPaperSource = 0;
				int nBeginIndex = 0;
				// Same page-counter and preview state reset as for PDF output, so PrintPage starts
				// at page 0.
				bIsPreview = true;
				nNowPage = 0;
				// GetPrintInfo may leave a printer name in printDocument that is not installed.
				// The loop checks it against the installed list. A new PrinterSettings object
				// carries the system default printer, which replaces a missing one.
				_itidocument.GetPrintInfo(ref this.printDocument,ref nPaperSize, ref nPaperSource);
				foreach(String str in PrinterSettings.InstalledPrinters)
				{
					if(str == printDocument.PrinterSettings.PrinterName)
					{
						bisExsit = true;
						break;
					}
				}
				if(!bisExsit)
				{
					PrinterSettings settings;
					settings = new PrinterSettings();
					printDocument.PrinterSettings.PrinterName = settings.PrinterName;
				}
				previewdlg.WindowState = FormWindowState.Maximized;

				// The preview window takes the main form's icon from its resources.
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrame));
				((System.Windows.Forms.Form)previewdlg).Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
					
				previewdlg.Text = this.Text;
				if(_itidocument.m_itiTable != null && _itidocument.m_itiTable.m_sheet != null)
				{
					nBeginIndex = ItiApp.m_nBeginRow;
				}
				// ShowDialog renders the preview pages through PrintPage before returning. The
				// dialog is then disposed and the row selection restored.
				previewdlg.ShowDialog();
				previewdlg.Dispose();
				RestoreRowIndex(nBeginIndex);
			}
			catch(Exception ex)
			{
                // Only the exception message is logged here, not the stack trace.
                ItiApp.WriteBJYLogFile(ex.Message);
			}
		}

		/// <summary>印刷設定メニュー押下時の処理</summary>
		private void menuFileSetUpPrint_Click(object sender, System.EventArgs e)
		{
			this.TextEditor.Visible = false;
			this.TextEditor.Enabled = false;
            // Page setup is refused while ItiPrpRect.m_bInputSettle is false.
            if (!ItiPrpRect.m_bInputSettle)
            {
                MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
                return;
            }
            string strPrinterName;
			if(PrinterSettings.InstalledPrinters.Count < 1)
			{
				MessageBox.Show(Resources.NoPrinter, Application.ProductName);
				return;
			}
            //　保存してあるプリンター名が前回実行時と異なる場合
            bool bIsExsit = false;
            foreach (String str in PrinterSettings.InstalledPrinters)
            {
                if (ItiApp.MainFrame.Document.m_strPrinterName == str)
                {
                    bIsExsit = true;
                    break;
                }
            }
            if (!bIsExsit)
            {
                MessageBox.Show("設定に保存されているプリンターが見つかりませんでした。\nプリンターの再設定を行ってください", ProductName);
                ItiApp.MainFrame.Document.m_strPrinterName = ItiApp.MainFrame.printDocument.PrinterSettings.PrinterName;
            }

            strPrinterName = ItiApp.MainFrame.Document.m_strPrinterName;
            // GetPrintDlg exchanges values by reference. Orientation is encoded as 1 for portrait
            // and 2 for landscape, and the paper source as its RawKind. A return value of 0 means
            // cancel, and then nothing is changed.
            int nPaperSize = Alrinex.StandIns.PageSetupDlg.RawKindOf(ItiApp.MainFrame.Document.m_PaperSize);   // Mono では A4 なども RawKind 0 のため
            int nLandScape = ItiApp.MainFrame.Document.m_bPrintPortrait ? 1 : 2;
            int nPgDefSource = ItiApp.MainFrame.printDocument.DefaultPageSettings.PaperSource.RawKind;
            int nRet = GetPrintDlg(ref strPrinterName, ref nPaperSize, ref nLandScape, ref nPgDefSource);
            if (nRet == 0)
            {
                //ユーザーがキャンセルを押したとき
                return;
            }
            // The chosen printer is applied to the document, to printDocument and, when a table
            // sheet exists, to the sheet's PrintInfo, so all three agree.
            ItiApp.MainFrame.Document.m_strPrinterName = strPrinterName;
            ItiApp.MainFrame.printDocument.PrinterSettings.PrinterName = strPrinterName;
            if (ItiApp.MainFrame.Document.m_itiTable!=null && ItiApp.MainFrame.Document.m_itiTable.m_sheet!=null)
            {
                ItiApp.MainFrame.Document.m_itiTable.m_sheet.PrintInfo.Printer = strPrinterName;
            }
            // A default PaperSize has zero width and height. If no paper size of the chosen
            // printer matches the returned raw kind, it stays zero: a warning is shown and the
            // previous paper size is kept.
            PaperSize ptPaperSize = new PaperSize();
            foreach (PaperSize ps in ItiApp.MainFrame.printDocument.PrinterSettings.PaperSizes)
            {
                if (Alrinex.StandIns.PageSetupDlg.RawKindOf(ps) == nPaperSize)
                {
                    ptPaperSize = ps;
                    break;
                }
            }
            if (ptPaperSize.Width <= 0 || ptPaperSize.Height <= 0)
            {
                MessageBox.Show("ページ設定が適当ではありません。", ProductName);
            }
            else
            {
                ItiApp.MainFrame.Document.m_PaperSize = ptPaperSize;
                ItiApp.MainFrame.printDocument.DefaultPageSettings.PaperSize = ptPaperSize;
            }
            // Unlike the paper size, the source is assigned even when nothing matched. In that
            // case it is a freshly constructed PaperSource.
            PaperSource ptPaperSource = new PaperSource();
            foreach (PaperSource ps in ItiApp.MainFrame.printDocument.PrinterSettings.PaperSources)
            {
                if (ps.RawKind == nPgDefSource)
                {
                    ptPaperSource = ps;
                    break;
                }
            }
            ItiApp.MainFrame.printDocument.DefaultPageSettings.PaperSource = ptPaperSource;
            // 1 means portrait, and Landscape is set to the inverse of the stored portrait flag.
            ItiApp.MainFrame.Document.m_bPrintPortrait = (nLandScape == 1 ? true : false);
            ItiApp.MainFrame.printDocument.DefaultPageSettings.Landscape = !ItiApp.MainFrame.Document.m_bPrintPortrait;
            // The viewer's bIsGot_print_area_info flag is cleared and the workspace repainted so
            // the new page settings show.
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            _itiobject_viewer.bIsGot_print_area_info = false;
            Workspace.Invalidate();
		}

        /// <summary>印刷位置自動調整メニュー押下時の処理</summary>
        private void menuFileAutoPrintAdjust_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender))
            {
                return;
            }
            // The static adjusting flag is set before AdjustOffsetAuto runs.
            ItiDocument.m_bIsAdjustingPrint = true;
            ItiDocument.AdjustOffsetAuto(printDocument);
        }

        /// <summary>設定メニュー押下時の処理</summary>
        private void menuTableSetUpPrint_Click(object sender, System.EventArgs e)
        {
            if (PrinterSettings.InstalledPrinters.Count < 1)
            {
                MessageBox.Show(Resources.NoPrinter, Application.ProductName);
                return;
            }
            // The dialog receives the current table and the stored table margin.
            PropSheet.TableView.TablePrintSetup dlg = new PropSheet.TableView.TablePrintSetup();
            dlg.m_Table = _itidocument.m_itiTable;
            dlg.MarginForTablePrint = ItiRegistry.AutoValue.MarginForTablePrint;
            // Only OK stores the results. The page count becomes the upper page bound in
            // menuTablePrint, and the margin is persisted in ItiRegistry.AutoValue.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.m_nPrintTablePages = dlg.m_nPages;
                ItiRegistry.AutoValue.MarginForTablePrint = dlg.MarginForTablePrint;
            }
        }

        /// <summary>印刷メニュー押下時の処理</summary>
        private void menuTablePrint_Click(object sender, System.EventArgs e)
        {
            // With no sheet there is nothing to clone, so the command does nothing.
            if (fpSpread.Sheets.Count < 1)
            {
                return;
            }
            // fpSpreadForPrint holds a single clone of the active sheet, so the row and column
            // removals below work on the copy, not on the displayed sheet.
            fpSpreadForPrint.Sheets.Clear();
            fpSpreadForPrint.Sheets.Add(fpSpread.ActiveSheet.Clone());

            SheetView sv = fpSpreadForPrint.ActiveSheet;
            int icnt;
            // Rows are walked from the end so a removal does not shift rows not yet visited. For
            // example, if column 0 holds true, null, false, true for rows 0 to 3, rows 2 and 1 are
            // removed and the original rows 0 and 3 remain. Any value that is not a bool counts as
            // unchecked.
            for (icnt = sv.Rows.Count - 1; icnt >= 0; icnt--)
            {
                if (!((sv.GetValue(icnt, 0) as bool?) ?? false))
                {
                    sv.Rows.Remove(icnt, 1);
                }
            }
            // The check column is dropped once every row has been tested, and column numbering
            // restarts at 1 for the remaining columns.
            sv.Columns.Remove(0, 1);
            sv.StartingColumnNumber = 1;
            // Preview off sends PrintSheet straight to the printer.
            fpSpreadForPrint.ActiveSheet.PrintInfo.Preview = false;

            // Here only the directory is stripped. The extension stays in the job name.
            String strFileName = _itidocument.m_strFileName;
            if (strFileName != Resources.NoTitle)
            {
                strFileName = strFileName.Substring(strFileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1, strFileName.Length - strFileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) - 1);
            }

            // The page range offered in the dialog is 1 to the page count stored by the table
            // print setup.
            printDocument.PrinterSettings.FromPage = 1;
            printDocument.PrinterSettings.ToPage = m_nPrintTablePages;
            printDocument.PrinterSettings.MaximumPage = m_nPrintTablePages;

            // The dialog edits printDocument's settings. Of its choices, only the printer name is
            // copied into the cloned sheet's PrintInfo below.
            PrintDialog pd = new PrintDialog();
            pd.Document = this.printDocument;
            pd.AllowSelection = true;
            pd.AllowCurrentPage = true;
            pd.AllowSomePages = true;
            pd.UseEXDialog = true;
            DialogResult dr = pd.ShowDialog();

            if (dr == DialogResult.OK)
            {
                fpSpreadForPrint.ActiveSheet.PrintInfo.Printer = pd.PrinterSettings.PrinterName;
                fpSpreadForPrint.ActiveSheet.PrintInfo.JobName = strFileName;
                fpSpreadForPrint.ActiveSheet.PrintInfo.Margin = ItiRegistry.AutoValue.MarginForTablePrint;
                fpSpreadForPrint.PrintSheet(fpSpreadForPrint.ActiveSheet);
            }
        }

        /// <summary>印刷プレビューメニュー押下時の処理</summary>
        private void menuTablePrintPreview_Click(object sender, System.EventArgs e)
        {
            if (fpSpread.Sheets.Count < 1)
            {
                return;
            }
            // The printer check comes after the sheet check, so an empty spread shows no message.
            if (PrinterSettings.InstalledPrinters.Count < 1)
            {
                MessageBox.Show(Resources.NoPrinter, Application.ProductName);
                return;
            }
            fpSpreadForPrint.Sheets.Clear();
            fpSpreadForPrint.Sheets.Add(fpSpread.ActiveSheet.Clone());
            SheetView sv = fpSpreadForPrint.ActiveSheet;
            int icnt;
            for (icnt = sv.Rows.Count - 1; icnt >= 0; icnt--)
            {
                // A row whose value read or removal throws is skipped and stays in the printout.
                try
                {
                    if (!((sv.GetValue(icnt, 0) as bool?) ?? false))
                    {
                        sv.Rows.Remove(icnt, 1);
                    }
                }
                catch
                {
                }
            }
            sv.Columns.Remove(0, 1);
            sv.StartingColumnNumber = 1;
            // Preview on, together with SetPrintPreview, makes PrintSheet display the maximized
            // custom preview dialog instead of printing.
            fpSpreadForPrint.ActiveSheet.PrintInfo.Preview = true;
            fpSpreadForPrint.ActiveSheet.PrintInfo.Margin = ItiRegistry.AutoValue.MarginForTablePrint;
            CustomPrintPreviewDialog ppv = new CustomPrintPreviewDialog();
            ppv.WindowState = FormWindowState.Maximized;
            fpSpreadForPrint.SetPrintPreview(ppv);
            fpSpreadForPrint.PrintSheet(fpSpreadForPrint.ActiveSheet);
        }

        /// <summary>印刷メニューの選択状態を取得</summary>
        private bool CheckSetUpPrintSetting()
        {
            // Returns true as soon as the document's printer name, paper width or height, or
            // orientation differs from printDocument. It returns false only when all of them
            // match. For example, a portrait document with Landscape set in printDocument gives
            // true.
            if (_itidocument.m_strPrinterName != printDocument.PrinterSettings.PrinterName)
            {
                return true;
            }
            if (_itidocument.m_PaperSize.Width != printDocument.DefaultPageSettings.PaperSize.Width ||
                _itidocument.m_PaperSize.Height != printDocument.DefaultPageSettings.PaperSize.Height)
            {
                return true;
            }
            if (_itidocument.m_bPrintPortrait != (!printDocument.DefaultPageSettings.Landscape))
            {
                return true;
            }
            return false;
        }

        /// <summary>印刷オフセットを反映するか</summary>
        private void ControlPrintSetting()
        {
            // The prompt appears when always-apply is off or the document is flagged as updated.
            // If ApplyPrint is already true and m_bUpdate is false, nothing happens.
            if (!ItiRegistry.AutoValue.ApplyPrint || _itidocument.m_bUpdate)//常時反映設定になっていない場合
            {
                if (MessageBox.Show(Resources.PrintConform, Application.ProductName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // On Yes, the current X and Y offsets and the unit are stored in the registry
                    // and copied back into m_ptPrivCoordinate. Clearing m_bUpdate and setting
                    // ApplyPrint suppresses the prompt on the next call.
                    ItiRegistry.AutoValue.ApplyVerzMove = _itidocument.m_ptCoordinate.X;
                    ItiRegistry.AutoValue.ApplyHorzMove = _itidocument.m_ptCoordinate.Y;
                    ItiRegistry.AutoValue.PrevPrintAdjustUnit = (int)_itidocument.m_prevenumUnit;
                    _itidocument.m_ptPrivCoordinate.X = ItiRegistry.AutoValue.ApplyVerzMove;
                    _itidocument.m_ptPrivCoordinate.Y = ItiRegistry.AutoValue.ApplyHorzMove;
                    ItiRegistry.AutoValue.ApplyPrint = true;
                    _itidocument.m_bUpdate = false;
                }
                else
                {
                    // On No, ApplyPrint is turned off and m_bUpdate raised, so the question is
                    // asked again next time.
                    ItiRegistry.AutoValue.ApplyPrint = false;
                    _itidocument.m_bUpdate = true;
                }
            }
        }

		/// <summary>印刷時の処理</summary>
		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			try
			{
				// The offset is read once per page and passed to whichever painter runs below.
				PointF ptfCoordinate = _itidocument.m_ptCoordinate;//印刷位置オフセット

				// The margins in this page's settings are zeroed.
				e.PageSettings.Margins = new Margins(0, 0, 0, 0);

                //印刷位置オフセット調整中でない場合
				if(!ItiObjectView.m_bNowAdjustOffsetPrint)
                {
                    // Returning without setting HasMorePages leaves it false, so the job ends
                    // after this page.
                    if (this._itidocument == null)
                    {
                        return;
                    }
                    if (this._itidocument.BackgroundImage == null)
                    {
                        return;
                    }
                    if (this.printDocument.PrinterSettings.PrintRange != PrintRange.CurrentPage)
                    {
                        // nNowPage is zero-based while FromPage and ToPage are one-based. With
                        // FromPage 2 and ToPage 3, only nNowPage 1 and 2 pass the range test. The
                        // row index must also lie inside the sheet.
                        int nRowIndex = _itidocument.GetRowIdxOfPage(nNowPage);
                        if (nRowIndex >= 0 && nRowIndex < _itidocument.m_itiTable.m_sheet.RowCount &&
                            nNowPage >= printDocument.PrinterSettings.FromPage - 1 &&
                            nNowPage <= printDocument.PrinterSettings.ToPage - 1)
                        {
                            // Selecting the page's row and making it active, then refreshing the
                            // objects with bOnlyContents briefly off, loads that row's data before
                            // the page is drawn.
                            this.fpSpread.Sheets[0].AddSelection(nRowIndex, -1, 1, -1);
                            this.fpSpread.Sheets[0].SetActiveCell(nRowIndex, 0, false);
                            ItiApp.MainFrame.bOnlyContents = false;
                            RefreshObjects(true);
                            ItiApp.MainFrame.bOnlyContents = true;
                            // Another page follows only if the next page has a row and is still in
                            // range. For example, with ToPage 3 at nNowPage 2, the next page (3)
                            // is past the limit of 2, so printing stops.
                            e.HasMorePages = (_itidocument.GetRowIdxOfPage(nNowPage + 1) >= 0
                                && nNowPage + 1 >= printDocument.PrinterSettings.FromPage - 1
                                && !(nNowPage + 1 > printDocument.PrinterSettings.ToPage - 1));
                        }
                        else
                        {
                            e.HasMorePages = false;
                        }
                    }
                    else
                    {
                        e.HasMorePages = false;
                    }
                    // The counter advances after HasMorePages has been decided from its current
                    // value.
                    nNowPage++;
                    // PDF保存も bIsPreview で来るが出力は PostScript なので画像経由で描く（Mono の文字ずれ）
                    if (!bIsPreview || !printDocument.PrintController.IsPreview)
                    {
                        _itiobject_viewer.PaintToPrinter(sender, e, ptfCoordinate);

                    }
                    else
                    {
                        _itiobject_viewer.Paint(sender, (Graphics)e.Graphics, true, true,
                            new PointF(0, 0), ptfCoordinate);
                    }
                    // After the last page the counter and preview flag are reset, so the next
                    // print or preview starts clean.
                    if (e.HasMorePages == false)
                    {
                        nNowPage = 0;
                        bIsPreview = false;
                    }
                }
                //印刷位置オフセット調整なら
                else{
                    // In offset-adjust mode the test pattern is drawn at the hard margins.
                    // HasMorePages stays false, so exactly one page is printed and nNowPage is
                    // untouched.
                    ItiObjectView.PrintForAdjustOffset((Graphics)e.Graphics, new PointF(e.PageSettings.HardMarginX, e.PageSettings.HardMarginY));
                }
            }
			catch(Exception ex)
			{
                ItiApp.WriteBJYLogFile(ex.ToString());
			}
		}

        /// <summary>背景画像を参照メニュー押下時の画像を開く</summary>
        private void menuBackgroundFromFile_Click(object sender, System.EventArgs e)
        {
            String strImagePath = "";
            try
            {
                // A document is created first so the background can be attached to it.
                if (_itidocument == null)
                {
                    CreateDocument();
                }

                // Replacing an existing background needs the user's confirmation.
                if (_itidocument.BackgroundImage != null)
                {
                    if (MessageBox.Show(Resources.ConfirmAction, Resources.ConfirmActionTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // The decoder filter is reshaped. GIF entries are removed, the all-images label is
                // renamed, the TIF/TIFF and JPG/JPEG entries are merged, and the all-files entry
                // is dropped. Half-width ﾌｧｲﾙ becomes full-width ファイル, and "||" is appended.
                String seperateString = ImageCodec.DecodeFilterString;
                seperateString = seperateString.Replace("*.gif;", "");
                seperateString = seperateString.Replace("GIF Files(*.gif)|*.gif|", "");
                seperateString = seperateString.Replace("すべての画像ﾌｧｲﾙ(*.bmp;*.jpg;*.jpeg;*.png;*.tif;*.tiff;*.pdf;)", "対応する画像ファイル");
                seperateString = seperateString.Replace("TIF Files(*.tif)|*.tif|TIFF Files(*.tiff)|*.tiff|", "TIFF Files (*.tif,*.tiff)|*.tif;*.tiff|");
                seperateString = seperateString.Replace("JPG Files(*.jpg)|*.jpg|JPEG Files(*.jpeg)|*.jpeg|", "JPEG Files (*.jpg,*.jpeg)|*.jpg;*.jpeg|");
                seperateString = seperateString.Replace("|すべてのﾌｧｲﾙ (*.*)|*.*", "");
                seperateString = seperateString.Replace("ﾌｧｲﾙ", "ファイル");
                seperateString += "||";

                // output.XML carries the filter, the previous image path and the PDF DPI, under a
                // SampleTest root, to GetFileOpenNameWithPreview. A return value of 0 means
                // cancel. Otherwise the result is read from input.XML.
                XmlWriterSettings writeSettings = new XmlWriterSettings();
                writeSettings.Encoding = System.Text.Encoding.UTF8;
                writeSettings.Indent = true;
                writeSettings.IndentChars = "   ";
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(ItiApp.WorkPath + "output.XML", writeSettings);
                writer.WriteStartElement("SampleTest");
                writer.WriteStartElement("Filter");
                writer.WriteValue(seperateString);
                writer.WriteEndElement();
                writer.WriteStartElement("DefaultPath");
                writer.WriteValue(ItiRegistry.AutoValue.PreviousImagePath);
                writer.WriteEndElement();
                writer.WriteStartElement("DPI");
                writer.WriteValue(ItiRegistry.AutoValue.PDFFileDPI);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.Close();
                int nRet = GetFileOpenNameWithPreview(ItiApp.WorkPath + "output.XML", ItiApp.WorkPath + "input.XML");
                if (nRet == 0)
                {
                    //ユーザーがキャンセルを押したとき
                    return;
                }

                // The object and property panes are docked only when the document gets its first
                // background.
                this.ShowStartUpDlg(false);
                // 背景画像が既に設定されているかどうかをチェック
                if (this._itidocument.BackgroundImage == null)
                {
                    this.DockPropertyAndObjList();
                }

                // ReadStartElement requires FilePath, ImagePath and Dpi in exactly this order. Any
                // other layout throws and lands in the catch below. The returned DPI is stored for
                // the next call.
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.IgnoreWhitespace = true;
                System.Xml.XmlReader reader = System.Xml.XmlReader.Create(ItiApp.WorkPath + "input.XML", readerSettings);
                reader.ReadStartElement("SampleTest");
                reader.ReadStartElement("FilePath");
                strImagePath = reader.ReadContentAsString();
                reader.ReadEndElement();
                reader.ReadStartElement("ImagePath");
                String saveFileName = reader.ReadContentAsString();
                reader.ReadEndElement();
                reader.ReadStartElement("Dpi");
                ItiRegistry.AutoValue.PDFFileDPI = reader.ReadContentAsInt();
                reader.ReadEndElement();
                reader.ReadEndElement();
                reader.Close();
                // Both exchange files are deleted once they have been read.
                System.IO.File.Delete(ItiApp.WorkPath + "input.XML");
                System.IO.File.Delete(ItiApp.WorkPath + "output.XML");
                // When ImagePath differs from the chosen FilePath, that file is moved to
                // RandomBmp.bmp in its own directory, replacing any earlier copy, and the moved
                // copy is used.
                if (saveFileName != strImagePath)
                {
                    String strRandomPath = saveFileName.Substring(0, saveFileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
                    strRandomPath += "RandomBmp.bmp";
                    if (System.IO.File.Exists(strRandomPath))
                    {
                        System.IO.File.Delete(strRandomPath);
                    }
                    System.IO.File.Copy(saveFileName, strRandomPath, true);
                    System.IO.File.Delete(saveFileName);
                    saveFileName = strRandomPath;
                }

                // 背景画像が既に設定されているとき
                if (_itidocument.BackgroundImage != null)
                {
                    // The old bitmap is disposed before the reference is dropped.
                    _itidocument.BackgroundImage.Dispose();
                }
                _itidocument.BackgroundImage = null;
                // 背景画像の設定
                if (strImagePath.ToLower().EndsWith(".pdf")){
                    _itidocument.BackgroundImage = ImageCodec.Decode(saveFileName);
                    _itidocument.BackgroundImage.SetResolution(ItiRegistry.AutoValue.PDFFileDPI, ItiRegistry.AutoValue.PDFFileDPI);
                }else{
                    _itidocument.BackgroundImage = ImageCodec.Decode(strImagePath);
                }
                //　背景画像が読み込まれたときはそのパスを保存
                ItiRegistry.AutoValue.PreviousImagePath = strImagePath;
                // A new background starts with no offset, no view offset and no rotation.
                _itiobject_viewer.bIsGot_print_area_info = false;
                _itidocument.IsModified = true;
                _itidocument.m_ptfOffset = Point.Empty;
                _itidocument.m_ptViewOffset = Point.Empty;
                _itidocument.m_fAngle = 0;
                

                this.ResizeBackScreen(sender, e);
                this.UpdateToolStrip();

                this.ShowRuler(_itidocument.m_bIsRulerOn);
            }
			catch(Exception ex)
			{
                // The message shows the file name part of strImagePath. If the failure happened
                // before the path was read, only the InvalidBackImageName text appears.
                MessageBox.Show(strImagePath.Substring(strImagePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1, strImagePath.Length - strImagePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) - 1) + Resources.InvalidBackImageName, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ItiApp.WriteBJYLogFile(ex.ToString());
			}
		}

        /// <summary>背景画像回転補正メニュー押下時の処理</summary>
        private void menuBackgroundAdjustAngle_Click(object sender, System.EventArgs e)
        {
            // The dialog is seeded with the current angle and with the size and position it had
            // when last closed with OK.
            RevisionAngleOfBackImage ReviseBackImageDlg = new RevisionAngleOfBackImage(_itidocument.BackgroundImage);
            ReviseBackImageDlg.Angle = _itidocument.m_fAngle;
            ReviseBackImageDlg.LastSize = m_szForAngleForm;
            ReviseBackImageDlg.LastLocation = m_ptForAngleForm;
            // Only OK changes the angle and remembers the dialog's geometry. The image pixels
            // themselves are not altered; only the repaint picks up the new angle.
            if (ReviseBackImageDlg.ShowDialog() == DialogResult.OK)
            {
                _itidocument.m_fAngle = ReviseBackImageDlg.Angle;
                m_szForAngleForm = ReviseBackImageDlg.Size;
                m_ptForAngleForm = ReviseBackImageDlg.Location;
                _picturebox.Invalidate();
                _itidocument.IsModified = true;
                UpdateToolStrip();
            }
        }

        /// <summary>背景画像書き込みメニュー押下時の画像を書き込む</summary>
        private void menuBackgroundExpert_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog saveDlg = new SaveFileDialog();
            String strInitialdir = ItiRegistry.AutoValue.PreviousImagePath;
            // The initial directory is the part of the last image path up to and including its
            // final separator.
            saveDlg.InitialDirectory = strInitialdir.Substring(0, strInitialdir.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
            String seperateString = ImageCodec.EncodeFilterString;
            seperateString = seperateString.Replace("GIF Files(*.gif)|*.gif|", "");
            seperateString = seperateString.Replace("JPEG Files(*.jpeg)|*.jpeg|", "");
            seperateString = seperateString.Replace("TIFF Files(*.tiff)|*.tiff|", "");
            seperateString = seperateString.Replace("|すべてのﾌｧｲﾙ (*.*)|*.*", "");
            saveDlg.Filter = seperateString;
            saveDlg.AddExtension = true;
            if (saveDlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // Extensions are collected from the right end of the filter. For example, "BMP
            // Files(*.bmp)|*.bmp|PNG Files(*.png)|*.png" yields "png" and then "bmp". The list is
            // therefore in reverse filter order. An out-of-range substring stops parsing and keeps
            // what was found so far.
            List<String> allextentions = new List<string>();
            String extentionString = seperateString;

            try
            {
                while (true)
                {
                    if (seperateString.LastIndexOf("(*.") < 0)
                    {
                        break;
                    }
                    extentionString = seperateString.Substring(seperateString.LastIndexOf("(*.") + 3, seperateString.LastIndexOf(")") - seperateString.LastIndexOf("(*.") - 3);//拡張子
                    seperateString = seperateString.Substring(0, seperateString.LastIndexOf("(*."));//拡張子を取り除いたものを保持しておく
                    allextentions.Add(extentionString);
                }
            }
            catch (ArgumentOutOfRangeException error)
            {
                ItiApp.WriteBJYLogFile(error.Message);
            }
            String strSaveFileName = saveDlg.FileName;
            // This gives the text after the last dot of the file name. With no dot it is the whole
            // name, for example "scan".
            strSaveFileName = strSaveFileName.Substring(strSaveFileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1, strSaveFileName.Length - strSaveFileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) - 1);
            strSaveFileName = strSaveFileName.Substring(strSaveFileName.LastIndexOf(".") + 1, strSaveFileName.Length - strSaveFileName.LastIndexOf(".") - 1);
            if (!allextentions.Contains(strSaveFileName))
            {
                // The one-based FilterIndex maps into the reversed list as Count minus
                // FilterIndex. With the two filters above, index 1 gives position 1, which is
                // "bmp". A "*" filter adds only a trailing dot.
                strSaveFileName = saveDlg.FileName + "." + ((allextentions[allextentions.Count - saveDlg.FilterIndex] != "*") ? allextentions[allextentions.Count - saveDlg.FilterIndex] : "");
            }
            else
            {
                strSaveFileName = saveDlg.FileName;
            }
            ItiRegistry.AutoValue.PreviousImagePath = saveDlg.FileName.Substring(0, saveDlg.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);

            // The export keeps the source's pixel size and resolution. Areas not covered by the
            // rotated image stay white.
            Size sz = _itidocument.BackgroundImage.Size;
            Bitmap bmp = new Bitmap(sz.Width, sz.Height);
            bmp.SetResolution(_itidocument.BackgroundImage.HorizontalResolution, _itidocument.BackgroundImage.VerticalResolution);

            Graphics graph = Graphics.FromImage(bmp);

            graph.FillRectangle(Brushes.White, new RectangleF(0, 0, sz.Width, sz.Height));
            // Both transforms are appended, so the image is first centred on the origin, then
            // rotated by m_fAngle, then moved to the canvas centre. The net effect is a rotation
            // about the image centre, with corners beyond the canvas clipped.
            graph.RotateTransform(_itidocument.m_fAngle, MatrixOrder.Append);
            graph.TranslateTransform(sz.Width / 2, sz.Height / 2, MatrixOrder.Append);
            graph.DrawImage(_itidocument.BackgroundImage, -sz.Width / 2, -sz.Height / 2);
            graph.Dispose();
            ImageCodec.Encode(bmp, strSaveFileName);
            bmp.Dispose();
            allextentions.Clear();
            allextentions = null;

        }

        /// <summary>背景画像を編集メニュー押下時の処理</summary>
        private void menuBackgroundEdit_Click(object sender, System.EventArgs e)
        {
            // 背景画像が既に設定されているとき
            if (_itidocument.BackgroundImage != null)
            {
                if (MessageBox.Show(Resources.ConfirmAction, Resources.ConfirmActionTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }
            }
            // 表計算の背景用にビットマップを複写
            Bitmap bmpSource = new Bitmap(_itidocument.BackgroundImage);
            bmpSource.SetResolution(_itidocument.BackgroundImage.HorizontalResolution, _itidocument.BackgroundImage.VerticalResolution);

            // 背景画像修正ダイアログの作成
            ReviseBackImage dlgReviseBackImage = new ReviseBackImage();
            dlgReviseBackImage.pictureBox.Image = bmpSource;
            dlgReviseBackImage.Text = "背景画像の修正";
            // ダイアログを起動
            if (dlgReviseBackImage.ShowDialog() == DialogResult.OK)
            {
                //古い画像を削除
                _itidocument.BackgroundImage.Dispose();
                _itidocument.BackgroundImage = null;
                _itidocument.BackgroundImage = (Bitmap)dlgReviseBackImage.pictureBox.Image;
                this._picturebox.Invalidate();//背景の再描画
                _itidocument.IsModified = true;
                UpdateToolStrip();
            }
            else
            {
                bmpSource.Dispose();
                bmpSource = null;
            }
        }

        /// <summary>背景画像左回りメニュー押下時の処理</summary>
        private void menuBackgroundRotateCCW_Click(object sender, System.EventArgs e)
        {
            // RotateFlip works in place. A quarter turn swaps width and height, so
            // ResizeBackScreen must run afterwards.
            _itidocument.BackgroundImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
            ResizeBackScreen(sender,e);
            _itidocument.IsModified = true;
            UpdateToolStrip();
        }

        /// <summary>背景画像回転メニュー押下時の処理</summary>
        private void menuBackgroundRotateFlip_Click(object sender, System.EventArgs e)
        {
            // A half turn keeps the size but follows the same resize and modified sequence.
            _itidocument.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            ResizeBackScreen(sender, e);
            _itidocument.IsModified = true;
            UpdateToolStrip();
        }

        /// <summary>背景画像右回りメニュー押下時の処理</summary>
        private void menuBackgroundRotateCW_Click(object sender, System.EventArgs e)
        {
            // Clockwise quarter turn. Width and height swap here as well, so the screen is
            // resized.
            _itidocument.BackgroundImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
            ResizeBackScreen(sender, e);
            _itidocument.IsModified = true;
            UpdateToolStrip();
        }

        /// <summary>背景画像DPI設定メニュー押下時の処理</summary>
        private void menuBackgroundSetDPI_Click(object sender, System.EventArgs e)
        {
            // 背景画像が既に設定されているとき
            if (_itidocument.BackgroundImage != null)
            {
                if (MessageBox.Show(Resources.ConfirmAction, Resources.ConfirmActionTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }
            }
            try
            {
                // DPI設定ダイアログ
                SetDPI dlgAboutBox = new SetDPI();

                // The dialog starts with the current horizontal DPI.
                dlgAboutBox.textBoxDPI.Text = Convert.ToString(_itidocument.BackgroundImage.HorizontalResolution);
                if (dlgAboutBox.ShowDialog() == DialogResult.OK)
                {
                    // A non-numeric entry throws here and is only logged, leaving the background
                    // unchanged.
                    float fdpi = Convert.ToSingle(dlgAboutBox.textBoxDPI.Text);
                    Bitmap objSrcImg = _itidocument.BackgroundImage;
                    // The image is resampled so its physical size stays the same. For example,
                    // 1000 px wide at 200 dpi set to 300 dpi becomes 1500 px wide, and
                    // ChangeGuideLine then receives the ratio 1.5.
                    Bitmap objTmpImg = new Bitmap(Convert.ToInt32(fdpi * objSrcImg.Width / objSrcImg.HorizontalResolution),
                                                     Convert.ToInt32(fdpi * objSrcImg.Height / objSrcImg.VerticalResolution));

                    objTmpImg.SetResolution(fdpi, fdpi);
                    Graphics graphics = Graphics.FromImage(objTmpImg);
                    graphics.DrawImage(objSrcImg, new Rectangle(0, 0, objTmpImg.Width, objTmpImg.Height));
                    graphics.Dispose();
                    ChangeGuideLine(fdpi / objSrcImg.HorizontalResolution);
                    _itiobject_viewer.bIsGot_print_area_info = false;
                    // The new bitmap is installed before the old one is disposed, so the document
                    // never holds a disposed image.
                    _itidocument.BackgroundImage = objTmpImg;
                    objSrcImg.Dispose();
                    _picturebox.Invalidate();

                    this.ResizeBackScreen(sender, e);
                    _itidocument.IsModified = true;
                    UpdateToolStrip();
                }
                dlgAboutBox.Dispose();
                dlgAboutBox = null;
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
        }

        /// <summary>背景画像角度を初期化するメニュー押下時の処理</summary>
        private void menuBackgroundInitAngle_Click(object sender, System.EventArgs e)
        {
            // Only the stored angle is reset. The pixels are unchanged, and the repaint draws the
            // image unrotated.
            _itidocument.m_fAngle = 0;
            _itidocument.IsModified = true;
            UpdateToolStrip();
            _picturebox.Invalidate();
        }
    }
}
