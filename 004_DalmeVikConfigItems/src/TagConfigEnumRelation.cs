using DalmeVik.Config.Schemas;
using TagConfig = DalmeVik.Config.Schemas.TagConfig;

namespace DalmeVik.Config.Items
{
  /// <summary>
  /// Maps each stored schema enum to the tool's own value and back, keyed by the schema enum type
  /// so that one tool value such as SimulationType.CSV can map to several schema enums.
  /// </summary>
  public class TagConfigEnumRelation
  {
    private static TagConfigEnumRelation _Instance ;

    private EnumRelationInfoTable _EnumRelations;

    /// <summary>
    /// The whole table is built once here; later lookups only read it.
    /// </summary>
    private TagConfigEnumRelation() 
    {
      _EnumRelations = CreateEnumRelations();
    }

    private static TagConfigEnumRelation Instance
    {
      get
      {
        // Builds the singleton on first use, so conversions work even if Create was never called.
        // The null check is not locked, so concurrent first calls could each build a table.
        Create();
        return _Instance;
      }
    }

    private EnumRelationInfoTable EnumRelations { get { return _EnumRelations; } }

    public static void Create()
    {
      if (_Instance == null)
      {
        _Instance = new TagConfigEnumRelation();
      }
    }

    /// <summary>
    /// Each schema enum type gets its own relation; a tool value may appear in several relations
    /// but only once within one, because EnumRelationInfo keys both directions.
    /// </summary>
    private EnumRelationInfoTable CreateEnumRelations()
    {
      EnumRelationInfo enumRelationInfo = null;
      EnumRelationInfoTable table = new EnumRelationInfoTable() ;

      enumRelationInfo = new EnumRelationInfo() ;
      enumRelationInfo.Add(TagConfig.eAnalogDataType.SIGNEDWORD , DataType.SignedWord) ;
      enumRelationInfo.Add(TagConfig.eAnalogDataType.UNSIGNEDWORD , DataType.UnsignedWord) ;
      enumRelationInfo.Add(TagConfig.eAnalogDataType.HEXWORD , DataType.HEXWord) ;
      enumRelationInfo.Add(TagConfig.eAnalogDataType.BCDWORD , DataType.BCDWord) ;
      enumRelationInfo.Add(TagConfig.eAnalogDataType.SIGNEDDWORD , DataType.SignedDWord) ;
      enumRelationInfo.Add(TagConfig.eAnalogDataType.UNSIGNEDDWORD, DataType.UnsignedDWord) ;
      enumRelationInfo.Add(TagConfig.eAnalogDataType.HEXDWORD , DataType.HEXDWord) ;
      enumRelationInfo.Add(TagConfig.eAnalogDataType.BCDDWORD , DataType.BCDDWord) ;
      enumRelationInfo.Add(TagConfig.eAnalogDataType.FLOAT , DataType.Float) ;
      enumRelationInfo.Add(TagConfig.eAnalogDataType.DOUBLE , DataType.Double) ;
      // The table key is the schema enum type, which is what ToToolEnum recovers with GetType on
      // the boxed value.
      table.Add(typeof(TagConfig.eAnalogDataType) , enumRelationInfo) ;

      enumRelationInfo = new EnumRelationInfo() ;
      enumRelationInfo.Add(TagConfig.eDigitalDataType.BIT , DataType.Bit) ;
      table.Add(typeof(TagConfig.eDigitalDataType) , enumRelationInfo) ;

      enumRelationInfo = new EnumRelationInfo() ;
      enumRelationInfo.Add(TagConfig.eStringDataType.STRING , DataType.String) ;
      table.Add(typeof(TagConfig.eStringDataType) , enumRelationInfo) ;
      
      enumRelationInfo = new EnumRelationInfo() ;
      enumRelationInfo.Add(TagConfig.eSignalCondition.NONE , SignalConditionType.None) ;
      enumRelationInfo.Add(TagConfig.eSignalCondition.BINARY8BIT , SignalConditionType.Binary8Bit) ;
      enumRelationInfo.Add(TagConfig.eSignalCondition.BINARY12BIT , SignalConditionType.Binary12Bit) ;
      enumRelationInfo.Add(TagConfig.eSignalCondition.BINARY13BIT , SignalConditionType.Binary13Bit) ;
      enumRelationInfo.Add(TagConfig.eSignalCondition.BINARY15BIT , SignalConditionType.Binary15Bit) ;
      enumRelationInfo.Add(TagConfig.eSignalCondition.LINEAR , SignalConditionType.Linear) ;
      enumRelationInfo.Add(TagConfig.eSignalCondition.SQRT , SignalConditionType.SQRT) ;
      enumRelationInfo.Add(TagConfig.eSignalCondition.BCD3 , SignalConditionType.BCD3) ;
      enumRelationInfo.Add(TagConfig.eSignalCondition.BCD4 , SignalConditionType.BCD4) ;
      enumRelationInfo.Add(TagConfig.eSignalCondition.BCD , SignalConditionType.BCD) ;
      table.Add(typeof(TagConfig.eSignalCondition) , enumRelationInfo) ;

      enumRelationInfo = new EnumRelationInfo() ;
      // The tool side of eInverse is a plain bool, so the reverse lookup boxes true or false as
      // the key.
      enumRelationInfo.Add(TagConfig.eInverse.FALSE , false) ;
      enumRelationInfo.Add(TagConfig.eInverse.TRUE , true) ;
      table.Add(typeof(TagConfig.eInverse) , enumRelationInfo) ;

      enumRelationInfo = new EnumRelationInfo() ;
      enumRelationInfo.Add(TagConfig.eAnalogSimulation.NONE , SimulationType.None) ;
      enumRelationInfo.Add(TagConfig.eAnalogSimulation.INCREMENT , SimulationType.Increment) ;
      enumRelationInfo.Add(TagConfig.eAnalogSimulation.RANDOM , SimulationType.Random) ;
      enumRelationInfo.Add(TagConfig.eAnalogSimulation.SIN , SimulationType.SIN) ;
      enumRelationInfo.Add(TagConfig.eAnalogSimulation.COS , SimulationType.COS) ;
      enumRelationInfo.Add(TagConfig.eAnalogSimulation.CSV , SimulationType.CSV) ;
      table.Add(typeof(TagConfig.eAnalogSimulation) , enumRelationInfo) ;
                       
      enumRelationInfo = new EnumRelationInfo() ;
      enumRelationInfo.Add(TagConfig.eDigitalSimulation.NONE , SimulationType.None) ;
      enumRelationInfo.Add(TagConfig.eDigitalSimulation.CSV , SimulationType.CSV) ;
      table.Add(typeof(TagConfig.eDigitalSimulation) , enumRelationInfo) ;

      enumRelationInfo = new EnumRelationInfo() ;
      enumRelationInfo.Add(TagConfig.eStringSimulation.NONE , SimulationType.None) ;
      enumRelationInfo.Add(TagConfig.eStringSimulation.CSV , SimulationType.CSV) ;
      table.Add(typeof(TagConfig.eStringSimulation) , enumRelationInfo) ;

      return table;
    }

    /// <summary>
    /// The target schema type must be passed explicitly because a tool value like DataType.Float
    /// carries no hint of which schema enum it belongs to.
    /// </summary>
    public static TagConfig.eAnalogDataType ToSchmaAnalogDataType(DataType dataType) 
    {
      return (TagConfig.eAnalogDataType)ToSchemaEnum(typeof(TagConfig.eAnalogDataType) , dataType);
    }

    public static TagConfig.eDigitalDataType ToSchmaDigitalDataType(DataType dataType) 
    {
      return (TagConfig.eDigitalDataType)ToSchemaEnum(typeof(TagConfig.eDigitalDataType) , dataType);
    }

    public static TagConfig.eStringDataType ToSchmaStringDataType(DataType dataType) 
    {
      return (TagConfig.eStringDataType)ToSchemaEnum(typeof(TagConfig.eStringDataType) , dataType);
    }

    public static TagConfig.eSignalCondition ToSchmaSignalCondition(SignalConditionType signalCondition) 
    {
      return (TagConfig.eSignalCondition)ToSchemaEnum(typeof(TagConfig.eSignalCondition) , signalCondition);
    }

    public static TagConfig.eInverse ToSchmaInverse(bool value) 
    {
      return (TagConfig.eInverse)ToSchemaEnum(typeof(TagConfig.eInverse) , value);
    }

    public static TagConfig.eAnalogSimulation ToSchmaAnalogSimulation(SimulationType simType) 
    {
      return (TagConfig.eAnalogSimulation)ToSchemaEnum(typeof(TagConfig.eAnalogSimulation) , simType);
    }

    public static TagConfig.eDigitalSimulation ToSchmaDigitalSimulation(SimulationType simType) 
    {
      return (TagConfig.eDigitalSimulation)ToSchemaEnum(typeof(TagConfig.eDigitalSimulation) , simType);
    }

    public static TagConfig.eStringSimulation  ToSchmaStringSimulation(SimulationType simType) 
    {
      return (TagConfig.eStringSimulation)ToSchemaEnum(typeof(TagConfig.eStringSimulation) , simType);
    }

    /// <summary>
    /// The cast to object boxes the enum so its runtime type selects the relation; a value with no
    /// entry throws KeyNotFoundException.
    /// </summary>
    public static DataType ToToolDataType(TagConfig.eAnalogDataType dataType) 
    {
      return (DataType)ToToolEnum((object)dataType);
    }

    public static DataType ToToolDataType(TagConfig.eDigitalDataType dataType) 
    {
      return (DataType)ToToolEnum((object)dataType);
    }

    public static DataType ToToolDataType(TagConfig.eStringDataType dataType) 
    {
      return (DataType)ToToolEnum((object)dataType);
    }

    public static SignalConditionType ToToolSignalCondition(TagConfig.eSignalCondition signalCondition) 
    {
      return (SignalConditionType)ToToolEnum((object)signalCondition);
    }

    public static bool ToToolInverse(TagConfig.eInverse inverse) 
    {
      return (bool)ToToolEnum((object)inverse);
    }

    public static SimulationType ToToolSimulation(TagConfig.eAnalogSimulation simType) 
    {
      return (SimulationType)ToToolEnum((object)simType);
    }

    public static SimulationType ToToolSimulation(TagConfig.eDigitalSimulation simType) 
    {
      return (SimulationType)ToToolEnum((object)simType);
    }

    public static SimulationType ToToolSimulation(TagConfig.eStringSimulation simType) 
    {
      return (SimulationType)ToToolEnum((object)simType);
    }

    /// <summary>
    /// Works for any boxed schema enum whose type was registered in CreateEnumRelations; an
    /// unregistered type throws KeyNotFoundException.
    /// </summary>
    private static object ToToolEnum(object schemaEnum) 
    {
      return Instance.EnumRelations[schemaEnum.GetType()].ToToolEnum(schemaEnum);
    }

    private static object ToSchemaEnum(System.Type schemEnumType , object toolEnum) 
    {
      return Instance.EnumRelations[schemEnumType].ToSchemaEnum(toolEnum);
    }
  }

  /// <summary>
  /// Two dictionaries give lookups in both directions; a value added twice on either side throws
  /// ArgumentException from Dictionary.Add.
  /// </summary>
  internal class EnumRelationInfo 
  {
    private class EnumRelationTable : System.Collections.Generic.Dictionary<object,object> {}

    private EnumRelationTable _keySchemaEnum = new EnumRelationTable();
    private EnumRelationTable _keyConfigEnum = new EnumRelationTable();

    internal EnumRelationInfo()
    {}

    internal void Add(object schemaEnum , object toolEnum) 
    {
      // Both adds must succeed together; if the second throws, the first entry stays and the
      // relation is left one-sided.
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

  internal class EnumRelationInfoTable : System.Collections.Generic.Dictionary<System.Type,EnumRelationInfo>
  {}
}
