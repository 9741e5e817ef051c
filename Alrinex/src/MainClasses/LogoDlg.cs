using System;
using System.Windows.Forms;

namespace Alrinex.MainClasses
{
    /// <summary>
    /// 起動時のロゴ画面。別スレッドで ShowDialog され、一定時間後に自分で閉じる
    /// (Main は終了時にこのスレッドを Join する)。
    /// </summary>
    public partial class LogoDlg : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LogoDlg()
        {
            InitializeComponent();
            labelProduct.Text = Application.ProductName;
            labelVersion.Text = "Version " + Application.ProductVersion;
        }

        /// <summary>
        /// 表示時間が過ぎたら閉じる。
        /// </summary>
        private void timerClose_Tick(object sender, EventArgs e)
        {
            timerClose.Stop();
            Close();
        }
    }
}
