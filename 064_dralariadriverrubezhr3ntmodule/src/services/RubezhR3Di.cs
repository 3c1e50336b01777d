/*
 * Plugs the driver into the host's dependency injection. When the configuration holds the driver's
 * section, it adds a context factory for the event-time store and registers the controller, the
 * API factory, the unit factory and the repository.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.rubezh_r3_nt.module.api;
using dralaria.driver.rubezh_r3_nt.service;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.rubezh_r3_nt.module.services;

public class RubezhR3Di : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration configuration)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!configuration.GetChildren().Any(x => x.Key == DriverConstants.ASM)) return;

        _ = CommonServices.AddDbContextFactory<RybezhContext>(services, configuration);
        // The lifetimes differ. The API factory is shared, the controller is scoped, and the unit
        // factory and repository are transient, so each repository resolved has its own semaphore.
        _ = services
            .AddScoped<IDeviceController, RubezhDriverNT>()
            .AddSingleton<IRubezhApiFactory, RubezhApiFactory>()
            .AddTransient<IUnitFactory, RubezhNTFactory>()
            .AddTransient<IR3NtRepository, RybezhRepository>();
    }
}
