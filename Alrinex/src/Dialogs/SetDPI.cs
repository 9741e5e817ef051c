/*
 * Modal dialog that asks for the background image's resolution in DPI. OK closes it only when
 * textBoxDPI holds a positive number. "0", "-5" or "abc" instead show a message and keep the
 * dialog open. The caller reads textBoxDPI afterwards.
 */
using System;
using System.Windows.Forms;

namespace Alrinex
{
    /// <summary>
    /// 背景画像の解像度（DPI）を入力するダイアログ
    /// </summary>
    public partial class SetDPI : Form
    {
        public SetDPI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 正の数値のときだけ閉じます。
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            float fdpi;
            if (!float.TryParse(this.textBoxDPI.Text, out fdpi) || fdpi <= 0)
            {
                MessageBox.Show("解像度には正の数値を入力してください。", Application.ProductName);
                this.textBoxDPI.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
