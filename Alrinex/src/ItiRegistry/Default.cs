/*
 * Default properties of new text boxes, set on the default property sheet. ItiRect's field
 * initializers read them. Stored in the registry like AutoValue.
 */
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread;

namespace Alrinex.ItiRegistry
{
    /// <summary>
    /// 新しいテキストの既定のプロパティ
    /// </summary>
    internal static class Default
    {
        /// <summary>
        /// Every property below reads and writes through this one store; its section name "Default"
        /// becomes the last part of the registry key path, and changed values stay in memory until
        /// Save is called.
        /// </summary>
        private static readonly SettingStore _store = new SettingStore("Default");

        /// <summary>
        /// 文字の水平揃え
        /// </summary>
        public static int AlignTextHorizon
        {
            // The first read of a name looks in the registry and falls back to 0 when the value is
            // missing or cannot be parsed; later reads return the cached value without touching
            // the registry.
            get { return _store.Get<int>("AlignTextHorizon", 0); }
            // Only the in-memory cache changes here, so a new value is lost unless Save runs
            // afterwards.
            set { _store.Set<int>("AlignTextHorizon", value); }
        }

        /// <summary>
        /// 文字の垂直揃え
        /// </summary>
        public static int AlignTextVertical
        {
            // The vertical alignment defaults to 1, while the horizontal alignment defaults to 0.
            get { return _store.Get<int>("AlignTextVertical", 1); }
            set { _store.Set<int>("AlignTextVertical", value); }
        }

        /// <summary>
        /// 文字間隔
        /// </summary>
        public static float CharDistance
        {
            // Floats are written as invariant-culture text, so 1.5 is stored as "1.5" and reads
            // back the same under any user locale.
            get { return _store.Get<float>("CharDistance", 0f); }
            set { _store.Set<float>("CharDistance", value); }
        }

        /// <summary>
        /// 通貨記号（-1:なし）
        /// </summary>
        public static int Currency
        {
            // The default of -1 means no currency symbol, as the summary states.
            get { return _store.Get<int>("Currency", -1); }
            set { _store.Set<int>("Currency", value); }
        }

        /// <summary>
        /// 小数点以下の桁数
        /// </summary>
        public static int DecimalPoint
        {
            get { return _store.Get<int>("DecimalPoint", 0); }
            set { _store.Set<int>("DecimalPoint", value); }
        }

        /// <summary>
        /// 丸め方法
        /// </summary>
        public static int DecimalRound
        {
            get { return _store.Get<int>("DecimalRound", 0); }
            set { _store.Set<int>("DecimalRound", value); }
        }

        /// <summary>
        /// 透明度（%）
        /// </summary>
        public static int DecimalTransparent
        {
            // This is a percentage that defaults to 0.
            get { return _store.Get<int>("DecimalTransparent", 0); }
            set { _store.Set<int>("DecimalTransparent", value); }
        }

        /// <summary>
        /// 文字サイズの自動調整
        /// </summary>
        public static bool FontAutoSize
        {
            get { return _store.Get<bool>("FontAutoSize", false); }
            set { _store.Set<bool>("FontAutoSize", value); }
        }

        /// <summary>
        /// 文字色
        /// </summary>
        public static Color FontColor
        {
            // Colors are stored as their ARGB integer. A value read back is built with
            // Color.FromArgb, so it has the same ARGB as Color.Black but is not the named color.
            get { return _store.Get<Color>("FontColor", Color.Black); }
            set { _store.Set<Color>("FontColor", value); }
        }

        /// <summary>
        /// フォント名
        /// </summary>
        public static string FontName
        {
            // Strings are stored and read back unchanged.
            get { return _store.Get<string>("FontName", "ＭＳ ゴシック"); }
            set { _store.Set<string>("FontName", value); }
        }

        /// <summary>
        /// フォントサイズ
        /// </summary>
        public static float FontSize
        {
            // Reading "10.5" back uses the invariant culture, so a locale with a comma as decimal
            // separator still gets 10.5.
            get { return _store.Get<float>("FontSize", 10.5f); }
            set { _store.Set<float>("FontSize", value); }
        }

        /// <summary>
        /// フォントスタイル
        /// </summary>
        public static FontStyle FontStyle
        {
            // Enums are stored as their integer value. FontStyle.Bold | FontStyle.Italic is stored
            // as 3, and Enum.ToObject rebuilds the same combination.
            get { return _store.Get<FontStyle>("FontStyle", FontStyle.Regular); }
            set { _store.Set<FontStyle>("FontStyle", value); }
        }

        /// <summary>
        /// ゼロを表示しない
        /// </summary>
        public static bool HideZero
        {
            get { return _store.Get<bool>("HideZero", false); }
            set { _store.Set<bool>("HideZero", value); }
        }

        /// <summary>
        /// 印刷しない（ItiRect.m_bNotPrinted の既定値）
        /// </summary>
        public static bool IsPrinted
        {
            // The summary describes "not printed", and the default here is false.
            get { return _store.Get<bool>("IsPrinted", false); }
            set { _store.Set<bool>("IsPrinted", value); }
        }

        /// <summary>
        /// 行間
        /// </summary>
        public static float LineSpace
        {
            get { return _store.Get<float>("LineSpace", 0f); }
            set { _store.Set<float>("LineSpace", value); }
        }

        /// <summary>
        /// 背景色なし
        /// </summary>
        public static bool NoBackColor
        {
            // Of all the boolean defaults in this class, only this one is true, so new text boxes
            // start with no background color.
            get { return _store.Get<bool>("NoBackColor", true); }
            set { _store.Set<bool>("NoBackColor", value); }
        }

        /// <summary>
        /// 印刷時に背景色を付けない
        /// </summary>
        public static bool NoBackInPrint
        {
            get { return _store.Get<bool>("NoBackInPrint", false); }
            set { _store.Set<bool>("NoBackInPrint", value); }
        }

        /// <summary>
        /// 折り返さない
        /// </summary>
        public static bool NoWrap
        {
            get { return _store.Get<bool>("NoWrap", false); }
            set { _store.Set<bool>("NoWrap", value); }
        }

        /// <summary>
        /// 縦書き
        /// </summary>
        public static bool StringVertical
        {
            // Booleans are written as "True" or "False", and bool.Parse reads either casing back.
            get { return _store.Get<bool>("StringVertical", false); }
            set { _store.Set<bool>("StringVertical", value); }
        }

        /// <summary>
        /// 3 桁区切り
        /// </summary>
        public static bool Use1000
        {
            // This switches the 3-digit grouping and defaults to false.
            get { return _store.Get<bool>("Use1000", false); }
            set { _store.Set<bool>("Use1000", value); }
        }

        /// <summary>
        /// 設定をレジストリに保存する
        /// </summary>
        public static void Save()
        {
            // Save writes every name that was read or set through the store, including defaults
            // that were only read, so after saving those values exist in the registry even if they
            // were never changed.
            _store.Save();
        }
    }
}
