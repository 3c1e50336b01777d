/*
 * Builds the unit objects for the Odyssey devices. It reports brand, model and version, and it
 * picks the unit class from a type string: panel, door or reader. Any other type string throws.
 */
using System;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using dralaria.driver.selnora.module.devices.units;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.selnora.module.services;

public class OdysseyFactory(
    ILogger<OdysseyFactory> logger,
    IStringLocalizer<OdysseyFactory> stringLocalizer) : UnitFactory<OdysseyFactory>
    (logger, stringLocalizer)
{
    private readonly ILogger _logger = logger;

    public override string Brand => "Cyvonix";
    public override string Model => "Odyssey";
    public override string Version => "1.0.0";
    /// <summary>
    /// This is the same owner string that every converter passes when creating units.
    /// </summary>
    public override string ServiceOwner => "AX_ODYSSEY_SYSTEM";


    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        // The switch matches the type strings the converters use. For example, "AX_ODYSSEY_DOOR"
        // yields a DoorUnit, while an unknown string throws InvalidOperationException.
        return internalType switch
        {
            "AX_ODYSSEY_PANEL" => new PanelUnit(uid, name, settings),
            "AX_ODYSSEY_DOOR" => new DoorUnit(uid, name, settings),
            "AX_ODYSSEY_READER" => new ReaderUnit(uid, name, settings),
            _ => throw new InvalidOperationException($"Bad tree structure")
        };
    }
}
