/*
 * Reads compatibility bytes for an ITcoEdUnit from the section
 * category_tco_ed_elements_compatibility. Each getter fetches the section, reads one key with a
 * default of 1, and casts to byte. Four of the getters add a fixed offset first: 4 for the
 * bcphwelement led, 1 for the pu02 led, 24 for the r020 relay and 6 for the sku01 relay. Their
 * defaults therefore come out as 5, 2, 25 and 7 instead of 1.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class TcoEdPropertyExtensions
{
    internal static ISettings GetCategoryTcoEdElementsCompatibility(
        this ITcoEdUnit unit)
    {
        return unit.Settings.Get<ISettings>("category_tco_ed_elements_compatibility");
    }

    /// <summary>
    /// There is no offset here. The relay-led and relay keys both return the stored number as is.
    /// </summary>
    internal static byte GetEdBcphwelementRelayLed(
        this ITcoEdUnit unit)
    {
        return (byte)unit.GetCategoryTcoEdElementsCompatibility()
            .Get("ed_bcphwelement_relay_led", 1);
    }

    internal static byte GetEdBcphwelementRelay(
        this ITcoEdUnit unit)
    {
        return (byte)unit.GetCategoryTcoEdElementsCompatibility()
            .Get("ed_bcphwelement_relay", 1);
    }

    /// <summary>
    /// Adds 4 before the cast, unlike the two bcphwelement reads above it, so a stored 2 returns 6.
    /// </summary>
    internal static byte GetEdBcphwelementLed(
        this ITcoEdUnit unit)
    {
        return (byte)(unit.GetCategoryTcoEdElementsCompatibility()
            .Get("ed_bcphwelement_led", 1) + 4);
    }

    /// <summary>
    /// Adds 1 before the cast. A stored 255 becomes 256 and wraps to 0 in an unchecked cast.
    /// </summary>
    internal static byte GetEdEhwPu02Led(
        this ITcoEdUnit unit)
    {
        return (byte)(unit.GetCategoryTcoEdElementsCompatibility()
            .Get("ed_ehw_pu02_led", 1) + 1);
    }

    internal static byte GetEdEhwNced01Relay(this ITcoEdUnit unit)
    {
        return (byte)unit.GetCategoryTcoEdElementsCompatibility()
            .Get("ed_ehw_nced01_relay", 1);
    }

    internal static byte GetEdEhwNced02Relay(this ITcoEdUnit unit)
    {
        return (byte)unit.GetCategoryTcoEdElementsCompatibility()
            .Get("ed_ehw_nced02_relay", 1);
    }

    internal static byte GetEdEhwSkau01Address(this ITcoEdUnit unit)
    {
        return (byte)unit.GetCategoryTcoEdElementsCompatibility()
            .Get("ed_ehw_skau01_address", 1);
    }

    internal static byte GetEdEhwCrd02Out(this ITcoEdUnit unit)
    {
        return (byte)unit.GetCategoryTcoEdElementsCompatibility()
            .Get("ed_ehw_crd02_out", 1);
    }

    /// <summary>
    /// This is the largest offset in the class. Adding 24 makes the default come out as 25, and any
    /// stored value from 232 upward wraps past 255.
    /// </summary>
    internal static byte GetEdEhwR020Relay(this ITcoEdUnit unit)
    {
        return (byte)(unit.GetCategoryTcoEdElementsCompatibility()
            .Get("ed_ehw_r020_relay", 1) + 24);
    }

    internal static byte GetEdEhwPuo03Out(this ITcoEdUnit unit)
    {
        return (byte)unit.GetCategoryTcoEdElementsCompatibility()
            .Get("ed_ehw_puo03_out", 1);
    }

    /// <summary>
    /// Adds 6 before the cast, so a stored 3 returns 9.
    /// </summary>
    internal static byte GetEdEhwSku01Relay(this ITcoEdUnit unit)
    {
        return (byte)(unit.GetCategoryTcoEdElementsCompatibility()
            .Get("ed_ehw_sku01_relay", 1) + 6);
    }
}
