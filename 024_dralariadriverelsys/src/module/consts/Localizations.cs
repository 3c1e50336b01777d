/*
 * Lowercase keys for localized texts. FMT_ERR_CODE is a format string whose {0} takes an error
 * code, so code 7 gives err_code_7.
 */
namespace dralaria.driver.elsys.module.consts;

internal static class Localizations
{
    public const string ACCESS_IN = "access_in";
    public const string ACCESS_OUT = "access_out";
    public const string SYSTEM_MESSAGE = "system_message";
    public const string ERROR = "error";
    public const string LINK_LOST = "link_lost";
    public const string ERR_CODE = "err_code";
    public const string CMND_IS_SENT = "cmnd_is_sent";
    public const string CMND_IS_FAILED = "cmnd_is_failed";
    public const string FMT_ERR_CODE = "err_code_{0}";
    public const string FMT_USERS_WITH_CONFLICTS = "users_with_conflicts";
}
