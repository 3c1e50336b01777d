/*
 * A single parameter key for a unit's number.
 */
namespace dralaria.driver.satel2.module.consts;

internal static class CommonParams
{
    internal const string NUMBER = "_number";
}
