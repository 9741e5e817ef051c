/*
 * Edits the print offset in a selectable unit and the print scale in percent, writing them to the
 * document and ItiRegistry.AutoValue only on OK. The document holds offsets in points; the two
 * spinners show them in _unit, and each unit change converts through points. Reset only changes
 * the controls.
 */
using System;
using System.Windows.Forms;
using Alrinex.Objects;

namespace Alrinex
{
    /// <summary>
    /// 印刷位置（移動量と倍率）を手動で調整するダイアログ。値は文書と設定に保存します。
    /// </summary>
    internal partial class AdjustPrinterOffsetManual : Form
    {
        /// <summary>
        /// 初期値に戻したときtrue
        /// </summary>
        public bool m_bReset = false;
        private readonly ItiDocument _document;
        private readonly ItiObjectView _view;
        /// <summary>
        /// Unit the offset spinners currently show; it must change only after their values have
        /// been converted out of the old unit.
        /// </summary>
        private ItiUnit _unit;
        private static readonly string[] UnitNames = { "ミリメートル", "インチ", "ポイント", "センチメートル", "ピクセル" };

        public AdjustPrinterOffsetManual(ItiDocument document, ItiObjectView view)
        {
            InitializeComponent();
            _document = document;
            _view = view;
        }

        /// <summary>
        /// ポイント（1/72インチ）を単位の値にします。
        /// </summary>
        internal static float PointToUnit(float fPoint, ItiUnit unit)
        {
            // Converts via inches (72 pt per inch); e.g. 36 pt is 0.5 in, 12.7 mm or 1.27 cm.
            // Pixel uses the horizontal screen resolution, and Point or any other value returns
            // the input unchanged.
            switch (unit)
            {
                case ItiUnit.Milimeter:
                    return fPoint / 72f * 25.4f;
                case ItiUnit.Centimeter:
                    return fPoint / 72f * 2.54f;
                case ItiUnit.Inch:
                    return fPoint / 72f;
                case ItiUnit.Pixel:
                    return fPoint / 72f * ItiApp.ScreenResolution.X;
                default:
                    return fPoint;
            }
        }

        /// <summary>
        /// 単位の値をポイントにします。
        /// </summary>
        internal static float UnitToPoint(float fValue, ItiUnit unit)
        {
            // Dividing by the size of one point in the unit inverts PointToUnit; e.g. 10 mm /
            // (25.4/72) ≈ 28.35 pt.
            return fValue / PointToUnit(1f, unit);
        }

        private void AdjustPrinterOffsetManual_Load(object sender, EventArgs e)
        {
            _unit = _document.m_enumUnit;
            this.comboBoxUnit.Items.AddRange(UnitNames);
            this.numericHoriz.Value = (decimal)PointToUnit(_document.m_ptCoordinate.X, _unit);
            this.numericVert.Value = (decimal)PointToUnit(_document.m_ptCoordinate.Y, _unit);
            this.numericWidthRate.Value = (decimal)(_document.m_szfPrintScale.Width * 100f);
            this.numericHeightRate.Value = (decimal)(_document.m_szfPrintScale.Height * 100f);
            // Set last, after _unit is assigned, so the SelectedIndexChanged it raises finds the
            // unit unchanged and returns without converting again.
            this.comboBoxUnit.SelectedIndex = (int)_unit;
        }

        /// <summary>
        /// 単位を変えたとき、移動量を新しい単位で表示し直します。
        /// </summary>
        private void comboBoxUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            ItiUnit unitNew = (ItiUnit)this.comboBoxUnit.SelectedIndex;
            if (unitNew == _unit)
                return;
            // Read back into points with the old unit before _unit changes; doing it after would
            // leave the same numbers shown under the new unit.
            float fHoriz = UnitToPoint((float)this.numericHoriz.Value, _unit);
            float fVert = UnitToPoint((float)this.numericVert.Value, _unit);
            _unit = unitNew;
            this.numericHoriz.Value = (decimal)PointToUnit(fHoriz, _unit);
            this.numericVert.Value = (decimal)PointToUnit(fVert, _unit);
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            // Zero is the same in every unit, so the current _unit needs no conversion; m_bReset
            // stays true even if the values are edited afterwards.
            this.numericHoriz.Value = 0;
            this.numericVert.Value = 0;
            this.numericWidthRate.Value = 100;
            this.numericHeightRate.Value = 100;
            m_bReset = true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            _document.m_ptCoordinate.X = UnitToPoint((float)this.numericHoriz.Value, _unit);
            _document.m_ptCoordinate.Y = UnitToPoint((float)this.numericVert.Value, _unit);
            // Percent to factor: 150 becomes 1.5.
            _document.m_szfPrintScale.Width = (float)this.numericWidthRate.Value / 100f;
            _document.m_szfPrintScale.Height = (float)this.numericHeightRate.Value / 100f;
            ItiRegistry.AutoValue.PrintVertMove = _document.m_ptCoordinate.X;
            ItiRegistry.AutoValue.PrintHorizMove = _document.m_ptCoordinate.Y;
            ItiRegistry.AutoValue.PrintWidthRate = _document.m_szfPrintScale.Width;
            ItiRegistry.AutoValue.PrintHeightRate = _document.m_szfPrintScale.Height;
            // Cleared so the view no longer treats its print area info as obtained once the offset
            // or scale has changed.
            _view.bIsGot_print_area_info = false;
            this.DialogResult = DialogResult.OK;
        }
    }
}
