using System;
using System.IO;
using System.Linq;
using System.Reflection;
using DalmeVik.Config.Items;
using DalmeVik.Config.OpcConfiguration;
using DalmeVik.Config.ProEasy;
using Xunit;

namespace DalmeVik.Config.Tests
{
	/// <summary>
	/// The startup tables, built once by the tool's Program.GlobalTableInitialize, and a new
	/// configuration from the stand-in's sample project. Tests that use the Items statics share
	/// this collection, so they never run at the same time.
	/// </summary>
	public class ItemsFixture
	{
		public static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
		public static readonly string OpcConfigFile = Path.Combine(BaseDir, "OpcConfig.xml");
		public static readonly string UserDefaultsFile = Path.Combine(BaseDir, "UserDefaultValue.xml");

		public ItemsFixture()
		{
			// The code appends file names to the base directory, which Mono ends with a separator
			// for an exe but not for the runner's test domain.
			if (!BaseDir.EndsWith("/"))
				((AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain)).ApplicationBase = BaseDir + "/";
			ProEasyAPI.Initialize();
			Type.GetType("DalmeVik.Config.Tool.Program, DalmeVikConfigTool", true).GetMethod("GlobalTableInitialize", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
		}

		/// <summary>A machine of a new configuration; a tag built on it is not added.</summary>
		public static Tag NewTag(DataType dataType)
		{
			return DeviceTag(GetMachine(new TagConfig(), "Panel2.PLC1"), dataType, "T1");
		}

		/// <summary>A device tag of one item at D0100 built on the parent, not added.</summary>
		public static Tag DeviceTag(ItemManager parent, DataType dataType, string name)
		{
			Tag tag = (Tag)TagUtility.CreateInstance(dataType, false, parent, name);
			tag.DeviceAddress = "D0100";
			tag.DataCount = 1;
			return tag;
		}

		/// <summary>Deletes a file and the backup a second save of it leaves.</summary>
		public static void DeleteWithBackup(string file)
		{
			File.Delete(file);
			File.Delete(file + ".bak");
		}

		public static Machine GetMachine(TagConfig config, string fullName)
		{
			return config.RootItem.GetContainedAllItems().OfType<Machine>().First(m => m.GetFullName() == fullName);
		}
	}

	[CollectionDefinition("Items")]
	public class ItemsCollection : ICollectionFixture<ItemsFixture>
	{
	}

	[Collection("Items")]
	public class ItemsStartupTests
	{
		[Fact]
		public void StartupTablesLoadTheShippedDataFiles()
		{
			Assert.Equal(new[] { "LowEU", "HighEU", "DecimalPoint", "EngineeringUnit", "DeadBand", "SignalCondition", "LowInstrumentRange", "HighInstrumentRange", "Simulation", "ScanCycle" },
				TagValidValues.GetValidClass("Float").GetParamNames());
			Assert.Equal(new[] { "NullTermination", "Simulation", "ScanCycle" }, TagValidValues.GetValidClass("String").GetParamNames());
			Assert.Equal(128, TagUtility.MaxDescriptionLength);
			Assert.Equal("OFF", ((DigitalTagParameter)DefaultParameter.GetDefaultParameter(DataType.Bit)).OpenLabel);
			Assert.Equal(128, ProServerDataType.GetDataType(DataType.Float).MaxCount);
			Assert.Equal(DataType.HEXWord, ProServerDataType.GetDataType("HEX Word").DataType);
			// Every shipped default passes the shipped rules of its data type.
			foreach (DataType type in Enum.GetValues(typeof(DataType)))
			{
				if (DefaultParameter.Contains(type))
					DefaultParameter.GetDefaultParameter(type).Verify();
			}
		}

		[Fact]
		public void OpcConfigIsSavedAndReadBackAndDefaultsWithoutAFile()
		{
			string file = ItemsFixture.OpcConfigFile;
			FieldInfo current = typeof(OpcConfig).GetField("_CurrentConfig", BindingFlags.Static | BindingFlags.NonPublic);
			try
			{
				File.Delete(file);
				current.SetValue(null, null);
				OpcConfig config = OpcConfig.CurrentConfig;
				Assert.Equal(string.Empty, config.TagConfiguration.FileName);
				Assert.Equal(1000, config.Simulation.Interval);
				Assert.False(config.Simulation.Enabled);

				config.TagConfiguration.FileName = "line.xml";
				config.Simulation.Enabled = true;
				config.Simulation.Interval = 500;
				config.CTTWaitTime = 30;
				config.OutputLogDisable = true;
				config.ScanCycles = new[] { new ScanCycle(1, 200), new ScanCycle(7, 60000) };
				config.Save();
				config.Save();
				Assert.True(File.Exists(file + ".bak"));

				current.SetValue(null, null);
				OpcConfig read = OpcConfig.CurrentConfig;
				Assert.NotSame(config, read);
				Assert.Equal("line.xml", read.TagConfiguration.FileName);
				Assert.True(read.Simulation.Enabled);
				Assert.Equal(500, read.Simulation.Interval);
				Assert.Equal(30, read.CTTWaitTime);
				Assert.True(read.OutputLogDisable);
				Assert.Equal(new[] { 1, 7 }, read.ScanCycles.Select(c => (int)c.Number));
				Assert.Equal(60000, read.ScanCycles[1].Interval);
			}
			finally
			{
				ItemsFixture.DeleteWithBackup(file);
				current.SetValue(null, null);
			}
		}

		[Theory]
		[InlineData("ScanCycle", 9, typeof(InvalidEnumError))]
		[InlineData("Simulation", 7, typeof(InvalidEnumError))]
		[InlineData("DecimalPoint", 11, typeof(InvalidRangeError))]
		[InlineData("LowInstrumentRange", 1.5, typeof(InvalidNumericFormatError))]
		[InlineData("EngineeringUnit", "0123456789012345678901234567890123", typeof(InvalidLengthError))]
		public void ValueOutsideItsRuleGivesTheMatchingError(string name, object value, Type error)
		{
			Tag tag = ItemsFixture.NewTag(DataType.SignedWord);
			Assert.Null(tag.Verify());
			PropertyInfo property = tag.TagParameter.GetType().GetProperty(name);
			object typed = property.PropertyType.IsEnum ? Enum.ToObject(property.PropertyType, value) : System.Convert.ChangeType(value, property.PropertyType);
			property.SetValue(tag.TagParameter, typed);

			TagConfigurationError result = tag.Verify();
			Assert.IsType(error, result);
			Assert.Same(tag, result.Source);
			Assert.StartsWith(Tag.GetLocalName(name) + ": ", result.Message);
			Assert.ThrowsAny<InvalidValueException>(() => tag.TagParameter.SetValue(name, value));
		}
	}
}
