/*
 * Loads Database\ValidValues.xml from the application base directory once and indexes its
 * ValidClass entries by name. The load happens on the first GetValidClass call, or earlier through
 * Create, and the result is held in a static instance. GetValidClass looks a name up in that
 * table, and an unregistered name throws DalmeVikException instead of KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using DalmeVik.Config;
using DalmeVik.Config.Xml;
using DalmeVik.Config.Schemas.ValidValues;

namespace DalmeVik.Config.Items
{
	public class TagValidValues
	{
		const string VALIDITEMS_FILE = @"Database\ValidValues.xml";
		
		private class ValidClassTable : Dictionary<string, ValidClass>
		{
			/// <summary>
			/// This indexer hides the Dictionary indexer, so the "NotRegistered" error applies only
			/// when the table is accessed through the ValidClassTable type.
			/// </summary>
			public ValidClass this[string name]
			{
				get
				{
					if (!this.ContainsKey(name))
					{
						throw new DalmeVikException(
							new Exception(string.Format(GetStringResource("NotRegistered"), name))
						);
					}
					return base[name];
				}
			}
			private string GetStringResource(string resourceName)
			{
				// GetType() is ValidClassTable here, so the resources come from that nested type.
				return ConfigResourceManager.GetString(this.GetType(), resourceName);
			}
		}

		private static TagValidValues _Instance = null;

		private TagValidValues.ValidClassTable _ValidClasses;

		/// <summary>
		/// Null entries are skipped. A duplicate name makes Add throw ArgumentException, which
		/// escapes the constructor, so _Instance stays null and the next call tries the load again.
		/// </summary>
		private TagValidValues()
		{
			TagValidValues.ValidClassTable validClasses = this.ValidClasses;
			DalmeVik.Config.Schemas.ValidValues.ValidValues validValues = this.Load(AppDomain.CurrentDomain.BaseDirectory + VALIDITEMS_FILE);
			foreach (tValidClass validClass in validValues.ValidClass)
			{
				if (validClass == null)
					continue;
				ValidClass entry = new ValidClass(validClass);
				validClasses.Add(entry.Name, entry);
			}
		}

		private TagValidValues.ValidClassTable ValidClasses
		{
			get
			{
				if (_ValidClasses == null)
				{
					_ValidClasses = new TagValidValues.ValidClassTable();
				}
				return _ValidClasses;
			}
		}

		private static TagValidValues Instance
		{
			get
			{
				// Calling Create on every access is what triggers the first load.
				TagValidValues.Create();
				return _Instance;
			}
		}
		public static void Create()
		{
			if (_Instance == null)
			{
				_Instance = new TagValidValues();
			}
		}

		/// <summary>
		/// The name is a DataType name such as "Float". Unknown names throw DalmeVikException.
		/// </summary>
		public static ValidClass GetValidClass(string name)
		{
			return TagValidValues.Instance.ValidClasses[name];
		}

		private DalmeVik.Config.Schemas.ValidValues.ValidValues Load(string fileName)
		{
			return ConfigSerializer.Deserialize(typeof(DalmeVik.Config.Schemas.ValidValues.ValidValues), fileName) as DalmeVik.Config.Schemas.ValidValues.ValidValues;
		}

	}
}
