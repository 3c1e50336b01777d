/*
 * Unit factory that reports brand, model, version and service owner from TelnemexConsts and builds
 * IxrarenUnit instances from the given uid, name and settings.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.telnemex.module.consts;

namespace dralaria.driver.telnemex.module.service;

public class TelnemexFactory : UnitFactory<TelnemexFactory>
{
    public override string Brand => TelnemexConsts.BRAND;

    public override string Model => TelnemexConsts.MODEL;

    public override string Version => TelnemexConsts.VERSION;

    public override string ServiceOwner => TelnemexConsts.SERVER;

    public TelnemexFactory(ILogger<TelnemexFactory> logger, IStringLocalizer<TelnemexFactory> stringLocalizer)
        : base(logger, stringLocalizer)
    {
    }

    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        // The internal type picks the unit category: SERVER gives a Complex unit, DEVICE gives a
        // Service unit, and any other type is kept as given with category Other.
        return internalType switch
        {
            TelnemexConsts.SERVER => new IxrarenUnit(uid, TelnemexConsts.SERVER, name, UnitType.Complex, settings),
            TelnemexConsts.DEVICE => new IxrarenUnit(uid, TelnemexConsts.DEVICE, name, UnitType.Service, settings),
            _ => new IxrarenUnit(uid, internalType, name, UnitType.Other, settings),
        };
    }
}
