using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.biosmart2.module.api;
using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.consts;
using dralaria.driver.biosmart2.module.service.db_models;
using dralaria.driver.biosmart2.module.sdk;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.service;

namespace dralaria.driver.biosmart2.module.service
{
    public class Biosmart2Di : IDiModule
    {
        public void ConfigureServices(IServiceCollection services, IConfiguration config)
        {
            // Registers only when the host's settings hold this driver's section.
            if (!config.GetSection(DriverConsts.ASM).Exists())
                return;

            // Registers a factory so contexts can be created per operation rather than shared
            // across scopes; its own database file, since 028's BiosmartPerson table takes the name
            // BioSmartPerson in the shared one (SQLite's names ignore case).
            CommonServices.AddSplitDbContextFactory<BioSmartContext>(DriverConsts.ASM, services, config);
            services.AddScoped<IDeviceController, BioSmart2Driver>();
            services.AddTransient<IUnitFactory, BioSmart2Factory>();
            services.AddTransient<IBiosmartApi, BioSmartApi>();
            services.AddTransient<IFactoryDataProcessor, BioSmartDpFactory>();
            services.AddTransient<IBioSmartRepository, BioSmartRepository>();
            services.AddTransient<IControllerClientRegistry, ControllerClientRegistry>();

            // Binds the driver's section; PostConfigure runs after binding, so
            // the defaults below only fill gaps the configuration left.
            services.AddOptions<BioSmartOptions>()
                .Bind(config.GetSection(DriverConsts.ASM))
                .PostConfigure(options =>
                {
                    // Zero stands for unset here, so a section that omits a timing, or sets it to
                    // 0 explicitly, gets the default; a 0 second timing can never be configured.
                    if (options.ConnectTimeoutInSeconds == 0)
                        options.ConnectTimeoutInSeconds = 10;

                    if (options.PollingIntervalInSeconds == 0)
                        options.PollingIntervalInSeconds = 2;

                    if (options.TryReconnectIntervalInSeconds == 0)
                        options.TryReconnectIntervalInSeconds = 2;

                    if (options.ReadRestartDelayInSeconds == 0)
                        options.ReadRestartDelayInSeconds = 2;

                });

            //Provide driver for back-end tasks
            services.AddSingleton((dc) =>
                dc.GetService<IDriverContext>()?.GetDeviceController(
                    "BioSmart",
                    "BioSmart",
                    "1.0.0") as BioSmart2Driver
                    ?? throw new Exception());
        }
    }
}
