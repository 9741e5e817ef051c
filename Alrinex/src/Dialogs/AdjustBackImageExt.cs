/*
 * Lets the user shift a background image against the paper and watch the result in a preview. The
 * caller sets Image, Offset, Unit and IsAppliedObjects before showing the form. Load converts
 * Offset from points into the shown unit, and each spin-box change or click repaints the preview.
 * Closing with OK converts the boxes back into points for Offset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alrinex.Objects;

namespace Alrinex
{
    /// <summary>
    /// 背景画像の位置（用紙に対するずれ）を調整するダイアログ。プレビューをクリックすると位置合わせの目印を置きます。
    /// </summary>
    public partial class AdjustBackImageExt : Form
    {
        /// <summary>
        /// 背景画像
        /// </summary>
        public Bitmap Image;
        /// <summary>
        /// ずれ（ポイント）
        /// </summary>
        public PointF Offset;
        /// <summary>
        /// オブジェクトも移動するときtrue
        /// </summary>
        public bool IsAppliedObjects;
        /// <summary>
        /// 表示単位（ItiUnitの値）
        /// </summary>
        public int Unit;
        /// <summary>
        /// 目印の位置（画像のピクセル）
        /// </summary>
        public PointF GuidPosition;
        /// <summary>
        /// Indexed by Unit in Load, so Unit must be 0 to 4 or Load throws.
        /// </summary>
        private static readonly string[] UnitNames = { "mm", "inch", "pt", "cm", "pixel" };

        public AdjustBackImageExt()
        {
            InitializeComponent();
            this.pictureBoxPreview.MouseClick += new MouseEventHandler(this.pictureBoxPreview_MouseClick);
            this.FormClosing += new FormClosingEventHandler(this.AdjustBackImageExt_FormClosing);
        }

        private void AdjustBackImageExt_Load(object sender, EventArgs e)
        {
            this.labelUnit.Text = UnitNames[Unit];
            // A converted value outside the spin box's range of -10000 to 10000 throws when it is
            // assigned to Value.
            this.numericX.Value = (decimal)AdjustPrinterOffsetManual.PointToUnit(Offset.X, (ItiUnit)Unit);
            this.numericY.Value = (decimal)AdjustPrinterOffsetManual.PointToUnit(Offset.Y, (ItiUnit)Unit);
            this.checkBoxApplyObjects.Checked = IsAppliedObjects;
        }

        private void AdjustBackImageExt_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK writes back, so on cancel the caller's Offset and IsAppliedObjects stay
            // unchanged, but GuidPosition is set on every click whatever the result.
            if (this.DialogResult != DialogResult.OK)
                return;
            Offset = GetOffset();
            IsAppliedObjects = this.checkBoxApplyObjects.Checked;
        }

        private PointF GetOffset()
        {
            return new PointF(AdjustPrinterOffsetManual.UnitToPoint((float)this.numericX.Value, (ItiUnit)Unit),
                AdjustPrinterOffsetManual.UnitToPoint((float)this.numericY.Value, (ItiUnit)Unit));
        }

        /// <summary>
        /// プレビューの縮尺（画像のピクセル→プレビューのピクセル）
        /// </summary>
        private float GetScale()
        {
            if (Image == null)
                return 1f;
            // Fits the whole image in the preview and keeps its aspect: a 1200×1800 image in a
            // 300×300 box gives min(0.25, 0.167) = 0.167.
            return Math.Min((float)this.pictureBoxPreview.ClientSize.Width / Image.Width, (float)this.pictureBoxPreview.ClientSize.Height / Image.Height);
        }

        private void numericOffset_ValueChanged(object sender, EventArgs e)
        {
            this.pictureBoxPreview.Invalidate();
        }

        private void pictureBoxPreview_MouseClick(object sender, MouseEventArgs e)
        {
            float fScale = GetScale();
            // Divides by the scale so the mark is kept in image pixels, and Paint multiplies it
            // back at whatever scale applies.
            GuidPosition = new PointF(e.X / fScale, e.Y / fScale);
            this.pictureBoxPreview.Invalidate();
        }

        /// <summary>
        /// 用紙の枠と、ずらした背景画像と目印を描きます。
        /// </summary>
        private void pictureBoxPreview_Paint(object sender, PaintEventArgs e)
        {
            if (Image == null)
                return;
            float fScale = GetScale();
            PointF ptOffset = GetOffset();
            // Turns points into preview pixels: 36 pt is 0.5 inch, which is 100 image pixels at
            // 200 dpi and a 50-pixel shift at scale 0.5.
            float fDx = ptOffset.X / 72f * Image.HorizontalResolution * fScale;
            float fDy = ptOffset.Y / 72f * Image.VerticalResolution * fScale;
            e.Graphics.DrawImage(Image, fDx, fDy, Image.Width * fScale, Image.Height * fScale);
            // The blue frame is not shifted, so it shows where the paper lies against the moved
            // image.
            e.Graphics.DrawRectangle(Pens.Blue, 0, 0, Image.Width * fScale - 1, Image.Height * fScale - 1);
            float fX = GuidPosition.X * fScale;
            float fY = GuidPosition.Y * fScale;
            e.Graphics.DrawLine(Pens.Red, fX, 0, fX, this.pictureBoxPreview.Height);
            e.Graphics.DrawLine(Pens.Red, 0, fY, this.pictureBoxPreview.Width, fY);
        }
    }
}
