/*
 * String codes for module-level state, in four groups: connection status, device mode, a single
 * ERROR, and unit-level codes. The mode group has one constant for each of the 13 DeviceMode
 * members, each with a _MODE suffix, though they are not in the enum's order. This means a mode
 * can only be mapped member by member, not by position.
 */
namespace dralaria.driver.peridect_plus.module.consts;

/// <summary>
/// Состояния модуля в целом
/// </summary>
static class States
{
    /// <summary>
    /// CONNECTED and DISCONNECTED have the same text as the Events constants, and so does ERROR
    /// below. A state string and an event string therefore compare equal.
    /// </summary>
    internal const string UNKNOWN = "UNKNOWN";
    internal const string CONNECTED = "CONNECTED";
    internal const string DISCONNECTED = "DISCONNECTED";

    /// <summary>
    /// INVALID_LICENSE_MODE corresponds to DeviceMode.INVALID_LICENCE, whose spelling differs.
    /// </summary>
    internal const string UNDEFINED_MODE = "UNDEFINED_MODE";
    internal const string WORKING_MASTER_MODE = "WORKING_MASTER_MODE";
    internal const string WORKING_SLAVE_MODE = "WORKING_SLAVE_MODE";
    internal const string WORKING_COMBI_MASTER_MODE = "WORKING_COMBI_MASTER_MODE";
    internal const string WORKING_COMBI_SLAVE_MODE = "WORKING_COMBI_SLAVE_MODE";
    internal const string WORKING_DEBUG_MODE = "WORKING_COMBI_SLAVE_MODE";
    internal const string SERVICE_CONFIG_MODE = "SERVICE_CONFIG_MODE";
    internal const string SERVICE_RAW_FILE_MODE = "SERVICE_RAW_FILE_MODE";
    internal const string SERVICE_RAW_PORT_LM1_MODE = "SERVICE_RAW_PORT_LM1_MODE";
    internal const string SERVICE_RAW_PORT_LM2_MODE = "SERVICE_RAW_PORT_LM2_MODE";
    internal const string SERVICE_LOG_INPUT_MODE = "SERVICE_LOG_INPUT_MODE";
    internal const string SERVICE_TEST_LOGICAL_MODE = "SERVICE_TEST_LOGICAL_MODE";
    internal const string INVALID_LICENSE_MODE = "INVALID_LICENSE_MODE";

    internal const string ERROR = "ERROR";

    /// <summary>
    /// Unit-level codes: master or slave role, bus and power conditions, alarm levels, arming,
    /// sabotage, and ON/OFF.
    /// </summary>
    internal const string MASTER = "MASTER";
    internal const string SLAVE = "SLAVE";
    internal const string ACTIVE = "ACTIVE";
    internal const string BUS_INACTIVE = "BUS_INACTIVE";
    internal const string DETECTION_BUS_ERROR = "DETECTION_BUS_ERROR";
    internal const string POWER_UP = "POWER_UP";
    internal const string LINE_BREAK = "LINE_BREAK";
    internal const string NORMAL = "NORMAL";
    internal const string PREALARM = "PREALARM";
    internal const string ALARM1 = "ALARM1";
    internal const string ALARM2 = "ALARM2";
    internal const string ARM = "ARM";
    internal const string DISARM = "DISARM";
    internal const string SABOTAGE = "SABOTAGE";
    internal const string ALARM = "ALARM";
    internal const string ON = "ON";
    internal const string OFF = "OFF";
}
