/*
 * Event name constants. Localizations holds lowercase keys with the same words.
 */
namespace dralaria.ixraren.driver.module.consts;

internal static class CommonEvents
{
    internal const string SYS_INFO = "SYS_INFO";
    internal const string ERROR = "ERROR";
}
