/*
 * Internal keys, each prefixed "percos20v2", for extra card and holder attributes: verification,
 * command type and cards, guest and car flags, stop list, zone id and guard.
 */
namespace dralaria.driver.perco.module.consts;
internal static class ExtParams
{
    internal const string VERIFY = "percos20v2verify";
    internal const string COMTYPE = "percos20v2comtype";
    internal const string COMCARD1 = "percos20v2comis1";
    internal const string COMCARD2 = "percos20v2comis2";
    internal const string IS_GUEST = "percos20v2guest";
    internal const string IS_CAR = "percos20v2car";
    internal const string STOP_LIST = "percos20v2stop";
    internal const string ZONE_ID = "percos20v2zoneid";
    internal const string GUARD = "percos20v2guard";
}
