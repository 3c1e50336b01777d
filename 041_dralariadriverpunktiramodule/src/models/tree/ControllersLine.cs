/*
 * Maps a controller line's state codes to names; only UNKNOWN_STATE and CONNECTED_STATE are named,
 * matching its two _binds entries.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.punktir_a.module.models.tree;

internal class ControllersLine(string uid, string name, ISettings settings)
  : UnitBase(uid, "AX_PUNKTIR_A_CONTROLLER_LINE", name, settings, UnitType.IO_MODULE_LINE, _binds)
{
  private static string[][] _binds =>
  [
    ["STATE_UNKNOWN", "STATE_CONNECTED"]
  ];

  internal override IEnumerable<string> SetupStates(params int[] states)
  {
    foreach (var x in states)
    {
      // Any other code yields STATE_UNKNOWN, one name per input code in order.
      yield return x switch
      {
        UNKNOWN_STATE => "STATE_UNKNOWN",
        CONNECTED_STATE => "STATE_CONNECTED",
        _ => "STATE_UNKNOWN"
      };
    }
  }
}
