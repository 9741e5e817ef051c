/*
 * ツールバーを切り離したときに、メインウィンドウ上に浮かべて表示する小さなウィンドウ。
 * 上端 20 ピクセルがタイトル部分(ドラッグで移動、ダブルクリックで元の位置に戻す)で、
 * その下に切り離したツールバーを置く。移動・ドッキングの処理は MainFrame のハンドラが行う。
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alrinex.PropSheet.Background
{
    /// <summary>
    /// フローティングツールバーの枠
    /// </summary>
    public partial class DockingForm : Control
    {
        /// <summary>
        /// タイトル部分の高さ
        /// </summary>
        private const int TITLE_HEIGHT = 20;

        /// <summary>
        /// 閉じるボタンが押されたときに発生する。
        /// </summary>
        public event EventHandler CloseButtonClick;

        /// <summary>
        /// 切り離す前のツールバーの位置
        /// </summary>
        public Point toolOrgLocation = Point.Empty;

        /// <summary>
        /// ドラッグ開始時のこのウィンドウ内のマウス位置
        /// </summary>
        public Point ptInFormStart = Point.Empty;

        /// <summary>
        /// ツールバーが切り離されている(フローティング)状態のとき true
        /// </summary>
        public bool bSeperated = false;

        /// <summary>
        /// 切り離す前にツールバーがあった ToolStripContainer の辺のパネル
        /// </summary>
        public ToolStripPanel parentPanel = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DockingForm()
        {
            InitializeComponent();
            // UserPaint with AllPaintingInWmPaint leaves all drawing to OnPaint, and double
            // buffering stops flicker. ResizeRedraw repaints the whole control on resize; without
            // it only the newly exposed strip would repaint, leaving old border lines and a title
            // bar of the old width.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// 初期状態(非表示、ドッキング状態)に戻す。
        /// </summary>
        public void Initialize()
        {
            // Unlike UnDock, this also drops parentPanel. toolOrgLocation and ptInFormStart are
            // left as they are.
            this.Visible = false;
            this.bSeperated = false;
            this.parentPanel = null;
        }

        /// <summary>
        /// フローティング状態で表示する。
        /// </summary>
        public void ShowForm()
        {
            // BringToFront moves this control to the top of its parent's z-order, so it is drawn
            // above the sibling controls it floats over.
            this.bSeperated = true;
            this.Visible = true;
            this.BringToFront();
        }

        /// <summary>
        /// 非表示にする(フローティング状態は保持する)。
        /// </summary>
        public void HideForm()
        {
            // bSeperated and parentPanel stay unchanged, so a later ShowForm shows the same
            // floating toolbar again.
            this.Visible = false;
        }

        /// <summary>
        /// ドッキング状態に戻して非表示にする。
        /// </summary>
        public void UnDock()
        {
            // Keeps parentPanel, unlike Initialize.
            this.bSeperated = false;
            this.Visible = false;
        }

        /// <summary>
        /// 追加されたツールバーは上端に貼り付けず、タイトル部分の下の指定位置に置く。
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            // A ToolStrip normally docks to the top, where it would cover the 20-pixel title area;
            // with Dock None the caller can place it below the title. Other controls such as
            // btnClose keep their own settings.
            if (e.Control is ToolStrip)
                e.Control.Dock = DockStyle.None;
            base.OnControlAdded(e);
        }

        /// <summary>
        /// タイトル部分と枠を描画する。
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // With the default 100x45 size, the title strip is 100x20.
            Rectangle rcTitle = new Rectangle(0, 0, this.ClientSize.Width, TITLE_HEIGHT);
            using (Brush br = new SolidBrush(SystemColors.ActiveCaption))
                e.Graphics.FillRectangle(br, rcTitle);
            // The width and height are reduced by one because a 1-pixel DrawRectangle covers one
            // extra pixel right and down, so 100x45 is outlined at 0..99 and 0..44.
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
            // Runs after the custom drawing, so Paint subscribers draw on top of the title and
            // border.
            base.OnPaint(e);
        }

        /// <summary>
        /// 閉じるボタンのクリック
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The sender passed on is this frame, not the button.
            if (CloseButtonClick != null)
                CloseButtonClick(this, e);
        }
    }
}
