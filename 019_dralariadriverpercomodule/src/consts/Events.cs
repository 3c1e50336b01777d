/*
 * Event name strings for access results, connection changes, card and system info, mode changes,
 * arming, alarms, forced or cracked states, command results, timeouts and lock states.
 */
namespace dralaria.driver.perco.module.consts;
internal static class Events
{
    internal const string ACCESS_IN = "ACCESS_IN";
    internal const string ACCESS_EXT = "ACCESS_EXT";
    /// <summary>
    /// DENIED and ACCESS_DENIED share the value "ACCESS_DENIED", so a comparison cannot tell them
    /// apart.
    /// </summary>
    internal const string DENIED = "ACCESS_DENIED";
    internal const string NO_COMMAND = "NO_COMMAND";
    /// <summary>
    /// The value is "CHECK", not the member name.
    /// </summary>
    internal const string ACTION_ON_RESPONSE = "CHECK";
    internal const string SYS_INFO = "SYS_INFO";
    /// <summary>
    /// Members defined with nameof equal their names; CONNECTED is "CONNECTED", the same as
    /// StatesConsts.CONNECTED.
    /// </summary>
    internal const string CONNECTED = nameof(CONNECTED);
    internal const string DISCONNECTED = nameof(DISCONNECTED);
    internal const string CARD_INFO = "CARD_INFO";
    internal const string ACCESS_DENIED = "ACCESS_DENIED";
    internal const string CHANGE_MODE = "CHANGE_MODE";
    internal const string ERROR = "ERROR";
    internal const string REFUSAL_OF_ENTRY = "REFUSAL_OF_ENTRY";
    internal const string ACCESS_APPROVE = "ACCESS_APPROVE";
    internal const string ARM = "ARM";
    internal const string DISARM = "DISARM";
    internal const string MISSING = "MISSING";
    internal const string CRACKED = "CRACKED";
    internal const string FORCED = "FORCED";
    internal const string EXEC_NOT_CLOSED = "EXEC_NOT_CLOSED";
    internal const string CMND_EXECUTE_SUCCESS = "CMND_EXECUTE_SUCCESS";
    internal const string HANDLE_ALARM = "HANDLE_ALARM";
    internal const string REQ_TIMED_OUT = "REQ_TIMED_OUT";
    internal const string ALARM = nameof(ALARM);
    internal const string ACTIVE = nameof(ACTIVE);
    internal const string NORM = nameof(NORM);
    internal const string NORMAL = nameof(NORMAL);
    internal const string UNLOCK_IN = nameof(UNLOCK_IN);
    internal const string UNLOCK_OUT = nameof(UNLOCK_OUT);
    internal const string UNLOCK = nameof(UNLOCK);
    internal const string LOCK = nameof(LOCK);
}
