namespace dralaria.driver.emulator.module.consts;

/// <summary>
/// Driver scanner search setting
/// </summary>
enum PadLinkSelector
{
    /// <summary>
    /// out of scope
    /// </summary>
    None,

    /// <summary>
    /// search microtik by type
    /// </summary>
    UnitType,

    /// <summary>
    /// search microtik by types
    /// </summary>
    UnitTypes,

    /// <summary>
    /// search microtik by internal type
    /// </summary>
    UnitInternalType,

    /// <summary>
    /// search microtik by internal types
    /// </summary>
    UnitInternalTypes,

    /// <summary>
    /// search 1st microtype available
    /// </summary>
    UnitMix,

    /// <summary>
    /// search 1st microtype available from list
    /// </summary>
    UnitsMix,

    /// <summary>
    /// search microtik descroptor microtype available
    /// </summary>
    UnitScopedType,

    /// <summary>
    /// search microtik descroptor by types
    /// </summary>
    UnitScopedTypes,

    /// <summary>
    /// search microtik descroptor by internal type
    /// </summary>
    UnitScopedInternalType,

    /// <summary>
    /// search microtik descroptor by list of internal types
    /// </summary>
    UnitScopedInternalTypes,

    /// <summary>
    /// search microtik descroptor by list of internal types, 1st appeared
    /// </summary>
    UnitScopeMix,

    /// <summary>
    /// search microtik descroptor by list of types, the give back 1st appeared
    /// </summary>
    UnitsScopeMix,
}
