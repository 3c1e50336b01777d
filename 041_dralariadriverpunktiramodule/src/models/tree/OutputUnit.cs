/*
 * Maps an output node's state codes to names; this is the unit type the relay actions accept, and
 * ACTIVE_STATE reports NORMALLY_ACTIVE.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.punktir_a.module.models.tree;

internal class OutputUnit(string uid, string name, ISettings settings)
  : UnitBase(uid, "AX_PUNKTIR_A_OUTPUT", name, settings, UnitType.OUTPUT, _binds)
{
  private const byte NORMAL_STATE = 0x14;
  private const byte ACTIVE_STATE = 0x15;

  /// <summary>
  /// The five names here are exactly the ones SetupStates can return.
  /// </summary>
  private static string[][] _binds =>
  [
    [
      "STATE_UNKNOWN", "STATE_CONNECTED", "STATE_DISCONNECTED",
      "STATE_NORMAL", "NORMALLY_ACTIVE"
    ]
  ];

  /// <summary>
  /// Lazy: codes are mapped only as the result is enumerated.
  /// </summary>
  internal override IEnumerable<string> SetupStates(params int[] states)
  {
    foreach (var x in states)
    {
      // Any other code yields STATE_UNKNOWN.
      yield return x switch
      {
        UNKNOWN_STATE => "STATE_UNKNOWN",
        CONNECTED_STATE => "STATE_CONNECTED",
        DISCONNECTED_STATE => "STATE_DISCONNECTED",
        NORMAL_STATE => "STATE_NORMAL",
        ACTIVE_STATE => "NORMALLY_ACTIVE",
        _ => "STATE_UNKNOWN"
      };
    }
  }
}
