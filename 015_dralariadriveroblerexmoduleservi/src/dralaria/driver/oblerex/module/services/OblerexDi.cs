/*
 * Registers the Oblerex driver with the host's service container and binds its options from the
 * settings section named by DriverConsts.ASM.
 */
using dralaria.driver.oblerex.module.consts;
using dralaria.driver.oblerex.module.services.api;
using dralaria.driver.oblerex.module.services.api.interfaces;
using dralaria.driver.oblerex.module.services.api.models;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.oblerex.module.services;

public class OblerexDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section, which also holds its
        // options.
        if (!config.GetSection(DriverConsts.ASM).Exists())
            return;

        services.AddOptions<OblerexOptions>().Bind(config.GetSection(DriverConsts.ASM));
        // One driver exists per scope, while the unit and API factories are built anew on every
        // resolve.
        services.AddScoped<IDeviceController, OblerexDriver>()
            .AddTransient<IUnitFactory, OblerexFactory>()
            .AddTransient<IOblerexApiFactory, OblerexApiFactory>();
    }
}
