/*
 * Holds the fixed strings and the log event id that the Honeywell driver module shares: brand and
 * model identity, action names, device type names, configuration keys, connection states and a
 * default state. Everything here is a compile-time constant except LogID.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.honeywell.module.consts
{
    public static class DriverConstants
    {

        internal const string BRAND = "HONEYWELL";
        internal const string MODEL = "IPM_VISTA";
        /// <summary>
        /// Constant interpolation works because both parts are constants, so this is fixed at
        /// compile time as "HONEYWELL_IPM_VISTA".
        /// </summary>
        internal const string SERVICEOWNER = $"{BRAND}_{MODEL}";
        /// <summary>
        /// An expression-bodied property, so each read builds a new EventId with id 141 and name
        /// "honeywell" rather than reading a stored field.
        /// </summary>
        internal static EventId LogID => new(141, "honeywell");
        internal const string ASMNAME = "dralaria.driver.honeywell";

        /// <summary>
        /// Action names are plain strings, so callers matching on them must use these exact
        /// spellings and casing.
        /// </summary>
        internal const string HONEYWELL_ACTION_PARTITION_ARM_AT_AWAY = "ARM_AT_AWAY";
        internal const string HONEYWELL_ACTION_PARTITION_ARM_AT_STAY = "ARM_AT_STAY";
        internal const string HONEYWELL_ACTION_PARTITION_ARM_AT_INSTANT = "ARM_AT_INSTANT";
        internal const string HONEYWELL_ACTION_PARTITION_ARM_AT_MAXIMUM = "ARM_AT_MAXIMUM";
        internal const string HONEYWELL_ACTION_PARTITION_DISARM = "DISARM";
        internal const string HONEYWELL_ACTION_PARTITION_ALARM_RESET = "ALARM_RESET";
        internal const string HONEYWELL_ACTION_CNT_BYPASS = "BYPASS";
        internal const string HONEYWELL_ACTION_CNT_DISABLE_BYPASS = "DISABLE_BYPASS";

        internal const string HONEYWELL_CONTROLLER = "HONEYWELL_CONTROLLER";
        internal const string HONEYWELL_PARTITION = "HONEYWELL_PARTITION";
        internal const string HONEYWELL_ZONE = "HONEYWELL_ZONE";

        /// <summary>
        /// Configuration keys are lowercase, unlike the uppercase names around them, and must match
        /// the keys used wherever settings are read.
        /// </summary>
        internal const string HONEYWELL_IP = "ip";
        internal const string HONEYWELL_PORT = "port";
        internal const string HONEYWELL_DEVICE_PORT = "honeywell_device_port";

        internal const string CONNECTED = "CONNECTED";
        internal const string DISCONNECTED = "DISCONNECTED";

        internal const string DEFAULT_STATE = "DEFAULT_STATE";
    }
}
