/*
 * Registers the Rubezh Strazh driver's services in the host container: a database context factory,
 * HTTP client support with a custom handler, the client and API factories, a repository, a unit
 * factory, the device controller and the factory data processor.
 */
using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.rubezh_strazh_driver.module.api.factory;
using dralaria.driver.rubezh_strazh_driver.module.api.interfaces;
using dralaria.driver.rubezh_strazh_driver.module.consts;
using dralaria.driver.rubezh_strazh_driver.module.utils;
using dralaria.driver.rubezh_strazh_driver.services;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.rubezh_strazh_driver.module.services {
    public class RubezhStrazhDI : IDiModule {
        public void ConfigureServices(IServiceCollection services, IConfiguration configuration) {
            // The host offers the driver only when its settings hold the module's section.
            if (!configuration.GetSection(Constants.ASSEMBLY).Exists())
                return;
            CommonServices.AddDbContextFactory<RubezhStrazhContext>(services, configuration);
            services.AddHttpClient();
            // ConfigureHttpClientDefaults applies to every HttpClient made by the container's
            // IHttpClientFactory, not only this driver's clients, so these handler settings reach
            // any other module that shares this service collection.
            services.ConfigureHttpClientDefaults(builder => ServiceExtensions.ConfigureRubezhStrazhHttpHandler(builder));
            // As a singleton, one client factory lives for the whole container, while the
            // transient API factory, repository, unit factory and processor are built anew on each
            // resolve.
            services.AddSingleton<IRubezhStrazhClientFactory, RubezhStrazhClientFactory>();
            services.AddTransient<IRubezhStrazhApiFactory, RubezhStrazhApiFactory>();
            services.AddTransient<IRepository, RubezhStrazhRepository>();
            services.AddTransient<IUnitFactory, RubezhStrazhFactory>();
            // Scoped, so one driver controller is shared within a scope and kept separate across
            // scopes.
            services.AddScoped<IDeviceController, RubezhStrazhDriver>();
            services.AddTransient<IFactoryDataProcessor, RubezhFactoryDataProcessor>();
        }
    }
}
