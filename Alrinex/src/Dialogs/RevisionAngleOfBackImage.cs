/*
 * Previews the background image rotated by Angle over a fixed grid, with the numeric box and the
 * track bar kept in step. numericAngle_ValueChanged is the single place that updates Angle, the
 * track bar and the preview; the track bar only writes into the numeric box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alrinex
{
    /// <summary>
    /// 背景画像の傾きを補正する角度を、回転したプレビューと格子線を見ながら指定するダイアログ
    /// </summary>
    public partial class RevisionAngleOfBackImage : Form
    {
        /// <summary>
        /// 補正角度（度）
        /// </summary>
        public float Angle;
        /// <summary>
        /// 前回閉じたときの大きさと位置（空なら既定）
        /// </summary>
        public Size LastSize;
        /// <summary>
        /// Applied only when LastSize is not empty.
        /// </summary>
        public Point LastLocation;
        private readonly Bitmap _image;

        public RevisionAngleOfBackImage(Bitmap image)
        {
            InitializeComponent();
            _image = image;
        }

        private void RevisionAngleOfBackImage_Load(object sender, EventArgs e)
        {
            if (!LastSize.IsEmpty)
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Size = LastSize;
                this.Location = LastLocation;
            }
            // Clamped to ±45 to fit the spinner's range; a changed Value raises ValueChanged,
            // which syncs the track bar and the preview.
            this.numericAngle.Value = (decimal)Math.Max(-45f, Math.Min(45f, Angle));
        }

        private void numericAngle_ValueChanged(object sender, EventArgs e)
        {
            Angle = (float)this.numericAngle.Value;
            // The track bar counts tenths of a degree (−450 to 450), so 12.3° becomes 123.
            this.trackBarAngle.Value = (int)Math.Round(Angle * 10f);
            this.pictureBoxPreview.Invalidate();
        }

        private void trackBarAngle_Scroll(object sender, EventArgs e)
        {
            this.numericAngle.Value = (decimal)(this.trackBarAngle.Value / 10f);
        }

        private void pictureBoxPreview_Resize(object sender, EventArgs e)
        {
            this.pictureBoxPreview.Invalidate();
        }

        private void pictureBoxPreview_Paint(object sender, PaintEventArgs e)
        {
            Size szClient = this.pictureBoxPreview.ClientSize;
            if (_image != null)
            {
                // Fits the unrotated image inside the box; e.g. 800×1200 in 400×400 gives 1/3.
                // Rotated corners may fall outside and be clipped.
                float fScale = Math.Min((float)szClient.Width / _image.Width, (float)szClient.Height / _image.Height);
                e.Graphics.TranslateTransform(szClient.Width / 2f, szClient.Height / 2f);
                e.Graphics.RotateTransform(Angle);
                e.Graphics.ScaleTransform(fScale, fScale);
                e.Graphics.DrawImage(_image, -_image.Width / 2f, -_image.Height / 2f, _image.Width, _image.Height);
                e.Graphics.ResetTransform();
            }
            // Drawn after ResetTransform so the 25-pixel grid stays level as a reference against
            // the rotated image.
            for (int x = 0; x < szClient.Width; x += 25)
                e.Graphics.DrawLine(Pens.LightBlue, x, 0, x, szClient.Height);
            for (int y = 0; y < szClient.Height; y += 25)
                e.Graphics.DrawLine(Pens.LightBlue, 0, y, szClient.Width, y);
        }
    }
}
