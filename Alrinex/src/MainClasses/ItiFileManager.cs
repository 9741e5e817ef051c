/*
 * Reads file and device related switches from the registry. The Jalrelin linker switch decides
 * whether scanning goes through the external linker program instead of TWAIN; it is off unless
 * the value UseJalrelinLinker under HKEY_CURRENT_USER\Software\<company>\Alrinex is non-zero.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Alrinex.MainClasses
{
    /// <summary>
    /// ファイル関係の設定
    /// </summary>
    internal static class ItiFileManager
    {
        /// <summary>
        /// スキャンに Jalrelin リンカーを使うか（レジストリの設定、既定は使わない）
        /// </summary>
        public static bool GetUseJalrelinLinkerFromRegistry()
        {
            try
            {
                string company = Application.CompanyName;
                if (string.IsNullOrEmpty(company)) company = "Alrinex";
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\" + company + @"\Alrinex"))
                {
                    object value = key == null ? null : key.GetValue("UseJalrelinLinker");
                    return value != null && Convert.ToInt32(value) != 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
