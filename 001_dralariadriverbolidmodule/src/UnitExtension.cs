/*
 * Tests whether an access point's reader ids include the reader's Bolid id.
 */
namespace dralaria.driver.bolid.module;

using interfaces;

internal static class UnitExtension
{
    internal static bool HasReader(this IAccessPoint accessPoint, IReader reader)
        => accessPoint.ReaderIds.Contains(reader.BolidId);
}
