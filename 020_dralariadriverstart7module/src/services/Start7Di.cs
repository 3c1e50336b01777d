/*
 * Registers the Start7 driver's services with the dependency-injection container, but only when
 * the host configuration has a child section whose key equals the driver's ASM value; otherwise
 * nothing is added.
 */
using dralaria.driver.start7.module.api;
using dralaria.driver.start7.module.transport;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace dralaria.driver.start7.module.services
{
    public class Start7Di : IDiModule
    {
        public void ConfigureServices(IServiceCollection services, IConfiguration config)
        {
            // Registers only when the host's settings hold this driver's section.
            if (!config.GetChildren().Any(x => x.Key == Start7Driver.ASM)) return;

            services.AddScoped<IDeviceController, Start7Driver>();
            services.AddTransient<IUnitFactory, Start7Factory>();
            services.AddTransient<IStart7Api, Start7Service>();
            // The singleton is only the delegate; every call creates a new Start7Client for the
            // address and port it is given.
            services.AddSingleton<Func<string, int, IStart7Client>>(_ => (address, port) => new Start7Client(address, port));
        }
    }
}
