/*
 * Members every draw-object property page provides: a loading flag, its tab container, coordinate
 * sync between pages, control reset, and the draw-object type it reports as owner.
 */
using System;
using System.Windows.Forms;
using Alrinex.Objects;

namespace Alrinex.PropSheet
{
  /// ItiDrawObjectのプロパティページを表す
  /// このインターフェースを各ページは実装する
  internal interface InterfaceObjectProperty
  {
    bool IsLoading { get; set; }
    /// <summary>プロパティタブコントロールを返す</summary>
    TabControl PropertyContainer { get; }
    /// <summary>
    /// ページ間で座標値を同期する
    /// </summary>
    void RestoreProperties();
    Type GetOwnerItiDrawObjectType();
    /// <summary>
    /// コントロールの数値をリセットする
    /// </summary>
    void UpdateControls();
  }
}
