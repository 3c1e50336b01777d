/*
 * Keys naming unit parameters, grouped by what they configure: device identity and connection,
 * Ethernet or COM link, register counts, value interpretation, number bounds and string settings.
 */
namespace dralaria.driver.modbus.module.consts
{
    public static class Params
    {
        public const string ADDRESS = "address";
        public const string GUID = "guid";
        public const string CONFIGURATION_SETTINGS = "configuration_settings";
        public const string CONNECTION_TYPE = "connection_type";
        public const string DEVICE_COUNT = "device_count";

        /// <summary>
        /// The Ethernet group holds an IP address and port; the COM group holds a port, transport
        /// type and baud rate.
        /// </summary>
        public const string ETHERNET_SETTINGS = "ethernet_settings";
        public const string IP_ADDRESS = "ip_address";
        public const string PORT = "port";
        public const string COM_SETTINGS = "com_settings";
        public const string COM_PORT = "com_port";
        public const string TRANSPORT_TYPE = "transport_type";
        public const string BAUD_RATE = "baud_rate";

        /// <summary>
        /// One count per register area, matching the four count properties of IDeviceUnit.
        /// </summary>
        public const string COIL_COUNT = "coil_count";
        public const string DISCRETE_INPUT_COUNT = "discrete_input_count";
        public const string INPUT_COUNT = "input_count";
        public const string HOLDING_COUNT = "holding_count";

        /// <summary>
        /// REVERSE and INTERPRETATION_TYPE correspond to IInterpretable members.
        /// </summary>
        public const string REVERSE = "reverse";
        public const string REGISTER_VALUE = "register_value";
        public const string INTERPRETATION_TYPE = "interpretation_type";
        public const string POLLING_INTERVAL = "polling_interval";

        /// <summary>
        /// Format choices for Int2 and Int4, plus the interval type and the MIN_VALUE and MAX_VALUE
        /// bounds that IBoundedNumber exposes.
        /// </summary>
        public const string NUMBER_SETTINGS = "number_settings";
        public const string INT2_FORMAT = "int2_format";
        public const string INT4_FORMAT = "int4_format";
        public const string INTERVAL_TYPE = "interval_type";
        public const string MIN_VALUE = "min_value";
        public const string MAX_VALUE = "max_value";

        /// <summary>
        /// String-related keys: a trigger value and a register count.
        /// </summary>
        public const string STRING_SETTINGS = "string_settings";
        public const string TRIGGER_VALUE = "trigger_value";
        public const string REGISTER_COUNT = "register_count";
    }
}
