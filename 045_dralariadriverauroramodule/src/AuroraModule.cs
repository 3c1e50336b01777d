using dralaria.boilerplate.common.services;
using dralaria.driver.aurora.module.services;
using dralaria.lib.driver;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.aurora.module
{
    /// <summary>
    /// Entry point the host uses to register this driver's services.
    /// </summary>
    public class AuroraModule :IDiModule
    {
        /// <summary>
        /// Registers only when the host's settings hold the driver's section.
        /// </summary>
        public void ConfigureServices(IServiceCollection services, IConfiguration config)
        {
            if (!config.GetChildren().Any(x => x.Key == Driver.ASSEMBLY_NAME)) return;

            CommonServices.AddDbContextFactory<AuroraContext>(services, config);
            services.AddScoped<IDeviceController, AuroraDriver>()
                    .AddTransient<IUnitFactory, AuroraFactory>()
                    .AddSingleton<IAuroraRepository, AuroraRepository>();
        }
    }
}
