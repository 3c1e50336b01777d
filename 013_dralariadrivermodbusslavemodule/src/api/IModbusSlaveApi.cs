/*
 * Declares the contract for a Modbus slave driver: it starts a listener that streams slave events,
 * and it manages the stored devices and their holding registers. The interface extends IDisposable
 * and also declares a DisposeAsync method of its own.
 */
using dralaria.driver.modbus_slave.module.services.repository;
using dralaria.driver.modbus_slave.module.transport;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.modbus_slave.module.api;

public interface IModbusSlaveApi : IDisposable
{
    IAsyncEnumerable<IModbusSlaveEvent> StartListeningAsync(
                                string ip,
                                int port,
                                CancellationToken token);
    ValueTask DisposeAsync();
    Task AddDeviceAsync(string unitId, string name, int address, CancellationToken token);
    Task<ModbusSlaveDbDevice> EnsureDeviceExistsAsync(string unitId, string name, CancellationToken token);
    Task AddRegisterAsync(string deviceId, string unitType, int address, CancellationToken token);
    Task<List<ModbusSlaveDbDevice>> GetAllDevicesAsync(CancellationToken token);
    /// <summary>
    /// The value is a signed 16-bit short, which matches the width of one Modbus register.
    /// </summary>
    Task UpdateHoldingRegisterAsync(string deviceId, int address, short value, CancellationToken token);
    Task RemoveRegisterAsync(string deviceId, int address, CancellationToken token);
    Task RemoveRegistersAsync(string deviceId, CancellationToken token);
}
