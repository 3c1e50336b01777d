/*
 * Holds the strings and fixed values the module shares: its identity strings and log event id, the
 * node type names that the driver extensions compare against a node's InternalType to find devices
 * and registers, the keys read from node settings, and the state and command names used in states,
 * events and localizer lookups.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.modbus_slave.module.consts;

public static class Constants
{
    public const string BRAND = "Generic-protocols";
    public const string MODEL = "ModbusSlave";
    public const string VERSION = "1.0.0";
    public const string ASM = "dralaria.driver.modbus_slave";

    public const string LOG_NAME = "Generic-protocols.ModbusSlave";
    /// <summary>
    /// A new EventId is built on each read, with id 157 and the lowercased log name.
    /// </summary>
    public static EventId LogId
    {
        get
        {
            return new EventId(157, LOG_NAME.ToLower());
        }
    }

    /// <summary>
    /// These are matched against a node's InternalType when walking the tree, so a device or
    /// register is found only if its type string is exactly one of these.
    /// </summary>
    public const string MODBUS_SLAVE_ROOT = "AX_MODBUS_SLAVE_ROOT";
    public const string MODBUS_SLAVE_DEVICE = "AX_MODBUS_SLAVE_DEVICE";
    public const string MODBUS_SLAVE_HOLDING_REGISTER = "AX_MODBUS_SLAVE_HOLDING_REGISTER";

    /// <summary>
    /// Keys passed to Settings.Get; ADDRESS is read from device nodes as the slave address and from
    /// register nodes as the register address.
    /// </summary>
    public const string ADDRESS = "address";
    public const string PORT = "port";
    public const string DEVICE_COUNT = "device_count";
    public const string CONFIGURATION_SETTINGS = "configuration_settings";
    public const string HOLDING_COUNT = "holding_count";
    public const string FOLLOW_EVENT = "follow_event";

    // Generic contracts STATES
    public const string CONNECTED = "CONNECTED";
    public const string DISCONNECTED = "DISCONNECTED";
    public const string VALUE_CHANGED = "VALUE_CHANGED";
    public const string NORMAL = "NORMAL";
    public const string ALARM = "ALARM";
    public const string UNKNOWN = "UNKNOWN";
    /// <summary>
    /// Lowercased to "value", this is also the action settings key that SetValueAsync parses.
    /// </summary>
    public const string VALUE = "VALUE";
    public const string OBTAINED = "OBTAINED";

    // Generic contracts COMMANDS
    public const string SET_VALUE = "SET_VALUE";
    public const string GET_VALUE = "GET_VALUE";
}
