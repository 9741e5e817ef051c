// FarPoint Spread（表計算コントロール）の代替実装。プログラム側の呼び出しから書いたもの。
// 表計算コントロール（フォームに置く本体。シートなしで始まり、フォームなしでも印刷に使える）。
using System;

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// 表計算コントロール
    /// </summary>
    public class FpSpread : SpreadView
    {
        public FpSpread()
        {
        }
    }
}
