/*
 * Registers the Sollavex driver's database context factory, unit factory, repository and device
 * controller with dependency injection.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.sollavex.module.service;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.sollavex.service;

public class SollavexDI : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetChildren().Any(x => x.Key == "dralaria.driver.sollavex")) return;

        CommonServices.AddDbContextFactory<SollavexContext>(services, config);
        
        // A transient repository is a new instance on each resolution, and its semaphore only
        // orders calls made on that one instance.
        services.AddTransient<IUnitFactory, SollavexFactory>()
            .AddTransient<IGlobalRepository, SollavexRepository>()
            .AddScoped<IDeviceController, SollavexDriver>();
        
    }
}
