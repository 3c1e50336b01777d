/*
 * Event identifiers kept as internal string constants. Apart from UnknownError, every value is
 * EVENT_ followed by a name, and each numbered value repeats its constant's name exactly. The
 * class itself is public, but all its members are internal, so code outside the assembly sees an
 * empty type.
 */
namespace dralaria.driver.biosmart.module.consts
{
    public static class BiosmartEvents
    {
        internal const string SYS_MSG = "EVENT_SYS_MSG";
        internal const string ERROR = "EVENT_ERROR";
        internal const string CMD_SENT = "EVENT_CMD_SENT";
        internal const string UNHANDLED_EVENT = "EVENT_UNHANDLED_EVENT";
        internal const string CFG_READ_DONE = "EVENT_CFG_READ_DONE";
        /// <summary>
        /// The value ends in FLD rather than FAILED, so anything matching the raw string must use
        /// that spelling.
        /// </summary>
        internal const string CFG_READ_FAILED = "EVENT_CFG_READ_FLD";
        internal const string DEVICE_NOT_LINKED = "EVENT_DEVICE_NOT_LINKED";
        internal const string ACTION_COMPLETED = "EVENT_ACTION_COMPLETED";
        internal const string ACTION_FAILED = "EVENT_ACTION_FAILED";
        internal const string CONNECTED = "EVENT_CONNECTED";
        internal const string DISCONNECTED = "EVENT_DISCONNECTED";
        internal const string ACCESS_IN = "EVENT_ACCESS_IN";
        internal const string ACCESS_OUT = "EVENT_ACCESS_OUT";
        /// <summary>
        /// The numbered identifiers carry no meaning in their names; most come in consecutive runs
        /// such as 0023 and 0024 or 0106 to 0110.
        /// </summary>
        internal const string EVENT_0023 = "EVENT_0023";
        internal const string EVENT_0024 = "EVENT_0024";
        internal const string EVENT_0039 = "EVENT_0039";
        internal const string EVENT_0040 = "EVENT_0040";
        internal const string EVENT_0057 = "EVENT_0057";
        internal const string EVENT_0058 = "EVENT_0058";
        internal const string EVENT_0064 = "EVENT_0064";
        internal const string EVENT_0065 = "EVENT_0065";
        internal const string EVENT_0071 = "EVENT_0071";
        internal const string EVENT_0072 = "EVENT_0072";
        internal const string EVENT_0087 = "EVENT_0087";
        internal const string EVENT_0088 = "EVENT_0088";
        internal const string EVENT_0103 = "EVENT_0103";
        internal const string EVENT_0104 = "EVENT_0104";
        internal const string EVENT_0106 = "EVENT_0106";
        internal const string EVENT_0107 = "EVENT_0107";
        internal const string EVENT_0108 = "EVENT_0108";
        internal const string EVENT_0109 = "EVENT_0109";
        internal const string EVENT_0110 = "EVENT_0110";
        internal const string EVENT_0112 = "EVENT_0112";
        internal const string EVENT_0151 = "EVENT_0151";
        internal const string EVENT_0152 = "EVENT_0152";
        internal const string EVENT_0153 = "EVENT_0153";
        internal const string EVENT_0154 = "EVENT_0154";
        internal const string EVENT_0240 = "EVENT_0240";
        internal const string EVENT_0241 = "EVENT_0241";
        /// <summary>
        /// The only value without the EVENT_ prefix; it uses msg_ instead.
        /// </summary>
        internal const string UnknownError = "msg_unknown_error";

    }
}
