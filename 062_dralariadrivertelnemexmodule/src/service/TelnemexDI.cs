using System;
using dralaria.driver.telnemex.module.api;
using dralaria.driver.telnemex.module.consts;
using dralaria.driver.telnemex.module.models.api_models;
using dralaria.lib.data_titrator.service;
using dralaria.lib.data_titrator.service.impl;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.telnemex.module.service;

public class TelnemexDI : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        if (!config.GetSection(TelnemexConsts.ASM_NAME).Exists())
            return;
        // The controller is scoped, one per scope, while the factory, API and titrator are
        // transient, new on each resolve.
        services.AddScoped<IDeviceController, TelnemexDriver>()
            .AddTransient<IUnitFactory, TelnemexFactory>()
            .AddTransient<ITelnemexApi, TelnemexApi>()
            .AddTransient<IDataTitrator, DataTitrator>();
        // The factory is a singleton and the lambda ignores the provider, so each call builds a
        // new TelnemexClient from the given settings; the container never disposes these clients.
        services.AddSingleton<Func<ConnectionSettings, TelnemexClient>>((s) =>
        {
            return (ConnectionSettings connectionSettings) =>
            {
                return new TelnemexClient(connectionSettings);
            };
        });
    }
}
