using System.Reflection;
using System.Resources;

namespace DalmeVik.Config.Items
{
	/// <summary>
	/// Reads the strings of DalmeVik.Config.Items.Resources.Resource. Keys are the type's full
	/// name, a dot and the name; a missing key returns null.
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
					_ResourceManager = new ResourceManager(typeof(ConfigResourceManager).Namespace + ".Resources.Resource", Assembly.GetExecutingAssembly());
				}
				return _ResourceManager;
			}
		}

		public static string GetString(System.Type type, string name)
		{
			return Instance.GetString(type.FullName + "." + name);
		}
	}
}
