using dralaria.driver.apacs.module.extensions;
using dralaria.driver.apacs.module.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.apacs.module.utils
{
    /// <summary>
    /// Internal utility class for filtering APACS objects based on specific criteria.
    /// </summary>
    public static class ApacsObjectsFilter
    {
        /// <summary>
        /// Leaf internal types listed here report no current status, so status polling skips them.
        /// Matching is exact and case-sensitive; a type missing from this list is treated as having
        /// a status parameter.
        /// </summary>
        private static string[] _internalTypesOfObjectsWithoutCurrentStatusParametr = new[]
        {
            "APACS", "RT", "U02", "U47", "SRV", "U32", "U33", "U11", "U10", "U38", "U12", "U50", "U31", "U27", "U26", "U24", "U01"
        };

        /// <summary>
        /// Determines whether the specified APACS object has a status code parameter.
        /// </summary>
        /// <param name="apacsObject">The APACS object to check.</param>
        /// <returns>True if the object has a status code parameter; otherwise, false.</returns>
        internal static bool HasStatusCodeParametr(ApacsObject apacsObject) =>
            !_internalTypesOfObjectsWithoutCurrentStatusParametr.Contains(apacsObject.LeafInternalType);

        /// <summary>
        /// Determines whether the specified unit has a status code parameter.
        /// </summary>
        /// <param name="unit">The unit to check.</param>
        /// <returns>True if the unit has a status code parameter; otherwise, false.</returns>
        internal static bool HasStatusCodeParametr(this IUnit unit) => !_internalTypesOfObjectsWithoutCurrentStatusParametr.Contains(unit.GetLeafInternalType());
    }
}
