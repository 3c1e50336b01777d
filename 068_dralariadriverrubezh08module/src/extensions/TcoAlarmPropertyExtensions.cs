/*
 * Reads compatibility numbers for an ITcoAlarmUnit from the nested section
 * category_tco_mix_elements_compatibility and turns each into a byte. Every getter looks the
 * section up again, reads one key with 1 as the default, and casts the result to byte. Only the
 * bcphwelement train adds an offset before the cast. The fire, panic and techno extensions read
 * the same section key with the same defaults and offsets, so they give equal bytes for equal
 * settings.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class TcoAlarmPropertyExtensions
{
    /// <summary>
    /// The section is fetched anew on each call, so a caller that reads several keys repeats this
    /// lookup each time.
    /// </summary>
    internal static ISettings GetCategoryTcoMixElementsCompatibility(
        this ITcoAlarmUnit unit)
    {
        return unit.Settings.Get<ISettings>("category_tco_mix_elements_compatibility");
    }

    /// <summary>
    /// The 8 is added before the byte cast. The default 1 gives 9, and a stored 248 gives 256,
    /// which an unchecked cast wraps to 0.
    /// </summary>
    internal static byte GetMixBcphwelementTrain(
        this ITcoAlarmUnit unit)
    {
        return (byte)(unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_bcphwelement_train", 1) + 8);
    }
    
    /// <summary>
    /// This is a plain read with no offset, so a stored 3 returns 3. Values above 255 keep only
    /// their low eight bits.
    /// </summary>
    internal static byte GetMixEhwNctrain01Train(this ITcoAlarmUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain01_train", 1);
    }

    internal static byte GetMixEhwNctrain02Train(this ITcoAlarmUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain02_train", 1);
    }

    internal static byte GetMixEhwNctrain03_4Train(this ITcoAlarmUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain03_4_train", 1);
    }

    internal static byte GetMixEhwNctrain03_8Train(this ITcoAlarmUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain03_8_train", 1);
    }

    internal static byte GetMixEhwNctrain04Train(this ITcoAlarmUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain04_train", 1);
    }

    internal static byte GetMixEhwNclb01Train(this ITcoAlarmUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nclb01_train", 1);
    }

    internal static byte GetMixEhwSkau01Address(this ITcoAlarmUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_skau01_address", 1);
    }

    internal static byte GetMixEhwR020Train(this ITcoAlarmUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_r020_train", 1);
    }

    internal static byte GetMixEhwSku01Train(this ITcoAlarmUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_sku01_train", 1);
    }
}
