/*
 * Names the events the module reports, such as access decisions, connection changes and UDP
 * channel conditions. Every value except ACCESS_OUT equals its constant's name.
 */
namespace dralaria.driver.aurora.module
{
    internal static class Events
    {
        internal const string TRANSACTION = nameof(TRANSACTION);
        internal const string ALARM_TRANSACTION = nameof(ALARM_TRANSACTION);
        internal const string ACCESS_GRANTED = nameof(ACCESS_GRANTED);
        internal const string ACCESS_DENIED = nameof(ACCESS_DENIED);
        internal const string ACCESS_IN = nameof(ACCESS_IN);
        /// <summary>
        /// This value is not the constant's name: it holds the literal "ACCESS_OUT1", so a
        /// comparison against "ACCESS_OUT" will not match.
        /// </summary>
        internal const string ACCESS_OUT = "ACCESS_OUT1";
        internal const string CONNECTED = nameof(CONNECTED);
        internal const string DISCONNECTED = nameof(DISCONNECTED);
        internal const string UDP_CHANNEL_OPEN = nameof(UDP_CHANNEL_OPEN);
        internal const string UDP_CHANNEL_ERROR = nameof(UDP_CHANNEL_ERROR);
        internal const string UDP_BAD_DATAGRAM = nameof(UDP_BAD_DATAGRAM);
    }
}
