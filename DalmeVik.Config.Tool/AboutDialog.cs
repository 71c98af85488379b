/*
 * Shows the modal version dialog from the native ShowVersionDlg export in VersionInfo.dll, passing
 * the install GUID in braced form, the full path of dalmevik.bmp in the entry executable's folder,
 * and the current culture's LCID; nothing is shown when that bitmap file is missing.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Globalization;

namespace DalmeVik.Config.Tool
{
    /// <summary>
    /// OpcX-Configバージョン情報ダイアログクラスです。
    /// </summary>
    public class AboutDialog
    {
        static readonly string BMP_FILE = "dalmevik.bmp";
        [DllImport("VersionInfo.dll", EntryPoint = "ShowVersionDlg", CharSet = CharSet.Unicode, SetLastError = false)]
        private static extern void ShowVersionDlg(string guid, string bmpfile, int locale);

        /// <summary>
        /// OpcX-ConfigのバージョンダイアログをModalで表示します。
        /// </summary>
        public static void ShowDialog()
        {
            // Reading InstallGuid loads the tool configuration file the first time any setting is
            // needed.
            Guid guid = ToolConfigurationInfo.InstallGuid;
            string bmpFile = GetBmpFileName();
            if (System.IO.File.Exists(bmpFile)) 
            {
                ShowVersionDlg(guid.ToString("B"), bmpFile, CultureInfo.CurrentCulture.LCID);
            }
        }

        private static string GetBmpFileName()
        {
            return System.IO.Path.Combine(
                System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                BMP_FILE);
        }
    }
}
