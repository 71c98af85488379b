/*
 * Holds the rules a parameter value must meet and checks values against them. Each rule is built
 * from one ValidValues schema element. Its Verify returns the value in normal form (a double, a
 * bool, a string or an enum number) or throws one of the Invalid*Exception types. ValidRangeLow
 * and ValidRangeHigh can take one bound from another parameter's value; ReplaceMaxValue or
 * ReplaceMinValue must run before their Verify, which refuses while that link is unresolved.
 * SwapTargetParameter keeps a table of alternate rules keyed by a condition value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

using DalmeVik.Config.Schemas;
using ValidValues = DalmeVik.Config.Schemas.ValidValues;
using DalmeVik.Config.Xml;

namespace DalmeVik.Config.Items
{
  /// <summary>
  /// Base of every rule. Name ties the rule to a parameter, DispOrder is stored for ordering, and
  /// the default Verify accepts any value unchanged.
  /// </summary>
  public abstract class ValidValue : ICloneable
  {
    private String _Name;
    private int _DispOrder;

    protected ValidValue(String name , int dispOrder)
    {
      this.Name = name;
      this.DispOrder = dispOrder;
    }

    public String Name
    {
      get
      {
        if (_Name == null)
        {
          return String.Empty;
        }
        return _Name;
      }
      private set { _Name = value; }
    }

    public String LocalName
    {
      get 
      {
        return Tag.GetLocalName(Name);
      }
    }

    public int DispOrder
    {
      get { return _DispOrder; }
      private set { _DispOrder = value; }
    }

    public virtual Object Verify(Object value)
    {
      return value;
    }

    public Object Clone()
    {
      // Shallow copy: reference fields such as ValidEnumValue's lists or ValidStringValue's char
      // array stay shared with the original. Assigning a new bound, as ReplaceMaxValue does,
      // replaces only the clone's own field.
      return this.MemberwiseClone();
    }
  }

  public class ValidNumericValue : ValidValue
  {
    private Type _DataType;
    protected Object _MinValue = null;
    protected Object _MaxValue = null;
    private bool _MinInclusive = true;
    private bool _MaxInclusive = true;

    /// <summary>
    /// The Exclusive flags change the inclusive defaults only when the schema marks them as
    /// specified; an unmarked bound stays inclusive.
    /// </summary>
    internal ValidNumericValue(ValidValues.tNumericType numericType)
      : base(numericType.Name, numericType.DispOrder)
    {
      // The XmlEnum name of the schema type member is used as a type name; GetType is called with
      // throwOnError true, so a name that does not resolve throws here rather than later in
      // InnerVerify.
      String fullEnumName = ConfigSerializer.GetXmlEnumAttributeName(numericType.Type);
      this.DataType = Type.GetType(fullEnumName, true);

      this.MinValue = numericType.MinValue;
      this.MaxValue = numericType.MaxValue;

      if (numericType.MinExclusiveSpecified)
      {
        this.MinInclusive = !numericType.MinExclusive;
      }

      if (numericType.MaxExclusiveSpecified)
      {
        this.MaxInclusive = !numericType.MaxExclusive;
      }
    }

    /// <summary>
    /// This constructor leaves both bounds unset, so the subclass must assign the ones it needs.
    /// </summary>
    protected ValidNumericValue(String name, ValidValues.eType type, int dispOrder)
      : base(name, dispOrder)
    {
      String fullEnumName = ConfigSerializer.GetXmlEnumAttributeName(type);
      this.DataType = Type.GetType(fullEnumName, true);
    }

    public virtual double MaxValue
    {
      // Unboxes the stored object, so it can only be read after a bound of type double has been
      // stored; IsMaxValueAvailable on ValidRangeLow tells whether one was.
      get { return (double)_MaxValue; }
      internal set { _MaxValue = value; }
    }

    public virtual double MinValue
    {
      get { return (double)_MinValue; }
      internal set { _MinValue = value; }
    }

    public Type DataType
    {
      get { return _DataType; }
      private set { _DataType = value; }
    }

    public bool MaxInclusive
    {
      get{ return _MaxInclusive; }
      protected set { _MaxInclusive = value; }
    }

    public bool MinInclusive
    {
      get{ return _MinInclusive; }
      protected set { _MinInclusive = value; }
    }

    protected string GetStringResource(string resourceName)
    {
      return ConfigResourceManager.GetString(this.GetType(), resourceName);
    }

    public override Object Verify(Object value)
    {
      double compareValue;
      String numString = Convert.ToString(value);
      double minLimit = MinValue;
      double maxLimit = MaxValue;

      // NumberStyles.Any with a null provider parses with the current culture and accepts signs,
      // group separators, currency symbols and exponents. A null value becomes an empty string
      // here, fails, and raises InvalidNumericException.
      if (!Double.TryParse(numString, System.Globalization.NumberStyles.Any, null, out compareValue))
      {
        throw new InvalidNumericException(this.LocalName , value);
      }

      // When both bounds are exclusive the last branch checks them; there is no message of its
      // own for that form, so the plain range error names the bounds.
      if (this.MinInclusive && this.MaxInclusive)
      {
        if (!(compareValue >= minLimit) ||
            !(compareValue <= maxLimit))
        {
          throw new InvalidRangeException(this.LocalName , value, minLimit, maxLimit);
        }
      }
      else if (this.MinInclusive)
      {
        if (!(compareValue >= minLimit) ||
            !(compareValue < maxLimit))
        {
          throw new InvalidRangeGELTException(this.LocalName , value, minLimit, maxLimit);
        }
      }
      else if (this.MaxInclusive)
      {
        // Example: with Min 0 exclusive and Max 100 inclusive, 0 throws InvalidRangeGTLEException,
        // while 0.5 and 100 pass.
        if (!(compareValue > minLimit) ||
            !(compareValue <= maxLimit))
        {
          throw new InvalidRangeGTLEException(this.LocalName , value, minLimit, maxLimit);
        }
      }
      else
      {
        if (!(compareValue > minLimit) ||
            !(compareValue < maxLimit))
        {
          throw new InvalidRangeException(this.LocalName , value, minLimit, maxLimit);
        }
      }
      
      // Runs only after the range passes, so a value that is both out of range and unfit for
      // DataType is reported as a range error.
      this.InnerVerify(compareValue);

      // Returns the parsed double, not the caller's object, so "1,000" comes back as 1000 under a
      // culture that uses ',' for grouping.
      return compareValue;
    }

    /// <summary>
    /// Checks the value against DataType by calling that type's Parse(String) through reflection on
    /// the double's string form. Any failure, such as "1.5" for an integer type or 70000 for Int16,
    /// is turned into InvalidNumericFormatException.
    /// </summary>
    internal virtual void InnerVerify(double value)
    {
      MethodInfo pInfo = this.DataType.GetMethod("Parse", new Type[] { typeof(String) });
      try
      {
        pInfo.Invoke(null, new Object[] { Convert.ToString(value) });
      }
      catch
      {
        throw new InvalidNumericFormatException(this.LocalName , value);
      }
    }
  }

  public class ValidFixedDecimalPoint : ValidNumericValue
  {
    private int _DecimalDigits;

    internal ValidFixedDecimalPoint(ValidValues.tFixedDecimalPointType fixedType)
      : base(fixedType)
    {
      // For float and double DecimalDigits stays 0, so the multiplier in InnerVerify is 1 and only
      // the plain type check runs.
      if (this.DataType != typeof(float) && this.DataType != typeof(double))
      {
        this.DecimalDigits = fixedType.DecimalDigits;
      }
    }

    public int DecimalDigits
    {
      get { return _DecimalDigits; }
      private set { _DecimalDigits = value; }
    }

    internal override void InnerVerify(double value)
    {
      // Scaling moves the allowed digits in front of the point. With DecimalDigits 1 and an
      // integer DataType, 12.5 becomes 125 and passes, while 12.55 becomes about 125.5, fails
      // Parse and is reported as InvalidDecimalDigitsException. A scaled value too large for the
      // type is reported the same way.
      double baseMultiplyValue = Math.Pow(10, DecimalDigits);
      value *= baseMultiplyValue;
      
      try
      {
        base.InnerVerify(value);
      }
      catch
      {
        throw new InvalidDecimalDigitsException(this.LocalName , this.DecimalDigits);
      }
    }
  }

  public class ValidRangeLow : ValidNumericValue
  {
    private String _MaxValueItem;

    internal ValidRangeLow(ValidValues.tRangeLowType rangeLowType)
      : base(rangeLowType.Name, rangeLowType.Type, rangeLowType.DispOrder)
    {
      this.MinValue = rangeLowType.MinValue;
      this.MaxValueItem = rangeLowType.MaxValueItem;

      if (rangeLowType.MinExclusiveSpecified)
      {
        this.MinInclusive = !rangeLowType.MinExclusive;
      }

      if (rangeLowType.MaxExclusiveSpecified)
      {
        this.MaxInclusive = !rangeLowType.MaxExclusive;
      }
    }

    /// <summary>
    /// True once a numeric upper bound exists, either from ReplaceMaxValue or from the setter
    /// below.
    /// </summary>
    public bool IsMaxValueAvailable
    {
      get { return _MaxValue != null; }
    }

    public bool IsMaxValueItemAvailable
    {
      get { return !String.IsNullOrEmpty(_MaxValueItem); }
    }

    public override double MaxValue
    {
      // Assigning a number clears the link to another parameter, so once this setter has run,
      // Verify passes its guard and ReplaceMaxValue does nothing on later calls.
      internal set
      {
        base.MaxValue = value;
        _MaxValueItem = null;
      }
    }

    public String MaxValueItem
    {
      get{ return _MaxValueItem; }
      private set { _MaxValueItem = value; }
    }

    public override object Verify(Object value)
    {
      // The upper bound is still a reference to another parameter and not yet a number, so no
      // range check is possible.
      if (this.IsMaxValueItemAvailable)
      {
        throw new DalmeVikException(new Exception(GetStringResource("HiLimitNotSet")));
      }
      return base.Verify(value);
    }

    /// <summary>
    /// Resolves the upper bound from the current value of the parameter named by MaxValueItem,
    /// whose rule must be a ValidRangeHigh. That parameter's value is used only if it fits its own
    /// type and lies strictly between this MinValue and that rule's MaxValue; otherwise the rule's
    /// MaxValue is used.
    /// </summary>
    public void ReplaceMaxValue(TagParameter tagParam)
    {
      if (IsMaxValueItemAvailable == false)
      {
        return;
      }

      ValidRangeHigh validRangeHigh
        = ValidClass.GetValidValue(tagParam, MaxValueItem) as ValidRangeHigh;
      double validLimit = validRangeHigh.MaxValue; //Base validValue MaxValue.
      double currentLimit =
        System.Convert.ToDouble(tagParam.GetValue(MaxValueItem));

      try
      {
        validRangeHigh.InnerVerify(currentLimit);
        // Example: with this MinValue 0 and the high rule's MaxValue 1000, a current high value of
        // 500 gives MaxValue 500. A value of 1200, or one of 0, gives 1000.
        if (currentLimit > this.MinValue && currentLimit < validLimit)
        {
          this.MaxValue = currentLimit;
        }
        else
        {
          this.MaxValue = validLimit;
        }
      }
      catch (InvalidNumericFormatException)
      {
        // A high value that does not parse for its type falls back to the rule's limit instead of
        // failing.
        this.MaxValue = validLimit;
      }
    }
  }

  public class ValidRangeHigh : ValidNumericValue
  {
    private String _MinValueItem;

    internal ValidRangeHigh(ValidValues.tRangeHighType rangeHighType)
      : base(rangeHighType.Name, rangeHighType.Type, rangeHighType.DispOrder)
    {
      // MinValue is deliberately not assigned here, because assigning it through the override
      // below would clear the link just stored.
      this.MinValueItem = rangeHighType.MinValueItem;
      this.MaxValue = rangeHighType.MaxValue;

      if (rangeHighType.MinExclusiveSpecified)
      {
        this.MinInclusive = !rangeHighType.MinExclusive;
      }

      if (rangeHighType.MaxExclusiveSpecified)
      {
        this.MaxInclusive = !rangeHighType.MaxExclusive;
      }
    }

    public bool IsMinValueAvailable
    {
      get { return _MinValue != null; }
    }

    public bool IsMinValueItemAvailable
    {
      get { return !String.IsNullOrEmpty(_MinValueItem); }
    }

    public override double MinValue
    {
      internal set
      {
        base.MinValue = value;
        _MinValueItem = null;
      }
    }

    public String MinValueItem
    {
      get { return _MinValueItem; }
      private set { _MinValueItem = value; }
    }

    public override object Verify(Object value)
    {
      if (this.IsMinValueItemAvailable)
      {
        throw new DalmeVikException(new Exception(GetStringResource("LowLimitNotSet")));
      }
      return base.Verify(value);
    }

    /// <summary>
    /// Mirror of ValidRangeLow.ReplaceMaxValue: the other parameter's current value becomes
    /// MinValue only if it fits its type and lies strictly between the low rule's MinValue and this
    /// MaxValue; otherwise the low rule's MinValue is used.
    /// </summary>
    public void ReplaceMinValue(TagParameter tagParam)
    {
      if (this.IsMinValueItemAvailable == false)
      {
        return;
      }

      ValidRangeLow validRangeLow = ValidClass.GetValidValue(tagParam, MinValueItem) as ValidRangeLow;
      double validLimit = validRangeLow.MinValue;
      double currentLimit =
        System.Convert.ToDouble(tagParam.GetValue(MinValueItem));

      try
      {
        validRangeLow.InnerVerify(currentLimit);
        if (currentLimit > validLimit && currentLimit < this.MaxValue)
        {
          this.MinValue = currentLimit;
        }
        else
        {
          this.MinValue = validLimit;
        }
      }
      catch (InvalidNumericFormatException)
      {
        this.MinValue = validLimit;
      }
    }
  }

  public class ValidBoolValue : ValidValue
  {
    internal ValidBoolValue(ValidValues.tBoolType boolType)
      : base(boolType.Name, boolType.DispOrder)
    {
    }

    public override object Verify(object value)
    {
      try
      {
        // Boolean.Parse accepts "true" or "false" in any case, with surrounding white space. A
        // null value throws inside the try as well, so it also ends as InvalidValueException.
        return Boolean.Parse(value.ToString());
      }
      catch
      {
        throw new InvalidValueException(this.LocalName , value);
      }
    }
  }

  public class ValidStringValue : ValidValue
  {
    private long _MinValue;
    private long _MaxValue;
    private char[] _InvalidChars;

    internal ValidStringValue(ValidValues.tStringType stringType)
      : base(stringType.Name, stringType.DispOrder)
    {
      _MinValue = stringType.MinValue;
      _MaxValue = stringType.MaxValue;

      String strInvalidChars = stringType.InvalidChars;
      if (!String.IsNullOrEmpty(strInvalidChars))
      {
        _InvalidChars = strInvalidChars.ToCharArray();
      }
    }

    public long MaxValue { get { return _MaxValue; } }

    public long MinValue { get { return _MinValue; } }

    public char[] InvalidChars
    {
      get
      {
        if (_InvalidChars == null)
        {
          return new char[0];
        }
        return _InvalidChars;
      }
    }

    public override Object Verify(Object value)
    {
      // A null value is checked as an empty string, so it fails whenever MinValue is above 0.
      String strValue = (value == null)? String.Empty : value.ToString();
      char[] knownInvalidChars = InvalidChars;
      long minLimit = MinValue;
      long maxLimit = MaxValue;

      //Invalid length charactor exist.
      if (strValue.Length < minLimit || strValue.Length > maxLimit)
      {
        // Length is checked before characters. With MinValue 1 and MaxValue 8, both "" and
        // "abcdefghi" stop here.
        throw new InvalidLengthException(this.LocalName , value, minLimit, maxLimit);
      }
        
      //If failed to pass the search for invalid letters, an error will result.
      if (strValue.IndexOfAny(knownInvalidChars) >= 0)
      {
        throw new InvalidCharException(this.LocalName , value, knownInvalidChars);
      }
      // Returns the string form, not the original object.
      return strValue;
    }
  }

  internal class ValidValueTable : Dictionary<String, ValidValue>
  {
    private String _Name;

    internal ValidValueTable(String name)
    {
      this.Name = name;
    }

    public String Name
    {
      get
      {
        if (_Name == null)
        {
          return String.Empty;
        }
        return _Name;
      }
      private set { _Name = value; }
    }

    /// <summary>
    /// Hides the base indexer only when the object is used through this type; through a Dictionary
    /// reference a missing key still raises KeyNotFoundException.
    /// </summary>
    public new ValidValue this[String key]
    {
      get 
      {
        if (!ContainsKey(key))
        {
          throw new DalmeVikException(
            new Exception(String.Format(GetStringResource("NameNotRegistered"), Name, key)));
        }
        return base[key];
      }
    }

    private string GetStringResource(string resourceName)
    {
      return ConfigResourceManager.GetString(this.GetType(), resourceName);
    }
  }

  public class SwapTargetParameter
  {
    private String _Name;
    private String _RelationParamName;
    private ValidValueTable _SwapValidValues;

    public SwapTargetParameter(ValidValues.tTargetParameter targetParam)
    {
      // Name must be set before SwapValidValues is first read, because the lazily created table
      // takes its name from it and puts that name in its not-registered message.
      this.Name = targetParam.Name;
      this.RelationParamName = targetParam.RelationParamName;

      ValidValueTable swapValidValues = SwapValidValues;
      ValidValues.tCondition[] conditions = targetParam.Condition;
      if (conditions == null)
      {
        return;
      }

      foreach (var condition in conditions)
      {
        if (condition != null)
        {
          ValidValue validItem = null;
          // Only the first non-null kind, in this order, is used; a condition with none of them is
          // skipped.
          if (condition.Enum != null)
          {
            validItem = new ValidEnumValue(condition.Enum);
          }
          else if (condition.Numeric != null)
          {
            validItem = new ValidNumericValue(condition.Numeric);
          }
          else if (condition.FixedDecimalPoint != null)
          {
            validItem = new ValidFixedDecimalPoint(condition.FixedDecimalPoint);
          }
          else if (condition.RangeLow != null)
          {
            validItem = new ValidRangeLow(condition.RangeLow);
          }
          else if (condition.RangeHigh != null)
          {
            validItem = new ValidRangeHigh(condition.RangeHigh);
          }
          else if (condition.Bool != null)
          {
            validItem = new ValidBoolValue(condition.Bool);
          }
          else if (condition.String != null)
          {
            validItem = new ValidStringValue(condition.String);
          }

          if (validItem != null)
          {
            // Keyed by the condition's value, and Dictionary.Add throws ArgumentException if two
            // conditions carry the same value.
            swapValidValues.Add(condition.Value, validItem);
          }
        }
      }
    }

    public String Name
    {
      get
      {
        if (_Name == null)
        {
          return String.Empty;
        }
        return _Name;
      }
      private set { _Name = value; }
    }

    public String RelationParamName
    {
      get
      {
        if (_RelationParamName == null)
        {
          return String.Empty;
        }
        return _RelationParamName;
      }
      private set { _RelationParamName = value; }
    }

    private ValidValueTable SwapValidValues
    {
      get
      {
        if (_SwapValidValues == null)
        {
          _SwapValidValues = new ValidValueTable(this.Name);
        }
        return _SwapValidValues;
      }
    }

    /// <summary>
    /// Gives the rule that applies when the related parameter holds value. ContainsKey is checked
    /// first, so an unknown value returns null rather than the table's not-registered exception.
    /// </summary>
    public ValidValue GetSwapValidItem(String value)
    {
      ValidValueTable swapValidValues = this.SwapValidValues;
      if (swapValidValues == null)
      {
        return null;
      }
      else
      {
        if (!swapValidValues.ContainsKey(value))
        {
          return null;
        }
        return swapValidValues[value];
      }
    }
  }

  /// <summary>
  /// A list of named values. A value is given either by its name, as a list shows it, or by its
  /// number or enum member; Verify returns the number.
  /// </summary>
  public class ValidEnumValue : ValidValue
  {
    /// <summary>
    /// Parallel lists: the name at an index belongs to the number at the same index, so Add must
    /// always append to both.
    /// </summary>
    private List<String> _Names = new List<String>();
    private List<long> _Values = new List<long>();

    internal ValidEnumValue(ValidValues.tEnumType enumType)
      : base(enumType.Name, enumType.DispOrder)
    {
      if (enumType.Item == null)
      {
        return;
      }
      foreach (ValidValues.tEnumItem item in enumType.Item)
      {
        this.Add(item.Name, item.Value);
      }
    }

    internal ValidEnumValue(String name, int dispOrder)
      : base(name, dispOrder)
    {
    }

    internal void Add(String name, long value)
    {
      _Names.Add(name);
      _Values.Add(value);
    }

    /// <summary>
    /// A string is searched only among the names, and anything else only among the numbers; the
    /// first match wins, and anything Convert.ToInt64 rejects gives -1.
    /// </summary>
    private int IndexOf(Object value)
    {
      try
      {
        // Example: an enum member converts to its underlying number, and 2.6 rounds to 3.
        // OpcConfig.ValidScanCycles uses each number's text as its name, so both "3" and 3 find
        // the same entry.
        return (value is String) ? _Names.IndexOf((String)value) : _Values.IndexOf(System.Convert.ToInt64(value));
      }
      catch
      {
        return -1;
      }
    }

    /// <summary>
    /// The names in their order, as a list shows them; a copy.
    /// </summary>
    public String[] Names
    {
      get { return _Names.ToArray(); }
    }

    public bool Contains(Object value)
    {
      return IndexOf(value) >= 0;
    }

    public String ToName(Object value)
    {
      // The value must be known; for an unknown value the index is -1 and the list indexer throws
      // ArgumentOutOfRangeException, so callers check Contains first.
      return _Names[IndexOf(value)];
    }

    public override Object Verify(Object value)
    {
      int index = IndexOf(value);
      if (index < 0)
      {
        throw new InvalidEnumException(this.LocalName, value);
      }
      // Returns the stored number as a long even when the caller passed the name.
      return _Values[index];
    }
  }
}
