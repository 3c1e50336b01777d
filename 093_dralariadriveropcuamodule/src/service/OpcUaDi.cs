using dralaria.driver.opc.ua.module.api;
using dralaria.driver.opc.ua.module.consts;
using dralaria.driver.opc.ua.module.interfaces;
using dralaria.driver.opc.ua.module.models;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.opc.ua.module.service;

/// <summary>
/// Registers the OPC UA driver services; the options bind from the "dralaria.driver.opc.ua"
/// configuration section.
/// </summary>
public class OpcUaDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetChildren().Any(x => x.Key == DriverConsts.ASM)) return;

        // The bind runs lazily when options are first resolved, so configuration changes made
        // before that point are seen.
        services.Configure<OpcUaOptions>(opt =>
        {
            config.GetSection("dralaria.driver.opc.ua").Bind(opt);
            return;
        });

        // The controller is one per scope, while the factory, client and API get a new instance on
        // each resolve.
        services.AddScoped<IDeviceController, OpcUaDriver>()
            .AddTransient<IUnitFactory, OpcUaFactory>()
            .AddTransient<IOpcUaClient, OpcUaClient>()
            .AddTransient<IOpcUaApi, OpcUaApi>();
    }
}
