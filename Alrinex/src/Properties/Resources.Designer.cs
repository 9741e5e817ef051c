//------------------------------------------------------------------------------
// Resources.resx の文字列リソースに厳密に型指定でアクセスするクラスです。
//------------------------------------------------------------------------------
namespace Alrinex.Properties
{
    /// <summary>
    /// ローカライズされた文字列などを検索するためのリソース クラスです。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// このクラスで使用するキャッシュされた ResourceManager を返します。
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Alrinex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 現在のスレッドの CurrentUICulture を上書きします。
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// 「現在の背景画像を変更します。よろしいですか？」に類似した文字列を検索します。
        /// </summary>
        internal static string ConfirmAction
        {
            get { return ResourceManager.GetString("ConfirmAction", resourceCulture); }
        }

        /// <summary>
        /// 「確認」に類似した文字列を検索します。
        /// </summary>
        internal static string ConfirmActionTitle
        {
            get { return ResourceManager.GetString("ConfirmActionTitle", resourceCulture); }
        }

        /// <summary>
        /// 「用紙の外にあるオブジェクトを削除します。よろしいですか？」に類似した文字列を検索します。
        /// </summary>
        internal static string ConfirmDeleteOutObject
        {
            get { return ResourceManager.GetString("ConfirmDeleteOutObject", resourceCulture); }
        }

        /// <summary>
        /// 「セルのサイズ変更」に類似した文字列を検索します。
        /// </summary>
        internal static string ContextMenuChangeCellSizes
        {
            get { return ResourceManager.GetString("ContextMenuChangeCellSizes", resourceCulture); }
        }

        /// <summary>
        /// 「アプリケーションを終了しますか？」に類似した文字列を検索します。
        /// </summary>
        internal static string DecideAppExit
        {
            get { return ResourceManager.GetString("DecideAppExit", resourceCulture); }
        }

        /// <summary>
        /// 「数式で同じオブジェクトが重複して参照されています。」に類似した文字列を検索します。
        /// </summary>
        internal static string DuplicateReferenceObject
        {
            get { return ResourceManager.GetString("DuplicateReferenceObject", resourceCulture); }
        }

        /// <summary>
        /// 「印刷位置の調整値を初期化しました。」に類似した文字列を検索します。
        /// </summary>
        internal static string EndResetPrintOffset
        {
            get { return ResourceManager.GetString("EndResetPrintOffset", resourceCulture); }
        }

        /// <summary>
        /// 「オブジェクトの数が上限(2000個)を超えるため、これ以上作成できません。」に類似した文字列を検索します。
        /// </summary>
        internal static string ErrorOverloadObject
        {
            get { return ResourceManager.GetString("ErrorOverloadObject", resourceCulture); }
        }

        /// <summary>
        /// 「オプションの値には on または off を指定してください。」に類似した文字列を検索します。
        /// </summary>
        internal static string ExpectedBoolValue
        {
            get { return ResourceManager.GetString("ExpectedBoolValue", resourceCulture); }
        }

        /// <summary>
        /// 「-d オプションには表データファイル(*.xls, *.csv, *.sid)を」に類似した文字列を検索します。
        /// </summary>
        internal static string ExpectedJalrelinFileName
        {
            get { return ResourceManager.GetString("ExpectedJalrelinFileName", resourceCulture); }
        }

        /// <summary>
        /// 「表データの保存に失敗しました。」に類似した文字列を検索します。
        /// </summary>
        internal static string FailureSaveTable
        {
            get { return ResourceManager.GetString("FailureSaveTable", resourceCulture); }
        }

        /// <summary>
        /// 「ファイル「{0}」が見つかりません。」に類似した文字列を検索します。
        /// </summary>
        internal static string FileNoFile
        {
            get { return ResourceManager.GetString("FileNoFile", resourceCulture); }
        }

        /// <summary>
        /// 「ファイルを開けませんでした。」に類似した文字列を検索します。
        /// </summary>
        internal static string FileOpenError0
        {
            get { return ResourceManager.GetString("FileOpenError0", resourceCulture); }
        }

        /// <summary>
        /// 「様式ファイル (*.tp5;*.tp4;*.tp3;*.tp2;*.td2)」に類似した文字列を検索します。
        /// </summary>
        internal static string FilterItiFileOpen
        {
            get { return ResourceManager.GetString("FilterItiFileOpen", resourceCulture); }
        }

        /// <summary>
        /// 「Alrinex 様式ファイル (*.tp5)」に類似した文字列を検索します。
        /// </summary>
        internal static string FilterTP5Save
        {
            get { return ResourceManager.GetString("FilterTP5Save", resourceCulture); }
        }

        /// <summary>
        /// 「CSV ファイル (*.csv)」に類似した文字列を検索します。
        /// </summary>
        internal static string FilterTableFile
        {
            get { return ResourceManager.GetString("FilterTableFile", resourceCulture); }
        }

        /// <summary>
        /// 「XML ファイル (*.xml)」に類似した文字列を検索します。
        /// </summary>
        internal static string FilterXML
        {
            get { return ResourceManager.GetString("FilterXML", resourceCulture); }
        }

        /// <summary>
        /// 「 は開くことができないファイルです。」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidBackImageName
        {
            get { return ResourceManager.GetString("InvalidBackImageName", resourceCulture); }
        }

        /// <summary>
        /// 「名前を入力してください。」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidEmptyName
        {
            get { return ResourceManager.GetString("InvalidEmptyName", resourceCulture); }
        }

        /// <summary>
        /// 「指定されたファイルは様式ファイル(*.tp5, *.tp4, *.tp3, *.」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidFile
        {
            get { return ResourceManager.GetString("InvalidFile", resourceCulture); }
        }

        /// <summary>
        /// 「フォント名が正しくありません。」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidFontName
        {
            get { return ResourceManager.GetString("InvalidFontName", resourceCulture); }
        }

        /// <summary>
        /// 「フォントサイズには数値を入力してください。」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidFontSize
        {
            get { return ResourceManager.GetString("InvalidFontSize", resourceCulture); }
        }

        /// <summary>
        /// 「フォントサイズは 1 から 999 までの値を入力してください。」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidFontSizeRange
        {
            get { return ResourceManager.GetString("InvalidFontSizeRange", resourceCulture); }
        }

        /// <summary>
        /// 「数式が正しくありません。」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidFormula
        {
            get { return ResourceManager.GetString("InvalidFormula", resourceCulture); }
        }

        /// <summary>
        /// 「指定された行番号が表データの行数を超えています。」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidInputRows
        {
            get { return ResourceManager.GetString("InvalidInputRows", resourceCulture); }
        }

        /// <summary>
        /// 「名前に「{0}」は使用できません。」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidNameInput
        {
            get { return ResourceManager.GetString("InvalidNameInput", resourceCulture); }
        }

        /// <summary>
        /// 「計算結果が扱える数値の範囲を超えています。」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidNumRange
        {
            get { return ResourceManager.GetString("InvalidNumRange", resourceCulture); }
        }

        /// <summary>
        /// 「数値を入力してください。」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidNumberValue
        {
            get { return ResourceManager.GetString("InvalidNumberValue", resourceCulture); }
        }

        /// <summary>
        /// 「コマンドラインのオプションが正しくありません。」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidOption
        {
            get { return ResourceManager.GetString("InvalidOption", resourceCulture); }
        }

        /// <summary>
        /// 「オプションの前に様式ファイル名を指定してください。」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidOptionOrder
        {
            get { return ResourceManager.GetString("InvalidOptionOrder", resourceCulture); }
        }

        /// <summary>
        /// 「印刷部数には 1 以上の値を指定してください。」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidPrintCopies
        {
            get { return ResourceManager.GetString("InvalidPrintCopies", resourceCulture); }
        }

        /// <summary>
        /// 「表データのシートがありません。」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidSheetCount
        {
            get { return ResourceManager.GetString("InvalidSheetCount", resourceCulture); }
        }

        /// <summary>
        /// 「表データファイルとして読み込めません。」に類似した文字列を検索します。
        /// </summary>
        internal static string InvalidTableFile
        {
            get { return ResourceManager.GetString("InvalidTableFile", resourceCulture); }
        }

        /// <summary>
        /// 「行数と列数の指定」に類似した文字列を検索します。
        /// </summary>
        internal static string LabelTable_Get_NumRowCol
        {
            get { return ResourceManager.GetString("LabelTable_Get_NumRowCol", resourceCulture); }
        }

        /// <summary>
        /// 「表データの列数が変わるため、表にリンクしたオブジェクトが削除されます。よろしいで」に類似した文字列を検索します。
        /// </summary>
        internal static string MsgDeleteTableLink
        {
            get { return ResourceManager.GetString("MsgDeleteTableLink", resourceCulture); }
        }

        /// <summary>
        /// 「数式の入力を確定してください。」に類似した文字列を検索します。
        /// </summary>
        internal static string MsgEquInputSettle
        {
            get { return ResourceManager.GetString("MsgEquInputSettle", resourceCulture); }
        }

        /// <summary>
        /// 「編集中のラベル表があります。編集を終了してください。」に類似した文字列を検索します。
        /// </summary>
        internal static string MsgExistEditingLabel
        {
            get { return ResourceManager.GetString("MsgExistEditingLabel", resourceCulture); }
        }

        /// <summary>
        /// 「PDF」に類似した文字列を検索します。
        /// </summary>
        internal static string NameOfPDFWriter
        {
            get { return ResourceManager.GetString("NameOfPDFWriter", resourceCulture); }
        }

        /// <summary>
        /// 「PDF 出力用のプリンタ「PDF」が見つかりません。」に類似した文字列を検索します。
        /// </summary>
        internal static string NoPDFWriter
        {
            get { return ResourceManager.GetString("NoPDFWriter", resourceCulture); }
        }

        /// <summary>
        /// 「プリンタがインストールされていません。」に類似した文字列を検索します。
        /// </summary>
        internal static string NoPrinter
        {
            get { return ResourceManager.GetString("NoPrinter", resourceCulture); }
        }

        /// <summary>
        /// 「無題」に類似した文字列を検索します。
        /// </summary>
        internal static string NoTitle
        {
            get { return ResourceManager.GetString("NoTitle", resourceCulture); }
        }

        /// <summary>
        /// 「様式が変更されています。保存しますか？」に類似した文字列を検索します。
        /// </summary>
        internal static string NotifyFileSave
        {
            get { return ResourceManager.GetString("NotifyFileSave", resourceCulture); }
        }

        /// <summary>
        /// 「旧バージョンの様式ファイルです。保存すると新しい形式(*.tp5)で保存されます」に類似した文字列を検索します。
        /// </summary>
        internal static string NotifyOldVersionFile
        {
            get { return ResourceManager.GetString("NotifyOldVersionFile", resourceCulture); }
        }

        /// <summary>
        /// 「数式で参照しているオブジェクトが存在しません。」に類似した文字列を検索します。
        /// </summary>
        internal static string NullReferenceObject
        {
            get { return ResourceManager.GetString("NullReferenceObject", resourceCulture); }
        }

        /// <summary>
        /// 「Work」に類似した文字列を検索します。
        /// </summary>
        internal static string PathWork
        {
            get { return ResourceManager.GetString("PathWork", resourceCulture); }
        }

        /// <summary>
        /// 「印刷位置の調整値を印刷に反映しますか？」に類似した文字列を検索します。
        /// </summary>
        internal static string PrintConform
        {
            get { return ResourceManager.GetString("PrintConform", resourceCulture); }
        }

        /// <summary>
        /// 「検索が終了しました。最初から検索を続けますか？」に類似した文字列を検索します。
        /// </summary>
        internal static string ReplaceString0
        {
            get { return ResourceManager.GetString("ReplaceString0", resourceCulture); }
        }

        /// <summary>
        /// 「既定のオブジェクト名と同じ形式の名前は使用できません。」に類似した文字列を検索します。
        /// </summary>
        internal static string SameAsDefaultName
        {
            get { return ResourceManager.GetString("SameAsDefaultName", resourceCulture); }
        }

        /// <summary>
        /// 「同じ名前のオブジェクトが既に存在します。」に類似した文字列を検索します。
        /// </summary>
        internal static string SameNameUsed
        {
            get { return ResourceManager.GetString("SameNameUsed", resourceCulture); }
        }

        /// <summary>
        /// 「{0} dpi」に類似した文字列を検索します。
        /// </summary>
        internal static string StatusBackDPI
        {
            get { return ResourceManager.GetString("StatusBackDPI", resourceCulture); }
        }

        /// <summary>
        /// 「{0} x {1} {2}」に類似した文字列を検索します。
        /// </summary>
        internal static string StatusBackSize
        {
            get { return ResourceManager.GetString("StatusBackSize", resourceCulture); }
        }

        /// <summary>
        /// 「CAP」に類似した文字列を検索します。
        /// </summary>
        internal static string StatusCAP
        {
            get { return ResourceManager.GetString("StatusCAP", resourceCulture); }
        }

        /// <summary>
        /// 「カナ」に類似した文字列を検索します。
        /// </summary>
        internal static string StatusKANA
        {
            get { return ResourceManager.GetString("StatusKANA", resourceCulture); }
        }

        /// <summary>
        /// 「NUM」に類似した文字列を検索します。
        /// </summary>
        internal static string StatusNUM
        {
            get { return ResourceManager.GetString("StatusNUM", resourceCulture); }
        }

        /// <summary>
        /// 「準備完了」に類似した文字列を検索します。
        /// </summary>
        internal static string StatusNormalSTR
        {
            get { return ResourceManager.GetString("StatusNormalSTR", resourceCulture); }
        }

        /// <summary>
        /// 「SCRL」に類似した文字列を検索します。
        /// </summary>
        internal static string StatusSCRL
        {
            get { return ResourceManager.GetString("StatusSCRL", resourceCulture); }
        }

        /// <summary>
        /// 「{0} 行 x {1} 列」に類似した文字列を検索します。
        /// </summary>
        internal static string StatusTabeSize
        {
            get { return ResourceManager.GetString("StatusTabeSize", resourceCulture); }
        }
    }
}
