/*
 * A spin-box for decimal numbers that keeps its value within Minimum and Maximum, shows it cut to
 * DecimalPlaces digits and tolerates a unit suffix. The text is the working copy: reading Value or
 * leaving the box parses it, clamps it and caches it in _value, while setting Value writes _value
 * back as text.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Net.Cache;

namespace Alrinex.Extension {
	[ComVisible(true),
	ClassInterface(ClassInterfaceType.AutoDispatch),
	DefaultBindingProperty("Value")]
	public class NumericUpDownEx : UpDownBase, System.ComponentModel.ISupportInitialize {
		#region Fields

		private decimal _value;
		private decimal _minimum;
		private decimal _maximum = 100;
		private decimal _increment = 1;
		private int _decimal_place;

		#endregion

		#region Events

		public event EventHandler ValueChanged;

		#endregion

		#region Properties
		public decimal Value {
			get {
				// Typed text counts before focus leaves: with a range of 0..100, "150 px" reads as
				// 100 and is cached in _value without raising ValueChanged.
				decimal v = Math.Max(this.Minimum, Math.Min(this.Maximum, value_from_text()));
				if (this._value != v) {
					this._value = v;
				}
				return this._value;
			}
			set {
				// Out-of-range values are clamped, not rejected, and UpdateEditText rewrites the
				// text so the getter parses back the same number.
				this._value = Math.Max(this.Minimum, Math.Min(this.Maximum, value));
				this.UpdateEditText();
				if (this.ValueChanged != null) {
					this.ValueChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Strips UnitString and spaces before Convert.ToDecimal, so "12.5px" gives 12.5; text that
		/// will not parse falls back to _value.
		/// </summary>
		private decimal value_from_text() {
			try {
				string text = this.Text;
				if (UnitString != null && UnitString != "")
					text = text.Replace(UnitString, "");
				text = text.Trim();
				decimal v = Convert.ToDecimal(text);
				return v;
			}
			catch
			{
				return this._value;
			}
		}

		public decimal Maximum {
			get {
				return this._maximum;
			}
			set {
				// A maximum below the minimum is ignored, so to move 0..100 to 200..300, set
				// Maximum before Minimum.
				if (value < this._minimum) {
					return;
				}
				this._maximum = value;
			}
		}

		public decimal Minimum {
			get {
				return this._minimum;
			}
			set {
				if (value > this._maximum) {
					return;
				}
				this._minimum = value;
			}
		}

		public int DecimalPlaces {
			get {
				return this._decimal_place;
			}
			set {
				// Clamped to 0 through 5, so 7 becomes 5.
				this._decimal_place = Math.Max(0, Math.Min(5, value));
			}
		}

		public decimal Increment {
			get {
				return this._increment;
			}
			set {
				// Caps the step at half the current range, so 80 becomes 50 for 0..100; later
				// range changes don't recheck it.
				if (value > (this._maximum - this._minimum) / 2) {
					this._increment = (this._maximum - this._minimum) / 2;
					return;
				}
				this._increment = value;
			}
		}

		public string UnitString {
			get;set;
		}
		#endregion
		#region Methods

		// The Value setter clamps, rewrites the text and raises ValueChanged once.
		public override void DownButton() {
			this.Value -= this.Increment;
		}

		public override void UpButton() {
			this.Value += this.Increment;
		}

		protected override void UpdateEditText() {
			// Truncates rather than rounds: 3.14159 with 2 places scales to 314.159, casts to 314
			// and gives 3.14, and -1.239 gives -1.23. No unit suffix is added.
			this.Text = (Math.Truncate((decimal)Math.Pow(10, DecimalPlaces) * this._value) / (decimal)Math.Pow(10, DecimalPlaces)).ToString();
		}

		#endregion

		#region ISupportInitialize ¸â¹ö

		public void BeginInit() {
			this._value = 0;
			this.Increment = 1;
			this.UnitString = "";
			this.DecimalPlaces = 0;
			this.UnitString = "px";
		}

		public void EndInit() {
			this.UpdateEditText();
		}

		#endregion

		#region Base class overrides


		protected override void OnTextBoxKeyDown(object source, KeyEventArgs e) {
			// Ctrl-A Ã³¸®
			if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control) {
				((TextBoxBase)this.ActiveControl).SelectionStart = 0;
				((TextBoxBase)this.ActiveControl).SelectionLength = this.Text.Length;
			}
			// ´ÜÀ§°¡ ³ª¿À´Â ¿µ¿ª¿¡´Â ¼öÁ¤À» ¸øÇÏ°Ô ÇÑ´Ù.

			if (this.ActiveControl is TextBoxBase && UnitString != null) {
				// Blocks typing where the suffix sits: for "10px" the limit is 4 - 2 - 1 = 1, so
				// with the caret at 2 or later only deletion, navigation, Shift and clipboard keys
				// pass.
				if (UnitString != "" && this.Text.IndexOf(UnitString) >= 0
					&& ((TextBoxBase)this.ActiveControl).SelectionStart > ((TextBoxBase)this.ActiveControl).TextLength - UnitString.Length - 1) {
					if (e.KeyData != Keys.Back && e.KeyData != Keys.Delete
						&& e.KeyData != Keys.Left && e.KeyData != Keys.Right
						&& e.KeyData != Keys.End && e.KeyData != Keys.Home
						&& e.Modifiers != Keys.Shift && e.KeyData != (Keys.C | Keys.Control)
						&& e.KeyData != (Keys.V | Keys.Control) && e.KeyData != (Keys.X | Keys.Control)) {
						e.Handled = true;
						e.SuppressKeyPress = true;
						return;
					}
				}
			}

			// ¸®ÅÏÅ°°¡ ³ª¿À¸é ÈÞÁö¿¡¼­ Å°´Ù¿î
			if (e.KeyValue == 13) {
				e.Handled = true;
				e.SuppressKeyPress = true;
				this.OnLeave(new EventArgs());
			}

			// ¼ýÀÚ°ú ±âÅ¸Å°¸¸ ¾µ ¼ö ÀÖ´Ù.
			else if (((int)e.KeyData < 48 || (int)e.KeyData > 57) && ((int)e.KeyData < 96 || (int)e.KeyData > 105)) {
				if (e.KeyData != Keys.Back && e.KeyData != Keys.Delete && e.KeyData != Keys.OemPeriod
					&& e.KeyData != Keys.Left && e.KeyData != Keys.Right
					&& e.KeyData != Keys.Decimal && e.KeyData != Keys.End && e.KeyData != Keys.Home
					&& e.KeyData != Keys.OemMinus && e.KeyData != Keys.Subtract
					&& e.Modifiers != Keys.Shift && e.KeyData != (Keys.C | Keys.Control)
					&& e.KeyData != (Keys.V | Keys.Control) && e.KeyData != (Keys.X | Keys.Control)) {
					e.Handled = true;
					e.SuppressKeyPress = true;
				}
			}
		}

		protected override void OnLeave(EventArgs e) {
			decimal v = this.value_from_text();
			decimal org = this._value;
			// The parsed number is clamped before it is stored and
			// shown.
			if (this._value != v) {
				this._value = Math.Max(this.Minimum, Math.Min(this.Maximum, v));
			}
			this.UpdateEditText();

			if (org != this._value && this.ValueChanged != null) {
				this.ValueChanged(this, new EventArgs());
			}
		}

		protected override ImeMode DefaultImeMode { get { return ImeMode.Disable; } }

		#endregion
    }
}
