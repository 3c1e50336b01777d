/*
 * Models one event type record read from JSON, where every field arrives as a string. Computed
 * properties turn those strings into usable values. The numeric code is parsed and split into a
 * main-event part and a sub-event part, the name is folded into a short upper-case form of at most
 * 32 characters, and the alert flags become booleans. Missing or unparsable input yields 0, null
 * or false rather than an exception.
 */
using System;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api;

public class WSEventTypeId
{
    /// <summary>
    /// WhenWritingDefault drops a null string from serialized output. The computed properties below
    /// have only getters, so System.Text.Json writes them when serializing but ignores them when
    /// reading.
    /// </summary>
    [JsonPropertyName("code")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
    public string? Code { get; set; }

    /// <summary>
    /// Parses Code as a decimal integer. Null, empty or non-numeric text gives 0, so an unparsable
    /// code reads as 0 instead of failing.
    /// </summary>
    public int CodeInt
    {
        get
        {
            if (this.Code == null) return 0;
            if (!int.TryParse(this.Code, out int code)) {
                return 0;
            }
            return code;
        }
    }

    /// <summary>
    /// Keeps the high byte of the low 16 bits as the main event. Code "4865" is 0x1301, so the mask
    /// 0xFF00 gives 0x1300. The cast succeeds even when no SupremaEvent member has that value.
    /// </summary>
    public SupremaEvent MainEvent => (SupremaEvent)(CodeInt & 0xFF00);

    /// <summary>
    /// Keeps the low byte of the code, so "4865" (0x1301) gives 1. A code of 0 gives 0 for both
    /// parts.
    /// </summary>
    public int SubEvent => CodeInt & 0xFF;

    [JsonPropertyName("name")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
    public string? Name { get; set; }


    /// <summary>
    /// Returns null only when Name is null. Otherwise the result is upper case and no longer than
    /// 32 characters.
    /// </summary>
    public string? NormalizedName {
        get {
            if (this.Name == null) return null;

            // Exact, case-sensitive matches map certain names onto fixed shorter forms instead of
            // the truncated result. Every other name falls through to the generic rule below.
            switch (this.Name) {
                case "VERIFY_SUCCESS_ID_FINGERPRINT_PIN":
                    return "VERIFY_SUCCESS_ID_FP_PIN";
                case "VERIFY_SUCCESS_CARD_FINGERPRINT_PIN":
                    return "VERIFY_SUCCESS_CARD_FP_PIN";
                case "VERIFY_SUCCESS_MOBILE_CARD_FINGER":
                    return "VERIFY_SUCCESS_MCARD_FP";
                case "VERIFY_SUCCESS_MOBILE_CARD_FINGER_PIN":
                    return "VERIFY_SUCCESS_MCARD_FP_PIN";
                case "VERIFY_SUCCESS_MOBiLE_CARD_FACE_PIN":
                    return "VERIFY_SUCCESS_MCARD_FACE_PIN";
                case "VERIFY_SUCCESS_MOBILE_CARD_FACE_FINGER":
                    return "VERIFY_SUCCESS_MCARD_FACE_FP";
                case "VERIFY_SUCCESS_MOBILE_CARD_FINGER_FACE":
                    return "VERIFY_SUCCESS_MCARD_FP_FACE";
                case "VERIFY_DURESS_CARD_FINGERPRINT_PIN":
                    return "VERIFY_DURESS_CARD_FP_PIN";
                case "VERIFY_DURESS_MOBiLE_CARD_FINGER_PIN":
                    return "VERIFY_DURESS_MCARD_FP_PIN";
                case "VERIFY_DURESS_MOBILE_CARD_FACE_FINGER":
                    return "VERIFY_DURESS_MCARD_FACE_FP";
                case "VERIFY_DURESS_MOBILE_CARD_FINGER_FACE":
                    return "VERIFY_DURESS_MCARD_FP_FACE";
                case "ACCESS_DENIED_FORCED_LOCK_SCHEDULE":
                    return "ACCESS_DENIED_FRCD_LOCK_SCHEDULE";
                case "ACCESS_DEVICE_FAILED_TO_FACE_DETECT":
                    return "ACCESS_DEVICE_FAILED_FACE_DETECT";
                case "ACCESS_DENIED_FAILED_TO_CAMERA_CAPTURE":
                    return "ACCESS_DENIED_FAILED_CAM_CAPTURE";
                case "ACCESS_DENIED_ANTI_TAILGATING_DEVICE":
                    return "ACCESS_DENIED_ANTI_TAILGATING_DV";
                case "ABNORMAL_FEVER_DETECT_HIGH_TEMPERATURE":
                    return "ABNORMAL_FEVER_DETECT_HIGH_TEMP";
                case "ABNORMAL_FEVER_DETECT_NONE_TEMPERATURE":
                    return "ABNORMAL_FEVER_DETECT_NONE_TEMP";
                case "PARTIAL_UPDATE_FAIL_MISMATCHED_FORMAT":
                    return "PRTL_UPDATE_FAIL_MISMATCHED_FMT";
                case "PARTIAL_UPDATE_FAIL_FULL_CREDENTIAL":
                    return "PRTL_UPDATE_FAIL_FULL_CREDENTIAL";
                case "PARTIAL_UPDATE_FAIL_USER_DATA_ERROR":
                    return "PRTL_UPDATE_FAIL_USER_DATA_ERROR";
                case "BS2_EVENT_DEVICE_SYSTEM_ERROR_OPENGL ":
                    return "BS2_DEVICE_SYSTEM_ERROR_OPENGL";
                case "BS2_EVENT_ZONE_OCCP_ACCESS_DENIED_VIOLATION":
                    return "BS2_ZONE_ACCESS_DENIED_VIOLATION";
                case "BS2_EVENT_ZONE_OCCP_FULL_DETECTED":
                    return "BS2_ZONE_FULL_DETECTED";
                case "BS2_EVENT_ZONE_OCCP_AVAILABILITY_RECOVERED":
                    return "BS2_ZONE_AVAILABILITY_RECOVERED";
                case "BS2_EVENT_ZONE_OCCP_EXIT_OCCURRED_COUNT_ZERO":
                    return "BS2_ZONE_EXIT_OCCURRED_COUNT_0";
                case "BS2_EVENT_ZONE_OCCP_ALMOST_FULL_STEP1":
                    return "BS2_ZONE_ALMOST_FULL_STEP1";
                case "BS2_EVENT_ZONE_OCCP_ALMOST_FULL_STEP2":
                    return "BS2_ZONE_ALMOST_FULL_STEP2";
                case "BS2_EVENT_ZONE_OCCP_ACCESS_DENIED":
                    return "BS2_ZONE_ACCESS_DENIED";
                case "BS2_EVENT_ZONE_OCCP_ACCESS_DENIED_NET_FAILURE":
                    return "BS2_ZONE_ACCESS_DENIED_NET_FAIL";
                case "ZONE_INTRUSION_ALARM_DISARM_ARM_GRANTED":
                    return "ZONE_INTZ_ALARM_DISARMARMGRANTED";
                case "ZONE_INTRUSION_ALARM_DISARM_ARM_SUCCESS":
                    return "ZONE_INTZ_ALARM_DISARMARMSUCCESS";
                case "ZONE_INTRUSION_ALARM_DISARM_DENIED":
                    return "ZONE_INTZ_ALARM_DISARMDENIED";
                case "ZONE_INTERLOCK_VIOLATION_DOOR_OPEN":
                    return "ZONE_ILK_VIOLATION_DOOR_OPEN";
                case "ZONE_INTERLOCK_VIOLATION_INPUT_DETECT":
                    return "ZONE_ILK_VIOLATION_INPUT_DETECT";
                case "ZONE_INTERLOCK_ALARM_DOOR_OPEN_DENIED":
                    return "ZONE_ILK_ALARM_DOOR_OPEN_DENIED";
                case "ZONE_INTERLOCK_ALARM_INDOOR_DENIED":
                    return "ZONE_ILK_ALARM_INDOOR_DENIED";
                case "ENROLL_FAIL(VISUAL FACE)":
                    return "ENROLL_FAIL_VISUAL_FACE";
            }
            // Generic fallback: cut to the first 32 characters, then trim and upper-case, so the
            // result may be shorter than 32. For example, "Door Open " becomes "DOOR OPEN".
            // ToUpper uses the current culture.
            return this.Name[..Math.Min(this.Name.Length, 32)].Trim().ToUpper();
        }
    }

    [JsonPropertyName("description")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
    public string? Description { get; set; }

    [JsonPropertyName("enable_alert")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
    public string? EnableAlert { get; set; }

    /// <summary>
    /// True only when the text equals "true" ignoring case. Null, "1" or "yes" all give false.
    /// </summary>
    public bool EnableAlertBool => (this.EnableAlert?.ToLower() == "true" ? true : false);

    [JsonPropertyName("alertable")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
    public string? Alertable { get; set; }

    /// <summary>
    /// Same rule as EnableAlertBool, applied to Alertable.
    /// </summary>
    public bool AlertableBool => (this.Alertable?.ToLower() == "true" ? true : false);

    [JsonPropertyName("alert_name")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
    public string? AlertName { get; set; }

    [JsonPropertyName("alert_message")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
    public string? AlertMessage { get; set; }
}
