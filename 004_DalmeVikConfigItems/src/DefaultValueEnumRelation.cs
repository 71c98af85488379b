using dv = DalmeVik.Config.Schemas.DefaultValue;

namespace DalmeVik.Config.Items
{
  /// <summary>
  /// Counterpart of TagConfigEnumRelation for the enums of the default-value file.
  /// </summary>
  public class DefaultValueEnumRelation
  {
    private static DefaultValueEnumRelation _Instance;

    private EnumRelationInfoTable _EnumRelations;

    private DefaultValueEnumRelation()
    {
      _EnumRelations = CreateEnumRelations();
    }

    private static DefaultValueEnumRelation Instance
    {
      get
      {
        Create();
        return _Instance;
      }
    }

    public static void Create()
    {
      if (_Instance == null)
      {
        _Instance = new DefaultValueEnumRelation();
      }
    }

    private EnumRelationInfoTable CreateEnumRelations()
    {
      EnumRelationInfo enumRelationInfo = null;
      EnumRelationInfoTable table = new EnumRelationInfoTable();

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

    public static dv.eSignalCondition ToSchmaSignalCondition(SignalConditionType signalCondition)
    {
      return (dv.eSignalCondition)ToSchemaEnum(typeof(dv.eSignalCondition), signalCondition);
    }

    public static dv.eInverse ToSchmaInverse(bool value)
    {
      return (dv.eInverse)ToSchemaEnum(typeof(dv.eInverse), value);
    }

    public static dv.eAnalogSimulation ToSchmaAnalogSimulation(SimulationType simType)
    {
      return (dv.eAnalogSimulation)ToSchemaEnum(typeof(dv.eAnalogSimulation), simType);
    }

    public static dv.eDigitalSimulation ToSchmaDigitalSimulation(SimulationType simType)
    {
      return (dv.eDigitalSimulation)ToSchemaEnum(typeof(dv.eDigitalSimulation), simType);
    }

    public static dv.eStringSimulation ToSchmaStringSimulation(SimulationType simType)
    {
      return (dv.eStringSimulation)ToSchemaEnum(typeof(dv.eStringSimulation), simType);
    }

    public static SignalConditionType ToToolSignalCondition(dv.eSignalCondition signalCondition)
    {
      return (SignalConditionType)ToToolEnum(signalCondition);
    }

    public static bool ToToolInverse(dv.eInverse inverse)
    {
      return (bool)ToToolEnum(inverse);
    }

    public static SimulationType ToToolSimulation(dv.eAnalogSimulation simType)
    {
      return (SimulationType)ToToolEnum(simType);
    }

    public static SimulationType ToToolSimulation(dv.eDigitalSimulation simType)
    {
      return (SimulationType)ToToolEnum(simType);
    }

    public static SimulationType ToToolSimulation(dv.eStringSimulation simType)
    {
      return (SimulationType)ToToolEnum(simType);
    }

    private static object ToToolEnum(object schemaEnum)
    {
      return Instance._EnumRelations[schemaEnum.GetType()].ToToolEnum(schemaEnum);
    }

    private static object ToSchemaEnum(System.Type schemaEnumType, object toolEnum)
    {
      return Instance._EnumRelations[schemaEnumType].ToSchemaEnum(toolEnum);
    }
  }
}
