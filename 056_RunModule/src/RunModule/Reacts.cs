/*
 * Collects string constants whose values spell out their own identifiers, so other code in the
 * assembly can refer to each value by name instead of repeating the literal. Being const, each
 * value is fixed at compile time and copied into the code that uses it.
 */
namespace RunModule {
    internal static class Reacts {
        internal const string BEGIN_NOTIFY = "BEGIN_NOTIFY";
        internal const string END_NOTIFY = "END_NOTIFY";
        internal const string BLINK_FROM_ON = "BLINK_FROM_ON";
        internal const string BLINK_FROM_OFF = "BLINK_FROM_OFF";
        /// <summary>
        /// The _TIME variants extend the two constants above by a suffix in both name and value, so
        /// all four strings stay distinct under exact comparison.
        /// </summary>
        internal const string BLINK_FROM_ON_TIME = "BLINK_FROM_ON_TIME";
        internal const string BLINK_FROM_OFF_TIME = "BLINK_FROM_OFF_TIME";
        internal const string ENABLE_ON_TIME = "ENABLE_ON_TIME";
        internal const string DISABLE_ON_TIME = "DISABLE_ON_TIME";
        internal const string INITS_PASSED = "INITS_PASSED";
        internal const string TREE_SYNC_OK = "TREE_SYNC_OK";
        internal const string READ_CFG = "READ_CFG";
        internal const string CLEAR_ACS_DATA = "CLEAR_ACS_DATA";
        internal const string WRITE_PKU = "WRITE_PKU";
        internal const string SYNC_KEYS = "SYNC_KEYS";
        internal const string FILL_TABLES = "FILL_TABLES";
        internal const string CLEAR_TABLES = "CLEAR_TABLES";
        internal const string DELETE_UNWANTED = "DELETE_UNWANTED";
        internal const string ARM = "ARM";
        internal const string DISARM = "DISARM";
        internal const string GROUP_ARM = "GROUP_ARM";
        internal const string GROUP_DISARM = "GROUP_DISARM";
        internal const string RESET_ALARMS = "RESET_ALARMS";
        internal const string AUTOMATIC_ON = "AUTOMATIC_ON";
        internal const string AUTOMATIC_OFF = "AUTOMATIC_OFF";
        /// <summary>
        /// Other values here contain ON or OFF, such as AUTOMATIC_ON and BLINK_FROM_OFF, so only an
        /// exact comparison singles out these two.
        /// </summary>
        internal const string ON = "ON";
        internal const string OFF = "OFF";
        internal const string CONTROL = "CONTROL";
        internal const string LAMP = "LAMP";
        internal const string RELEASE = "RELEASE";
        internal const string PCN = "PCN";
        /// <summary>
        /// The eight numbered constants follow one pattern, the CONTROL_CMD_ prefix plus an index
        /// from 0 to 7; for index 5 the value is CONTROL_CMD_5.
        /// </summary>
        internal const string CONTROL_CMD_0 = "CONTROL_CMD_0";
        internal const string CONTROL_CMD_1 = "CONTROL_CMD_1";
        internal const string CONTROL_CMD_2 = "CONTROL_CMD_2";
        internal const string CONTROL_CMD_3 = "CONTROL_CMD_3";
        internal const string CONTROL_CMD_4 = "CONTROL_CMD_4";
        internal const string CONTROL_CMD_5 = "CONTROL_CMD_5";
        internal const string CONTROL_CMD_6 = "CONTROL_CMD_6";
        internal const string CONTROL_CMD_7 = "CONTROL_CMD_7";
        internal const string ACS_GET_STATUS = "ACS_GET_STATUS";
        internal const string ASSIGN_NAMES = "ASSIGN_NAMES";
        internal const string FIRE_GUARD_START = "FIRE_GUARD_START";
        internal const string FIRE_GUARD_STOP = "FIRE_GUARD_STOP";
    }
}
