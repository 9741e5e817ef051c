using System.Windows.Forms;

namespace Alrinex.Extension
{
    /// <summary>
    /// 一覧ダイアログの基底フォーム
    /// </summary>
    public class FormEx : Form
    {
        /// <summary>
        /// 顧客マニュアルへのリンクに使うメッセージID
        /// </summary>
        protected string m_strStatus = "";
    }
}
