/*
 * Reads the sk01 crd byte for an ITcoSluiceUnit from the section
 * category_tco_sluice_elements_compatibility. The default is 1, there is no offset, and the cast
 * keeps only the low eight bits.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class TcoSluicePropertyExtensions
{
    internal static ISettings GetCategoryTcoSluiceElementsCompatibility(
        this ITcoSluiceUnit unit)
    {
        return unit.Settings.Get<ISettings>("category_tco_sluice_elements_compatibility");
    }

    internal static byte GetSluiceEhwSk01Crd(this ITcoSluiceUnit unit)
    {
        return (byte)unit.GetCategoryTcoSluiceElementsCompatibility()
            .Get("sluice_ehw_sk01_crd", 1);
    }
}
