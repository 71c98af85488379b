/*
 * Returns the folder part of the given path when that folder exists; otherwise, including when the
 * path cannot be parsed, returns the current working directory.
 */
using System.IO;

namespace DalmeVik.Config.IO
{
	public class ConfigDirectory
	{
		public static string SelectTargetDirectory(string fileName)
		{
			string dirName = null;
			try
			{
				dirName = Path.GetDirectoryName(fileName);
			}
			catch
			{
			}
			
			if (false == Directory.Exists(dirName))
			{
				return Directory.GetCurrentDirectory();
			}
			return dirName;
		}
	}
}
