/*
 * Validates a guide position typed in the document's unit against the background image size before
 * closing with OK. The caller sets UNIT, BackGroundSize and BackgroundResolution first and reads
 * textBoxValue and radioButtonVertical afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alrinex.Objects;

namespace Alrinex
{
    /// <summary>
    /// ガイドの位置を現在の単位で入力するダイアログ。位置は背景画像の大きさの中に限ります。
    /// </summary>
    public partial class CreateGuide : Form
    {
        /// <summary>
        /// 表示単位（ItiUnitの値）
        /// </summary>
        public int UNIT;
        /// <summary>
        /// 背景画像の大きさ（ピクセル）
        /// </summary>
        public Size BackGroundSize;
        /// <summary>
        /// 背景画像の解像度（DPI）
        /// </summary>
        public PointF BackgroundResolution;

        private static readonly string[] UnitNames = { "mm", "inch", "pt", "cm", "pixel" };

        public CreateGuide()
        {
            InitializeComponent();
        }

        private void CreateGuide_Load(object sender, EventArgs e)
        {
            // An out-of-range UNIT leaves the unit label blank instead of throwing.
            if (UNIT >= 0 && UNIT < UnitNames.Length)
                this.labelUnit.Text = UnitNames[UNIT];
        }

        /// <summary>
        /// 背景画像の幅または高さを現在の単位で返します。
        /// </summary>
        private float GetLimitInUnit(bool bVertical)
        {
            // A vertical guide is measured from the left edge, so its limit is the image width; a
            // horizontal one uses the height. E.g. 2480 px at 300 dpi is about 8.27 in, or 210 mm.
            float fPixel = bVertical ? BackGroundSize.Width : BackGroundSize.Height;
            float fDpi = bVertical ? BackgroundResolution.X : BackgroundResolution.Y;
            float fInch = fPixel / fDpi;
            switch ((ItiUnit)UNIT)
            {
                case ItiUnit.Milimeter:
                    return fInch * 25.4f;
                case ItiUnit.Centimeter:
                    return fInch * 2.54f;
                case ItiUnit.Inch:
                    return fInch;
                case ItiUnit.Point:
                    return fInch * 72f;
                // Pixel and any other unit return the raw pixel count without using the DPI.
                default:
                    return fPixel;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            float fValue;
            float fLimit = GetLimitInUnit(this.radioButtonVertical.Checked);
            // TryParse uses the current culture; on failure the dialog stays open because
            // DialogResult is not set.
            if (!float.TryParse(this.textBoxValue.Text, out fValue) || fValue < 0 || fValue > fLimit)
            {
                MessageBox.Show(string.Format("0から{0:0.##}までの数値を入力してください。", fLimit), Application.ProductName);
                this.textBoxValue.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
