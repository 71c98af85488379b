/*
 * Tests ProEasyAPI's read calls against the sample project. List calls take a start index and a
 * count. Lookups by name raise a typed exception for each kind of unknown name. ChgSymbolToDevName
 * turns a symbol or device plus an offset into a device address. Exception messages come from an
 * error table keyed by code. Only ListsReadEveryRecord calls Initialize; the other tests call the
 * API directly.
 */
using System;
using System.Linq;
using DalmeVik.Config.ProEasy;
using Xunit;

namespace DalmeVik.Config.Tests
{
	/// <summary>
	/// ProEasyAPI over the ProEasy stand-in serving stubs/ProEasy/sample.npx (PROEASY_NPX).
	/// </summary>
	public class ProEasyApiTests
	{
		[Fact]
		public void ListsReadEveryRecord()
		{
			ProEasyAPI.Initialize();
			NPX_NPXInformation npx = ProEasyAPI.GetNPXInfo();
			Assert.Equal(1042u, npx.NPJBuildNumber);
			// NodeCount from the project record bounds the index range, so all three nodes are
			// read.
			NPX_NodeInformation[] nodes = ProEasyAPI.GetNodeInfosFromIndex(0, (int)npx.NodeCount);
			Assert.Equal(new[] { "Station1", "Panel2", "Panel3" }, nodes.Select(n => n.NodeName));
			// Only Panel2's type is compared with a named constant; the other two are checked as
			// raw bytes.
			Assert.Equal(new byte[] { 49, NodeTypeEX.NPX_NodeTypeEx_AGP, 0 }, nodes.Select(n => n.NodeType));
			Assert.Equal(new[] { "PLC1", "PLC2" }, ProEasyAPI.GetMachineInfosFromIndex("Station1", 0, nodes[0].MachineCount).Select(m => m.MachineName));
			// Two Local sheets against three under ALL means one of the sheets is not Local.
			Assert.Equal(2, ProEasyAPI.GetCountOfSymbolSheet("Station1", "PLC1", NPX_SymbolSheetTypes.Local));
			Assert.Equal(new[] { "Conveyor", "Alarms", "Common" }, ProEasyAPI.GetSymbolSheetInfos("Station1", "PLC1", NPX_SymbolSheetTypes.ALL, 0, 3).Select(s => s.SymbolSheetName));
			int count = ProEasyAPI.GetCountOfSymbolMember("Station1.PLC1", "Conveyor");
			// count + 1 because the sheet itself comes first as a SymbolSheet entry: five members
			// plus the sheet give the six names.
			NPX_SymbolInformationEX[] symbols = ProEasyAPI.GetSymbolInformationEX("Station1.PLC1", "Conveyor", count + 1);
			Assert.Equal(new[] { "Conveyor", "Start", "Speed", "Count", "Motor", "Label" }, symbols.Select(s => s.SymbolName));
			Assert.Equal(ProEasyDataType.SymbolSheet, symbols[0].AppKind);
			Assert.Equal("Parts counted", symbols[3].Comment);
			Assert.Equal(12u, symbols[4].SizeOf);
			Assert.Equal("D0400", symbols[5].DeviceAddress);
			// A symbol without a comment reads back as null.
			Assert.Null(symbols[5].Comment);
		}

		[Fact]
		public void LookupsByNameFindOrRaiseTheirException()
		{
			Assert.Equal(NodeTypeEX.NPX_NodeTypeEx_AGP, ProEasyAPI.GetNodeInfoFromNodeName("Panel2").NodeType);
			Assert.Equal("EtherLink.dll", ProEasyAPI.GetMachineInfoFromMachineName("Station1", "PLC2").ProtoclDriverDLLName);
			Assert.Throws<NodeNotFoundException>(() => ProEasyAPI.GetNodeInfoFromNodeName("Nowhere"));
			// An unknown node in the dotted machine path raises NodeNotFoundException, not
			// MachineNotFoundException.
			Assert.Throws<NodeNotFoundException>(() => ProEasyAPI.GetCountOfSymbolMember("Nowhere.PLC1", "Conveyor"));
			Assert.Throws<MachineNotFoundException>(() => ProEasyAPI.GetMachineInfoFromMachineName("Station1", "PLC9"));
			Assert.Throws<InvalidSymbolOrDeviceException>(() => ProEasyAPI.GetSymbolInformationEX("Station1.PLC1", "Conveyor.Nothing", 1));
		}

		[Fact]
		public void ChgSymbolToDevNameAddsTheOffset()
		{
			// Conveyor.Count plus an offset of 3 gives D0205, so the symbol itself is at D0202;
			// the lower-case d0099 plus 1 carries over to D0100.
			Assert.Equal("D0205", ProEasyAPI.ChgSymbolToDevName("Station1.PLC1", "Conveyor.Count", 3, ProEasyDataType.UnsignedDWord));
			Assert.Equal("D0100", ProEasyAPI.ChgSymbolToDevName("Station1.PLC1", "d0099", 1, ProEasyDataType.SignedWord));
			Assert.Throws<InvalidSymbolOrDeviceException>(() => ProEasyAPI.ChgSymbolToDevName("Station1.PLC1", "Conveyor.Nothing", 0, ProEasyDataType.Bit));
		}

		[Fact]
		public void MessageComesFromTheErrorTable()
		{
			// A wrapped foreign exception gets the generic text, a known code gets its table text,
			// and an unlisted code such as -5 shows the number.
			Assert.Equal("An unknown error occurred.", new DalmeVikException(new Exception("disk")).Message);
			Assert.Equal("The name holds no known machine.", new MachineNotFoundException(ProEasyAPI.TERRCODE_NAMEPARSER_MACHINE_NOTING).Message);
			Assert.Contains("-5", new ProEasyException(-5).Message);
		}
	}
}
