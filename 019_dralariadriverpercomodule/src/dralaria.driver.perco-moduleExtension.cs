using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.service;
using dralaria.driver.perco.module.services.data;
using dralaria.driver.perco.module.services.perco;
using dralaria.driver.perco.module.services.repository;
using dralaria.driver.perco.module.services.transports;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace dralaria.driver.perco.module
{
    public partial class PercoDi
    {
        public void ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
            // The host offers the driver only when its settings hold the module's section.
            if (!configuration.GetSection(DriverConsts.ASM).Exists())
                return;
            // Registers every MediatR handler found in this assembly.
            services.AddMediatR(cfg => cfg.RegisterServicesFromAssemblyContaining<PercoDi>());
            // Options are bound from the "dralaria.driver.perco" configuration section; keys
            // missing there keep the record defaults.
            services.Configure<PercoOptions>(opt => configuration.GetSection("dralaria.driver.perco").Bind(opt));
            // Device records and their time zones live in the data folder's SQLite file.
            CommonServices.AddDbContextFactory<PercoContext>(services, configuration);
            services.AddScoped<IDeviceController, PercoDriver>()
                .AddTransient<IUnitFactory, PercoFactory>()
                .AddTransient<IFactoryDataProcessor, PercoDPFactory>()
                .AddSingleton<IPercoRepository, PercoRepository>()
                .AddScoped<TransportProvider>()
                .AddSingleton<IPercoRouter, PercoRouter>()
                .AddTransient<ApiFactoryV3>()
                .AddTransient<ApiV3>();
            services.TryAddTransient<IVerificationLogic, PercoVerificationLogic>();
        }
    }
}
