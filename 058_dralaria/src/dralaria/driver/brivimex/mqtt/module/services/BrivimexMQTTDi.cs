using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Brivimex.Client;

namespace dralaria.driver.brivimex.mqtt.module.services
{
    /// <summary>
    /// Module registered through IDiModule; it registers only when the host's settings hold its
    /// section.
    /// </summary>
    public class BrivimexMQTTDi : IDiModule
    {
        public void ConfigureServices(IServiceCollection services, IConfiguration config)
        {
            if (!config.GetChildren().Any(x => x.Key == "dralaria.driver.brivimex.mqtt")) return;

            // Each device builds its own client host through the factory, which shares only the
            // logger factory with the program.
            services.AddScoped<IDeviceController, BrivimexMQTTDriver>()
                .AddTransient<IUnitFactory, BrivimexMQTTFactory>()
                .AddSingleton<IBrivimexClientFactory, BrivimexClientFactory>();
        }
    }
}
