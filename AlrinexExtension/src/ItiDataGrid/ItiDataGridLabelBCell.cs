/*
 * Read-only grid cell of the object list: the object name on top, under it a coloured box with
 * the object's kind and the linked column label, and the kind icon at the right. The icon is
 * copied when set and when the cell is cloned, as ItiDataGridButtonCell does.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alrinex.Extension.ItiDataGrid
{
    /// <summary>
    /// Paint draws only when the value is an ITILABEL_CELL_VALUE; any other value leaves just the
    /// background, the icon and the border.
    /// </summary>
    public class ItiDataGridLabelBCell : DataGridViewCell
    {
        /// <summary>
        /// オブジェクトの種類
        /// </summary>
        public enum OBJECT_TYPE
        {
            /// <summary>
            /// The numeric values index COLOR_BY_OBJECT_TYPE and OBJECT_TYPE_NAMES, so a new kind
            /// needs an entry at the same position in both arrays. NONE (0) draws no kind box.
            /// </summary>
            NONE = 0,
            TEXT,
            SHAPE,
            CHECK,
            TABLE,
            IMAGE,
            LABEL,
            OTHER
        }

        /// <summary>
        /// 種類ごとの表示色（OBJECT_TYPEの順）
        /// </summary>
        public static Color[] COLOR_BY_OBJECT_TYPE = new Color[]
        {
            Color.Transparent, Color.LightSkyBlue, Color.LightGreen, Color.Khaki,
            Color.Plum, Color.LightSalmon, Color.LightPink, Color.LightGray
        };

        /// <summary>
        /// 種類ごとの表示名（OBJECT_TYPEの順）
        /// </summary>
        public static string[] OBJECT_TYPE_NAMES = new string[]
        {
            "", "テキスト", "図形", "チェック", "表", "画像", "ラベル", "その他"
        };

        /// <summary>
        /// セルの値：オブジェクト名、種類、リンク先の列名
        /// </summary>
        public class ITILABEL_CELL_VALUE
        {
            public string OBJECT_NAME = "";
            public OBJECT_TYPE TYPE = OBJECT_TYPE.NONE;
            public string FIELD_LABEL = "";

            /// <summary>
            /// GetFormattedValue uses this, so the cell's formatted text is the object name alone,
            /// without kind or label.
            /// </summary>
            public override string ToString()
            {
                return OBJECT_NAME;
            }
        }

        /// <summary>
        /// セルが持つ種類アイコンの複製。nullのとき描画しません。
        /// </summary>
        protected Image _button_image = null;

        public ItiDataGridLabelBCell()
            : base()
        {
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The container is ended at the close of Paint, which restores the caller's Graphics
            // state.
            GraphicsContainer tGraCont = graphics.BeginContainer();
            bool bSelected = (cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected;
            // The whole cell is filled first, with the selection colour when selected, so nothing
            // from an earlier paint shows through.
            using (Brush brushBack = new SolidBrush(bSelected ? cellStyle.SelectionBackColor : cellStyle.BackColor))
            {
                graphics.FillRectangle(brushBack, cellBounds);
            }

            ITILABEL_CELL_VALUE cellValue = value as ITILABEL_CELL_VALUE;
            // Room kept for the icon at the right: with a 16-pixel icon this is 20, so the icon is
            // drawn from Right − 18 and ends 2 pixels before the edge.
            int nIconWidth = _button_image != null ? _button_image.Width + 4 : 0;
            if (cellValue != null)
            {
                using (Brush brushFore = new SolidBrush(bSelected ? cellStyle.SelectionForeColor : cellStyle.ForeColor))
                {
                    SizeF szName = graphics.MeasureString(cellValue.OBJECT_NAME ?? "", cellStyle.Font);
                    // The name is drawn at a 2-pixel inset, and its measured height places the
                    // kind box below it.
                    graphics.DrawString(cellValue.OBJECT_NAME ?? "", cellStyle.Font, brushFore, cellBounds.X + 2, cellBounds.Y + 2);
                    int nType = (int)cellValue.TYPE;
                    // Only values 1–7 draw the box; NONE or a cast number outside the array skips
                    // both the box and the column label.
                    if (nType > 0 && nType < OBJECT_TYPE_NAMES.Length)
                    {
                        string strType = OBJECT_TYPE_NAMES[nType];
                        SizeF szType = graphics.MeasureString(strType, cellStyle.Font);
                        // The box starts 2 pixels under the name and is 4 pixels wider than the
                        // kind text, which is then drawn 2 pixels in.
                        RectangleF rtType = new RectangleF(cellBounds.X + 2, cellBounds.Y + 4 + szName.Height, szType.Width + 4, szType.Height);
                        using (Brush brushType = new SolidBrush(COLOR_BY_OBJECT_TYPE[nType]))
                        {
                            graphics.FillRectangle(brushType, rtType);
                        }
                        graphics.DrawString(strType, cellStyle.Font, Brushes.Black, rtType.X + 2, rtType.Y);
                        // The label follows the box 4 pixels to its right, with "列" appended;
                        // without a kind box, FIELD_LABEL is never shown.
                        if (!String.IsNullOrEmpty(cellValue.FIELD_LABEL))
                        {
                            graphics.DrawString(cellValue.FIELD_LABEL + "列", cellStyle.Font, brushFore, rtType.Right + 4, rtType.Y);
                        }
                    }
                }
            }

            if (_button_image != null)
            {
                // Vertically centred with integer division, e.g. a 16-pixel icon in a 40-pixel row
                // starts 12 pixels down.
                graphics.DrawImage(_button_image, cellBounds.Right - nIconWidth + 2, cellBounds.Y + (cellBounds.Height - _button_image.Height) / 2, _button_image.Width, _button_image.Height);
            }
            // Uses the grid line colour, or gray when the cell is not in a grid. The rectangle is
            // shifted one pixel up and left so it lies on the grid lines shared with neighbouring
            // cells.
            using (Pen p = new Pen(DataGridView != null ? DataGridView.GridColor : Color.Gray))
            {
                graphics.DrawRectangle(p, cellBounds.X - 1, cellBounds.Y - 1, cellBounds.Width, cellBounds.Height);
            }
            graphics.EndContainer(tGraCont);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // A null value gives "" and anything else its ToString, matching FormattedValueType
            // string.
            return value == null ? "" : value.ToString();
        }

        public override Type FormattedValueType
        {
            get
            {
                return typeof(string);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(ITILABEL_CELL_VALUE);
            }
        }

        /// <summary>
        /// The getter ignores whatever is set through the base setter, so the cell stays read-only.
        /// </summary>
        public override bool ReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 編集コントロールはありません（Mono の DataGridView は ReadOnly を見ずに、これで編集を始めません）
        /// </summary>
        public override Type EditType
        {
            get
            {
                return null;
            }
        }

        public Image ButtonImage
        {
            get
            {
                return _button_image;
            }
            // The caller keeps ownership of the passed image, because the cell stores its own
            // copy.
            set
            {
                Image i_old = _button_image;
                // The copy is made before the old image is disposed, so passing the cell's current
                // image back in still works.
                _button_image = value == null ? null : new Bitmap(value);
                if (i_old != null)
                    i_old.Dispose();
            }
        }

        public override object Clone()
        {
            // The clone's field is cleared first so the setter does not dispose an image it might
            // share with this cell; the clone then gets its own copy, and disposing one cell's
            // icon does not affect the other.
            ItiDataGridLabelBCell cell = (ItiDataGridLabelBCell)base.Clone();
            if (_button_image != null)
            {
                cell._button_image = null;
                cell.ButtonImage = _button_image;
            }
            return cell;
        }
    }
}
