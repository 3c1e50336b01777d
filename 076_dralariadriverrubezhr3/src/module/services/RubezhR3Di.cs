/*
 * Registers the driver's services with the DI container, but only when the configuration has a
 * section named by DriverConstants.ASM; otherwise it returns without adding anything. When that
 * section exists, it adds a RybezhContext factory, an HTTP client factory, a scoped device
 * controller, a singleton API factory, and a transient unit factory and repository.
 */
using dralaria.driver.rubezh_r3.module.api;
using dralaria.boilerplate.common.services;
using dralaria.lib.driver;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using dralaria.driver.rubezh_r3.service;
using dralaria.driver.rubezh_r3.module;

namespace dralaria.driver.rubezh_r3.module.services
{
    public class RubezhR3Di : IDiModule
    {
        public void ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
            if (!configuration.GetSection(DriverConstants.ASM).Exists())
                return;
            CommonServices.AddDbContextFactory<RybezhContext>(services, configuration);

            services.AddHttpClient();
            services.AddScoped<IDeviceController, RubezhDriver>();
            services.AddSingleton<IRubezhApiFactory, RubezhApiFactory>();
            services.AddTransient<IUnitFactory, RubezhFactory>();
            // Transient means each resolution gets a new RybezhRepository with its own semaphore,
            // so that lock only serializes calls made on one instance.
            services.AddTransient<IGlobalRepository, RybezhRepository>();
        }
    }
}
