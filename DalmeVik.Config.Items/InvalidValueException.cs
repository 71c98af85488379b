/*
 * Defines validation exceptions that record the parameter name and the rejected value, and each
 * pass their own error code to DalmeVikException. InvalidValueException and the subclasses that do
 * not override Message use the base message as a format string: {0} is the parameter title and {1}
 * is the value text. The range and character exceptions instead format a message loaded for
 * ErrorCode, showing the bounds or the list of offending characters and leaving out the value.
 * ParamName, Value, Min, Max and InvalidChars are set only in constructors, through private
 * setters.
 */
using System;
using System.Text;

namespace DalmeVik.Config.Items
{
	#region InvalidValueExceptions.etc
	public class InvalidValueException : DalmeVikException
	{
		private object _Value;
		private string _ParamName;
		/// <summary>
		/// The public constructor always uses the generic invalid-value code. Subclasses pick their
		/// own code through the protected constructor.
		/// </summary>
		public InvalidValueException(string paramName, object value) :
			base(ConfigErrorCodes.TERRCODE_OPC_TOOL_INVALIDVALUE)
		{
			this.ParamName = paramName;
			this.Value = value;
		}
		protected InvalidValueException(string paramName, object value, int errorCode) :
			base(errorCode)
		{
			this.ParamName = paramName;
			this.Value = value;
		}
		/// <summary>
		/// The getter never returns null, because a stored null comes back as an empty string.
		/// </summary>
		public string ParamName
		{
			get
			{
				if (_ParamName == null)
				{
					return string.Empty;
				}
				return _ParamName;
			}
			private set
			{
				_ParamName = value;
			}
		}
		/// <summary>
		/// An empty name gives an empty title. Otherwise the "ParamName" resource is formatted with
		/// the name, so a name of "Rate" replaces {0} in that resource text with "Rate".
		/// </summary>
		protected string ParamTitle
		{
			get
			{
				string paramName = this.ParamName;
				string paramTitle = null;
				if (!string.IsNullOrEmpty(paramName))
				{
					paramTitle = string.Format(this.GetStringResource("ParamName"), paramName);
				}
				else
				{
					paramTitle = string.Empty;
				}
				return paramTitle;
			}
		}
		public object Value
		{
			get
			{
				return _Value;
			}
			private set
			{
				_Value = value;
			}
		}
		public override string Message
		{
			get
			{
				// A null Value becomes an empty string, so {1} still has text to format.
				string valueName = this.Value != null ? this.Value.ToString() : string.Empty;
				return string.Format(base.Message, this.ParamTitle, valueName);
			}
		}
	 
		/// <summary>
		/// typeof is fixed to InvalidValueException, so every subclass reads from this class's
		/// resource set, not its own.
		/// </summary>
		protected string GetStringResource(string name)
		{
			return ConfigResourceManager.GetString(typeof(InvalidValueException), name);
		}
	}

	/// <summary>
	/// This class and the following two-argument subclasses change only the error code and reuse
	/// the base Message formatting.
	/// </summary>
	public class InvalidEnumException : InvalidValueException
	{
		public InvalidEnumException(string paramName, object value) :
			base(paramName, value, ConfigErrorCodes.TERRCODE_OPC_TOOL_INVALID_ENUM)
		{
		}
	}
	public class InvalidNumericException : InvalidValueException
	{
		public InvalidNumericException(string paramName, object value) :
			base(paramName, value, ConfigErrorCodes.TERRCODE_OPC_TOOL_INVALID_NUMERIC)
		{
		}
	}
	public class InvalidRangeException : InvalidValueException
	{
		private double _Min;
		private double _Max;
		public InvalidRangeException(string paramName, object value, double min, double max) :
			base(paramName, value, ConfigErrorCodes.TERRCODE_OPC_TOOL_INVALID_RANGE)
		{
			this.Min = min;
			this.Max = max;
		}
		protected InvalidRangeException(string paramName, object value, double min, double max, int errorCode) :
			base(paramName, value, errorCode)
		{
			this.Min = min;
			this.Max = max;
		}
		public double Min
		{
			get
			{
				return _Min;
			}
			private set
			{
				_Min = value;
			}
		}
		public double Max
		{
			get
			{
				return _Max;
			}
			private set
			{
				_Max = value;
			}
		}
		/// <summary>
		/// {0} is the title, {1} is Min and {2} is Max. Convert.ToString(double) uses the current
		/// culture, so 0.5 may print as "0,5".
		/// </summary>
		public override string Message
		{
			get
			{
				
				return string.Format(ProEasy.ProEasyAPI.EasyLoadErrorMessage(ErrorCode),
					ParamTitle,
					Convert.ToString(Min),
					Convert.ToString(Max));
			}
		}
	}
	/// <summary>
	/// The range-based subclasses differ only in the error code, which selects a different loaded
	/// message text for the same Min and Max arguments.
	/// </summary>
	public class InvalidRangeGELTException : InvalidRangeException
	{
		public InvalidRangeGELTException(string paramName, object value, double min, double max) :
			base(paramName, value, min, max, ConfigErrorCodes.TERRCODE_OPC_TOOL_INVALID_RANGE_GE_LT)
		{
		}
	}
	public class InvalidRangeGTLEException : InvalidRangeException
	{
		public InvalidRangeGTLEException(string paramName, object value, double min, double max) :
			base(paramName, value, min, max, ConfigErrorCodes.TERRCODE_OPC_TOOL_INVALID_RANGE_GT_LE)
		{
		}
	}
	public class InvalidLengthException : InvalidRangeException
	{
		public InvalidLengthException(string paramName, object value, double min, double max) :
			base(paramName, value, min, max, ConfigErrorCodes.TERRCODE_OPC_TOOL_INVALID_LENGHT)
		{
		}
	}
	public class InvalidCharException : InvalidValueException
	{
		private char[] _InvalidChars;
		public InvalidCharException(string paramName, object value, char[] invalidChars) :
			base(paramName, value, ConfigErrorCodes.TERRCODE_OPC_TOOL_INVALID_CHAR)
		{
			this.InvalidChars = invalidChars;
		}
		public char[] InvalidChars
		{
			get
			{
				// This fallback means the getter never returns null, so Message can loop over the
				// array without a null check.
				if (_InvalidChars == null)
				{
					return new char[] { };
				}
				return _InvalidChars;
			}
			private set
			{
				_InvalidChars = value;
			}
		}
		public override string Message
		{
			get
			{
				StringBuilder message = new StringBuilder();
				char[] invalidChars = this.InvalidChars;
				// The characters are joined with single spaces and no trailing space. For example,
				// '<', '>' and '&' give "< > &", and an empty array gives "".
				for (int i = 0; i < invalidChars.Length; i++)
				{
					message.Append(invalidChars[i]);
					if (i < invalidChars.Length - 1)
					{
						message.Append(" ");
					}
				}
				return string.Format(ProEasy.ProEasyAPI.EasyLoadErrorMessage(ErrorCode), ParamTitle, message.ToString());
			}
		}
	}
	public class InvalidNumericFormatException : InvalidValueException
	{
		public InvalidNumericFormatException(string paramName, object value) :
			base(paramName, value, ConfigErrorCodes.TERRCODE_OPC_TOOL_INVALID_NUMERIC_FORMAT)
		{
		}
	}
	public class InvalidDecimalDigitsException : InvalidValueException
	{
		public InvalidDecimalDigitsException(string paramName, object value) :
			base(paramName, value, ConfigErrorCodes.TERRCODE_OPC_TOOL_INVALID_DECIMAL_DIGITS)
		{
		}
	}
	#endregion InvalidValueExceptions.etc
}
