using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.axis.module.interfaces;
using dralaria.driver.axis.module.services;
using dralaria.driver.axis.module;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using dralaria.driver.axis.module.models;

namespace dralaria.driver.axis.module.services;

/// <summary>
/// Dependency injection module for the driver.
/// </summary>
public class AxisDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetSection("dralaria.driver.axis").Exists()) return;

        CommonServices.AddDbContext<AxisContext>(services, config);
        // The driver and the data processor of one scope share the repository, which serializes
        // its calls on its own context.
        services.AddScoped<IAxisRepository, AxisRepository>()
            .AddScoped<IDeviceController, AxisDriver>()
            .AddTransient<IUnitFactory, AxisFactory>()
            .AddScoped<IFactoryDataProcessor, AxisDPFactory>();
        // The devices take their HttpClient from the provider.
        services.TryAddSingleton(_ => new HttpClient());
    }
}
