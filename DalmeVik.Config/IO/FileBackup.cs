/*
 * Copies a file to the same path with ".bak" appended, replacing any earlier copy, and does
 * nothing when the file is absent. Exceptions from the check or the copy are rethrown as
 * DalmeVikException subtypes chosen by their runtime type, each carrying an error code from
 * ConfigErrorCodes.
 */
using System;
using System.IO;
using System.Security;

namespace DalmeVik.Config.IO
{
	public class FileBackup
	{
		static readonly string					EXT_BACKUP = ".bak";
	
		public static void Backup( 
			string fileName)
		{
			try
			{		
				if (false == File.Exists(fileName) )
				{
					return;
				}
				// Example: settings.xml is copied to settings.xml.bak in the same folder.
				string bakFileName = fileName + EXT_BACKUP;
				File.Copy(fileName, bakFileName, true);
			}
			catch(Exception ex)
			{
				ThrowException(ex);
			}

		}
		private static void ThrowException(Exception ex)
		{
			if (ex == null)
			{
				return;
			}
			// FileNotFoundException derives from IOException, so it is tested first; otherwise it
			// would be wrapped as DalmeVikIOException.
			if (ex is FileNotFoundException )
			{
				throw new DalmeVikFileNotFoundException((FileNotFoundException)ex);
			}
			else if ( ex is IOException )
			{
				throw new DalmeVikIOException((IOException)ex);
			}
			else if ( ex is SecurityException )
			{
				throw new DalmeVikSecurityException((SecurityException)ex);
			}
			else if ( ex is UnauthorizedAccessException )
			{
				throw new DalmeVikUnauthorizedAccessException((UnauthorizedAccessException)ex);
			}
			// Types not matched above, such as an ArgumentException from a malformed path, get the
			// generic DalmeVikException.
			throw new DalmeVikException(ex);
		}
	}

	public class DalmeVikFileNotFoundException : DalmeVikException
	{
		private string		_FileName;

		public DalmeVikFileNotFoundException( FileNotFoundException ex )
			:base( ConfigErrorCodes.TERRCODE_OPC_TOOL_FILE_NOT_FOUND )
		{
			_FileName = ex.FileName;
		}
		public override string Message
		{
			get
			{
				// The base message serves as a format string, with the file name as its only
				// argument.
				return string.Format(base.Message, this._FileName);
			}
		}
	}

	public class DalmeVikIOException : DalmeVikException
	{
		public DalmeVikIOException( IOException ex )
			:base( ex, ConfigErrorCodes.TERRCODE_OPC_TOOL_IO )
		{
		}
	}
	public class DalmeVikSecurityException : DalmeVikException
	{
		public DalmeVikSecurityException( SecurityException ex )
			:base( ex, ConfigErrorCodes.TERRCODE_OPC_TOOL_SECURITY )
		{
		}
	}

	public class DalmeVikUnauthorizedAccessException : DalmeVikException
	{
		public DalmeVikUnauthorizedAccessException( UnauthorizedAccessException ex )
			:base( ex, ConfigErrorCodes.TERRCODE_OPC_TOOL_UNAUTHORIZED_ACCESS )
			{}
	}

}
