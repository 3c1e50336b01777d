/*
 * Maps the internal type strings that the driver assigns during configuration download to the
 * panel, area and zone item classes, passing the uid, settings and name through unchanged.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using dralaria.driver.vanderbilt.module.impl.items;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.vanderbilt.module.service;

internal class VanderbiltFactory(ILogger<VanderbiltFactory> logger, IStringLocalizer<VanderbiltFactory> stringLocalizer)
    : UnitFactory<VanderbiltFactory>(logger, stringLocalizer)
{
    public override string Brand => "Vanderbilt";
    public override string Model => "Vanderbilt SPC";
    public override string Version => "1.0.0";
    public override string ServiceOwner => "VANDERBILT";

    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        Logger.LogDebug("Create " + uid + " with type " + internalType);
        // Type strings must match the ones VanderbiltDriver uses exactly; any other value,
        // including the root's type, throws "Bad tree structure".
        return internalType switch
        {
            "VANDERBILT_PANEL" => new PanelItem(uid, settings, name),
            "VANDERBILT_AREA" => new AreaItem(uid, settings, name),
            "VANDERBILT_ZONE" => new ZoneItem(uid, settings, name),
            _ => throw new InvalidOperationException("Bad tree structure"),
        };
    }
}
