/*
 * Reads the one skup01 out byte for an ITcoAsptUnit from its own compatibility section, with 1 as
 * the default and no offset.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class TcoAsptPropertyExtensions
{
    internal static ISettings GetCategoryTcoAsptElementsCompatibility(
        this ITcoAsptUnit unit)
    {
        return unit.Settings.Get<ISettings>("category_tco_aspt_elements_compatibility");
    }

    internal static byte GetAsptEhwSkup01Out(this ITcoAsptUnit unit)
    {
        return (byte)unit.GetCategoryTcoAsptElementsCompatibility()
            .Get("aspt_ehw_skup01_out", 1);
    }
}
