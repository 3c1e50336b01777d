/*
 * Identifies the Sollavex Obelisk driver to the UnitFactory base through its Brand, Model, Version
 * and ServiceOwner values, and builds units by their internal type.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.sollavex.service;

public class SollavexFactory : UnitFactory<SollavexFactory>
{
    public override string Brand => "Sollavex";
    public override string Model => "Obelisk";
    public override string Version => "1.0.0";
    public override string ServiceOwner => "OBELISK_ROOT";
    
    public SollavexFactory(ILogger<SollavexFactory> logger, 
        IStringLocalizer<SollavexFactory> stringLocalizer) : base(logger, stringLocalizer)
    {
    }

    /// <summary>
    /// Only "OBELISK_DEVICE" becomes a Device typed as Sensor. Any other string, for example "FOO",
    /// becomes an IxrarenUnit that keeps "FOO" as its type, with UnitType.Undefined.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {

        return internalType switch
        {
            "OBELISK_DEVICE" => new module.units.Device(
                uid,
                "OBELISK_DEVICE", 
                name, 
                UnitType.Sensor, 
                settings),

            _ => new IxrarenUnit(
                uid,
                internalType,
                name,
                UnitType.Undefined,
                settings),
        };
    }
}
