/*
 * Object type strings for server, door and reader units.
 */
namespace dralaria.driver.paxton.module.consts;

internal static class Objects
{
    internal const string PAXTON_SERVER = "PAXTON";
    internal const string PAXTON_DOOR = "PAXTON_DOOR";
    internal const string PAXTON_READER = "PAXTON_READER";
}
