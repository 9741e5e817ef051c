// Stand-in for the shell-browser library ShellDll (not available here): only the members that
// Progress.cs names, ShellAPI.MK and ShellItem.GetRealPath, working on plain file-system paths.
using System;
using System.IO;

namespace ShellDll
{
    public static class ShellAPI
    {
        /// <summary>
        /// ドロップ時に押されていたマウスボタンと修飾キー
        /// </summary>
        [Flags]
        public enum MK
        {
            LBUTTON = 0x1,
            RBUTTON = 0x2,
            SHIFT = 0x4,
            CONTROL = 0x8,
            MBUTTON = 0x10,
            ALT = 0x20
        }
    }

    /// <summary>
    /// ツリーノードが保持するフォルダまたはファイルの項目
    /// </summary>
    public class ShellItem
    {
        private readonly string _path;

        public ShellItem(string path)
        {
            _path = path;
        }

        public static string GetRealPath(ShellItem item)
        {
            return item == null ? null : Path.GetFullPath(item._path);
        }
    }
}
