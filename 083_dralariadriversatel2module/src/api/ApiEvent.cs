/*
 * Holds one panel event tagged with its unit type and address.
 */
namespace dralaria.driver.satel2.module.api
{
    internal record struct ApiEvent(string internalType, string ev, int address);
}
