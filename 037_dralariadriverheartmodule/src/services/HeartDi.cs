/*
 * Registers the heart driver's services with dependency injection, but only when the configuration
 * holds its section. It adds a database context factory for HeartContext, then the driver,
 * factories and repository. HeartDriver is registered twice: scoped under IDeviceController, and
 * as a singleton obtained from the driver context.
 */
using dralaria.boilerplate.common.services;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using dralaria.primitives;
using dralaria.driver.heart.module.api;
using dralaria.driver.heart.module.api.interfaces;
using dralaria.primitives.service.interfaces;
using dralaria.driver.heart.module.services.repository.interfaces;
using dralaria.driver.heart.module.services.repository;
using dralaria.boilerplate.data.service;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace dralaria.driver.heart.module.services;

public class HeartDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetChildren().Any(x => x.Key == "dralaria.driver.heart")) return;

        CommonServices.AddDbContextFactory<HeartContext>(services, config);

        services
           .AddScoped<IDeviceController, HeartDriver>()
           .AddTransient<IUnitFactory, HeartFactory>()
           .AddTransient<IHeartApiFactory, HeartApiFactory>()
           .AddTransient<IHeartRepository, HeartRepository>()
           .AddTransient<IFactoryDataProcessor, HeartDPFactory>()
           .AddTransient<IHeartClientFactory, HeartClientFactory>();

        // The singleton is fetched from IDriverContext by a fixed triple of strings rather than
        // constructed. Resolution throws if no context is registered or the controller returned is
        // not a HeartDriver, and HeartDPFactory depends on it.
        services.AddSingleton<HeartDriver>((x) => x.GetService<IDriverContext>()?.GetDeviceController("FINE", "FN-6535A", "1.0.0") as HeartDriver ?? throw new Exception());
    }
}
