/*
 * Wraps native kh_conv.dll exports to count the pages of a PDF and render a page range to image
 * files. Settings live in properties set between calls: the file path at construction, then
 * OutputPath, Zoom, passwords and the page range, which Extract passes to the native call. Setting
 * FirstPage resets LastPage, so a range is set with FirstPage first and LastPage after it.
 */
using System;
using System.Runtime.InteropServices;
namespace Alrinex.Extension
{
    class PdfImageExtractor
    {
		//出力する画像のタイプ
        const int TYPE_BMP = 1;
        const int TYPE_JPG = 2;
        const int TYPE_GIF = 3;
        //出力する画像の色数
        const int COLOR_MONO = 0x100;
        const int COLOR_GRAY = 0x200;
        const int COLOR_RGB = 0x300;

        /// <summary>
        /// PDF path fixed at construction and passed to every native call.
        /// </summary>
        string file_path;

		//kh_conv.dllの関数を宣言
        [DllImport("kh_conv.dll", EntryPoint = "_kh_func1", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int ExtractPages(string pdf_file_path, string output_path, int first,
											   int last, int output_flag, int zoom, string owner_password,
											   string user_password, IntPtr hwnd, UInt32 msg);
        [DllImport("kh_conv.dll", EntryPoint = "_kh_func2", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern void _kh_func2();  //実際は使用しないです
        [DllImport("kh_conv.dll", EntryPoint = "_kh_func3", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetPageCount(string pdf_file_path, string owner_password, string user_password);


        public PdfImageExtractor(string path)
        {
            file_path = path;

            Zoom = 100;
            FirstPage = 1;
            LastPage = 1;
            OwnerPassword = "";
            UserPassword = "";
            OutputPath = ".";
        }


		//出力先フォルダ
        public string OutputPath { get; set; }
		//ユーザーパスワード(開く)
        public string UserPassword { get; set; }
		//オーナーパスワード(セキュリティ)
        public string OwnerPassword { get; set; }

		//展開時の倍率
        public int Zoom { get; set;  }

		//展開する最初のページ
		int _firstpage = 1;
        public int FirstPage
		{
			get
			{
				return _firstpage;
			}

			set
			{
				// Both values are assigned in one step: FirstPage = 5 leaves LastPage at 5 too, so
				// a wider range needs LastPage set afterwards.
				this.LastPage = _firstpage = value;
			}
		}
		//展開する最後のページ
        public int LastPage { get; set;  }

		//PDF文書の全ページ数
        public int TotalPageCount
		{
			get
			{
				// Calls into the native library on every read, using the current passwords;
				// nothing is cached.
				int numPages = GetPageCount(file_path, OwnerPassword, UserPassword);
				
				return numPages;
			}
		}



		//展開を実行する関数
        public bool Extract()
		{
			// An inverted range such as 7..3 is narrowed to the single page 7 before the native
			// call.
			if(LastPage < FirstPage)
			{
				LastPage = FirstPage;
			}

			// One type constant and one colour constant are combined by OR into a single flag (1 |
			// 0x300 = 0x301); no window handle or message is passed.
			int result = ExtractPages(file_path, OutputPath, FirstPage, LastPage, TYPE_BMP | COLOR_RGB,
								   Zoom, OwnerPassword, UserPassword, IntPtr.Zero, 0);
								   
			// Zero from the native call means success; any other value yields false.
			return (result == 0);
		}
	}
	
}
