/*
 * Reads a unit's guid from its settings, falling back to an empty string.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_r3_nt.module.extensions;

internal static class UnitExtensions
{
    internal static string GetGuid(this IUnit unit) => unit.Settings.Get(DriverConstants.PARAM_GUID, string.Empty);
}
