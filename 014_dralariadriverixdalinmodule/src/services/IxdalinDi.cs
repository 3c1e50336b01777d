using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.ixdalin.impl.services;
using dralaria.driver.ixdalin.module.interfaces;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace dralaria.driver.ixdalin.module.services;

/// <inheritdoc />
public class IxdalinDi : IDiModule
{
    /// <summary>
    /// The host offers the driver only when its settings hold the module's section.
    /// </summary>
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        if (!config.GetSection("dralaria.driver.ixdalin").Exists())
            return;
        CommonServices.AddDbContextFactory<IxdalinContext>(services, config);
        Init(services);
    }

    /// <summary>
    ///     Method to Init all services. Don't call directly
    /// </summary>
    public static void Init(IServiceCollection services)
    {
        // Registers MediatR handlers from this assembly only, so requests handled elsewhere are
        // not picked up by this call.
        services.AddMediatR(cfg => { cfg.RegisterServicesFromAssemblyContaining<IxdalinDi>(); });
        // Scoped lifetime gives each scope its own repository and data service instance.
        services.AddScoped<IIxdalinRepository, IxdalinRepository>();
        services.AddScoped<IFactoryDataProcessor, IxdalinFactoryDataService>();
        services.AddScoped<IDeviceController, IxdalinDriver>()
            .AddTransient<IUnitFactory, IxdalinFactory>();
        // The devices take their HttpClient from the provider; one client pools the connections.
        services.TryAddSingleton(_ => new HttpClient());
    }
}
