/*
 * Reads compatibility bytes for an ITcoTerminalUnit from the section
 * category_tco_terminal_elements_compatibility. Each getter reads one key with a default of 1 and
 * casts it to byte. Only the sku01 reader adds an offset, of 9.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class TcoTerminalPropertyExtensions
{
    /// <summary>
    /// The section is fetched again on each getter call.
    /// </summary>
    internal static ISettings GetCategoryTcoTerminalElementsCompatibility(
        this ITcoTerminalUnit unit)
    {
        return unit.Settings.Get<ISettings>("category_tco_terminal_elements_compatibility");
    }

    internal static byte GetTerminalEhwSk01Crd(
        this ITcoTerminalUnit unit)
    {
        return (byte)unit.GetCategoryTcoTerminalElementsCompatibility()
            .Get("terminal_ehw_sk01_crd", 1);
    }

    internal static byte GetTerminalEhwCrd02Cardreader(
        this ITcoTerminalUnit unit)
    {
        return (byte)unit.GetCategoryTcoTerminalElementsCompatibility()
            .Get("terminal_ehw_crd02_cardreader", 1);
    }

    internal static byte GetTerminalEhwR020Reader(
        this ITcoTerminalUnit unit)
    {
        return (byte)unit.GetCategoryTcoTerminalElementsCompatibility()
            .Get("terminal_ehw_r020_reader", 1);
    }

    /// <summary>
    /// Adds 9 before the cast, matching the sku01 reader for ap units. The default gives 10, and a
    /// stored 247 wraps to 0.
    /// </summary>
    internal static byte GetTerminalEhwSku01Reader(
        this ITcoTerminalUnit unit)
    {
        return (byte)(unit.GetCategoryTcoTerminalElementsCompatibility()
            .Get("terminal_ehw_sku01_reader", 1) + 9);
    }

    /// <summary>
    /// There is no offset, so the stored value is returned as a byte unchanged when it is 255 or
    /// less.
    /// </summary>
    internal static byte GetTerminalEhwPuo03Terminal(
        this ITcoTerminalUnit unit)
    {
        return (byte)unit.GetCategoryTcoTerminalElementsCompatibility()
            .Get("terminal_ehw_puo03_terminal", 1);
    }

    internal static byte GetTerminalEhwPu02Terminal(
        this ITcoTerminalUnit unit)
    {
        return (byte)unit.GetCategoryTcoTerminalElementsCompatibility()
            .Get("terminal_ehw_pu02_terminal", 1);
    }
}
