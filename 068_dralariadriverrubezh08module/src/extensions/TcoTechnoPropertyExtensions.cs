/*
 * Reads compatibility bytes for an ITcoTechnoUnit from the mix section key that is shared with the
 * alarm, fire and panic extensions. It also reads one techno key from that same section. Each
 * getter reads a single key with 1 as the default and casts it to byte. Only the bcphwelement
 * train adds an offset, of 8.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class TcoTechnoPropertyExtensions
{
    /// <summary>
    /// Every getter calls this again, so reading several keys means several section lookups.
    /// </summary>
    internal static ISettings GetCategoryTcoMixElementsCompatibility(
        this ITcoTechnoUnit unit)
    {
        return unit.Settings.Get<ISettings>("category_tco_mix_elements_compatibility");
    }

    /// <summary>
    /// Adds 8 before the byte cast. The default becomes 9, and a stored 248 wraps to 0.
    /// </summary>
    internal static byte GetMixBcphwelementTrain(
        this ITcoTechnoUnit unit)
    {
        return (byte)(unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_bcphwelement_train", 1) + 8);
    }
    
    /// <summary>
    /// This is a plain read, so a stored 5 returns 5.
    /// </summary>
    internal static byte GetMixEhwNctrain01Train(this ITcoTechnoUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain01_train", 1);
    }

    internal static byte GetMixEhwNctrain02Train(this ITcoTechnoUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain02_train", 1);
    }

    internal static byte GetMixEhwNctrain03_4Train(this ITcoTechnoUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain03_4_train", 1);
    }

    internal static byte GetMixEhwNctrain03_8Train(this ITcoTechnoUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain03_8_train", 1);
    }

    internal static byte GetMixEhwNctrain04Train(this ITcoTechnoUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nctrain04_train", 1);
    }

    internal static byte GetMixEhwNclb01Train(this ITcoTechnoUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_nclb01_train", 1);
    }

    /// <summary>
    /// The key name ends in address, not train, yet the read is identical: default 1, no offset.
    /// </summary>
    internal static byte GetMixEhwSkau01Address(this ITcoTechnoUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_skau01_address", 1);
    }

    internal static byte GetMixEhwR020Train(this ITcoTechnoUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_r020_train", 1);
    }

    internal static byte GetMixEhwSku01Train(this ITcoTechnoUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("mix_ehw_sku01_train", 1);
    }

    /// <summary>
    /// The techno-prefixed key is read from the shared mix section, not from a separate techno
    /// section. It defaults to 1 and has no offset.
    /// </summary>
    internal static byte GetTechnoEhwSkas01Train(this ITcoTechnoUnit unit)
    {
        return (byte)unit.GetCategoryTcoMixElementsCompatibility()
            .Get("techno_ehw_skas01_train", 1);
    }
}
