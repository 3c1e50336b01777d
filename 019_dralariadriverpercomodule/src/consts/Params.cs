/*
 * Internal string keys for general device and driver settings: access and verification options,
 * network address, mask and MAC, card format and limits, password, device type, reader mode and
 * indication, search and unlock timing, and creation, web and version fields.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.perco.module.consts;
internal static class Params
{
    internal const string ACM_SETTINGS = "acm_settings";
    internal const string VERIFICATION_SETTINGS = "verification_settings";
    internal const string IS_SERVER = "is_server";
    internal const string ACCESS_ON_APPROVE = "access_on_approve";
    internal const string FORCED_VERIFY = "forced_verify";
    internal const string ADDRESS = "address";
    internal const string MASK = "mask";
    internal const string MAC = "mac";
    internal const string CARD_FORMAT = "card_format";
    internal const string CARDS = "cards";
    internal const string MAX_CARDS = "max_cards";
    /// <summary>
    /// The value is the full word "password".
    /// </summary>
    internal const string PASS = "password";
    internal const string TYPE_DEVICE = "type_device";
    internal const string NEW_READER_MODE = "new_reader_mode";
    /// <summary>
    /// The indication values use a short "ind_" prefix; NEED_INDICATION is "ind_use".
    /// </summary>
    internal const string NEED_INDICATION = "ind_use";
    internal const string INDICATION_OPEN = "ind_open";
    internal const string INDICATION_CNTRL = "ind_cntrl";
    internal const string INDICATION_CLOSED = "ind_closed";
    internal const string INDICATION_GUARD = "ind_guard";
    internal const string FORMAT_CARD = "format_card";
    internal const string FORMAT_VIEW_CARD = "format_view_card";
    internal const string TYPE_SEARCH = "type_search";
    internal const string TIME_TO_UNLOCK = "time_to_unlock";
    internal const string VIEW_ERRORS = "view_errors";
    internal const string UPDATE_USER_COUNT = "update_user_count";
    /// <summary>
    /// The only member not in upper case; its value is "target_id".
    /// </summary>
    internal const string TargetID = "target_id";
    internal const string TYPE = "type";
    internal const string NEED_CREATE = "need_create";
    internal const string WEB_ENABLED = "web_enabled";
    /// <summary>
    /// A key, "version"; DriverConsts.VERSION holds the driver's version value itself.
    /// </summary>
    internal const string VERSION = "version";
    internal const string TIME_TO_CONTROL = "time_to_control";
    internal const string OUT_CONTROL_TYPE = "out_control_type";
}
