/*
 * Holds the parameter sets attached to tags: an abstract base with the data type and scan cycle,
 * and three sealed subclasses for analog, string and digital tags. Each subclass converts to and
 * from two schema shapes: the DefaultValue types through its constructor and GetSerializationData,
 * and the TagConfig types through SetTagParameter and SetXmlAttribute. The base handles parameters
 * by name through reflection: ValidClass supplies the names and the ValidValue rule for each,
 * VerifyParameter runs that rule, and SetValue converts and assigns. Verify(item) turns the first
 * validation exception into a TagConfigurationError for the given item.
 */
using System;
using System.Reflection;

using DalmeVik.Config.OpcConfiguration;
using xml = DalmeVik.Config.Xml;
using schema = DalmeVik.Config.Schemas;


namespace DalmeVik.Config.Items
{
	public abstract class TagParameter : ICloneable
	{
		DataType _DataType;

		/// <summary>
		/// Defaults to 1 when no schema data sets it.
		/// </summary>
		ushort _ScanCycle = 1;

		protected TagParameter(DataType dataType)
		{
			DataType = dataType;
		}

		public DataType DataType
		{
			get { return _DataType; }
			private set { _DataType = value; }
		}

		public ushort ScanCycle
		{
			get { return _ScanCycle; }
			set { _ScanCycle = value; }
		}


		/// <summary>
		/// With verify set, the value returned by the rule replaces the input before assignment. A
		/// name with no public instance property, or a null value, returns the value without
		/// assigning anything. Enums go through Enum.ToObject, for example an int 2 becomes the
		/// enum member with value 2; other types go through Convert.ChangeType, for example a
		/// double 5.0 becomes ushort 5, and 70000 into a ushort throws OverflowException.
		/// </summary>
		object SetValue(string name, object value, bool verify)
		{
			if (verify)
			{
				value = VerifyParameter(name, value);
			}

			PropertyInfo pi = GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
			if (pi == null)
				return value;

			if (value == null)
				return value;

			Type propType = pi.PropertyType;
			if (propType != value.GetType())
			{
				// Detects enum property types, whose direct base type is System.Enum.
				if (propType.BaseType == typeof(Enum))
				{
					value = Enum.ToObject(propType, value);
				}
				else
				{
					value = System.Convert.ChangeType(value, propType);
				}
			}

			pi.SetValue(this, value, null);

			return value;
		}

		public object SetValue(string name, object value)
		{
			return SetValue(name, value, true);
		}

		public object GetValue(string name)
		{
			// Reads the public instance property with this exact name on the runtime type.
			return GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public).GetValue(this, null);
		}

		/// <summary>
		/// Verifies this set first, so an invalid source throws before anything is copied. Values
		/// are then assigned without verification; a name the target type lacks is skipped by
		/// SetValue's property lookup, so the target can be a different subclass.
		/// </summary>
		public void CopyTo(TagParameter copyParam)
		{
			Verify();

			foreach (string name in GetParamNames())
			{
				object value = GetValue(name);
				copyParam.SetValue(name, value, false);
			}
		}

		/// <summary>
		/// Subclasses return their DefaultValue schema object; the base has none.
		/// </summary>
		internal virtual object GetSerializationData()
		{
			return null;
		}

		/// <summary>
		/// Checks every name from ValidClass and throws the first validation exception; the
		/// converted values returned by the rules are discarded.
		/// </summary>
		public void Verify()
		{
			foreach (string name in GetParamNames())
			{
				VerifyParameter(name, GetValue(name));
			}
		}

		/// <summary>
		/// Only the first failing parameter is reported, because Verify stops at the first throw.
		/// Returns null when all parameters pass; exception types not caught here propagate to the
		/// caller.
		/// </summary>
		internal TagConfigurationError Verify(ItemManager item)
		{
			TagConfigurationError error = null;
			try
			{
				Verify();
			}
			catch (InvalidEnumException ex)
			{
				error = new InvalidEnumError(item, ex.ParamName, ex.Value);
			}
			catch (InvalidNumericException ex)
			{
				error = new InvalidNumericError(item, ex.ParamName, ex.Value);
			}
			catch (InvalidLengthException ex)
			{
				error = new InvalidLengthError(item, ex.ParamName, ex.Value, ex.Min, ex.Max);
			}
			catch (InvalidRangeGELTException ex)
			{
				error = new InvalidRangeGELTError(item, ex.ParamName, ex.Value, ex.Min, ex.Max);
			}
			catch (InvalidRangeGTLEException ex)
			{
				error = new InvalidRangeGTLEError(item, ex.ParamName, ex.Value, ex.Min, ex.Max);
			}
			catch (InvalidRangeException ex)
			{
				error = new InvalidRangeError(item, ex.ParamName, ex.Value, ex.Min, ex.Max);
			}
			catch (InvalidCharException ex)
			{
				error = new InvalidCharError(item, ex.ParamName, ex.Value, ex.InvalidChars);
			}
			catch (InvalidNumericFormatException ex)
			{
				error = new InvalidNumericFormatError(item, ex.ParamName, ex.Value);
			}
			catch (InvalidDecimalDigitsException ex)
			{
				error = new InvalidDecimalDigitsError(item, ex.ParamName, ex.Value);
			}
			catch (InvalidValueException ex)
			{
				error = new InvalidValueError(item, ex.ParamName, ex.Value);
			}
			return error;
		}

		/// <summary>
		/// Range rules are cloned before a bound is replaced from this instance, so the rule held
		/// by ValidClass is not changed for other parameter sets. Other rule types are returned as
		/// obtained.
		/// </summary>
		public ValidValue GetValidValue(string paramName)
		{
			ValidValue valid = ValidClass.GetValidValue(this, paramName);
			if (valid is ValidRangeLow)
			{
				ValidRangeLow low = valid.Clone() as ValidRangeLow;
				if (low.IsMaxValueItemAvailable)
					low.ReplaceMaxValue(this);
				valid = low;
			}
			else if (valid is ValidRangeHigh)
			{
				ValidRangeHigh high = valid.Clone() as ValidRangeHigh;
				if (high.IsMinValueItemAvailable)
					high.ReplaceMinValue(this);
				valid = high;
			}
			return valid;
		}

		public string[] GetParamNames()
		{
			return ValidClass.GetParamNames(this);
		}

		/// <summary>
		/// The returned value may differ from the input, and the private SetValue assigns it in
		/// place of the input.
		/// </summary>
		public object VerifyParameter(string paramName, object value)
		{
			return GetValidValue(paramName).Verify(value);
		}

		internal virtual void SetXmlAttribute(System.Xml.XmlElement element)
		{
		}

		/// <summary>
		/// The current scan cycle is the lookup key; for example, with a table mapping 1 to 5, a
		/// scan cycle of 1 becomes 5 and true is returned, while 2 is left alone and false is
		/// returned. True is returned even if the mapped value equals the old one.
		/// </summary>
		internal bool ChangesScanCycle(ChangedScanCycleValueTable chagedValues)
		{
			if (chagedValues == null)
				return false;
			ushort newScanCycle;
			if (!chagedValues.TryGetValue(ScanCycle, out newScanCycle))
				return false;

			ScanCycle = newScanCycle;
			return true;
		}

		/// <summary>
		/// MemberwiseClone is shallow; the string fields in the subclasses are shared, which is
		/// harmless because strings are immutable.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}

	public sealed class AnalogTagParameter : TagParameter, IAnalogTagParameter
	{
		double _LowEU;

		/// <summary>
		/// Together with _LowEU at 0 this gives a default engineering range of 0 to 100.
		/// </summary>
		double _HighEU = 100;

		ushort _DecimalPoint;

		string _EngineeringUnit;

		float _DeadBand;

		SignalConditionType _SignalCondition;

		double _LowInstrumentRange;

		/// <summary>
		/// With _LowInstrumentRange at 0 the default instrument range is also 0 to 100.
		/// </summary>
		double _HighInstrumentRange = 100;

		SimulationType _Simulation;

		internal AnalogTagParameter(DataType type)
			: base(type)
		{
		}

		/// <summary>
		/// A null section leaves every field at its default, including a scan cycle of 1. Enums are
		/// mapped with DefaultValueEnumRelation, which serves the defaults-file schema.
		/// </summary>
		internal AnalogTagParameter(DataType dataType, schema.DefaultValue.tAnalogParam param)
			: base(dataType)
		{
			if (param == null)
				return;

			LowEU = param.LowEU;
			HighEU = param.HighEU;
			DecimalPoint = param.DecimalPoint;
			EngineeringUnit = param.EngineeringUnit;
			DeadBand = param.DeadBand;
			SignalCondition = DefaultValueEnumRelation.ToToolSignalCondition(param.SignalCondition);
			LowInstrumentRange = param.LowInstrumentRange;
			HighInstrumentRange = param.HighInstrumentRange;
			Simulation = DefaultValueEnumRelation.ToToolSimulation(param.Simulation);
			ScanCycle = param.ScanCycle;
		}

		internal override object GetSerializationData()
		{
			schema.DefaultValue.tAnalogParam param = new schema.DefaultValue.tAnalogParam()
			{
				LowEU = LowEU,
				HighEU = HighEU,
				DecimalPoint = DecimalPoint,
				EngineeringUnit = EngineeringUnit,
				DeadBand = DeadBand,
				SignalCondition = DefaultValueEnumRelation.ToSchmaSignalCondition(SignalCondition),
				LowInstrumentRange = LowInstrumentRange,
				HighInstrumentRange = HighInstrumentRange,
				Simulation = DefaultValueEnumRelation.ToSchmaAnalogSimulation(Simulation),
				ScanCycle = ScanCycle
			};
			return param;
		}

		internal override void SetXmlAttribute(System.Xml.XmlElement element)
		{
			// Convert.ToString of a double follows the current culture, unlike DeadBand below.
			element.SetAttribute("LowEU", Convert.ToString(LowEU));
			element.SetAttribute("HighEU", Convert.ToString(HighEU));
			element.SetAttribute("DecimalPoint", DecimalPoint.ToString());
			element.SetAttribute("EngineeringUnit", EngineeringUnit);

			// A new NumberFormatInfo uses "." as the decimal separator regardless of culture; with
			// "F" and one digit, 2.5 is written "2.5" and 3 is written "3.0".
			System.Globalization.NumberFormatInfo format = new System.Globalization.NumberFormatInfo();
			format.NumberDecimalDigits = 1;
			element.SetAttribute("DeadBand", DeadBand.ToString("F", format));
			schema.TagConfig.eSignalCondition signalCondition = TagConfigEnumRelation.ToSchmaSignalCondition(SignalCondition);
			element.SetAttribute("SignalCondition", schema.TagConfig.TagConfigEnumInfo.ToString(signalCondition));
			element.SetAttribute("LowInstrumentRange", Convert.ToString(LowInstrumentRange));
			element.SetAttribute("HighInstrumentRange", Convert.ToString(HighInstrumentRange));
			schema.TagConfig.eAnalogSimulation simulation = TagConfigEnumRelation.ToSchmaAnalogSimulation(Simulation);
			element.SetAttribute("Simulation", schema.TagConfig.TagConfigEnumInfo.ToString(simulation));
			element.SetAttribute("ScanCycle", ScanCycle.ToString());
		}

		/// <summary>
		/// Uses TagConfigEnumRelation because the tag configuration schema has its own enum types,
		/// separate from the defaults-file enums used in the constructor.
		/// </summary>
		internal void SetTagParameter(schema.TagConfig.tAnalogTag tTag)
		{
			LowEU = tTag.LowEU;
			HighEU = tTag.HighEU;
			DecimalPoint = tTag.DecimalPoint;
			EngineeringUnit = tTag.EngineeringUnit;
			DeadBand = tTag.DeadBand;
			SignalCondition = TagConfigEnumRelation.ToToolSignalCondition(tTag.SignalCondition);
			LowInstrumentRange = tTag.LowInstrumentRange;
			HighInstrumentRange = tTag.HighInstrumentRange;
			Simulation = TagConfigEnumRelation.ToToolSimulation(tTag.Simulation);
			ScanCycle = tTag.ScanCycle;
		}

		public SignalConditionType SignalCondition
		{
			get { return _SignalCondition; }
			set { _SignalCondition = value; }
		}

		public double LowInstrumentRange
		{
			get { return _LowInstrumentRange; }
			set { _LowInstrumentRange = value; }
		}

		public double HighInstrumentRange
		{
			get { return _HighInstrumentRange; }
			set { _HighInstrumentRange = value; }
		}

		public double LowEU
		{
			get { return _LowEU; }
			set { _LowEU = value; }
		}

		public double HighEU
		{
			get { return _HighEU; }
			set { _HighEU = value; }
		}

		public ushort DecimalPoint
		{
			get { return _DecimalPoint; }
			set { _DecimalPoint = value; }
		}

		public string EngineeringUnit
		{
			get { return _EngineeringUnit; }
			set { _EngineeringUnit = value; }
		}

		public float DeadBand
		{
			get { return _DeadBand; }
			set { _DeadBand = value; }
		}

		public SimulationType Simulation
		{
			get { return _Simulation; }
			set { _Simulation = value; }
		}
	}

	public sealed class StringTagParameter : TagParameter, IStringTagParameter
	{
		bool _NullTermination;

		SimulationType _Simulation;

		internal StringTagParameter()
			: base(DataType.String)
		{
		}

		/// <summary>
		/// The data type is always String; a null section keeps the field defaults.
		/// </summary>
		internal StringTagParameter(schema.DefaultValue.tStringParam param)
			: base(DataType.String)
		{
			if (param == null)
				return;

			NullTermination = param.NullTermination;
			Simulation = DefaultValueEnumRelation.ToToolSimulation(param.Simulation);
			ScanCycle = param.ScanCycle;
		}

		internal override object GetSerializationData()
		{
			schema.DefaultValue.tStringParam param = new schema.DefaultValue.tStringParam()
			{
				NullTermination = NullTermination,
				Simulation = DefaultValueEnumRelation.ToSchmaStringSimulation(Simulation),
				ScanCycle = ScanCycle
			};
			return param;
		}

		internal override void SetXmlAttribute(System.Xml.XmlElement element)
		{
			// The string simulation enum is a separate schema type from the analog and digital
			// ones.
			schema.TagConfig.eStringSimulation simulation = TagConfigEnumRelation.ToSchmaStringSimulation(Simulation);
			element.SetAttribute("Simulation", schema.TagConfig.TagConfigEnumInfo.ToString(simulation));
			element.SetAttribute("NullTermination", System.Xml.XmlConvert.ToString(NullTermination));
			element.SetAttribute("ScanCycle", ScanCycle.ToString());
		}

		internal void SetTagParameter(schema.TagConfig.tStringTag tTag)
		{
			Simulation = TagConfigEnumRelation.ToToolSimulation(tTag.Simulation);
			NullTermination = tTag.NullTermination;
			ScanCycle = tTag.ScanCycle;
		}

		public bool NullTermination
		{
			get { return _NullTermination; }
			set { _NullTermination = value; }
		}

		public SimulationType Simulation
		{
			get { return _Simulation; }
			set { _Simulation = value; }
		}
	}

	public sealed class DigitalTagParameter : TagParameter, IDigitalTagParameter
	{
		string _OpenLabel;

		string _CloseLabel;

		bool _Inverse;

		SimulationType _Simulation;

		internal DigitalTagParameter()
			: base(DataType.Bit)
		{
		}

		/// <summary>
		/// The data type is always Bit; a null section keeps the field defaults.
		/// </summary>
		internal DigitalTagParameter(schema.DefaultValue.tDigitalParam param)
			: base(DataType.Bit)
		{
			if (param == null)
				return;

			OpenLabel = param.OpenLabel;
			CloseLabel = param.CloseLabel;
			// Inverse is stored as a schema enum and converted to a bool here; ToSchmaInverse
			// reverses it when saving.
			Inverse = DefaultValueEnumRelation.ToToolInverse(param.Inverse);
			Simulation = DefaultValueEnumRelation.ToToolSimulation(param.Simulation);
			ScanCycle = param.ScanCycle;
		}

		internal override object GetSerializationData()
		{
			schema.DefaultValue.tDigitalParam param = new schema.DefaultValue.tDigitalParam()
			{
				OpenLabel = OpenLabel,
				CloseLabel = CloseLabel,
				Inverse = DefaultValueEnumRelation.ToSchmaInverse(Inverse),
				Simulation = DefaultValueEnumRelation.ToSchmaDigitalSimulation(Simulation),
				ScanCycle = ScanCycle
			};
			return param;
		}

		internal override void SetXmlAttribute(System.Xml.XmlElement element)
		{
			element.SetAttribute("OpenLabel", OpenLabel);
			element.SetAttribute("CloseLabel", CloseLabel);
			schema.TagConfig.eInverse inverse = TagConfigEnumRelation.ToSchmaInverse(Inverse);
			element.SetAttribute("Inverse", schema.TagConfig.TagConfigEnumInfo.ToString(inverse));
			schema.TagConfig.eDigitalSimulation simulation = TagConfigEnumRelation.ToSchmaDigitalSimulation(Simulation);
			element.SetAttribute("Simulation", schema.TagConfig.TagConfigEnumInfo.ToString(simulation));
			element.SetAttribute("ScanCycle", ScanCycle.ToString());
		}

		/// <summary>
		/// Fills this set from a tag configuration digital tag, mapping the schema enums to tool
		/// values through TagConfigEnumRelation.
		/// </summary>
		internal void SetTagParameter(schema.TagConfig.tDigitalTag tTag)
		{
			OpenLabel = tTag.OpenLabel;
			CloseLabel = tTag.CloseLabel;
			Inverse = TagConfigEnumRelation.ToToolInverse(tTag.Inverse);
			Simulation = TagConfigEnumRelation.ToToolSimulation(tTag.Simulation);
			ScanCycle = tTag.ScanCycle;
		}

		public string OpenLabel
		{
			get { return _OpenLabel; }
			set { _OpenLabel = value; }
		}

		public string CloseLabel
		{
			get { return _CloseLabel; }
			set { _CloseLabel = value; }
		}

		public bool Inverse
		{
			get { return _Inverse; }
			set { _Inverse = value; }
		}

		public SimulationType Simulation
		{
			get { return _Simulation; }
			set { _Simulation = value; }
		}
	}
}
