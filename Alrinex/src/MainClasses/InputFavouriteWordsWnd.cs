/*
 * 定型文・最近使った語句の一覧から語句を選び、選択中の文字オブジェクトに入力するウィンドウ。
 * 入力はテキストの貼り付け(menuEditPasteText)と同じ手順で行う(元に戻す履歴、表データへの反映を含む)。
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Alrinex.Objects;
using Alrinex.PropSheet;
using Alrinex.Properties;

namespace Alrinex.MainClasses
{
    /// <summary>
    /// 定型文入力ウィンドウ
    /// </summary>
    internal partial class InputFavouriteWordsWnd : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InputFavouriteWordsWnd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 語句一覧を設定から読み直し、選択状態に合わせて入力ボタンの状態を更新する。
        /// </summary>
        public void UpdateControls()
        {
            // Each tab's list is reloaded from its own settings list; the button state is updated
            // afterwards because reloading can change the selection.
            LoadWords(listWordsA, ItiRegistry.AutoValue.WordListFavouriteA);
            LoadWords(listWordsB, ItiRegistry.AutoValue.WordListFavouriteB);
            LoadWords(listWordsC, ItiRegistry.AutoValue.WordListFavouriteC);
            LoadWords(listWordsD, ItiRegistry.AutoValue.WordListFavouriteD);
            LoadWords(listWordsRecent, ItiRegistry.AutoValue.WordListRecent);
            UpdateButtons();
        }

        /// <summary>
        /// 一覧に語句を読み込む(選択位置は保持する)。
        /// </summary>
        private void LoadWords(ListBox list, IEnumerable words)
        {
            // The index is saved before Clear, which empties the selection. It is restored only if
            // it still fits: index 5 with 3 words left gives no selection, and -1 stays -1.
            int nSel = list.SelectedIndex;
            list.BeginUpdate();
            list.Items.Clear();
            if (words != null)
            {
                foreach (string word in words)
                    list.Items.Add(word);
            }
            if (nSel < list.Items.Count)
                list.SelectedIndex = nSel;
            list.EndUpdate();
        }

        /// <summary>
        /// 現在のタブの一覧
        /// </summary>
        private ListBox CurrentList
        {
            get
            {
                // This relies on each tab page holding its ListBox as its first control, as the
                // designer sets them up.
                return (ListBox)tabWords.SelectedTab.Controls[0];
            }
        }

        /// <summary>
        /// 文字オブジェクトが選択されていて、語句が選ばれているときだけ入力できる。
        /// </summary>
        private void UpdateButtons()
        {
            // Input needs both a selected word on the visible tab and at least one selected
            // ItiRect.
            btnInput.Enabled = CurrentList.SelectedIndex >= 0 && GetSelectedRectCount() > 0;
        }

        /// <summary>
        /// 選択中の文字オブジェクトの数
        /// </summary>
        private int GetSelectedRectCount()
        {
            MainFrame frame = ItiApp.MainFrame;
            // A missing frame, view, document or selection counts as zero, so callers see nothing
            // to input.
            if (frame == null || frame.View == null || frame.Document == null || frame.View.SelctedObjectAll == null)
                return 0;
            int nCount = 0;
            foreach (ItiDrawObject obj in frame.View.SelctedObjectAll)
            {
                // Only ItiRect objects are counted; other selected objects are ignored here and in
                // InputWord.
                if (obj is ItiRect)
                    nCount++;
            }
            return nCount;
        }

        /// <summary>
        /// 選んだ語句を選択中の文字オブジェクトに入力する。
        /// </summary>
        private void InputWord(string strWord)
        {
            MainFrame frame = ItiApp.MainFrame;
            if (frame == null || GetSelectedRectCount() < 1)
                return;
            // While m_bInputSettle is false, a message is shown and no object is changed.
            if (!ItiPrpRect.m_bInputSettle)
            {
                MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
                return;
            }
            // One snapshot is taken before any change, so a single undo reverts every rect set in
            // this call.
            ItiUndoRedoAction.Add(frame.Document.m_listObjects);
            // The region starts empty and collects each changed rect's clip region, so only those
            // areas are repainted.
            Region region = new Region();
            region.MakeEmpty();
            foreach (ItiDrawObject obj in frame.View.SelctedObjectAll)
            {
                if (!(obj is ItiRect))
                    continue;
                ItiRect rect = obj as ItiRect;
                rect.TextFormat = strWord;
                region.Union(rect.ClipRegion());
                // 表データがあれば、リンクしているセルにも反映する
                if (frame.Document.m_itiTable == null || frame.Document.m_itiTable.m_sheet == null)
                    continue;
                // A failed cell write is logged and the loop goes on; the rect keeps its new text.
                try
                {
                    // rect.Text is read after TextFormat is set, and is written to the cell at the
                    // rect's row and field index.
                    frame.Document.m_itiTable.m_sheet.SetValue(rect.TableRowIndex, rect.TableFieldIndex, (object)rect.Text);
                }
                catch (Exception ex)
                {
                    ItiApp.WriteBJYLogFile(ex.Message);
                }
            }
            // Repainting and the modified flag come after the loop, once for all changed rects.
            frame.Workspace.Invalidate(region);
            frame.Document.IsModified = true;

            // 最近使った語句に追加する
            if (ItiRegistry.AutoValue.WordListRecent.IndexOf(strWord) == -1)
                ItiRegistry.AutoValue.WordListRecent.Add(strWord);
            frame.ShowProperty();
        }

        private void btnInput_Click(object sender, EventArgs e)
        {
            // This guards against a click with no word selected, for example a double-click on an
            // empty part of the list.
            if (CurrentList.SelectedIndex < 0)
                return;
            InputWord(CurrentList.SelectedItem.ToString());
        }

        private void listWords_DoubleClick(object sender, EventArgs e)
        {
            // A double-click goes through the same checks as the button.
            btnInput_Click(sender, e);
        }

        private void listWords_SelectedIndexChanged(object sender, EventArgs e)
        {
            // CurrentList follows the selected tab, so the button is rechecked whenever the
            // selection or the tab changes.
            UpdateButtons();
        }

        private void tabWords_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 表示時に一覧を読み込む。
        /// </summary>
        private void InputFavouriteWordsWnd_Load(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// 閉じたらメインウィンドウの参照を外す(次回は新しく作られる)。
        /// </summary>
        private void InputFavouriteWordsWnd_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The reference is cleared only if it still points to this window, so a newer window
            // stored there is kept.
            if (ItiApp.MainFrame != null && ItiApp.MainFrame.wnd_favourite == this)
                ItiApp.MainFrame.wnd_favourite = null;
        }
    }
}
