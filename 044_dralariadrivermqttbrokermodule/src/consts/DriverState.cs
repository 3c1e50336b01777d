/*
 * State and event codes that the broker driver reports on its data bus.
 */
namespace dralaria.driver.mqtt.broker.module.consts;

internal static class DriverState
{
    internal const string START = "START";
    internal const string STOP = "STOP";
    internal const string CLIENT_CONNECTED = "CLIENT_CONNECTED";
    internal const string CLIENT_SUB = "CLIENT_SUB";

}
