/*
 * Holds the shared constants of the Bastion-3 driver module: identity strings, object type names,
 * setting keys, state names and event kinds. The ST_ state names are gathered into static arrays,
 * one per kind of object, and each array lists the states that kind can take. Those arrays
 * reference ST_ constants declared further down. This works because const values are fixed at
 * compile time, so their order of declaration does not affect the arrays. One state string can
 * belong to many arrays, and some strings double as event kinds.
 */
#pragma warning disable IDE1006 // Naming Styles


namespace dralaria.driver.bastion3.module.consts;
public class Bastion3Consts
{

    /// <summary>
    /// Identity strings describing the supported device model and this driver's version.
    /// </summary>
    public const string BRAND = "TwinPro";
    public const string MODEL = "Bastion-3";
    public const string VERSION = "1.0.0";

    /// <summary>
    /// Assembly name and numeric log identifier for this driver.
    /// </summary>
    public const string ASM_NAME = "dralaria.driver.bastion3";
    public const int LOG_ID = 168;

    /// <summary>
    /// Type names for the objects the driver creates. All of them start with AX_BASTION3, and the
    /// server type is that prefix alone.
    /// </summary>
    public const string OBJ_BASTION3_SERVER = "AX_BASTION3";
    public const string OBJ_BASTION_HOST = "AX_BASTION3_HOST";
    public const string OBJ_BASTION_INSTANCE = "AX_BASTION3_INSTANCE";
    /// <summary>
    /// A value separate from OBJ_BASTION_DEVICE, which DefaultProtocolMapper returns for every
    /// device type.
    /// </summary>
    public const string TYPE_UNKNOWN = "AX_BASTION3_UNKNOWN_DEVICE";
    public const string OBJ_BASTION_DEVICE = "AX_BASTION3_DEVICE";

    /// <summary>
    /// Keys under which connection and device settings are stored and looked up. Changing a string
    /// means values saved under the old key are no longer found.
    /// </summary>
    public const string SETTING_IP = "ip_address";
    public const string SETTING_PORT = "port";
    public const string SETTING_GUID = "bastion3_guid";
    public const string SETTING_USER = "username";
    public const string SETTING_PASSWORD = "password";
    public const string SETTING_USE_SSL = "use_ssl";
    public const string SETTING_CHECK_CERTIFICATE = "check_certificate";
    public const string SETTING_SOCKET_ID = "socket_id";
    public const string SETTING_DIN = "din";
    public const string SETTING_SDN = "sdn";
    public const string SETTING_DRIVER_ID = "driver_id";
    public const string SETTING_DEVICE_TYPE = "device_type";
    public const string SETTING_CODE = "bastion_code";

    /// <summary>
    /// All known Service states.
    /// </summary>
    public static readonly string[] ALL_SERVICE_ST =
        [
            ST_CONNECTED,
            ST_UNKNOWN,
            ST_NORMAL,
            ST_OFFLINE,
            ST_ACTIVE,
            ST_FAULT,
        ];

    /// <summary>
    /// All known Line states.
    /// </summary>
    public static readonly string[] ALL_LINE_ST =
        [
            ST_UNKNOWN,
            ST_CONNECTED,
            ST_DISCONNECTED,
        ];

    /// <summary>
    /// All known Group states.
    /// </summary>
    public static readonly string[] ALL_GROUP_ST =
        [
            ST_CONNECTED,
            ST_DISCONNECTED,
            ST_UNKNOWN,
            ST_NORMAL,
            ST_ACTIVE,
            ST_ALARM,
            ST_FAULT,
            ST_PARTIAL_ARMED,
            ST_OFFLINE,
        ];

    /// <summary>
    /// All known Controller states.
    /// </summary>
    public static readonly string[] ALL_CONTROLLER_ST =
        [
            ST_CONNECTED,
            ST_UNKNOWN,
            ST_NORMAL,
            ST_ACTIVE,
            ST_ALARM,
            ST_FAULT,
            ST_PARTIAL_ARMED,
            ST_OFFLINE,
            ST_BYPASSED,
            ST_TAMPER
        ];

    /// <summary>
    /// All known Sensor states.
    /// </summary>
    public static readonly string[] ALL_SENSOR_ST =
        [
            ST_CONNECTED,
            ST_UNKNOWN,
            ST_NORMAL,
            ST_ACTIVE,
            ST_ALARM,
            ST_FAULT,
            ST_BYPASSED,
            ST_DISARMED,
            ST_NOT_READY,
            ST_DISABLED,
        ];

    /// <summary>
    /// All known Lamp states.
    /// </summary>
    public static readonly string[] ALL_LAMP_ST =
        [
            ST_CONNECTED,
            ST_UNKNOWN,
            ST_NORMAL,
            ST_ACTIVE,
            ST_OFFLINE,
            ST_ALARM,
            ST_FAULT,
            ST_PARTIAL_ARMED,
        ];

    /// <summary>
    /// All known Relay states.
    /// </summary>
    public static readonly string[] ALL_RELAY_ST =
        [
            ST_CONNECTED,
            ST_UNKNOWN,
            ST_NORMAL,
            ST_ACTIVE,
            ST_FAULT,
            ST_BYPASSED,
            ST_PARTIAL_ARMED,
            ST_RELAY_ON,
            ST_RELAY_OFF,
            ST_TAMPER,
            ST_OFFLINE,
        ];

    /// <summary>
    /// All known Perimeter states.
    /// </summary>
    public static readonly string[] ALL_PERIMETER_ST =
        [
            ST_CONNECTED,
            ST_UNKNOWN,
            ST_NORMAL,
            ST_ACTIVE,
            ST_PARTIAL_ARMED,
            ST_ALARM,
            ST_FAULT,
            ST_DISARMED,
            ST_NOT_READY,
        ];

    /// <summary>
    /// All known Segment states.
    /// </summary>
    public static readonly string[] ALL_SEGMENT_ST =
        [
            ST_CONNECTED,
            ST_UNKNOWN,
            ST_NORMAL,
            ST_ACTIVE,
            ST_FAULT,
        ];

    /// <summary>
    /// All known Lock (door) states.
    /// </summary>
    public static readonly string[] ALL_LOCK_ST =
        [
            ST_CONNECTED,
            ST_UNKNOWN,
            ST_NORMAL,
            ST_TAMPER,
            ST_ENTRY,
            ST_BYPASSED,
            ST_UNLOCKED,
            ST_AJAR,
            ST_EXIT,
            ST_DOOR_HELD,
            ST_BLOCKED_OPEN,
            ST_ACTIVE,
            ST_UNLOCKED_ALARM,
            ST_PASSAGE,
            ST_ALARM,
            ST_FAULT,
            ST_LOCKED_IN,
            ST_LOCKED_OUT,
            ST_UNLOCKED_IN,
            ST_UNLOCKED_OUT,
            ST_UNLOCKED_IN_LOCKED_OUT,
            ST_LOCKED_IN_UNLOCKED_OUT,
    ];

    /// <summary>
    /// All known Reader states.
    /// </summary>
    public static readonly string[] ALL_READER_ST =
    [
        ST_CONNECTED,
        ST_UNKNOWN,
        ST_NORMAL,
        ST_ACTIVE,
        ST_TAMPER,
        ST_OFFLINE,
        ST_ALARM,
        ST_FAULT,
    ];

    /// <summary>
    /// State names reported for objects. UNKNOWN and CONNECTED appear in every state array above,
    /// while the other states appear only in the arrays of the kinds that can report them.
    /// </summary>
    public const string ST_UNKNOWN = "UNKNOWN";
    public const string ST_NORMAL = "NORMAL";
    public const string ST_ACTIVE = "ACTIVE";
    public const string ST_OFFLINE = "OFFLINE";
    public const string ST_FAULT = "FAULT";
    public const string ST_ALARM = "ALARM";
    public const string ST_PARTIAL_ARMED = "PARTIAL_ARMED";
    public const string ST_BYPASSED = "BYPASSED";
    public const string ST_TAMPER = "TAMPER";
    /// <summary>
    /// DISARMED and NOT_READY belong only to the sensor and perimeter arrays, and DISABLED only to
    /// the sensor array.
    /// </summary>
    public const string ST_DISARMED = "DISARMED";
    public const string ST_NOT_READY = "NOT_READY";
    public const string ST_DISABLED = "DISABLED";
    /// <summary>
    /// RELAY_ON and RELAY_OFF appear only in ALL_RELAY_ST.
    /// </summary>
    public const string ST_RELAY_ON = "RELAY_ON";
    public const string ST_RELAY_OFF = "RELAY_OFF";
    /// <summary>
    /// This constant and every one after it down to LOCKED_IN_UNLOCKED_OUT appear only in
    /// ALL_LOCK_ST.
    /// </summary>
    public const string ST_ENTRY = "ENTRY";
    public const string ST_UNLOCKED = "UNLOCKED";
    public const string ST_AJAR = "AJAR";
    public const string ST_EXIT = "EXIT";
    public const string ST_DOOR_HELD = "DOOR_HELD";
    public const string ST_BLOCKED_OPEN = "BLOCKED_OPEN";
    public const string ST_UNLOCKED_ALARM = "UNLOCKED_ALARM";
    public const string ST_PASSAGE = "PASSAGE";
    public const string ST_LOCKED_IN = "LOCKED_IN";
    public const string ST_LOCKED_OUT = "LOCKED_OUT";
    public const string ST_UNLOCKED_IN = "UNLOCKED_IN";
    public const string ST_UNLOCKED_OUT = "UNLOCKED_OUT";
    public const string ST_UNLOCKED_IN_LOCKED_OUT = "UNLOCKED_IN_LOCKED_OUT";
    public const string ST_LOCKED_IN_UNLOCKED_OUT = "LOCKED_IN_UNLOCKED_OUT";

    /// <summary>
    /// DISCONNECTED appears only in the line and group arrays, unlike CONNECTED, which is in all of
    /// them.
    /// </summary>
    public const string ST_CONNECTED = "CONNECTED";
    public const string ST_DISCONNECTED = "DISCONNECTED";

    /// <summary>
    /// BLOCKED is not part of any state array above.
    /// </summary>
    public const string ST_BLOCKED = "BLOCKED";

    /// <summary>
    /// Event kinds. EVT_ALARM and EVT_FAULT hold the same strings as ST_ALARM and ST_FAULT, so the
    /// bare string alone cannot tell an event kind from a state.
    /// </summary>
    public const string EVT_SYS_INFO = "SYS_INFO";
    public const string EVT_ERROR = "ERROR";
    public const string EVT_UNHANDLED_EVENT = "UNHANDLED_EVENT";
    public const string EVT_ALARM = "ALARM";
    public const string EVT_FAULT = "FAULT";
    public const string EVT_INFO = "INFO";
}
#pragma warning restore IDE1006 // Naming Styles
