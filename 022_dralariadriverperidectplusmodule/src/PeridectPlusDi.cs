using dralaria.boilerplate.common.services;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.driver.peridect_plus.module.services;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.peridect_plus.module;

/// <summary>
/// Registers this assembly's MediatR handlers and the driver's services in the shared container
/// when the host's settings hold the driver's section.
/// </summary>
public sealed class PeridectPlusDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        if (!config.GetSection(Driver.ASM).Exists())
            return;

        services.AddMediatR(cfg => {
            cfg.RegisterServicesFromAssemblyContaining<PeridectPlusDi>();
        });
        CommonServices.AddDbContextFactory<PeridectPlusContext>(services, config);
        services.Configure<PeridectPlusOptions>(config.GetSection(Driver.ASM))
            .AddScoped<IDeviceController, PeridectPlusDriver>()
            .AddTransient<IUnitFactory, PeridectPlusFactory>()
            .AddTransient<IPeridectPlusApiFactory, PeridectPlusApiFactory>()
            .AddTransient(s => new Lazy<IPeridectPlusApiFactory>(s.GetRequiredService<IPeridectPlusApiFactory>))
            .AddSingleton<IPeridectPlusRepository, PeridectPlusRepository>()
            // One discovery socket on the driver's port 30303 serves every device of the process.
            .AddSingleton<IPeridectDiscovery, PeridectDiscovery>();
    }
}
