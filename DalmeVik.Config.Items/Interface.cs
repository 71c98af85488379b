/*
 * Declares the enums and interfaces that describe configuration items. The enums cover tag kinds
 * and levels, data types, item kinds, verification outcomes, node kinds, symbol sheet scope,
 * simulation modes and analog signal conditioning. ITag ties them together: it carries a DataType
 * and a read-only TagParameter. The analog, digital and string parameter interfaces each repeat a
 * SimulationType setting next to their own fields, and IAnalogTagParameter also uses
 * SignalConditionType.
 */
using System;
using System.Xml.Serialization;
using DalmeVik.Config.OpcConfiguration;

namespace DalmeVik.Config.Items
{
	#region Enums

	#region TagType
	/// <summary>
	/// The values are fixed at 0 to 4, so their stored integers do not change if members are
	/// reordered.
	/// </summary>
	public enum TagType
	{
		None = 0,
		AnalogTag = 1,
		DigitalTag = 2,
		StringTag = 3,
		TagGroup = 4
	}
	#endregion

	#region TagLevel
	/// <summary>
	/// TagX->TagX+1->TagX+2->TagX+3
	/// </summary>
	public enum TagLevel
	{
		Level0,
		Level1,
		Level2,
		Level3
	}
	#endregion

	#region DataType
	/// <summary>
	/// The scalar kinds run from 0 to 12, and Group stands apart from that sequence at 0x8000.
	/// </summary>
	public enum DataType
	{
		None=0,
		Bit=1,
		SignedWord=2,
		UnsignedWord=3,
		HEXWord=4,
		BCDWord=5,
		SignedDWord=6,
		UnsignedDWord=7,
		HEXDWord=8,
		BCDDWord=9,
		Float=10,
		Double=11,
		String=12,
		Group=0x8000,
	}
	#endregion

	#region ItemType
	/// <summary>
	/// No values are given, so members number from None = 0 in declaration order. Inserting a
	/// member shifts the integer of every member after it.
	/// </summary>
	public enum ItemType
	{
		None,				
		Root,
		NodeCategory,
		Node,
		Machine,
		SymbolSheet,
		TagGroup,
		TagGroupWithSymbol,
		TagWithDevice,
		TagWithSymbol,
	}
	#endregion

	#region ItemVerificationResult
	/// <summary>
	/// This enum and NPXVerificationResult also number implicitly from 0 in declaration order.
	/// </summary>
	public enum ItemVerificationResult
	{
		Normal,
		SucceededError,
		Error
	}

	public enum NPXVerificationResult
	{
		Equal,
		FileNotEqual,
		BuildNumberNotEqual
	}
	#endregion

	#region NodeType
	/// <summary>
	/// The values are explicit and not contiguous, so casting an arbitrary int can produce an
	/// unnamed NodeType. Enum.IsDefined tells such values apart from named ones.
	/// </summary>
	public enum NodeType
	{
		ProServerEX = 0,
		AGP = 1,
		GP = 2,
		WinGP = 3,
		GP4X = 33,
		ST6X = 49,
		SP5X=129,
	}
	#endregion

	#region SymbolSheetType
	/// <summary>
	/// Local,
	/// Global,
	/// </summary>
	public enum SymbolSheetType
	{
		/// <summary>
		/// Numbering starts at 1, so default(SymbolSheetType) is 0, which names no member.
		/// </summary>
		Local = 1,
		Global = 2,
	}
	#endregion

	#region SimulationType
	public enum SimulationType
	{
		None=0,
		Increment=1,
		Random=2,
		SIN=3,
		COS=4,
		CSV=5
	}

	#endregion

	#region SignalConditionType
	/// <summary>
	/// Analog Tag
	///  Signal Condition
	/// </summary>
	[Serializable()]
	public enum SignalConditionType
	{
		/// <summary> 
		/// null
		/// </summary>
		None = 0,
		/// <summary>
		/// 8 Bit Binary 
		/// </summary>
		[XmlEnum("8Bit Binary")]
		Binary8Bit = 1,
		/// <summary> 
		/// 12 Bit Binary 
		/// </summary>
		[XmlEnum("12Bit Binary")]
		Binary12Bit = 2,
		/// <summary> 
		/// 13 Bit Binary 
		/// </summary>
		[XmlEnum("13Bit Binary")]
		Binary13Bit = 3,
		/// <summary> 
		/// 15 Bit Binary 
		/// </summary>
		[XmlEnum("15Bit Binary")]
		Binary15Bit = 4,
		/// <summary>
		/// XmlSerializer reads and writes "3BCD" and "4BCD" here instead of the member names. BCD,
		/// Linear and SQRT have no XmlEnum, so their XML text is the member name itself.
		/// </summary>
		[XmlEnum("3BCD")]
		BCD3 = 5,
		[XmlEnum("4BCD")]
		BCD4 = 6,
		/// <summary> 
		/// BCD 
		/// </summary>
		BCD = 7,
		/// <summary> 
		/// Linear
		/// </summary>
		Linear = 8,
		/// <summary> 
		/// Square Root 
		/// </summary>
		SQRT = 9,
	}
	#endregion

	#endregion

	#region Interfaces
	/// <summary>
	/// The interface itself does not check the range of SetProgressValue's int percent.
	/// </summary>
	public interface IProgressReport
	{
		void BeginProgress(string comment);
		void SetNextPhase(string comment);
		int GetProgressValue();
		void SetProgressValue(int percent);
		void EndProgress();
	}
	
	#region Symbols
	public interface ISymbol

	{
		string SymbolName
		{
			get;
			set;
		}
		/// <summary>
		/// Only a getter is declared, so implementations produce the full name themselves. Nothing
		/// here ties it to SymbolName.
		/// </summary>
		string FullSymbolName
		{
			get;
		}
	}
	#endregion

	#region ITag
	
	public interface ITag
	{
		string Name
		{
			get;
			set;
		}
		string Description
		{
			get;
			set;
		}
		string DeviceAddress
		{
			get;
			set;
		}
		DataType DataType
		{
			get;
			set;
		}
		ushort DataCount
		{
			get;
			set;
		}
		/// <summary>
		/// TagParameter and IsArray have no setters, and the interface does not say how IsArray
		/// relates to DataCount.
		/// </summary>
		TagParameter TagParameter
		{
			get;
		}
		bool IsArray
		{
			get;
		}
	}
	#endregion

	#region IAnalogTagParameter
	/// <summary>
	/// Analog Tag Parameter Interface
	/// </summary>
	public interface IAnalogTagParameter
	{
		SignalConditionType SignalCondition
		{
			get;
			set;
		}

		/// <summary>
		/// Nothing in the interface requires LowEU to be below HighEU, or LowInstrumentRange to be
		/// below HighInstrumentRange.
		/// </summary>
		double LowEU
		{
			get;
			set;
		}

		double HighEU
		{
			get;
			set;
		}

		ushort DecimalPoint
		{
			get;
			set;
		}

		string EngineeringUnit
		{
			get;
			set;
		}

		float DeadBand
		{
			get;
			set;
		}

		double LowInstrumentRange
		{
			get;
			set;
		}

		double HighInstrumentRange
		{
			get;
			set;
		}
		SimulationType Simulation
		{
			get;
			set;
		}
	}
	#endregion

	#region IDigitalTagParameter
	public interface IDigitalTagParameter
	{
		string OpenLabel
		{
			get;
			set;
		}
		string CloseLabel
		{
			get;
			set;
		}

		/// <summary>
		/// Inverse is a plain flag, and this interface does not define how it combines with
		/// OpenLabel and CloseLabel.
		/// </summary>
		bool Inverse
		{
			get;
			set;
		}
		SimulationType Simulation
		{
			get;
			set;
		}
	}
	#endregion

	#region IStringTagParameter
	public interface IStringTagParameter
	{
		bool NullTermination
		{
			get;
			set;
		}
		SimulationType Simulation
		{
			get;
			set;
		}

	}
	#endregion

	#endregion Interfaces
}
