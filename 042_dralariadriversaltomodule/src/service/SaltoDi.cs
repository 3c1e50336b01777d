using dralaria.boilerplate.common.services;
using dralaria.driver.salto.module.api;
using dralaria.driver.salto.module.api.salto_models;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.salto.module.service;

/// <summary>
/// Dependency injection configuration class for Salto services and dependencies.
/// </summary>
public class SaltoDi : IDiModule
{
    /// <summary>
    /// Configures dependency injection services for Salto-related components and repositories.
    /// Sets up SQLite database context, API client options, and all required service registrations.
    /// </summary>
    /// <param name="services">Service collection for dependency injection container</param>
    /// <param name="config">Application configuration containing connection strings and settings</param>
    public void ConfigureServices(IServiceCollection services,
        IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetChildren().Any(x => x.Key == consts.DriverConst.ASM)) return;

        CommonServices.AddDbContext<SaltoContext>(services, config);

        // Binding runs when the options are first read; a missing section leaves SaltoOptions at
        // its defaults.
        services.Configure<SaltoOptions>(opt => config.GetSection("dralaria.driver.salto").Bind(opt));

        // Driver and repository are created once per scope and shared within it; the factory and
        // API client are created anew on each resolution.
        services
            .AddScoped<IDeviceController, SaltoDriver>()
            .AddScoped<ISaltoRepository, SaltoRepository>()
            .AddTransient<IUnitFactory, SaltoFactory>()
            .AddTransient<ISaltoAPI, SaltoApi>();
    }
}
