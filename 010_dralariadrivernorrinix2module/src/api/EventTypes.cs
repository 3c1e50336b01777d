/*
 * Names event kinds as string constants whose values spell out their own identifiers, so code can
 * compare or store event types as plain text while referring to them by symbol.
 */
namespace dralaria.driver.norrinix2.module.api;

public static class EventTypes
{
    /// <summary>
    /// Because these are const, their values are copied into calling assemblies at compile time, so
    /// a changed value takes effect elsewhere only after those assemblies are rebuilt.
    /// </summary>
    public const string ACCESS_ABORTED = "ACCESS_ABORTED";
    public const string PASS_DETECTED = "PASS_DETECTED";
    public const string PASS_DENY = "PASS_DENY";
    /// <summary>
    /// Several kinds come as begin and end or opened and closed pairs; each is a separate string,
    /// and nothing in this class links the two.
    /// </summary>
    public const string FIRE_UNLOCK_BEGIN = "FIRE_UNLOCK_BEGIN";
    public const string FIRE_UNLOCK_END = "FIRE_UNLOCK_END";
    public const string DOOR_HOLD_BEGIN = "DOOR_HOLD_BEGIN";
    public const string DOOR_HOLD_END = "DOOR_HOLD_END";
    public const string BOX_OPENED = "BOX_OPENED";
    public const string BOX_CLOSED = "BOX_CLOSED";
    public const string AP_ONLINE_STATUS = "AP_ONLINE_STATUS";
    public const string DEV_ACTION = "DEV_ACTION";
    public const string VOLTAGE_STATUS = "VOLTAGE_STATUS";
    public const string LPR_NUMBER_EVENT = "LPR_NUMBER_EVENT";
    public const string MNG_STATE_CHANGED = "MNG_STATE_CHANGED";
    public const string TEXT = "TEXT";
    public const string TEXT2 = "TEXT2";
    public const string ALKO_DINGO_RAW_REPORT = "ALKO_DINGO_RAW_REPORT";
    public const string WAITING_FOR_RULE_STAGE = "WAITING_FOR_RULE_STAGE";
    public const string LOCK_FAIL = "LOCK_FAIL";
    public const string FACE_RECOGNIZED = "FACE_RECOGNIZED";
    public const string FACE_VERIFICATION_FAILED = "FACE_VERIFICATION_FAILED";
    public const string VOLTAGE_VALUE = "VOLTAGE_VALUE";
    public const string TEMPERATURE_ALERT = "TEMPERATURE_ALERT";
    public const string TEMPERATURE_FINE = "TEMPERATURE_FINE";
    public const string TEMPERATURE_WARNING = "TEMPERATURE_WARNING";
    public const string FACE_MASK_VERIFICATION_FAILED = "FACE_MASK_VERIFICATION_FAILED";
    public const string FACE_MASK_VERIFICATION_SUCCESS = "FACE_MASK_VERIFICATION_SUCCESS";
    public const string TEMPERATURE_VERIFICATION_FAILED = "TEMPERATURE_VERIFICATION_FAILED";
}
