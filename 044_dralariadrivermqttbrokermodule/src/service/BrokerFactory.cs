/*
 * Unit factory for the broker driver. It reports the same brand, model, version and owner as the
 * driver, but cannot create units: CreateUnit always throws NotSupportedException.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.mqtt.broker.module.consts;

namespace dralaria.driver.mqtt.broker.module.service;

internal class BrokerFactory(ILogger<BrokerFactory> logger, IStringLocalizer<BrokerFactory> stringLocalizer)
    : UnitFactory<BrokerFactory>(logger, stringLocalizer)
{
    public override string Brand => DriverConst.BRAND;
    public override string Model => DriverConst.MODEL;
    /// <summary>
    /// Matches the version string the broker driver reports.
    /// </summary>
    public override string Version => "1.0.0";
    public override string ServiceOwner => DriverTypes.ROOT;

    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        throw new NotSupportedException();
    }

}
