/*
 * Draws a read-only grid cell whose string value is a main line, with an optional second line
 * beneath it, and centres both lines together vertically. Paint picks its brushes from the cell
 * style. A selected cell uses the selection colours, and any other cell uses the style colours
 * plus the sub colour. It then measures both lines, fills the background, draws the text and
 * frames the cell in the grid colour. The second line's text and colour are stored on the cell
 * instance through SubString and ForeColorSub, not in the cell value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;


namespace Alrinex.Extension.BrivirenDataGrid
{
    public class BrivirenDataGridLabelACell : DataGridViewCell
    {
        /// <summary>
        /// Text of the second line; when it is empty, no second line is drawn and it takes no
        /// height.
        /// </summary>
        private string _str_sub_string = "";
        /// <summary>
        /// Colour of the second line when the cell is not selected.
        /// </summary>
        private Color _fore_sub_color = Color.Green;

        public BrivirenDataGridLabelACell()
        {
        }
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        }
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            GraphicsContainer tGraCont = graphics.BeginContainer();

            Pen p = new Pen(DataGridView.GridColor);

            Brush brushForeColor;
            Brush brushForeColorSub;
            Brush brushBackColor;

            // Selected State must Setting ForeColor,BackColor
            if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                // A selected cell draws both lines in the selection fore colour, so the sub colour
                // is not shown while selected.
                brushForeColor = new SolidBrush(cellStyle.SelectionForeColor);
                brushForeColorSub = new SolidBrush(cellStyle.SelectionForeColor);
                brushBackColor = new SolidBrush(cellStyle.SelectionBackColor);
            }
            else
            {
                brushForeColor = new SolidBrush(cellStyle.ForeColor);
                brushForeColorSub = new SolidBrush(_fore_sub_color);
                brushBackColor = new SolidBrush(cellStyle.BackColor);
            }

            // 字串
            string str_show_value = "";
            SizeF str_show_value_size = new SizeF();

            SizeF str_show_sub_size = new SizeF();


            // 底層文字

            if (value != null && value is string)
            {
                str_show_value = value as string;
                // Only string values are measured and drawn; any other value leaves the height at
                // zero, so the second line is centred alone.
                str_show_value_size = graphics.MeasureString(str_show_value, cellStyle.Font);
            }

            if (_str_sub_string != "")
            {
                str_show_sub_size = graphics.MeasureString(_str_sub_string, cellStyle.Font);
            }


            
            //// Painted BackColor
            graphics.FillRectangle(brushBackColor, cellBounds);

            // Get String Begin Draw Position
            PointF p1 = new PointF(cellBounds.X, cellBounds.Y + (cellBounds.Height / 2) - ((str_show_value_size.Height + str_show_sub_size.Height) / 2));

            // Paint This ROW[i] Valume[j] = some word
            if (str_show_value != "")
            {
                graphics.DrawString(str_show_value, cellStyle.Font, brushForeColor, p1);
            }

            // Paint This ROW[i] Valume[j+1] = some word
            if (_str_sub_string != "")
            {
                // The second line starts directly under the measured height of the main line, so
                // in the example above it starts at 120.
                graphics.DrawString(_str_sub_string, cellStyle.Font, brushForeColorSub, new PointF(p1.X, p1.Y + str_show_value_size.Height));
            }


            // The frame is shifted one pixel up and left, so the right and bottom edges land on
            // the cell's last pixel column and row. The left and top edges land just outside the
            // cell.
            graphics.DrawRectangle(p, cellBounds.X - 1, cellBounds.Y - 1, cellBounds.Width, cellBounds.Height);

            // Restores the graphics state saved when painting began.
            graphics.EndContainer(tGraCont);

            p.Dispose();
            brushForeColor.Dispose();
            brushForeColorSub.Dispose();
            brushBackColor.Dispose();

        }
        protected override void PaintBorder(Graphics graphics, Rectangle clipBounds, Rectangle bounds, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle)
        {
            base.PaintBorder(graphics, clipBounds, bounds, cellStyle, advancedBorderStyle);
        }

        public override System.Type EditType
        {
            get
            {
                return typeof(BrivirenDataGridButtonCellEditor);
            }
        }
        public override System.Type FormattedValueType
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
                // The cell always reports read-only, so the grid does not begin editing it.
                return true;
            }
        }
        public override System.Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }
        public string SubString
        {
            get
            {
                return _str_sub_string;
            }
            set
            {
                _str_sub_string = value;
            }
        }
        public Color ForeColorSub
        {
            get
            {
                return _fore_sub_color;
            }
            set
            {
                _fore_sub_color = value;
            }
        }
    }
}
