using System.Diagnostics.CodeAnalysis;

namespace dralaria.driver.hikvision.acs.module.consts;

/// <summary>
/// Unit type names. Every value starts with AX_HIKVISION_ACS_, and plural and singular pairs such
/// as INPUTS and INPUT are separate values that differ only by the trailing S.
/// </summary>
[SuppressMessage("ReSharper", "InconsistentNaming")]
internal static class DriverTypes
{
    internal const string ROOT = "AX_HIKVISION_ACS_ROOT";

    internal const string INPUTS = "AX_HIKVISION_ACS_INPUTS";
    internal const string INPUT = "AX_HIKVISION_ACS_INPUT";
    internal const string OUTPUTS = "AX_HIKVISION_ACS_OUTPUTS";
    internal const string OUTPUT = "AX_HIKVISION_ACS_OUTPUT";
    internal const string CASES = "AX_HIKVISION_ACS_CASES";
    internal const string CASE = "AX_HIKVISION_ACS_CASE";
    internal const string DOOR = "AX_HIKVISION_ACS_DOOR";
    internal const string READER = "AX_HIKVISION_ACS_READER";
}

/// <summary>
/// Parameter keys. Most values begin with param_; the four that do not are PASSWORD, EXTERNAL_ID,
/// HIKVISION_VERIFY_TYPE and HIKVISION_USER_TYPE.
/// </summary>
[SuppressMessage("ReSharper", "InconsistentNaming")]
internal static class DriverParams
{
    internal const string NUMBER = "param_number";
    internal const string NAME = "param_name";
    internal const string LOGIN = "param_login";
    internal const string PASSWORD = "password";
    internal const string IP_ADDRESS = "param_ip_address";
    internal const string PORT = "param_port";

    internal const string DEVICE_MODEL = "param_device_model";
    internal const string SDK_VERSION = "param_sdk_version";

    internal const string CARD_FORMAT = "param_card_format";

    internal const string MAGNETIC = "param_magnetic";
    internal const string EXIT_BUTTON_TYPE = "param_exit_button_type";
    internal const string OPEN_DURATION = "param_open_duration";
    internal const string DISABILITY_OPEN_DURATION = "param_disability_cards_open_duration";
    /// <summary>
    /// These three values end in _password, though the member names end in CODE. Localizations also
    /// declares a DURESS_CODE, with the value duress_code, so the class qualifier decides which
    /// string is used.
    /// </summary>
    internal const string DURESS_CODE = "param_duress_password";
    internal const string SUPER_CODE = "param_super_password";
    internal const string DISMISS_CODE = "param_dismiss_password";
    internal const string ALARM_TIMEOUT = "param_alarm_timeout";
    internal const string LOCK_WHEN_CLOSED = "param_enable_locking_when_closed";
    internal const string LEADER_CARD = "param_enable_leader_card";
    /// <summary>
    /// Despite the member name, this value is the leader-card open-duration key, next to
    /// LEADER_CARD above.
    /// </summary>
    internal const string REAMIN_OPEN_DURATION = "param_leader_card_open_duration";

    internal const string TYPE_NAME = "param_type_name";
    internal const string ERROR_POLARITY = "param_error_polarity";
    internal const string BUZZER_POLARITY = "param_buzzer_polarity";
    internal const string OK_POLARITY = "param_ok_polarity";
    internal const string SWIPE_INTERVAL = "param_swipe_interval";
    internal const string PASS_INTERVAL = "param_pass_interval";
    internal const string SWIPE_FAIL_TIMES = "param_swipe_fail_times";
    internal const string OFFLINE_TIME = "param_offline_time";
    internal const string ENABLE = "param_enable";

    internal const string FAIL_LIMIT = "param_fail_limit_check";
    internal const string TAMPER = "param_tamper";

    /// <summary>
    /// The values from here down to FC_1N_THRS name fingerprint and face recognition settings.
    /// FC_1N_MSL maps to param_face_1to_n_msl, with an underscore before the n.
    /// </summary>
    internal const string FP_REC_LEVEL = "param_fp_rec_level";
    internal const string FC_REC_INTERVAL = "param_face_rec_interval";
    internal const string HUMAN_DETECTION = "param_human_detection";
    internal const string FC_11_MSL = "param_face_1to1_msl";
    internal const string FC_1N_MSL = "param_face_1to_n_msl";
    internal const string LIVE_DET_LEVEL = "param_face_live_detection_level";
    internal const string REC_ENVIRONMENT = "param_face_rec_environment_mode";
    internal const string RECOG_TIMEOUT = "param_face_rec_timeout";
    internal const string FACE_REC_QUALITY = "param_face_rec_quality";
    internal const string FC_11_THRS = "param_face_1to1_threshold";
    internal const string FC_1N_THRS = "param_face_1to_n_threshold";

    internal const string CARD_REVERSING = "param_card_reversing";
    internal const string INVERT_DIRECTION = "param_invert_direction";
    /// <summary>
    /// This param_ key is separate from HIKVISION_VERIFY_TYPE further down, whose value is
    /// hikvision_verify_type.
    /// </summary>
    internal const string VERIFY_TYPE = "param_verify_type";
    internal const string OUTPUT_DELAY = "param_output_delay";

    /// <summary>
    /// These two are the only members whose names start with PARAM_; their values keep the usual
    /// param_ form.
    /// </summary>
    internal const string PARAM_APB_MODE = "param_apb_mode";
    internal const string PARAM_APB_ROUTE = "param_apb_route";

    internal const string ZONE_DETECTOR_TYPE = "param_detector_type";
    internal const string ZONE_TYPE = "param_zone_type";
    internal const string SENSITIVITY = "param_sensitivity";

    internal const string EXTERNAL_ID = "external_id";

    internal const string HIKVISION_VERIFY_TYPE = "hikvision_verify_type";
    internal const string HIKVISION_USER_TYPE = "hikvision_user_type";
}

/// <summary>
/// Command names. Each value equals its member name, so nameof would give the same text, though a
/// changed value would not follow a rename.
/// </summary>
[SuppressMessage("ReSharper", "InconsistentNaming")]
internal static class DriverReacts
{
    internal const string GET_TIME = "GET_TIME";
    internal const string SET_TIME = "SET_TIME";
    internal const string GUARD = "GUARD";
    internal const string UNGUARD = "UNGUARD";
    internal const string OFF = "OFF";
    internal const string ON = "ON";
    internal const string CLOSE = "CLOSE";
    internal const string OPEN = "OPEN";
    internal const string REMAIN_CLOSE = "REMAIN_CLOSE";
    internal const string REMAIN_OPEN = "REMAIN_OPEN";
}

/// <summary>
/// The values are lower-case identifiers, not sentences, and no two members of this class share
/// one.
/// </summary>
[SuppressMessage("ReSharper", "InconsistentNaming")]
internal static class Localizations
{
    internal const string FAILED_TO_CONNECT_TO_CONTROLLER = "failed_to_connect_to_controller";
    internal const string THEMPERATURE_CELSIUS_FMT = "temperature_celsius_fmt";
    internal const string THEMPERATURE_FAHRENHEIT_FMT = "temperature_fahrenheit_fmt";
    internal const string THEMPERATURE_KELVIN_FMT = "temperature_kelvin_fmt";

    internal const string MASK_YES = "mask_yes";
    internal const string MASK_NO = "mask_no";
    internal const string TIME_FMT = "time_fmt";

    internal const string COMMAND_EXEC_FRM = "command_executed_frm";
    internal const string COMMAND_DESC_EXEC_FRM = "command_executed_desc_frm";
    internal const string COMMAND_FAIL_FRM = "command_failed_frm";

    internal const string SUPERPASSWORD_CODE = "superpassword_code";
    internal const string DURESS_CODE = "duress_code";

    /// <summary>
    /// Most keys in this block end in _fmt; FAILED_CREATE_CARD, FAILED_CREATE_FP and
    /// FAILED_CREATE_FACE carry no suffix.
    /// </summary>
    internal const string FAILED_CREATE_TIMEZONE_FMT = "failed_to_create_timezone_fmt";
    internal const string FAILED_CREATE_PERSON_FMT = "failed_to_create_person_fmt";
    internal const string FAILED_CREATE_CARD = "failed_to_create_card";
    internal const string FAILED_CREATE_FP = "failed_to_create_fp";
    internal const string FAILED_CREATE_FACE = "failed_to_create_face";
    internal const string FAILED_DELETE_PERSON_FMT = "failed_to_delete_person_fmt";
    internal const string FAILED_UPDATE_PERSON_FMT = "failed_to_update_person_fmt";
    internal const string FAILED_UPDATE_TIMEZONE_FMT = "failed_to_update_timezone_fmt";
    internal const string FAILED_UPDATE_LEVEL_FMT = "failed_to_update_level_fmt";

    internal const string UPLOAD_DATA_COMPLETED_WITH_ERRORS = "data_upload_completed_with_errors";

    /// <summary>
    /// These five values are plain plural nouns, unlike the message keys above.
    /// </summary>
    internal const string TIMEZONES = "timezones";
    internal const string PEOPLE = "people";
    internal const string CARDS = "cards";
    internal const string PHOTOS = "photos";
    internal const string FINGERPRINTS = "fingerprints";

    internal const string PIN_LENGTH_LIMITATION = "pin_length_limitation";
    internal const string UNSUPPORTED_VERIFY_TYPE = "unsupported_verify_type";

    internal const string FAILED_TO_CONVERT_CARD = "failed_to_convert_card";
    internal const string FAILED_TO_UPLOAD_CONFIGURATION = "failed_to_upload_configuration";
}

/// <summary>
/// Event names. As in DriverReacts, each value equals its member name, including the trailing 1 in
/// ACCESS_OUT1.
/// </summary>
[SuppressMessage("ReSharper", "InconsistentNaming")]
internal static class DriverEvents
{
    internal const string ACCESS_IN = "ACCESS_IN";
    internal const string ACCESS_OUT1 = "ACCESS_OUT1";
    internal const string TEMPERATURE_LOG = "TEMPERATURE_LOG";
    internal const string TEMPERATURE_ALARM = "TEMPERATURE_ALARM";
}
