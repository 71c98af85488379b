/*
 * Converts between the tool's own values (SignalConditionType, SimulationType and bool) and the
 * enums of the default-value schema, handing every mapping to TagConfigEnumRelation. Schema-bound
 * calls pass the target enum type together with the tool value, while tool-bound calls pass only
 * the schema value. Each result comes back as object and is cast here, so the cast throws if the
 * table returns something of another type.
 */
using dv = DalmeVik.Config.Schemas.DefaultValue;

namespace DalmeVik.Config.Items
{
  /// <summary>
  /// Counterpart of TagConfigEnumRelation for the enums of the default-value file, whose relations
  /// sit in TagConfigEnumRelation's table.
  /// </summary>
  public static class DefaultValueEnumRelation
  {
    public static void Create()
    {
      // Only forwards, so preparing the table through this class or through TagConfigEnumRelation
      // has the same effect.
      TagConfigEnumRelation.Create();
    }

    public static dv.eSignalCondition ToSchmaSignalCondition(SignalConditionType signalCondition)
    {
      return (dv.eSignalCondition)TagConfigEnumRelation.ToSchemaEnum(typeof(dv.eSignalCondition), signalCondition);
    }

    /// <summary>
    /// Which eInverse member true or false becomes is decided by TagConfigEnumRelation's table, not
    /// here.
    /// </summary>
    public static dv.eInverse ToSchmaInverse(bool value)
    {
      return (dv.eInverse)TagConfigEnumRelation.ToSchemaEnum(typeof(dv.eInverse), value);
    }

    public static dv.eAnalogSimulation ToSchmaAnalogSimulation(SimulationType simType)
    {
      return (dv.eAnalogSimulation)TagConfigEnumRelation.ToSchemaEnum(typeof(dv.eAnalogSimulation), simType);
    }

    public static dv.eDigitalSimulation ToSchmaDigitalSimulation(SimulationType simType)
    {
      return (dv.eDigitalSimulation)TagConfigEnumRelation.ToSchemaEnum(typeof(dv.eDigitalSimulation), simType);
    }

    public static dv.eStringSimulation ToSchmaStringSimulation(SimulationType simType)
    {
      return (dv.eStringSimulation)TagConfigEnumRelation.ToSchemaEnum(typeof(dv.eStringSimulation), simType);
    }

    public static SignalConditionType ToToolSignalCondition(dv.eSignalCondition signalCondition)
    {
      return (SignalConditionType)TagConfigEnumRelation.ToToolEnum(signalCondition);
    }

    public static bool ToToolInverse(dv.eInverse inverse)
    {
      return (bool)TagConfigEnumRelation.ToToolEnum(inverse);
    }

    /// <summary>
    /// These overloads share one name because the analog, digital and string simulation enums all
    /// map back to the single SimulationType; the compiler picks one by the schema value's static
    /// type.
    /// </summary>
    public static SimulationType ToToolSimulation(dv.eAnalogSimulation simType)
    {
      return (SimulationType)TagConfigEnumRelation.ToToolEnum(simType);
    }

    public static SimulationType ToToolSimulation(dv.eDigitalSimulation simType)
    {
      return (SimulationType)TagConfigEnumRelation.ToToolEnum(simType);
    }

    public static SimulationType ToToolSimulation(dv.eStringSimulation simType)
    {
      return (SimulationType)TagConfigEnumRelation.ToToolEnum(simType);
    }
  }
}
