using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.punktir_a.module.models.tree;

/// <summary>
/// Module node that can switch between manual and automatic control.
/// </summary>
internal class ScpModuleUnit(string uid, string name, ISettings settings)
  : UnitBase(uid, "AX_PUNKTIR_A_SCP_MODULE", name, settings, UnitType.IO, _binds)
{
  private const byte NONEXISTENT_DEVICE_STATE = 0x01;
  private const byte DISABLED_STATE = 0x0A;
  private const byte MANUAL_MODE_STATE = 0x29;
  private const byte AUTO_MODE_RELAY_OFF_STATE = 0x2A;
  private const byte AUTO_MODE_RELAY_ON_STATE = 0x2B;
  private const int MODULE_NO_FAULTS = 0x0000;
  private const int MODULE_POWER_ERROR = 0x0001;
  private const int MODULE_DATA_ERROR = 0x0002;
  private const int MODULE_LINE_SECTION_FAULTY = 0x0010;

  private static string[][] _binds =>
  [
    [
      "STATE_UNKNOWN", "STATE_CONNECTED", "STATE_DISCONNECTED",
      "STATE_NONEXISTENT_DEVICE", "STATE_DISABLED", "STATE_MANUAL_MODE",
      "STATE_AUTO_MODE", "STATE_MODULE_POWER_ERROR", "STATE_MODULE_DATA_ERROR",
      "STATE_MODULE_LINE_SECTION_FAULTY"
    ]
  ];

  internal override IEnumerable<string> SetupStates(params int[] states)
  {
    foreach (var x in states)
    {
      // Both automatic codes, relay off and relay on, report STATE_AUTO_MODE, so the
      // relay position is not visible in the name.
      yield return x switch
      {
        UNKNOWN_STATE => "STATE_UNKNOWN",
        CONNECTED_STATE => "STATE_CONNECTED",
        DISCONNECTED_STATE => "STATE_DISCONNECTED",
        NONEXISTENT_DEVICE_STATE => "STATE_NONEXISTENT_DEVICE",
        DISABLED_STATE => "STATE_DISABLED",
        MANUAL_MODE_STATE => "STATE_MANUAL_MODE",
        AUTO_MODE_RELAY_OFF_STATE => "STATE_AUTO_MODE",
        AUTO_MODE_RELAY_ON_STATE => "STATE_AUTO_MODE",
        _ => "STATE_UNKNOWN"
      };
    }
  }
  
  /// <summary>
  /// Matches the lowest set bit of the fault word, so combined bits such as 0x0011 report
  /// STATE_MODULE_POWER_ERROR; zero, or an unknown lowest bit, reports STATE_CONNECTED.
  /// </summary>
  internal string SetupModuleFaults(int moduleFault)
  {
    return (moduleFault & -moduleFault) switch
    {
      MODULE_NO_FAULTS => "STATE_CONNECTED",
      MODULE_POWER_ERROR => "STATE_MODULE_POWER_ERROR",
      MODULE_DATA_ERROR => "STATE_MODULE_DATA_ERROR",
      MODULE_LINE_SECTION_FAULTY => "STATE_MODULE_LINE_SECTION_FAULTY",
      _ => "STATE_CONNECTED"
    };
  }
}
