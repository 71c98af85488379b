/*
 * Loads a hand-made tag configuration through ConfigSerializer.Deserialize against the shipped XSD
 * and checks values in each series section, in nested groups and in symbol sheets. It then checks
 * that single edits that break the schema raise DalmeVikXmlSchemaValidationException. It also
 * checks that every ValidValues type name resolves to a type with Parse(string). The schema and
 * data paths depend on the Schemas and Data folders lying beside the test binaries.
 */
using System;
using System.IO;
using DalmeVik.Config.Schemas.TagConfig;
using DalmeVik.Config.Xml;
using Xunit;
using vv = DalmeVik.Config.Schemas.ValidValues;

namespace DalmeVik.Config.Tests
{
	public class SchemaTests
	{
		/// <summary>
		/// Resolved from the AppDomain base directory rather than the working directory, which
		/// other tests change.
		/// </summary>
		private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
		private static readonly string Xsd = Path.Combine(Dir, "Schemas", "DalmeVik_TagConfig.xsd");
		private static readonly string Data = Path.Combine(Dir, "Data", "SchemaTagConfig.xml");

		[Fact]
		public void HandMadeFileLoadsAgainstShippedSchema()
		{
			// The third argument is the schema the file is validated against while it is
			// deserialized.
			TagConfiguration config = (TagConfiguration)ConfigSerializer.Deserialize(typeof(TagConfiguration), Data, Xsd);

			Assert.Equal(42u, config.NPXInformation.BuiledNumber);
			Assert.Equal(eProServerEXLocalDevice.LOCAL, config.ProServerEX[0].Device.Name);
			Assert.Equal(eStringSimulation.CSV, config.ProServerEX[0].Device.StringTag[0].Simulation);
			Assert.Equal(eGPLocalDevice.LOCAL, config.GPSeries[0].Device.Name);
			Assert.False(config.WinGP[0].Enable);
			Assert.Equal("PLC1", config.ST6000Series[0].Device[0].Name);
			Assert.Single(config.SP5000Series[0].Device);
			Assert.Single(config.GP4000Series[0].Device);

			tGP3000Device device = config.GP3000Series[0].Device[0];
			tAnalogTag a1 = device.AnalogTag[0];
			Assert.Equal(eAnalogDataType.FLOAT, a1.DataType);
			Assert.Equal(eSignalCondition.BINARY8BIT, a1.SignalCondition);
			Assert.Equal(100.5, a1.HighEU);
			Assert.Equal(eInverse.TRUE, device.TagGroup[0].DigitalTag[0].Inverse);
			// Groups nest inside groups, and the tags of the inner group keep their own signal
			// condition.
			Assert.Equal(eSignalCondition.BCD3, device.TagGroup[0].TagGroup[0].AnalogTag[0].SignalCondition);

			tSymbolSheet sheet = device.SymbolSheet[0];
			Assert.Equal("Label", sheet.StringTag[0].SymbolName);
			Assert.Equal("motor", sheet.TagGroup[0].Description);
			Assert.Equal("Motor.Run", sheet.TagGroup[0].DigitalTag[0].SymbolName);
			// Tags in nested sheet groups carry dotted symbol paths such as Motor.Speed.Rpm.
			Assert.Equal("Motor.Speed.Rpm", sheet.TagGroup[0].TagGroup[0].AnalogTag[0].SymbolName);

			// The names the writer puts into the file are the ones the reader accepts.
			Assert.Equal("8Bit Binary", TagConfigEnumInfo.ToString(a1.SignalCondition));
			// Enum values map to the schema's exact spellings, for example BCD3 to "3BCD".
			Assert.Equal("3BCD", TagConfigEnumInfo.ToString(eSignalCondition.BCD3));
			Assert.Equal("LOCAL", TagConfigEnumInfo.ToString(eGPLocalDevice.LOCAL));
		}

		/// <summary>
		/// Each case makes one edit: the first upper-cases a spelling the schema matches exactly,
		/// the second gives a GP local device a name it doesn't allow, the third drops
		/// NPXInformation, and the fourth puts a Device inside a SymbolSheet.
		/// </summary>
		[Theory]
		[InlineData("SignalCondition=\"8Bit Binary\"", "SignalCondition=\"8BIT BINARY\"")]
		[InlineData("<Device Name=\"LOCAL\" Enable=\"true\" /></GPSeries>", "<Device Name=\"PLC1\" Enable=\"true\" /></GPSeries>")]
		[InlineData("<NPXInformation BaseFileName=\"C:\\Project\\sample.npx\" BuiledNumber=\"42\" />", "")]
		[InlineData("<SymbolSheet Name=\"Sheet1\" Enable=\"true\">", "<SymbolSheet Name=\"Sheet1\" Enable=\"true\"><Device Name=\"X\" />")]
		public void FileBreakingSchemaIsRefused(string from, string to)
		{
			string text = File.ReadAllText(Data);
			// The snippet must be present; otherwise Replace would change nothing and the test
			// would check the untouched file.
			Assert.Contains(from, text);
			string file = Path.Combine(Path.GetTempPath(), "dvschema-" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(file, text.Replace(from, to));
			try
			{
				Assert.Throws<DalmeVikXmlSchemaValidationException>(() => ConfigSerializer.Deserialize(typeof(TagConfiguration), file, Xsd));
			}
			finally
			{
				// Runs even when the assertion fails, so no temp file is left behind.
				File.Delete(file);
			}
		}

		[Fact]
		public void NumericTypeNamesLoadAsParsableTypes()
		{
			foreach (vv.eType type in Enum.GetValues(typeof(vv.eType)))
			{
				// throwOnError true makes a name that doesn't resolve fail the test at once
				// instead of returning null; the found type must offer Parse(string).
				Type loaded = Type.GetType(ConfigSerializer.GetXmlEnumAttributeName(type), true);
				Assert.NotNull(loaded.GetMethod("Parse", new Type[] { typeof(string) }));
			}
		}
	}
}
