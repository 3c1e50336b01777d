/*
 * Holds the control name strings for a connection's IP address, port and polling time.
 */
namespace dralaria.driver.satel_ethma.module.impl.Constants;

internal static class ConnectionControlParams
{
    internal const string IP_CONTROL = "_connection_ip";
    internal const string PORT_CONTROL = "_connection_port";
    internal const string POLLING_TIME = "ssss";
}
