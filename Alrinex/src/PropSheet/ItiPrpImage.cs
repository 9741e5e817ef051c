/*
 * Runs a property panel that edits every ItiImage in the current selection at once.
 * RestoreProperties gathers the selected images into m_list_selected_itiImage and copies their
 * shared values into the controls. Where the images differ, it shows an indeterminate, blank or
 * default state, and IsLoading stays true meanwhile so the change handlers ignore those updates.
 * Each handler then writes its control's value to every listed image, invalidates the workspace,
 * marks the document modified and refreshes the tool strip. Image replacement exchanges XML files
 * with a native preview dialog and gives one decoded Bitmap to all selected images.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Drawing;
using System.ComponentModel;

using Alrinex;
using Alrinex.Objects;
using Alrinex.MainClasses;
using Alrinex.Extension;

using System.Text;
using Alrinex.ItiRegistry;
using Alrinex.Properties;

#endregion

namespace Alrinex.PropSheet
{
    /// <summary>
    /// RestoreProperties must run before the handlers do anything useful, because they all act on
    /// m_list_selected_itiImage, which starts empty.
    /// </summary>
    internal class ItiPrpImage : System.Windows.Forms.Form, InterfaceObjectProperty
    {
        /// <summary>
        /// Takes two file paths. The first is the XML this form writes with the dialog options, and
        /// the second is where the dialog writes its result. A return of 0 is treated as cancel.
        /// </summary>
        // FileOpenWithPreview.dll: the managed stand-in in stubs/StandIns
        private static int GetFileOpenNameWithPreview(string strOutXML, string strInputXML) { return Alrinex.StandIns.FileOpenWithPreview.GetFileOpenNameWithPreview(strOutXML, strInputXML); }

        /// <summary>
        /// Handlers write to every entry, while index 0 alone supplies the name, the star check and
        /// the colour shown after UpdateControls.
        /// </summary>
        private List<ItiImage> m_list_selected_itiImage = new List<ItiImage>();    // プロパティテーブルに表示する画像を格納するリスト
        /// <summary>
        /// Holds the name text from when txt_name got focus, so a rejected rename can be undone.
        /// </summary>
        private String strTxtName;

        /// <summary>
        /// Owns toolTip and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabShape;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox chkFixRate;
        private System.Windows.Forms.Button btnChangeImage;
        private System.Windows.Forms.Label labelTransColor;
        private System.Windows.Forms.CheckBox chkTransparent;
        private Alrinex.Extension.NumericUpDownEx numStar;
        /// <summary>
        /// Item order is tied to ItiKindShape by an offset of 2, in both
        /// cmbClipStyle_SelectedIndexChanged and RestoreProperties.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbClipStyle;
        private System.Windows.Forms.Button btnSelectTransColor;
        private System.Windows.Forms.CheckBox chk_fix;
        /// <summary>
        /// MaxLength is 16, set in InitializeComponent.
        /// </summary>
        private Alrinex.Extension.TextBoxEx txt_name;
        private System.Windows.Forms.CheckBox chk_print;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// The controls and their handlers exist only after InitializeComponent, and the image list
        /// stays empty until RestoreProperties runs.
        /// </summary>
        public ItiPrpImage()
        {
            // Required for Windows Form Designer support
            // InitializeComponent() 呼び出しを必ず追加してください。
            //
            InitializeComponent();
        }

        // プロパティテーブルに表示するコントロールを更新する
        public void UpdateControls()
        {
            // With no images there is nothing to reflect, and this also keeps the index-0 reads
            // below from running.
            if (m_list_selected_itiImage.Count == 0) return;

            // 透明色設定のコントロールの更新
            labelTransColor.Enabled = chkTransparent.Checked;
            // CheckBox.Checked is true for the Indeterminate state as well, so a mixed selection
            // still enables the colour controls.
            btnSelectTransColor.Enabled = chkTransparent.Checked;
            if (labelTransColor.Enabled == false)
            {
                labelTransColor.BackColor = Control.DefaultBackColor;
            }
            else
            {
                // Shows the first image's colour. Because this runs after RestoreProperties, it
                // overrides the DefaultBackColor set there for differing colours.
                labelTransColor.BackColor = m_list_selected_itiImage[0].m_colorTrans;
            }

            // 星形角数の設定の更新
            if (m_list_selected_itiImage[0].m_shapClip == ItiKindShape.star)
            {
                // The star count is editable only when the first image clips to a star, matching
                // the guard in numStar_ValueChanged.
                numStar.Enabled = true;
            }
            else
            {
                numStar.Enabled = false;
            }

            // 名前欄の設定更新
            if (m_list_selected_itiImage.Count > 1)
            { // 2つ以上選択してるなら変更不可
                // A rename goes only to the first image (see txt_name_LostFocus), so the field is
                // disabled when several images are selected.
                txt_name.Enabled = false;
            }
            else
            { // 選択した画像が1つの場合に限り変更可にする
                txt_name.Enabled = true;
            }
        }

        #region event handler

        // 透過設定変更時の処理
        private void chkTransparent_CheckedChanged(object sender, EventArgs e)
        {
            // プロパティシートのコントロールの更新を行われている最中には、変更を反映させないようにする
            if (IsLoading) return;

            Region r = new Region();
            foreach (ItiImage image in m_list_selected_itiImage)
            {
                // Every selected image gets the same setting, even those that differed before.
                image.IsNoBackColor = chkTransparent.Checked;
                r.Union(image.ClipRegion());
            }
            ItiApp.MainFrame.Workspace.Invalidate(r);

            // Enables or disables the colour label and picker to match the new checkbox state.
            UpdateControls();

            // 変更フラグを立てる。
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }

        // 縦横比保護設定変更時の処理
        private void chkFixRate_CheckedChanged(object sender, EventArgs e)
        {
            // プロパティシートのコントロールの更新を行われている最中には、変更を反映させないようにする
            if (IsLoading) return;

            Region r = new Region();
            foreach (ItiImage image in m_list_selected_itiImage)
            {
                image.m_bFixRate = chkFixRate.Checked;
                r.Union(image.ClipRegion());
            }
            ItiApp.MainFrame.Workspace.Invalidate(r);

            // 変更フラグを立てる。
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }

        /// <summary>
        /// Unlike the other handlers, this one repaints the whole workspace, refreshes the object
        /// list window when it exists and finally calls ShowProperty.
        /// </summary>
        private void chk_fix_CheckedChanged(object sender, EventArgs e)
        {
            // プロパティシートのコントロールの更新を行われている最中には、変更を反映させないようにする
            if (IsLoading) return;

            foreach (ItiImage image in m_list_selected_itiImage)
            {
                image.SetLockRegion = chk_fix.Checked;
            }

            if (ItiApp.MainFrame.form_view_objects != null) ItiApp.MainFrame.form_view_objects.Restore();

            ItiApp.MainFrame.Workspace.Invalidate();
            // 変更フラグを立てる。
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            ItiApp.MainFrame.ShowProperty();
        }

        private void chk_print_CheckedChanged(object sender, EventArgs e)
        {
            // プロパティシートのコントロールの更新を行われている最中には、変更を反映させないようにする
            if (IsLoading) return;

            // Coming from the Indeterminate state, a click unchecks the box, so a mixed selection
            // becomes all non-printed.
            foreach (ItiImage image in m_list_selected_itiImage)
            {
                image.IsPrinted = chk_print.Checked;
            }

            if (ItiApp.MainFrame.form_view_objects != null) ItiApp.MainFrame.form_view_objects.Restore();

            ItiApp.MainFrame.Workspace.Invalidate();
            // 変更フラグを立てる。
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        // クリップの形状が変わったら更新を行う
        private void cmbClipStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // プロパティシートのコントロールの更新を行われている最中には、変更を反映させないようにする
            if (IsLoading) return;

            Region r = new Region();
            // The combo index is 2 less than the ItiKindShape value. For example, "なし" at index 0
            // stores (ItiKindShape)2 and "星形" at index 3 stores (ItiKindShape)5.
            foreach (ItiImage image in m_list_selected_itiImage)
            {
                // クリップの形状
                image.m_shapClip = (ItiKindShape)(cmbClipStyle.SelectedIndex + 2);

                r.Union(image.ClipRegion());
            }
            ItiApp.MainFrame.Workspace.Invalidate(r);

            // Runs again so numStar is enabled only when the new shape is a star.
            UpdateControls();

            // 変更フラグを立てる。
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }

        // 透過色のコントロールの変更時の処理
        private void labelTransColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the label's current colour, and Cancel leaves every image
            // unchanged.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.ShowHelp = true;
            colorDialog.Color = labelTransColor.BackColor;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                labelTransColor.BackColor = colorDialog.Color;

                Region r = new Region();
                foreach (ItiImage image in m_list_selected_itiImage)
                {
                    image.m_colorTrans = labelTransColor.BackColor;

                    r.Union(image.ClipRegion());
                }
                ItiApp.MainFrame.Workspace.Invalidate(r);

                // 変更フラグを立てる。
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
        }

        // スポイトボタンがクリックされたときの処理
        private void btnSelectTransColor_Click(object sender, EventArgs e)
        {
            // 透過色選択ボックスを表示。
            Background.ReviseBackImage dlg = new Background.ReviseBackImage();

            // The picker shows only the first image, but the colour picked there is applied to all
            // selected images.
            dlg.pictureBox.Image = (Image)m_list_selected_itiImage[0].Image;    // 画像データをコピー
            dlg.bIsOnlyPickColor = true;
            dlg.labelColor.BackColor = labelTransColor.BackColor;
            dlg.Text = "透過色の選択";

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                labelTransColor.BackColor = dlg.labelColor.BackColor;

                Region r = new Region();
                foreach (ItiImage image in m_list_selected_itiImage)
                {
                    image.m_colorTrans = labelTransColor.BackColor;

                    r.Union(image.ClipRegion());
                }
                ItiApp.MainFrame.Workspace.Invalidate(r);

                // 変更フラグを立てる。
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
            dlg.Dispose();
        }

        // 画像置き換え「btnChangeImage」
        private void btnChangeImage_Click(object sender, EventArgs e)
        {
            // strPath stays empty until the dialog result is read, so any failure before that
            // shows the error message with no file name.
            string strPath = "";

            try
            {
                //       フィルタ

                String strFilter = ImageCodec.DecodeFilterString;
                // Each "*.gif;" is 6 characters, so both occurrences are cut, and "GIF
                // Files(*.gif)|*.gif|" is 23 characters. If any of these texts is absent, IndexOf
                // returns -1 and Remove throws into the catch below.
                Int32 nIndex = strFilter.IndexOf("*.gif;");                // gifを削除
                strFilter = strFilter.Remove(nIndex, 6);
                nIndex = strFilter.IndexOf("*.gif;");
                strFilter = strFilter.Remove(nIndex, 6);
                strFilter = strFilter.Remove(strFilter.IndexOf("GIF Files(*.gif)|*.gif|"), 23);
                // Replaces the long combined label of the all-images entry with a short one.
                strFilter = strFilter.Replace("すべての画像ﾌｧｲﾙ(*.bmp;*.jpg;*.jpeg;*.png;*.tif;*.tiff;*.pdf;)", "対応する画像ファイル");

                // XXX Files(*.XXX;)|
                //  -> (XXX Files)|*.XXX

                strFilter = strFilter.Replace("TIF Files(*.tif)|*.tif|TIFF Files(*.tiff)|*.tiff|", "TIFF Files (*.tif,*.tiff)|*.tif;*.tiff|");
                strFilter = strFilter.Replace("JPG Files(*.jpg)|*.jpg|JPEG Files(*.jpeg)|*.jpeg|", "JPEG Files (*.jpg,*.jpeg)|*.jpg;*.jpeg|");
                strFilter = strFilter.Replace("ﾌｧｲﾙ", "ファイル");
                // Drops the all-files entry, and the next line ends the string with "|".
                strFilter = strFilter.Replace("すべてのファイル (*.*)|*.*", "");
                strFilter += "|";

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = System.Text.Encoding.UTF8;
                settings.Indent = true;
                settings.IndentChars = "   ";
                // Writes the dialog input to WorkPath: a SampleTest root holding Filter,
                // DefaultPath (the last folder used) and DPI.
                using (XmlWriter writer = XmlWriter.Create(ItiApp.WorkPath + @"outputImage.XML", settings))
                {
                    writer.WriteStartElement("SampleTest");
                    writer.WriteStartElement("Filter");     // フィルター文字列
                    writer.WriteValue(strFilter);
                    writer.WriteEndElement();
                    writer.WriteStartElement("DefaultPath"); // 初期ディレクトリ
                    writer.WriteValue(AutoValue.PreviousImageObjectPath);
                    writer.WriteEndElement();
                    writer.WriteStartElement("DPI");        // デフォルトDPI
                    writer.WriteValue(AutoValue.PDFFileDPI);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }

                // A return of 0 means the user cancelled, so nothing in the document changes.
                if (GetFileOpenNameWithPreview(ItiApp.WorkPath + @"outputImage.XML", ItiApp.WorkPath + @"inputImage.XML") == 0)
                {// キャンセル
                    return;
                }

                XmlReaderSettings settingsIn = new XmlReaderSettings();
                settingsIn.IgnoreWhitespace = true; // スペースと改行を読み飛ばす
                string fileName;
                // ReadStartElement requires FilePath, ImagePath and Dpi in exactly this order
                // under SampleTest. Any other layout throws and shows the error message.
                using (XmlReader reader = XmlReader.Create(ItiApp.WorkPath + @"inputImage.XML", settingsIn))
                {
                    reader.ReadStartElement("SampleTest");
                    reader.ReadStartElement("FilePath"); // PDFファイルのパス
                    fileName = reader.ReadContentAsString();
                    strPath = fileName;
                    reader.ReadEndElement();

                    reader.ReadStartElement("ImagePath");   // 画像へのパス
                    string filePath = reader.ReadContentAsString();
                    reader.ReadEndElement();

                    reader.ReadStartElement("Dpi");     // DPI
                    // Stores the DPI chosen in the dialog so that the next call writes it as the
                    // default.
                    AutoValue.PDFFileDPI = reader.ReadContentAsInt();
                    reader.ReadEndElement();
                    reader.ReadEndElement();
                    // 描画オブジェクトに画像をセットしていきます

                    if (filePath != fileName)               // PDFは別パスに開くように構成
                    {
                        // When ImagePath differs from FilePath, the rendered file is moved beside
                        // itself as RandomImageObj.bmp, replacing any earlier one. For example,
                        // "dir\page.bmp" becomes "dir\RandomImageObj.bmp".
                        String strTemp = filePath.Substring(0, filePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
                        strTemp += "RandomImageObj.bmp";

                        if (System.IO.File.Exists(strTemp))
                        {
                            System.IO.File.Delete(strTemp);
                        }

                        System.IO.File.Copy(filePath, strTemp, true);
                        System.IO.File.Delete(filePath);

                        filePath = strTemp;
                    }

                    // Keeps the folder with its trailing path separator, so "dir\pic.png" gives "dir\",
                    // which becomes DefaultPath next time.
                    AutoValue.PreviousImageObjectPath = fileName.Substring(0, fileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);

                    Bitmap bitmap = null;
                    // The extension test ignores case. For a PDF the rendered file is decoded and
                    // tagged with the chosen DPI on both axes; other files are decoded directly.
                    if (fileName.ToLower().EndsWith(".pdf"))
                    {
                        bitmap = ImageCodec.Decode(filePath);
                        bitmap.SetResolution(AutoValue.PDFFileDPI, AutoValue.PDFFileDPI);
                    }
                    else
                    {
                        bitmap = ImageCodec.Decode(fileName);
                    }

                    // The undo snapshot is taken before any image is replaced, so undo returns the
                    // previous pictures.
                    ItiUndoRedoAction.Add(ItiApp.MainFrame.Document.m_listObjects);
                    // Each old image is disposed, and every selected image then receives its own
                    // copy of the decoded Bitmap.
                    foreach (ItiImage image in m_list_selected_itiImage)
                    {
                        image.Image.Dispose();
                        image.Image = (image == m_list_selected_itiImage[0]) ? bitmap : (Bitmap)bitmap.Clone();
                    }
                }

                // Reached only when the dialog was confirmed and the result file was read and
                // decoded without an exception.
                ItiApp.MainFrame.Document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
                ItiApp.MainFrame.Workspace.Invalidate();
            }
            catch (Exception)
            {
                // Shows only the file-name part: "dir\pic.png" gives "pic.png". With an empty
                // strPath, LastIndexOf returns -1 and Substring(0, 0) gives "", so only the
                // resource text appears.
                MessageBox.Show(strPath.Substring(strPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1, strPath.Length - strPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) - 1) + Resources.InvalidBackImageName,
                                                  Application.ProductName,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Information);
            }
        }

        // 星形角数をコントロールで変更したときに、即座に反映させるための処理
        private void numStar_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Enter on a cleared field refills it from Value, so the box never stays
            // blank.
            if (e.KeyCode == Keys.Return)
            {
                if (numStar.Text == "")
                {
                    // 値がないならば、現在の数値を入れる
                    numStar.Text = Convert.ToString(numStar.Value);
                }
            }
        }

        private void numStar_LostFocus(object sender, EventArgs e)
        {
            // The same refill runs when focus leaves, for example after RestoreProperties blanked
            // the field for mixed star counts.
            NumericUpDown c = (NumericUpDown)sender;
            // 値がないならば、現在の数値を入れる
            if (c.Text == "")
            {
                c.Text = Convert.ToString(c.Value);
            }
        }

        // コントロール上で星形角数の値が更新されたときに、リアルタイムで更新するようにする
        private void numStar_ValueChanged(object sender, EventArgs e)
        {
            // プロパティシートのコントロールの更新を行われている最中には、変更を反映させないようにする
            if (IsLoading) return;

            // Checks only the first image, so when it is not a star no image is updated, even if
            // others are stars.
            if (m_list_selected_itiImage[0].m_shapClip != ItiKindShape.star) return;

            Region r = new Region();
            foreach (ItiImage image in m_list_selected_itiImage)
            {
                // Value is a decimal whose lower bound is the designer Minimum of 5, and it is
                // converted to int for the image.
                image.m_nNumStar = Convert.ToInt32(numStar.Value);
                r.Union(image.ClipRegion());
            }
            ItiApp.MainFrame.Workspace.Invalidate(r);

            // 変更フラグを立てる。
            ItiApp.MainFrame.Document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }

        #endregion

        #region プロパティの更新を行う関数

        // プロパティシートのコントロールの更新中フラグの設置
        public bool IsLoading { get; set; }

        /// <summary>
        /// Call this whenever the selection changes. Objects that are not ItiImage are skipped.
        /// Setting the controls fires their change handlers, which return early because IsLoading
        /// is true.
        /// </summary>
        public void RestoreProperties()
        {
            IsLoading = true;

            m_list_selected_itiImage.Clear();
            foreach (ItiDrawObject obj in ItiApp.MainFrame.View.SelctedObjectAll)
            {
                if (obj is ItiImage)
                {
                    m_list_selected_itiImage.Add((ItiImage)obj);
                }
            }

            // 画像オブジェクトがなければ、以下プロパティを更新しない。
            if (m_list_selected_itiImage.Count < 1) return;

            // The name is shown only for a single image and left blank for several, matching the
            // disabled field in UpdateControls.
            if (m_list_selected_itiImage.Count > 1)
            {
                txt_name.Text = "";
            }
            else
            {
                txt_name.Text = m_list_selected_itiImage[0].Name;
            }

            // 印刷対象オブジェクトの処理
            {
                bool flag = true;
                // Each image is compared with its neighbour, and one mismatch marks the set as
                // mixed. For example, printed flags [true, true, false] differ at i = 2, giving
                // Indeterminate.
                for (int i = 1; i < m_list_selected_itiImage.Count; i++)
                {
                    if (m_list_selected_itiImage[i].IsPrinted != m_list_selected_itiImage[i - 1].IsPrinted)
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    chk_print.Checked = m_list_selected_itiImage[0].IsPrinted;
                }
                else
                {
                    chk_print.CheckState = CheckState.Indeterminate;
                }
            }

            // 透過設定のコントロールの更新
            {
                bool flag = true;
                for (int i = 1; i < m_list_selected_itiImage.Count; i++)
                {
                    if (m_list_selected_itiImage[i - 1].IsNoBackColor != m_list_selected_itiImage[i].IsNoBackColor)
                    {
                        flag = false;
                        break;
                    }
                }

                if (flag)
                {
                    chkTransparent.CheckState = (m_list_selected_itiImage[0].IsNoBackColor) ? CheckState.Checked : CheckState.Unchecked;
                }
                else
                {
                    chkTransparent.CheckState = CheckState.Indeterminate;
                }

                // 透過色設定のコントロールの更新
                flag = true;
                for (int i = 1; i < m_list_selected_itiImage.Count; i++)
                {
                    if (m_list_selected_itiImage[i - 1].m_colorTrans != m_list_selected_itiImage[i].m_colorTrans)
                    {
                        flag = false;
                        break;
                    }
                }

                if (flag)
                {
                    labelTransColor.BackColor = m_list_selected_itiImage[0].m_colorTrans;
                }
                else
                {
                    labelTransColor.BackColor = Control.DefaultBackColor;
                }
            }

            // クリッピング形状のコントロールの更新
            {
                bool flag = true;
                for (int i = 1; i < m_list_selected_itiImage.Count; i++)
                {
                    if (m_list_selected_itiImage[i - 1].m_shapClip != m_list_selected_itiImage[i].m_shapClip)
                    {
                        flag = false;
                        break;
                    }
                }

                if (flag)
                {
                    // Reverses the +2 offset, so shape value 5 selects index 3.
                    cmbClipStyle.SelectedIndex = (int)m_list_selected_itiImage[0].m_shapClip - 2;
                }
                else
                {
                    // An index of -1 leaves the combo empty when the shapes differ.
                    cmbClipStyle.SelectedIndex = -1;
                }

                // 星形角数のコントロールの更新
                flag = true;
                for (int i = 1; i < m_list_selected_itiImage.Count; i++)
                {
                    if (m_list_selected_itiImage[i - 1].m_nNumStar != m_list_selected_itiImage[i].m_nNumStar)
                    {
                        flag = false;
                        break;
                    }
                }

                if (flag)
                {
                    // Clamps the count into numStar's range and sets it through Text. With Minimum
                    // 5, a stored 3 shows as "5".
                    numStar.Text = Convert.ToString(Math.Max(numStar.Minimum, Math.Min(m_list_selected_itiImage[0].m_nNumStar, numStar.Maximum)));
                }
                else
                {
                    // A blank field marks differing counts, and numStar_KeyUp and
                    // numStar_LostFocus refill it from Value.
                    numStar.Text = "";
                }
            }

            // 縦横比を固定するコントロールの更新
            {
                bool flag = true;
                for (int i = 1; i < m_list_selected_itiImage.Count; i++)
                {
                    if (m_list_selected_itiImage[i - 1].m_bFixRate != m_list_selected_itiImage[i].m_bFixRate)
                    {
                        flag = false;
                        break;
                    }
                }

                if (flag)
                {
                    chkFixRate.CheckState = (m_list_selected_itiImage[0].m_bFixRate) ? CheckState.Checked : CheckState.Unchecked;
                }
                else
                {
                    chkFixRate.CheckState = CheckState.Indeterminate;
                }
            }

            {   // 固定CB
                bool flag = true;
                for (int i = 1; i < m_list_selected_itiImage.Count; i++)
                {
                    if (m_list_selected_itiImage[i - 1].SetLockRegion != m_list_selected_itiImage[i].SetLockRegion)
                    {
                        flag = false;
                        break;
                    }
                }

                if (flag)
                {
                    chk_fix.CheckState = (m_list_selected_itiImage[0].SetLockRegion) ? CheckState.Checked : CheckState.Unchecked;
                }
                else
                {
                    chk_fix.CheckState = CheckState.Indeterminate;
                }
            }

            // Cleared before UpdateControls so later user edits reach the images again.
            IsLoading = false;

            // プロパティテーブル全体の有効/無効の設定
            UpdateControls();
        }

        #endregion

        // 現在のプロパティシートで表示しているItiDrawObjectを継承したクラス型を返す
        public Type GetOwnerItiDrawObjectType()
        {
            return typeof(ItiImage);
        }

        #region プロパティシートの実装

        /// <summary>
        /// Returns tabShape rather than the form itself, which hands out the tab control built in
        /// InitializeComponent.
        /// </summary>
        public TabControl PropertyContainer
        {
            get { return tabShape; }
        }

        #endregion

        #region 名前欄の処理

        private void txt_name_GotFocus(object sender, EventArgs e)
        {
            // Saves the text at focus time as the value to restore if the rename is refused.
            strTxtName = txt_name.Text;
        }

        private void txt_name_LostFocus(object sender, EventArgs e)
        {
            // Validates against the first image only, and reverts to the saved text when the
            // document refuses the name.
            bool isModified = ItiApp.MainFrame.Document.IsNameChangable(m_list_selected_itiImage[0], txt_name.Text);
            if (!isModified) txt_name.Text = strTxtName;
        }

        // 名前欄で「Enter」が押下された
        private void txt_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Moving focus to tabShape raises LostFocus on txt_name, which runs the name
                // check.
                tabShape.Focus();

                // 入力保持のためのパッチ
                e.Handled = false;
            }
        }

        #endregion

        private void tabPage1_Leave(object sender, EventArgs e)
        {
            // Clears both main-frame focus flags once focus leaves the page.
            ItiApp.MainFrame.bIsPropertyPanelFocused = false;
            ItiApp.MainFrame.bIsTablePanelFocused = false;
        }

        private void tabPage1_Enter(object sender, EventArgs e)
        {
            // Sets both flags while focus is inside the page.
            ItiApp.MainFrame.bIsPropertyPanelFocused = true;
            ItiApp.MainFrame.bIsTablePanelFocused = true;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns toolTip, so disposing it releases the tooltips before the base form
            // is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls and wires their handlers. numStar has Minimum 5, and the
        /// cmbClipStyle item order is the basis of the offset of 2 used elsewhere.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.GroupBox groupBox1;
            System.Windows.Forms.GroupBox groupBox2;
            System.Windows.Forms.Label label2;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItiPrpImage));
            this.btnSelectTransColor = new System.Windows.Forms.Button();
            this.labelTransColor = new System.Windows.Forms.Label();
            this.chkTransparent = new System.Windows.Forms.CheckBox();
            this.numStar = new Alrinex.Extension.NumericUpDownEx();
            this.cmbClipStyle = new System.Windows.Forms.ComboBox();
            this.tabShape = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chk_fix = new System.Windows.Forms.CheckBox();
            this.txt_name = new Alrinex.Extension.TextBoxEx();
            this.chk_print = new System.Windows.Forms.CheckBox();
            this.chkFixRate = new System.Windows.Forms.CheckBox();
            this.btnChangeImage = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            label2 = new System.Windows.Forms.Label();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStar)).BeginInit();
            this.tabShape.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.btnSelectTransColor);
            groupBox1.Controls.Add(this.labelTransColor);
            groupBox1.Controls.Add(this.chkTransparent);
            groupBox1.Location = new System.Drawing.Point(6, 37);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(292, 71);
            groupBox1.TabIndex = 3;
            groupBox1.TabStop = false;
            groupBox1.Text = "透過";
            // 
            // btnSelectTransColor
            // 
            this.btnSelectTransColor.AutoSize = true;
            this.btnSelectTransColor.Location = new System.Drawing.Point(89, 39);
            this.btnSelectTransColor.Name = "btnSelectTransColor";
            this.btnSelectTransColor.Size = new System.Drawing.Size(98, 23);
            this.btnSelectTransColor.TabIndex = 2;
            this.btnSelectTransColor.Text = "画像から選択...";
            this.toolTip.SetToolTip(this.btnSelectTransColor, "画像から透過色を抽出します");
            this.btnSelectTransColor.UseVisualStyleBackColor = true;
            this.btnSelectTransColor.Click += new System.EventHandler(this.btnSelectTransColor_Click);
            // 
            // labelTransColor
            // 
            this.labelTransColor.BackColor = System.Drawing.SystemColors.Window;
            this.labelTransColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTransColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelTransColor.Location = new System.Drawing.Point(8, 39);
            this.labelTransColor.Name = "labelTransColor";
            this.labelTransColor.Size = new System.Drawing.Size(69, 23);
            this.labelTransColor.TabIndex = 1;
            this.toolTip.SetToolTip(this.labelTransColor, "透過色");
            this.labelTransColor.Click += new System.EventHandler(this.labelTransColor_Click);
            // 
            // chkTransparent
            // 
            this.chkTransparent.AutoSize = true;
            this.chkTransparent.Location = new System.Drawing.Point(8, 19);
            this.chkTransparent.Name = "chkTransparent";
            this.chkTransparent.Size = new System.Drawing.Size(114, 17);
            this.chkTransparent.TabIndex = 0;
            this.chkTransparent.Text = "透過色を設定する";
            this.toolTip.SetToolTip(this.chkTransparent, "画像の特定の色を透過色として設定します");
            this.chkTransparent.UseVisualStyleBackColor = true;
            this.chkTransparent.CheckedChanged += new System.EventHandler(this.chkTransparent_CheckedChanged);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.numStar);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(this.cmbClipStyle);
            groupBox2.Location = new System.Drawing.Point(6, 114);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(292, 58);
            groupBox2.TabIndex = 4;
            groupBox2.TabStop = false;
            groupBox2.Text = "形状";
            // 
            // numStar
            // 
            this.numStar.Location = new System.Drawing.Point(150, 25);
            this.numStar.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numStar.Name = "numStar";
            this.numStar.Size = new System.Drawing.Size(46, 20);
            this.numStar.TabIndex = 2;
            this.toolTip.SetToolTip(this.numStar, "星形の角数を設定します");
            this.numStar.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numStar.ValueChanged += new System.EventHandler(this.numStar_ValueChanged);
            this.numStar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numStar_KeyUp);
            this.numStar.LostFocus += new System.EventHandler(this.numStar_LostFocus);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(110, 29);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(37, 13);
            label2.TabIndex = 1;
            label2.Text = "角数 :";
            // 
            // cmbClipStyle
            // 
            this.cmbClipStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClipStyle.FormattingEnabled = true;
            this.cmbClipStyle.Items.AddRange(new object[] {
            "なし",
            "楕円",
            "丸い四角形",
            "星形",
            "ひし形",
            "ﾊｰﾄ形"});
            this.cmbClipStyle.Location = new System.Drawing.Point(8, 24);
            this.cmbClipStyle.Name = "cmbClipStyle";
            this.cmbClipStyle.Size = new System.Drawing.Size(86, 21);
            this.cmbClipStyle.TabIndex = 0;
            this.toolTip.SetToolTip(this.cmbClipStyle, "画像の切り抜き形状を設定します");
            this.cmbClipStyle.SelectedIndexChanged += new System.EventHandler(this.cmbClipStyle_SelectedIndexChanged);
            // 
            // tabShape
            // 
            this.tabShape.Controls.Add(this.tabPage1);
            this.tabShape.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabShape.Location = new System.Drawing.Point(0, 0);
            this.tabShape.Name = "tabShape";
            this.tabShape.SelectedIndex = 0;
            this.tabShape.Size = new System.Drawing.Size(312, 418);
            this.tabShape.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.chk_fix);
            this.tabPage1.Controls.Add(this.txt_name);
            this.tabPage1.Controls.Add(this.chk_print);
            this.tabPage1.Controls.Add(this.chkFixRate);
            this.tabPage1.Controls.Add(this.btnChangeImage);
            this.tabPage1.Controls.Add(groupBox1);
            this.tabPage1.Controls.Add(groupBox2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(304, 392);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "画像";
            this.tabPage1.Leave += new System.EventHandler(this.tabPage1_Leave);
            this.tabPage1.Enter += new System.EventHandler(this.tabPage1_Enter);
            // 
            // chk_fix
            // 
            this.chk_fix.Appearance = System.Windows.Forms.Appearance.Button;
            this.chk_fix.Image = ((System.Drawing.Image)(resources.GetObject("chk_fix.Image")));
            this.chk_fix.Location = new System.Drawing.Point(269, 9);
            this.chk_fix.Name = "chk_fix";
            this.chk_fix.Size = new System.Drawing.Size(24, 24);
            this.chk_fix.TabIndex = 2;
            this.toolTip.SetToolTip(this.chk_fix, "オブジェクトを固定します");
            this.chk_fix.UseVisualStyleBackColor = true;
            this.chk_fix.CheckedChanged += new System.EventHandler(this.chk_fix_CheckedChanged);
            // 
            // txt_name
            // 
            this.txt_name.Location = new System.Drawing.Point(17, 11);
            this.txt_name.MaxLength = 16;
            this.txt_name.Name = "txt_name";
            this.txt_name.Size = new System.Drawing.Size(224, 20);
            this.txt_name.TabIndex = 0;
            this.toolTip.SetToolTip(this.txt_name, "オブジェクトの名前を設定します");
            this.txt_name.GotFocus += new System.EventHandler(this.txt_name_GotFocus);
            this.txt_name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_name_KeyDown);
            this.txt_name.LostFocus += new System.EventHandler(this.txt_name_LostFocus);
            // 
            // chk_print
            // 
            this.chk_print.Appearance = System.Windows.Forms.Appearance.Button;
            this.chk_print.Image = ((System.Drawing.Image)(resources.GetObject("chk_print.Image")));
            this.chk_print.Location = new System.Drawing.Point(244, 9);
            this.chk_print.Name = "chk_print";
            this.chk_print.Size = new System.Drawing.Size(24, 24);
            this.chk_print.TabIndex = 1;
            this.toolTip.SetToolTip(this.chk_print, "オブジェクトを印刷対象にします");
            this.chk_print.UseVisualStyleBackColor = true;
            this.chk_print.CheckedChanged += new System.EventHandler(this.chk_print_CheckedChanged);
            // 
            // chkFixRate
            // 
            this.chkFixRate.AutoSize = true;
            this.chkFixRate.Location = new System.Drawing.Point(14, 179);
            this.chkFixRate.Name = "chkFixRate";
            this.chkFixRate.Size = new System.Drawing.Size(148, 17);
            this.chkFixRate.TabIndex = 5;
            this.chkFixRate.Text = "画像の縦横比を保護する";
            this.toolTip.SetToolTip(this.chkFixRate, "オブジェクトのサイズ変更時に縦横比を維持します");
            this.chkFixRate.UseVisualStyleBackColor = true;
            this.chkFixRate.CheckedChanged += new System.EventHandler(this.chkFixRate_CheckedChanged);
            // 
            // btnChangeImage
            // 
            this.btnChangeImage.Location = new System.Drawing.Point(14, 202);
            this.btnChangeImage.Name = "btnChangeImage";
            this.btnChangeImage.Size = new System.Drawing.Size(110, 23);
            this.btnChangeImage.TabIndex = 6;
            this.btnChangeImage.Text = "画像変更する...";
            this.toolTip.SetToolTip(this.btnChangeImage, "ファイルを選択して別の画像に変更します");
            this.btnChangeImage.UseVisualStyleBackColor = true;
            this.btnChangeImage.Click += new System.EventHandler(this.btnChangeImage_Click);
            // 
            // ItiPrpImage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(312, 418);
            this.Controls.Add(this.tabShape);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItiPrpImage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "画像";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStar)).EndInit();
            this.tabShape.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
