/*
 * Positional record pairing a BioStar id with two Uid strings, compared by value.
 */
namespace dralaria.driver.suprema.module.models
{
    public record SupremaDoorAccess(
        long BioStarId,
        string IxrarenUid,
        string DeviceIxrarenUid);
}
