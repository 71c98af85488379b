/*
 * Exercises the Items layer's jobs against a new TagConfig built from the sample project. The jobs
 * covered are reading machines and sheets, saving and loading, adding, renaming, removing and
 * enabling items within their limits, verifying, importing symbols, merging, and editing tag
 * parameters and the shared defaults. The helpers build device tags and groups, import every
 * project item into a machine, and flatten a configuration into one string per item so two trees
 * can be compared. Tests that touch shared state restore it in finally blocks: the project path in
 * PROEASY_NPX, the default parameters and the user defaults file.
 */
using System;
using System.IO;
using System.Linq;
using DalmeVik.Config.Items;
using DalmeVik.Config.OpcConfiguration;
using DalmeVik.Config.ProEasy;
using DalmeVik.Config.Xml;
using Xunit;
using dv = DalmeVik.Config.Schemas.DefaultValue;

namespace DalmeVik.Config.Tests
{
	/// <summary>
	/// The jobs the Items layer offers the tool, on the stand-in's sample project: Station1 (ST6000,
	/// PLC1 with the sheets Conveyor, Alarms and Common, PLC2), Panel2 (AGP) and Panel3 (ProServer).
	/// </summary>
	[Collection("Items")]
	public class ItemsJobTests : TempFolderTests
	{
		/// <summary>
		/// Builds a one-item device tag at D0100 through the fixture and adds it, so Add's name and
		/// limit checks run here; the tag is returned for edits made after it is already in the
		/// tree.
		/// </summary>
		private static Tag AddTag(ItemManager parent, DataType type, string name)
		{
			Tag tag = ItemsFixture.DeviceTag(parent, type, name);
			parent.Add(tag);
			return tag;
		}

		/// <summary>
		/// Returns a group of tags named T0, T1 and so on, each with count items, without adding
		/// the group to parent; callers add it, so the limit checks see the whole group at once.
		/// For example, 21 Double tags with count 64 are 21 tags of 512 bytes each.
		/// </summary>
		private static ItemManager NewGroup(ItemManager parent, string name, DataType tagType, int tags, ushort count)
		{
			ItemManager group = TagUtility.CreateInstance(DataType.Group, false, parent, name);
			for (int i = 0; i < tags; i++)
				AddTag(group, tagType, "T" + i).DataCount = count;
			return group;
		}

		private static ImportErrorInfo[] ImportAll(ItemManager target)
		{
			// Imports each item GetNPXItems(false) offers for the target and collects the errors
			// every Import returns; an empty array means everything went in.
			return target.GetNPXItems(false).SelectMany(item => target.Import(item)).ToArray();
		}

		private static string[] Dump(TagConfig config)
		{
			// Walks the tree in GetContainedAllItems order and turns each item into one line:
			// location, type and enable state, and for tags also description, address, data type,
			// count, symbol name and every parameter value in GetParamNames order. Comparing two
			// such arrays checks both the structure and the content.
			return config.RootItem.GetContainedAllItems().Select(item =>
			{
				string line = item.GetLocationString() + "|" + item.ItemType + "|" + item.Enable;
				ITag tag = item as ITag;
				if (tag != null)
					line += "|" + tag.Description + "|" + tag.DeviceAddress + "|" + tag.DataType + "|" + tag.DataCount + "|" + (item as ISymbol)?.SymbolName;
				if (tag != null && tag.TagParameter != null)
					line += "|" + string.Join(",", tag.TagParameter.GetParamNames().Select(name => tag.TagParameter.GetValue(name)));
				return line;
			}).ToArray();
		}

		[Fact]
		public void NewConfigurationReadsTheNpxProjectAndTellsAChangedOne()
		{
			TagConfig config = new TagConfig();
			Assert.False(config.Changed);
			Assert.Equal(7, config.Items.Length);
			Machine plc1 = ItemsFixture.GetMachine(config, "Station1.PLC1");
			Assert.Equal(NodeType.ST6X, plc1.Node.NodeType);
			Assert.Equal("Memory Link SIO", plc1.Description);
			Assert.Equal(new[] { "Alarms", "Common", "Conveyor" }, plc1.Items.Select(i => i.Name));
			Assert.Equal(NodeType.AGP, ItemsFixture.GetMachine(config, "Panel2.PLC1").Node.NodeType);
			Assert.Equal(NodeType.ProServerEX, ItemsFixture.GetMachine(config, "Panel3.LOCAL").Node.NodeType);

			// The project information recorded when the configuration was built matches what the
			// project reports now.
			Assert.Equal(NPXVerificationResult.Equal, config.NPXInfo.CompareTo(NPXInformation.GetNPXInfo()));
			string file = Path.Combine(dir, "old.xml");
			// A minimal saved configuration holding only NPXInformation; it is written twice below
			// with a different file name and build number.
			string format = "<TagConfiguration xmlns='" + TagConfig.XML_NS_TAGCONFIG + "'><NPXInformation BaseFileName='{0}' BuiledNumber='{1}' /></TagConfiguration>";
			File.WriteAllText(file, string.Format(format, @"C:\PROJECTS\PackingLine.npx", 1041));
			// Loaded information is compared with the current one: a different build number gives
			// BuildNumberNotEqual, and a different file name gives FileNotEqual.
			Assert.Equal(NPXVerificationResult.BuildNumberNotEqual, TagConfig.Load(file).NPXInfo.CompareTo(config.NPXInfo));
			File.WriteAllText(file, string.Format(format, @"C:\Projects\Other.npx", 1042));
			Assert.Equal(NPXVerificationResult.FileNotEqual, TagConfig.Load(file).NPXInfo.CompareTo(config.NPXInfo));
		}

		[Fact]
		public void SaveThenLoadGivesTheSameTree()
		{
			TagConfig config = new TagConfig();
			Machine plc1 = ItemsFixture.GetMachine(config, "Station1.PLC1");
			// The sheets are imported first so the saved tree also holds symbol tags, such as the
			// Motor group checked after the load.
			Assert.Empty(ImportAll(plc1));
			ItemManager line = NewGroup(plc1, "Line", DataType.Float, 1, 1);
			plc1.Add(line);
			Tag flow = (Tag)line.GetNormalItem("T0");
			// Non-default parameters, a disabled tag, a string tag and a nested group of count two
			// make the round trip cover each field Dump writes.
			flow.TagParameter.SetValue("DeadBand", 1234.5);
			flow.TagParameter.SetValue("SignalCondition", "Linear");
			flow.Description = "Flow";
			AddTag(line, DataType.Bit, "Run").Enable = false;
			AddTag(line, DataType.String, "Text");
			line.Add(NewGroup(line, "Sub", DataType.HEXDWord, 1, 2));

			string file = Path.Combine(dir, "line.xml");
			config.Save(file);
			// The second save over an existing file leaves the first one as file.bak, and a save
			// clears Changed.
			config.Save(file);
			Assert.True(File.Exists(file + ".bak"));
			Assert.False(config.Changed);
			TagConfig loaded = TagConfig.Load(file);
			Assert.Equal(Dump(config), Dump(loaded));
			Assert.Equal("Motor block", loaded.RootItem.FindTag("Motor")[0].Description);

			// An element the schema does not know makes Load throw the validation exception
			// instead of returning a partial tree.
			File.WriteAllText(file, "<TagConfiguration xmlns='" + TagConfig.XML_NS_TAGCONFIG + "'><Bogus /></TagConfiguration>");
			Assert.Throws<DalmeVikXmlSchemaValidationException>(() => TagConfig.Load(file));
		}

		/// <summary>Runs the action with the stand-in serving the given NPX project instead of the sample.</summary>
		private void WithProject(string project, Action action)
		{
			string npx = Path.Combine(dir, "project.npx");
			// The sample's path is kept so finally can restore it and reinitialize, which keeps
			// later tests on the sample even when the action throws.
			string sample = Environment.GetEnvironmentVariable("PROEASY_NPX");
			File.WriteAllText(npx, project);
			try
			{
				Environment.SetEnvironmentVariable("PROEASY_NPX", npx);
				// Initialize runs after the variable changes so the project is read from the new
				// file.
				ProEasyAPI.Initialize();
				action();
			}
			finally
			{
				Environment.SetEnvironmentVariable("PROEASY_NPX", sample);
				ProEasyAPI.Initialize();
			}
		}

		[Fact]
		public void SavingAnEmptyProjectIsRefused()
		{
			string file = Path.Combine(dir, "empty.xml");
			// A file with no nodes is an empty project; Save refuses it before writing, so no file
			// appears.
			WithProject("# no project\n", () =>
			{
				Assert.Throws<EmptyNPXSaveExcepotion>(() => new TagConfig().Save(file));
				Assert.False(File.Exists(file));
			});
		}

		[Fact]
		public void AStationWithoutDevicesIsSavedAndLoaded()
		{
			string file = Path.Combine(dir, "panel4.xml");
			// Appends a node with no devices to the sample project; that station must survive a
			// save and a load and show up as an enabled node in the dump.
			WithProject(File.ReadAllText(Environment.GetEnvironmentVariable("PROEASY_NPX")) + "node|Panel4|65|4|127.0.0.1\n", () =>
			{
				TagConfig config = new TagConfig();
				config.Save(file);
				string[] loaded = Dump(TagConfig.Load(file));
				Assert.Equal(Dump(config), loaded);
				Assert.Contains("GP3000 Series.Panel4|Node|True", loaded);
			});
		}

		[Fact]
		public void AddTagGroupAndTagWithTheirLimits()
		{
			TagConfig config = new TagConfig();
			Machine plc2 = ItemsFixture.GetMachine(config, "Station1.PLC2");
			// GetNewName numbers from 1, so once the first group is added the next suggested name
			// moves to 2.
			string groupName = plc2.GetNewName(ItemType.TagGroup);
			ItemManager group = TagUtility.CreateInstance(DataType.Group, false, plc2, groupName);
			plc2.Add(group);
			Tag tag = (Tag)TagUtility.CreateInstance(DataType.SignedWord, false, group, group.GetNewName(ItemType.TagWithDevice));
			group.Add(tag);
			Assert.Equal("NewTagGroup 2", plc2.GetNewName(ItemType.TagGroup));
			Assert.Equal("Station1.PLC2.NewTagGroup 1.NewTag 1", tag.GetItemID());
			Assert.True(config.Changed);
			// Names are unique among siblings: a second NewTag 1 is refused even though its type
			// differs.
			Assert.Throws<NameExistException>(() => group.Add(TagUtility.CreateInstance(DataType.Bit, false, group, "NewTag 1")));

			// 21 tags of 512 bytes pass 10 KiB; 1001 tags pass the count limit.
			Assert.Throws<CheckTagsSizeException>(() => plc2.Add(NewGroup(plc2, "Big", DataType.Double, 21, 64)));
			Assert.Throws<CheckTagsCountException>(() => plc2.Add(NewGroup(plc2, "Many", DataType.Bit, 1001, 1)));
			// Both refused adds left the machine unchanged: only the new group and the existing
			// Press remain.
			Assert.Equal(new[] { "NewTagGroup 1", "Press" }, plc2.Items.Select(i => i.Name));
		}

		[Fact]
		public void RenameDeleteAndEnable()
		{
			TagConfig config = new TagConfig();
			Machine plc2 = ItemsFixture.GetMachine(config, "Station1.PLC2");
			ItemManager group = NewGroup(plc2, "G", DataType.Bit, 2, 1);
			plc2.Add(group);
			ItemManager first = group.GetNormalItem("T0");
			first.Name = "Renamed";
			Assert.Same(first, group.GetNormalItem("Renamed"));
			// A dot in a name is refused, and so is a sibling's name; both leave the old name in
			// place.
			Assert.Throws<InvalidCharException>(() => first.Name = "a.b");
			Assert.Throws<NameExistException>(() => first.Name = "T1");
			Assert.Equal(new[] { "Renamed", "T1" }, group.Items.Select(i => i.Name));

			group.GetNormalItem("T1").Remove();
			Assert.Equal(new[] { "Renamed" }, group.Items.Select(i => i.Name));
			// Disabling a group disables its children too.
			group.Enable = false;
			Assert.False(first.Enable);

			// Enabling what is over the machine's capacity leaves a warning on the machine.
			ItemManager big = NewGroup(plc2, "Big", DataType.Double, 21, 64);
			// Added while disabled, the oversized group goes in; enabling it sets a CacheSizeError
			// warning that GetErrors also reports, and disabling it again clears the warning.
			big.Enable = false;
			plc2.AddRange(new[] { big });
			Assert.Null(plc2.Warning);
			big.Enable = true;
			Assert.IsType<CacheSizeError>(plc2.Warning);
			Assert.Contains(plc2.Warning, config.GetErrors());
			big.Enable = false;
			Assert.Null(plc2.Warning);
		}

		[Fact]
		public void ModifyATagThroughItsClone()
		{
			TagConfig config = new TagConfig();
			Machine plc2 = ItemsFixture.GetMachine(config, "Station1.PLC2");
			Tag tag = AddTag(plc2, DataType.Float, "Flow");
			// Edits go to clones of the tag and its parameters, and ChangeItem swaps the clone in,
			// so the original stays as it was until then.
			Tag edited = (Tag)tag.Clone();
			TagParameter param = (TagParameter)tag.TagParameter.Clone();
			param.SetValue("HighEU", 50);
			param.SetValue("SignalCondition", "SQRT");
			Assert.Equal(SignalConditionType.SQRT, param.GetValue("SignalCondition"));
			// SetValue accepts the enum's name as a string and stores the enum value, which ToName
			// turns back into the name.
			Assert.Equal("SQRT", ((ValidEnumValue)param.GetValidValue("SignalCondition")).ToName(SignalConditionType.SQRT));
			edited.DeviceAddress = "D0300";
			edited.DataCount = 2;
			// CopyTo moves the edited values onto the clone's own parameter object.
			param.CopyTo(edited.TagParameter);

			plc2.ChangeItem(tag, edited);
			Assert.Same(edited, plc2.GetNormalItem("Flow"));
			Assert.Equal(50.0, edited.TagParameter.GetValue("HighEU"));
			// Two Float items take 8 bytes, 4 per item.
			Assert.Equal(8, edited.TagSize);
			Assert.Null(edited.Verify());
		}

		[Fact]
		public void VerifyListsTheErrorsOfTagsTheProjectLacks()
		{
			TagConfig config = new TagConfig();
			Machine plc1 = ItemsFixture.GetMachine(config, "Station1.PLC1");
			ImportAll(plc1);
			Tag bad = AddTag(plc1, DataType.SignedWord, "Bad");
			// Three faults follow: an address the project rejects, a description one character
			// over the 128 limit, and a symbol tag whose symbol the sheet lacks.
			bad.DeviceAddress = "?";
			AddTag(plc1, DataType.SignedWord, "Long").Description = new string('x', 129);
			SymbolSheet conveyor = (SymbolSheet)plc1.GetNormalItem("Conveyor");
			SymbolTag ghost = (SymbolTag)TagUtility.CreateInstance(DataType.Bit, true, conveyor, "Ghost");
			ghost.SymbolName = "Ghost";
			conveyor.Add(ghost);

			TagConfigurationError[] errors = config.Verify();
			// The errors come in the name order of the items under the machine: Bad, then
			// Conveyor's Ghost, then Long.
			Assert.Equal(new[] { typeof(InvalidDeviceAddressError), typeof(SymbolNotFoundError), typeof(InvalidLengthError) }, errors.Select(e => e.GetType()));
			// Verify keeps its result, so GetErrors returns the same list afterwards.
			Assert.Equal(errors, config.GetErrors());
			Assert.Equal("ST6000 Series.Station1.PLC1.Bad", errors[0].Source.GetLocationString());
			Assert.Equal("The device address is not valid.", errors[0].Message);
			Assert.Equal("Description: The length must be from 0 to 128.", errors[2].Message);
			// A failing tag is marked Error and can be found with GetErrorItem, and the flag
			// reaches the root through ContainsError; imported tags stay Normal.
			Assert.Equal(ItemVerificationResult.Error, bad.VerificationResult);
			Assert.Same(bad, plc1.GetErrorItem("Bad"));
			Assert.True(config.RootItem.ContainsError());
			Assert.Equal(ItemVerificationResult.Normal, conveyor.GetNormalItem("Start").VerificationResult);
			// A symbol tag with no machine above it, as a device tag without one.
			Assert.IsType<MachineNotFoundError>(TagUtility.CreateInstance(DataType.Bit, true, null, "Orphan").Verify());
		}

		[Fact]
		public void FindTagMatchesAWildcardPattern()
		{
			TagConfig config = new TagConfig();
			ImportAll(ItemsFixture.GetMachine(config, "Station1.PLC1"));
			// Matching ignores case; * stands for any run of characters and ? for exactly one.
			// Sheets are not tags, so Conveyor finds nothing.
			Assert.Equal(new[] { "Code", "Count", "Current" }, config.RootItem.FindTag("c*").Select(i => i.Name));
			Assert.Equal(new[] { "Status", "Start" }, config.RootItem.FindTag("s?a*").Select(i => i.Name));
			Assert.Empty(config.RootItem.FindTag("Conveyor"));
		}

		[Fact]
		public void ImportReturnsWhatCouldNotBeImported()
		{
			TagConfig config = new TagConfig();
			Machine plc1 = ItemsFixture.GetMachine(config, "Station1.PLC1");
			SymbolSheet conveyor = (SymbolSheet)plc1.GetNormalItem("Conveyor");
			// A group placed under the name of the sheet's symbol tag Start makes that one import
			// fail with a type mismatch, while the rest still go in.
			conveyor.Add(TagUtility.CreateInstance(DataType.Group, true, conveyor, "Start"));

			ImportErrorInfo[] errors = ImportAll(plc1);
			Assert.Equal("Start", errors.Single().ErrorItem.Name);
			Assert.Equal(ItemType.TagWithSymbol, errors[0].ErrorItem.ItemType);
			Assert.Equal("The type of the imported item does not match the type of the item where it is inserted.", errors[0].Message);
			// The failed item leaves the existing group in place under its name, beside the
			// imported tags.
			Assert.Equal(new[] { "Count", "Label", "Motor", "Speed", "Start" }, conveyor.Items.Select(i => i.Name));
			Assert.Equal(new[] { "Current", "Energy" }, conveyor.GetNormalItem("Motor").Items.Select(i => i.Name));
			Assert.Equal("Motor block", conveyor.GetNormalItem("Motor").Description);
			Assert.Equal(new[] { "Active", "Code" }, plc1.GetNormalItem("Alarms").Items.Select(i => i.Name));
			Assert.Equal("D0400", ((Tag)conveyor.GetNormalItem("Label")).DeviceAddress);
		}

		[Fact]
		public void SymbolGroupWithoutCommentHasAnEmptyDescription()
		{
			// A default symbol record with no comment must give an empty description, not null.
			Assert.Equal(string.Empty, new SymbolTagGroup(null, default(NPX_SymbolInformationEX)).Description);
		}

		[Fact]
		public void MergeAddsWhatIsMissingAndKeepsWhatExists()
		{
			TagConfig mine = new TagConfig();
			TagConfig other = new TagConfig();
			Tag kept = AddTag(ItemsFixture.GetMachine(mine, "Station1.PLC2"), DataType.Bit, "Kept");
			Machine theirs = ItemsFixture.GetMachine(other, "Station1.PLC2");
			AddTag(theirs, DataType.Bit, "Kept").Enable = false;
			theirs.Add(NewGroup(theirs, "Extra", DataType.String, 1, 1));

			// Merge adds what the other configuration has and this one lacks; for a name both
			// have, it keeps this one's object but takes the other's Enable state.
			mine.Merge(other);
			Machine plc2 = ItemsFixture.GetMachine(mine, "Station1.PLC2");
			Assert.Equal(new[] { "Extra", "Kept", "Press" }, plc2.Items.Select(i => i.Name));
			Assert.Same(kept, plc2.GetNormalItem("Kept"));
			Assert.False(kept.Enable);
			Assert.Equal("T0", plc2.GetNormalItem("Extra").Items.Single().Name);
		}

		[Fact]
		public void ScanCycleChangeReachesTagsAndDefaults()
		{
			TagConfig config = new TagConfig();
			Machine plc2 = ItemsFixture.GetMachine(config, "Station1.PLC2");
			Tag one = AddTag(plc2, DataType.Float, "One");
			Tag two = AddTag(plc2, DataType.String, "Two");
			// Only tags on scan cycle 1 follow the table's 1-to-3 mapping; Two, on cycle 2, keeps
			// its value.
			two.TagParameter.ScanCycle = 2;
			// Changed is cleared here so the assert below shows that the scan cycle change itself
			// marks the configuration.
			config.Changed = false;
			ChangedScanCycleValueTable table = new ChangedScanCycleValueTable();
			table.Add(1, 3);
			config.ChangesScanCycle(table);
			Assert.Equal(3, one.TagParameter.ScanCycle);
			Assert.Equal(2, two.TagParameter.ScanCycle);
			Assert.True(config.Changed);
			try
			{
				// The shared defaults are changed and written to the user defaults file; finally
				// maps 3 back to 1 and deletes the file and its backup so other tests see the
				// shipped defaults.
				DefaultParameter.ChangesScanCycle(table);
				Assert.Equal(3, DefaultParameter.GetDefaultParameter(DataType.Bit).ScanCycle);
				dv.DefaultValues saved = (dv.DefaultValues)ConfigSerializer.Deserialize(typeof(dv.DefaultValues), ItemsFixture.UserDefaultsFile);
				Assert.Equal(3, saved.Bit.ScanCycle);
				Assert.Equal(3, saved.Double.ScanCycle);
			}
			finally
			{
				ChangedScanCycleValueTable back = new ChangedScanCycleValueTable();
				back.Add(3, 1);
				DefaultParameter.ChangesScanCycle(back);
				ItemsFixture.DeleteWithBackup(ItemsFixture.UserDefaultsFile);
			}
		}

		[Fact]
		public void DefaultParametersAreEditedAndSaved()
		{
			TagParameter defaults = DefaultParameter.GetDefaultParameter(DataType.Float);
			// A clone of the shared defaults is kept so finally can copy them back, since new tags
			// read from the object GetDefaultParameter returns.
			TagParameter original = (TagParameter)defaults.Clone();
			TagParameter edited = (TagParameter)defaults.Clone();
			edited.SetValue("EngineeringUnit", "l/min");
			edited.SetValue("Simulation", "SIN");
			try
			{
				edited.CopyTo(defaults);
				DefaultParameter.Save();
				dv.DefaultValues saved = (dv.DefaultValues)ConfigSerializer.Deserialize(typeof(dv.DefaultValues), ItemsFixture.UserDefaultsFile);
				Assert.Equal("l/min", saved.Float.EngineeringUnit);
				Assert.Equal(dv.eAnalogSimulation.SIN, saved.Float.Simulation);
				// A tag built after the save takes the edited default.
				Assert.Equal("l/min", new Tag(null, "New", DataType.Float).TagParameter.GetValue("EngineeringUnit"));
			}
			finally
			{
				original.CopyTo(defaults);
				ItemsFixture.DeleteWithBackup(ItemsFixture.UserDefaultsFile);
			}
		}

		[Fact]
		public void RangesFollowTheSignalConditionAndTheOtherLimit()
		{
			TagParameter param = (TagParameter)DefaultParameter.GetDefaultParameter(DataType.SignedWord).Clone();
			// 300 is accepted at first; after the switch to Binary8Bit, HighInstrumentRange is
			// limited to 255, so the same value is refused with Max 255.
			param.SetValue("HighInstrumentRange", 300);
			param.SetValue("SignalCondition", SignalConditionType.Binary8Bit);
			Assert.Equal(255, Assert.Throws<InvalidRangeException>(() => param.SetValue("HighInstrumentRange", 300)).Max);
			// LowEU may not exceed HighEU: with HighEU at 50, 60 is refused with Max 50, and 20 is
			// stored and returned as 20.0.
			param.SetValue("HighEU", 50);
			Assert.Equal(50, Assert.Throws<InvalidRangeException>(() => param.SetValue("LowEU", 60)).Max);
			Assert.Equal(20.0, param.SetValue("LowEU", 20));
		}
	}
}
