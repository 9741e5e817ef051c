/*
 * Stores a yes/no value and draws it as a push button near the bottom centre of the cell, pressed
 * for true and raised for false, with an optional image over it. A click negates the value in the
 * grid's current row. The image is copied when set and when the cell is cloned, so each cell owns
 * its own bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Jalrelin.@extension.Properties;

namespace Alrinex.Extension.ItiDataGrid
{
    public class ItiDataGridButtonCell : DataGridViewCell
    {
        #region Declarations
        /// <summary>
        /// Cell-owned copy of the image set through ButtonImage; while null, Paint draws no image.
        /// </summary>
        protected Image _button_image = null;
        #endregion
        #region Methods
        public ItiDataGridButtonCell()
            : base()
        {
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
DataGridViewPaintParts paintParts)
        {
            System.Drawing.Drawing2D.GraphicsContainer container = graphics.BeginContainer();
            Brush brush;
            // Selected cells fill with a fixed light blue rather than the style's selection
            // colour.
            if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                brush = new SolidBrush(Color.LightBlue);
            }
            else
            {
                brush = new SolidBrush(cellStyle.BackColor);
            }

            graphics.FillRectangle(brush, cellBounds);
            brush.Dispose();

            Rectangle i_borderWidths = base.BorderWidths(advancedBorderStyle);
            // Box is 24 pixels plus both borders, centred across and always ending two pixels
            // above the bottom: Left 0, Width 100, Bottom 50, borders 1 gives (37, 22), 26 by 26.
            Rectangle i_borderRect = new Rectangle(cellBounds.Left + cellBounds.Width / 2 - 12 - i_borderWidths.Width,
                                      cellBounds.Bottom - 24 - 2 - 2 * i_borderWidths.Height, (24 + 2 * i_borderWidths.Width), (24 + 2 * i_borderWidths.Height));


            // A non-bool value gets no button; the image check below still runs.
            if (value != null && value is bool)
                if ((bool)value)
                    ButtonRenderer.DrawButton(graphics, i_borderRect, PushButtonState.Pressed);
                else
                    ButtonRenderer.DrawButton(graphics, i_borderRect, PushButtonState.Normal);


            if (_button_image != null)
            {
                // Image is centred on the button: a 16 by 16 image in the same cell lands at (42,
                // 27).
                Rectangle destinationrect = new Rectangle(
                                              cellBounds.Left + cellBounds.Width / 2 - _button_image.Width / 2,
                                              cellBounds.Bottom - 24 - 2 - i_borderWidths.Height + (12 - _button_image.Height / 2), _button_image.Width, _button_image.Height);
                // Only a non-null value draws the image, so an empty cell shows background and
                // lines alone.
                if (value != null)
                    graphics.DrawImage(_button_image, destinationrect);
                else
                {
                    ImageAttributes i_img = new ImageAttributes();
                    i_img.SetOutputChannel(ColorChannelFlag.ColorChannelC, ColorAdjustType.Bitmap);
                    i_img.Dispose();
                }
            }
            // Black lines run along the row just above the cell and along its last pixel row.
            graphics.DrawLine(Pens.Black, cellBounds.X, cellBounds.Y - 1, cellBounds.Right, cellBounds.Y - 1);
            graphics.DrawLine(Pens.Black, cellBounds.X, cellBounds.Bottom - 1, cellBounds.Right, cellBounds.Bottom - 1);
            graphics.EndContainer(container);
        }

        public override Type EditType
        {
            get
            {
                return typeof(ItiDataGridButtonCellEditor);
            }
        }

        public override Type FormattedValueType
        {
            get
            {
                return typeof(string);
            }
        }

        public override bool ReadOnly
        {
            get
            {
                return false;
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(System.Boolean);
            }
        }

        public Image ButtonImage
        {
            get
            {

                return _button_image;
            }
            set
            {
                // Stores a new Bitmap drawn from value, so the caller keeps ownership of the image
                // it passed.
                Image i_old = _button_image;
                _button_image = new Bitmap(value);
                if (i_old != null)
                    i_old.Dispose();
            }
        }

        public override object Clone()
        {
            ItiDataGridButtonCell cell = (ItiDataGridButtonCell)base.Clone();
            if (_button_image != null)
            {
                // The copy goes through ButtonImage, giving the clone a bitmap separate from this
                // cell's.
                cell._button_image = null;
                cell.ButtonImage = _button_image;
            }
            return cell;
        }

        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            // Reads the grid's current row rather than e.RowIndex and writes back the negation
            // only for bool values; false becomes true, null stays null.
            object v = GetValue(this.DataGridView.CurrentRow.Index);
            if (v != null && v is bool)
                SetValue(this.DataGridView.CurrentRow.Index, !(bool)v);
        }

        public override bool Resizable
        {
            get
            {
                return false;
            }
        }
        #endregion
    }
}
