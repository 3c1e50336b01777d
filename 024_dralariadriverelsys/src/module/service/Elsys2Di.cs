/*
 * Registers the Elsys driver's services only when the configuration holds the driver's section;
 * otherwise the method returns having registered nothing. Once past that check, it wires database
 * access, bound options, the API and unit factories, a typed HTTP client for ElsysApi, the scoped
 * driver and repository, MediatR handlers and two pipelines.
 */
using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.elsys.module.service.extensions;
using dralaria.driver.elsys.module.api;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consumer;
using dralaria.driver.elsys.module.consumer.pipeline;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.service.db;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.elsys.module.service;

public class Elsys2Di : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // The host offers the driver only when its settings hold the module's section.
        if (!config.GetSection(DriverConstants.ASMNAME).Exists())
            return;
        // The database context factory and the options both read the "dralaria.driver.elsys"
        // configuration section.
        CommonServices.AddSplitDbContextFactory<ElsysContext>("dralaria.driver.elsys", services, config);
        // Options binding is deferred, so the section is read when ElsysOptions is first resolved,
        // not at registration time.
        services.Configure<ElsysOptions>(opt => config.GetSection("dralaria.driver.elsys").Bind(opt));
        services.AddTransient<IElsysApiFactory, ElsysApiFactory>();
        services.AddTransient<IUnitFactory, Elsys2Factory>();
        // ElsysDriver resolves ElsysApi from the provider on each connection attempt, so this
        // typed-client registration is what makes that lookup succeed.
        services.AddHttpClient<ElsysApi>();
        services.AddTransient<IFactoryDataProcessor, Elsys2DPFactory>();

        // Scoped, so each DI scope gets its own driver and repository instance.
        services.AddScoped<IDeviceController, ElsysDriver>();
        services.AddScoped<IElsysRepository, ElsysRepository>();
        // Handlers are discovered by scanning the assembly that contains ElsysDriver.
        services.AddMediatR(cfg => 
            cfg.RegisterServicesFromAssemblyContaining<ElsysDriver>());

        services.AddApiResiliencePipeline(config);
        services.AddAcsPipeline();

    }
}
