/*
 * Wires up the Modbus slave driver: its database context factory, the driver, unit factory and
 * API, one shared repository and change source, and a factory delegate for transports.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.modbus_slave.module.api;
using dralaria.driver.modbus_slave.module.consts;
using dralaria.driver.modbus_slave.module.interfaces;
using dralaria.driver.modbus_slave.module.services.repository;
using dralaria.driver.modbus_slave.module.transport;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.modbus_slave.module.services;

public class ModbusSlaveDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetChildren().Any(x => x.Key == Constants.ASM)) return;

        CommonServices.AddDbContextFactory<ModbusSlaveDbContext>(services, config);
        // One repository and one change source, so the driver and each API share their lock.
        services.AddScoped<IDeviceController, ModbusSlaveDriver>()
            .AddTransient<IUnitFactory, ModbusSlaveFactory>()
            .AddTransient<IModbusSlaveApi, ModbusSlaveService>()
            .AddSingleton<IModbusSlaveRepository, ModbusSlaveRepository>()
            .AddSingleton<IModbusSlaveConfigurationChangesObservable, ModbusSlaveConfigurationChangesObservable>()
            .AddSingleton<Func<string, int, ILogger<ModbusSlaveTransport>, IModbusSlaveRepository, IModbusSlaveTransport>>(
                (ip, port, logger, repository) => new ModbusSlaveTransport(ip, port, logger, repository));
    }
}
