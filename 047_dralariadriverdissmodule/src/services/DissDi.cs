/*
 * Registers the diss driver, its factories and its repository with dependency injection, but only
 * when configuration contains a dralaria.driver.diss section; otherwise nothing is added.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.diss.module.api;
using dralaria.driver.diss.module.api.interfaces;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.diss.module.services;

public class DissDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        if (!config.GetSection("dralaria.driver.diss").Exists())
            return;
        CommonServices.AddDbContextFactory<DissContext>(services, config);
        // The driver is scoped, giving one instance per scope, while the factories and the
        // repository are transient and created anew on each resolution.
        services.AddScoped<IDeviceController, DissDriver>();
        services.AddTransient<IUnitFactory, DissFactory>();
        services.AddTransient<IDissApiFactory, DissApiFactory>();
        services.AddTransient<IDissRepository, DissRepository>();
    }
}
