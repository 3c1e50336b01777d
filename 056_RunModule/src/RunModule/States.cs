/*
 * Collects sixteen string constants, each equal to its own identifier.
 */
namespace RunModule {
    internal static class States {
        internal const string OBTAINED = "OBTAINED";
        internal const string CORE_CONNECTED = "CORE_CONNECTED";
        internal const string CORE_LOST = "CORE_LOST";
        internal const string DUTY_MODE = "DUTY_MODE";
        internal const string ADJUST_MODE = "ADJUST_MODE";
        internal const string TRESHOLD_MODE = "TRESHOLD_MODE";
        internal const string INTRUDER_LOW = "INTRUDER_LOW";
        internal const string INTRUDER_MID = "INTRUDER_MID";
        internal const string INTRUDER_HIGH = "INTRUDER_HIGH";
        internal const string LOW_POWER = "LOW_POWER";
        internal const string OFFLINE = "OFFLINE";
        /// <summary>
        /// ALARM is a prefix of ALARM_INIT and ALARM_RC, and ARMED is the tail of DISARMED, so
        /// these must be compared as whole strings, not with StartsWith or EndsWith.
        /// </summary>
        internal const string ALARM = "ALARM";
        internal const string ARMED = "ARMED";
        internal const string DISARMED = "DISARMED";
        internal const string ALARM_INIT = "ALARM_INIT";
        internal const string ALARM_RC = "ALARM_RC";
    }
}
