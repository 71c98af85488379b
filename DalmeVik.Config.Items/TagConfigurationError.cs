/*
 * Defines the verification results an ItemManager carries instead of exceptions. The abstract base
 * keeps the source item and a numeric code, and by default it turns the code into text through
 * ProEasyAPI.EasyLoadErrorMessage each time Message is read. Most subclasses do nothing but fix
 * one ConfigErrorCodes constant. The Invalid*Error group is different: each one builds the
 * matching Invalid*Exception from its own arguments, takes its code from that exception and
 * overrides Message with the exception's text.
 */
using DalmeVik.Config.ProEasy;

namespace DalmeVik.Config.Items
{
	/// <summary>
	/// A verification result kept on an item as its Error or Warning, not thrown. Source is the
	/// item it belongs to; Message is the text of ErrorCode.
	/// </summary>
	public abstract class TagConfigurationError
	{
		private ItemManager _Source;
		/// <summary>
		/// The code is set once through the constructor and its private setter, so it cannot change
		/// afterwards, while Source has a public setter and can be moved to another item.
		/// </summary>
		private int _ErrorCode;

		protected TagConfigurationError(ItemManager source, int errorCode)
		{
			this.Source = source;
			this.ErrorCode = errorCode;
		}

		public ItemManager Source
		{
			get { return _Source; }
			set { _Source = value; }
		}

		public int ErrorCode
		{
			get { return _ErrorCode; }
			private set { _ErrorCode = value; }
		}

		public virtual string Message
		{
			// Looked up anew on every read, with no caching; InvalidValueError and its subclasses
			// never reach this lookup because they override Message.
			get { return ProEasyAPI.EasyLoadErrorMessage(ErrorCode); }
		}
	}

	public class NodeTypeNotEqualError : TagConfigurationError
	{
		public NodeTypeNotEqualError(ItemManager source) : base(source, ConfigErrorCodes.TERRCODE_OPC_TOOL_NODETYPE_NOT_EQUAL) { }
	}
	public class NodeNotFoundError : TagConfigurationError
	{
		public NodeNotFoundError(ItemManager source) : base(source, ConfigErrorCodes.TERRCODE_OPC_TOOL_NODE_NOT_FOUND) { }
	}
	public class MachineNotFoundError : TagConfigurationError
	{
		public MachineNotFoundError(ItemManager source) : base(source, ConfigErrorCodes.TERRCODE_OPC_TOOL_MACHINE_NOT_FOUND) { }
	}
	public class SymbolSheetNotFoundError : TagConfigurationError
	{
		public SymbolSheetNotFoundError(ItemManager source) : base(source, ConfigErrorCodes.TERRCODE_OPC_TOOL_SYMBOLSHEET_NOT_FOUND) { }
	}
	public class SymbolNotFoundError : TagConfigurationError
	{
		public SymbolNotFoundError(ItemManager source) : base(source, ConfigErrorCodes.TERRCODE_OPC_TOOL_SYMBOL_NOT_FOUND) { }
	}
	public class DeviceAddressNotEqualError : TagConfigurationError
	{
		public DeviceAddressNotEqualError(ItemManager source) : base(source, ConfigErrorCodes.TERRCODE_OPC_TOOL_DEVICEADDRESS_NOT_EQUAL) { }
	}
	public class InvalidDeviceAddressError : TagConfigurationError
	{
		public InvalidDeviceAddressError(ItemManager source) : base(source, ConfigErrorCodes.TERRCODE_OPC_TOOL_INVALID_DEVICEADDRESS) { }
	}
	public class NameNotEqualError : TagConfigurationError
	{
		public NameNotEqualError(ItemManager source) : base(source, ConfigErrorCodes.TERRCODE_OPC_TOOL_NOTEQUAL_NAME) { }
	}
	public class DataTypeNotEqualError : TagConfigurationError
	{
		public DataTypeNotEqualError(ItemManager source) : base(source, ConfigErrorCodes.TERRCODE_OPC_TOOL_NOTEQUAL_DATATYPE) { }
	}
	public class DataCountNotEqualError : TagConfigurationError
	{
		public DataCountNotEqualError(ItemManager source) : base(source, ConfigErrorCodes.TERRCODE_OPC_TOOL_NOTEQUAL_DATACOUNT) { }
	}
	public class DataCountRangeError : TagConfigurationError
	{
		public DataCountRangeError(ItemManager source) : base(source, ConfigErrorCodes.TERRCODE_OPC_TOOL_DATACOUNT_RANGE) { }
	}
	public class DuplicateNameError : TagConfigurationError
	{
		public DuplicateNameError(ItemManager source) : base(source, ConfigErrorCodes.TERRCODE_OPC_TOOL_DUPLICATE_NAME) { }
	}
	public class NPXGroupArrayError : TagConfigurationError
	{
		public NPXGroupArrayError(ItemManager source) : base(source, ConfigErrorCodes.TERRCODE_OPC_TOOL_NPX_GROUPARRAY) { }
	}
	public class CacheRecordCountError : TagConfigurationError
	{
		public CacheRecordCountError(ItemManager source) : base(source, ConfigErrorCodes.TERRCODE_OPC_TOOL_TAGS_COUNT_OVER) { }
	}
	public class CacheSizeError : TagConfigurationError
	{
		public CacheSizeError(ItemManager source) : base(source, ConfigErrorCodes.TERRCODE_OPC_TOOL_TAGS_SIZE_OVER) { }
	}

	/// <summary>
	/// A parameter value outside its rule. The message is the one of the matching
	/// Invalid*Exception, so both read the same.
	/// </summary>
	public class InvalidValueError : TagConfigurationError
	{
		/// <summary>
		/// Kept only for its Message; its ErrorCode has already been copied to the base by the time
		/// the constructor body runs.
		/// </summary>
		private InvalidValueException _Exception;

		/// <summary>
		/// Public form for the generic case: it builds a plain InvalidValueException and chains to
		/// the protected constructor.
		/// </summary>
		public InvalidValueError(ItemManager source, string paramName, object value)
			: this(source, new InvalidValueException(paramName, value)) { }

		/// <summary>
		/// Protected so each subclass can pass its own exception type. exception must not be null,
		/// because its ErrorCode is read in the base call before the body stores it.
		/// </summary>
		protected InvalidValueError(ItemManager source, InvalidValueException exception)
			: base(source, exception.ErrorCode)
		{
			_Exception = exception;
		}

		public override string Message
		{
			// This is whatever text the wrapped exception composed from the parameter name, the
			// value and any bounds or characters given to it.
			get { return _Exception.Message; }
		}
	}
	public class InvalidEnumError : InvalidValueError
	{
		public InvalidEnumError(ItemManager source, string paramName, object value)
			: base(source, new InvalidEnumException(paramName, value)) { }
	}
	public class InvalidNumericError : InvalidValueError
	{
		public InvalidNumericError(ItemManager source, string paramName, object value)
			: base(source, new InvalidNumericException(paramName, value)) { }
	}
	public class InvalidRangeError : InvalidValueError
	{
		/// <summary>
		/// min and max are only handed to the exception for its text; nothing is compared here,
		/// since ValidNumericValue.Verify has already done that before such an error is made.
		/// </summary>
		public InvalidRangeError(ItemManager source, string paramName, object value, double min, double max)
			: base(source, new InvalidRangeException(paramName, value, min, max)) { }
	}
	public class InvalidLengthError : InvalidValueError
	{
		public InvalidLengthError(ItemManager source, string paramName, object value, double min, double max)
			: base(source, new InvalidLengthException(paramName, value, min, max)) { }
	}
	public class InvalidCharError : InvalidValueError
	{
		/// <summary>
		/// invalidChars is passed on as the same array reference, for the exception's message.
		/// </summary>
		public InvalidCharError(ItemManager source, string paramName, object value, char[] invalidChars)
			: base(source, new InvalidCharException(paramName, value, invalidChars)) { }
	}
	public class InvalidNumericFormatError : InvalidValueError
	{
		public InvalidNumericFormatError(ItemManager source, string paramName, object value)
			: base(source, new InvalidNumericFormatException(paramName, value)) { }
	}
	public class InvalidDecimalDigitsError : InvalidValueError
	{
		public InvalidDecimalDigitsError(ItemManager source, string paramName, object value)
			: base(source, new InvalidDecimalDigitsException(paramName, value)) { }
	}
	/// <summary>
	/// GELT is the half-open range min &lt;= value &lt; max, which matches the branch of
	/// ValidNumericValue.Verify for an inclusive minimum and an exclusive maximum.
	/// </summary>
	public class InvalidRangeGELTError : InvalidValueError
	{
		public InvalidRangeGELTError(ItemManager source, string paramName, object value, double min, double max)
			: base(source, new InvalidRangeGELTException(paramName, value, min, max)) { }
	}
	/// <summary>
	/// GTLE is min &lt; value &lt;= max, the branch of ValidNumericValue.Verify for an exclusive
	/// minimum and an inclusive maximum.
	/// </summary>
	public class InvalidRangeGTLEError : InvalidValueError
	{
		public InvalidRangeGTLEError(ItemManager source, string paramName, object value, double min, double max)
			: base(source, new InvalidRangeGTLEException(paramName, value, min, max)) { }
	}
}
