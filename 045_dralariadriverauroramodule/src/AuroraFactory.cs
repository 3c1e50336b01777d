/*
 * Turns an internal type string into a driver unit: a site or door control unit becomes a group, a
 * door an input and a reader a monitoring point, each built with the given uid, name and settings.
 * Brand, model, version and service owner are the values this factory reports through its
 * UnitFactory base.
 */
using dralaria.driver.aurora.module.domain.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using System;

namespace dralaria.driver.aurora.module;

public class AuroraFactory(
    ILogger<AuroraFactory> logger,
    IStringLocalizer<AuroraFactory> stringLocalizer)
    : UnitFactory<AuroraFactory>(logger, stringLocalizer)
{
    private readonly ILogger _logger = logger;

    #region PROPERTIES *********************************************************

    public override string Brand => "Keyscan";
    public override string Model => "Aurora";
    public override string Version => "1.0.1";
    public override string ServiceOwner => "AURORA_SERVER";

    #endregion PROPERTIES **********************************************************

    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        _logger.LogDebug("Create {uid} with type {internalType}", uid, internalType);

        // The match is exact and case-sensitive, so a lower-case name, or the service owner type
        // AURORA_SERVER, falls to the default arm and throws.
        return internalType switch
        {
            "AURORA_SITE" => new Site(uid, internalType, name, primitives.consts.UnitType.Group, settings),
            "AURORA_DOOR_CONTROL_UNIT" => new ControlUnit(uid, internalType, name, primitives.consts.UnitType.Group, settings),
            "AURORA_DOOR" => new Door(uid, internalType, name, primitives.consts.UnitType.Input, settings),
            "AURORA_READER" => new Reader(uid, internalType, name, primitives.consts.UnitType.MONITORING_POINT, settings),
            _ => throw new InvalidOperationException("Bad tree structure"),
        };
    }
}
