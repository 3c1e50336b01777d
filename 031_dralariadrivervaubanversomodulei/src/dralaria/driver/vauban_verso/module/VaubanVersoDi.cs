/*
 * Registers the driver with the host's service collection, but only when the configuration has the
 * driver's section. In that case it adds a factory for the Vauban database context, a scoped
 * driver as the device controller and a transient unit factory.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.vauban_verso.module.consts;
using dralaria.driver.vauban_verso.module.impl.Repository;
using dralaria.driver.vauban_verso.module.service;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.vauban_verso.module;

public class VaubanVersoDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetSection(DriverConst.ASM).Exists())
            return;
        CommonServices.AddDbContextFactory<VaubanContext>(services, config);
        services.AddScoped<IDeviceController, VaubanVersoDriver>();
        services.AddTransient<IUnitFactory, VaubanVersoFactory>();
    }
}
