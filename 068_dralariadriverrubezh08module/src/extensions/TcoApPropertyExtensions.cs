/*
 * Reads compatibility bytes for an ITcoApUnit from the section
 * category_tco_ap_elements_compatibility. Each key defaults to 1 and is cast to byte.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class TcoApPropertyExtensions
{
    internal static ISettings GetCategoryTcoApElementsCompatibility(
        this ITcoApUnit unit)
    {
        return unit.Settings.Get<ISettings>("category_tco_ap_elements_compatibility");
    }

    internal static byte GetApEhwSk01Crd(this ITcoApUnit unit)
    {
        return (byte)unit.GetCategoryTcoApElementsCompatibility()
            .Get("ap_ehw_sk01_crd", 1);
    }

    internal static byte GetApEhwCrd02Cardreader(this ITcoApUnit unit)
    {
        return (byte)unit.GetCategoryTcoApElementsCompatibility()
            .Get("ap_ehw_crd02_cardreader", 1);
    }

    internal static byte GetApEhwR020Reader(this ITcoApUnit unit)
    {
        return (byte)unit.GetCategoryTcoApElementsCompatibility()
            .Get("ap_ehw_r020_reader", 1);
    }

    /// <summary>
    /// This is the only reader here with an offset. It adds 9 before the cast, so the default 1
    /// yields 10 and a stored 247 wraps to 0.
    /// </summary>
    internal static byte GetApEhwSku01Reader(this ITcoApUnit unit)
    {
        return (byte)(unit.GetCategoryTcoApElementsCompatibility()
            .Get("ap_ehw_sku01_reader", 1) + 9);
    }
}
