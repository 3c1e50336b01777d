/*
 * Holds the string constants and the logging event id that the Telnemex driver shares. They are
 * grouped by kind: brand, model and version, the two device type identifiers, the parameter keys,
 * the state names, the action and info keys, the titer action names and the exception keys.
 * Changing any value changes the identifier that other code and stored settings match against, so
 * values should be treated as fixed.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.telnemex.module.consts;

internal static class TelnemexConsts
{
    internal const string BRAND = "AO \"NPC \"ASPEKT\"";
    internal const string MODEL = "TELNEMEX";

    internal const string VERSION = "1.0.0";
    internal const string ASM_NAME = "dralaria.driver.telnemex";

    /// <summary>
    /// Type identifiers that tell the server-level object apart from a single device.
    /// </summary>
    internal const string SERVER = "AX_TELNEMEX_SERVER";
    internal const string DEVICE = "AX_TELNEMEX_DEVICE";

    /// <summary>
    /// Every parameter key shares the param_ prefix.
    /// </summary>
    internal const string ADDRESS = "param_address";
    internal const string PORT = "param_port";
    internal const string POLL_INTERVAL = "param_poll_interval";
    internal const string DATA_TITRATOR_IP_ADDRESS = "param_data_titrator_ip_address";
    internal const string DATA_TITRATOR_PORT = "param_data_titrator_port";
    internal const string DEVICE_ID = "param_device_id";
    internal const string DEVICE_TYPE = "param_device_type";
    internal const string PERIOD = "param_period";
    internal const string IS_ADDITIONAL_INFO_REQ = "param_is_add_info_req";

    /// <summary>
    /// State names are upper-case, while the action, info and exception keys below are lower-case.
    /// </summary>
    internal const string UNKNOWN = "UNKNOWN";
    internal const string DISCONNECTED = "DISCONNECTED";
    internal const string CONNECTED = "CONNECTED";
    internal const string ALARM = "ALARM";
    internal const string DEVICE_ERROR = "DEVICE_ERROR";
    internal const string NORMAL = "NORMAL";

    internal const string ACTION_COMPLETED = "action_completed";
    internal const string ACTION_NOT_COMPLETED = "action_not_completed";
    internal const string ALARM_INFO = "alarm_info";
    internal const string ALARM_TYPE_OTHER = "other";

    internal const string MEASURMENT_INFO = "measurment_info";
    internal const string GAMMA_INFO = "gamma_info";
    internal const string NEUTRON_INFO = "neutron_info";

    internal const string GET_ALARM_INFO = "GET_ALARM_INFO";
    internal const string HANDLE_ALARM = "HANDLE_ALARM";
    internal const string CHECK_ALARM = "CHECK_ALARM";

    /// <summary>
    /// Keys that name the exception kinds, one each for format, invalid operation, server and HTTP
    /// request errors.
    /// </summary>
    internal const string FORMAT_EXCEPTION = "format_exception";
    internal const string INVALID_OPERATION_EXCEPTION = "invalid_operation_exception";
    internal const string SERVER_EXCEPTION = "server_exception";
    internal const string HTTP_REQUEST_EXCEPTION = "http_request_exception";

    /// <summary>
    /// Builds a new EventId on every access, always with id 145 and the model name, so all driver
    /// log entries share one id.
    /// </summary>
    internal static EventId LogId => new EventId(145, MODEL);
}
