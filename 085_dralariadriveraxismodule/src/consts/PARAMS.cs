/*
 * Internal constants: a logger id of 133, a one-time send limit of 100, and lowercase key names.
 * The keys cover connection details, the device name and entity, an enabled flag, the door device
 * and its direction, door timing settings and a heartbeat interval.
 */
namespace dralaria.driver.axis.module.consts
{
    internal static class PARAMS
    {
        internal const int LoggerID = 133;
        internal const int OneTimeLimitForSend = 100;
        internal const string Address = "address";
        internal const string Port = "port";
        internal const string Login = "login";
        internal const string Password = "password";
        internal const string Token = "token";

        internal const string AxisName = "axis_name";
        internal const string EntityType = "entitytype";
        internal const string Entity = "entity";

        internal const string Enabled = "enabled";

        internal const string DoorDeviceUUID = "doordeviceuuid";
        internal const string Direction = "direction";
        /// <summary>
        /// The two lowercase direction values, "in" and "out", are kept beside the Direction key.
        /// </summary>
        internal const string Direction_in = "in";
        internal const string Direction_out = "out";
        internal const string AccessTime = "access_time";
        /// <summary>
        /// The key text is "open_to_long_time". Lookups should use this constant so they match that
        /// exact text.
        /// </summary>
        internal const string OpenTooLongTime = "open_to_long_time";
        internal const string PreAlarmTime = "pre_alarm_time";
        internal const string ExtendedAccessTime = "extended_access_time";
        internal const string ExtendedOpenTooLongTime = "extended_open_to_long_time";
        internal const string HeartbeatInterval = "heartbeat_interval";
    }
}
