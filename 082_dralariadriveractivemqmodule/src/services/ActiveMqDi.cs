/*
 * Adds the ActiveMQ driver and its unit factory to dependency injection, but only when the
 * configuration contains the section named by Constants.ASM.
 */
using dralaria.driver.activemq.module.consts;
using dralaria.primitives;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.activemq.module.services;

public class ActiveMqDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetSection(Constants.ASM).Exists()) return;

        // The driver is scoped, one per scope, while the factory is transient and built anew on
        // each resolve.
        services.AddScoped<primitives.service.interfaces.IDeviceController, ActiveMqDriver>()
                .AddTransient<primitives.service.interfaces.IUnitFactory, ActiveMqFactory>();
    }
}
