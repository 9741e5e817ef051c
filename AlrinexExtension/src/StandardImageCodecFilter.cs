/*
 * Plugs PDF support into the host's image codec interfaces, with one object serving as the filter,
 * its file format, its decoder info and the decoder itself, each accessor returning this. It
 * offers no encoders and one decoder for the pdf extension. Decode takes a combined dpi and path
 * string, shows PageSelectDialog for that file and returns the chosen page's Bitmap, or null if
 * the dialog is cancelled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.CodeDom.Compiler;

using Alrinex.Extension;

namespace Alrinex.Extension
{
	public class StandardImageCodecFilter : IImageCodecFilter, ImageFileFormat, ImageDecoderInfo, IImageDecoder
    {
		#region IImageCodecFilter interface
        string IImageCodecFilter.Description
        {
            get { return "PDF Image Codec Filter"; }
        }

        void IImageCodecFilter.About()
        {
            MessageBox.Show("PDF Image Codec Filter Plugin v 1.0", "About");
        }

        #region エンコーダ　未使用
        int IImageCodecFilter.EncoderCount             
        {
            get { return 0; }
        }

        ImageEncoderInfo IImageCodecFilter.GetEncoder(int index)
        {
            return null;
        }
        #endregion
        #region デコーダ
        int IImageCodecFilter.DecoderCount             
        {
            get { return 1; }
        }

        /// <summary>
        /// Only index 0 is valid, matching a DecoderCount of 1; any other index returns null.
        /// </summary>
        ImageDecoderInfo IImageCodecFilter.GetDecoder(int index)
        {
            //---------------------------------------------------------------
            // idx コーデック
            //---------------------------------------------------------------
            // 0   PDFデコーダ
            //---------------------------------------------------------------
            if (index >= 0 && index < 1)
            {
                return this;
            }
            return null;
        }
        #endregion
        #endregion

        #region ImageFileFormat interface
        string ImageFileFormat.Description
        {
            get { return "PDFファイル"; }
        }

        string ImageFileFormat.Extension
        {
            get { return "pdf"; }
        }
        #endregion
        #region ImageDecoderInfo interface
        ImageFileFormat ImageDecoderInfo.FileFormat
        {
            get { return this; }
        }

        IImageDecoder ImageDecoderInfo.GetDecoder()
        {
            return this;
        }
        #endregion
        #region IImageDecoder interface
        Bitmap IImageDecoder.Decode(string path)
        {
			// Splitting into at most two parts keeps commas inside the path: 300,C:\a,b.pdf gives
			// DPI text 300 and path C:\a,b.pdf, while input with no comma yields no second
			// element.
			string[] args = path.Split(new char[] { ',' }, 2);
			
            using (PageSelectDialog psd = new PageSelectDialog())
            {
                psd.FilePath = args[1];
                // Convert.ToInt32 throws on non-numeric text, and the dialog later rejects values
                // outside 50–600.
                psd.DPI = Convert.ToInt32(args[0]);
			
                if(psd.ShowDialog() == DialogResult.OK)
                {
                    // Read before the using block disposes the dialog; a cancelled dialog falls
                    // through to return null.
                    return psd.Bitmap;
                }
            }
			
			return null;
        }
        #endregion
    }
}
