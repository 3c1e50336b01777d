/*
 * Event name constants; each value is the same text as its identifier.
 */
namespace dralaria.driver.vanderbilt;

internal static class Events
{
    internal const string SYSTEM_MESSAGE = "SYSTEM_MESSAGE";
    internal const string ERROR = "ERROR";
}
