using dralaria.driver.modbus.module.api.interfaces;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.interfaces;
using dralaria.driver.modbus.module.services;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace dralaria.driver.modbus.module;

/// <summary>
/// Registers the driver's options, services and MediatR handlers. TryAdd* adds a service type
/// only if nothing is registered for it yet, so earlier host registrations take precedence.
/// </summary>
public class ModbusDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetSection(Driver.ASM).Exists()) return;

        //module settings 
        services.Configure<ModbusOptions>(opt =>
        {
            // This bind runs when the options are first built, not at registration time, so it
            // uses the configuration current at that point.
            config.GetSection("dralaria.driver.modbus").Bind(opt);
        });


        //service deps
        services.AddScoped<IDeviceController, ModbusDriver>()
            .AddTransient<IUnitFactory, ModbusFactory>();

        //config observable
        services.TryAddSingleton<IConfigurationChangesObservable, ConfigurationChangesObservable>();

        //api factory
        services.TryAddTransient<IModbusApiFactory, ModbusApiFactory>();
        services.TryAddSingleton<NModbus.IModbusLogger, ModbusLogger>();

        //mediatr
        services.AddMediatR(cfg => {
            // Scans this assembly for handlers: the register commands the driver sends.
            cfg.RegisterServicesFromAssemblyContaining<ModbusDi>();
            });
    }
}
