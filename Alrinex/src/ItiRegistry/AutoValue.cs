/*
 * Settings that remember the last used values: window and tool strip state, recent paths and
 * files, print adjustment, and the values new shapes, checks and text start with. Each value is
 * read from the registry on first use (SettingStore) and written back by Save at exit.
 */
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread;

namespace Alrinex.ItiRegistry
{
    /// <summary>
    /// 前回使った値（画面の状態、パス、図形の既定値など）
    /// </summary>
    internal static class AutoValue
    {
        /// <summary>
        /// Every property below reads and writes through this single store, created with the
        /// section name "AutoValue". As a static readonly field it is built once, before any
        /// property of the class first runs, and it is never replaced afterwards.
        /// </summary>
        private static readonly SettingStore _store = new SettingStore("AutoValue");

        /// <summary>
        /// 揃えの基準（ItiAlignLocatin）
        /// </summary>
        public static int AlignLocation
        {
            // Each getter passes a key as a string literal plus a fallback value. The literal, not
            // the property name, identifies the stored entry. Renaming the property leaves saved
            // data reachable, but editing the literal makes the getter read a different entry.
            get { return _store.Get<int>("AlignLocation", 0); }
            // The setter uses the same literal as its getter, as every pair in this class does. If
            // the two ever differed, a value written here would not come back through the getter.
            set { _store.Set<int>("AlignLocation", value); }
        }

        /// <summary>
        /// 文字の水平揃え
        /// </summary>
        public static int AlignTextHorizon
        {
            // Horizontal text alignment falls back to 0, while the vertical one below falls back
            // to 1, so the two alignment defaults are different numbers.
            get { return _store.Get<int>("AlignTextHorizon", 0); }
            set { _store.Set<int>("AlignTextHorizon", value); }
        }

        /// <summary>
        /// 文字の垂直揃え
        /// </summary>
        public static int AlignTextVertical
        {
            // The setter hands any int to the store unchanged; this class neither range-checks nor
            // clamps alignment codes.
            get { return _store.Get<int>("AlignTextVertical", 1); }
            set { _store.Set<int>("AlignTextVertical", value); }
        }

        /// <summary>
        /// 反映した印刷位置の縦移動量
        /// </summary>
        public static float ApplyHorzMove
        {
            // ApplyHorzMove and PrintHorizMove are separate keys, each with its own 0f fallback,
            // so writing one never changes the other.
            get { return _store.Get<float>("ApplyHorzMove", 0f); }
            set { _store.Set<float>("ApplyHorzMove", value); }
        }

        /// <summary>
        /// 印刷位置の調整を常に反映する
        /// </summary>
        public static bool ApplyPrint
        {
            // With nothing stored the getter reports false. The four move amounts are kept
            // whatever this flag holds.
            get { return _store.Get<bool>("ApplyPrint", false); }
            set { _store.Set<bool>("ApplyPrint", value); }
        }

        /// <summary>
        /// 反映した印刷位置の横移動量
        /// </summary>
        public static float ApplyVerzMove
        {
            // ApplyVerzMove pairs with PrintVertMove in the same way: two keys, both falling back
            // to 0f.
            get { return _store.Get<float>("ApplyVerzMove", 0f); }
            set { _store.Set<float>("ApplyVerzMove", value); }
        }

        /// <summary>
        /// 文字間隔
        /// </summary>
        public static float CharDistance
        {
            // CharDistance and LineSpace both fall back to 0f and are stored as float, so
            // fractional spacing such as 1.5 survives a round trip.
            get { return _store.Get<float>("CharDistance", 0f); }
            set { _store.Set<float>("CharDistance", value); }
        }

        /// <summary>
        /// 通貨記号を付ける
        /// </summary>
        public static bool CheckCurrency
        {
            // CheckCurrency and Currency are independent keys. The getter for Currency returns its
            // code even while this flag is false.
            get { return _store.Get<bool>("CheckCurrency", false); }
            set { _store.Set<bool>("CheckCurrency", value); }
        }

        /// <summary>
        /// 通貨記号の種類
        /// </summary>
        public static int Currency
        {
            // The currency kind is stored as a plain int code with fallback 0; no enum type
            // reaches the store.
            get { return _store.Get<int>("Currency", 0); }
            set { _store.Set<int>("Currency", value); }
        }

        /// <summary>
        /// 小数点以下の桁数
        /// </summary>
        public static int DecimalPoint
        {
            // A fallback of 0 digits after the decimal point. Negative or very large values are
            // not rejected here.
            get { return _store.Get<int>("DecimalPoint", 0); }
            set { _store.Set<int>("DecimalPoint", value); }
        }

        /// <summary>
        /// 丸め方法
        /// </summary>
        public static int DecimalRound
        {
            // The rounding method is an int code with fallback 0; its meaning is defined wherever
            // the code is read.
            get { return _store.Get<int>("DecimalRound", 0); }
            set { _store.Set<int>("DecimalRound", value); }
        }

        /// <summary>
        /// 透明度（%）
        /// </summary>
        public static int DecimalTransparent
        {
            // The percent value falls back to 0, while ItiCheckTransparent falls back to 50.
            // Neither property limits the value to 0..100.
            get { return _store.Get<int>("DecimalTransparent", 0); }
            set { _store.Set<int>("DecimalTransparent", value); }
        }

        /// <summary>
        /// 同じサイズにする基準（ItiEqualSize）
        /// </summary>
        public static int EqualSize
        {
            // EqualSize is stored as int, not as the type named in its summary, so conversion in
            // both directions happens outside this class.
            get { return _store.Get<int>("EqualSize", 0); }
            set { _store.Set<int>("EqualSize", value); }
        }

        /// <summary>
        /// 文字サイズの自動調整
        /// </summary>
        public static bool FontAutoSize
        {
            // Automatic font sizing falls back to off.
            get { return _store.Get<bool>("FontAutoSize", false); }
            set { _store.Set<bool>("FontAutoSize", value); }
        }

        /// <summary>
        /// 文字色
        /// </summary>
        public static Color FontColor
        {
            // A Color is passed to the store as Get<Color>, so turning it into a storable form and
            // back is left to SettingStore.
            get { return _store.Get<Color>("FontColor", Color.Black); }
            set { _store.Set<Color>("FontColor", value); }
        }

        /// <summary>
        /// フォント名
        /// </summary>
        public static string FontName
        {
            // The fallback font name is written with full-width letters and a full-width space.
            // Retyping it with half-width characters would give a different string.
            get { return _store.Get<string>("FontName", "ＭＳ ゴシック"); }
            set { _store.Set<string>("FontName", value); }
        }

        /// <summary>
        /// フォントサイズ
        /// </summary>
        public static float FontSize
        {
            // The 10.5f fallback shows why font size is a float: a half point would be lost in an
            // int.
            get { return _store.Get<float>("FontSize", 10.5f); }
            set { _store.Set<float>("FontSize", value); }
        }

        /// <summary>
        /// フォントスタイル
        /// </summary>
        public static FontStyle FontStyle
        {
            // FontStyle is a flags enum in System.Drawing, so a stored value can combine bits, for
            // example Bold (1) | Italic (2) = 3. Regular is 0.
            get { return _store.Get<FontStyle>("FontStyle", FontStyle.Regular); }
            set { _store.Set<FontStyle>("FontStyle", value); }
        }

        /// <summary>
        /// ゼロを表示しない
        /// </summary>
        public static bool HideZero
        {
            // HideZero falls back to false.
            get { return _store.Get<bool>("HideZero", false); }
            set { _store.Set<bool>("HideZero", value); }
        }

        /// <summary>
        /// 初期設定を自動にする
        /// </summary>
        public static bool InitsettingAuto
        {
            // This flag falls back to true, unlike most option flags that are not toolbar-related.
            get { return _store.Get<bool>("InitsettingAuto", true); }
            set { _store.Set<bool>("InitsettingAuto", value); }
        }

        /// <summary>
        /// キー入力で文字入力を開始する
        /// </summary>
        public static bool InputTextStatus
        {
            // InputTextStatus falls back to true.
            get { return _store.Get<bool>("InputTextStatus", true); }
            set { _store.Set<bool>("InputTextStatus", value); }
        }

        /// <summary>
        /// 配置ツールバーを表示する
        /// </summary>
        public static bool IsArrangeTBar
        {
            // Each toolbar visibility flag from IsArrangeTBar to IsTableDataTBar falls back to
            // true, so with no stored entries every toolbar is reported visible.
            get { return _store.Get<bool>("IsArrangeTBar", true); }
            set { _store.Set<bool>("IsArrangeTBar", value); }
        }

        /// <summary>
        /// 背景ツールバーを表示する
        /// </summary>
        public static bool IsBackImageTBar
        {
            // Each toolbar flag has its own key, so hiding one toolbar does not affect the others.
            get { return _store.Get<bool>("IsBackImageTBar", true); }
            set { _store.Set<bool>("IsBackImageTBar", value); }
        }

        /// <summary>
        /// コントロールツールバーを表示する
        /// </summary>
        public static bool IsControlTBar
        {
            get { return _store.Get<bool>("IsControlTBar", true); }
            set { _store.Set<bool>("IsControlTBar", value); }
        }

        /// <summary>
        /// 図形ツールバーを表示する
        /// </summary>
        public static bool IsCreateShapeTBar
        {
            // IsCreateShapeTBar follows the same pattern as the other toolbar flags: fallback
            // true.
            get { return _store.Get<bool>("IsCreateShapeTBar", true); }
            set { _store.Set<bool>("IsCreateShapeTBar", value); }
        }

        /// <summary>
        /// 編集ツールバーを表示する
        /// </summary>
        public static bool IsEditTBar
        {
            get { return _store.Get<bool>("IsEditTBar", true); }
            set { _store.Set<bool>("IsEditTBar", value); }
        }

        /// <summary>
        /// フォントツールバーを表示する
        /// </summary>
        public static bool IsFontTBar
        {
            // IsFontTBar falls back to true.
            get { return _store.Get<bool>("IsFontTBar", true); }
            set { _store.Set<bool>("IsFontTBar", value); }
        }

        /// <summary>
        /// 標準ツールバーを表示する
        /// </summary>
        public static bool IsMainTBar
        {
            // IsMainTBar falls back to true.
            get { return _store.Get<bool>("IsMainTBar", true); }
            set { _store.Set<bool>("IsMainTBar", value); }
        }

        /// <summary>
        /// オブジェクトツールバーを表示する
        /// </summary>
        public static bool IsObjectTBar
        {
            // IsObjectTBar falls back to true.
            get { return _store.Get<bool>("IsObjectTBar", true); }
            set { _store.Set<bool>("IsObjectTBar", value); }
        }

        /// <summary>
        /// オブジェクトを印刷する
        /// </summary>
        public static bool IsPrinted
        {
            // IsPrinted falls back to true, so objects are reported as printable when nothing is
            // stored.
            get { return _store.Get<bool>("IsPrinted", true); }
            set { _store.Set<bool>("IsPrinted", value); }
        }

        /// <summary>
        /// ステータスバーを表示する
        /// </summary>
        public static bool IsStatusBar
        {
            // The status bar flag also falls back to true.
            get { return _store.Get<bool>("IsStatusBar", true); }
            set { _store.Set<bool>("IsStatusBar", value); }
        }

        /// <summary>
        /// 表データツールバーを表示する
        /// </summary>
        public static bool IsTableDataTBar
        {
            // IsTableDataTBar is the last of the toolbar flags that fall back to true.
            get { return _store.Get<bool>("IsTableDataTBar", true); }
            set { _store.Set<bool>("IsTableDataTBar", value); }
        }

        /// <summary>
        /// 大きいアイコンのツールバー
        /// </summary>
        public static bool IsToolbarBig
        {
            // IsToolbarBig is the only toolbar-related flag here whose fallback is false.
            get { return _store.Get<bool>("IsToolbarBig", false); }
            set { _store.Set<bool>("IsToolbarBig", value); }
        }

        /// <summary>
        /// チェックの色
        /// </summary>
        public static Color ItiCheckColor
        {
            // The check colour falls back to black, the same as FontColor, but under its own key.
            get { return _store.Get<Color>("ItiCheckColor", Color.Black); }
            set { _store.Set<Color>("ItiCheckColor", value); }
        }

        /// <summary>
        /// チェックの初期状態
        /// </summary>
        public static bool ItiCheckIsChecked
        {
            // A new check starts checked when nothing is stored, because the fallback is true.
            get { return _store.Get<bool>("ItiCheckIsChecked", true); }
            set { _store.Set<bool>("ItiCheckIsChecked", value); }
        }

        /// <summary>
        /// チェックの枠を印刷する
        /// </summary>
        public static bool ItiCheckShowOutline
        {
            // ItiCheckShowOutline falls back to false.
            get { return _store.Get<bool>("ItiCheckShowOutline", false); }
            set { _store.Set<bool>("ItiCheckShowOutline", value); }
        }

        /// <summary>
        /// チェックの透明度（%）
        /// </summary>
        public static int ItiCheckTransparent
        {
            // The fallback of 50 sits halfway on the percent scale given in the summary. The
            // setter passes any int through unchanged.
            get { return _store.Get<int>("ItiCheckTransparent", 50); }
            set { _store.Set<int>("ItiCheckTransparent", value); }
        }

        /// <summary>
        /// チェックの種類（CHECK_TYPE）
        /// </summary>
        public static int ItiCheckType
        {
            // The check type is an int code with fallback 0.
            get { return _store.Get<int>("ItiCheckType", 0); }
            set { _store.Set<int>("ItiCheckType", value); }
        }

        /// <summary>
        /// チェックの線の太さ
        /// </summary>
        public static float ItiCheckWeight
        {
            // The check line weight and ItiShapeFPenWidth both fall back to 2f, but they are
            // separate keys and change independently.
            get { return _store.Get<float>("ItiCheckWeight", 2f); }
            set { _store.Set<float>("ItiCheckWeight", value); }
        }

        /// <summary>
        /// 図形の角度
        /// </summary>
        public static float ItiShapeAngle
        {
            // The angle falls back to 0f. This class neither wraps nor clamps it, so values such
            // as 370 or -10 are stored as given.
            get { return _store.Get<float>("ItiShapeAngle", 0f); }
            set { _store.Set<float>("ItiShapeAngle", value); }
        }

        /// <summary>
        /// 図形の塗りつぶし色
        /// </summary>
        public static Color ItiShapeBrushColor
        {
            // Color.FromArgb with three ints gives an opaque colour: alpha 255, red 79, green 129,
            // blue 189.
            get { return _store.Get<Color>("ItiShapeBrushColor", Color.FromArgb(79, 129, 189)); }
            set { _store.Set<Color>("ItiShapeBrushColor", value); }
        }

        /// <summary>
        /// 破線の長さ
        /// </summary>
        public static float ItiShapeFDash1
        {
            // Dash length and gap both fall back to 1f, so by default the two are equal.
            get { return _store.Get<float>("ItiShapeFDash1", 1f); }
            set { _store.Set<float>("ItiShapeFDash1", value); }
        }

        /// <summary>
        /// 破線の間隔
        /// </summary>
        public static float ItiShapeFDash2
        {
            // ItiShapeFDash2 is stored even when ItiShapeIsDashLine is false; the flag does not
            // clear it.
            get { return _store.Get<float>("ItiShapeFDash2", 1f); }
            set { _store.Set<float>("ItiShapeFDash2", value); }
        }

        /// <summary>
        /// 図形の線の太さ
        /// </summary>
        public static float ItiShapeFPenWidth
        {
            // The pen width falls back to 2f.
            get { return _store.Get<float>("ItiShapeFPenWidth", 2f); }
            set { _store.Set<float>("ItiShapeFPenWidth", value); }
        }

        /// <summary>
        /// 破線にする
        /// </summary>
        public static bool ItiShapeIsDashLine
        {
            // ItiShapeIsDashLine falls back to false.
            get { return _store.Get<bool>("ItiShapeIsDashLine", false); }
            set { _store.Set<bool>("ItiShapeIsDashLine", value); }
        }

        /// <summary>
        /// 図形の枠線を描く
        /// </summary>
        public static bool ItiShapeIsEdged
        {
            // With nothing stored, the outline flag reports on (true) and the fill flag below
            // reports off (false).
            get { return _store.Get<bool>("ItiShapeIsEdged", true); }
            set { _store.Set<bool>("ItiShapeIsEdged", value); }
        }

        /// <summary>
        /// 図形を塗りつぶす
        /// </summary>
        public static bool ItiShapeIsFilled
        {
            // ItiShapeIsFilled falls back to false.
            get { return _store.Get<bool>("ItiShapeIsFilled", false); }
            set { _store.Set<bool>("ItiShapeIsFilled", value); }
        }

        /// <summary>
        /// 線の始点の形
        /// </summary>
        public static int ItiShapeLineStyleBegin
        {
            // The start and end line styles are separate int codes, each falling back to 0.
            get { return _store.Get<int>("ItiShapeLineStyleBegin", 0); }
            set { _store.Set<int>("ItiShapeLineStyleBegin", value); }
        }

        /// <summary>
        /// 線の終点の形
        /// </summary>
        public static int ItiShapeLineStyleEnd
        {
            // ItiShapeLineStyleEnd falls back to 0.
            get { return _store.Get<int>("ItiShapeLineStyleEnd", 0); }
            set { _store.Set<int>("ItiShapeLineStyleEnd", value); }
        }

        /// <summary>
        /// 塗りつぶしのパターン
        /// </summary>
        public static int ItiShapeNFillPattern
        {
            // The fill pattern is an int code with fallback 0.
            get { return _store.Get<int>("ItiShapeNFillPattern", 0); }
            set { _store.Set<int>("ItiShapeNFillPattern", value); }
        }

        /// <summary>
        /// 図形の種類（ItiKindShape）
        /// </summary>
        public static int ItiShapeNType
        {
            // The shape type is stored as int with fallback 2. The store sees no enum, so callers
            // cast it.
            get { return _store.Get<int>("ItiShapeNType", 2); }
            set { _store.Set<int>("ItiShapeNType", value); }
        }

        /// <summary>
        /// 星の頂点数
        /// </summary>
        public static int ItiShapeNumOfBorn
        {
            // The fallback is 5 points. No lower bound is enforced here, so 0 or a negative number
            // would be stored as given.
            get { return _store.Get<int>("ItiShapeNumOfBorn", 5); }
            set { _store.Set<int>("ItiShapeNumOfBorn", value); }
        }

        /// <summary>
        /// 図形の線の色
        /// </summary>
        public static Color ItiShapePenColor
        {
            // Another opaque colour (77, 115, 153). It differs from the brush colour (79, 129,
            // 189), so the outline and fill fallbacks are distinct.
            get { return _store.Get<Color>("ItiShapePenColor", Color.FromArgb(77, 115, 153)); }
            set { _store.Set<Color>("ItiShapePenColor", value); }
        }

        /// <summary>
        /// 角丸の大きさ
        /// </summary>
        public static int ItiShapeRoundedSize
        {
            // The rounded-corner size is an int with fallback 20, while the other shape sizes here
            // are floats.
            get { return _store.Get<int>("ItiShapeRoundedSize", 20); }
            set { _store.Set<int>("ItiShapeRoundedSize", value); }
        }

        /// <summary>
        /// 線の始点の大きさ
        /// </summary>
        public static float ItiShapeSizeBeginPt
        {
            // The start and end point sizes each fall back to 1f under their own keys.
            get { return _store.Get<float>("ItiShapeSizeBeginPt", 1f); }
            set { _store.Set<float>("ItiShapeSizeBeginPt", value); }
        }

        /// <summary>
        /// 線の終点の大きさ
        /// </summary>
        public static float ItiShapeSizeEndPt
        {
            // ItiShapeSizeEndPt falls back to 1f.
            get { return _store.Get<float>("ItiShapeSizeEndPt", 1f); }
            set { _store.Set<float>("ItiShapeSizeEndPt", value); }
        }

        /// <summary>
        /// 揃えの基準ハンドルを表示する
        /// </summary>
        public static bool ItiShowAlignHandle
        {
            // The align handle flag falls back to true.
            get { return _store.Get<bool>("ItiShowAlignHandle", true); }
            set { _store.Set<bool>("ItiShowAlignHandle", value); }
        }

        /// <summary>
        /// サイズの基準を表示する
        /// </summary>
        public static bool ItiShowSizeHandle
        {
            // The size handle flag falls back to true.
            get { return _store.Get<bool>("ItiShowSizeHandle", true); }
            set { _store.Set<bool>("ItiShowSizeHandle", value); }
        }

        /// <summary>
        /// 最後に作成したオブジェクトのサイズ
        /// </summary>
        public static SizeF LastObjectSize
        {
            // The fallback is 100 wide and 20 high. SizeF is a struct, so the caller gets a copy;
            // changing its Width on the result reaches the store only when the value is assigned
            // back through the setter.
            get { return _store.Get<SizeF>("LastObjectSize", new SizeF(100f, 20f)); }
            set { _store.Set<SizeF>("LastObjectSize", value); }
        }

        /// <summary>
        /// 行間
        /// </summary>
        public static float LineSpace
        {
            // LineSpace falls back to 0f.
            get { return _store.Get<float>("LineSpace", 0f); }
            set { _store.Set<float>("LineSpace", value); }
        }

        /// <summary>
        /// 表印刷の余白（1/100インチ、未設定は null）
        /// </summary>
        public static PrintMargin MarginForTablePrint
        {
            // This is the only property here whose fallback is null. A null result must be
            // expected before any member of the margin is used.
            get { return _store.Get<PrintMargin>("MarginForTablePrint", null); }
            set { _store.Set<PrintMargin>("MarginForTablePrint", value); }
        }

        /// <summary>
        /// 印刷時に背景色を付けない
        /// </summary>
        public static bool NoBackInPrint
        {
            // NoBackInPrint falls back to false.
            get { return _store.Get<bool>("NoBackInPrint", false); }
            set { _store.Set<bool>("NoBackInPrint", value); }
        }

        /// <summary>
        /// 折り返さない
        /// </summary>
        public static bool NoWrap
        {
            // NoWrap falls back to false.
            get { return _store.Get<bool>("NoWrap", false); }
            set { _store.Set<bool>("NoWrap", value); }
        }

        /// <summary>
        /// オブジェクト一覧の状態（0:フローティング 1:ドッキング 2以上:非表示）
        /// </summary>
        public static int ObjectListDialogShowed
        {
            // The fallback of 1 falls in the docked case of the summary. Any number of 2 or more,
            // for example 5, falls in the last case, so the store may hold more than three
            // distinct values.
            get { return _store.Get<int>("ObjectListDialogShowed", 1); }
            set { _store.Set<int>("ObjectListDialogShowed", value); }
        }

        /// <summary>
        /// PDF を画像にする解像度
        /// </summary>
        public static int PDFFileDPI
        {
            // The fallback is 200 dots per inch. At that rate, a page 8.5 inches wide comes out
            // 1700 pixels wide.
            get { return _store.Get<int>("PDFFileDPI", 200); }
            set { _store.Set<int>("PDFFileDPI", value); }
        }

        /// <summary>
        /// 前回の印刷位置調整の単位（ItiUnit）
        /// </summary>
        public static int PrevPrintAdjustUnit
        {
            // PrevPrintAdjustUnit and PrintAdjustUnit are separate keys, both falling back to 0,
            // so writing one leaves the other unchanged.
            get { return _store.Get<int>("PrevPrintAdjustUnit", 0); }
            set { _store.Set<int>("PrevPrintAdjustUnit", value); }
        }

        /// <summary>
        /// 前回のファイルのパス
        /// </summary>
        public static string PreviousFilePath
        {
            // Six separate path properties follow, each under its own key. Files, image objects,
            // background images, saved print images, tables and XML each keep their own last
            // location.
            get { return _store.Get<string>("PreviousFilePath", ""); }
            set { _store.Set<string>("PreviousFilePath", value); }
        }

        /// <summary>
        /// 前回の画像保存形式
        /// </summary>
        public static int PreviousImageFilterIndex
        {
            // The filter index is a plain int with fallback 0, stored apart from the path values.
            get { return _store.Get<int>("PreviousImageFilterIndex", 0); }
            set { _store.Set<int>("PreviousImageFilterIndex", value); }
        }

        /// <summary>
        /// 前回の画像オブジェクトのパス
        /// </summary>
        public static string PreviousImageObjectPath
        {
            // PreviousImageObjectPath is kept apart from PreviousImagePath, so the two image kinds
            // remember different locations.
            get { return _store.Get<string>("PreviousImageObjectPath", ""); }
            set { _store.Set<string>("PreviousImageObjectPath", value); }
        }

        /// <summary>
        /// 前回の背景画像のパス
        /// </summary>
        public static string PreviousImagePath
        {
            get { return _store.Get<string>("PreviousImagePath", ""); }
            set { _store.Set<string>("PreviousImagePath", value); }
        }

        /// <summary>
        /// 前回の画像保存のパス
        /// </summary>
        public static string PreviousPrintImageSave
        {
            // The last location used for saving a print image.
            get { return _store.Get<string>("PreviousPrintImageSave", ""); }
            set { _store.Set<string>("PreviousPrintImageSave", value); }
        }

        /// <summary>
        /// 前回の表データのパス
        /// </summary>
        public static string PreviousTablePath
        {
            // The last table data path, kept under its own key.
            get { return _store.Get<string>("PreviousTablePath", ""); }
            set { _store.Set<string>("PreviousTablePath", value); }
        }

        /// <summary>
        /// 前回の XML のフォルダ
        /// </summary>
        public static string PreviousXMLPath
        {
            // Per its summary this holds a folder rather than a file, unlike the other path
            // properties.
            get { return _store.Get<string>("PreviousXMLPath", ""); }
            set { _store.Set<string>("PreviousXMLPath", value); }
        }

        /// <summary>
        /// 印刷位置調整の単位（ItiUnit）
        /// </summary>
        public static int PrintAdjustUnit
        {
            // PrintAdjustUnit falls back to 0, the same as PrevPrintAdjustUnit.
            get { return _store.Get<int>("PrintAdjustUnit", 0); }
            set { _store.Set<int>("PrintAdjustUnit", value); }
        }

        /// <summary>
        /// 印刷の縦倍率
        /// </summary>
        public static float PrintHeightRate
        {
            // A rate of 1f leaves size unchanged. With 1.5, a length of 100 would become 150.
            get { return _store.Get<float>("PrintHeightRate", 1f); }
            set { _store.Set<float>("PrintHeightRate", value); }
        }

        /// <summary>
        /// 印刷位置の縦移動量
        /// </summary>
        public static float PrintHorizMove
        {
            // PrintHorizMove falls back to 0f.
            get { return _store.Get<float>("PrintHorizMove", 0f); }
            set { _store.Set<float>("PrintHorizMove", value); }
        }

        /// <summary>
        /// 印刷の縦横比を固定する
        /// </summary>
        public static bool PrintLock
        {
            // PrintLock falls back to true. The height and width rates are still separate keys,
            // and setting one does not update the other here.
            get { return _store.Get<bool>("PrintLock", true); }
            set { _store.Set<bool>("PrintLock", value); }
        }

        /// <summary>
        /// 用紙に合わせて印刷する
        /// </summary>
        public static bool PrintStretch
        {
            // PrintStretch falls back to false.
            get { return _store.Get<bool>("PrintStretch", false); }
            set { _store.Set<bool>("PrintStretch", value); }
        }

        /// <summary>
        /// 印刷位置の横移動量
        /// </summary>
        public static float PrintVertMove
        {
            // PrintVertMove falls back to 0f.
            get { return _store.Get<float>("PrintVertMove", 0f); }
            set { _store.Set<float>("PrintVertMove", value); }
        }

        /// <summary>
        /// 印刷の横倍率
        /// </summary>
        public static float PrintWidthRate
        {
            // PrintWidthRate falls back to 1f, the same as the height rate.
            get { return _store.Get<float>("PrintWidthRate", 1f); }
            set { _store.Set<float>("PrintWidthRate", value); }
        }

        /// <summary>
        /// 最近使ったファイル
        /// </summary>
        public static StringCollection RecentFileList
        {
            // The expression new StringCollection() is evaluated on every read, before Get runs,
            // even when a stored list exists. Whether in-place edits to the returned list are kept
            // depends on the store; the setter is the explicit path back.
            get { return _store.Get<StringCollection>("RecentFileList", new StringCollection()); }
            set { _store.Set<StringCollection>("RecentFileList", value); }
        }

        /// <summary>
        /// 画面の構成（0:両方 1:オブジェクトのみ 2:表のみ）
        /// </summary>
        public static int ShowBothWindow
        {
            // The fallback of 0 selects the first case in the summary. The setter does not
            // restrict the value to 0..2.
            get { return _store.Get<int>("ShowBothWindow", 0); }
            set { _store.Set<int>("ShowBothWindow", value); }
        }

        /// <summary>
        /// プロパティを表示する
        /// </summary>
        public static bool ShowPropertyPanel
        {
            // ShowPropertyPanel falls back to true.
            get { return _store.Get<bool>("ShowPropertyPanel", true); }
            set { _store.Set<bool>("ShowPropertyPanel", value); }
        }

        /// <summary>
        /// 起動時のダイアログを表示する
        /// </summary>
        public static bool ShowStartUpDialog
        {
            // ShowStartUpDialog falls back to true.
            get { return _store.Get<bool>("ShowStartUpDialog", true); }
            set { _store.Set<bool>("ShowStartUpDialog", value); }
        }

        /// <summary>
        /// 起動時にチュートリアルを表示する
        /// </summary>
        public static bool ShowTutorialAtStart
        {
            // ShowTutorialAtStart falls back to false.
            get { return _store.Get<bool>("ShowTutorialAtStart", false); }
            set { _store.Set<bool>("ShowTutorialAtStart", value); }
        }

        /// <summary>
        /// 分割位置
        /// </summary>
        public static int SplitterDistance
        {
            // The splitter fallback is 760, which is less than the 1024 fallback width in
            // WindowsSize.
            get { return _store.Get<int>("SplitterDistance", 760); }
            set { _store.Set<int>("SplitterDistance", value); }
        }

        /// <summary>
        /// 縦書き
        /// </summary>
        public static bool StringVertical
        {
            // StringVertical falls back to false.
            get { return _store.Get<bool>("StringVertical", false); }
            set { _store.Set<bool>("StringVertical", value); }
        }

        /// <summary>
        /// Tab キーで前面のオブジェクトを選択する
        /// </summary>
        public static bool TabSelectFront
        {
            // TabSelectFront falls back to true.
            get { return _store.Get<bool>("TabSelectFront", true); }
            set { _store.Set<bool>("TabSelectFront", value); }
        }

        /// <summary>
        /// ツールバーの位置
        /// </summary>
        public static StringCollection ToolBarLocation
        {
            // DefaultToolBarLocation() runs on every read and builds a fresh six-entry list, so
            // the fallback list is never shared between calls.
            get { return _store.Get<StringCollection>("ToolBarLocation", DefaultToolBarLocation()); }
            set { _store.Set<StringCollection>("ToolBarLocation", value); }
        }

        /// <summary>
        /// 3 桁区切り
        /// </summary>
        public static bool Use1000
        {
            // Use1000 falls back to false.
            get { return _store.Get<bool>("Use1000", false); }
            set { _store.Set<bool>("Use1000", value); }
        }

        /// <summary>
        /// ウィンドウの状態
        /// </summary>
        public static FormWindowState WindowState
        {
            // FormWindowState is an enum with Normal, Minimized and Maximized, and the fallback is
            // Normal.
            get { return _store.Get<FormWindowState>("WindowState", FormWindowState.Normal); }
            set { _store.Set<FormWindowState>("WindowState", value); }
        }

        /// <summary>
        /// ウィンドウの位置とサイズ
        /// </summary>
        public static Rectangle WindowsSize
        {
            // The fallback places the window at X 0, Y 0 with width 1024 and height 768, so Right
            // is 1024 and Bottom is 768. Rectangle is a struct, so the caller gets a copy.
            get { return _store.Get<Rectangle>("WindowsSize", new Rectangle(0, 0, 1024, 768)); }
            set { _store.Set<Rectangle>("WindowsSize", value); }
        }

        /// <summary>
        /// お気に入りの語句 A
        /// </summary>
        public static StringCollection WordListFavouriteA
        {
            // The four favourite lists A to D use separate keys, and each getter builds its own
            // empty fallback, so the lists never share an instance through the fallback.
            get { return _store.Get<StringCollection>("WordListFavouriteA", new StringCollection()); }
            set { _store.Set<StringCollection>("WordListFavouriteA", value); }
        }

        /// <summary>
        /// お気に入りの語句 B
        /// </summary>
        public static StringCollection WordListFavouriteB
        {
            // WordListFavouriteB follows the same pattern as list A.
            get { return _store.Get<StringCollection>("WordListFavouriteB", new StringCollection()); }
            set { _store.Set<StringCollection>("WordListFavouriteB", value); }
        }

        /// <summary>
        /// お気に入りの語句 C
        /// </summary>
        public static StringCollection WordListFavouriteC
        {
            // WordListFavouriteC follows the same pattern.
            get { return _store.Get<StringCollection>("WordListFavouriteC", new StringCollection()); }
            set { _store.Set<StringCollection>("WordListFavouriteC", value); }
        }

        /// <summary>
        /// お気に入りの語句 D
        /// </summary>
        public static StringCollection WordListFavouriteD
        {
            // WordListFavouriteD follows the same pattern.
            get { return _store.Get<StringCollection>("WordListFavouriteD", new StringCollection()); }
            set { _store.Set<StringCollection>("WordListFavouriteD", value); }
        }

        /// <summary>
        /// 最近使った語句
        /// </summary>
        public static StringCollection WordListRecent
        {
            // The recent-words list is kept apart from the four favourite lists.
            get { return _store.Get<StringCollection>("WordListRecent", new StringCollection()); }
            set { _store.Set<StringCollection>("WordListRecent", value); }
        }

        /// <summary>
        /// ツールバーの既定の位置（6 本とも上のパネル、"X,Y,フローティング,パネル"）
        /// </summary>
        internal static StringCollection DefaultToolBarLocation()
        {
            // A new list is built on each call, so a caller may modify the result without
            // affecting later fallbacks.
            StringCollection list = new StringCollection();
            // The list holds six strings, each made of four comma-separated numbers. They form two
            // columns at X 0 and 300 and three rows at Y 0, 25 and 50. For example, the fourth
            // entry "300,25,0,0" means X 300, Y 25, floating 0, panel 0. AddRange keeps the array
            // order.
            list.AddRange(new string[] { "0,0,0,0", "300,0,0,0", "0,25,0,0", "300,25,0,0", "0,50,0,0", "300,50,0,0" });
            return list;
        }

        /// <summary>
        /// 設定をレジストリに保存する
        /// </summary>
        public static void Save()
        {
            // Save adds no logic of its own; what is written, and how, is decided inside
            // SettingStore.Save.
            _store.Save();
        }
    }
}
