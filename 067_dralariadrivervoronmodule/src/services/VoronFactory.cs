/*
 * Unit factory for the Voron driver. It reports brand, model, version and service owner from
 * Constants and builds the node class for each internal type.
 */
using dralaria.driver.voron.module.consts;
using dralaria.driver.voron.module.models.tree;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.voron.module.services;

// ReSharper disable once UnusedMember.Global - DI
// ReSharper disable once ClassNeverInstantiated.Global - DI
// ReSharper disable once ClassWithVirtualMembersNeverInherited.Global - DI
internal class VoronFactory : UnitFactory<VoronFactory>
{
    private readonly ILogger<VoronFactory> _logger;

    public override string Brand => Constants.BRAND;
    public override string Model => Constants.MODEL;
    public override string Version => Constants.VERSION;
    public override string ServiceOwner => Constants.OWNER;

    // ReSharper disable once UnusedMember.Global - DI
    public VoronFactory
    (
        ILogger<VoronFactory> logger,
        IStringLocalizer<VoronFactory> stringLocalizer
    ) : base(logger, stringLocalizer)
    {
        _logger = logger;
    }

    /// <summary>
    /// The root type, which is also the OWNER value, becomes Root, the rubezh type becomes
    /// VoronRubezh, and the sensor type becomes Zone. Any other type throws
    /// InvalidOperationException.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings) =>
        internalType switch
        {
            Constants.ROOT               => new Root(uid, name, settings),
            Constants.TYPE_VORON_RUBEZH  => new VoronRubezh(uid, name, settings),
            Constants.TYPE_VORON_SENSOR  => new Zone(uid, name, settings),
            _ => throw new InvalidOperationException()
        };
}
