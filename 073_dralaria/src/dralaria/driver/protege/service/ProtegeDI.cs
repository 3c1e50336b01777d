/*
 * Registers the Protege driver's services with the dependency container, but only when the
 * configuration holds its section. It adds a database context factory, scoped device controller
 * and repository, and transient factory, API and client, then AutoMapper profiles from this
 * assembly.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.protege.module.api;
using dralaria.driver.protege.module.consts;
using dralaria.driver.protege.module.service;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using JetBrains.Annotations;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.protege.service
{
    [UsedImplicitly]
    public class ProtegeDI : IDiModule
    {
        public void ConfigureServices(IServiceCollection services, IConfiguration config)
        {
            // Registers only when the host's settings hold this driver's section.
            if (!config.GetChildren().Any(x => x.Key == ProtegeConsts.ASM_NAME)) return;

            CommonServices.AddDbContextFactory<ProtegeContext>(services, config);

            // Scoped services give one driver and repository per scope, while the factory, API and
            // client are built anew on each resolution.
            services
                .AddScoped<IDeviceController, ProtegeDriver>()
                .AddScoped<IProtegeRepository, ProtegeRepository>()
                .AddTransient<IUnitFactory, ProtegeFactory>()
                .AddTransient<IProtegeApi, ProtegeApi>()
                .AddTransient<IProtegeClient, ProtegeClient>()
                .AddAutoMapper(typeof(ProtegeDI));
        }
    }
}
