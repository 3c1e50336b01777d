/*
 * Adds the driver's services to the container only when its configuration section exists. It
 * registers a split database context factory, then the device controller, factories, repository,
 * API, client, data-processor factory, person import listener and keyed action handlers. Finally,
 * it binds the options from that same section.
 */
using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.beltano.handlers;
using dralaria.driver.beltano.module.api;
using dralaria.driver.beltano.module.client;
using dralaria.driver.beltano.module.listeners;
using dralaria.driver.beltano.module.repository;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.beltano.module.service;

/// <summary>
/// Wires the door-control driver into the host container, binding its options from the
/// "dralaria.driver.beltano" configuration section.
/// </summary>
public class BeltanoDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetSection("dralaria.driver.beltano").Exists())
            return;
        // The context factory receives the same section key as the presence check and the options
        // binding.
        CommonServices.AddSplitDbContextFactory<BeltanoContext>("dralaria.driver.beltano", services, config);
        // The driver is scoped, so one controller instance serves a whole scope, while the other
        // unkeyed services are transient and built anew on each resolve.
        services
            .AddScoped<IDeviceController, BeltanoDriver>()
            .AddTransient<IUnitFactory, BeltanoFactory>()
            .AddTransient<IBeltanoRepository, BeltanoRepository>()
            .AddTransient<IBeltanoApi, BeltanoApi>()
            .AddTransient<IBeltanoClient, BeltanoClient>()
            .AddTransient<IFactoryDataProcessor, BeltanoDPFactory>()
            .AddTransient<IDataListener<Person>, BeltanoPersonImportListener>()
            .AddKeyedScoped<IRusgardActionHandler, BeltanoControllerActionHandler>("BeltanoObjectCanController")
            .AddKeyedScoped<IRusgardActionHandler, BeltanoControllerActionHandler>("BeltanoObjectLanController")
            .AddKeyedScoped<IRusgardActionHandler, BeltanoControllerActionHandler>("BeltanoObjectVirtualController")
            .AddKeyedScoped<IRusgardActionHandler, BeltanoDoorActionHandler>("BeltanoObjectDoor")
            .AddKeyedScoped<IRusgardActionHandler, BeltanoFaceTerminalActionHandler>("BeltanoObjectFaceTerminal")
            .Configure<BeltanoOptions>(delegate (BeltanoOptions opt)
            {
                // The configuration captured here is read when the options are first resolved, not
                // while services are being registered.
                config.GetSection("dralaria.driver.beltano").Bind(opt);
            });
    }
}
