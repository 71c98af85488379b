/*
 * Declares the sequential, ANSI-marshalled record layouts that ProEasyAPI copies out of native
 * buffers, and the sheet-type selector it passes to the symbol-sheet calls. ProEasyAPI steps
 * through record arrays by Marshal.SizeOf of these types, so field order, field widths and inline
 * string sizes here fix where each record sits in the buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace DalmeVik.Config.ProEasy
{
	#region C-API Field Structs
	
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
	public struct NPX_MachineInformation
	{
		/// <summary>
		/// ByValTStr with SizeConst 66 places 66 bytes inline; the text read back ends at the first
		/// null within them.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=66)]
		public string						MachineName;	
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=66)]
		public string						ProtoclDriverDLLName;
	};
	
	
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
	public struct NPX_NPXInformation
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=APIConstant.MAX_PATH_LENZ)]
		public string						NPXFilePath;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=APIConstant.MAX_NPX_TITLE_LENZ)]
		public string						Title;
		public byte							Major;
		public byte							Minor;
		public byte							Provisional;
		public uint							CompileTime;
		public uint							NPJBuildNumber;
		public uint							NodeCount;
		public uint							GlobalConstCount;
	}
	
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
	public struct NPX_NodeInformation
	{
		/// <summary>
		/// The marshalled size is 80 bytes: bytes 0 to 6 hold the three numbers, NodeName takes 7
		/// to 72, and three padding bytes align MachineCount at 76.
		/// </summary>
		public uint							IPAdr;
		public ushort						LocalNumber;
		public byte							NodeType;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=66)]
		public string						NodeName;
		public int							MachineCount;
	};

	
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
	public struct NPX_ProtoclDriverInformation
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=APIConstant.MAX_PROTOCOL_DRIVERNAME_LENZ)]
		public string			ProtoclDriverName;	
	};

	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
	public struct NPX_SymbolInformation
	{
		public UInt16						AppKind;
		public UInt16						DataCount;
		public uint							SizeOf;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=APIConstant.MAX_SYMBOLNAME_LENZ)]
		public string						SymbolName;
		/// <summary>
		/// These private bytes add three bytes after each string, shifting DeviceAddress and the
		/// record size; removing them would change the stride used when reading arrays.
		/// </summary>
		private byte						Dummy1_1;
		private byte						Dummy1_2;
		private byte						Dummy1_3;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=APIConstant.MAX_DEVICEADDRESS_LENZ)]
		public string						DeviceAddress;
		private byte						Dummy2_1;
		private byte						Dummy2_2;
		private byte						Dummy2_3;
	};
	
	
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
	public struct NPX_SymbolSheetInformation
	{	
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=66)]
		public string						SymbolSheetName;
		/// <summary>
		/// One byte follows the 66-byte name, so each record is 67 bytes with no padding.
		/// </summary>
		public byte							SheetKind;
	};
	#endregion

	/// <summary>
	/// Passed to native calls as its int value; ALL equals Local | Global numerically.
	/// </summary>
	public enum NPX_SymbolSheetTypes
	{
		Local = 1,
		Global = 2,
		ALL = 3,
	}
}
