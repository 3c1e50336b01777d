/*
 * Collects the string names exchanged with the platform: reactions the driver accepts, events it
 * reports, and command names such as INIT, SET_PARAMS and DELETE. EventNamesConst maps IO states
 * onto several of these event names.
 */
namespace dralaria.driver.satel_ethma.module.impl.Constants;

/// <summary>
/// Provides constants and enumeration values used within the Satel ETHMA driver implementation module.
/// </summary>
internal static class DdiConst
{
    // Reactions
    internal const string REACT_CLEAR_ALARM = "CLEAR_ALARM";
    internal const string REACT_BLOCK = "BLOCK_IO";
    internal const string REACT_ENABLE = "ENABLE_IO";
    //Events
    internal const string EVENT_ETHMA_INFO = "ETHMA_INFO";
    internal const string EVENT_LINK_SET = "LINK_SET";
    internal const string EVENT_LINK_LOST = "LINK_LOST";
    internal const string EVENT_CMD_DONE = "CMD_DONE";
    internal const string EVENT_CMD_FAIL = "CMD_FAIL";
    internal const string EVENT_CMD_START = "CMD_START";
    /// <summary>
    /// INFO and ERROR hold the same strings as the constants in CommonSatelEthmaEvents.
    /// </summary>
    internal const string EVENT_INFO = "INFO";
    internal const string EVENT_ERROR = "ERROR";
    /// <summary>
    /// Holds the same string as DISABLE_OBJ below, so an event and a command defined here cannot be
    /// told apart by value.
    /// </summary>
    internal const string EVENT_DISABLED = "DISABLE_OBJ";
    internal const string EVENT_LOCKED = "LOCKED";
    internal const string EVENT_NORMAL = "NORMAL";
    internal const string EVENT_ON = "ON";
    internal const string EVENT_OFF = "OFF";
    internal const string EVENT_ALARM = "ALARM";
    internal const string EVENT_FAILURE = "FAILURE";
    internal const string EVENT_VALUE = "VALUE";
    internal const string EVENT_CREATED = "CREATED";
    internal const string EVENT_REMOVED = "REMOVED";
    internal const string EVENT_ANALOG_NORMAL = "ANALOG_NORMAL";
    internal const string EVENT_ANALOG_WARNING = "ANALOG_WARNING";
    internal const string EVENT_ANALOG_ALARM = "ANALOG_ALARM";
    /// <summary>
    /// Shares the string VALUE with EVENT_VALUE, so analog and plain value events carry one name.
    /// </summary>
    internal const string EVENT_ANALOG_VALUE = "VALUE";
    internal const string ANALOG_PARAMS = "ANALOG_PARAMS";
    internal const string INIT = "INIT";
    internal const string SET_PARAMS = "SET_PARAMS";
    internal const string DISABLE_OBJ = "DISABLE_OBJ";
    internal const string DELETE = "DELETE";
}
