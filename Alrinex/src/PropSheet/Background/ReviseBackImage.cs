/*
 * Lets the user sample colors from the Bitmap shown in pictureBox and paint filled rectangles
 * straight into it. A left MouseDown either copies the clicked pixel into labelColor.BackColor or
 * records a drag anchor. MouseMove keeps the normalized drag rectangle in _rtDrag and repaints, so
 * the Paint handler can draw a dashed preview. MouseUp fills that rectangle into the Bitmap with
 * labelColor's color and clears it. labelColor.BackColor is the only store of the current color,
 * and bIsOnlyPickColor must be set before the form loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alrinex.PropSheet.Background
{
    /// <summary>
    /// 背景画像の修正ダイアログ。画像をクリックして色を選び、ドラッグした範囲をその色で塗りつぶします。
    /// 色の選択だけのとき（bIsOnlyPickColor）は塗りつぶしはできません。
    /// </summary>
    public partial class ReviseBackImage : Form
    {
        /// <summary>
        /// 色の選択だけを行うときtrue
        /// </summary>
        public bool bIsOnlyPickColor = false;
        /// <summary>
        /// Drag anchor in pictureBox coordinates, which equal image pixels because the AutoSize box
        /// sits at (0,0) and shows the image at 1:1.
        /// </summary>
        private Point _ptDown;
        private bool _bDragging = false;
        private Rectangle _rtDrag = Rectangle.Empty;

        public ReviseBackImage()
        {
            InitializeComponent();
            this.pictureBox.Paint += new PaintEventHandler(this.pictureBox_Paint);
        }

        private void ReviseBackImage_Load(object sender, EventArgs e)
        {
            // Hiding the fill option is not the only guard: MouseDown also tests bIsOnlyPickColor,
            // so a drag cannot start even if radioButtonFill was checked.
            this.radioButtonFill.Visible = !bIsOnlyPickColor;
            this.pictureBox.Cursor = Cursors.Cross;
        }

        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            Bitmap bmp = this.pictureBox.Image as Bitmap;
            // The as-cast gives null for any image that is not a Bitmap, and then clicks do
            // nothing.
            if (bmp == null || e.Button != MouseButtons.Left)
                return;
            if (this.radioButtonPick.Checked || bIsOnlyPickColor)
            {
                // GetPixel throws for a coordinate equal to or past the width or height, so clicks
                // on the right or bottom edge are dropped.
                if (e.X < bmp.Width && e.Y < bmp.Height)
                    this.labelColor.BackColor = bmp.GetPixel(e.X, e.Y);
                return;
            }
            _ptDown = e.Location;
            _bDragging = true;
        }

        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_bDragging)
                return;
            // Normalizes the rectangle so any drag direction works, e.g. down at (50,40) and now
            // at (10,60) gives X=10, Y=40, W=40, H=20.
            _rtDrag = Rectangle.FromLTRB(Math.Min(_ptDown.X, e.X), Math.Min(_ptDown.Y, e.Y), Math.Max(_ptDown.X, e.X), Math.Max(_ptDown.Y, e.Y));
            this.pictureBox.Invalidate();
        }

        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            Bitmap bmp = this.pictureBox.Image as Bitmap;
            // A MouseUp that ends a color pick, with no drag running, changes nothing.
            if (bmp == null || !_bDragging)
                return;
            _bDragging = false;
            // The fill uses the rectangle from the last MouseMove, not the release point, and a
            // click with no movement leaves _rtDrag empty, so nothing is painted.
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush brush = new SolidBrush(this.labelColor.BackColor))
            {
                g.FillRectangle(brush, _rtDrag);
            }
            _rtDrag = Rectangle.Empty;
            this.pictureBox.Invalidate();
        }

        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            // A zero-width or zero-height drag shows no preview and also fills nothing on release.
            if (_rtDrag.Width > 0 && _rtDrag.Height > 0)
            {
                // The dashed frame is drawn only on screen, never into the Bitmap.
                using (Pen pen = new Pen(Color.Red))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    e.Graphics.DrawRectangle(pen, _rtDrag);
                }
            }
        }
    }
}
