/*
 * Supplies the Suprema driver's brand, model, version and service owner to the UnitFactory base,
 * and builds a unit for each internal type string. Each creation is logged at debug level under
 * SupremaConstants.LOG_ID.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.suprema.module.service;

public class SupremaFactory : UnitFactory<SupremaFactory>
{
    private readonly ILogger _logger;
    public override string Version => "1.0.0";
    public override string Brand => "Suprema";
    public override string Model => "BioStar 2";
    public override string ServiceOwner => "AX_SUPREMA";
      
    public SupremaFactory(ILogger<SupremaFactory> logger, IStringLocalizer<SupremaFactory> stringLocalizer) : base(logger, stringLocalizer)
    {
        _logger = logger;
    }

    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        _logger.LogDebug(SupremaConstants.LOG_ID, "Create " + uid + " with internalType " + internalType);
        // AX_SUPREMA_DEVICE gives a SupremaUnit typed Controller, and AX_SUPREMA_DOOR gives a
        // SupremaDoorUnit typed Reader. Any other string throws, including AX_SUPREMA, even though
        // the state helpers in Utils accept that type.
        SupremaUnit ixrarenUnit = internalType switch
        {
            "AX_SUPREMA_DEVICE" => new SupremaUnit(uid, internalType, name, UnitType.Controller, settings),
            "AX_SUPREMA_DOOR" => new SupremaDoorUnit(uid, internalType, name, UnitType.Reader, settings),
            _ => throw new InvalidOperationException("Bad tree structure"),
        };
        
        return ixrarenUnit;
    }
}
