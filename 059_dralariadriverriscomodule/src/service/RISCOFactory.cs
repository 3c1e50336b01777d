using dralaria.driver.risco.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.risco.module.service;

/// <summary>
/// Builds the zones, partitions and outputs that DownloadConfiguration names; the panel itself is
/// the root the driver creates on activation. Their meta is iv/dralaria.driver.risco.axcnfg.
/// </summary>
public class RISCOFactory(ILogger<RISCOFactory> logger, IStringLocalizer<RISCOFactory> stringLocalizer)
    : UnitFactory<RISCOFactory>(logger, stringLocalizer)
{
    public override string Brand => Const.BRAND;
    public override string Model => Const.MODEL;
    public override string Version => Const.VERSION;
    public override string ServiceOwner => Const.TYPE_DEVICE;

    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings) => internalType switch
    {
        Const.TYPE_ZONE => new Zone(uid, internalType, name, UnitType.Sensor, settings),
        Const.TYPE_PART => new Part(uid, internalType, name, UnitType.Area, settings),
        Const.TYPE_OUTPUT => new Output(uid, internalType, name, UnitType.Relay, settings),
        _ => throw new InvalidOperationException("Bad tree structure")
    };
}
