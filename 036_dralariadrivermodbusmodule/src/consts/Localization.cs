/*
 * Lookup keys for localized messages: command success or failure, value changes, value formatting,
 * invalid setting values, and format or overflow errors. Internal, so only this assembly sees
 * them.
 */
namespace dralaria.driver.modbus.module.consts
{
    internal static class Localization
    {
        public const string COMMAND_EXECUTED   = "command_executed";
        public const string COMMAND_FAILED     = "command_failed";
        public const string VALUE_CHANGED      = "value_changed";
        public const string FMT_VALUE          = "fmt_value";
        public const string FMT_INVALID_SETTING_VALUE = "fmt_invalid_setting_value";
        public const string FORMAT_ERROR = "format_error";
        public const string OVERFLOW_ERROR = "overflow_error";

    }
}
