using System.Windows.Forms;

namespace Alrinex.Extension
{
    /// <summary>
    /// 折りたたみボタン付きのスプリッター
    /// </summary>
    public class CollapsibleSplitter : Splitter
    {
    }
}
