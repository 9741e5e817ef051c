// FarPoint Spread（表計算コントロール）の代替実装。プログラム側の呼び出しから書いたもの。
// セル型：値の書式化・解析・描画と、セル内編集用コントロールの提供。
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace FarPoint.Win.Spread.CellType
{
    /// <summary>
    /// セル型（書式化・解析・描画・エディタ）
    /// </summary>
    public interface ICellType
    {
        string Format(object value);
        object Parse(string text);
        void PaintCell(Graphics g, Rectangle r, object value, bool selected, float zoomFactor);
        Control GetEditorControl(object value, float zoomFactor);
        object GetEditorValue(Control editor);
    }

    /// <summary>
    /// セル型の基底
    /// </summary>
    [Serializable]
    public abstract class BaseCellType : ICellType
    {
        /// <summary>
        /// 値を表示文字列にする
        /// </summary>
        public virtual string Format(object value)
        {
            if (value == null)
                return "";
            if (value is double || value is float || value is decimal || value is int || value is long)
                return Convert.ToDouble(value).ToString("G15", CultureInfo.InvariantCulture);
            return Convert.ToString(value);
        }

        /// <summary>
        /// 文字列を値にする（数値は double）
        /// </summary>
        public virtual object Parse(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            double d;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d;
            return text;
        }

        /// <summary>
        /// セルを描画する（r は拡大済みの画面座標）
        /// </summary>
        public virtual void PaintCell(Graphics g, Rectangle r, object value, bool selected, float zoomFactor)
        {
            string text = Format(value);
            if (text.Length == 0)
                return;
            using (Font font = new Font(SystemFonts.DefaultFont.FontFamily, SystemFonts.DefaultFont.Size * zoomFactor))
            using (StringFormat sf = new StringFormat())
            {
                sf.LineAlignment = StringAlignment.Center;
                sf.Alignment = IsNumber(value) ? StringAlignment.Far : StringAlignment.Near;
                sf.Trimming = StringTrimming.None;
                if (text.IndexOf('\n') < 0)
                    sf.FormatFlags = StringFormatFlags.NoWrap;
                Rectangle rt = Rectangle.Inflate(r, -2, 0);
                // Text is drawn in the system default font scaled by the zoom, in black or the
                // highlight colour, and aligned only by whether the value is a number. This stub
                // takes no font, colour or alignment for each cell, unlike Spread, where each cell
                // can carry its own.
                g.DrawString(text, font, selected ? SystemBrushes.HighlightText : Brushes.Black, rt, sf);
            }
        }

        /// <summary>
        /// セル内編集用のコントロール（null なら編集不可）
        /// </summary>
        public virtual Control GetEditorControl(object value, float zoomFactor)
        {
            TextBox tb = new TextBox();
            tb.BorderStyle = BorderStyle.None;
            tb.Multiline = true;
            tb.Text = EditText(value);
            return tb;
        }

        /// <summary>
        /// エディタの内容をセルの値にする
        /// </summary>
        public virtual object GetEditorValue(Control editor)
        {
            return editor == null ? null : Parse(editor.Text);
        }

        /// <summary>
        /// 編集開始時の文字列（数値は区切りなし）
        /// </summary>
        protected virtual string EditText(object value)
        {
            if (IsNumber(value))
                return Convert.ToDouble(value).ToString("G15", CultureInfo.InvariantCulture);
            return value == null ? "" : Convert.ToString(value);
        }

        internal static bool IsNumber(object value)
        {
            return value is double || value is float || value is decimal || value is int || value is long;
        }
    }

    /// <summary>
    /// 汎用（文字・数値）セル型。FormatString "N" で桁区切り付きの数値
    /// </summary>
    [Serializable]
    public class GeneralCellType : BaseCellType
    {
        public string FormatString { get; set; }

        public override string Format(object value)
        {
            if (IsNumber(value) && !string.IsNullOrEmpty(FormatString))
            {
                double d = Convert.ToDouble(value);
                string fmt = FormatString;
                // "N" は小数部をそのまま残す
                if (fmt == "N")
                {
                    string s = Math.Abs(d) < 7.9e27 ? ((decimal)d).ToString(CultureInfo.InvariantCulture) : "";
                    int dot = s.IndexOf('.');
                    int dec = dot < 0 ? 0 : s.Length - dot - 1;
                    fmt = "N" + Math.Min(dec, 15);
                }
                return d.ToString(fmt, CultureInfo.InvariantCulture);
            }
            return base.Format(value);
        }

        public override object Parse(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            double d;
            if (!string.IsNullOrEmpty(FormatString)
                && double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d))
                return d;
            return base.Parse(text);
        }
    }

    /// <summary>
    /// チェックボックスのセル型（値は bool）
    /// </summary>
    [Serializable]
    public class CheckBoxCellType : BaseCellType
    {
        public override string Format(object value)
        {
            return ToBool(value) ? "True" : "False";
        }

        public override object Parse(string text)
        {
            if (text == null)
                return false;
            string t = text.Trim().ToUpperInvariant();
            return t == "TRUE" || t == "1";
        }

        public override void PaintCell(Graphics g, Rectangle r, object value, bool selected, float zoomFactor)
        {
            int size = Math.Max(6, Math.Min((int)(13 * zoomFactor), Math.Min(r.Width, r.Height) - 2));
            Rectangle box = new Rectangle(r.X + (r.Width - size) / 2, r.Y + (r.Height - size) / 2, size, size);
            ControlPaint.DrawCheckBox(g, box, ToBool(value) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
        }

        /// <summary>
        /// チェックボックスは文字編集しない（クリックで切り替える）
        /// </summary>
        public override Control GetEditorControl(object value, float zoomFactor)
        {
            return null;
        }

        internal static bool ToBool(object value)
        {
            if (value is bool)
                return (bool)value;
            if (value is string)
                return string.Equals(((string)value).Trim(), "TRUE", StringComparison.OrdinalIgnoreCase);
            if (BaseCellType.IsNumber(value))
                return Convert.ToDouble(value) != 0;
            return false;
        }
    }
}
