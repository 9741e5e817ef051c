/*
 * Catches Ctrl+A before normal key handling, selects all text and returns true so nothing else
 * acts on it; all other keys go on to TextBox.
 */
using System.Windows.Forms;

namespace Alrinex.Extension
{
    /// <summary>
    /// Ctrl+Aで全選択できるテキストボックス
    /// </summary>
    public class TextBoxEx : TextBox
    {
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.A))
            {
                this.SelectAll();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
