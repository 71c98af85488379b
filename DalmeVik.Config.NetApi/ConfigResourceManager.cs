/*
 * Loads strings from the "<namespace>.Resources.Resource" resources embedded in the executing
 * assembly. The manager is created on first use and then reused. Lookups are keyed by a type's
 * full name plus a resource name, and the instance overload fills the found template with
 * arguments.
 */
namespace DalmeVik.Config.NetApi
{
	using System.Reflection;
	using System.Resources;

	/// <summary>
	///		リソースを取得するクラスです。
	/// </summary>
	internal sealed class ConfigResourceManager
	{
		public ConfigResourceManager()
		{
		}

		private static ResourceManager _ResourceManager;
		private static ResourceManager Instance
		{
			get
			{
				if (_ResourceManager == null)
				{
					Assembly assembly = Assembly.GetExecutingAssembly();
					_ResourceManager = new ResourceManager(typeof(ConfigResourceManager).Namespace + ".Resources.Resource", assembly);
				}
				return _ResourceManager;
			}
		}

		public static string GetString(System.Type type, string name)
		{
			// For OpcServer and "X", the key is "DalmeVik.Config.NetApi.OpcServer.X".
			return Instance.GetString(type.FullName + "." + name);
		}

		public string GetString(System.Type type, string name, params object[] args)
		{
			string template = GetString(type, name);
			// A missing key yields null, and null is returned before formatting.
			if (template == null)
			{
				return null;
			}

			return string.Format(template, args);
		}
	}
}
