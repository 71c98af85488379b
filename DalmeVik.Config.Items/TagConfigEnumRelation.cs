/*
 * Translates enum values between the tag-configuration and default-value schema types and the
 * tool-side values (DataType, SignalConditionType, SimulationType and bool), in both directions. A
 * lazily created singleton builds one table, keyed by each schema enum's Type. Each entry is an
 * EnumRelationInfo holding two dictionaries, schema-to-tool and tool-to-schema, which Add fills
 * together. The ToSchma* methods name the target schema type explicitly, because one tool value
 * such as SimulationType.CSV belongs to several schema enums. The ToTool* methods find the entry
 * from the runtime type of the boxed schema value. A type or value missing from the table makes a
 * dictionary indexer throw KeyNotFoundException.
 */
using DalmeVik.Config.Schemas;
using STC = DalmeVik.Config.Schemas.TagConfig;
using dv = DalmeVik.Config.Schemas.DefaultValue;

namespace DalmeVik.Config.Items
{
  public class TagConfigEnumRelation
  {
    /// <summary>
    /// Null until Create runs, either directly or through the Instance getter.
    /// </summary>
    private static TagConfigEnumRelation _Instance ;

    /// <summary>
    /// Built once in the constructor and never replaced; every conversion reads it.
    /// </summary>
    private EnumRelationInfoTable _EnumRelations;

    /// <summary>
    /// Private, so the only instance is the one Create stores.
    /// </summary>
    private TagConfigEnumRelation() 
    {
      _EnumRelations = CreateEnumRelations();
    }

    /// <summary>
    /// Calls Create on every read, so callers can use the conversions without calling Create first.
    /// </summary>
    private static TagConfigEnumRelation Instance
    {
      get
      {
        Create();
        return _Instance;
      }
    }

    private EnumRelationInfoTable EnumRelations { get { return _EnumRelations; } }

    /// <summary>
    /// Builds the instance only when none exists; later calls leave the existing table as it is, so
    /// this can be called any number of times.
    /// </summary>
    public static void Create()
    {
      if (_Instance == null)
      {
        _Instance = new TagConfigEnumRelation();
      }
    }

    /// <summary>
    /// Each block gives one schema enum type its own EnumRelationInfo, so one tool value can map
    /// back to a different schema value per type; SimulationType.None, for example, appears in six
    /// entries. Within a block, every schema value and every tool value must be distinct, because
    /// Add inserts into both dictionaries with Dictionary.Add and a duplicate throws
    /// ArgumentException. Adding the same type to the table twice throws the same way.
    /// </summary>
    private EnumRelationInfoTable CreateEnumRelations()
    {
      EnumRelationInfo enumRelationInfo = null;
      EnumRelationInfoTable table = new EnumRelationInfoTable() ;

      enumRelationInfo = new EnumRelationInfo() ;
      enumRelationInfo.Add(STC.eAnalogDataType.SIGNEDWORD , DataType.SignedWord) ;
      enumRelationInfo.Add(STC.eAnalogDataType.UNSIGNEDWORD , DataType.UnsignedWord) ;
      enumRelationInfo.Add(STC.eAnalogDataType.HEXWORD , DataType.HEXWord) ;
      enumRelationInfo.Add(STC.eAnalogDataType.BCDWORD , DataType.BCDWord) ;
      enumRelationInfo.Add(STC.eAnalogDataType.SIGNEDDWORD , DataType.SignedDWord) ;
      enumRelationInfo.Add(STC.eAnalogDataType.UNSIGNEDDWORD, DataType.UnsignedDWord) ;
      enumRelationInfo.Add(STC.eAnalogDataType.HEXDWORD , DataType.HEXDWord) ;
      enumRelationInfo.Add(STC.eAnalogDataType.BCDDWORD , DataType.BCDDWord) ;
      enumRelationInfo.Add(STC.eAnalogDataType.FLOAT , DataType.Float) ;
      enumRelationInfo.Add(STC.eAnalogDataType.DOUBLE , DataType.Double) ;
      table.Add(typeof(STC.eAnalogDataType) , enumRelationInfo) ;

      enumRelationInfo = new EnumRelationInfo() ;
      // Only BIT is registered, so converting any other DataType to the digital schema type throws
      // KeyNotFoundException.
      enumRelationInfo.Add(STC.eDigitalDataType.BIT , DataType.Bit) ;
      table.Add(typeof(STC.eDigitalDataType) , enumRelationInfo) ;

      enumRelationInfo = new EnumRelationInfo() ;
      enumRelationInfo.Add(STC.eStringDataType.STRING , DataType.String) ;
      table.Add(typeof(STC.eStringDataType) , enumRelationInfo) ;
      
      enumRelationInfo = new EnumRelationInfo() ;
      enumRelationInfo.Add(STC.eSignalCondition.NONE , SignalConditionType.None) ;
      enumRelationInfo.Add(STC.eSignalCondition.BINARY8BIT , SignalConditionType.Binary8Bit) ;
      enumRelationInfo.Add(STC.eSignalCondition.BINARY12BIT , SignalConditionType.Binary12Bit) ;
      enumRelationInfo.Add(STC.eSignalCondition.BINARY13BIT , SignalConditionType.Binary13Bit) ;
      enumRelationInfo.Add(STC.eSignalCondition.BINARY15BIT , SignalConditionType.Binary15Bit) ;
      enumRelationInfo.Add(STC.eSignalCondition.LINEAR , SignalConditionType.Linear) ;
      enumRelationInfo.Add(STC.eSignalCondition.SQRT , SignalConditionType.SQRT) ;
      enumRelationInfo.Add(STC.eSignalCondition.BCD3 , SignalConditionType.BCD3) ;
      enumRelationInfo.Add(STC.eSignalCondition.BCD4 , SignalConditionType.BCD4) ;
      enumRelationInfo.Add(STC.eSignalCondition.BCD , SignalConditionType.BCD) ;
      table.Add(typeof(STC.eSignalCondition) , enumRelationInfo) ;

      enumRelationInfo = new EnumRelationInfo() ;
      // Maps to plain bool rather than to an enum; the boxed true and false are the keys for the
      // reverse lookup.
      enumRelationInfo.Add(STC.eInverse.FALSE , false) ;
      enumRelationInfo.Add(STC.eInverse.TRUE , true) ;
      table.Add(typeof(STC.eInverse) , enumRelationInfo) ;

      enumRelationInfo = new EnumRelationInfo() ;
      enumRelationInfo.Add(STC.eAnalogSimulation.NONE , SimulationType.None) ;
      enumRelationInfo.Add(STC.eAnalogSimulation.INCREMENT , SimulationType.Increment) ;
      enumRelationInfo.Add(STC.eAnalogSimulation.RANDOM , SimulationType.Random) ;
      enumRelationInfo.Add(STC.eAnalogSimulation.SIN , SimulationType.SIN) ;
      enumRelationInfo.Add(STC.eAnalogSimulation.COS , SimulationType.COS) ;
      enumRelationInfo.Add(STC.eAnalogSimulation.CSV , SimulationType.CSV) ;
      table.Add(typeof(STC.eAnalogSimulation) , enumRelationInfo) ;
                       
      enumRelationInfo = new EnumRelationInfo() ;
      enumRelationInfo.Add(STC.eDigitalSimulation.NONE , SimulationType.None) ;
      enumRelationInfo.Add(STC.eDigitalSimulation.CSV , SimulationType.CSV) ;
      table.Add(typeof(STC.eDigitalSimulation) , enumRelationInfo) ;

      enumRelationInfo = new EnumRelationInfo() ;
      enumRelationInfo.Add(STC.eStringSimulation.NONE , SimulationType.None) ;
      enumRelationInfo.Add(STC.eStringSimulation.CSV , SimulationType.CSV) ;
      table.Add(typeof(STC.eStringSimulation) , enumRelationInfo) ;

      // The enums of the default-value file are separate types, so they sit in the same table.
      enumRelationInfo = new EnumRelationInfo();
      enumRelationInfo.Add(dv.eSignalCondition.NONE, SignalConditionType.None);
      enumRelationInfo.Add(dv.eSignalCondition.BINARY8BIT, SignalConditionType.Binary8Bit);
      enumRelationInfo.Add(dv.eSignalCondition.BINARY12BIT, SignalConditionType.Binary12Bit);
      enumRelationInfo.Add(dv.eSignalCondition.BINARY13BIT, SignalConditionType.Binary13Bit);
      enumRelationInfo.Add(dv.eSignalCondition.BINARY15BIT, SignalConditionType.Binary15Bit);
      enumRelationInfo.Add(dv.eSignalCondition.LINEAR, SignalConditionType.Linear);
      enumRelationInfo.Add(dv.eSignalCondition.SQRT, SignalConditionType.SQRT);
      enumRelationInfo.Add(dv.eSignalCondition.BCD3, SignalConditionType.BCD3);
      enumRelationInfo.Add(dv.eSignalCondition.BCD4, SignalConditionType.BCD4);
      enumRelationInfo.Add(dv.eSignalCondition.BCD, SignalConditionType.BCD);
      table.Add(typeof(dv.eSignalCondition), enumRelationInfo);

      enumRelationInfo = new EnumRelationInfo();
      enumRelationInfo.Add(dv.eInverse.FALSE, false);
      enumRelationInfo.Add(dv.eInverse.TRUE, true);
      table.Add(typeof(dv.eInverse), enumRelationInfo);

      enumRelationInfo = new EnumRelationInfo();
      enumRelationInfo.Add(dv.eAnalogSimulation.NONE, SimulationType.None);
      enumRelationInfo.Add(dv.eAnalogSimulation.INCREMENT, SimulationType.Increment);
      enumRelationInfo.Add(dv.eAnalogSimulation.RANDOM, SimulationType.Random);
      enumRelationInfo.Add(dv.eAnalogSimulation.SIN, SimulationType.SIN);
      enumRelationInfo.Add(dv.eAnalogSimulation.COS, SimulationType.COS);
      enumRelationInfo.Add(dv.eAnalogSimulation.CSV, SimulationType.CSV);
      table.Add(typeof(dv.eAnalogSimulation), enumRelationInfo);

      enumRelationInfo = new EnumRelationInfo();
      enumRelationInfo.Add(dv.eDigitalSimulation.NONE, SimulationType.None);
      enumRelationInfo.Add(dv.eDigitalSimulation.CSV, SimulationType.CSV);
      table.Add(typeof(dv.eDigitalSimulation), enumRelationInfo);

      enumRelationInfo = new EnumRelationInfo();
      enumRelationInfo.Add(dv.eStringSimulation.NONE, SimulationType.None);
      enumRelationInfo.Add(dv.eStringSimulation.CSV, SimulationType.CSV);
      table.Add(typeof(dv.eStringSimulation), enumRelationInfo);

      return table;
    }

    /// <summary>
    /// Example: DataType.Float selects the eAnalogDataType entry, reads its tool-to-schema
    /// dictionary and unboxes eAnalogDataType.FLOAT. A DataType that is not in this entry, such as
    /// DataType.Bit, throws KeyNotFoundException.
    /// </summary>
    public static STC.eAnalogDataType ToSchmaAnalogDataType(DataType dataType) 
    {
      return (STC.eAnalogDataType)ToSchemaEnum(typeof(STC.eAnalogDataType) , dataType);
    }

    public static STC.eDigitalDataType ToSchmaDigitalDataType(DataType dataType) 
    {
      return (STC.eDigitalDataType)ToSchemaEnum(typeof(STC.eDigitalDataType) , dataType);
    }

    public static STC.eStringDataType ToSchmaStringDataType(DataType dataType) 
    {
      return (STC.eStringDataType)ToSchemaEnum(typeof(STC.eStringDataType) , dataType);
    }

    public static STC.eSignalCondition ToSchmaSignalCondition(SignalConditionType signalCondition) 
    {
      return (STC.eSignalCondition)ToSchemaEnum(typeof(STC.eSignalCondition) , signalCondition);
    }

    public static STC.eInverse ToSchmaInverse(bool value) 
    {
      return (STC.eInverse)ToSchemaEnum(typeof(STC.eInverse) , value);
    }

    /// <summary>
    /// The type must be passed because SimulationType.CSV appears in the analog, digital and string
    /// simulation entries; the type decides which schema value comes back.
    /// </summary>
    public static STC.eAnalogSimulation ToSchmaAnalogSimulation(SimulationType simType) 
    {
      return (STC.eAnalogSimulation)ToSchemaEnum(typeof(STC.eAnalogSimulation) , simType);
    }

    public static STC.eDigitalSimulation ToSchmaDigitalSimulation(SimulationType simType) 
    {
      return (STC.eDigitalSimulation)ToSchemaEnum(typeof(STC.eDigitalSimulation) , simType);
    }

    public static STC.eStringSimulation  ToSchmaStringSimulation(SimulationType simType) 
    {
      return (STC.eStringSimulation)ToSchemaEnum(typeof(STC.eStringSimulation) , simType);
    }

    /// <summary>
    /// The runtime type of the boxed argument selects the entry, so the three overloads share one
    /// path; for example, eDigitalDataType.BIT finds the eDigitalDataType entry and returns
    /// DataType.Bit.
    /// </summary>
    public static DataType ToToolDataType(STC.eAnalogDataType dataType) 
    {
      return (DataType)ToToolEnum((object)dataType);
    }

    public static DataType ToToolDataType(STC.eDigitalDataType dataType) 
    {
      return (DataType)ToToolEnum((object)dataType);
    }

    public static DataType ToToolDataType(STC.eStringDataType dataType) 
    {
      return (DataType)ToToolEnum((object)dataType);
    }

    public static SignalConditionType ToToolSignalCondition(STC.eSignalCondition signalCondition) 
    {
      return (SignalConditionType)ToToolEnum((object)signalCondition);
    }

    /// <summary>
    /// Unboxes the stored bool: eInverse.TRUE gives true and eInverse.FALSE gives false.
    /// </summary>
    public static bool ToToolInverse(STC.eInverse inverse) 
    {
      return (bool)ToToolEnum((object)inverse);
    }

    public static SimulationType ToToolSimulation(STC.eAnalogSimulation simType) 
    {
      return (SimulationType)ToToolEnum((object)simType);
    }

    public static SimulationType ToToolSimulation(STC.eDigitalSimulation simType) 
    {
      return (SimulationType)ToToolEnum((object)simType);
    }

    public static SimulationType ToToolSimulation(STC.eStringSimulation simType) 
    {
      return (SimulationType)ToToolEnum((object)simType);
    }

    /// <summary>
    /// Because it uses GetType on the boxed value, it also converts the default-value schema enums
    /// registered in the table, even though no public wrapper here takes them. A null argument
    /// throws NullReferenceException before any lookup.
    /// </summary>
    internal static object ToToolEnum(object schemaEnum) 
    {
      return Instance.EnumRelations[schemaEnum.GetType()].ToToolEnum(schemaEnum);
    }

    /// <summary>
    /// Takes the schema type explicitly because a tool value alone cannot tell which schema enum is
    /// wanted; an unregistered type or value throws KeyNotFoundException.
    /// </summary>
    internal static object ToSchemaEnum(System.Type schemEnumType , object toolEnum) 
    {
      return Instance.EnumRelations[schemEnumType].ToSchemaEnum(toolEnum);
    }
  }

  /// <summary>
  /// Two-way map for one schema enum type. Only Add writes the two dictionaries, and it writes
  /// both, so each schema value pairs with exactly one tool value and the reverse.
  /// </summary>
  internal class EnumRelationInfo 
  {
    private class EnumRelationTable : System.Collections.Generic.Dictionary<object,object> {}

    /// <summary>
    /// Keys are boxed values compared with the boxed type's Equals, so a key matches only a value
    /// of the same type; an int equal to an enum member's number does not match.
    /// </summary>
    private EnumRelationTable _keySchemaEnum = new EnumRelationTable();
    private EnumRelationTable _keyConfigEnum = new EnumRelationTable();

    internal EnumRelationInfo()
    {}

    internal void Add(object schemaEnum , object toolEnum) 
    {
      _keySchemaEnum.Add(schemaEnum , toolEnum) ;
      _keyConfigEnum.Add(toolEnum , schemaEnum) ;
    }

    internal object ToSchemaEnum(object toolEnum) 
    {
      return _keyConfigEnum[toolEnum] ;
    }

    internal object ToToolEnum(object SchemaEnum) 
    {
      return _keySchemaEnum[SchemaEnum] ;
    }

  }

  /// <summary>
  /// Keyed by schema enum Type; the indexer throws KeyNotFoundException for a type that
  /// CreateEnumRelations never added.
  /// </summary>
  internal class EnumRelationInfoTable : System.Collections.Generic.Dictionary<System.Type,EnumRelationInfo>
  {}
}
