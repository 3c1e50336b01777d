/*
 * Registers the driver's services with dependency injection when its configuration section exists.
 * This covers the database context factory, the driver, the factory, the API and the repository,
 * plus a factory delegate that creates network clients.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.voron.module.api;
using dralaria.driver.voron.module.consts;
using dralaria.driver.voron.module.repository;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.voron.module.services;

public class VoronDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetChildren().Any(x => x.Key == Constants.ASM)) return;

        // The VoronContext factory is registered through the shared common helper using the same
        // configuration.
        CommonServices.AddDbContextFactory<VoronContext>(services, config);
        // The driver gets one instance per scope, while the other three get a new instance on each
        // resolve.
        services.AddScoped<IDeviceController, VoronDriver>()
            .AddTransient<IUnitFactory, VoronFactory>()
            .AddTransient<IVoronApi, VoronService>()
            .AddTransient<IVoronRepository, VoronRepository>();

        // One shared delegate is registered, and each call to it creates a new VoronClient for the
        // given address and port.
        services.AddSingleton<Func<string, int, VoronClient>>(s => (address, port) =>
        {
            return new VoronClient(s.GetRequiredService<ILogger<VoronClient>>(), address, port);
        });
    }
}
