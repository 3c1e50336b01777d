/*
 * Identifies the driver to the UnitFactory base through its brand, model, version and owner
 * constants, and builds units from their internal type strings. The constructor only forwards the
 * logger and localizer to the base class.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_r3_nt.module.services;

/// <summary>
/// Factory for the R3 NT driver; every unit it creates is an IxrarenUnit whose category comes from
/// GetUnitType.
/// </summary>
internal class RubezhNTFactory : UnitFactory<RubezhNTFactory>
{
    public override string Brand => DriverConstants.BRAND;
    public override string Model => DriverConstants.MODEL;
    public override string Version => DriverConstants.VERSION;
    public override string ServiceOwner => DriverConstants.OWNER;

    public RubezhNTFactory(ILogger<RubezhNTFactory> logger, IStringLocalizer<RubezhNTFactory> stringLocalizer) : base(logger, stringLocalizer)
    {
    }

    /// <summary>
    /// The uid, name and settings pass through unchanged, and only the category is derived from the
    /// internal type.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings) =>
        new IxrarenUnit(uid, internalType, name, GetUnitType(internalType), settings);

    /// <summary>
    /// Matches exact, case-sensitive strings: loop types map to LINE, and sensor and relay types at
    /// any nesting depth map to SENSOR and Relay. For example, a loop-loop sensor gives SENSOR,
    /// while an unlisted or differently cased type gives NONE.
    /// </summary>
    internal static UnitType GetUnitType(string internalType) =>
        internalType switch
        {
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_AREA => UnitType.Area,
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP => UnitType.LINE,
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_CONTROLLER => UnitType.CONTROLLER,
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_CONTROLLER_LOOP => UnitType.LINE,
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_CONTROLLER_LOOP_SENSOR => UnitType.SENSOR,
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_CONTROLLER_SENSOR => UnitType.SENSOR,
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_CONTROLLER_RELAY => UnitType.Relay,
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_CONTROLLER_LOOP_RELAY => UnitType.Relay,
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_RELAY => UnitType.Relay,
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP => UnitType.LINE,
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP_LOOP => UnitType.LINE,
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_SENSOR => UnitType.SENSOR,
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_SENSOR => UnitType.SENSOR,
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP_SENSOR => UnitType.SENSOR,
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_RELAY => UnitType.Relay,
            DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP_RELAY => UnitType.Relay,
            _ => UnitType.NONE
        };
}
