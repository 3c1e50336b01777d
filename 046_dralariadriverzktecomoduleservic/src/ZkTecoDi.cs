/*
 * Adds the ZKTeco driver's services to the container, but only when the host configuration
 * contains the section named by the assembly constant. It registers a database context factory for
 * ZkContext and binds ZkTecoOptions to that same section. It then registers the driver, the unit
 * factory, the data-processor factory, the api, the push server and the repository.
 */
using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.zkteco.module.services.api;
using dralaria.driver.zkteco.module.services.api.models;
using dralaria.driver.zkteco.module.services.repository;
using dralaria.driver.zkteco.module.services.server;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.zkteco.module.services;

/// <summary>
/// The host calls ConfigureServices once per module with its service collection and configuration.
/// </summary>
public class ZkTecoDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetSection(Consts.ASSEMBLY).Exists()) return;

        CommonServices.AddDbContextFactory<ZkContext>(services, config);
        // The section that switches the module on is also the source of its options, so both use
        // one configuration key.
        services.Configure<ZkTecoOptions>(config.GetSection(Consts.ASSEMBLY));
        // Each root resolves its own api, and with it its own push server.
        services.AddScoped<IDeviceController, ZKtecoDriver>()
            .AddTransient<IUnitFactory, ZkTecoFactory>()
            .AddTransient<IFactoryDataProcessor, ZkTecoDPFactory>()
            .AddTransient<IZkApi, ZKtecoApi>()
            .AddTransient<IServerService, ServerService>()
            .AddTransient<IZkTecoRepository, ZkTecoRepository>();
    }
}
