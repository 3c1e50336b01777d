/*
 * Maps the state codes of an input node, typed INTRUSION_ALARM_CHANNEL, to names. SetupStates
 * yields one name per code in input order, and codes without a case give STATE_UNKNOWN. The eleven
 * names in the single _binds group cover every result. AlarmStates holds three of those names.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.punktir_a.module.models.tree;

/// <summary>
/// AX_PUNKTIR_A_INPUT is the unit type CommandExtension accepts for the IO module arm and disarm
/// actions.
/// </summary>
internal class InputUnit(string uid, string name, ISettings settings)
  : UnitBase(uid, "AX_PUNKTIR_A_INPUT", name, settings, UnitType.INTRUSION_ALARM_CHANNEL, _binds)
{
  private const byte NONEXISTENT_DEVICE_STATE = 0x01;
  private const byte DISARMED_STATE = 0x0F;
  private const byte NORMAL_STATE = 0x14;
  private const byte ACTIVE_STATE = 0x15;
  private const byte ACTIVE_STATE2 = 0x16;
  private const byte ACTIVE_STATE3 = 0x17;
  private const byte CABLE_BREAK_STATE = 0x1F;
  private const byte SHORT_CIRCUIT_STATE = 0x20;
  private const byte OPEN_STATE = 0x21;
  private const byte CLOSED_STATE = 0x22;

  /// <summary>
  /// A public, static and mutable list; its three names are the ones SetupStates returns for codes
  /// 0x15 to 0x17, CABLE_BREAK_STATE and SHORT_CIRCUIT_STATE.
  /// </summary>
  public static List<string> AlarmStates =
    new()
    {
      "CABLE_BREAK", "SHORT_CIRCUIT", "ALARMINGLY_ACTIVE"
    };

  private static string[][] _binds =>
  [
    [
      "STATE_UNKNOWN", "STATE_CONNECTED", "STATE_NONEXISTENT_DEVICE",
      "STATE_DISCONNECTED", "STATE_DISARMED", "STATE_NORMAL",
      "ALARMINGLY_ACTIVE", "CABLE_BREAK", "SHORT_CIRCUIT",
      "STATE_OPEN", "STATE_CLOSED"
    ]
  ];

  /// <summary>
  /// Codes 21, 22 and 23 (0x15 to 0x17) all collapse to ALARMINGLY_ACTIVE.
  /// </summary>
  internal override IEnumerable<string> SetupStates(params int[] states)
  {
    foreach (var x in states)
    {
      yield return x switch
      {
        UNKNOWN_STATE => "STATE_UNKNOWN",
        NONEXISTENT_DEVICE_STATE => "STATE_NONEXISTENT_DEVICE",
        CONNECTED_STATE => "STATE_CONNECTED",
        DISCONNECTED_STATE => "STATE_DISCONNECTED",
        DISARMED_STATE => "STATE_DISARMED",
        NORMAL_STATE => "STATE_NORMAL",
        ACTIVE_STATE => "ALARMINGLY_ACTIVE",
        ACTIVE_STATE2 => "ALARMINGLY_ACTIVE",
        ACTIVE_STATE3 => "ALARMINGLY_ACTIVE",
        CABLE_BREAK_STATE => "CABLE_BREAK",
        SHORT_CIRCUIT_STATE => "SHORT_CIRCUIT",
        OPEN_STATE => "STATE_OPEN",
        CLOSED_STATE => "STATE_CLOSED",
        _ => "STATE_UNKNOWN"
      };
    }
  }
}
