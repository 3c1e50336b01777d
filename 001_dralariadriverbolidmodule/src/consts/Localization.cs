/*
 * Holds the string keys used for log messages, split into success and error groups. Each value is
 * the constant's own name in lower case, so callers pass a stable key instead of message text.
 */
namespace dralaria.driver.bolid.module.consts;

internal static class Localization
{
    #region Success logs

    public const string CMND_EXECUTED = "cmnd_executed";

    #endregion

    #region Error logs

    public const string ERROR_REASON = "error_reason";

    public const string FAILED_DOWNLOAD_CONFIG = "failed_download_config";

    public const string FAILED_CREATE_USER = "failed_create_user";

    public const string FAILED_UPDATE_USER = "failed_update_user";

    public const string FAILED_DELETE_USER = "failed_delete_user";

    public const string CARD_FORMATTING_ERROR = "card_formatting_error";

    public const string UPLOAD_DATA_ERROR = "upload_data_error";

    public const string UPLOAD_DATA_COMPLETED = "upload_data_completed";

    public const string UPLOAD_DATA_COMPLETED_WITH_ERRORS = "upload_data_completed_with_errors";

    public const string IP_ADDRESS_ALREADY_IN_USE = "ip_address_already_in_use";

    #endregion
}
