/*
 * State names the driver reports: connection, access mode, door position, alarm condition and
 * availability.
 */
namespace dralaria.driver.diss.module.consts;

internal static class DriverStates
{
    /// <summary>
    /// The values are grouped by concern; each constant's text equals its own name.
    /// </summary>
    internal const string
        UNKNOWN = "UNKNOWN",
        
        CONNECTED = "CONNECTED",
        DISCONNECTED = "DISCONNECTED",

        SECURE = "SECURE",
        LOCK = "LOCK",
        UNLOCK = "UNLOCK",

        OPENED = "OPENED",
        CLOSED = "CLOSED",

        NORMAL = "NORMAL",
        ALERT = "ALERT",
        
        OFFLINE = "OFFLINE",
        UNDEFINED = "UNDEFINED",

        ADDED = "ADDED";
}
