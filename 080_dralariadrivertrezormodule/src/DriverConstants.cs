/*
 * Gathers the fixed strings the Trezor driver shares: its assembly key, owner, brand and model
 * names, a logging event id, state names, element type names, request parameter keys, and action
 * and event names. The dependency-injection module looks for the assembly key ASM among the
 * configuration's top-level keys before it registers anything.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.trezor.module;

public static class DriverConstants
{
    internal const string ASM = "dralaria.driver.trezor";
    internal const string OWNER = "AX_TREZOR";
    internal const string VERSION = "1.0.0";
    internal const string BRAND = "Trezor";
    internal const string MODEL = "TREZOR";

    /// <summary>
    /// Expression-bodied, so each read builds a new EventId, always with id 129 and name "trezor".
    /// </summary>
    internal static EventId LogID => new(129, "trezor");

    internal const string COM_OPEN = "COM_OPEN";
    internal const string COM_CLOSED = "COM_CLOSED";
    internal const string CONNECTED = "CONNECTED";
    internal const string DISCONNECTED = "DISCONNECTED";
    internal const string ARM = "ARM";
    internal const string DISARM = "DISARM";
    internal const string UNKNOWN = "UNKNOWN";
    internal const string ALARM = "ALARM";
    internal const string NORMAL = "NORMAL";
    internal const string DISABLED = "DISABLED";
    internal const string POWER = "POWER";
    internal const string RELAY = "RELAY";
    internal const string TAMPER = "TAMPER";
    internal const string SHORT_CIRCUIT = "SHORT_CIRCUIT";
    internal const string SHORT_CIRCUIT_PRM = "SHORT_CIRCUIT_PRM";

    /// <summary>
    /// Each row lists the possible values for one root aspect, connection first and then port, with
    /// UNKNOWN as the third value in both rows.
    /// </summary>
    internal static string[][] RootStateContainer =
    [
        [CONNECTED, DISCONNECTED, UNKNOWN],
        [COM_OPEN, COM_CLOSED, UNKNOWN],
    ];
    
    /// <summary>
    /// DEVICE and CHANNEL add suffixes to ROOT to name each element level, and ROOT holds the same
    /// text as OWNER.
    /// </summary>
    internal const string ROOT = "AX_TREZOR";
    internal const string DEVICE = "AX_TREZOR_DEVICE";
    internal const string CHANNEL = "AX_TREZOR_DEVICE_CHANNEL";

    internal const string PARAM_ADDRESS = "address";
    internal const string PARAM_SPEED = "speed";
    internal const string PARAM_GET_DISABLED_CHANNELS = "get_disabled_channels";
    internal const string PARAM_DEVICE = "trezor_device";
    internal const string PARAM_CHANNEL = "trezor_channel";
    internal const string PARAM_DEV_TYPE = "device_type";

    // #region Actions

    internal const string ACTION_HANDLE_ALARM = "HANDLE_ALARM";
    internal const string ACTION_RELAY_ON = "RELAY_ON";
    internal const string ACTION_RELAY_OFF = "RELAY_OFF";
    /// <summary>
    /// The ARM and DISARM actions have the same text as the ARM and DISARM states, so a bare string
    /// cannot tell an action from a state.
    /// </summary>
    internal const string ACTION_ARM = "ARM";
    internal const string ACTION_DISARM = "DISARM";

    // #region Events

    internal const string EVENT_SYS_INFO = "SYS_INFO";
    internal const string EVENT_ACTION_COMPLETED = "event_action_completed";
    internal const string EVENT_ACTION_FAILED = "event_action_failed";
    internal const string EVENT_ALARM_HANDLED = "event_alarm_handled";
    internal const string EVENT_ALARM_NOT_HANDLED = "event_alarm_not_handled";
}
