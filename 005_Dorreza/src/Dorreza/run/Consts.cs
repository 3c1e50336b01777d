/*
 * Keeps in one place the string keys the runtime shares: object type names, names of state events
 * and actions, mode command names, names of connection and rule parameters, and the default state
 * key. MessageWrapper maps device states onto the event names, and Program checks message source
 * types against the device object name.
 */
namespace Dorreza.run
{
    static class Consts
    {
        /// <summary>
        /// OBJ_DEVICE is compared with a message's SourceType when tree objects are built.
        /// </summary>
        internal const string OBJ_ROOT = "AX_DORREZA";
        internal const string OBJ_DEVICE = "AX_DORREZA_DEVICE_KRP";
        internal const string OBJ_RULE = "DORREZA_RULE";
        internal const string TBL_RULE_IND = "IND";

        internal const string EVT_SYSTEM_MESSAGE = "SYSTEM_MESSAGE";
        internal const string EVT_CHECK_INITS = "CHECK_INITS";
        internal const string EVT_CONNECTED = "CONNECTED";
        internal const string EVT_DISCONNECTED = "DISCONNECTED";
        internal const string EVT_ERROR = "ERROR";
        internal const string EVT_PREPARATION = "PREPARATION";
        internal const string EVT_NORMAL = "NORMAL";
        /// <summary>
        /// Filled with the alarm level, so level 2 gives "ALARM2".
        /// </summary>
        internal const string EVT_ALARM_FORMAT = "ALARM{0}";
        internal const string EVT_ALARM_FIN = "ALARM_FIN";

        internal const string ACT_INITS_PASSED = "INITS_PASSED";

        /// <summary>
        /// Lists the three constants declared just below. This works because const values are fixed
        /// at compile time, so the order of declaration does not matter here.
        /// </summary>
        internal static readonly string[] SET_MODE_COMMANDS = { SET_TEST_K, SET_SOUND, SET_BLINK };
        internal const string SET_TEST_K = "TEST";
        internal const string SET_SOUND = "SOUND";
        internal const string SET_BLINK = "BLINK";

        /// <summary>
        /// Keys of connection settings: server id, IP address and port, and the heartbeat timeout.
        /// </summary>
        internal const string PRM_SERVER_ID = "server_id";
        internal const string PRM_IP_ADDRESS = "ip_address";
        internal const string PRM_IP_PORT = "ip_port";
        internal const string PRM_TIMEOUT = "timeout";
        internal const string PRM_RULE_ID = "rule_id";
        internal const string ACT_PRM_MODE = "mode";

        /// <summary>
        /// Column keys of the rule table named by TBL_RULE_IND.
        /// </summary>
        internal const string PRM_RULE_NUM = "num";
        internal const string PRM_RULE_MIN = "min";
        internal const string PRM_RULE_MAX = "max";
        internal const string PRM_RULE_USE = "use";
        internal const string PRM_RULE_MODE = "use_mode";
        internal const string PRM_RULE_VAL = "val";
        internal const string PRM_RULE_TXT = "txt";
        internal const string PRM_RULE_SCL_MIN = "scl_min";
        internal const string PRM_RULE_SCL_MAX = "scl_max";
        internal const string PRM_RULE_CLR_R = "clr_r";
        internal const string PRM_RULE_CLR_G = "clr_g";
        internal const string PRM_RULE_CLR_B = "clr_b";

        /// <summary>
        /// Keys for the sigma value, the isotope name and the maximum sigma.
        /// </summary>
        internal const string PRM_SIGMA = "sigma";
        internal const string PRM_ISOTOPE = "isotope";
        internal const string PRM_SIGMA_MAX = "sigma_max";

        internal const string DEFAULT_STATE = "DEFAULT_STATE";
    }
}
