/*
 * Creates units for the Honeywell IPM Vista driver, choosing each unit's category from its
 * internal type string. The factory also reports fixed brand, model, version and service-owner
 * identifiers.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.honeywell.service;

public class HoneywellFactory : UnitFactory<HoneywellFactory>
{
    public HoneywellFactory(ILogger<HoneywellFactory> logger, IStringLocalizer<HoneywellFactory> stringLocalizer) : base(
        logger, stringLocalizer)
    {
    }

    /// <summary>
    /// Constant identifiers for the driver. Note that ServiceOwner is the brand and model joined by
    /// an underscore.
    /// </summary>
    public override string Brand => "HONEYWELL";
    public override string Model => "IPM_VISTA";

    public override string Version => "1.0.0";
    public override string ServiceOwner => "HONEYWELL_IPM_VISTA";

    /// <summary>
    /// Every internal type yields an IxrarenUnit; only the unit type differs by internal type.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        IUnit unit;
        // Matching is exact and case-sensitive, so "honeywell_zone" falls to the default branch.
        // For the known types the literal passed to the unit equals the matched case, so it is the
        // same as internalType.
        switch (internalType)
        {
            // For example, "HONEYWELL_CONTROLLER" gives a CONTROLLER, "HONEYWELL_PARTITION" a
            // MONITORING_POINT_GROUP and "HONEYWELL_ZONE" a MONITORING_POINT.
            case "HONEYWELL_CONTROLLER":
                unit = new IxrarenUnit(uid, "HONEYWELL_CONTROLLER", name, UnitType.CONTROLLER, settings);
                break;
            case "HONEYWELL_PARTITION":
                unit = new IxrarenUnit(uid, "HONEYWELL_PARTITION", name, UnitType.MONITORING_POINT_GROUP, settings);
                break;
            case "HONEYWELL_ZONE":
                unit = new IxrarenUnit(uid, "HONEYWELL_ZONE", name, UnitType.MONITORING_POINT, settings);
                break;
            // Any other type string, such as "HONEYWELL_IPM_VISTA", keeps its own text and gets
            // UnitType.DEFAULT.
            default:
                unit = new IxrarenUnit(uid, internalType, name, UnitType.DEFAULT, settings);
                break;
        }

        return unit;
    }
}
