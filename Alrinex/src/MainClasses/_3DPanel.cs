/*
 * A Panel subclass whose only change is a sunken three-dimensional border, set when it is
 * constructed.
 */
using System.Windows.Forms;

namespace Alrinex.MainClasses
{
    /// <summary>
    /// 立体枠付きのパネル(プロパティ欄、オブジェクト一覧欄の土台)。
    /// </summary>
    public class _3DPanel : Panel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public _3DPanel()
        {
            this.BorderStyle = BorderStyle.Fixed3D;
        }
    }
}
