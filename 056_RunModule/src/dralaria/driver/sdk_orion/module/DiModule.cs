/*
 * Registers the Orion driver's services only when the configuration has a top-level section keyed
 * by the driver's assembly name, and registers nothing otherwise. That same key names the split
 * database context for OrionContext and the section that OrionOptions is bound from. Factories are
 * transient, the device controller and repository are scoped, and MediatR handlers are then added
 * from the assembly that holds SdkModule.
 */
using AutoMapper;
using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.adapter.services;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.module.service;
using dralaria.driver.sdk_orion.module.services;
using static dralaria.driver.sdk_orion.sdk_orion_run.Notices;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.sdk_orion.module;

public class DiModule : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration configuration)
    {
        // The host offers the driver only when its settings hold the module's section.
        if (!configuration.GetChildren().Any(x => x.Key == Driver.ASM))
            return;

        // Runs after the guard, so the context factory exists only when the module's section is
        // present.
        CommonServices.AddSplitDbContextFactory<OrionContext>(Driver.ASM, services, configuration);

        // Registration services
        services.Configure<OrionOptions>(opt => configuration.GetSection(Driver.ASM).Bind(opt));

        // Transient: a new factory instance is created on each resolution.
        services.AddTransient<IFactoryDataProcessor, SdkOrionDPFactory>();
        services.AddTransient<IUnitFactory, OrionFactory>();
        services.AddTransient<IOrionApiFactory, OrionApiFactory>();

        // Scoped: one controller and one repository are shared within each DI scope.
        services.AddScoped<IDeviceController, SdkModule>();
        services.AddScoped<IOrionRepository, OrionRepository>();

        // Configuration services
        services.AddBaseServices();
        // MediatR scans the assembly that contains SdkModule for its handlers.
        services.AddMediatR(cfg => cfg.RegisterServicesFromAssemblyContaining<SdkModule>());
    }
}
