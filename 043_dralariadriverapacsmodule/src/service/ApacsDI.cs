using dralaria.driver.apacs.module.api;
using dralaria.driver.apacs.module.models;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.apacs.module.service
{
    /// <summary>
    /// Dependency injection module for configuring services related to APACS.
    /// </summary>
    public class ApacsDI : IDiModule
    {
        /// <summary>
        /// Configures the services for dependency injection.
        /// </summary>
        /// <param name="services">The service collection.</param>
        /// <param name="config">The configuration.</param>
        public void ConfigureServices(IServiceCollection services, IConfiguration config)
        {
            if (!config.GetSection("dralaria.driver.apacs").Exists())
                return;
            services.AddHttpClient();
            // The driver is scoped, so each scope gets its own instance. The factory, API and
            // client are transient, so every resolution creates a new object and none of them
            // share state through the container.
            services
                .AddScoped<IDeviceController, ApacsDriver>()
                .AddTransient<IUnitFactory, ApacsFactory>()
                .AddTransient<IApacsApi, ApacsApi>()
                .AddTransient<ApacsClient>();

            // Options bind from the "dralaria.driver.apacs" configuration section. Binding runs
            // when the options are first resolved, not here; a missing section leaves the defaults
            // in place.
            services.Configure<ApacsOptions>(opt => config.GetSection("dralaria.driver.apacs").Bind(opt));
        }
    }
}
