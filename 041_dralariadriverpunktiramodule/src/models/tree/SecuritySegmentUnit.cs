/*
 * Maps a security segment node's state codes, typed INTRUSION_ALARM, to names; only UNKNOWN_STATE
 * and CONNECTED_STATE are named, matching its two _binds entries.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.punktir_a.module.models.tree;

internal class SecuritySegmentUnit(string uid, string name, ISettings settings)
  : UnitBase(uid, "AX_PUNKTIR_A_SECURITY_SEGMENT", name, settings, UnitType.INTRUSION_ALARM, _binds)
{
  private static string[][] _binds =>
  [
    ["STATE_UNKNOWN", "STATE_CONNECTED"]
  ];

  internal override IEnumerable<string> SetupStates(params int[] states)
  {
    foreach (var x in states)
    {
      // Any other code yields STATE_UNKNOWN.
      yield return x switch
      {
        UNKNOWN_STATE => "STATE_UNKNOWN",
        CONNECTED_STATE => "STATE_CONNECTED",
        _ => "STATE_UNKNOWN"
      };
    }
  }
}
