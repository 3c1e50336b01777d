/*
 * Localization keys for the progress messages of long operations. There is one group each for data
 * upload, config upload, data import and config download, plus status words. Every value is its
 * constant name in lower case.
 */
namespace dralaria.ixraren.driver.module.consts;

internal static class Localizations
{
    internal const string START_UPLOAD_DATA           = "start_upload_data";
    internal const string END_UPLOAD_DATA             = "end_upload_data";
    internal const string END_UPLOAD_DATA_WITH_ERROR  = "end_upload_data_with_error";
    internal const string PROGRESS_UPLOAD_DATA        = "progress_upload_data";

    internal const string START_UPLOAD_CONFIG           = "start_upload_config";
    internal const string END_UPLOAD_CONFIG             = "end_upload_config";
    internal const string END_UPLOAD_CONFIG_WITH_ERROR  = "end_upload_config_with_error";
    internal const string PROGRESS_UPLOAD_CONFIG        = "progress_upload_config";

    internal const string START_IMPORT_DATA           = "start_import_data";
    internal const string END_IMPORT_DATA             = "end_import_data";
    internal const string END_IMPORT_DATA_WITH_ERROR  = "end_import_data_with_error";
    internal const string PROGRESS_IMPORT_DATA        = "progress_import_data";

    /// <summary>
    /// Config download has start, end and progress keys but no end-with-error key, unlike the three
    /// groups above.
    /// </summary>
    internal const string START_DOWNLOAD_CONFIG       = "start_download_config";
    internal const string END_DOWNLOAD_CONFIG         = "end_download_config";
    internal const string PROGRESS_DOWNLOAD_CONFIG    = "progress_download_config";

    /// <summary>
    /// Same words as the uppercase event names in CommonEvents, but as lowercase keys.
    /// </summary>
    internal const string SYS_INFO = "sys_info";
    internal const string ERROR    = "error";

    /// <summary>
    /// Keys for an on or off state.
    /// </summary>
    internal const string ENABLED  = "enabled";
    internal const string DISABLED = "disabled";
}
