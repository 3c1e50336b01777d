/*
 * Abstracts storage for Modbus slave devices and their holding registers. It offers device lookup
 * by id or by expression predicate, device update, removal and streaming, and holding-register
 * writes, deletes, clears and value reads.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.modbus_slave.module.services.repository;

public interface IModbusSlaveRepository : IDisposable
{
    ValueTask<ModbusSlaveDbDevice> GetDevice(
      string id,
      CancellationToken token);

    ValueTask<ModbusSlaveDbDevice> GetDevice(
        Expression<Func<ModbusSlaveDbDevice, bool>> predicate, CancellationToken token);

    ValueTask UpdateDevice(
      ModbusSlaveDbDevice device,
      CancellationToken token);

    ValueTask RemoveDevice(string id, CancellationToken token);

    IAsyncEnumerable<ModbusSlaveDbDevice> GetDevices(
        CancellationToken token);

    /// <summary>
    /// An optional oldAddress may be given with the register, and ModbusSlaveService never passes
    /// one.
    /// </summary>
    Task UpdateHoldingRegister(ModbusSlaveDbHoldingRegister register, CancellationToken token, int? oldAddress = null);
    Task DeleteHoldingRegisterAsync(string deviceId, int address, CancellationToken token);
    Task ClearRegistersByDeviceId(string deviceId, CancellationToken token);
    /// <summary>
    /// Looks up the register by device address rather than device id and returns its signed 16-bit
    /// value.
    /// </summary>
    Task<short> GetHoldingRegisterValue(int deviceAddress, int address, CancellationToken token);
}
