/*
 * Registers the driver's services with the host's container, and registers nothing when the
 * configuration has no section for this driver.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.paxton.module.consts;
using dralaria.driver.paxton.module.helpers;
using dralaria.driver.paxton.module.helpers.interfaces;
using dralaria.driver.paxton.module.impl.repository;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.paxton.module.service;

public class PaxtonDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetChildren().Any(x => x.Key == DriverConst.ASM)) return;

        // The database context factory is registered so the driver can make its own context when
        // it starts.
        CommonServices.AddDbContextFactory<PaxtonContext>(services, config);
        // The driver is scoped, while the unit factory and helper are made anew each time they are
        // resolved.
        services.AddScoped<IDeviceController, PaxtonDriver>()
            .AddTransient<IUnitFactory, PaxtonFactory>()
            .AddTransient<IUnitHelper, UnitHelper>();
    }
}
