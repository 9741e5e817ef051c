using System.Windows.Forms;

namespace Alrinex.MainClasses
{
    /// <summary>
    /// メインウィンドウのツールバー。ToolStripContainer の各辺とフローティングウィンドウ(DockingForm)の間を移動する。
    /// </summary>
    public class CustomToolStrip : ToolStrip
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomToolStrip()
        {
        }
    }
}
