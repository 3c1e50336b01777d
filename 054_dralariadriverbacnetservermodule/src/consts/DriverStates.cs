/*
 * Internal state names; nameof makes each value equal to its own constant name.
 */
namespace dralaria.driver.bacnet_server.module.consts
{
    internal static class DriverStates
    {
        internal const string CONNECTED = nameof(CONNECTED);
        internal const string DISCONNECTED = nameof(DISCONNECTED);
        internal const string UNKNOWN = nameof(UNKNOWN);
        internal const string ONLINE = nameof(ONLINE);
        internal const string OFFLINE = nameof(OFFLINE);
    }
}
