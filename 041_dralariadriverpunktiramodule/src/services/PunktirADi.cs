using dralaria.driver.punktir_a.module.consts;
using dralaria.lib.driver;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.punktir_a.module.services;

/// <summary>
/// Registers this device model's driver and unit factory.
/// </summary>
public class PunktirADi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // The host offers the driver only when its settings hold the module's section.
        if (!config.GetSection(Constants.ASM).Exists())
            return;
        // Controller is scoped, one per DI scope; factory is transient, so each resolution builds
        // a new instance.
        services.AddScoped<IDeviceController, PunktirADriver>()
            .AddTransient<IUnitFactory, PunktirAFactory>();
    }
}
