/*
 * Turns a unit's internal type string into an IxrarenUnit, choosing the UnitType from that string.
 * The four DEA_SECURITY_FUSION kinds map to Root, Controller, Input and Output, and any other type
 * aborts creation.
 */
using dralaria.driver.dea_security_fusion.module.impl;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.dea_security_fusion.module.service;

internal class DeaSecurityFusionFactory : UnitFactory<DeaSecurityFusionFactory>
{
    public override string Brand => "DEA Security";
    public override string Model => "Fusion P2P";
    public override string Version => "1.0.0";

    public override string ServiceOwner => "DEA_SECURITY_FUSION_ROOT";
    
    public DeaSecurityFusionFactory(ILogger<DeaSecurityFusionFactory> logger, IStringLocalizer<DeaSecurityFusionFactory> localizer)
        : base(logger, localizer)
    {
    }

    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        Logger.LogDebug("Create " + uid + " with type " + internalType);
        // Matching is exact and case-sensitive; a LINE becomes UnitType.Output, and an unmatched
        // type such as "DEA_SECURITY_FUSION_ZONE" or a lowercase variant throws
        // InvalidOperationException.
        return internalType switch
            {
                "DEA_SECURITY_FUSION_ROOT" => new IxrarenUnit(uid, internalType, name, UnitType.Root, settings),
                "DEA_SECURITY_FUSION_CONTROLLER" => new IxrarenUnit(uid, internalType, name, UnitType.Controller, settings),
                "DEA_SECURITY_FUSION_INPUT" => new IxrarenUnit(uid, internalType, name, UnitType.Input, settings),
                "DEA_SECURITY_FUSION_LINE" => new IxrarenUnit(uid, internalType, name, UnitType.Output, settings),
                _ => throw new InvalidOperationException("Bad tree structure")
            };
    }
}
