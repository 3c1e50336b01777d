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
        services
            .AddScoped<IDeviceController, Broker>()
            .AddTransient<IUnitFactory, BrokerFactory>();
    }
}
