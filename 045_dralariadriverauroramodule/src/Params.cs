/*
 * Holds the keys used in unit settings dictionaries. NodeParmsConverter writes AURORA_ID,
 * AURORA_NAME and DIRECTION, and AuroraBase and Reader read them back.
 */
namespace dralaria.driver.aurora.module
{
    internal static class Params
    {
        internal const string AURORA_ID = "aurora_id";
        internal const string AURORA_NAME = "aurora_name";
        internal const string URL = "url";
        internal const string USERNAME = "username";
        internal const string PASSWORD = "password";
        internal const string STATE_QUERY_INTERVAL = "state_query_interval";
        internal const string EVENT_QUERY_INTERVAL = "event_query_interval";
        internal const string TIME_ZONE = "time_zone";
        internal const string UDP_EVENTS_PORT = "udp_events_port";
        internal const string DIRECTION = "direction";
        /// <summary>
        /// Unlike the lowercase keys above, this key uses nameof, so its value is upper case:
        /// "TIMED_UNLOCK".
        /// </summary>
        internal const string TIMED_UNLOCK = nameof(TIMED_UNLOCK);
    }
}
