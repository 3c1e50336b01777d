/*
 * Holds the driver's identity strings, the internal unit type identifiers, the setting keys read
 * from unit settings, the command and event names, the log event id, and the rule that turns a
 * connection state into an alarm level. CortexFactory.GetUnitType matches the internal type
 * identifiers, and UnitExtension applies GetAlarmLevel to every state it builds.
 */
using Microsoft.Extensions.Logging;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.cortex.module.consts;

public static class Constants
{
   internal const string ASM = "dralaria.driver.cortex";
   internal const string VERSION = "1.0.0";
   internal const string BRAND = "CORTEX";
   internal const string MODEL = "WinSC";
   internal const string UNDEFINED = "UNDEFINED";
   /// <summary>
   /// CortexFactory.GetUnitType compares these four internal type strings exactly, and any other
   /// string yields an undefined unit type.
   /// </summary>
   internal const string CORTEX_ROOT = "AX_CORTEX_ROOT";
   internal const string CORTEX_OBJECT = "AX_CORTEX_OBJECT";
   internal const string CORTEX_ZONE = "AX_CORTEX_ZONE";
   internal const string CORTEX_OUTPUT = "AX_CORTEX_OUTPUT";
   /// <summary>
   /// These are public setting keys, and DriverExtensions reads OBJECT_NUMBER, ZONE_NUMBER and
   /// EVENTS_MAPPING from unit settings through them.
   /// </summary>
   public const string ADDRESS = "address";
   public const string PORT = "port";
   public const string COMMAND_TIMEOUT = "command_timeout";
   public const string OBJECT_COUNT = "object_count";
   public const string ZONE_COUNT = "zone_count";
   public const string OUTPUT_COUNT = "output_count";
   public const string OBJECT_NUMBER = "object_number";
   public const string ZONE_NUMBER = "zone_number";
   public const string OUTPUT_NUMBER = "output_number";
   public const string EVENTS_MAPPING = "events_mapping";
   public const string EVENTS_DEFAULTS = "events_defaults";
   internal const string CONNECTED = "CONNECTED";
   internal const string DISCONNECTED = "DISCONNECTED";
   internal const string UNKNOWN = "UNKNOWN";
   internal const string KEEP_ALIVE = "@\r\n";
   public const string SET_OUTPUT_ON = "SET_OUTPUT_ON";
   public const string SET_OUTPUT_OFF = "SET_OUTPUT_OFF";
   public const string ARM_STAY = "ARM_STAY";
   public const string ARM_AWAY = "ARM_AWAY";
   public const string DISARM = "DISARM";
   public const string SECURITY_CODE = "security_code";
   internal const string ADDED = "ADDED";
   internal const string EVT_SYS_INFO = "SYS_INFO";
   /// <summary>
   /// These aliases make the connected and disconnected event ids the same strings as the state
   /// names.
   /// </summary>
   internal const string EVT_CONNECTED = CONNECTED;
   internal const string EVT_DISCONNECTED = DISCONNECTED;
   internal const string EVT_ACTION_COMPLETED = "ACTION_COMPLETED";
   internal const string EVT_ACTION_FAILED = "ACTION_FAILED";
   public const string SHORT_OBJECT = "short_cortex_object";
   public const string SHORT_ZONE = "short_cortex_zone";
   public const string SHORT_EVENT = "short_event";
   /// <summary>
   /// Each read builds a new EventId value from the expression-bodied getter.
   /// </summary>
   internal static EventId LogID { get => new(149, "cortex"); }

   /// <summary>
   /// Only DISCONNECTED maps to Warning. CONNECTED and every other string, including a
   /// different-case "disconnected", map to Normal.
   /// </summary>
   internal static AlarmLevel GetAlarmLevel(string state)
   {
      return state switch
      {
         Constants.DISCONNECTED => AlarmLevel.Warning,
         Constants.CONNECTED => AlarmLevel.Normal,
         _ => AlarmLevel.Normal,
      };
   }
}
