/*
 * A SplitContainer with double buffering turned on, so its painting is drawn off-screen first and
 * flickers less.
 */
using System.Windows.Forms;

namespace Alrinex
{
    /// <summary>
    /// メインウィンドウの分割コンテナ(プロパティ欄/背景ビュー/表データ)。
    /// 描画のちらつきを抑えるためダブルバッファで描画する。
    /// </summary>
    public class CustomSplitConatiner : SplitContainer
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomSplitConatiner()
        {
            this.DoubleBuffered = true;
        }
    }
}
