using dralaria.driver.diss.module.consts;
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

    public override string Brand => DriverConst.BRAND;
    public override string Model => DriverConst.MODEL;
    public override string Version => DriverConst.VERSION;

    #endregion


    #region Public

    /// <summary>
    /// Internal type of the tree root; the same string maps to the DriverInstance unit below.
    /// </summary>
    public override string ServiceOwner => DriverTypes.ROOT;
    
    /// <summary>
    /// Maps each configured tree node type to a unit. Site and building both become Object units,
    /// so the two are indistinguishable by unit type. Any type not listed throws, so a new node
    /// type in the tree must be added here first.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        // The state container is built before the type check, so it is created even for a type
        // that then throws.
        var stateContainer = uid.GetStateContainer(internalType);
        return internalType switch
        {
            DriverTypes.ROOT => new IxrarenUnit(uid, internalType, name, UnitType.DriverRoot, settings,
                stateContainer),
            DriverTypes.SITE => new IxrarenUnit(uid, internalType, name, UnitType.Object, settings, stateContainer),
            DriverTypes.BUILDING => new IxrarenUnit(uid, internalType, name, UnitType.Object, settings, stateContainer),
            DriverTypes.FLOOR => new IxrarenUnit(uid, internalType, name, UnitType.Container, settings, stateContainer),
            DriverTypes.UNIT => new IxrarenUnit(uid, internalType, name, UnitType.Zone, settings, stateContainer),
            DriverTypes.SECURED_UNIT => new IxrarenUnit(uid, internalType, name, UnitType.Lock, settings,
                stateContainer),
            DriverTypes.ALARM_POINT => new IxrarenUnit(uid, internalType, name, UnitType.Sensor, settings,
                stateContainer),
            _ => throw new InvalidOperationException("Bad tree structure")
        };
    }

    #endregion
}
