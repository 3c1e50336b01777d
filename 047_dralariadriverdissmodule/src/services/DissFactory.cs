using dralaria.driver.diss.module.extensions;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.diss.module.services;

internal class DissFactory : UnitFactory<DissFactory>
{
    #region ctor

    public DissFactory(ILogger<DissFactory> logger, IStringLocalizer<DissFactory> stringLocalizer) : base(logger,
        stringLocalizer)
    {
    }

    #endregion

    #region Properties

    public override string Brand => "DiSS";
    public override string Model => "CCS-ACM";
    public override string Version => "1.0.0";

    #endregion


    #region Public

    /// <summary>
    /// Internal type of the tree root; the same string maps to the DriverInstance unit below.
    /// </summary>
    public override string ServiceOwner => "AX_DISS_ROOT";
    
    /// <summary>
    /// Maps each configured tree node type to a unit. Site and building both become Object units,
    /// so the two are indistinguishable by unit type. Any type not listed throws, so a new node
    /// type in the tree must be added here first.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        // The state container is built before the type check, so it is created even for a type
        // that then throws.
        var containerify = uid.GetStateContainer(internalType);
        IUnit un = internalType switch
        {
            "AX_DISS_ROOT" => new IxrarenUnit(uid, internalType, name, UnitType.DriverRoot, settings,
                containerify),
            "AX_DISS_SITE" => new IxrarenUnit(uid, internalType, name, UnitType.Object, settings, containerify),
            "AX_DISS_BUILDING" => new IxrarenUnit(uid, internalType, name, UnitType.Object, settings, containerify),
            "AX_DISS_FLOOR" => new IxrarenUnit(uid, internalType, name, UnitType.Container, settings, containerify),
            "AX_DISS_UNIT" => new IxrarenUnit(uid, internalType, name, UnitType.Zone, settings, containerify),
            "AX_DISS_SECURED_UNIT" => new IxrarenUnit(uid, internalType, name, UnitType.Lock, settings,
                containerify),
            "AX_DISS_ALARM_POINT" => new IxrarenUnit(uid, internalType, name, UnitType.Sensor, settings,
                containerify),
            _ => throw new InvalidOperationException("Bad tree structure")
        };
        return un;
    }

    #endregion
}
