/*
 * Registers this driver's options, database context factory, repository, event listener, device
 * controller, API client, factories and AutoMapper profiles with the host's container. Every
 * registration shares the driver's configuration section name.
 */
using AutoMapper;
using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.hikvision.acs.module.api;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.models;
using dralaria.driver.hikvision.acs.module.services.db;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using dralaria.driver.hikvision.acs.module.interfaces;
using Microsoft.Extensions.Options;

namespace dralaria.driver.hikvision.acs.module.services
{
    public class HikvisionAcsDi : IDiModule
    {
        public void ConfigureServices(IServiceCollection services, IConfiguration config)
        {
            // Registers only when the host's settings hold this driver's section.
            if (!config.GetSection("dralaria.driver.hikvision.acs").Exists()) return;
            // Options are bound from the same section when they are first resolved, not at
            // registration.
            services.Configure<HikAcsOptions>(opt => config.GetSection("dralaria.driver.hikvision.acs").Bind(opt));
            CommonServices.AddSplitDbContextFactory<HikvisionAcsContext>("dralaria.driver.hikvision.acs", services, config);

            services.AddScoped<IHikvisionRepository, HikvisionRepository>();
            // One listener instance is shared by the whole container, while the repository and the
            // controller are created per scope.
            services.AddSingleton<IHikEventListener, HikEventListener>();
            // The controller is resolved by key, so the key must match the section name used
            // elsewhere in the driver.
            services.AddKeyedScoped<IDeviceController, HikvisionACSDriver>("dralaria.driver.hikvision.acs");
            services.AddTransient<IHikvisionApi, HikvisionApi>();
            services.AddTransient<IUnitFactory, HikvisionAcsFactory>();
            services.AddTransient<IFactoryDataProcessor, HikvisionAcsDPFactory>();
            // Mapping profiles are looked up in the assembly that contains HikvisionAcsDi.
            services.AddAutoMapper(typeof(HikvisionAcsDi));

        }
    }
}
