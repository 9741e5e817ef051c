/*
 * Shows a modal dialog that previews one page of a PDF and lets the user pick a page and a
 * resolution before a Bitmap is returned. OnLoad and the page spinner run the same cycle:
 * UnloadImage disposes the current preview, the PdfImageExtractor renders one page to a .bmp file,
 * and LoadImage reads that file into memory, deletes it and shows it. FilePath and DPI must be set
 * before the dialog is shown, and Bitmap is read after it closes with OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.CodeDom.Compiler;

namespace Alrinex.Extension
{
	class PageSelectDialog : Form
	{
		private PictureBox picture_preview;
		private NumericUpDown numupdown_page;
		private NumericUpDown numDPI;
		Label label_total_pages;
		Label label_DPI;
		PdfImageExtractor pdf_extractor;
		/// <summary>
		/// Path of the temporary .bmp the extractor is expected to write, built once in OnLoad and
		/// reused for every page, so each render writes and then deletes the same file.
		/// </summary>
		string bmp_path;
		/// <summary>
		/// Disposed and replaced on every page change, so only the last rendered page is left to be
		/// returned.
		/// </summary>
		Bitmap bitmap;

		/// <summary>
		/// Initial resolution for numDPI; OnLoad assigns it to a control limited to 50–600, so a
		/// value outside that range makes NumericUpDown throw.
		/// </summary>
		public int DPI;
		public String FilePath { get; set; }
		
		public PageSelectDialog()
		{
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Text = "PDF文書のページ選択";
            Size = new Size(400, 260);

            picture_preview = new PictureBox();
            picture_preview.Location = new Point(12, 20);
            picture_preview.Size = new Size(160, 175);
            picture_preview.SizeMode = PictureBoxSizeMode.Zoom;
            picture_preview.TabStop = false;

            GroupBox group_preview = new GroupBox();
            group_preview.Location = new Point(12, 12);
            group_preview.Size = new Size(160 + 25, 175 + 30);
            group_preview.TabStop = false;
            group_preview.Text = "プレビュー";
            group_preview.Controls.Add(picture_preview);


			label_total_pages = new Label();
            label_total_pages.Location = new Point(220, 12);
			label_total_pages.AutoSize = true;
			

            Label label_page = new Label();
            label_page.Location = new Point(220, 30);
			label_page.AutoSize = true;
            label_page.Text = "表示ページ(&P) :";

            numupdown_page = new NumericUpDown();
            numupdown_page.Location = new Point(300, 30);
            numupdown_page.Size = new Size(80, 20);
            numupdown_page.ValueChanged += new EventHandler(numupdown_page_ValueChanged);

			label_DPI = new Label();
            label_DPI.Location = new Point(220, 60);
			label_DPI.AutoSize = true;
            label_DPI.Text = "解像度　：";
			
			numDPI = new NumericUpDown();
            numDPI.Location = new Point(300, 60);
            numDPI.Size = new Size(80, 20);
			
			
			Button button_ok = new Button();
            button_ok.Text = "OK";
            button_ok.Location = new Point(220, 195);
            button_ok.DialogResult = DialogResult.OK;
            button_ok.Click += new EventHandler(button_ok_Click);
            AcceptButton = button_ok;

            Button button_cancel = new Button();
            button_cancel.Text = "キャンセル";
            button_cancel.Location = new Point(305, 195);
            button_cancel.DialogResult = DialogResult.Cancel;
            CancelButton = button_cancel;

            Controls.Add(group_preview);
            Controls.Add(label_total_pages);
            Controls.Add(label_page);
            Controls.Add(label_DPI);
            Controls.Add(numupdown_page);
            Controls.Add(numDPI);
            Controls.Add(button_ok);
            Controls.Add(button_cancel);
		}


		protected override void OnLoad(EventArgs e)
		{

			FileInfo f = new FileInfo(FilePath);
			
			// Builds the name the rendered page is read from: for C:\docs\report.pdf, .\report.pdf
			// loses everything from its last dot and becomes .\report.bmp, in the folder that
			// OutputPath names.
			bmp_path = ".\\" + f.Name;
			int index = bmp_path.LastIndexOf(".");
			if(index != -1)
			{
				bmp_path = bmp_path.Remove(index);
			}

			bmp_path += ".bmp";

			pdf_extractor = new PdfImageExtractor(FilePath);
			pdf_extractor.OutputPath = ".";
			pdf_extractor.Zoom = 100;
			
			// Nothing is loaded yet, so this only clears state, keeping the same unload, render,
			// load order used on page changes.
			UnloadImage();

			// FirstPage's setter also resets LastPage, so the next line only repeats it; together
			// they render exactly one page.
			pdf_extractor.FirstPage = 1;
			pdf_extractor.LastPage = pdf_extractor.FirstPage;
			
			// Queried once from the native library; the value sets both the spinner range and the
			// label.
			int page = pdf_extractor.TotalPageCount;

			pdf_extractor.Extract();

			LoadImage();
			
			numupdown_page.Minimum = 1;

			// A count of zero or less leaves the spinner locked at page 1.
			if(page > 0)
			{
				numupdown_page.Maximum = page;
			}
			else
			{
				numupdown_page.Maximum = 1;
				numupdown_page.Enabled = false;
			}

			label_total_pages.Text = "全ページ数 : " + page;

			// Minimum and Maximum are set before Value so the DPI is checked against 50–600, not
			// the control's default range.
			numDPI.Minimum = 50;
			numDPI.Maximum = 600;
			numDPI.Value = Convert.ToDecimal(DPI);

		}


        /// <summary>
        /// The old bitmap is disposed before the new page is rendered, so the preview never holds a
        /// disposed image.
        /// </summary>
        private void numupdown_page_ValueChanged(object sender, EventArgs e)
        {
			UnloadImage();
			
			pdf_extractor.FirstPage = (int)numupdown_page.Value;
			pdf_extractor.LastPage = pdf_extractor.FirstPage;
			pdf_extractor.Extract();
			
			LoadImage();
        }


		/// <summary>
		/// Copying the file into a byte array lets it be deleted at once, while the Bitmap reads
		/// from its own MemoryStream instead of the file.
		/// </summary>
		private void LoadImage()
		{
			byte[] buf = null;
			using(FileStream fs = File.OpenRead(bmp_path))
			{
				buf = new byte[fs.Length];
				fs.Read(buf, 0, buf.Length);
			}
			File.Delete(bmp_path);

			if(buf != null)
			{
				bitmap = new Bitmap(new MemoryStream(buf));
				picture_preview.Image = bitmap;
			}
		}


		private void UnloadImage()
		{
			if(bitmap != null)
			{
				bitmap.Dispose();
				bitmap = null;
				picture_preview.Image = null;
			}
		}


		void button_ok_Click(object sender, EventArgs e)
		{
			// SetResolution only changes the DPI stored in the image; pixel dimensions stay as
			// rendered at Zoom 100, so choosing 300 resizes nothing.
			bitmap.SetResolution((float)numDPI.Value, (float)numDPI.Value);
			DialogResult = DialogResult.OK;
		}
		
		public Bitmap Bitmap
		{
			get
			{
				return bitmap;
			}
		}
	}
}
