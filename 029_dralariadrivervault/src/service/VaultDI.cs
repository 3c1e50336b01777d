/*
 * Adds the vault driver's services only when the configuration has a "dralaria.driver.vault"
 * section, and adds nothing otherwise. It registers the VaultContext factory, the driver and
 * repository per scope, the unit factory and API per resolve, AutoMapper profiles and a typed HTTP
 * client.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.vault.module.api;
using dralaria.driver.vault.service;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.vault.service;

public class VaultDI : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        if (!config.GetSection("dralaria.driver.vault").Exists())
            return;
        CommonServices.AddDbContextFactory<module.service.VaultContext>(services, config);
        services
            .AddScoped<IDeviceController, VaultDriver>()
            .AddScoped<IVaultRepository, VaultRepository>()
            .AddTransient<IUnitFactory, VaultFactory>()
            .AddTransient<IVaultApi, VaultApi>()
            .AddAutoMapper(typeof(VaultDI));
        services.AddHttpClient<IVaultClient, VaultClient>();
    }
}
