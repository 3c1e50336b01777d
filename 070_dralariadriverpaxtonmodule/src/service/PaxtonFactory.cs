/*
 * Turns a stored internal type into a unit of one shared class. The server becomes the root, a
 * door becomes a lock and a reader stays a reader.
 */
using dralaria.driver.paxton.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.paxton.module.service;

public class PaxtonFactory(ILogger<PaxtonFactory> logger, IStringLocalizer<PaxtonFactory> stringLocalizer)
    : UnitFactory<PaxtonFactory>(logger, stringLocalizer)
{
    public override string Brand => DriverConst.BRAND;
    public override string Model => DriverConst.MODEL;
    public override string Version => "1.0.0";
    public override string ServiceOwner => DriverConst.ROOT;

    /// <summary>
    /// Any other internal type throws, so a tree holding units of another type cannot be rebuilt
    /// through this factory.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings) => internalType switch
    {
        Objects.PAXTON_SERVER => new IxrarenUnit(uid, internalType, name, UnitType.Root, settings),
        Objects.PAXTON_DOOR => new IxrarenUnit(uid, internalType, name, UnitType.Lock, settings),
        Objects.PAXTON_READER => new IxrarenUnit(uid, internalType, name, UnitType.Reader, settings),
        _ => throw new InvalidOperationException("Bad tree structure"),
    };
}
