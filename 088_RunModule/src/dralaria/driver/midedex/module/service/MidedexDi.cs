/*
 * Wires the Midedex factory and driver into the service container: a new factory on every
 * resolution, one driver per scope, then base services and the MediatR handlers found in the
 * driver's assembly.
 */
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using dralaria.driver.adapter.services;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.midedex.module.service;

public class MidedexDi: IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetChildren().Any(x => x.Key == "dralaria.driver.midedex")) return;

        services.AddTransient<IUnitFactory, MidedexFactory>();
        // AddBaseServices and AddMediatR chain onto the collection returned by AddScoped, so they
        // are added to the same services.
        services.AddScoped<IDeviceController, MidedexDriver>()
            .AddBaseServices()
            .AddMediatR(cfg => cfg.RegisterServicesFromAssemblyContaining<MidedexDriver>());
    }
}
