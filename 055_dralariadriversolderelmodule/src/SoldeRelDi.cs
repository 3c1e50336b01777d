using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.interfaces;
using dralaria.driver.solderel.module.services;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.solderel.module;


/// <summary>
/// Di module for SoldeRel.AC driver implementation
/// </summary>
public class SoldeRelDi : IDiModule
{
    /// <inheritdoc />
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetSection(Driver.ASM).Exists()) return;

        // MediatR handlers are registered from this assembly so request handlers here are found
        // without listing each one.
        services.AddMediatR(cfg => { cfg.RegisterServicesFromAssemblyContaining<SoldeRelDi>(); });
        // Devices and the last event read of each branch live in the data folder's SQLite file.
        CommonServices.AddDbContext<SoldeRelContext>(services, config);
        // The driver resolves a new session, with its own API, on every (re)connection.
        services.AddScoped<IDeviceController, SoldeRelDriver>()
            .AddTransient<IUnitFactory, SoldeRelFactory>()
            .AddTransient<IFactoryDataProcessor, SoldeRelDPFactory>()
            .AddTransient<ISession, Session>()
            .AddTransient<IIDCubeApi, SoldeRelApi>()
            .AddTransient<IIDCubeRepository, SoldeRelRepository>();
    }
}
