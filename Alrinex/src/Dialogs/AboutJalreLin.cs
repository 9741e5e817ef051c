/*
 * Fills the version dialog from Application.ProductName, ProductVersion and CompanyName when the
 * form loads, and the OK button, set as both accept and cancel button, closes it.
 */
using System;
using System.Windows.Forms;

namespace Alrinex
{
    /// <summary>
    /// バージョン情報ダイアログ
    /// </summary>
    public partial class AboutJalreLin : Form
    {
        public AboutJalreLin()
        {
            InitializeComponent();
        }

        private void AboutJalreLin_Load(object sender, EventArgs e)
        {
            this.labelProductName.Text = Application.ProductName;
            this.labelVersion.Text = "バージョン " + Application.ProductVersion;
            this.labelCopyright.Text = Application.CompanyName;
        }
    }
}
