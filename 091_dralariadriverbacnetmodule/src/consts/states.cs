using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.bacnet.module.consts
{
    /// <summary>
    /// State names reported for connections and BACnet properties; NORMAL is stored as "NORM", so
    /// compare against the constant, not its name.
    /// </summary>
    class States
    {
        /// <summary>
        /// Device has been connected and is responsive.
        /// </summary>
        internal const string CONNECTED = "CONNECTED";
        /// <summary>
        /// Cannot establish successful contact with device / Device has stopped responsing.
        /// </summary>
        internal const string DISCONNECTED = "DISCONNECTED";
        /// <summary>
        /// Connection status is unknown / BACnet device or object status is dead (out of service).
        /// </summary>
        internal const string UNKNOWN = "UNKNOWN";
        /// <summary>
        /// BACnet object is in alarm state.
        /// </summary>
        internal const string ALARM = "ALARM";
        /// <summary>
        /// BACnet object is in normal state.
        /// </summary>
        internal const string NORMAL = "NORM";

        /// <summary>
        /// A fresh array is returned on each call, so callers may modify it without affecting
        /// others.
        /// </summary>
        internal static string[] GetConnectionStates()
        {
            return [CONNECTED, DISCONNECTED, UNKNOWN];
        }

        internal static string[] GetPropertyStates()
        {
            return [NORMAL, ALARM, UNKNOWN];
        }

        /// <summary>
        /// UNKNOWN and any unlisted or misspelled name fall through to Normal, so an unknown state
        /// never raises an alarm; a null name also maps to Normal.
        /// </summary>
        internal static AlarmLevel GetAlarmLevel(string stateName)
        {
            return stateName switch
            {
                CONNECTED => AlarmLevel.Normal,
                DISCONNECTED => AlarmLevel.Alarm,
                NORMAL => AlarmLevel.Normal,
                ALARM => AlarmLevel.Alarm,
                _ => AlarmLevel.Normal
            };
        }
    }
}
