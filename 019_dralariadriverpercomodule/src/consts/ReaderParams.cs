/*
 * Internal string keys for reader settings: addresses of linked devices, ban, anti-passback and
 * time control per mode, rule number, unlock and card-present masks with timers, access request
 * and verification options, direction, and place or time control.
 */
namespace dralaria.driver.perco.module.consts;
internal static class ReaderParams
{
    /// <summary>
    /// Value "alcobaryer_address", a different key from AlcobaryerParam.ALCOBARYER_ADDRESS
    /// ("alcobaryer_ip_address").
    /// </summary>
    internal const string ALCOBARYER_ADDRESS = "alcobaryer_address";
    internal const string EXTERNAL_DEVICE_ADDRESS = "external_device_address";
    internal const string REMOTE_CONTROLLER_ADDRESS = "remote_controller_address";
    internal const string BAN_CONTROL = "ban_control";
    /// <summary>
    /// APB and TIME_CONTROL keys come in threes, one per suffix: protection, control and open.
    /// </summary>
    internal const string APB_PROTECTION = "apb_protection";
    internal const string APB_CONTROL = "apb_control";
    internal const string APB_OPEN = "apb_open";
    internal const string TIME_CONTROL_PROTECTION = "time_control_protection";
    internal const string TIME_CONTROL_CONTROL = "time_control_control";
    internal const string TIME_CONTROL_OPEN = "time_control_open";
    internal const string RULE_NUM = "rule_num";
    internal const string MASK_INPUT_UNLOCK = "mask_input_unlock";
    internal const string ACT_OUTPUT_UNLOCK = "act_output_unlock";
    internal const string NORM_OUTPUT_UNLOCK = "norm_output_unlock";
    /// <summary>
    /// Spelled "PERSENT" in the name but "present" in the value; its TIME_ and TIME_CHAR_
    /// counterparts spell PRESENT.
    /// </summary>
    internal const string ACT_OUT_PERSENT_VISITOR_CARD = "act_out_present_visitor_card";
    internal const string ACT_OUT_PRESENT_PERMANENT_CARD = "act_out_present_permanent_card";
    /// <summary>
    /// Each TIME_ and each TIME_CHAR_ key pairs by name with one of the five unlock or card-present
    /// keys above.
    /// </summary>
    internal const string TIME_MASK_INPUT_UNLOCK = "time_mask_input_unlock";
    internal const string TIME_ACT_OUT_UNLOCK = "time_act_out_unlock";
    internal const string TIME_NORM_OUT_UNLOCK = "time_norm_out_unlock";
    internal const string TIME_ACT_OUT_PRESENT_VISITOR_CARD = "time_act_out_present_visitor_card";
    internal const string TIME_ACT_OUT_PRESENT_PERMANENT_CARD = "time_act_out_present_permanent_card";
    internal const string TIME_CHAR_MASK_UNLOCK = "time_char_mask_unlock";
    internal const string TIME_CHAR_ACT_OUT_UNLOCK = "time_char_act_out_unlock";
    internal const string TIME_CHAR_NORM_OUT_UNLOCK = "time_char_norm_out_unlock";
    internal const string TIME_CHAR_ACT_OUT_PRESENT_VISITOR_CARD = "time_char_act_out_present_visitor_card";
    internal const string TIME_CHAR_ACT_OUT_PRESENT_PERMANENT_CARD = "time_char_act_out_present_permanent_card";
    internal const string VERIFY_TYPE = "verify_type";
    /// <summary>
    /// Value "access_request_using", while ACCESS_REQUEST_TIME is just "request_time".
    /// </summary>
    internal const string ACCESS_REQ_USING = "access_request_using";
    internal const string ACCESS_REQUEST_TIME = "request_time";
    internal const string VERIFY_MASK = "verify_mask";
    internal const string VERIFY_ENG = "verify_eng";
    /// <summary>
    /// Same "direction" value as in ActionParams and ExecutorParam; ConfigResponseConverter reads
    /// this key from reader settings to pick the in or out name.
    /// </summary>
    internal const string DIRECTION = "direction";
    /// <summary>
    /// Visitors have place and time keys only for control mode; staff have them for control, guard
    /// and open modes.
    /// </summary>
    internal const string PLACE_CONTROL_VISITOR_IN_CONTROL_MODE = "place_control_visitor_in_control_mode";
    internal const string TIME_CONTROL_VISITOR_IN_CONTROL_MODE = "time_control_visitor_in_control_mode";
    internal const string PLACE_CONTROL_STAFF_IN_CONTROL_MODE = "place_control_staff_in_control_mode";
    internal const string TIME_CONTROL_STAFF_IN_CONTROL_MODE = "time_control_staff_in_control_mode";
    internal const string PLACE_CONTROL_STAFF_IN_GUARD_MODE = "place_control_staff_in_guard_mode";
    internal const string TIME_CONTROL_STAFF_IN_GUARD_MODE = "time_control_staff_in_guard_mode";
    internal const string PLACE_CONTROL_STAFF_IN_OPEN_MODE = "place_control_staff_in_open_mode";
    internal const string TIME_CONTROL_STAFF_IN_OPEN_MODE = "time_control_staff_in_open_mode";
    internal const string IS_VERIFY = "is_verify";
    internal const string VERIFY_TIMEOUT = "verify_timeout";
    internal const string VERIFY_USER_TYPE = "verify_user_type";
    internal const string VERIFY_ACM = "verify_acm";
    internal const string VERIFY_REQUEST = "verify_request";
    internal const string VERIFY_VIOLATION = "verify_violation";
}
