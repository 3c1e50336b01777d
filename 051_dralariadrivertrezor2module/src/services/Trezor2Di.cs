using dralaria.boilerplate.common.services;
using dralaria.driver.trezor2.module.services.api;
using dralaria.driver.trezor2.module.services.repository;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.trezor2.module.services
{
    /// <summary>
    /// This Di plugin module integrations.
    /// </summary>
    public class Trezor2Di : IDiModule
    {
        /// <inheritdoc />
        public void ConfigureServices(IServiceCollection services, IConfiguration config)
        {
            if (!config.GetSection("dralaria.driver.trezor2").Exists())
                return;
            // The typed http client facility
            services.AddHttpClient();
            // Contexts come from a factory rather than being scoped, so each repository call opens
            // and disposes its own short-lived context.
            CommonServices.AddDbContextFactory<Trezor2Context>(services, config);

            // Scoped DI into execution scope
            services.AddScoped<IDeviceController, Trezor2Driver>();
            // Scoped so one driver instance serves an execution scope; factory and the repository
            // and API below stay transient.
            services.AddTransient<IUnitFactory, Trezor2Factory>();

            // Repository and API as transient
            services.AddTransient<ITrezor2Api, Trezor2Api>();
            // The repository is transient, so its semaphore serializes only calls made through the
            // same instance.
            services.AddTransient<ITrezor2Repository, Trezor2Repository>();
        }
    }
}
