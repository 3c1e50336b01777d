/*
 * Registers the broker driver as a scoped device controller and its factory as a transient unit
 * factory.
 */
using dralaria.driver.mqtt.broker.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.mqtt.broker.module.service;

public class BrokerDI : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetSection(DriverConst.ASM).Exists()) return;

        // Both registrations happen together, so the driver and its factory are present or absent
        // as a pair.
        services
            .AddScoped<IDeviceController, Broker>()
            .AddTransient<IUnitFactory, BrokerFactory>();
    }
}
