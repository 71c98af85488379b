using System;
using System.Text;
using System.Reflection;
using System.Resources;

namespace DalmeVik.Config.Tool
{
    /// <summary>
    /// Keys are formed from the type's full name plus the name, for example "Namespace.Type.Name".
    /// </summary>
    internal sealed class ConfigResourceManager
    {
        private static ResourceManager _ResourceManager;

        private static ResourceManager Instance
        {
            get
            {
                if (_ResourceManager == null)
                {
                    // アセンブリの取得
                    Assembly executingAssembly = Assembly.GetExecutingAssembly();
                    // The base name expects the resources as
                    // "DalmeVik.Config.Tool.Resources.Resource" in this assembly; creating it without
                    // a lock can build it twice, which does no harm.
                    _ResourceManager = new ResourceManager(
                        GetThisAssemblyNameSpase() +
                        ".Resources.Resource", executingAssembly);
                }
                return _ResourceManager;
            }
        }

        private static string GetThisAssemblyNameSpase()
        {
            return typeof(ConfigResourceManager).Namespace;
        }
        /// <summary>
        /// リソースからstringを取得します。
        /// </summary>
        /// <param name="type">リソースキーの型を指定します。</param>
        /// <param name="name">リソースキーを指定します。</param>
        /// <returns>名前を返却します。</returns>
        public static string GetString(Type type, string name)
        {
            // A missing key returns null.
            return Instance.GetString(type.FullName + "." + name);
        }

        /// <summary>
        /// 引数で指定したメニューのリソースを返却します。
        /// </summary>
        /// <param name="menuName">メニューの名前を指定します。</param>
        /// <returns>メニューのリソース情報を返却します。</returns>
        public static string GetMenuString(string menuName)
        {
            return Instance.GetString(GetThisAssemblyNameSpase() + ".Menu." + menuName);
        }

        /// <summary>
        /// リソースからstringを取得します。
        /// </summary>
        /// <param name="type">リソースに格納している型を指定します。</param>
        /// <param name="name">キーを指定します。</param>
        /// <param name="args">指定したキーに格納している文字列に含んでいる置き換え操作をする文字列を指定します。</param>
        /// <returns>名前を返却します。</returns>
        public string GetString(Type type, string name, params object [] args)
        {
            // A missing resource returns null rather than formatting; a format string that does
            // not match args throws FormatException.
            string format = GetString(type, name);
            if (format == null)
            {
                return null;
            }
            return string.Format(format, args);
        }
    }
}
