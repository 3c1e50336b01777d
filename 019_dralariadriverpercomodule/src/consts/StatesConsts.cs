/*
 * State name strings, most equal to their member names, and a lookup that classifies a state
 * string as an alarm or not.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.perco.module.consts;
internal static class StatesConsts
{
    internal const string OBTAINED = nameof(OBTAINED);
    internal const string LINK_ON = nameof(LINK_ON);
    internal const string LINK_OFF = nameof(LINK_OFF);
    internal const string DISCONNECTED = nameof(DISCONNECTED);
    internal const string CONNECTED = nameof(CONNECTED);
    internal const string CRACKED = nameof(CRACKED);
    internal const string ARM = nameof(ARM);
    internal const string DISARM = nameof(DISARM);
    internal const string ALARM = nameof(ALARM);
    /// <summary>
    /// The value is "NOTUSE", without the underscore.
    /// </summary>
    internal const string NOT_USE = "NOTUSE";
    internal const string UNLOCK = nameof(UNLOCK);
    internal const string LOCK = nameof(LOCK);
    internal const string BREAK = nameof(BREAK);
    internal const string UNLOCK_IN = nameof(UNLOCK_IN);
    internal const string UNLOCK_OUT = nameof(UNLOCK_OUT);
    internal const string FORCED = nameof(FORCED);
    internal const string DETECT = nameof(DETECT);
    internal const string ACTIVE = nameof(ACTIVE);
    internal const string NORM = nameof(NORM);
    internal const string NORMAL = nameof(NORMAL);
    internal const string CONTROL = nameof(CONTROL);
    internal const string OPEN = nameof(OPEN);
    internal const string CLOSE = nameof(CLOSE);
    internal const string GUARD = nameof(GUARD);
    internal const string UNKNOWN = nameof(UNKNOWN);

    /// <summary>
    /// Exact, case-sensitive match: DISCONNECTED, CRACKED, LINK_OFF, ALARM and BREAK give Alarm;
    /// any other string, including ARM, FORCED, DETECT, lower case and null, gives NONE. "LINK_OFF"
    /// gives Alarm, "link_off" gives NONE. The explicit NONE arm yields what the default does.
    /// </summary>
    internal static AlarmLevel GetAlarmLevel(string state)
    {
        return state switch
        {
            DISCONNECTED or CRACKED or
            LINK_OFF or ALARM or BREAK => AlarmLevel.Alarm,
            LINK_ON or CONTROL or UNKNOWN or
            CLOSE or GUARD or CONNECTED or
            OPEN or LOCK or NORM or UNLOCK or
            ACTIVE or NORMAL => AlarmLevel.NONE,
            _ => AlarmLevel.NONE,
        };
    }
}
