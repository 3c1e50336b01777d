/*
 * Maps raw controller codes to the state names a controller node can report. SetupStates turns
 * each plain state code into a name. SetupLkaFaults and SetupModuleFaults each reduce a fault bit
 * word to one name, chosen by its lowest set bit. Every name these three methods return appears in
 * the single group passed to UnitBase as _binds.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.punktir_a.module.models.tree;

/// <summary>
/// AX_PUNKTIR_A_CONTROLLER is the same string CommandExtension uses to pick the parent type and to
/// allow SET_REMOTE_CONTROL.
/// </summary>
internal class ControllerUnit(string uid, string name, ISettings settings)
  : UnitBase(uid, "AX_PUNKTIR_A_CONTROLLER", name, settings, UnitType.IO, _binds)
{
  /// <summary>
  /// The byte values are state codes for SetupStates; the int constants below are bit flags for the
  /// two fault words, and each NO_FAULTS zero maps to STATE_CONNECTED.
  /// </summary>
  private const byte NONEXISTENT_DEVICE_STATE = 0x01;
  private const byte DISABLED_STATE = 0x0A;
  private const byte OUTPUT_ACTIVATION_STATE = 0x1C;
  private const int LKA_NO_FAULTS = 0x0000;
  private const int LKA_CASE_OPENED = 0x0001;
  private const int LKA_BREAK_LINE_OF_MODULES = 0x0002;
  private const int LKA_LINE_CONFIGURATION_ERROR = 0x0004;
  private const int LKA_POWER_SUPPLY_ERROR = 0x0008;
  private const int LKA_MODULE_LINE_POWER_SUPPLY_ERROR = 0x0010;
  private const int LKA_EVENT_MEMORY_ERROR = 0x0020;
  private const int LKA_DATA_ERROR = 0x0040;
  private const int LKA_POWER_SUPPLY_VOLTAGE_ERROR = 0x0080;
  private const int LKA_BATTERY_VOLTAGE_ERROR = 0x0100;
  private const int MODULE_NO_FAULTS = 0x0000;
  private const int MODULE_POWER_ERROR = 0x0001;
  private const int MODULE_DATA_ERROR = 0x0002;
  private const int MODULE_CABLE_BREAK = 0x0100;
  private const int MODULE_CABLE_BREAK_2 = 0x0200;
  private const int MODULE_SHORT_CIRCUIT = 0x0400;
  private const int MODULE_SHORT_CIRCUIT_2 = 0x0800;

  /// <summary>
  /// Being expression-bodied, each read builds new arrays; the one group holds nineteen names
  /// covering SetupStates and both fault methods.
  /// </summary>
  private static string[][] _binds =>
  [
    [ "STATE_UNKNOWN", "STATE_CONNECTED", "STATE_DISCONNECTED",
      "STATE_NONEXISTENT_DEVICE", "STATE_DISABLED",
      "STATE_ALARM_OUTPUT_ACTIVATION", "LKA_CASE_OPENED",
      "LKA_BREAK_LINE_OF_MODULES", "STATE_LKA_LINE_CONFIGURATION_ERROR",
      "STATE_LKA_POWER_SUPPLY_ERROR", "STATE_LKA_MODULE_LINE_POWER_SUPPLY_ERROR",
      "STATE_LKA_EVENT_MEMORY_ERROR", "STATE_LKA_DATA_ERROR",
      "STATE_LKA_POWER_SUPPLY_VOLTAGE_ERROR", "STATE_LKA_BATTERY_VOLTAGE_ERROR",
      "STATE_MODULE_POWER_ERROR", "STATE_MODULE_DATA_ERROR", "CABLE_BREAK", "SHORT_CIRCUIT"
    ]
  ];

  /// <summary>
  /// Lazy iterator: one name per input code, in input order, mapped only as the result is
  /// enumerated; an empty array yields an empty sequence.
  /// </summary>
  internal override IEnumerable<string> SetupStates(params int[] states)
  {
    foreach (var x in states)
    {
      // Any code not listed, including unknown faults, falls back to STATE_UNKNOWN.
      yield return x switch
      {
        UNKNOWN_STATE => "STATE_UNKNOWN",
        CONNECTED_STATE => "STATE_CONNECTED",
        DISCONNECTED_STATE => "STATE_DISCONNECTED",
        NONEXISTENT_DEVICE_STATE => "STATE_NONEXISTENT_DEVICE",
        DISABLED_STATE => "STATE_DISABLED",
        OUTPUT_ACTIVATION_STATE => "STATE_ALARM_OUTPUT_ACTIVATION",
        _ => "STATE_UNKNOWN"
      };
    }
  }

  /// <summary>
  /// Matches the lowest set flag, so combined flags such as 0x0003 report the first fault
  /// (LKA_CASE_OPENED); zero, or an unknown lowest flag, reports STATE_CONNECTED.
  /// </summary>
  internal string SetupLkaFaults(int lkaFault)
  {
    // In two's complement, x & -x keeps only the lowest set bit, so 0x0006 becomes 0x0002 and
    // reports LKA_BREAK_LINE_OF_MODULES; 0x0200 alone has no case and falls to the default.
    return (lkaFault & -lkaFault) switch
    {
      LKA_NO_FAULTS => "STATE_CONNECTED",
      LKA_CASE_OPENED => "LKA_CASE_OPENED",
      LKA_BREAK_LINE_OF_MODULES => "LKA_BREAK_LINE_OF_MODULES",
      LKA_LINE_CONFIGURATION_ERROR => "STATE_LKA_LINE_CONFIGURATION_ERROR",
      LKA_POWER_SUPPLY_ERROR => "STATE_LKA_POWER_SUPPLY_ERROR",
      LKA_MODULE_LINE_POWER_SUPPLY_ERROR => "STATE_LKA_MODULE_LINE_POWER_SUPPLY_ERROR",
      LKA_EVENT_MEMORY_ERROR => "STATE_LKA_EVENT_MEMORY_ERROR",
      LKA_DATA_ERROR => "STATE_LKA_DATA_ERROR",
      LKA_POWER_SUPPLY_VOLTAGE_ERROR => "STATE_LKA_POWER_SUPPLY_VOLTAGE_ERROR",
      LKA_BATTERY_VOLTAGE_ERROR => "STATE_LKA_BATTERY_VOLTAGE_ERROR",
      _ => "STATE_CONNECTED"
    };
  }
  
  /// <summary>
  /// The two cable break codes and the two short circuit codes collapse to one name each. Combined
  /// bits report the lowest set one; an unknown lowest bit falls back to STATE_CONNECTED.
  /// </summary>
  internal string SetupModuleFaults(int moduleFault)
  {
    // For example 0x0300 isolates 0x0100 and reports CABLE_BREAK, 0x0C00 isolates 0x0400 and
    // reports SHORT_CIRCUIT, and 0x0004 alone reports STATE_CONNECTED.
    return (moduleFault & -moduleFault) switch
    { 
      MODULE_NO_FAULTS => "STATE_CONNECTED",
      MODULE_POWER_ERROR => "STATE_MODULE_POWER_ERROR",
      MODULE_DATA_ERROR => "STATE_MODULE_DATA_ERROR",
      MODULE_CABLE_BREAK => "CABLE_BREAK",
      MODULE_CABLE_BREAK_2 => "CABLE_BREAK",
      MODULE_SHORT_CIRCUIT => "SHORT_CIRCUIT",
      MODULE_SHORT_CIRCUIT_2 => "SHORT_CIRCUIT",
      _ => "STATE_CONNECTED"
    };
  }
}
