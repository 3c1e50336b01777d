/*
 * Adapts Rubezh Strazh devices to the driver's device adapter. LoadConfig finds the device
 * container for a uid and requires its root to be a Root. It then expands the cluster and sends
 * the queued messages before returning the root's settings and children. PostInitialize restarts
 * each Root tree once it is initialized.
 */
using dralaria.driver.adapter.abstractions;
using dralaria.driver.adapter.interfaces;
using dralaria.driver.adapter.poco;
using dralaria.driver.rubezh_strazh.run;
using dralaria.driver.rubezh_strazh.run.Devices;
using dralaria.driver.rubezh_strazh.module.run.Properties;
using dralaria.primitives.poco.interfaces;
using DRAREREX.Misc;
using SharpUtils;
using Microsoft.Extensions.Localization;
using AutoMapper;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using dralaria.driver.adapter.attributes;

namespace dralaria.driver.rubezh_strazh.module.services;

[AdapterResources(typeof(Resources))]
internal class RubezhDriver(
    IAdapterServices<RubezhDriver> services, ILogger<RubezhDriver> logger
) : DeviceAdapter(services) {
    private readonly ILogger _logger = logger;

    public override string AsmName => "dralaria.driver.rubezh_strazh";

    public override string Brand => "Rubezh";

    public override string Model => "RUBEZH STRAZH";

    public override string ServiceOwner => "AX_RUBEZH_STRAZH";

    public override async Task<(dralaria.primitives.poco.interfaces.ISettings settings, IEnumerable<IUnit> result)> LoadConfig(string uid, CancellationToken token = default)
    {
        _logger.LogInformation(123, "LoadConfig");

        // A missing uid and a container whose root is not a Root both end the call with an
        // InvalidOperationException after logging.
        if (!Devices.TryGetValue(uid, out DeviceContainer? dc))
        {
            _logger.LogError(123, $"Invalid operation. Device for uid {uid} is not found.");
            throw new InvalidOperationException();
        }

        if (dc.Root is not Root root)
        {
            _logger.LogError(123, "Invalid operation. Object is not Root");
            throw new InvalidOperationException();
        }

        await root.ExpandClusterAsync(token);

        // Runs after the cluster expansion, so messages queued during expansion are sent before
        // the configuration is returned.
        await MessageQueueSent(token);

        return (root.Settings, root.GetChildren());
    }

    protected override ValueTask PostInitialize(TreeBase treeBase, CancellationToken token)
    {
        _logger.LogInformation(123, "PostInitialize");

        // Trees of any other type are left as they are, and the method completes at once.
        if (treeBase is Root root) {
            root.Restart();
        }
        
        return ValueTask.CompletedTask;
    }
}
