/*
 * Keeps one section of the program settings (AutoValue or Default) in the registry under
 * HKEY_CURRENT_USER\Software\<company>\Alrinex\<section>. Mono keeps the registry in files under
 * the user's home, so the values survive a restart there too. Values are read on first use and
 * cached; Save writes every value that was read or set back as text (string lists as multi-string).
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Alrinex.ItiRegistry
{
    /// <summary>
    /// レジストリに保存される設定値の一区画
    /// </summary>
    internal class SettingStore
    {
        private readonly string _section;
        /// <summary>
        /// The cache holds one entry per setting name. The first Get or any Set creates the entry,
        /// and Save writes each entry that exists.
        /// </summary>
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public SettingStore(string section)
        {
            _section = section;
        }

        /// <summary>
        /// 設定のレジストリキーのパス
        /// </summary>
        private string KeyPath
        {
            get
            {
                // When the company name is empty, "Alrinex" is used instead, giving
                // Software\Alrinex\Alrinex\Default for the Default section.
                string company = Application.CompanyName;
                if (string.IsNullOrEmpty(company)) company = "Alrinex";
                return @"Software\" + company + @"\Alrinex\" + _section;
            }
        }

        /// <summary>
        /// 値を取得する（初回はレジストリから読み込み、無ければ既定値）
        /// </summary>
        public T Get<T>(string name, T defaultValue)
        {
            object value;
            // A cached entry is cast straight to T, so each name must always be read with the same
            // type or the cast throws.
            if (_values.TryGetValue(name, out value)) return (T)value;
            T result = defaultValue;
            try
            {
                // OpenSubKey returns null when the key does not exist yet, for example before the
                // first Save, and then the default is used.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath))
                {
                    object raw = key == null ? null : key.GetValue(name);
                    // A null raw value means the named value is absent from the key.
                    if (raw != null) result = (T)FromRegistry(raw, typeof(T), defaultValue);
                }
            }
            catch (Exception)
            {
                // Any failure, such as "abc" stored where an int is expected or too few comma
                // parts for a Rectangle, yields the default instead of an exception.
                result = defaultValue;
            }
            // Defaults are cached too, so the registry is read at most once per name, and Save
            // later writes that default out.
            _values[name] = result;
            return result;
        }

        /// <summary>
        /// 値を設定する（Save で書き込まれる）
        /// </summary>
        public void Set<T>(string name, T value)
        {
            // Setting null, for example a null string, makes Save delete the registry value.
            _values[name] = value;
        }

        /// <summary>
        /// 読み込み・設定済みの値をすべてレジストリへ書き込む
        /// </summary>
        public void Save()
        {
            // CreateSubKey opens the key for writing or creates it. Unlike Get, this method does
            // not catch exceptions.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                foreach (KeyValuePair<string, object> pair in _values)
                {
                    if (pair.Value == null)
                    {
                        // Passing false means no error is raised when the value is already absent.
                        key.DeleteValue(pair.Key, false);
                    }
                    else if (pair.Value is StringCollection)
                    {
                        // The collection is copied to an array so it can be stored as a
                        // multi-string, which FromRegistry later receives back as string[].
                        string[] items = new string[((StringCollection)pair.Value).Count];
                        ((StringCollection)pair.Value).CopyTo(items, 0);
                        key.SetValue(pair.Key, items, RegistryValueKind.MultiString);
                    }
                    else
                    {
                        // Every other value is stored as a plain string, so Get always parses text
                        // for these types.
                        key.SetValue(pair.Key, ToText(pair.Value), RegistryValueKind.String);
                    }
                }
            }
        }

        /// <summary>
        /// 値を文字列にする（数値は InvariantCulture、色は ARGB、構造体はカンマ区切り）
        /// </summary>
        private static string ToText(object value)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            // For example, Color.Black is stored as "-16777216".
            if (value is Color) return ((Color)value).ToArgb().ToString(ci);
            // Enums are stored through Convert.ToInt32 as a single integer.
            if (value is Enum) return Convert.ToInt32(value).ToString(ci);
            // A size of 2.5 by 3 is stored as "2.5,3". The invariant culture keeps the decimal
            // point separate from the comma delimiter.
            if (value is SizeF) return string.Format(ci, "{0},{1}", ((SizeF)value).Width, ((SizeF)value).Height);
            if (value is Rectangle)
            {
                Rectangle rt = (Rectangle)value;
                return string.Format(ci, "{0},{1},{2},{3}", rt.X, rt.Y, rt.Width, rt.Height);
            }
            if (value is FarPoint.Win.Spread.PrintMargin)
            {
                FarPoint.Win.Spread.PrintMargin pm = (FarPoint.Win.Spread.PrintMargin)value;
                return string.Format(ci, "{0},{1},{2},{3}", pm.Left, pm.Top, pm.Right, pm.Bottom);
            }
            // This branch covers ints, floats, bools and strings. A bool becomes "True" or
            // "False".
            return Convert.ToString(value, ci);
        }

        /// <summary>
        /// レジストリの値を型 type に戻す
        /// </summary>
        private static object FromRegistry(object raw, Type type, object defaultValue)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            // This type is checked before any text conversion, because a multi-string arrives as
            // string[]. A raw value of any other shape gives an empty list.
            if (type == typeof(StringCollection))
            {
                StringCollection list = new StringCollection();
                if (raw is string[]) list.AddRange((string[])raw);
                return list;
            }
            string text = Convert.ToString(raw, ci);
            // The split parts are used only by the struct cases below. A plain number yields a
            // single part.
            string[] parts = text.Split(',');
            if (type == typeof(string)) return text;
            if (type == typeof(int)) return int.Parse(text, ci);
            if (type == typeof(float)) return float.Parse(text, ci);
            if (type == typeof(bool)) return bool.Parse(text);
            if (type == typeof(Color)) return Color.FromArgb(int.Parse(text, ci));
            // Enums are parsed back from the integer written by ToText.
            if (type.IsEnum) return Enum.ToObject(type, int.Parse(text, ci));
            if (type == typeof(SizeF)) return new SizeF(float.Parse(parts[0], ci), float.Parse(parts[1], ci));
            if (type == typeof(Rectangle))
                return new Rectangle(int.Parse(parts[0], ci), int.Parse(parts[1], ci), int.Parse(parts[2], ci), int.Parse(parts[3], ci));
            if (type == typeof(FarPoint.Win.Spread.PrintMargin))
                return new FarPoint.Win.Spread.PrintMargin(int.Parse(parts[0], ci), int.Parse(parts[1], ci), int.Parse(parts[2], ci), int.Parse(parts[3], ci));
            // Any type without a branch here reads back as its default, even though Save still
            // writes it as text.
            return defaultValue;
        }
    }
}
