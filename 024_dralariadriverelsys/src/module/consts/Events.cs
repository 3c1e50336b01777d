/*
 * Event identifiers the driver reports, each string built with nameof so it equals its own
 * constant name.
 */
namespace dralaria.driver.elsys.module.consts;

/// <summary>
/// For example, ACCESS_IN holds the text "ACCESS_IN", so renaming a constant also changes its
/// value.
/// </summary>
internal static class Events
{
    internal const string ACCESS_IN = nameof(ACCESS_IN);
    internal const string ACCESS_OUT = nameof(ACCESS_OUT);
    internal const string SYSTEM_MESSAGE = nameof(SYSTEM_MESSAGE);
    internal const string ERROR = nameof(ERROR);
    internal const string LINK_LOST = nameof(LINK_LOST);
    internal const string LINK_OK = nameof(LINK_OK);
    internal const string CHECK_INITS = nameof(CHECK_INITS);
    internal const string CARD_READ = nameof(CARD_READ);
    internal const string UNKNOWN = nameof(UNKNOWN);
    internal const string DISCONNECTED = nameof(DISCONNECTED);
    internal const string CONNECTED = nameof(CONNECTED);
}
