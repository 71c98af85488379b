using System;
using System.IO;
using System.Xml.Serialization;

using DalmeVik.Config.Items;
using DalmeVik.Config.Xml;

namespace DalmeVik.Config.OpcConfiguration
{
	/// <summary>
	/// The OPC server's settings, which this tool edits and the server reads. They live in one XML
	/// file beside UserDefaultValue.xml; a missing file gives the defaults.
	/// </summary>
	[XmlRoot("OpcConfig")]
	public class OpcConfig
	{
		static string OPCCONFIG_FILE = "OpcConfig.xml";

		static OpcConfig _CurrentConfig = null;
		static ValidEnumValue _ValidScanCycles = null;

		TagConfiguration _TagConfiguration = new TagConfiguration();
		Simulation _Simulation = new Simulation();
		ushort _CTTWaitTime;
		bool _OutputLogDisable;
		ScanCycle[] _ScanCycles = new ScanCycle[] {
			new ScanCycle(1, 100), new ScanCycle(2, 500), new ScanCycle(3, 1000), new ScanCycle(4, 5000), new ScanCycle(5, 10000)
		};

		/// <summary>
		/// The same folder as DefaultParameter uses for UserDefaultValue.xml.
		/// </summary>
		static string FileName
		{
			get
			{
				return DefaultParameter.UserDataDirectory + OPCCONFIG_FILE;
			}
		}

		public static void Create()
		{
			if (_CurrentConfig == null)
			{
				string fileName = FileName;
				_CurrentConfig = File.Exists(fileName) ?
					(OpcConfig)ConfigSerializer.Deserialize(typeof(OpcConfig), fileName) : new OpcConfig();
			}
		}

		public static OpcConfig CurrentConfig
		{
			get
			{
				Create();
				return _CurrentConfig;
			}
		}

		/// <summary>
		/// The scan cycle numbers a tag may take, built once from the current settings.
		/// </summary>
		public static ValidEnumValue ValidScanCycles
		{
			get
			{
				if (_ValidScanCycles == null)
				{
					ValidEnumValue valid = new ValidEnumValue("ScanCycle", 0);
					foreach (ScanCycle cycle in CurrentConfig.ScanCycles)
					{
						valid.Add(cycle.Number.ToString(), cycle.Number);
					}
					_ValidScanCycles = valid;
				}
				return _ValidScanCycles;
			}
		}

		public TagConfiguration TagConfiguration
		{
			get { return _TagConfiguration; }
			set { _TagConfiguration = value; }
		}

		public Simulation Simulation
		{
			get { return _Simulation; }
			set { _Simulation = value; }
		}

		/// <summary>
		/// Wait time between continuous CTT outputs.
		/// </summary>
		public ushort CTTWaitTime
		{
			get { return _CTTWaitTime; }
			set { _CTTWaitTime = value; }
		}

		public bool OutputLogDisable
		{
			get { return _OutputLogDisable; }
			set { _OutputLogDisable = value; }
		}

		[XmlElement("ScanCycle")]
		public ScanCycle[] ScanCycles
		{
			get { return _ScanCycles; }
			set { _ScanCycles = value; }
		}

		/// <summary>
		/// Writes the settings back to their file; the old file is kept as .bak.
		/// </summary>
		public void Save()
		{
			ConfigSerializer.Serialize(this, FileName);
		}
	}

	/// <summary>
	/// One scan cycle of the server: the number tags refer to and its interval in ms.
	/// </summary>
	public class ScanCycle
	{
		ushort _Number;
		int _Interval;

		public ScanCycle()
		{
		}

		public ScanCycle(ushort number, int interval)
		{
			Number = number;
			Interval = interval;
		}

		[XmlAttribute]
		public ushort Number
		{
			get { return _Number; }
			set { _Number = value; }
		}

		[XmlAttribute]
		public int Interval
		{
			get { return _Interval; }
			set { _Interval = value; }
		}
	}

	/// <summary>
	/// The tag configuration file the server loads.
	/// </summary>
	public class TagConfiguration
	{
		string _FileName = string.Empty;

		public string FileName
		{
			get { return _FileName; }
			set { _FileName = value; }
		}
	}

	/// <summary>
	/// Simulation of tag values from a CSV file, at Interval ms.
	/// </summary>
	public class Simulation
	{
		public static readonly int MinInterval = 100;
		public static readonly int MaxInterval = 60000;
		public static readonly int IncrementUnit = 100;

		bool _Enabled;
		int _Interval = 1000;
		string _FileName = string.Empty;

		public bool Enabled
		{
			get { return _Enabled; }
			set { _Enabled = value; }
		}

		public int Interval
		{
			get { return _Interval; }
			set { _Interval = value; }
		}

		public string FileName
		{
			get { return _FileName; }
			set { _FileName = value; }
		}
	}

	/// <summary>
	/// Old scan cycle number to new scan cycle number, for tags and defaults whose cycle changes.
	/// </summary>
	public class ChangedScanCycleValueTable : System.Collections.Generic.Dictionary<ushort, ushort>
	{
	}
}
