/*
 * The table's own cell types. CustomCellType shows text and numbers and edits them in place with
 * CustomEditControl, a multi-line text box; CustomCheckCellType is the print-flag check box of
 * column 0. Both are saved with the sheet inside the layout file, so the editor is not serialized.
 */
using System;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;

namespace Alrinex
{
    /// <summary>
    /// 表のセル型（文字・数値）
    /// </summary>
    [Serializable]
    public class CustomCellType : GeneralCellType
    {
        /// <summary>セル内編集用のコントロール（必要になった時に作る）</summary>
        [NonSerialized]
        public CustomEditControl editControl;

        /// <summary>
        /// 編集用のコントロールを作る
        /// </summary>
        public void CreateEditControl()
        {
            editControl = new CustomEditControl();
        }

        /// <summary>
        /// 編集用のコントロールに値を入れて返す（数値は区切りなし、改行は CRLF）
        /// </summary>
        public override Control GetEditorControl(object value, float zoomFactor)
        {
            if (editControl == null)
            {
                CreateEditControl();
            }
            string strText = EditText(value);
            strText = strText.Replace("\r", "");
            strText = strText.Replace("\n", "\r\n");
            editControl.Text = strText;
            return editControl;
        }
    }

    /// <summary>
    /// セル内編集用のテキストボックス
    /// </summary>
    public class CustomEditControl : TextBox
    {
        public CustomEditControl()
        {
            this.Multiline = true;
            this.BorderStyle = BorderStyle.None;
            this.WordWrap = false;
            this.KeyDown += new KeyEventHandler(EditKeyDown);
        }

        /// <summary>
        /// キー処理：Enter はカーソル位置で改行する
        /// </summary>
        public void EditKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SelectedText = Environment.NewLine;
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
    }

    /// <summary>
    /// 印刷する行を選ぶチェックボックスのセル型（0 列目）
    /// </summary>
    [Serializable]
    public class CustomCheckCellType : CheckBoxCellType
    {
    }
}
