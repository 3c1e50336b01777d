/*
 * Unit factory registered alongside the ActiveMQ driver; it reports the same Brand, Model, Version
 * and ServiceOwner strings as ActiveMqDriver but creates no units.
 */
using dralaria.driver.activemq.module.api.interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.activemq.module.services;

public class ActiveMqFactory : UnitFactory<ActiveMqFactory>
{
    public override string Brand => "Apache";

    public override string Model => "ActiveMQ";

    public override string Version => "1.0.0";

    public override string ServiceOwner => "AX_ACTIVE_MQ_ROOT";

    public ActiveMqFactory(ILogger<IActiveMqApi> logger, IStringLocalizer<ActiveMqFactory> localizer) : base(logger, localizer)
    {
    }

    /// <summary>
    /// Every request to create a unit throws NotSupportedException, so no units of this type can be
    /// made from settings.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        => throw new NotSupportedException();
}
