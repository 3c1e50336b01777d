/*
 * Lower-case string keys for localized texts: command outcome, invalid RTU, IP address or setting
 * value, disconnection, line break and a reason format. Only the string values leave this class,
 * so an identifier can be renamed without altering a key.
 */
namespace dralaria.driver.peridect_plus.module.consts;

static class Localization
{
    public const string COMMAND_EXECUTED = "cmnd_executed";
    public const string COMMAND_FAILED = "cmnd_failed";
    public const string INVALID_RTU = "invalid_rtu";
    public const string INVALID_IP_ADDRESS = "invalid_ip_address";
    public const string DISCONNECTED = "disconnected";
    public const string INVALID_SETTING_VALUE = "invalid_setting_value";
    public const string LINE_BREAK = "line_break";

    public const string FMT_REASON = "fmt_reason";
}
