// Stand-in for the converter of version-4 layout files (.tp4): that format is not known here, so
// it converts nothing. It hands back an empty .tp5 file, which the caller's deserializer rejects,
// and the program then shows its own failure message.
using System.IO;

namespace Alrinex.Extension
{
    public static class Jalrelin4Linker
    {
        /// <summary>
        /// 旧形式のファイルを変換した一時ファイルのパスを返します（変換できないときは空のファイル）。
        /// </summary>
        public static string ConvertToAlrinex(string strFileName)
        {
            string strTempFile = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(strFileName) + ".tp5");
            File.WriteAllBytes(strTempFile, new byte[0]);
            return strTempFile;
        }
    }
}
