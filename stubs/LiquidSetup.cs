// Stand-in for the instrument maker's library Roboocyte2Tools.LiquidSetup: the liquid
// configurations of valves and racks, as Robo2DB reads them. Enum member names are the stand-in's own.
using System.Collections.Generic;

namespace Roboocyte2Tools.LiquidSetup
{
  public enum enConcentrationUnit { M, mM, uM, nM, pM }

  public static class ConcentrationUnitUtilities
  {
    public static string GetUnitName(enConcentrationUnit unit)
    {
      return unit == enConcentrationUnit.uM ? "µM" : unit.ToString();
    }
  }

  public class CompoundInfo
  {
    public string CompoundName = string.Empty;
    public decimal Concentration;
    public enConcentrationUnit UnitOfConcentration;
  }

  /// <summary>
  /// A buffer and the compounds solved in it, in a fixed number of slots; an unused slot has an
  /// empty name.
  /// </summary>
  public class WellCompoundInfo
  {
    public const int CompoundSlots = 5;

    public string BufferName = string.Empty;
    public List<CompoundInfo> Compounds = new List<CompoundInfo>();

    public WellCompoundInfo()
    {
      for (int i = 0; i < CompoundSlots; i++)
      {
        Compounds.Add(new CompoundInfo());
      }
    }

    public CompoundInfo this[int slot] => Compounds[slot];
  }

  /// <summary>
  /// The liquid behind one valve, numbered as the configuration numbers valves.
  /// </summary>
  public class ValveCompoundInfo : WellCompoundInfo
  {
    public int Valve;
  }

  public class ValveCompoundConfiguration
  {
    public string Name;
    public List<ValveCompoundInfo> Valves = new List<ValveCompoundInfo>();

    /// <summary>
    /// Null for a valve that the configuration doesn't hold.
    /// </summary>
    public ValveCompoundInfo GetConfigurationForValveNumber(int valve) => Valves.Find(v => v.Valve == valve);
  }

  /// <summary>
  /// A rack of tubes, each tube keyed by its number.
  /// </summary>
  public class RackCompoundInfo
  {
    public string RackName;
    public Dictionary<int, WellCompoundInfo> Tubes = new Dictionary<int, WellCompoundInfo>();

    public WellCompoundInfo GetConfigurationForWellNumber(int tube) => Tubes.GetValueOrDefault(tube);
  }

  /// <summary>
  /// The racks standing in the liquid handler, keyed by slot; null where no rack stands.
  /// </summary>
  public class GilsonCompoundConfiguration
  {
    public string Name;
    private readonly Dictionary<int, RackCompoundInfo> racks = new Dictionary<int, RackCompoundInfo>();

    public RackCompoundInfo this[int slot]
    {
      get { return racks.GetValueOrDefault(slot); }
      set { racks[slot] = value; }
    }
  }
}
