/*
 * Loads one default tag parameter set per data type, keeps it for the process, and writes it back
 * to the user's copy of the defaults file. The first access to any public static member goes
 * through Instance, which calls Create, so the table is loaded lazily and only once. Loading
 * prefers the user file and falls back to the shipped file under the base directory.
 * ChangesScanCycle remaps scan cycles on every default and saves to the user file only when at
 * least one was remapped.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using dv = DalmeVik.Config.Schemas.DefaultValue;


namespace DalmeVik.Config.Items
{
	public class DefaultParameter
	{
		/// <summary>
		/// Relative to the application base directory, with a backslash separator.
		/// </summary>
		static string DEFAULTVALUE_FILE = "Database\\DefaultValue.xml";
		/// <summary>
		/// Appended directly to UserDataDirectory, so that directory must end with a separator;
		/// both branches of UserDataDirectory do.
		/// </summary>
		static string USER_DEFAULTVALUE_FILE = "UserDefaultValue.xml";

		/// <summary>
		/// Null until Create runs; Instance creates it on demand.
		/// </summary>
		static DefaultParameter _Instance = null;
		/// <summary>
		/// Filled once in the constructor with twelve entries: ten analog types, Bit and String.
		/// </summary>
		DefaultParameterTable _DefaultParams;

		class DefaultParameterTable : Dictionary<DataType, TagParameter>
		{
		
		}

		/// <summary>
		/// The folder of the user's files: UserDefaultValue.xml here and OpcConfig.xml.
		/// </summary>
		internal static string UserDataDirectory
		{
			get
			{
				// For example, a base directory of "c:\app\" gives "C:" after ToUpper, so the
				// profile folder is used, while a UNC path starting "\\" keeps the base directory.
				string dir = AppDomain.CurrentDomain.BaseDirectory;
				// When the program runs from drive C:, the user copy is kept under the all-users
				// profile rather than beside the executable; on other drives it stays in the base
				// directory.
				return (dir.ToUpper().Substring(0, 2) == "C:" ?
					Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + @"\Peltetro\OPC Server for Pro-Server EX\" : dir);
			}
		}

		DefaultParameter()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;

			string defaultparamFile = dir + DEFAULTVALUE_FILE;

			// Save uses the same folder.
			string userDefaultparamFile = UserDataDirectory + USER_DEFAULTVALUE_FILE;


			dv.DefaultValues def = null;
			// Once a user copy exists, the shipped file is no longer read, so edits to it only
			// affect installations without a saved user file.
			if (File.Exists(userDefaultparamFile) == true)
				def = Load(userDefaultparamFile);
			else
				def = Load(defaultparamFile);

			// Save reads exactly these twelve keys, so a type added here must also be written
			// there, and a key read in Save but not added here makes the indexer throw.
			// Dictionary.Add throws on a duplicate key, so each type is added once. A null section
			// in the loaded object leaves that parameter at its class defaults.
			_DefaultParams = new DefaultParameterTable();
			_DefaultParams.Add(DataType.SignedWord, new AnalogTagParameter(DataType.SignedWord, def.SignedWord));
			_DefaultParams.Add(DataType.UnsignedWord, new AnalogTagParameter(DataType.UnsignedWord, def.UnsignedWord));
			_DefaultParams.Add(DataType.HEXWord, new AnalogTagParameter(DataType.HEXWord, def.HEXWord));
			_DefaultParams.Add(DataType.BCDWord, new AnalogTagParameter(DataType.BCDWord, def.BCDWord));
			_DefaultParams.Add(DataType.SignedDWord, new AnalogTagParameter(DataType.SignedDWord, def.SignedDWord));
			_DefaultParams.Add(DataType.UnsignedDWord, new AnalogTagParameter(DataType.UnsignedDWord, def.UnsignedDWord));
			_DefaultParams.Add(DataType.HEXDWord, new AnalogTagParameter(DataType.HEXDWord, def.HEXDWord));
			_DefaultParams.Add(DataType.BCDDWord, new AnalogTagParameter(DataType.BCDDWord, def.BCDDWord));
			_DefaultParams.Add(DataType.Float, new AnalogTagParameter(DataType.Float, def.Float));
			_DefaultParams.Add(DataType.Double, new AnalogTagParameter(DataType.Double, def.Double));
			_DefaultParams.Add(DataType.Bit, new DigitalTagParameter(def.Bit));
			_DefaultParams.Add(DataType.String, new StringTagParameter(def.String));
		}

		private static dv.DefaultValues Load(string fileName)
		{
			// The "as" cast yields null for a null or wrongly typed result; an empty DefaultValues
			// replaces it so the constructor can read its sections without a null check.
			dv.DefaultValues defValues = Xml.ConfigSerializer.Deserialize(typeof(dv.DefaultValues), fileName) as dv.DefaultValues;
			if (defValues == null)
			{
				defValues = new dv.DefaultValues();
			}
			return defValues;
		}

		private void Save(string fileName)
		{
			// Each section is cast with "as", so a parameter whose GetSerializationData returns
			// another type, or the base null, is written as a null section.
			dv.DefaultValues defValues = new dv.DefaultValues()
			{
				SignedWord = _DefaultParams[DataType.SignedWord].GetSerializationData() as dv.tAnalogParam,
				UnsignedWord = _DefaultParams[DataType.UnsignedWord].GetSerializationData() as dv.tAnalogParam,
				HEXWord = _DefaultParams[DataType.HEXWord].GetSerializationData() as dv.tAnalogParam,
				BCDWord = _DefaultParams[DataType.BCDWord].GetSerializationData() as dv.tAnalogParam,
				SignedDWord = _DefaultParams[DataType.SignedDWord].GetSerializationData() as dv.tAnalogParam,
				UnsignedDWord = _DefaultParams[DataType.UnsignedDWord].GetSerializationData() as dv.tAnalogParam,
				HEXDWord = _DefaultParams[DataType.HEXDWord].GetSerializationData() as dv.tAnalogParam,
				BCDDWord = _DefaultParams[DataType.BCDDWord].GetSerializationData() as dv.tAnalogParam,
				Float = _DefaultParams[DataType.Float].GetSerializationData() as dv.tAnalogParam,
				Double = _DefaultParams[DataType.Double].GetSerializationData() as dv.tAnalogParam,
				Bit = _DefaultParams[DataType.Bit].GetSerializationData() as dv.tDigitalParam,
				String = _DefaultParams[DataType.String].GetSerializationData() as dv.tStringParam
			};
			Xml.ConfigSerializer.Serialize(defValues, fileName);
		}

		/// <summary>
		/// Always targets the user folder, never the shipped file; the next load then picks up this
		/// copy.
		/// </summary>
		public static void Save()
		{
			string userDefaultparamFile = UserDataDirectory + USER_DEFAULTVALUE_FILE;

			Instance.Save(userDefaultparamFile);
		}

		/// <summary>
		/// Idempotent: later calls keep the existing instance and do not reload from disk.
		/// </summary>
		public static void Create()
		{
			if (_Instance == null)
			{
				_Instance = new DefaultParameter();
			}
		}

		static private string GetStringResource(string name)
		{
			return ConfigResourceManager.GetString(typeof(DefaultParameter), name);
		}

		/// <summary>
		/// For example, DataType.Group, which is never added to the table, makes this throw with
		/// the resource message formatted with the type name.
		/// </summary>
		public static TagParameter GetDefaultParameter(DataType type)
		{
			if (!Contains(type))
			{
				throw new DalmeVikException(new Exception(string.Format(GetStringResource("DataTypeNotRegistered"), type.ToString())));
			}

			return Instance._DefaultParams[type];
		}

		public static bool Contains(DataType type)
		{
			return Instance._DefaultParams.ContainsKey(type);
		}

		/// <summary>
		/// Uses |= rather than || so every parameter is visited and remapped even after the first
		/// change; the file is written at most once, after the loop.
		/// </summary>
		public static void ChangesScanCycle(DalmeVik.Config.OpcConfiguration.ChangedScanCycleValueTable chagedValues)
		{
			if (chagedValues == null)
				return;

			bool changed = false;
			foreach (TagParameter param in Instance._DefaultParams.Values)
			{
				if (param != null)
				{
					changed |= param.ChangesScanCycle(chagedValues);
				}
			}

			if (changed)
			{
				Save();
			}
		}

		/// <summary>
		/// Calls Create on every access, so callers never see a null instance.
		/// </summary>
		static DefaultParameter Instance
		{
			get
			{
				Create();
				return _Instance;
			}
		}
	}
}
