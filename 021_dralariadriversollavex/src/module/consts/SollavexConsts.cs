/*
 * Holds the driver's string constants: event types, generic values, a device type, event values,
 * lower-case keys for device and driver parameters, and one integer id. All members are
 * compile-time consts, so their values are copied into the code that references them.
 */
namespace dralaria.driver.sollavex.module.consts;

/// <summary>
/// Константы драйвера
/// </summary>
internal static class SollavexConsts
{
    //enent type
    internal const string OBELISK_DEVICE = "OBELISK_DEVICE";
    internal const string CONNECT = "CONNECT";
    internal const string DISCONNECT = "DISCONNECT";


	//обобщенное значение
    internal const string OK = "OK";
    internal const string UNKNOWN = "UNKNOWN";

    //type device
    internal const string SWITCH = "SWITCH";

    //event values
    internal const string HEAT = "HEAT";
    internal const string SMOKE = "SMOKE";
    internal const string FIRE = "FIRE";
    internal const string MANFIRE = "MANFIRE";
    internal const string FLAME = "FLAME";
    internal const string CO = "CO";
    internal const string EXTINGUIS = "EXTINGUIS";
    internal const string BATTSTAT = "BATTSTAT";
    /// <summary>
    /// The battery-state values extend BATTSTAT with a level suffix: NONE, LOW, GOOD or FULL.
    /// </summary>
    internal const string BATTSTATNONE = "BATTSTATNONE";
    internal const string BATTSTATLOW = "BATTSTATLOW";
    internal const string BATTSTATGOOD = "BATTSTATGOOD";
    internal const string BATTSTATFULL = "BATTSTATFULL";
    /// <summary>
    /// Unlike the other event values, these two are mixed case, so a case-sensitive comparison must
    /// match that case exactly.
    /// </summary>
    internal const string RELEASED = "Released";
    internal const string DETECTED = "Detected";

    internal const int ALDABEX_LOG_ID = 121;
    //список параметров комплексного устройства (Solo +)
    internal const string SN_DEVICE = "sn_device";
    internal const string PING_TIME = "ping_time";
    internal const string REPEATER_ID = "repeater_id";
    internal const string SENSOR_ID = "sensor_id";
    internal const string CHILD_COUNT = "child_count";
    internal const string APP_KEY = "app_key";

    /// <summary>
    /// Keys for the server address, remote ping, state clearing and the event-proxy root. Like the
    /// device keys, they are in lower snake case.
    /// </summary>
    internal const string IP_SERVER = "ip_server";
    internal const string PORT_SERVER = "port_server";
    internal const string PARAM_REMOTE_PING = "param_remote_ping";
    internal const string CLIENT_IP = "client_ip";
    internal const string PARAM_CLEAR_STATES = "param_clear_states";
    internal const string PARAM_PROXY_EVENTS_ROOT = "param_proxy_events_root";

    internal const string RESET_STATES = "RESET_STATES";

}
