using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.norrinix2.module.api;
using dralaria.driver.norrinix2.module.services;
using dralaria.driver.norrinix2.module.services.repository;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.norrinix2.module;

/// <summary>
/// Registers the driver, its unit and data factories, the API factory and the store of the last
/// event read, when the settings hold the module's section.
/// </summary>
public class Norrinix2DI : IDiModule
{
    public Norrinix2DI()
    {
    }

    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        if (!config.GetSection(Consts.ASSEMBLY).Exists())
            return;
        CommonServices.AddDbContextFactory<Norrinix2Context>(services, config);
        services.AddHttpClient();
        services.AddScoped<INorrinix2Repository, Norrinix2Repository>();
        services.AddTransient<INorrinix2ApiFactory, Norrinix2ApiFactory>();
        services.AddScoped<IDeviceController, Norrinix2Driver>();
        services.AddTransient<IUnitFactory, Norrinix2Factory>();
        services.AddTransient<IFactoryDataProcessor, Sidur2DPFactory>();
    }
}
