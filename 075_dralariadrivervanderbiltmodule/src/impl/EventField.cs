/*
 * Field name constants for events, each value the same text as its identifier. Most entities come
 * as an _ID and _NAME pair, such as zone, area, door, keypad and camera. Some have only an
 * identifier, such as RFFOB, modem, battery, PSU output and aux tamper. The remaining keys cover
 * the event itself, its codes, a location, alerts and card details.
 */
namespace dralaria.driver.vanderbilt.module.impl;

internal static class EventField
{
    /// <summary>
    /// EV_SEQ, EV_ID and EV_DESC describe the event itself, and TIMESTAMP, SIA_* and CID_* follow
    /// it.
    /// </summary>
    internal const string EV_SEQ = "EV_SEQ";
    internal const string EV_ID = "EV_ID";
    internal const string EV_DESC = "EV_DESC";
    internal const string TIMESTAMP = "TIMESTAMP";
    internal const string SIA_CODE = "SIA_CODE";
    internal const string SIA_ADDRESS = "SIA_ADDRESS";
    internal const string CID_CODE = "CID_CODE";
    internal const string CID_QUAL = "CID_QUAL";
    /// <summary>
    /// From here on, entity identifiers come in ID and NAME pairs where both exist.
    /// </summary>
    internal const string USER_ID = "USER_ID";
    internal const string USER_NAME = "USER_NAME";
    internal const string ZONE_ID = "ZONE_ID";
    internal const string ZONE_NAME = "ZONE_NAME";
    internal const string AREA_ID = "AREA_ID";
    internal const string AREA_NAME = "AREA_NAME";
    internal const string DOOR_ID = "DOOR_ID";
    internal const string DOOR_NAME = "DOOR_NAME";
    internal const string VZONE_ID = "VZONE_ID";
    internal const string VZONE_NAME = "VZONE_NAME";
    internal const string KEYPAD_ID = "KEYPAD_ID";
    internal const string KEYPAD_NAME = "KEYPAD_NAME";
    internal const string EXPANDER_ID = "EXPANDER_ID";
    internal const string EXPANDER_NAME = "EXPANDER_NAME";
    internal const string DOOR_CONTROLLER_ID = "DOOR_CONTROLLER_ID";
    internal const string DOOR_CONTROLLER_NAME = "DOOR_CONTROLLER_NAME";
    internal const string RPA_ID = "RPA_ID";
    internal const string RPA_NAME = "RPA_NAME";
    /// <summary>
    /// RFFOB_ID has no matching name key, unlike its neighbours.
    /// </summary>
    internal const string RFFOB_ID = "RFFOB_ID";
    internal const string CAMERA_ID = "CAMERA_ID";
    internal const string CAMERA_NAME = "CAMERA_NAME";
    internal const string MODEM_ID = "MODEM_ID";
    internal const string BATTERY_ID = "BATTERY_ID";
    internal const string PSU_OUTPUT_ID = "PSU_OUTPUT_ID";
    internal const string AUX_TAMPER_ID = "AUX_TAMPER_ID";
    internal const string ATS_ID = "ATS_ID";
    internal const string ATS_NAME = "ATS_NAME";
    internal const string ATP_ID = "ATP_ID";
    internal const string ATP_SEQ_ID = "ATP_SEQ_ID";
    internal const string ATP_NAME = "ATP_NAME";
    internal const string LOCATION = "LOCATION";
    internal const string ALERT_ID = "ALERT_ID";
    internal const string ALERT_DESC = "ALERT_DESC";
    /// <summary>
    /// Card keys, and the ACC_DENIED_REASON and FAIL_SET_REASON keys after them, carry values
    /// rather than entity references.
    /// </summary>
    internal const string CARD_NUM = "CARD_NUM";
    internal const string SITE_CODE = "SITE_CODE";
    internal const string CARD_FORMAT = "CARD_FORMAT";
    internal const string CARD_BIT_COUNT = "CARD_BIT_COUNT";
    internal const string ACC_DENIED_REASON = "ACC_DENIED_REASON";
    internal const string FAIL_SET_REASON = "FAIL_SET_REASON";
}
