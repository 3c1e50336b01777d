/*
 * Shared constants for the ZKTeco PUSH SDK driver module: driver identity, a logging event id,
 * object type names, configuration parameter keys, and the strings that name events, statuses and
 * actions. Every member except the EventId is a compile-time constant. EventId is a struct, so it
 * cannot be const and is a static readonly field instead. All members are internal, so they are
 * reached from inside the assembly rather than through the public class surface.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.zkteco.module
{
    public class Consts
    {

        /// <summary>
        /// Identity strings. Const values are inlined into the code that uses them, so any change
        /// takes effect only after that code is recompiled.
        /// </summary>
        internal const string  BRAND   =  "ZKTeco";
        internal const string  MODEL   =  "PUSH SDK";
        internal const string  VERSION =  "1.0.0";
        internal const string ASSEMBLY = "dralaria.driver.zkteco";

        
        /// <summary>
        /// Log entries written with this EventId carry id 110 and this name, so logs can be
        /// filtered by that id.
        /// </summary>
        internal static readonly EventId LOG_ID = new EventId(110, "ZKTeko");


        // objects
        internal const string OBJ_ZK_SERVER  = "AX_ZK_PUSH_SERVER";
        /// <summary>
        /// Object type identifiers. Code that matches objects compares against these values, not
        /// the constant names, so changing a value changes what is recognised.
        /// </summary>
        internal const string OBJ_ZK         = "AX_ZK_PUSH_CONTROLLER";
        internal const string OBJ_DOOR       = "AX_ZK_PUSH_DOOR";


        // parameters
        internal const string PRM_ADDRESS              = "address";
        /// <summary>
        /// Parameter keys are lowercase snake_case strings, unlike the uppercase object, event and
        /// status values.
        /// </summary>
        internal const string PRM_SN                   = "serial";
        internal const string PRM_TYPE                 = "type";
        internal const string PRM_INTER_TIME           = "inter_time";
        internal const string PRM_VERIFY_TYPE          = "verify_type";
        internal const string PRM_DELAY                = "delay";
        internal const string PRM_ACTIVE_TZ            = "active_tz";
        internal const string PRM_SENSOR_TYPE          = "sensor_type";
        internal const string PRM_PASSAGE_MODE_TZ      = "passage_mode_tz";
        internal const string PRM_OPEN_TIME            = "open_time";
        internal const string PRM_TIMEOUT              = "timeout";

        /// <summary>
        /// Second group of parameter keys, kept separate from the keys above.
        /// </summary>
        internal const string PRM_HTTP_PORT            = "http_port";
        internal const string PRM_HTTPS_PORT           = "https_port";
        internal const string PRM_ENABLE_HTTPS         = "enable_https";
        internal const string PRM_EXTENDED_EVENTS      = "enable_extended_events_output";
        internal const string PRM_ENABLE_CVS_MODE      = "enable_cvs_mode";
        internal const string PRM_CVS_DOMAIN           = "cvs_domain";


        /// <summary>
        /// Lowercase name distinct from the OBJ_DOOR type identifier; the two strings are not
        /// interchangeable.
        /// </summary>
        internal const string OBJ_DOOR_NAME            = "obj_zk_push_door";

        // events
        internal const string EVT_SYS_INFO             = "SYS_INFO";
        /// <summary>
        /// Event names. Some values repeat the EVT_ prefix and some do not, so the string value,
        /// not the constant name, is what must match.
        /// </summary>
        internal const string EVT_CONNECTED            = "CONNECTED";
        internal const string EVT_DISCONNECTED         = "DISCONNECTED";
        internal const string EVT_EVENT                = "EVENT";
        internal const string EVT_ERROR                = "ERROR";
        internal const string EVT_WARNING              = "WARNING";
        internal const string EVT_ALARM                = "ALARM";
        internal const string EVT_BIO_ADDED            = "EVT_BIO_ADDED";
        internal const string EVT_USER_ADDED           = "USER_ADDED";
        internal const string EVT_USER_DELETED         = "USER_DELETED";
        internal const string EVT_MADE_PHOTO           = "MADE_PHOTO";
        internal const string EVT_ACCESS_IN            = "ACCESS_IN";
        /// <summary>
        /// The value is ACCESS_OUT1, which differs from the constant's name.
        /// </summary>
        internal const string EVT_ACCESS_OUT           = "ACCESS_OUT1";
        internal const string EVT_ACCESS_DENIED        = "ACCESS_DENIED";
        internal const string EVT_TIME_SYNCHRONIZED    = "EVT_TIME_SYNCHRONIZED";
        internal const string EVT_UPLOAD_ERROR         = "EVT_UPLOAD_ERROR";
        internal const string EVT_ACTION_COMPLETED     = "ACTION_COMPLETED";
        internal const string EVT_ACTION_FAILED        = "ACTION_FAILED";
 
        /// <summary>
        /// These three event values are lowercase, unlike the other events.
        /// </summary>
        internal const string EVT_USER_LIMIT_EXCEEDED  = "user_limit_exceeded";
        internal const string EVT_FACE_LIMIT_EXCEEDED  = "face_limit_exceeded";
        internal const string EVT_FINGER_LIMIT_EXCEEDED= "finger_limit_exceeded";

        // statuses
        internal const string ST_UNKNOWN           = "ST_UNKNOWN";
        /// <summary>
        /// Status values carry the ST_ prefix in the string itself.
        /// </summary>
        internal const string ST_CONNECTED         = "ST_CONNECTED";
        internal const string ST_DISCONNECTED      = "ST_DISCONNECTED";
        internal const string ST_OPEN              = "ST_OPEN";
        internal const string ST_CLOSED            = "ST_CLOSED";
        internal const string ST_NO_SENSOR         = "ST_NO_SENSOR";
        internal const string ST_ALARM             = "ST_ALARM";
        internal const string ST_ACCIDENTAL_DOOR_OPENING = "ST_ACCIDENTAL_DOOR_OPENING";
        internal const string ST_TAMPER            = "ST_TAMPER";
        internal const string ST_DURESS_PASSWORD   = "ST_DURESS_PASSWORD";
        /// <summary>
        /// The string value ends in FINGERPRINT even though the constant's name is spelled
        /// differently.
        /// </summary>
        internal const string ST_DURESS_FINGERPRING= "ST_DURESS_FINGERPRINT";
        internal const string ST_DOOR_SENSOR_TIMEOUT  = "ST_DOOR_SENSOR_TIMEOUT";
        internal const string ST_MAIN_POWER_FAILURE   = "ST_MAIN_POWER_FAILURE";
        internal const string ST_BATTERY_POWER_FAILURE= "ST_BATTERY_POWER_FAILURE";
        internal const string ST_READER_DISASSEMBLY   = "ST_READER_DISASSEMBLY";





        // actions
        internal const string ACT_OPEN             = "ACT_OPEN";
        internal const string ACT_OPEN_PERMANENTLY = "ACT_OPEN_PERMANENTLY";
        internal const string ACT_CLOSE            = "ACT_CLOSE";
        /// <summary>
        /// The value is HANDLE_ALARM without the ACT_ prefix, while ACT_HANDLE_ALARMS keeps it. The
        /// two strings differ in more than the plural.
        /// </summary>
        internal const string ACT_HANDLE_ALARM     = "HANDLE_ALARM";
        internal const string ACT_HANDLE_ALARMS    = "ACT_HANDLE_ALARMS";
        internal const string ACT_SET_DATETIME     = "ACT_SET_DATETIME";
        internal const string ACT_SYNCHRONIZE_TIME = "ACT_SYNCHRONIZE_TIME";

        /// <summary>
        /// Set apart from the door and time actions above.
        /// </summary>
        internal const string ACT_GET_IP_ADDRESS   = "ACT_GET_IP_ADDRESS";

    }
}
