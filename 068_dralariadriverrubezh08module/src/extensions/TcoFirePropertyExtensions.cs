/*
 * Reads compatibility bytes for an ITcoFireUnit from the same mix section key that the alarm,
 * panic and techno extensions use. Each getter reads one key with a default of 1 and narrows it to
 * byte. The bcphwelement train is the only getter that shifts its value, by 8.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class TcoFirePropertyExtensions
{
    /// <summary>
    /// There is no caching. Each getter below calls this and looks the section up again.
    /// </summary>
    internal static ISettings GetCategoryTcoMixElementsCompatibility(
        this ITcoFireUnit unit)
    {
        return unit.Settings.Get<ISettings>("category_tco_mix_elements_compatibility");
    }

    /// <summary>
    /// The offset of 8 is added inside the cast. A stored 1 gives 9, and a stored 250 gives 258,
    /// which wraps to 2 unchecked.
    /// </summary>
    internal static byte GetMixBcphwelementTrain(
        this ITcoFireUnit unit)
    {
        return (byte)(unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_bcphwelement_train", 1) + 8);
    }
    
    /// <summary>
    /// The stored value is returned directly as a byte, so a stored 4 returns 4 and a default read
    /// returns 1.
    /// </summary>
    internal static byte GetMixEhwNctrain01Train(this ITcoFireUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain01_train", 1);
    }

    internal static byte GetMixEhwNctrain02Train(this ITcoFireUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain02_train", 1);
    }

    internal static byte GetMixEhwNctrain03_4Train(this ITcoFireUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain03_4_train", 1);
    }

    internal static byte GetMixEhwNctrain03_8Train(this ITcoFireUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain03_8_train", 1);
    }

    internal static byte GetMixEhwNctrain04Train(this ITcoFireUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain04_train", 1);
    }

    internal static byte GetMixEhwNclb01Train(this ITcoFireUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nclb01_train", 1);
    }

    /// <summary>
    /// The key says address rather than train, but it is read the same way, with default 1 and no
    /// offset.
    /// </summary>
    internal static byte GetMixEhwSkau01Address(this ITcoFireUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_skau01_address", 1);
    }

    internal static byte GetMixEhwR020Train(this ITcoFireUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_r020_train", 1);
    }

    internal static byte GetMixEhwSku01Train(this ITcoFireUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_sku01_train", 1);
    }
}
