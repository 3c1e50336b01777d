/*
 * Reads compatibility bytes for an ITcoPanicUnit from the mix section key that is shared with the
 * alarm, fire and techno extensions. The getters read one key each with 1 as the default and cast
 * it to byte. Only the bcphwelement train gets an offset, of 8.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class TcoPanicPropertyExtensions
{
    /// <summary>
    /// Looked up on every getter call. The section key must match the one used by the other mix
    /// readers for the shared settings to line up.
    /// </summary>
    internal static ISettings GetCategoryTcoMixElementsCompatibility(
        this ITcoPanicUnit unit)
    {
        return unit.Settings.Get<ISettings>("category_tco_mix_elements_compatibility");
    }

    /// <summary>
    /// Computes stored value plus 8 and then casts. The default gives 9, and anything from 248
    /// upward wraps to a small number.
    /// </summary>
    internal static byte GetMixBcphwelementTrain(
        this ITcoPanicUnit unit)
    {
        return (byte)(unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_bcphwelement_train", 1) + 8);
    }
    
    /// <summary>
    /// There is no offset, so the byte equals the stored value when it fits in 0 to 255.
    /// </summary>
    internal static byte GetMixEhwNctrain01Train(this ITcoPanicUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain01_train", 1);
    }

    internal static byte GetMixEhwNctrain02Train(this ITcoPanicUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain02_train", 1);
    }

    internal static byte GetMixEhwNctrain03_4Train(this ITcoPanicUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain03_4_train", 1);
    }

    internal static byte GetMixEhwNctrain03_8Train(this ITcoPanicUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain03_8_train", 1);
    }

    internal static byte GetMixEhwNctrain04Train(this ITcoPanicUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain04_train", 1);
    }

    internal static byte GetMixEhwNclb01Train(this ITcoPanicUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nclb01_train", 1);
    }

    /// <summary>
    /// This is an address key within the train-named set, read the same way with default 1.
    /// </summary>
    internal static byte GetMixEhwSkau01Address(this ITcoPanicUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_skau01_address", 1);
    }

    internal static byte GetMixEhwR020Train(this ITcoPanicUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_r020_train", 1);
    }

    internal static byte GetMixEhwSku01Train(this ITcoPanicUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_sku01_train", 1);
    }
}
