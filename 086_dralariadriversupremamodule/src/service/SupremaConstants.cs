/*
 * Central constants for the Suprema driver: parameter keys, object type names, door commands,
 * status codes, event names and vehicle field keys, all held as public string and integer
 * constants. Status codes are grouped into per-object arrays for owners, devices and doors. The
 * three internal alarm methods turn a status string into an AlarmLevel by exact, case-sensitive
 * equality against the ST_ constants. Any code they do not list, including null, maps to
 * AlarmLevel.NONE.
 */
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.suprema.module.service;

public class SupremaConstants {

    // general and naming
    //   messages for "driver", "user credentials"
    //   database objects for "AX_SUPREMA", "AX_SUPREMA_DEVICE", ...
    //   status codes for "CONNECTED", "DEVICE_TAMPER", "DOOR_LOCK", ...
    //   events for "ACCESS_IN", "USER_ADD", "TIMEZONE_ADD", ... 
    //   additional params for "suprema_id", "reverse_dynamic", ...

    public const string BRAND = "Suprema";
    public const string MODEL = "BioStar 2";
    public const string VERSION = "1.0.0";
    public const string ASM_NAME = "dralaria.driver.suprema";
    public const int LOG_ID = 113;

    public const string TYPE_OWNER = "AX_SUPREMA"; 
    public const string TYPE_DEVICE = "AX_SUPREMA_DEVICE";
    public const string TYPE_DOOR = "AX_SUPREMA_DOOR";

    public const string PRM_API_HOST = "api_host";
    public const string PRM_LOGIN = "api_user_login";
    public const string PRM_PASS = "password";
    public const string PRM_PASS_LEGACY = "api_user_password";
    public const string PRM_POLL_PERIOD = "api_poll_period";
    public const string PRM_GUID = "guid";

    public const string PRM_SUPREMA_ID = "suprema_id"; 
    public const string PRM_EXTERNAL_ID = "external_id"; 

    public const string PRM_REVERSE_DYNAMIC = "reverse_dynamic";
    public const string PRM_DYNAMIC = "dynamic";  // only used as alternative property for reverse_dynamic

    /// <summary>
    /// Integer modes for the reverse_dynamic parameter; the four values 0 to 3 are distinct, and 0
    /// is the off mode.
    /// </summary>
    public const int REVERSE_DYNAMIC_OFF = 0;
    public const int REVERSE_DYNAMIC_ADD = 1; 
    public const int REVERSE_DYNAMIC_FULL = 2;    
    public const int REVERSE_DYNAMIC_DELETE = 3; 

    public const string ADD_PRM_SUPREMA_FINGERS = "suprema_fingers";

    /// <summary>
    /// Door command strings. LOCK, UNLOCK and OPEN are also used as door status strings below, so a
    /// bare string cannot tell a command from a status.
    /// </summary>
    public const string CMD_DOOR_LOCK = "LOCK";
    public const string CMD_DOOR_UNLOCK = "UNLOCK";
    public const string CMD_DOOR_OPEN = "OPEN";
    public const string CMD_DOOR_RELEASE = "RELEASE";

    /// <summary>
    /// UNKNOWN is the one status shared by all three status arrays.
    /// </summary>
    public const string ST_UNKNOWN = "UNKNOWN";

    public const string ST_CONNECTED = "CONNECTED";
    public const string ST_DISCONNECTED = "DISCONNECTED";

    /// <summary>
    /// The tamper status string is "TAMPER", without a DEVICE_ prefix.
    /// </summary>
    public const string ST_DEVICE_TAMPER = "TAMPER";
    public const string ST_DEVICE_TCP_DISCONNECTED = "TCP_DISCONNECTED";
    public const string ST_DEVICE_RS485_DISCONNECTED = "RS485_DISCONNECTED";

    public const string ST_DOOR_LOCK = "LOCK"; // XC locked
    public const string ST_DOOR_LOCK_SCHEDULED = "LOCK_SCHEDULED"; 
    public const string ST_DOOR_LOCK_EMERGENCY = "LOCK_EMERGENCY"; 
    public const string ST_DOOR_LOCK_OPERATOR = "LOCK_OPERATOR"; 

    public const string ST_DOOR_UNLOCK = "UNLOCK"; // XC unlocked
    public const string ST_DOOR_UNLOCK_SCHEDULED = "UNLOCK_SCHEDULED"; 
    public const string ST_DOOR_UNLOCK_EMERGENCY = "UNLOCK_EMERGENCY"; 
    public const string ST_DOOR_UNLOCK_OPERATOR = "UNLOCK_OPERATOR"; 

    public const string ST_DOOR_ALARM_FORCED_OPEN = "FORCED_OPEN"; // error
    public const string ST_DOOR_ALARM_HELD_OPEN = "HELD_OPEN"; 
    public const string ST_DOOR_ALARM_APB = "ALARM_APB";

    public const string ST_DOOR_OPEN = "OPEN"; // XC open
    public const string ST_DOOR_CLOSE = "CLOSE";

    public const string EVT_ACCESS_IN = "ACCESS_IN";
    public const string EVT_UNHANDLED_EVENT = "UNHANDLED_EVENT";

    public const string EVT_USER_ADD = "USER_ADD";
    public const string EVT_USER_UPDATE = "USER_UPDATE";
    public const string EVT_USER_DELETE = "USER_DELETE";

    public const string EVT_DEPARTMENT_ADD = "DEPARTMENT_ADD";
    public const string EVT_DEPARTMENT_UPDATE = "DEPARTMENT_UPDATE";
    public const string EVT_DEPARTMENT_DELETE = "DEPARTMENT_DELETE";

    public const string EVT_TIMEZONE_ADD = "TIMEZONE_ADD";
    public const string EVT_TIMEZONE_UPDATE = "TIMEZONE_UPDATE";
    public const string EVT_TIMEZONE_DELETE = "TIMEZONE_DELETE";

    public const string EVT_LEVEL_ADD = "LEVEL_ADD";
    public const string EVT_LEVEL_UPDATE = "LEVEL_UPDATE";
    public const string EVT_LEVEL_DELETE = "LEVEL_DELETE";

    /// <summary>
    /// Vehicle group name used as the "default" value.
    /// </summary>
    public const string DEFAULT_VEHICLE_GROUP = "default";

    /// <summary>
    /// Names of custom field transforms, kept in a nested static class so they are referenced as
    /// CustomFieldTransforms.VEHICLE and so on.
    /// </summary>
    public static class CustomFieldTransforms {
        public const string VEHICLE = "vehicle";
        public const string ADDITIONAL_PARAM = "additional_param";
    }

    /// <summary>
    /// Property keys for a vehicle record; this MODEL is separate from the outer MODEL constant.
    /// </summary>
    public static class VehicleProperties {
        public const string LICENSE_PLATE = "license_plate";
        public const string MODEL = "model";
        public const string VIN = "vin";
    }

    // available status codes for each object type

    public static readonly string[] ALL_OWNER_ST = {
        ST_UNKNOWN,
        ST_CONNECTED, ST_DISCONNECTED
    };

    /// <summary>
    /// Device statuses are the owner's connection statuses plus the tamper and link-loss codes.
    /// </summary>
    public static readonly string[] ALL_DEVICE_ST = {
        ST_UNKNOWN,
        ST_CONNECTED, ST_DISCONNECTED, 
        ST_DEVICE_TAMPER, ST_DEVICE_RS485_DISCONNECTED, ST_DEVICE_TCP_DISCONNECTED,
    };

    /// <summary>
    /// Door statuses include the lock, unlock, alarm and open or close codes, but neither CONNECTED
    /// nor DISCONNECTED.
    /// </summary>
    public static readonly string[] ALL_DOOR_ST = {
        ST_UNKNOWN, 
        ST_DOOR_LOCK, ST_DOOR_LOCK_SCHEDULED, ST_DOOR_LOCK_EMERGENCY, ST_DOOR_LOCK_OPERATOR,
        ST_DOOR_UNLOCK, ST_DOOR_UNLOCK_SCHEDULED, ST_DOOR_UNLOCK_EMERGENCY, ST_DOOR_UNLOCK_OPERATOR, 
        ST_DOOR_ALARM_FORCED_OPEN, ST_DOOR_ALARM_HELD_OPEN, ST_DOOR_ALARM_APB,
        ST_DOOR_OPEN, ST_DOOR_CLOSE
    };

    // translation of status codes to general alarm level

    internal static AlarmLevel GetOwnerAlarmLevel(string state) {
        // Only UNKNOWN and DISCONNECTED are Critical. For example, "CONNECTED" gives NONE, and so
        // does null, because == on strings returns false.
        if(state == ST_UNKNOWN || state == ST_DISCONNECTED) return AlarmLevel.Critical;
        return AlarmLevel.NONE;
    }

    internal static AlarmLevel GetDeviceAlarmLevel(string state) {
        // The logic is the same as for owners. TAMPER, TCP_DISCONNECTED and RS485_DISCONNECTED all
        // give NONE; only UNKNOWN and DISCONNECTED are Critical.
        if(state == ST_UNKNOWN || state == ST_DISCONNECTED) return AlarmLevel.Critical;
        return AlarmLevel.NONE;
    }

    internal static AlarmLevel GetDoorAlarmLevel(string state) {
        // A null state goes to default and gives NONE. Unlike owners and devices, UNKNOWN also
        // falls to default and gives NONE for doors.
        switch(state) {
            case ST_DOOR_ALARM_FORCED_OPEN:
            case ST_DOOR_ALARM_HELD_OPEN:
            case ST_DOOR_ALARM_APB:
            // Besides the three door alarm codes, a DISCONNECTED state is also Critical for a
            // door.
            case ST_DISCONNECTED:
                return AlarmLevel.Critical;
            default:
                return AlarmLevel.NONE;
        }
    }

}
