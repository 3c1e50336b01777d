/*
 * Registers the scoped device controller and the transient unit factory only when the
 * configuration has a section named by ZaryaDriver.ASM; otherwise nothing is added.
 */
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.zarya.module.service;

public class ZaryaDi : IDiModule {
    public void ConfigureServices(IServiceCollection services, IConfiguration configuration) {
        if (!configuration.GetSection(ZaryaDriver.ASM).Exists())
            return;
        services
            .AddScoped<IDeviceController, ZaryaDriver>()
            .AddTransient<IUnitFactory, ZaryaFactory>();
    }
}
