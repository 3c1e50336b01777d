/*
 * Event name constants. Because of nameof, each value is the constant's own name, for example
 * ERROR is "ERROR".
 */
namespace dralaria.driver.bacnet_server.module.consts
{
    public static class DriverEvents
    {
        public const string SYS_INFO = nameof(SYS_INFO);
        public const string ERROR = nameof(ERROR);
        public const string CONNECTED = nameof(CONNECTED);
        public const string DISCONNECTED = nameof(DISCONNECTED);
        public const string ONLINE = nameof(ONLINE);
        public const string OFFLINE = nameof(OFFLINE);
    }
}
