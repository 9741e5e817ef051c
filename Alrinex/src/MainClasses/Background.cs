/*
 * Turns a PictureBox into a canvas that paints itself with double buffering and takes keyboard
 * focus when clicked or tabbed to. It also keeps arrow keys as its own input, so they reach its
 * key handlers instead of moving focus.
 */
using System.Windows.Forms;

namespace Alrinex.MainClasses
{
    /// <summary>
    /// 様式(背景画像とオブジェクト)を描画するキャンバス(ビューのコードは PictureBox として扱う)。
    /// 描画とマウス・キー処理は MainFrame のイベントハンドラが行う。
    /// フォーカスを受け取り、矢印キーなどもキー入力として受け取る。
    /// </summary>
    public class Background : PictureBox
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Background()
        {
            // Selectable and TabStop let the control hold focus; ResizeRedraw repaints all of it
            // when its size changes.
            SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.TabStop = true;
        }

        /// <summary>
        /// 矢印キーもこのコントロールのキー入力として扱う。
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            // Masking with KeyCode drops Shift, Ctrl and Alt, so Shift+Left and the like are kept
            // as input too.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// クリックされたらフォーカスを取得する。
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Focus is taken before the base handler, so key presses after a click reach this
            // control.
            if (!this.Focused)
                this.Focus();
            base.OnMouseDown(e);
        }
    }
}
