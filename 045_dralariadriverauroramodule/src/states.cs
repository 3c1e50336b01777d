/*
 * Defines the state names each device kind can report and maps a state string to an alarm level
 * for each kind. The arrays list the states for server, site, control unit, door and reader, and
 * each alarm-level method translates one string with a switch. Only DISCONNECTED for servers and
 * control units, and ALARM, WARNING and the three TROUBLE states for doors, yield
 * AlarmLevel.Alarm; every other input yields NONE.
 */
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.aurora.module
{
    internal static class States
    {
        /// <summary>
        /// Each array lists the state strings for one device kind; SITE and READER have only the
        /// DEFAULT state.
        /// </summary>
        internal static readonly string[] SERVER = { UNKNOWN, CONNECTED, DISCONNECTED };
        internal static readonly string[] SITE = { DEFAULT };
        internal static readonly string[] CONTROL_UNIT = { UNKNOWN, CONNECTED, DISCONNECTED, LOCKED_DOWN, NOT_LOCKED_DOWN, NOT_SUPPORTED };
        internal static readonly string[] DOOR = { UNKNOWN, NORMAL, LOCKED, UNLOCKED, ALARM, WARNING, TROUBLE_SHORT, TROUBLE_OPEN, TROUBLE_RELAY_ON };
        internal static readonly string[] READER = { DEFAULT};

        
        internal const string UNKNOWN = "UNKNOWN";
        internal const string DEFAULT = "DEFAULT";

        // CONNECTION
        internal const string CONNECTED = "CONNECTED";
        internal const string DISCONNECTED = "DISCONNECTED";
        internal const string LOCKED_DOWN = "LOCKED_DOWN";
        internal const string NOT_LOCKED_DOWN = "NOT_LOCKED_DOWN";
        internal const string NOT_SUPPORTED = "NOT_SUPPORTED";

        // DOOR
        internal const string NORMAL = "NORMAL";
        internal const string LOCKED = "LOCKED";
        internal const string UNLOCKED = "UNLOCKED";
        internal const string ALARM = "ALARM";
        internal const string WARNING = "WARNING";
        internal const string TROUBLE_SHORT = "TROUBLE_SHORT";
        internal const string TROUBLE_OPEN = "TROUBLE_OPEN";
        internal const string TROUBLE_RELAY_ON = "TROUBLE_RELAY_ON";

        /// <summary>
        /// Matching is exact and case-sensitive: "DISCONNECTED" gives Alarm, but "disconnected",
        /// null or any unlisted string falls to default and gives NONE.
        /// </summary>
        internal static AlarmLevel GetServerAlarmLevel(string state)
        {
            switch (state)
            {
                case UNKNOWN: return AlarmLevel.NONE;
                case CONNECTED: return AlarmLevel.NONE;
                case DISCONNECTED: return AlarmLevel.Alarm;
                default: return AlarmLevel.NONE;
            }
        }

        /// <summary>
        /// Both the DEFAULT case and default return NONE, so any site state, including null, yields
        /// NONE.
        /// </summary>
        internal static AlarmLevel GetSiteAlarmLevel(string state)
        {
            switch (state)
            {
                case DEFAULT: return AlarmLevel.NONE;
                default: return AlarmLevel.NONE;
            }
        }

        /// <summary>
        /// LOCKED_DOWN and NOT_LOCKED_DOWN both map to NONE, so lockdown status alone never raises
        /// an alarm for a control unit; only DISCONNECTED does.
        /// </summary>
        internal static AlarmLevel GetControlUnitAlarmLevel(string state)
        {
            switch (state)
            {
                case UNKNOWN: return AlarmLevel.NONE;
                case CONNECTED: return AlarmLevel.NONE;
                case LOCKED_DOWN: return AlarmLevel.NONE;
                case NOT_LOCKED_DOWN: return AlarmLevel.NONE;
                case NOT_SUPPORTED: return AlarmLevel.NONE;
                case DISCONNECTED: return AlarmLevel.Alarm;
                default: return AlarmLevel.NONE;

            }
        }

        /// <summary>
        /// Five of the nine DOOR states raise Alarm; UNKNOWN has no case here and reaches default,
        /// giving NONE just as NORMAL does.
        /// </summary>
        internal static AlarmLevel GetDoorAlarmLevel(string state)
        {
            switch (state)
            {
                case NORMAL: return AlarmLevel.NONE;
                case LOCKED: return AlarmLevel.NONE;
                case UNLOCKED: return AlarmLevel.NONE;
                case ALARM: return AlarmLevel.Alarm;
                case WARNING: return AlarmLevel.Alarm;
                case TROUBLE_SHORT: return AlarmLevel.Alarm;
                case TROUBLE_OPEN: return AlarmLevel.Alarm;
                case TROUBLE_RELAY_ON: return AlarmLevel.Alarm;
                default: return AlarmLevel.NONE;
            }
        }

        internal static AlarmLevel GetReaderAlarmLevel(string state)
        {
            switch (state)
            {
                case DEFAULT: return AlarmLevel.NONE;
                default: return AlarmLevel.NONE;
            }
        }
    }
}
