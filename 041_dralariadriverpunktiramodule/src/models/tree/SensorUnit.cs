/*
 * Maps a sensor node's codes to names. SetupStates turns each plain state code into one name.
 * SetupModuleFaults reduces a fault bit word to the name of its lowest set bit. The single _binds
 * group lists every name both methods return, and AlarmStates holds the three alarm results of
 * SetupStates.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.punktir_a.module.models.tree;

internal class SensorUnit(string uid, string name, ISettings settings)
  : UnitBase(uid, "AX_PUNKTIR_A_SENSOR", name, settings, UnitType.INTRUSION_ALARM_CHANNEL, _binds)
{
  private const byte NONEXISTENT_DEVICE_STATE = 0x01;
  private const byte DISABLED_STATE = 0x0A;
  /// <summary>
  /// Internal where the other codes are private, so other types in this assembly can read it.
  /// </summary>
  internal const byte DISARMED_STATE = 0x0F;
  private const byte NORMAL_STATE = 0x14;
  private const byte ALARM_STATE = 0x18;
  private const byte ALARM_ON_VIBRATION_CHANNEL_STATE = 0x1A;
  private const byte ALARM_ON_IR_CHANNEL_STATE = 0x1B;
  private const int MODULE_NO_FAULTS = 0x0000;
  private const int MODULE_POWER_ERROR = 0x0001;
  private const int MODULE_DATA_ERROR = 0x0002;
  private const int MODULE_ACCELEROMETER_ERROR = 0x0004;
  private const int MODULE_IR_RECEIVER_ERROR = 0x0008;

  /// <summary>
  /// Public, static and mutable; its names are exactly the SetupStates results for ALARM_STATE,
  /// ALARM_ON_VIBRATION_CHANNEL_STATE and ALARM_ON_IR_CHANNEL_STATE.
  /// </summary>
  public static List<string> AlarmStates =
    new()
    {
      "ALARM", "ALARM_ON_VIBRATION_CHANNEL", "ALARM_ON_IR_CHANNEL"
    };

  private static string[][] _binds =>
  [
    [
      "STATE_UNKNOWN", "STATE_CONNECTED", "STATE_DISCONNECTED",
      "STATE_NONEXISTENT_DEVICE", "STATE_DISABLED", "STATE_DISARMED",
      "STATE_NORMAL", "ALARM", "ALARM_ON_VIBRATION_CHANNEL",
      "ALARM_ON_IR_CHANNEL", "STATE_MODULE_POWER_ERROR", "STATE_MODULE_DATA_ERROR",
      "STATE_MODULE_ACCELEROMETER_ERROR", "STATE_MODULE_IR_RECEIVER_ERROR"
    ]
  ];

  internal override IEnumerable<string> SetupStates(params int[] states)
  {
    foreach (var x in states)
    {
      // A code without a case, such as 0x19 between the alarm codes, yields STATE_UNKNOWN.
      yield return x switch
      {
        UNKNOWN_STATE => "STATE_UNKNOWN",
        CONNECTED_STATE => "STATE_CONNECTED",
        DISCONNECTED_STATE => "STATE_DISCONNECTED",
        NONEXISTENT_DEVICE_STATE => "STATE_NONEXISTENT_DEVICE",
        DISABLED_STATE => "STATE_DISABLED",
        DISARMED_STATE => "STATE_DISARMED",
        NORMAL_STATE => "STATE_NORMAL",
        ALARM_STATE => "ALARM",
        ALARM_ON_VIBRATION_CHANNEL_STATE => "ALARM_ON_VIBRATION_CHANNEL",
        ALARM_ON_IR_CHANNEL_STATE => "ALARM_ON_IR_CHANNEL",
        _ => "STATE_UNKNOWN"
      };
    }
  }
  
  /// <summary>
  /// The lowest set flag of the fault word gives its name, so combined flags report their first
  /// fault, while zero, or an unknown lowest flag, reports STATE_CONNECTED.
  /// </summary>
  internal string SetupModuleFaults(int state)
  {
    // For example 0x000C & -0x000C is 0x0004, so the word reports
    // STATE_MODULE_ACCELEROMETER_ERROR; 0x0010 alone has no case and reports STATE_CONNECTED.
    return (state & -state) switch
    {
      MODULE_NO_FAULTS => "STATE_CONNECTED",
      MODULE_POWER_ERROR => "STATE_MODULE_POWER_ERROR",
      MODULE_DATA_ERROR => "STATE_MODULE_DATA_ERROR",
      MODULE_ACCELEROMETER_ERROR => "STATE_MODULE_ACCELEROMETER_ERROR",
      MODULE_IR_RECEIVER_ERROR => "STATE_MODULE_IR_RECEIVER_ERROR",
      _ => "STATE_CONNECTED"
    };
  }
}
