/*
 * Reads the tool settings once, on demand, from an XML file beside the entry executable and
 * exposes the install GUID and the reference manual path. The file is named after the executable
 * with ".config.xml" appended. It is deserialized through ConfigSerializer into the nested
 * ToolConfigInfo, whose public fields hold the stored values. Each static property reads through
 * Instance, which calls Create first, so an early explicit call to Create only moves the load to
 * process start.
 */
using System;
using System.Xml.Serialization;
using System.Reflection;
using System.IO;
using System.Globalization;
using DalmeVik.Config.Xml;
using DalmeVik.Config.NetApi;

namespace DalmeVik.Config.Tool
{
    /// <summary>
    /// OpcX-ConfigツールのConfigファイルクラスです。
    /// </summary>
    public class ToolConfigurationInfo
    {
        private static ToolConfigInfo _Instance;

        private static string GetFilePath()
        {
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            string fileName = Path.GetFileNameWithoutExtension(entryAssembly.Location);
            // For an entry assembly named Tool.exe this gives Tool.config.xml in the same folder.
            return Path.Combine(Path.GetDirectoryName(entryAssembly.Location), fileName + ".config.xml");
        }

        private static ToolConfigInfo Instance
        {
            get
            {
                Create();
                return _Instance;
            }
        }

        /// <summary>
        /// Configファイルを読み込み参照するためのインスタンスを作成します。
        /// このメソッドはツールをプロセス起動時に呼び出してください。
        /// </summary>
        public static void Create()
        {
            // If Load returns null, _Instance stays null and the next call tries to load the file
            // again.
            if (_Instance == null)
            {
                _Instance = ToolConfigInfo.Load(GetFilePath());
            }
        }

        /// <summary>
        /// リファレンスマニュアルのディレクトリのフルパスを取得します。
        /// </summary>
        public static string ReferenceManualPath
        {
            get
            {
                CultureInfo current = CultureInfo.CurrentUICulture;
                CultureInfo jp = new CultureInfo("ja-JP", false);

                // A Japanese UI culture selects the Japanese manual path, and any other culture
                // selects the English one.
                string path = (current.LCID == jp.LCID) ? Instance.JpManualPath : Instance.EnManualPath;
                if (Path.IsPathRooted(path))
                {
                    return path;
                }

                // A relative path is resolved against the entry executable's folder and made
                // absolute; for example, Manual\en becomes the full path of that subfolder.
                return Path.GetFullPath( Path.Combine(
                      Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                      (current.LCID == jp.LCID) ? Instance.JpManualPath : Instance.EnManualPath));
            }
        }

        /// <summary>
        /// インストールガイドを取得します。
        /// </summary>
        public static Guid InstallGuid
        {
            get { return Instance.InstallGuid; }
        }

        /// <summary>
        /// Configファイルに保存するクラスです。
        /// </summary>
        public class ToolConfigInfo
        {
            #region インストール情報
            /// インストールガイド
            public Guid InstallGuid;
            #endregion

            #region リファレンスマニュアルパス
            /// リファレンスマニュアルの日本語版のパス
            public string JpManualPath = string.Empty;
            /// リファレンスマニュアルの英語版のパス
            public string EnManualPath = string.Empty;
            #endregion

            ///<summary>
            /// コンストラクタです。
            ///</summary>
            public ToolConfigInfo()
            { }

            /// <summary>
            /// 指定したファイルをデシリアライズします。
            /// </summary>
            /// <param name="fileName">設定を保存したファイル名を指定します。</param>
            /// <returns>ToolConfigInfo型のインスタンスを返却します。</returns>
            public static ToolConfigInfo Load(string fileName)
            {
                // The as-cast gives null when the deserialized object is not a ToolConfigInfo.
                return ConfigSerializer.Deserialize(typeof(ToolConfigInfo), fileName) as ToolConfigInfo;
            }
        }
    }
}
