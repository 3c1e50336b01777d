/*
 * Holds the driver's fixed strings and numbers: brand and model names, fixed identifiers, object
 * type names, and the state, event, action and parameter names, each group marked by its prefix
 * (ST_, EVT_, ACT_, PRM_). Everything is const except EXT_PRIVILEGES_PRMS, so the values are baked
 * into the code that uses them. Several values are the same text under different names, so a bare
 * string does not always tell which group it came from.
 */
namespace dralaria.driver.rubezh_strazh;

static class Const
{
    internal const string BRAND = "Rubezh";
    internal const string MODEL = "RUBEZH STRAZH";
    internal const string ASSEMBLY = "dralaria.driver.rubezh_strazh";
    internal const int LOG_ID = 123;

    /// <summary>
    /// These identifiers are stored as lowercase hyphenated strings rather than Guid values, so
    /// plain string equality only matches input written in that exact form.
    /// </summary>
    internal const string SCHEDULE_NEVER_UUID = "32464fb7-5429-41c0-97b9-dcbd19ab097b";
    internal const string SCHEDULE_ALWAYS_UUID = "";
    internal const string PROFILE_NEVER_UUID = "1a1116bf-3baf-4d77-8d8e-9f49b76b032d";
    internal const string PROFILE_ALWAYS_UUID = "f4ea1ca5-16b0-4c30-8a73-46b3111f8dd9";
    internal const string SOFTWARE_USER_UUID = "58033a56-8898-4242-a99d-626957034865";

    internal const string OBJ_STRAZH = "AX_RUBEZH_STRAZH";
    /// <summary>
    /// Built by concatenation at compile time, which gives AX_RUBEZH_STRAZH_DEVICE and
    /// AX_RUBEZH_STRAZH_AP. Changing OBJ_STRAZH renames both.
    /// </summary>
    internal const string OBJ_DEVICE = OBJ_STRAZH + "_DEVICE";
    internal const string OBJ_AP = OBJ_STRAZH + "_AP";
    /// <summary>
    /// ST_NORMAL, ST_BLOCKED, ST_BLOCKED_A, ST_BLOCKED_B, ST_UNBLOCKED and ST_GUARDED have the same
    /// text as StrazhSets.AccessPointState. ST_ALERT and ST_WARN match StrazhSets.NotificationType.
    /// </summary>
    internal const string ST_UNKNOWN = "UNKNOWN";
    internal const string ST_CONNECTED = "CONNECTED";
    internal const string ST_DISCONNECTED = "DISCONNECTED";
    internal const string ST_TAMPER = "TAMPER";
    internal const string ST_TROUBLE = "TROUBLE";
    internal const string ST_ALERT = "ALERT";
    internal const string ST_WARN = "WARN";
    internal const string ST_ALARMED_EARLIER = "ALARMED_EARLIER";
    internal const string ST_BLOCKED_A = "BLOCKED_SIDE_A";
    internal const string ST_BLOCKED_B = "BLOCKED_SIDE_B";
    internal const string ST_UNBLOCKED = "UNBLOCKED";
    internal const string ST_BLOCKED = "BLOCKED";
    internal const string ST_GUARDED = "GUARDED";
    internal const string ST_NORMAL = "NORMAL";
    internal const string EVT_SYSTEM_MESSAGE = "SYS_INFO";
    /// <summary>
    /// These hold the same text as ST_CONNECTED and ST_DISCONNECTED, so the string alone does not
    /// show whether it names an event or a state.
    /// </summary>
    internal const string EVT_CONNECTED = "CONNECTED";
    internal const string EVT_DISCONNECTED = "DISCONNECTED";
    /// <summary>
    /// EVT_PRM_UUID and PRM_UUID are both "uuid".
    /// </summary>
    internal const string EVT_PRM_UUID = "uuid";
    internal const string EVT_PRM_USER_UUID = "user_uuid";
    internal const string EVT_PRM_FROM = "from";
    internal const string EVT_PRM_TO = "to";
    internal const string ACT_SYNC_TIME = "SYNC_TIME";
    internal const string ACT_RESET_ALL_ALERTS = "RESET_ALL_ALERTS";
    internal const string ACT_RESET_ALL_WARNS = "RESET_ALL_WARNS";
    internal const string ACT_RESET_ALERT = "RESET_ALERT";
    internal const string ACT_RESET_WARN = "RESET_WARN";
    internal const string ACT_ALLOW = "ALLOW_ACCESS";
    internal const string ACT_DENY = "DENY_ACCESS";
    internal const string ACT_REQUEST_ACCESS_A = "REQUEST_ACCESS_A";
    internal const string ACT_REQUEST_ACCESS_B = "REQUEST_ACCESS_B";
    /// <summary>
    /// Keys for parameters, each read or written by its exact lowercase text.
    /// </summary>
    internal const string PRM_HOST = "host";
    internal const string PRM_LOGIN = "login";
    internal const string PRM_PASSWORD = "password";
    internal const string PRM_TIME_ZONE = "time_zone";
    internal const string PRM_ASC_DYNAMIC = "asc_dynamic";
    internal const string PRM_UUID = "uuid";
    internal const string PRM_SERIAL = "serial";
    internal const string PRM_ADDRESS = "address";
    internal const string PRM_MODEL = "model";
    internal const string PRM_AP_TYPE = "ap_type";
    internal const string PRM_TERRA = "terra";
    internal const string PRM_SIDE_A_TERRA = "side_a_terra";
    internal const string PRM_SIDE_B_TERRA = "side_b_terra";
    internal const string PRM_DEFAULT_PRIVILEGE = "default_privilege_level";
    internal const string PRM_PRIVILEGE = "privilege_level";
    /// <summary>
    /// The keys from here to PRM_EXT_CONFIRM_ACCESS follow one pattern: rubezh_strazh_ext_ plus the
    /// lowercase form of a StrazhSets.ExtPrivilege name. For example, SET_AP_STATE becomes
    /// rubezh_strazh_ext_set_ap_state.
    /// </summary>
    internal const string PRM_EXT_PRIVILEGE = "rubezh_strazh_privilege_level";
    internal const string PRM_EXT_SET_AP_STATE = "rubezh_strazh_ext_set_ap_state";
    internal const string PRM_EXT_SET_ON_GUARD = "rubezh_strazh_ext_set_on_guard";
    internal const string PRM_EXT_UNSET_ON_GUARD = "rubezh_strazh_ext_unset_on_guard";
    internal const string PRM_EXT_START_AUTOMATION = "rubezh_strazh_ext_start_automation";
    internal const string PRM_EXT_CONFIRM_ACCESS = "rubezh_strazh_ext_confirm_access";
    internal const string PRM_GUID = "guid";
    internal const string PRM_USER_ID = "user_id";
    internal const string FORBIDDEN = "FORBIDDEN";
    internal const string ALLOWED = "ALLOWED";
    /// <summary>
    /// Lists the five ext keys in the same order as StrazhSets.ExtPrivileges, so index i in one
    /// corresponds to index i in the other. The array is static readonly, which stops the field
    /// from being reassigned but does not stop its elements from being overwritten.
    /// </summary>
    internal static readonly string[] EXT_PRIVILEGES_PRMS = { PRM_EXT_SET_AP_STATE, PRM_EXT_SET_ON_GUARD, PRM_EXT_UNSET_ON_GUARD, PRM_EXT_START_AUTOMATION, PRM_EXT_CONFIRM_ACCESS };
}
