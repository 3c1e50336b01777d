/*
 * String-table keys used when building reports, kept as constants so the same key text is used
 * wherever a report refers to it. Completion messages come in pairs, a plain key and a with-errors
 * key, for uploading data and for clearing ACS. Per-user failures have separate keys for create,
 * update and delete.
 */
namespace dralaria.driver.suprema.module.service;

/// <summary>
/// Compile-time constants for string-table keys used in reports.
/// </summary>
internal static class SupremaLocalizations
{
    public const string UPLOAD_DATA_COMPLETED = "upload_data_completed";
    public const string UPLOAD_DATA_COMPLETED_WITH_ERRORS = "upload_data_completed_with_errors";
    public const string PERSON_DATA = "person_data";
    public const string FMT_ERROR_REASON = "fmt_error_reason";
    public const string FAILED_CREATE_USER = "failed_create_user";
    public const string FAILED_UPDATE_USER = "failed_update_user";
    public const string FAILED_DELETE_USER = "failed_delete_user";
    public const string CLEAR_ACS_COMPLETED = "clear_acs_completed";
    public const string CLEAR_ACS_COMPLETED_WITH_ERRORS = "clear_acs_completed_with_errors";
}
