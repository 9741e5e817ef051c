// Stand-in for FileOpenWithPreview.dll, the native open and save dialogs that exchange XML files
// with the program. It reads the XML the program writes, shows a real open or save dialog, and
// writes back the XML the program reads. A PDF page is chosen through the image codec's page
// dialog and written as a BMP at the chosen resolution.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Alrinex.Extension;

namespace Alrinex.StandIns
{
    public static class FileOpenWithPreview
    {
        /// <summary>
        /// Reads the child elements of the root of an XML file into name/value pairs.
        /// </summary>
        private static string Read(XmlDocument doc, string name, string defaultValue)
        {
            XmlNode node = doc.DocumentElement.SelectSingleNode(name);
            return node == null ? defaultValue : node.InnerText;
        }

        private static void Write(string path, params string[] namesAndValues)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = System.Text.Encoding.UTF8;
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(path, settings))
            {
                writer.WriteStartElement("SampleTest");
                for (int i = 0; i < namesAndValues.Length; i += 2)
                {
                    writer.WriteElementString(namesAndValues[i], namesAndValues[i + 1]);
                }
                writer.WriteEndElement();
            }
        }

        private static string InitialDirectory(string path)
        {
            string dir = String.IsNullOrEmpty(path) ? "" : Path.GetDirectoryName(path.Replace('\\', Path.DirectorySeparatorChar));
            return Directory.Exists(dir) ? dir : Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// Open dialog for images and PDF files. Returns 0 when cancelled.
        /// </summary>
        public static int GetFileOpenNameWithPreview(string strOutXML, string strInputXML)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(strOutXML);
            int nDpi = Convert.ToInt32(Read(doc, "DPI", "200"));
            string strImagePath;
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = Read(doc, "Filter", "").TrimEnd('|');
                dlg.InitialDirectory = InitialDirectory(Read(doc, "DefaultPath", ""));
                if (dlg.ShowDialog() != DialogResult.OK)
                    return 0;
                strImagePath = dlg.FileName;
            }
            string strSavedPath = strImagePath;
            if (strImagePath.ToLower().EndsWith(".pdf"))
            {
                Bitmap page = ImageCodec.Decode(nDpi + "," + strImagePath);
                if (page == null)
                    return 0;
                // the page is rendered at 72 dpi: resample it so that it keeps its size at the chosen dpi
                nDpi = (int)page.HorizontalResolution;
                Bitmap scaled = new Bitmap(page, page.Width * nDpi / 72, page.Height * nDpi / 72);
                scaled.SetResolution(nDpi, nDpi);
                strSavedPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(strInputXML)), "PdfPage.bmp");
                ImageCodec.Encode(scaled, strSavedPath);
                page.Dispose();
                scaled.Dispose();
            }
            Write(strInputXML, "FilePath", strImagePath, "ImagePath", strSavedPath, "Dpi", nDpi.ToString());
            return 1;
        }

        /// <summary>
        /// Save dialog for layout files. The background image format (SelIndex) stays as given. Returns 0 when cancelled.
        /// </summary>
        public static int GetJalrelinFileSave(string lpstrReadXmlPath, string lpstrWriteXmlPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(lpstrReadXmlPath);
            string strExt = Read(doc, "Ext", "tp5");
            string strInitialFileName = Read(doc, "InitialFileName", "");
            string strFilePath;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = Read(doc, "Filter", "").TrimEnd('|');
                dlg.InitialDirectory = InitialDirectory(Read(doc, "DefaultPath", ""));
                dlg.FileName = strInitialFileName;
                dlg.DefaultExt = strExt;
                dlg.AddExtension = true;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return 0;
                strFilePath = dlg.FileName;
            }
            Write(lpstrWriteXmlPath, "FilePath", strFilePath, "SelIndex", Read(doc, "SelIndex", "2"), "Ext", strExt, "InitialFileName", strInitialFileName);
            return 1;
        }
    }
}
