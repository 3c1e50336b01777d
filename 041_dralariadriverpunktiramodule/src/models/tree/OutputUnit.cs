using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.punktir_a.module.models.tree;

/// <summary>
/// Relay output node; it reports link state and whether the relay is idle or active.
/// </summary>
internal class OutputUnit(string uid, string name, ISettings settings)
  : UnitBase(uid, "AX_PUNKTIR_A_OUTPUT", name, settings, UnitType.OUTPUT, _binds)
{
  private const byte NORMAL_STATE = 0x14;
  private const byte ACTIVE_STATE = 0x15;

  private static string[][] _binds =>
  [
    [
      "STATE_UNKNOWN", "STATE_CONNECTED", "STATE_DISCONNECTED",
      "STATE_NORMAL", "NORMALLY_ACTIVE"
    ]
  ];

  internal override IEnumerable<string> SetupStates(params int[] states)
  {
    foreach (var x in states)
    {
      // 20 is 0x14 (normal) and 21 is 0x15 (active); any other code yields STATE_UNKNOWN.
      yield return x switch
      {
        0 => "STATE_UNKNOWN",
        3 => "STATE_CONNECTED",
        2 => "STATE_DISCONNECTED",
        20 => "STATE_NORMAL",
        21 => "NORMALLY_ACTIVE",
        _ => "STATE_UNKNOWN"
      };
    }
  }
}
