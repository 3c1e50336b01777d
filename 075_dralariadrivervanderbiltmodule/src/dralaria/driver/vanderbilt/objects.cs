/*
 * Object type names, each built at compile time by prefixing VANDERBILT, giving VANDERBILT_ZONE
 * for example.
 */
namespace dralaria.driver.vanderbilt;

internal static class Objects
{
    internal const string VANDERBILT = "VANDERBILT";
    internal const string PANEL = $"{VANDERBILT}_PANEL";
    internal const string ZONE = $"{VANDERBILT}_ZONE";
    internal const string AREA = $"{VANDERBILT}_AREA";
}
