/*
 * Plugs the Trezor driver into the host's dependency-injection container, adding a database
 * context factory and the driver services, but only when the configuration holds the driver's
 * section.
 */
using dralaria.boilerplate.common.services;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using dralaria.driver.trezor.module.services;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.trezor.module.service;

public class TrezorDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetChildren().Any(x => x.Key == DriverConstants.ASM)) return;

        //
        // db context factory
        //
        CommonServices.AddDbContextFactory<TrezorContext>(services, config);

        //
        // Driver
        //
        services.AddTransient<IUnitFactory, TrezorFactory>();
        services.AddTransient<ITrezorApi, TrezorApi>();
        // The controller and repository are scoped, so one instance is shared within a scope,
        // while the factory and API are transient and built anew on each resolution.
        services.AddScoped<IDeviceController, TrezorDriver>();
        services.AddScoped<ITrezorRepository, TrezorRepository>();
    }
}
