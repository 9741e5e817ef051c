using System.Windows.Forms;

namespace Alrinex.MainClasses
{
    /// <summary>
    /// メインウィンドウのメニューバー。
    /// </summary>
    public class CustomMenuStrip : MenuStrip
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomMenuStrip()
        {
        }
    }
}
