/*
 * Shared string keys and the logging event id for the Voron driver. They cover the unit type names
 * the factory switches on, the state keys that must equal the "STATE_{n}" strings built from
 * device report numbers, and the action ids tested when alarms are confirmed. OWNER, ROOT and
 * TYPE_VORON_ROOT hold the same text.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.voron.module.consts;

public static class Constants
{
    internal const string ASM          = "dralaria.driver.voron";
    internal const string OWNER        = "AX_VORON_ROOT";
    internal const string VERSION      = "1.0.0";
    internal const string BRAND        = "Prikladnaya radiofizika";
    internal const string MODEL        = "VORON";
    internal const string ROOT         = "AX_VORON_ROOT";
    internal const string PARAM_RUBEZH_ID  = "rubezh_id";

    internal const string PARAM_ADDRESS = "address";
    
    internal const string TYPE_VORON_ROOT  = "AX_VORON_ROOT";
    internal const string TYPE_VORON_RUBEZH = "AX_VORON_RUBEZH";
    internal const string TYPE_VORON_SENSOR = "AX_VORON_SENSOR";
    
    internal const string CONNECTED        = "CONNECTED";
    internal const string DISCONNECTED     = "DISCONNECTED";
    internal const string UNKNOWN          = "UNKNOWN";
    internal const string ADDED            = "ADDED";
    
    /// <summary>
    /// These keys follow the "STATE_{n}" format used for reported state numbers, so reports of -1
    /// and 0 land on them; ARMED is also set on any zone holding an alarm state.
    /// </summary>
    internal const string DISARMED = "STATE_-1";
    internal const string ARMED    = "STATE_0";

    /// <summary>
    /// STATE_1 to STATE_5 are the alarm states. UnitExtensions gives them, and DISCONNECTED, the
    /// Alarm level, and HandleAlarm can clear each one singly.
    /// </summary>
    internal const string STATE_1  = "STATE_1";
    internal const string STATE_2  = "STATE_2";
    internal const string STATE_3  = "STATE_3";
    internal const string STATE_4  = "STATE_4";
    internal const string STATE_5  = "STATE_5";
    
    internal const string CONFIRM_ALL  = "CONFIRM_ALL";
    internal const string CONFIRM_ALARM_1  = "CONFIRM_ALARM_1";
    internal const string CONFIRM_ALARM_2  = "CONFIRM_ALARM_2";
    internal const string CONFIRM_ALARM_3  = "CONFIRM_ALARM_3";
    internal const string CONFIRM_ALARM_4  = "CONFIRM_ALARM_4";
    internal const string CONFIRM_ALARM_5  = "CONFIRM_ALARM_5";
    
    /// <summary>
    /// A new EventId is built on each read; the repository tags its debug log with it.
    /// </summary>
    internal static EventId LogID => new(142, "voron");
}
