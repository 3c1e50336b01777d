/*
 * Holds the fixed names, keys and limits that the driver shares: event, state, object-kind and
 * action names, parameter keys, well-known identifiers and Server-Sent Events field names.
 * StatesExtensions compares state names as literal strings rather than through these constants, so
 * a renamed state here also changes which states reach Alarm level there. StateKey, ActKey and
 * EvtKey turn a name into a lookup key by lower-casing it and adding a prefix. All members are
 * const or static, so no order of use applies.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_strazh_driver.module.consts;

public static class Constants
{
    // ── Internal limits ───────────────────────────────────────────────────────

    internal const int BatchSize = 50;
    /// <summary>
    /// Kept as a double rather than an int; the unit is set by whichever code reads it.
    /// </summary>
    internal const double POLLING_DELAY = 5.0;


    // ── Assembly metadata ─────────────────────────────────────────────────────

    internal const string ASSEMBLY = "dralaria.driver.rubezh_strazh";
    /// <summary>
    /// These are compile-time literals, and nothing here reads the assembly's own version or name.
    /// </summary>
    internal const string VERSION  = "1.0.0";
    internal const string BRAND    = "Rubezh";
    internal const string MODEL    = "RUBEZH STRAZH";

    /// <summary>
    /// Only used as the numeric part of LogID below.
    /// </summary>
    internal const int LOG_ID = 123;

    /// <summary>
    /// Builds a new EventId on each read; the id and name pair lets log filters select this
    /// driver's entries.
    /// </summary>
    internal static EventId LogID => new(LOG_ID, "rubezh_strazh");


    // ── Staff extra field keys

    internal const string CARD_NUMBER    = "card";
    /// <summary>
    /// Keys for values stored in a staff member's extra fields, read as plain strings.
    /// </summary>
    internal const string FACILITY_CODE  = "facility_code";
    internal const string PARAM0         = "param0";
    internal const string PARAM1         = "param1";


    // ── Rubezh Strazh event names ─────────────────────────────────────────────

    internal const string EVT_REQUEST            = "REQUEST";
    /// <summary>
    /// Several values repeat text from other groups: "ALLOWED" and "FORBIDDEN" match the decision
    /// values, and "EXECUTED" and "REQUEST" match the access types. A plain string comparison
    /// therefore cannot tell these groups apart.
    /// </summary>
    internal const string EVT_ALLOWED            = "ALLOWED";
    internal const string EVT_EXECUTED           = "EXECUTED";
    /// <summary>
    /// This value holds a space, not an underscore, so any comparison must use it exactly as
    /// written.
    /// </summary>
    internal const string EVT_PARTIALLY_EXECUTED = "PARTIALLY EXECUTED";
    internal const string EVT_UNEXECUTED         = "UNEXECUTED";
    internal const string EVT_FORBIDDEN          = "FORBIDDEN";
    internal const string EVT_ACCESS_IN          = "ACCESS_IN";
    internal const string EVT_ACCESS_OUT         = "ACCESS_OUT1";


    // ── Rubezh Strazh access-log type / reason

    internal const string ACCESS_TYPE_EXECUTED     = "EXECUTED";
    /// <summary>
    /// Type and reason values for access-log entries; the type values share their text with
    /// EVT_EXECUTED and EVT_REQUEST.
    /// </summary>
    internal const string ACCESS_TYPE_REQUEST      = "REQUEST";
    internal const string ACCESS_REASON_ACCESS_REQUEST = "ACCESS_REQUEST";
    internal const string ACCESS_REASON_DURESS_PIN_CODE = "DURESS_PIN_CODE";


    // ── Rubezh Strazh well-known UUIDs ────────────────────────────────────────

    internal const string SCHEDULE_NEVER_UUID  = "32464fb7-5429-41c0-97b9-dcbd19ab097b";
    internal const string SCHEDULE_ALWAYS_UUID = "";
    /// <summary>
    /// Kept as strings, not Guid values, so they compare directly with identifier text.
    /// </summary>
    internal const string PROFILE_NEVER_UUID   = "1a1116bf-3baf-4d77-8d8e-9f49b76b032d";
    internal const string PROFILE_ALWAYS_UUID  = "f4ea1ca5-16b0-4c30-8a73-46b3111f8dd9";
    internal const string SOFTWARE_USER_UUID   = "58033a56-8898-4242-a99d-626957034865";


    // ── Access decision values ───────────────────────────────────────────────

    internal const string FORBIDDEN = "FORBIDDEN";
    /// <summary>
    /// The same text as EVT_ALLOWED and EVT_FORBIDDEN, so an event name can also serve as a
    /// decision value.
    /// </summary>
    internal const string ALLOWED   = "ALLOWED";


    // ── Rubezh Strazh state names ─────────────────────────────────────────────

    internal const string ST_UNKNOWN         = "UNKNOWN";
    /// <summary>
    /// Each state name is also passed through StateKey to find its display text, so every name used
    /// as a state needs a matching localized entry.
    /// </summary>
    internal const string ST_CONNECTED       = "CONNECTED";
    internal const string ST_DISCONNECTED    = "DISCONNECTED";
    internal const string ST_TAMPER          = "TAMPER";
    internal const string ST_TROUBLE         = "TROUBLE";
    /// <summary>
    /// ALERT, WARN, TAMPER, TROUBLE and DISCONNECTED are the states raised at Alarm level when
    /// active. All others are Normal.
    /// </summary>
    internal const string ST_ALERT           = "ALERT";
    internal const string ST_WARN            = "WARN";
    /// <summary>
    /// These names are absent from GetAlarmLevel's list, so they are reported at Normal level even
    /// while active.
    /// </summary>
    internal const string ST_ALARMED_EARLIER = "ALARMED_EARLIER";
    internal const string ST_BLOCKED_A       = "BLOCKED_SIDE_A";
    internal const string ST_BLOCKED_B       = "BLOCKED_SIDE_B";
    internal const string ST_UNBLOCKED       = "UNBLOCKED";
    internal const string ST_BLOCKED         = "BLOCKED";
    internal const string ST_GUARDED         = "GUARDED";
    internal const string ST_NORMAL          = "NORMAL";


    // ── Rubezh Strazh object kind names ──────────────────────────────────────

    internal const string OBJ_STRAZH  = "AX_RUBEZH_STRAZH";
    /// <summary>
    /// OBJ_STRAZH has the same text as the literal in getInitialStateId, which is why a unit of
    /// this kind starts DISCONNECTED while every other kind starts UNKNOWN.
    /// </summary>
    internal const string OBJ_DEVICE  = "AX_RUBEZH_STRAZH_DEVICE";
    internal const string OBJ_AP      = "AX_RUBEZH_STRAZH_AP";


    // ── Rubezh Strazh action names ───────────────────────────────────────────

    internal const string ACT_SYNC_TIME         = "SYNC_TIME";
    /// <summary>
    /// Action names; ActKey lower-cases them to form lookup keys.
    /// </summary>
    internal const string ACT_RESET_ALL_ALERTS  = "RESET_ALL_ALERTS";
    internal const string ACT_RESET_ALL_WARNS   = "RESET_ALL_WARNS";
    internal const string ACT_RESET_ALERT       = "RESET_ALERT";
    internal const string ACT_RESET_WARN        = "RESET_WARN";
    internal const string ACT_ALLOW             = "ALLOW_ACCESS";
    internal const string ACT_DENY              = "DENY_ACCESS";
    internal const string ACT_REQUEST_ACCESS_A  = "REQUEST_ACCESS_A";
    internal const string ACT_REQUEST_ACCESS_B  = "REQUEST_ACCESS_B";

    /// <summary>
    /// Lower-cases with the current culture's rules and adds a prefix, so StateKey("TAMPER") gives
    /// "state_rubezh_strazh_tamper". A null stateId throws.
    /// </summary>
    internal static string StateKey(string stateId) => $"state_rubezh_strazh_{stateId.ToLower()}";
    /// <summary>
    /// Example: ActKey("SYNC_TIME") gives "act_sync_time".
    /// </summary>
    internal static string ActKey(string actId) => $"act_{actId.ToLower()}";

    
    // ── Rubezh Strazh system event names ─────────────────────────────────────

    internal const string EVT_SYSTEM_MESSAGE  = "SYS_INFO";
    /// <summary>
    /// EVT_CONNECTED and EVT_DISCONNECTED share their text with the state names, and EVT_PRM_UUID
    /// shares "uuid" with PRM_UUID.
    /// </summary>
    internal const string      EVT_INFO           = "INFO";
    internal const string      EVT_ERROR          = "ERROR";
    internal const string      EVT_CONNECTED      = "CONNECTED";
    internal const string      EVT_DISCONNECTED   = "DISCONNECTED";
    internal const string      EVT_PRM_UUID       = "uuid";
    internal const string      EVT_PRM_USER_UUID  = "user_uuid";
    internal const string EVT_PRM_FROM        = "from";
    internal const string EVT_PRM_TO          = "to";

    /// <summary>
    /// Example: EvtKey(EVT_SYSTEM_MESSAGE) gives "evt_sys_info".
    /// </summary>
    internal static string EvtKey(string evtId) => $"evt_{evtId.ToLower()}";


    // ── Rubezh Strazh parameter keys ──────────────────────────────────────────

    internal const string PRM_HOST          = "host";
    /// <summary>
    /// Connection and unit parameter keys, looked up by exact, case-sensitive text.
    /// </summary>
    internal const string PRM_LOGIN         = "login";
    internal const string PRM_PASSWORD      = "password";
    internal const string PRM_TIME_ZONE     = "time_zone";
    internal const string PRM_ASC_DYNAMIC   = "asc_dynamic";
    internal const string PRM_UUID          = "uuid";
    internal const string PRM_SERIAL        = "serial";
    internal const string PRM_ADDRESS       = "address";
    internal const string PRM_MODEL         = "model";
    internal const string PRM_AP_TYPE       = "ap_type";
    /// <summary>
    /// Territory keys: a single value, or one for each side of an access point.
    /// </summary>
    internal const string PRM_TERRA         = "terra";
    internal const string PRM_SIDE_A_TERRA  = "side_a_terra";
    internal const string PRM_SIDE_B_TERRA  = "side_b_terra";

    // User privilege keys
    internal const string PRM_DEFAULT_PRIVILEGE        = "default_privilege_level";
    /// <summary>
    /// PRM_EXT_PRIVILEGE is the driver-specific level, kept separate from the general
    /// privilege_level keys.
    /// </summary>
    internal const string PRM_PRIVILEGE                = "privilege_level";
    internal const string PRM_EXT_PRIVILEGE            = "rubezh_strazh_privilege_level";
    internal const int    FULL_ACCESS_PRIVILEGE        = 10;


    // ── Rubezh Strazh extended privilege parameter keys ──────────────────────

    internal const string PRM_EXT_SET_AP_STATE      = "rubezh_strazh_ext_set_ap_state";
    /// <summary>
    /// Each of these keys is also listed in EXT_PRIVILEGES_PRMS below.
    /// </summary>
    internal const string PRM_EXT_SET_ON_GUARD      = "rubezh_strazh_ext_set_on_guard";
    internal const string PRM_EXT_UNSET_ON_GUARD    = "rubezh_strazh_ext_unset_on_guard";
    internal const string PRM_EXT_START_AUTOMATION  = "rubezh_strazh_ext_start_automation";
    internal const string PRM_EXT_CONFIRM_ACCESS    = "rubezh_strazh_ext_confirm_access";

    /// <summary>
    /// Lists the five extended privilege keys in declaration order. Being readonly fixes only the
    /// array reference, so its elements can still be replaced.
    /// </summary>
    internal static readonly string[] EXT_PRIVILEGES_PRMS =
    [
        PRM_EXT_SET_AP_STATE,
        PRM_EXT_SET_ON_GUARD,
        PRM_EXT_UNSET_ON_GUARD,
        PRM_EXT_START_AUTOMATION,
        PRM_EXT_CONFIRM_ACCESS,
    ];
    /// <summary>
    /// Identity keys, separate from PRM_UUID.
    /// </summary>
    internal const string PRM_GUID          = "guid";
    internal const string PRM_USER_ID       = "user_id";


    // ── Rubezh Strazh biometry ────────────────────────────────────────────────

    internal const string PRM_BIOMETRY_UUID      = "biometry_uuid";
    /// <summary>
    /// Keys that link a biometric record to its identifier and card code.
    /// </summary>
    internal const string PRM_BIOMETRY_CARD_CODE = "biometry_card_code";

    /// <summary>
    /// Biometry type value; compared as exact text.
    /// </summary>
    internal const string STAFF_BIOMETRY_TYPE_READER = "READER";


    // ── REST SSE event-type strings ───────────────────────────────────────────

    internal const string SSE_KEY_EVENT = "event";
    /// <summary>
    /// "event" and "data" are the standard field names of a Server-Sent Events message.
    /// </summary>
    internal const string SSE_KEY_DATA  = "data";

    /// <summary>
    /// Values of the SSE "event" field that select how a message is handled.
    /// </summary>
    internal const string SSE_EVENT_ACCESS       = "access";
    internal const string SSE_EVENT_NOTIFICATION = "notification";
    internal const string SSE_EVENT_AUDIT        = "audit";
}
