using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.telnemex.module.service;

public class TelnemexFactory : UnitFactory<TelnemexFactory>
{
    public override string Brand => "AO \"NPC \"ASPEKT\"";

    public override string Model => "TELNEMEX";

    public override string Version => "1.0.0";

    /// <summary>
    /// Matches the server type string that CreateUnit maps to a Complex unit.
    /// </summary>
    public override string ServiceOwner => "AX_TELNEMEX_SERVER";

    public TelnemexFactory(ILogger<TelnemexFactory> logger, IStringLocalizer<TelnemexFactory> stringLocalizer)
        : base(logger, stringLocalizer)
    {
    }

    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        // Only the two known types get a role. Any other type string still yields a unit, typed
        // Other, rather than failing.
        return internalType switch
        {
            "AX_TELNEMEX_SERVER" => new IxrarenUnit(uid, "AX_TELNEMEX_SERVER", name, UnitType.Complex, settings),
            "AX_TELNEMEX_DEVICE" => new IxrarenUnit(uid, "AX_TELNEMEX_DEVICE", name, UnitType.Service, settings),
            _ => new IxrarenUnit(uid, internalType, name, UnitType.Other, settings),
        };
    }
}
