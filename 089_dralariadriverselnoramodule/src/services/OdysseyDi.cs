/*
 * Adds this module's device controller and unit factory to the host's service collection, but only
 * when the host configuration contains the module's section.
 */
using dralaria.driver.selnora.module.consts;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.selnora.module.services;

public class OdysseyDi :   IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold the module's section.
        if (!config.GetSection(Objects.ASM_NAME).Exists())
            return;
        // The driver is registered as scoped, so one instance serves each DI scope, while a new
        // factory is created on every resolution.
        services.AddScoped<IDeviceController, OdysseyDriver>()
            .AddTransient<IUnitFactory, OdysseyFactory>();
    }
}
