/*
 * Raises BeginDrag when the left button presses a visible grip, and EndDrag when that press is
 * released. Two flags keep the events paired. m_bDragging is set and cleared inside the
 * OnBeginDrag and OnEndDrag overrides, so it also covers drags started in other ways. m_bGripDown
 * remembers only presses that this class turned into a drag.
 */
using System;
using System.Windows.Forms;

namespace Alrinex.MainClasses
{
    /// <summary>
    /// メインウィンドウのツールバー。ToolStripContainer の各辺とフローティングウィンドウ(DockingForm)の間を移動する。
    /// グリップをつかんで離すと BeginDrag / EndDrag を発生させる
    /// (Mono の ToolStrip はこのイベントを発生させないため、ここで発生させる)。
    /// </summary>
    public class CustomToolStrip : ToolStrip
    {
        /// <summary>
        /// グリップを押している間 true
        /// </summary>
        private bool m_bGripDown = false;

        /// <summary>
        /// BeginDrag から EndDrag までの間 true
        /// </summary>
        private bool m_bDragging = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomToolStrip()
        {
        }

        protected override void OnBeginDrag(EventArgs e)
        {
            m_bDragging = true;
            base.OnBeginDrag(e);
        }

        protected override void OnEndDrag(EventArgs e)
        {
            m_bDragging = false;
            base.OnEndDrag(e);
        }

        /// <summary>
        /// ToolStripPanel に入るときは、先に幅を推奨幅に合わせる
        /// (Mono の ToolStripPanelRow は配置中に幅が変わると、位置を古い値で上書きするため)。
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            // Size.Empty asks for the size with no constraint, so the width is final before the
            // panel places the strip.
            if (Parent is ToolStripPanel)
                Width = GetPreferredSize(System.Drawing.Size.Empty).Width;
            base.OnParentChanged(e);
        }

        /// <summary>
        /// グリップが押されたらドラッグ開始とする。
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mea)
        {
            // The base handler runs first, so item clicks are handled as usual before the grip
            // check.
            base.OnMouseDown(mea);
            // !m_bDragging prevents a second BeginDrag when a drag is already in progress.
            if (!m_bDragging && mea.Button == MouseButtons.Left && GripStyle == ToolStripGripStyle.Visible
                && GripRectangle.Contains(mea.Location))
            {
                m_bGripDown = true;
                OnBeginDrag(EventArgs.Empty);
            }
        }

        /// <summary>
        /// グリップを離したらドラッグ終了とする。
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs mea)
        {
            base.OnMouseUp(mea);
            if (m_bGripDown)
            {
                m_bGripDown = false;
                // If EndDrag was already raised during the press, m_bDragging is false and no
                // second EndDrag is sent.
                if (m_bDragging)
                    OnEndDrag(EventArgs.Empty);
            }
        }
    }
}
