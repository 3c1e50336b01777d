/*
 * Nests a Localizations class of lowercase snake_case string keys inside Notices, a partial class
 * whose other parts may be declared elsewhere.
 */
namespace dralaria.driver.sdk_orion.sdk_orion_run {
    internal static partial class Notices {
    internal static class Localizations {
        public const string UPLOAD_DATA_PREVENTED_COLLABORATION_MODE = "upload_data_prevented_collaboration_mode";
        public const string PARSE_TM_ERROR = "parse_tm_error";
        public const string PARSE_WIEGAND_ERROR = "parse_wiegand_error";
        public const string PARSE_PIN_ERROR = "parse_pin_error";
        /// <summary>
        /// Unlike the other four keys, this one's text does not match its identifier.
        /// </summary>
        public const string CONNECTION_LOST = "event_sdk_orion_core_lost";
    }
}
}
