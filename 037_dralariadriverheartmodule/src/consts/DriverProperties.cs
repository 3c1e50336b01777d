/*
 * Holds the string and integer constants the driver uses for action names, event names,
 * configuration keys, connection states and device types, with one static class for each kind.
 */
namespace dralaria.driver.heart.module.consts;

internal static class DriverActions
{
    internal const string SYNCHRONIZE_DATETIME = "SYNCHRONIZE_DATETIME";
    internal const string REMOTE_DOOR_OPENING = "REMOTE_DOOR_OPENING";
    internal const string ACTIVATE_EMERGENCY_DOOR_OPENING = "ACTIVATE_EMERGENCY_DOOR_OPENING";
    internal const string DEACTIVATE_EMERGENCY_DOOR_OPENING = "DEACTIVATE_EMERGENCY_DOOR_OPENING";

    /// <summary>
    /// Integer codes that match the three door action strings above by name. ControllDoor forwards
    /// its command integer unchanged as the native door status.
    /// </summary>
    internal const int REMOTE_DOOR_OPENING_COMMAND = 0;
    internal const int ACTIVATE_EMERGENCY_DOOR_OPENING_COMMAND = 1;
    internal const int DEACTIVATE_EMERGENCY_DOOR_OPENING_COMMAND = 2;
}


internal static class DriverEvents
{
    internal const string COMMAND_COMPLITED = "command_complited";
    internal const string COMMAND_NOT_COMPLITED = "command_not_complited";
}

internal static class DriverProperties
{
    /// <summary>
    /// Configuration keys carry a lower-case param_ prefix, unlike the upper-case action, state and
    /// type values.
    /// </summary>
    internal const string IP_ADDRESS = "param_ip_address";
    internal const string PORT = "param_port";
    internal const string CONNECTED_TERMINALS = "param_terminal_numbers";
    internal const string TIMEOUT = "param_timeout";
    internal const string ADDRESS = "param_address";
}

internal static class DriverStates
{
    internal const string UNKNOWN = "UNKNOWN";
    internal const string CONNECTED = "CONNECTED";
    internal const string DISCONNECTED = "DISCONNECTED";
}

internal static class DriverTypes
{
    internal const string ROOT = "AX_HEART_ROOT";
    internal const string CONTROLLER = "AX_HEART_CONTROLLER";
}
