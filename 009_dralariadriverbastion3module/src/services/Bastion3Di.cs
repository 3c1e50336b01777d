/*
 * Registers the Bastion3 driver's services for dependency injection, but only when the host
 * configuration has the section named by Bastion3Consts.ASM_NAME. It adds a database context
 * factory, the driver and its support types, the clients, and the protocol mappers.
 */
using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.bastion3.module.api;
using dralaria.driver.bastion3.module.consts;
using dralaria.driver.bastion3.module.protocolmapper;
using dralaria.driver.bastion3.module.services.repository;
using dralaria.lib.driver;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.bastion3.module.services;

public class Bastion3Di : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetSection(Bastion3Consts.ASM_NAME).Exists())
            return;
        CommonServices.AddDbContextFactory<Bastion3Context>(services, config);

        services.AddTransient<IUnitFactory, Bastion3Factory>();
        // Scoped, like the repository and connection manager, so one instance serves a whole
        // scope, while transient types are built anew on each resolve.
        services.AddScoped<IDeviceController, Bastion3Driver>();
        services.AddScoped<IBastion3Repository, Bastion3Repository>();
        services.AddTransient<IBastion3Api, Bastion3Api>();

        services.AddScoped<IBastionConnectionManager, BastionConnectionManager>();
        // Registered by concrete type only, so it is resolved as BastionCardApi itself.
        services.AddTransient<BastionCardApi>();
        services.AddTransient<IFactoryDataProcessor, Bastion3DPFactory>();
        services.AddTransient<IBastionConfigClient, BastionConfigClient>();
        services.AddTransient<IBastionDeviceClient, BastionDeviceClient>();
        services.AddTransient<IBastionUpdateDataClient, BastionUpdateDataClient>();
        services.AddTransient<IBastionEventClient, BastionEventClient>();
        // All three mappers share one service type: IEnumerable<IProtocolMapper> yields them in
        // this order, and a single IProtocolMapper yields the last.
        services.AddSingleton<IProtocolMapper, ElsysProtocolMapper>();
        services.AddSingleton<IProtocolMapper, ZaryaProtocolMapper>();
        services.AddSingleton<IProtocolMapper, PunktirProtocolMapper>();
        services.AddSingleton<IMapperFactory, MapperFactory>();
    }
}
