/*
 * Registers the Rubezh driver's services in the host's container, but only when the configuration
 * has a section named after the module. The options are bound from that section, a database
 * context factory is added, and the driver controller is registered under the same name as a key,
 * with its factories and repository beside it.
 */
using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.services.db;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.rubezh_08.module.services;

public class RubezhDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold the module's section.
        if (!config.GetChildren().Any(x => x.Key == Driver.ASM)) return;

        // Mapping profiles are looked up in this module's assembly.
        services.AddAutoMapper(typeof(RubezhDi));
        services.AddOptions<RubezhOptions>().Configure(options => config.GetSection(Driver.ASM).Bind(options));
        CommonServices.AddDbContextFactory<RubezhContext>(services, config);
        // The driver is scoped and keyed by Driver.ASM. The unit factory, api factory, repository
        // and data factory are transient, so each resolve gets a new instance.
        services.AddKeyedScoped<IDeviceController, RubezhDriver>(Driver.ASM)
            .AddTransient<IUnitFactory, RubezhFactory>()
            .AddTransient<IRubezhApiFactory, RubezhApiFactory>()
            .AddTransient<IRubezhRepository, RubezhRepository>()
            .AddTransient<IFactoryDataProcessor, RubezhDPFactory>();
    }
}
