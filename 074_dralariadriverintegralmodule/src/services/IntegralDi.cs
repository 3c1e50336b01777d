/*
 * Registers the driver's services with the host container: MediatR handlers and AutoMapper
 * profiles from this assembly, options bound from the driver's settings section, the driver and
 * unit factory, one shared endpoint and a transient event server.
 */
using dralaria.driver.integral.module.devices;
using dralaria.driver.integral.module.interfaces;
using dralaria.driver.integral.module.server;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.integral.module.services;

public class IntegralDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetSection("dralaria.driver.integral").Exists()) return;

        services.AddMediatR(cfg => cfg.RegisterServicesFromAssemblyContaining<IntegralDi>());

        services.Configure<IntegralOptions>(opt => config.GetSection("dralaria.driver.integral").Bind(opt));
        services.AddAutoMapper(typeof(IntegralDi));

        services.AddScoped<IDeviceController, IntegralDriver>()
            .AddTransient<IUnitFactory, IntegralFactory>();
        // A singleton, so every event server and request uses the same device lookups.
        services.AddSingleton<IIntegralEndpoint, IntegralEndpoint>();
        services.AddTransient<IEventServer, EventServer>();
    }
}
