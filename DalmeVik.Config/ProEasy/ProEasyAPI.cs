/*
 * Exposes ProEasy.dll functions to managed callers through P/Invoke, many of them through a public
 * overload of the same name. The record-returning wrappers allocate COM task memory for the native
 * outputs, call the native function, copy the filled records into managed structs and free every
 * buffer in a finally block. Most wrappers turn a nonzero native return code into a
 * ProEasyException subtype through ThrowException. The two node lookups switch the API
 * compatibility version to EX_1_30 around their native call only, keeping the prior version in the
 * static originalversion until it is restored. Exception messages are fetched from the DLL through
 * EasyLoadErrorMessage when they are read.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DalmeVik.Config.ProEasy
{
	public class ProEasyAPI
	{
		/// <summary>
		/// Private entry point; callers reach it through Initialize, which throws when it returns
		/// nonzero.
		/// </summary>
		[DllImport("ProEasy.dll")]
		static extern int EasyInit();

		/// <summary>
		/// Public and not wrapped, so its int result reaches the caller without being checked here.
		/// </summary>
		[DllImport("ProEasy.dll")]
		public static extern int EasyTermServer();	

		/// <summary>
		/// Writes a UTF-16 message for errorCode into the caller's StringBuilder;
		/// EasyLoadErrorMessage supplies one with a capacity of 1024 characters.
		/// </summary>
		[DllImport("ProEasy.dll", CharSet=CharSet.Unicode)]
		static extern bool EasyLoadErrorMessageExW(int errorCode, StringBuilder errorMessage);

		/// <summary>
		/// EntryPoint maps the managed name onto the native NPX_ export; the struct is written into
		/// a caller-allocated buffer passed as an IntPtr.
		/// </summary>
		[DllImport("ProEasy.dll", EntryPoint = "NPX_GetNPXInfo", CallingConvention = CallingConvention.StdCall)]
		static extern int GetNPXInfo(IntPtr npxInfo);

		/// <summary>
		/// This getter and the setter below manage the compatibility version used by the node
		/// lookups; the setter is also called with the saved original to restore it.
		/// </summary>
		[DllImport("ProEasy.dll",CallingConvention = CallingConvention.StdCall)]
		static extern int EasyGetAPICompatibilityVersion();

		[DllImport("ProEasy.dll",CallingConvention = CallingConvention.StdCall)]
		static extern int EasySetAPICompatibilityVersion(int proserverVersion);

		/// <summary>
		/// Outputs go to two caller-allocated buffers: room for maxCount records, and one int that
		/// receives how many were written.
		/// </summary>
		[DllImport("ProEasy.dll", EntryPoint = "NPX_GetNodeInfoFromIndex", CallingConvention = CallingConvention.StdCall)]
		static extern int GetNodeInfosFromIndex(uint nodeIndex, int maxCount, IntPtr nodeInfos, IntPtr getCount);

		[DllImport("ProEasy.dll", EntryPoint = "NPX_GetNodeInfoFromNodeName", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern int GetNodeInfoFromNodeName(string nodeName, IntPtr nodeInfo);

		[DllImport("ProEasy.dll", EntryPoint = "NPX_GetMachineInfoFromIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern int GetMachineInfosFromIndex(string nodeName, uint index, int maxCount, IntPtr machineInfos, IntPtr getCount);

		[DllImport("ProEasy.dll", EntryPoint = "NPX_GetMachineInfoFromMachineName", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		static extern int GetMachineInfoFromMachineName(string nodeName, string machineName, IntPtr machineInfo);

		/// <summary>
		/// The symbol-sheet type enum is marshalled as its underlying int value.
		/// </summary>
		[DllImport("ProEasy.dll", EntryPoint = "NPX_GetCountOfSymbolSheet", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern int GetCountOfSymbolSheet(string nodeName, string machineName, NPX_SymbolSheetTypes symbolSheetType, IntPtr symbolSheetCount);
	
		[DllImport("ProEasy.dll", EntryPoint = "NPX_GetSymbolSheetInfo", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		static extern int GetSymbolSheetInfos(string nodeName, string machineName, NPX_SymbolSheetTypes symbolSheetType, uint index, int maxCount, IntPtr symbolSheetInfos, IntPtr getCount);
		
		/// <summary>
		/// Declared without CharSet or CallingConvention, so the P/Invoke defaults apply: ANSI
		/// strings and the platform's default convention.
		/// </summary>
		[DllImport("ProEasy.dll", EntryPoint = "NPX_GetProtoclDriverInfo")]
		static extern int GetProtoclDriverInfo(string nodeName, string machineName, IntPtr protocolInfo);

		/// <summary>
		/// No EntryPoint is given, so these bind to exports with exactly these names; the DLL name
		/// differs from the others only in case, which Windows treats as the same file.
		/// </summary>
		[DllImport("ProEasy.DLL", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SizeOfSymbol(string nodeMachineName, string symbolName, IntPtr byteSize);
		
		[DllImport("ProEasy.DLL", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetCountOfSymbolMember(string nodeMachineName, string symbolName, IntPtr CountOfMember);

		[DllImport("ProEasy.DLL", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		static extern int GetSymbolInformation(string nodeMachineName, string symbolName, int maxCountOfSymbolMember, StringBuilder symbolSheetName, IntPtr symbolInformations, IntPtr getCount);

		/// <summary>
		/// Adds a comments output: a caller-allocated array of maxCount pointers, each read back as
		/// an ANSI string.
		/// </summary>
		[DllImport("ProEasy.DLL", EntryPoint = "NPX_GetSymbolInformationWithComment", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		static extern int GetSymbolInformationEX(string nodeMachineName, string symbolName, int maxCountOfSymbolMember, StringBuilder symbolSheetName, IntPtr symbolInformations, IntPtr getCount, IntPtr comments);

		[DllImport("ProEasy.DLL", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		static extern int ChgSymbolToDevName(string nodeName, string symbolName, StringBuilder deviceName, UInt16 offset, UInt16 appKind);	
				
		/// <summary>
		/// Public externs with no managed wrapper; their int results go straight to the caller.
		/// </summary>
		[DllImport("ProEasy.DLL", EntryPoint = "EasyGetDeviceAccessMaxFormAppkind", CallingConvention=CallingConvention.StdCall)]
		public static extern int GetDeviceAccessMaxFormAppkind(UInt16 wAppKind);

		[DllImport("ProEasy.DLL", EntryPoint = "EasySizeofBinData", CallingConvention=CallingConvention.StdCall)]
		public static extern int GetSizeofBinData(UInt16 wAppKind, UInt16 wCount);

		/// <summary>
		/// Holds the compatibility version in force before the first switch to EX_1_30, or NotSet
		/// when no switch is pending. It is static, so all callers share it, and it is not locked.
		/// </summary>
		static int originalversion = ProServerSupportVersion.NotSet;


		/// <summary>
		/// Native codes that ThrowException maps to specific exception subtypes; any other nonzero
		/// code becomes a plain ProEasyException.
		/// </summary>
		public static readonly int TERRCODE_PSIF_NOT_FIND_NODE_INFO		= -1062206947;
		public static readonly int TERRCODE_NAMEPARSER_NODE_NOTHING		= -1062206894;
		public static readonly int TERRCODE_NAMEPARSER_MACHINE_NOTING	= -1062206893;
		public static readonly int TERRCODE_NAMEPARSER_BAD_DEVICE		= -1062206891;

		public static void Initialize()
		{
			int result = EasyInit();
			if (result != 0)
			{
				ThrowException(result);
			}
		}
		/// <summary>
		/// Returns the DLL's text for an error code; ProEasyException.Message calls this on every
		/// read.
		/// </summary>
		public static string EasyLoadErrorMessage(int errorCode)
		{
			StringBuilder sb = new StringBuilder(1024);
			// The bool result is not examined, so the returned text is whatever the native call
			// left in the buffer.
			EasyLoadErrorMessageExW(errorCode, sb);
			return sb.ToString();
		}

		/// <summary>
		/// Reads one NPX_NPXInformation record. On a nonzero code ThrowException throws, so the
		/// default struct is never returned.
		/// </summary>
		public static NPX_NPXInformation GetNPXInfo()
		{
			IntPtr ptrNPXInfo = IntPtr.Zero;
			NPX_NPXInformation npxInfo = new NPX_NPXInformation();
			
			try
			{
				// Sized from the marshalled layout (Marshal.SizeOf), not the managed one, because
				// the native side writes the unmanaged form with its inline strings.
				ptrNPXInfo = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(NPX_NPXInformation)));

				int result = ProEasyAPI.GetNPXInfo(ptrNPXInfo);
				if (result != 0)
				{
					ThrowException(result);
				}

				npxInfo = (NPX_NPXInformation)Marshal.PtrToStructure(ptrNPXInfo, typeof(NPX_NPXInformation));
			}
			finally
			{
				// The check covers an allocation that threw before the pointer was assigned.
				if (ptrNPXInfo != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrNPXInfo);
				}
			}
			return npxInfo;
		}
		public static void SetAPICompatibilityVersionToEX130()
		{
			// Saves the original only when nothing is saved yet, so two switches without an UnSet
			// between them still restore the first value rather than EX_1_30.
			if (ProServerSupportVersion.NotSet == originalversion)
			{
				originalversion = EasyGetAPICompatibilityVersion();
			}
			// Sets EX_1_30 on every call, even when it is already set.
			EasySetAPICompatibilityVersion(ProServerSupportVersion.EX_1_30);
		}
		public static void UnSetAPICompatibilityVersion()
		{
			// Acts only after a switch; resetting to NotSet makes a repeated call a no-op.
			if (ProServerSupportVersion.NotSet != originalversion)
			{
				EasySetAPICompatibilityVersion(originalversion);
				originalversion = ProServerSupportVersion.NotSet;
			}
		}
		/// <summary>
		/// Returns as many node records as the native call reports writing, within a buffer sized
		/// for maxCount; the array is empty when the reported count is zero.
		/// </summary>
		public static NPX_NodeInformation[] GetNodeInfosFromIndex(uint nodeIndex, int maxCount)
		{
			IntPtr ptrNodeInfos = IntPtr.Zero;
			IntPtr ptrGetCount = IntPtr.Zero;
			NPX_NodeInformation[] nodeInfos = null;;
			
			try
			{
				int getCount = 0;

				// Example: with the 80-byte marshalled NPX_NodeInformation and maxCount 16, this
				// allocates 1280 bytes.
				ptrNodeInfos = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(NPX_NodeInformation)) * maxCount);
				ptrGetCount = Marshal.AllocCoTaskMem(Marshal.SizeOf(getCount));
				// The switch to EX_1_30 covers only this native call and is undone before the
				// result check, so throwing on an error code cannot leave it in place.
				SetAPICompatibilityVersionToEX130();
				int result = GetNodeInfosFromIndex(0, maxCount, ptrNodeInfos, ptrGetCount);
				UnSetAPICompatibilityVersion();
				if (result != 0)
				{
					ThrowException(result);
				}
		
				// The count written by the native side sizes the result array and bounds the copy
				// loop.
				getCount = (int)Marshal.PtrToStructure(ptrGetCount, typeof(int));
				nodeInfos = new NPX_NodeInformation[getCount];

				IntPtr pt = ptrNodeInfos;
				for (int i = 0; i < getCount; i++)
				{
					nodeInfos[i] = (NPX_NodeInformation)Marshal.PtrToStructure(pt, typeof(NPX_NodeInformation));
					// Steps by the marshalled record size, e.g. record i starts at base + i *
					// SizeOf.
					pt = (IntPtr)((long)pt + Marshal.SizeOf(typeof(NPX_NodeInformation)));
					
					// LT node types are reported to callers as AGP; see ConvertLTNodeTypeNPXtoOPC.
					nodeInfos[i].NodeType = ConvertLTNodeTypeNPXtoOPC(nodeInfos[i].NodeType);
				}
			}
			finally
			{
				// Both buffers are released on success and when ThrowException throws; each check
				// skips a buffer whose allocation never happened.
				if (ptrNodeInfos != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrNodeInfos);
				}
				if (ptrGetCount != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrGetCount);
				}
			}
			
			return nodeInfos;
		}
		/// <summary>
		/// Looks up a single node by name under the same EX_1_30 switch as the index lookup, with
		/// the same node-type mapping.
		/// </summary>
		public static NPX_NodeInformation GetNodeInfoFromNodeName(string nodeName)
		{
			IntPtr ptrNodeInfo = IntPtr.Zero;
			NPX_NodeInformation nodeInfo = new NPX_NodeInformation();
			try
			{
				ptrNodeInfo = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(NPX_NodeInformation)));
			
				SetAPICompatibilityVersionToEX130();
				int result = GetNodeInfoFromNodeName(nodeName, ptrNodeInfo);
				UnSetAPICompatibilityVersion();
				if (result != 0)
				{
					ThrowException(result);
				}

				nodeInfo = (NPX_NodeInformation)Marshal.PtrToStructure(ptrNodeInfo, typeof(NPX_NodeInformation));

				nodeInfo.NodeType = ConvertLTNodeTypeNPXtoOPC(nodeInfo.NodeType);
			}
			finally
			{
				if (ptrNodeInfo != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrNodeInfo);
				}
			}
			
			return nodeInfo;
		}
		/// <summary>
		/// Replaces only NPX_NodeTypeEx_LT with NPX_NodeTypeEx_AGP; any other byte passes through
		/// unchanged, so an AGP value stays AGP.
		/// </summary>
		static byte ConvertLTNodeTypeNPXtoOPC(byte nodetypeEX)
		{
			if (NodeTypeEX.NPX_NodeTypeEx_LT != nodetypeEX)
			{
				return nodetypeEX;
			}

			return NodeTypeEX.NPX_NodeTypeEx_AGP;
		}
		/// <summary>
		/// Uses the same buffer pattern as the node list, but without a compatibility switch or
		/// node-type mapping.
		/// </summary>
		public static NPX_MachineInformation[] GetMachineInfosFromIndex(string nodeName, uint index, int maxCount)
		{
			IntPtr ptrMachineInfos = IntPtr.Zero;
			IntPtr ptrGetCount = IntPtr.Zero;
			NPX_MachineInformation[] machineInfos = null;;
			try
			{
				int getCount = 0;

				// Each record marshals to 132 bytes (two 66-byte inline strings, byte-aligned), so
				// maxCount 10 reserves 1320 bytes.
				ptrMachineInfos = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(NPX_MachineInformation)) * maxCount);
				ptrGetCount = Marshal.AllocCoTaskMem(Marshal.SizeOf(getCount));

				int result = GetMachineInfosFromIndex(nodeName, 0, maxCount, ptrMachineInfos, ptrGetCount);
				if (result != 0)
				{
					ThrowException(result);
				}
	
				getCount = (int)Marshal.PtrToStructure(ptrGetCount, typeof(int));
				machineInfos = new NPX_MachineInformation[getCount];

				IntPtr pt = ptrMachineInfos;
				for (int i = 0; i < getCount; i++)
				{
					machineInfos[i] = (NPX_MachineInformation)Marshal.PtrToStructure(pt, typeof(NPX_MachineInformation));
					pt = (IntPtr)((long)pt + Marshal.SizeOf(typeof(NPX_MachineInformation)));
				}
			}
			finally
			{
				if (ptrMachineInfos != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrMachineInfos);
				}
				if (ptrGetCount != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrGetCount);
				}
			}
			
			return machineInfos;
		}
		/// <summary>
		/// Fills one machine record for a node name and machine name; the node and machine codes
		/// listed above surface as NodeNotFoundException or MachineNotFoundException.
		/// </summary>
		public static NPX_MachineInformation GetMachineInfoFromMachineName(string nodeName, string machineName)
		{

			IntPtr ptrMachineInfo = IntPtr.Zero;
			NPX_MachineInformation machineInfo = new NPX_MachineInformation();
			try
			{
				ptrMachineInfo = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(NPX_MachineInformation)));
				int result = GetMachineInfoFromMachineName(nodeName, machineName, ptrMachineInfo);
				if (result != 0)
				{
					ThrowException(result);
				}

				machineInfo = (NPX_MachineInformation)Marshal.PtrToStructure(ptrMachineInfo, typeof(NPX_MachineInformation));
			}
			finally
			{
				if (ptrMachineInfo != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrMachineInfo);
				}
			}
			
			return machineInfo;
		}
		/// <summary>
		/// Returns the number of symbol sheets of the given type, read from a one-int output
		/// buffer.
		/// </summary>
		public static int GetCountOfSymbolSheet(string nodeName, string machineName, NPX_SymbolSheetTypes symbolSheetType)
		{
			IntPtr ptrSymbolSheetCount = IntPtr.Zero;;
			int SymbolSheetCount = 0;
			try
			{
				ptrSymbolSheetCount = Marshal.AllocCoTaskMem(Marshal.SizeOf(SymbolSheetCount));
				int result = GetCountOfSymbolSheet(nodeName, machineName, symbolSheetType, ptrSymbolSheetCount);
				if (result != 0)
				{
					ThrowException(result);
				}

				SymbolSheetCount = (int)Marshal.PtrToStructure(ptrSymbolSheetCount, typeof(int));
	
			}
			finally
			{
				if (ptrSymbolSheetCount != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrSymbolSheetCount);
				}
			}
			return SymbolSheetCount;
		}
		/// <summary>
		/// index is passed to the native call unchanged. Each record is 67 bytes (a 66-byte name
		/// plus SheetKind), so maxCount 4 reserves 268 bytes.
		/// </summary>
		public static NPX_SymbolSheetInformation[] GetSymbolSheetInfos(string nodeName, string machineName, NPX_SymbolSheetTypes symbolSheetType, uint index, int maxCount)
		{
			IntPtr ptrSymbolSheetInfos = IntPtr.Zero;
			IntPtr ptrGetCount = IntPtr.Zero;
			NPX_SymbolSheetInformation[] symbolSheetInfos = null;;
			try
			{
				int getCount = 0;

				ptrSymbolSheetInfos = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(NPX_SymbolSheetInformation)) * maxCount);
				ptrGetCount = Marshal.AllocCoTaskMem(Marshal.SizeOf(getCount));

				int result = GetSymbolSheetInfos(nodeName, machineName, symbolSheetType, index, maxCount, ptrSymbolSheetInfos, ptrGetCount);
				if (result != 0)
				{
					ThrowException(result);
				}
	
				getCount = (int)Marshal.PtrToStructure(ptrGetCount, typeof(int));
				symbolSheetInfos = new NPX_SymbolSheetInformation[getCount];

				IntPtr pt = ptrSymbolSheetInfos;
				for (int i = 0; i < getCount; i++)
				{
					symbolSheetInfos[i] = (NPX_SymbolSheetInformation)Marshal.PtrToStructure(pt, typeof(NPX_SymbolSheetInformation));
					pt = (IntPtr)((long)pt + Marshal.SizeOf(typeof(NPX_SymbolSheetInformation)));
				}
			}
			finally
			{
				if (ptrSymbolSheetInfos != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrSymbolSheetInfos);
				}
				if (ptrGetCount != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrGetCount);
				}
			}
			return symbolSheetInfos;
		}

		/// <summary>
		/// Unlike the other lookups, a nonzero code does not throw; the default struct comes back
		/// with ProtoclDriverName null.
		/// </summary>
		public static NPX_ProtoclDriverInformation GetProtoclDriverInfo(string nodeName, string machineName)
		{
			IntPtr ptrProtocolInfo = IntPtr.Zero;
			NPX_ProtoclDriverInformation protocolInfo = new NPX_ProtoclDriverInformation();
			try
			{
				ptrProtocolInfo = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(NPX_ProtoclDriverInformation)));

				int result = GetProtoclDriverInfo(nodeName, machineName, ptrProtocolInfo);
				if (result == 0)
				{
					protocolInfo = (NPX_ProtoclDriverInformation)Marshal.PtrToStructure(ptrProtocolInfo, typeof(NPX_ProtoclDriverInformation));
				}
			}
			finally
			{
				if (ptrProtocolInfo != IntPtr.Zero)		{
					Marshal.FreeCoTaskMem(ptrProtocolInfo);
				}
			}
			return protocolInfo;
		}
	
		/// <summary>
		/// Returns the byte size reported for a symbol, read from a one-int output buffer; nonzero
		/// codes throw.
		/// </summary>
		public static int SizeOfSymbol(string nodeMachineName, string symbolName)
		{
			IntPtr ptrByteSize = IntPtr.Zero;
			int byteSize = 0;
			try
			{
				ptrByteSize = Marshal.AllocCoTaskMem(Marshal.SizeOf(byteSize));
				int result = SizeOfSymbol(nodeMachineName, symbolName, ptrByteSize);
				if (result != 0)
				{
					ThrowException(result);
				}
	
				byteSize = (int)Marshal.PtrToStructure(ptrByteSize, typeof(int));
			}
			finally
			{
				if (ptrByteSize != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrByteSize);
				}
			}

			return byteSize;
		}
		/// <summary>
		/// Returns the member count reported for a symbol, using the same one-int pattern as
		/// SizeOfSymbol.
		/// </summary>
		public static int GetCountOfSymbolMember(string nodeMachineName, string symbolName)
		{
			IntPtr ptrCountOfSymbolMember = IntPtr.Zero;
			int countOfsymbolMember = 0;
			try
			{
				ptrCountOfSymbolMember = Marshal.AllocCoTaskMem(Marshal.SizeOf(countOfsymbolMember));
				int result = GetCountOfSymbolMember(nodeMachineName, symbolName, ptrCountOfSymbolMember);
				if (result != 0)
				{
					ThrowException(result);
				}
	
				countOfsymbolMember = (int)Marshal.PtrToStructure(ptrCountOfSymbolMember, typeof(int));
			}
			finally
			{
				if (ptrCountOfSymbolMember != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrCountOfSymbolMember);
				}
			}
			
			return countOfsymbolMember;
		}
		/// <summary>
		/// Reads the member records of a symbol into a buffer sized for maxCount. The record size
		/// depends on MAX_SYMBOLNAME_LENZ and MAX_DEVICEADDRESS_LENZ plus the two three-byte runs
		/// in NPX_SymbolInformation.
		/// </summary>
		public static NPX_SymbolInformation[] GetSymbolInformation(string nodeMachineName, string symbolName, int maxCount)
		{
			IntPtr ptrSymbolInformations = IntPtr.Zero;
			IntPtr ptrGetCount = IntPtr.Zero;
			NPX_SymbolInformation[] symbolInformations = null;;
			try
			{
				StringBuilder symbolSheetName = new StringBuilder(66);

				int getCount = 0;

				ptrSymbolInformations = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(NPX_SymbolInformation)) * maxCount);
				ptrGetCount = Marshal.AllocCoTaskMem(Marshal.SizeOf(getCount));

				int result = GetSymbolInformation(nodeMachineName, symbolName, maxCount, symbolSheetName, ptrSymbolInformations, ptrGetCount);
				if (result != 0)
				{
					ThrowException(result);
				}
				getCount = (int)Marshal.PtrToStructure(ptrGetCount, typeof(int));
				symbolInformations = new NPX_SymbolInformation[getCount];

				IntPtr pt = ptrSymbolInformations;
				for (int i = 0; i < getCount; i++)
				{
					symbolInformations[i] = (NPX_SymbolInformation)Marshal.PtrToStructure(pt, typeof(NPX_SymbolInformation));
					pt = (IntPtr)((long)pt + Marshal.SizeOf(typeof(NPX_SymbolInformation)));					
				}
			}
			finally
			{
				if (ptrSymbolInformations != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrSymbolInformations);
				}
				if (ptrGetCount != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrGetCount);
				}
			}
			return symbolInformations;

		}
		/// <summary>
		/// Works like GetSymbolInformation but pairs each record with its comment text in an
		/// NPX_SymbolInformationEX.
		/// </summary>
		public static NPX_SymbolInformationEX[] GetSymbolInformationEX(string nodeMachineName, string symbolName, int maxCount)
		{
			
			IntPtr ptrSymbolInformations = IntPtr.Zero;
			IntPtr ptrGetCount = IntPtr.Zero;
			IntPtr ptrComments = IntPtr.Zero;
			NPX_SymbolInformationEX[] symbolInformations = null;;
			try
			{
				StringBuilder symbolSheetName = new StringBuilder(66);

				int getCount = 0;

				// The record buffer uses NPX_SymbolInformation's size because the native side
				// writes plain records; the comments arrive in a separate array.
				ptrSymbolInformations = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(NPX_SymbolInformation)) * maxCount);
				ptrGetCount = Marshal.AllocCoTaskMem(Marshal.SizeOf(getCount));
				// One pointer slot per record: with 8-byte pointers and maxCount 10 this is 80
				// bytes, with 4-byte pointers 40.
				ptrComments = Marshal.AllocCoTaskMem(IntPtr.Size * maxCount);
				
				int result = GetSymbolInformationEX(nodeMachineName, symbolName, maxCount, symbolSheetName, ptrSymbolInformations, ptrGetCount, ptrComments);
				if (result != 0)
				{
					ThrowException(result);
				}

				getCount = (int)Marshal.PtrToStructure(ptrGetCount, typeof(int));
				symbolInformations = new NPX_SymbolInformationEX[getCount];

				IntPtr pt = ptrSymbolInformations;
				IntPtr commentsPt = ptrComments;
				for (int i = 0; i < getCount; i++)
				{
					// Reads slot i of the pointer array. Marshal.PtrToStringAnsi returns null for
					// a null pointer, so a missing comment becomes null.
					IntPtr comment = (IntPtr)Marshal.PtrToStructure(commentsPt, typeof(IntPtr));
					symbolInformations[i] = new NPX_SymbolInformationEX((NPX_SymbolInformation)Marshal.PtrToStructure(pt, typeof(NPX_SymbolInformation)), Marshal.PtrToStringAnsi(comment));
					pt = (IntPtr)((long)pt + Marshal.SizeOf(typeof(NPX_SymbolInformation)));
					// Advances one pointer width, in step with the record pointer above.
					commentsPt = (IntPtr)((long)commentsPt + IntPtr.Size);
				}
			}
			finally
			{
				if (ptrSymbolInformations != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrSymbolInformations);
				}
				if (ptrGetCount != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrGetCount);
				}
				if (ptrComments != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ptrComments);
				}
			}
			return symbolInformations;
		}
		
		/// <summary>
		/// Converts a symbol name, offset and appKind into the device name written by the native
		/// call; a nonzero code throws.
		/// </summary>
		public static string ChgSymbolToDevName(string nodeName, string symbolName, UInt16 offset, UInt16 appKind)
		{
			// The capacity matches the DeviceAddress field size used in NPX_SymbolInformation.
			StringBuilder deviceName = new StringBuilder(APIConstant.MAX_DEVICEADDRESS_LENZ);
			
			int result = ChgSymbolToDevName(nodeName, symbolName, deviceName, offset, appKind);
			if (result != 0)
			{
				ThrowException(result);
			}
			
			return deviceName.ToString();
		}

		/// <summary>
		/// Every path throws. The two node codes both give NodeNotFoundException, the machine and
		/// bad-device codes get their own subtypes, and anything else gives ProEasyException.
		/// </summary>
		static void ThrowException(int result)
		{
			if (result == TERRCODE_PSIF_NOT_FIND_NODE_INFO)
			{
				throw new NodeNotFoundException(result);
			}
			else if (result == TERRCODE_NAMEPARSER_NODE_NOTHING)
			{
				throw new NodeNotFoundException(result);
			}
			else if (result == TERRCODE_NAMEPARSER_MACHINE_NOTING)
			{
				throw new MachineNotFoundException(result);
			}
			else if (result == TERRCODE_NAMEPARSER_BAD_DEVICE)
			{
				throw new InvalidSymbolOrDeviceException(result);
			}

			throw new ProEasyException(result);
		}
	}

	/// <summary>
	/// Carries a native error code. Its Message is fetched from ProEasy.dll each time it is read,
	/// so the text comes from the DLL rather than the constructor.
	/// </summary>
	public class ProEasyException : DalmeVikException
	{
		public ProEasyException(int errorCode)
			: base(errorCode){}
		public override string Message
		{
			get
			{
				return ProEasyAPI.EasyLoadErrorMessage(ErrorCode);
			}
		}
	}
	/// <summary>
	/// These subtypes add nothing but their type, which lets callers catch node, machine and symbol
	/// failures apart from other ProEasy errors.
	/// </summary>
	public class NodeNotFoundException : ProEasyException
	{
		public NodeNotFoundException(int errorCode)
			: base(errorCode){}
	}
	public class MachineNotFoundException : ProEasyException
	{
		public MachineNotFoundException(int errorCode)
			: base(errorCode){}
	}
	public class InvalidSymbolOrDeviceException : ProEasyException
	{
		public InvalidSymbolOrDeviceException(int errorCode)
			: base(errorCode){}
	}

	
}
