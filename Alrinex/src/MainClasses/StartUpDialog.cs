/*
 * 起動時に表示するスタートページ。様式ファイルを開く・背景画像を読み込む・最近使ったファイルを開く
 * のいずれかを選ぶと、その選択をメインウィンドウの ProcessReqireOfStartUpDlg に渡す。
 */
using System;
using System.IO;
using System.Windows.Forms;
using Alrinex.Properties;

namespace Alrinex
{
    /// <summary>
    /// スタートページ
    /// </summary>
    internal partial class StartUpDialog : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StartUpDialog()
        {
            InitializeComponent();
            // The box shows the inverse of the saved ShowStartUpDialog flag. Setting Checked here
            // can fire chkNotShowNext_CheckedChanged, which only writes the same value back.
            chkNotShowNext.Checked = !ItiRegistry.AutoValue.ShowStartUpDialog;
            UpdateControls();
        }

        /// <summary>
        /// 最近使ったファイルの一覧を更新する(新しいものを上に表示する)。
        /// </summary>
        public void UpdateControls()
        {
            listRecentFiles.BeginUpdate();
            listRecentFiles.Items.Clear();
            System.Collections.Specialized.StringCollection files = ItiRegistry.AutoValue.RecentFileList;
            if (files != null)
            {
                // The stored list is read from last to first so newer entries come first. Empty
                // strings and repeats are skipped, so [a, b, a] shows a then b. A null list leaves
                // the box empty.
                for (int i = files.Count - 1; i >= 0; i--)
                {
                    if (files[i] != "" && !listRecentFiles.Items.Contains(files[i]))
                        listRecentFiles.Items.Add(files[i]);
                }
            }
            listRecentFiles.EndUpdate();
            // Clearing the items drops any selection, so the open button ends up disabled after
            // every refresh until a row is picked again.
            btnOpenRecent.Enabled = listRecentFiles.SelectedIndex >= 0;
        }

        /// <summary>
        /// 選択内容をメインウィンドウに渡す。
        /// </summary>
        private void ProcessRequire(ItiStartUpReqire require, string filename)
        {
            // With no main window or no document, the request is dropped silently and the button
            // does nothing.
            if (ItiApp.MainFrame == null || ItiApp.MainFrame.Document == null)
                return;
            // Every request carries the checkbox state, so the main window also receives the
            // "don't show next time" choice.
            ItiApp.MainFrame.ProcessReqireOfStartUpDlg(require, filename, chkNotShowNext.Checked);
        }

        /// <summary>
        /// オーナー(メインウィンドウ)の中央に表示する。
        /// </summary>
        private void StartUpDialog_Load(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                // Centres the dialog on the owner using integer division. For example, an owner
                // with Left 100 and Width 1000 and a dialog with Width 460 gives x = 100 + 540 / 2
                // = 370. Without an owner, the Manual start position keeps the default location.
                Location = new System.Drawing.Point(Owner.Left + (Owner.Width - Width) / 2,
                                                    Owner.Top + (Owner.Height - Height) / 2);
            }
        }

        /// <summary>
        /// 様式ファイルを開く(ファイル選択ダイアログを表示する)
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            // An empty filename asks for the open action without a chosen path.
            ProcessRequire(ItiStartUpReqire.FileOpen, "");
        }

        /// <summary>
        /// 背景画像をファイルから読み込む
        /// </summary>
        private void btnImageFromFile_Click(object sender, EventArgs e)
        {
            ProcessRequire(ItiStartUpReqire.ImageFromFile, "");
        }

        /// <summary>
        /// 背景画像をスキャナから読み込む
        /// </summary>
        private void btnImageFromScanner_Click(object sender, EventArgs e)
        {
            ProcessRequire(ItiStartUpReqire.ImageFromScanner, "");
        }

        /// <summary>
        /// 最近使ったファイルを開く
        /// </summary>
        private void btnOpenRecent_Click(object sender, EventArgs e)
        {
            if (listRecentFiles.SelectedIndex < 0)
                return;
            string strFile = listRecentFiles.SelectedItem.ToString();
            // For a file that no longer exists, a message is shown, the path is removed from the
            // stored list, and the list is rebuilt. No request is sent.
            if (!File.Exists(strFile))
            {
                MessageBox.Show(String.Format(Resources.FileNoFile, strFile), Application.ProductName);
                ItiRegistry.AutoValue.RecentFileList.Remove(strFile);
                UpdateControls();
                return;
            }
            ProcessRequire(ItiStartUpReqire.FileOpen, strFile);
        }

        private void listRecentFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOpenRecent.Enabled = listRecentFiles.SelectedIndex >= 0;
        }

        private void listRecentFiles_DoubleClick(object sender, EventArgs e)
        {
            // Double-click reuses the button handler, so it applies the same selection and
            // missing-file checks.
            btnOpenRecent_Click(sender, e);
        }

        /// <summary>
        /// 次回から表示しない設定を保存する。
        /// </summary>
        private void chkNotShowNext_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is stored on each toggle, not when the dialog closes.
            ItiRegistry.AutoValue.ShowStartUpDialog = !chkNotShowNext.Checked;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// ユーザーが閉じたことをメインウィンドウに通知する。
        /// </summary>
        private void StartUpDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only user-initiated closes notify the main window. Closes for any other reason send
            // nothing.
            if (e.CloseReason == CloseReason.UserClosing)
                ProcessRequire(ItiStartUpReqire.ClosedByUser, "");
        }
    }
}
