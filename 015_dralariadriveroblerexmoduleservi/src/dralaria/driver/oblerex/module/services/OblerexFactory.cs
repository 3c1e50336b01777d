/*
 * Maps an internal type to a unit class. Panels and devices get their own classes, which
 * PerformAction matches as IPanel and IDevice. Networks become groups and layers become loops, and
 * every other type becomes a plain IxrarenUnit of the default kind.
 */
using dralaria.driver.oblerex.module.consts;
using dralaria.driver.oblerex.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.oblerex.module.services;

internal class OblerexFactory(ILogger<OblerexFactory> logger, IStringLocalizer<OblerexFactory> localizer)
    : UnitFactory<OblerexFactory>(logger, localizer)
{
    public override string Brand => DriverConsts.BRAND;

    public override string Model => DriverConsts.MODEL;

    public override string Version => DriverConsts.VERSION;

    public override string ServiceOwner => DriverConsts.ROOT;

    /// <summary>
    /// An unknown type never fails here; it falls through to UnitType.DEFAULT.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings) => internalType switch
    {
        DriverConsts.PANEL => new PanelUnit(uid, name, settings),
        DriverConsts.DEVICE => new DeviceUnit(uid, name, settings),
        DriverConsts.NETWORK => new IxrarenUnit(uid, internalType, name, UnitType.Group, settings),
        DriverConsts.LAYER => new IxrarenUnit(uid, internalType, name, UnitType.Loop, settings),
        _ => new IxrarenUnit(uid, internalType, name, UnitType.DEFAULT, settings)
    };
}
