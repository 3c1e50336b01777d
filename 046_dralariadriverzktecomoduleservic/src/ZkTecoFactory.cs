/*
 * Describes ZKTeco units to the framework by fixed brand, model and version constants, and builds
 * a unit object from each internal type. The server type becomes a root, the terminal type becomes
 * a controller, and a door becomes a lock that carries one group of sensor states.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.zkteco.module.services;

internal class ZkTecoFactory(ILogger<ZkTecoFactory> logger, IStringLocalizer<ZkTecoFactory> localizer)
    : UnitFactory<ZkTecoFactory>(logger, localizer)
{
    public override string Brand => Consts.BRAND;
    public override string Model => Consts.MODEL;
    public override string Version => Consts.VERSION;
    /// <summary>
    /// The server type, which CreateUnit turns into the root, is named here as the service owner.
    /// </summary>
    public override string ServiceOwner => Consts.OBJ_ZK_SERVER;

    /// <summary>
    /// Any internal type other than the three constants throws InvalidOperationException, with the
    /// type itself as the message.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings) =>
        internalType switch
        {
            Consts.OBJ_ZK_SERVER => new IxrarenUnit(uid, internalType, name, UnitType.Root, settings),
            Consts.OBJ_ZK => new IxrarenUnit(uid, internalType, name, UnitType.Controller, settings),
            // A door's sensor states exclude each other, so the one the terminal reports ends the others.
            Consts.OBJ_DOOR => new IxrarenUnit(uid, internalType, name, UnitType.Lock, settings,
                new dralaria.lib.driver.states.StatesContainer(uid, [[Consts.ST_OPEN, Consts.ST_CLOSED, Consts.ST_NO_SENSOR]])),
            _ => throw new InvalidOperationException(internalType)
        };
}
