/*
 * Creates the concrete Forteza unit objects from a type code. As a UnitFactory, it reports the
 * vendor, the model, a fixed version string and FORTEZA_SYSTEM as its service owner. Its
 * CreateUnit override chooses the unit class by the internal type and hands it the uid, name,
 * settings and the factory's logger.
 */
using System;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using dralaria.driver.forteza.module.api.devices;
using dralaria.driver.forteza.module.api.devices.liana;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using dralaria.primitives.poco.interfaces.nodes;
using static dralaria.driver.forteza.module.consts.Objects;
using static dralaria.driver.forteza.module.consts.PARAMS;
using static dralaria.driver.forteza.module.consts.Actions;

namespace dralaria.driver.forteza.module.services;

public class FortezaFactory : UnitFactory<FortezaFactory>
{
    /// <summary>
    /// The same logger given to the base constructor is kept here and passed to every unit this
    /// factory builds.
    /// </summary>
    private readonly ILogger _logger;

    public override string Brand => BRAND;

    public override string Model => MODEL;

    public override string Version => "1.0.0";

    public override string ServiceOwner => FORTEZA_SYSTEM;

    public FortezaFactory(ILogger<FortezaFactory> logger, IStringLocalizer<FortezaFactory> stringLocalizer) : base(logger, stringLocalizer)
    {
        _logger = logger;
    }

    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        IUnit unit;
        // Matching is exact and case-sensitive against the Objects constants; for example,
        // AX_FORTEZA_LIANA_ZONE_2 yields a LianaZone2DeviceUnit.
        switch (internalType)
        {
            case FORTEZA_SINGLE:
                unit = new SingleDeviceUnit(uid, name, settings, _logger);
                break;
            case FORTEZA_DOUBLE:
                unit = new DoubleDeviceUnit(uid, name, settings, _logger);
                break;
            case FORTEZA_SENSOR:
                unit = new SensorDeviceUnit(uid, name, settings, _logger);
                break;
            case FORTEZA_LED:
                unit = new LedDeviceUnit(uid, name, settings, _logger);
                break;
            case FORTEZA_LIANA:
                unit = new LianaDeviceUnit(uid, name, settings, _logger);
                break;
            case FORTEZA_LIANA_ZONE_1:
                unit = new LianaZone1DeviceUnit(uid, name, settings, _logger);
                break;
            case FORTEZA_LIANA_ZONE_2:
                unit = new LianaZone2DeviceUnit(uid, name, settings, _logger);
                break;
            case FORTEZA_LIANA_ZONE_3:
                unit = new LianaZone3DeviceUnit(uid, name, settings, _logger);
                break;
            case FORTEZA_LIANA_ZONE_4:
                unit = new LianaZone4DeviceUnit(uid, name, settings, _logger);
                break;
            // Codes without a case, such as FORTEZA_SYSTEM, FORTEZA_SINGLE_ZONE, FORTEZA_M,
            // FORTEZA_FORT_K and FORTEZA_FORT_K_RELAY, throw InvalidOperationException instead of
            // yielding a unit.
            default:
                throw new InvalidOperationException(@"Bad tree structure");
        }
        return unit;
    }
}
