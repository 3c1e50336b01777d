/*
 * Declares the device operations used over one Modbus connection, and a factory that builds them.
 * Reads return value arrays wrapped in ApiResult<T>; writes return a non-generic ApiResult.
 */
using NModbus;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.interfaces;
using dralaria.primitives.poco.interfaces;
using System.Threading.Channels;

namespace dralaria.driver.modbus.module.api.interfaces;

public interface IModbusApi : IDisposable
{
    /// <summary>
    /// Takes a priority flag and a token and hands back an IDisposable for the caller to dispose
    /// when done.
    /// </summary>
    ValueTask<IDisposable> GetControl(bool priority, CancellationToken token);

    /// <summary>
    /// numberOfPoints is how many values to read, starting at startAddress, from the device at
    /// slaveAddress.
    /// </summary>
    Task<ApiResult<bool[]>> ReadCoilRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints, CancellationToken token);

    Task<ApiResult<bool[]>> ReadDiscreteInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints, CancellationToken token);

    Task<ApiResult<ushort[]>> ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints, CancellationToken token);

    Task<ApiResult<ushort[]>> ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints, CancellationToken token);

    Task<ApiResult> WriteCoilRegisters(byte slaveAddress, ushort startAddress, bool[] data, CancellationToken token);

    Task<ApiResult> WriteHoldingRegisters(byte slaveAddress, ushort startAddress, ushort[] data, CancellationToken token);
}

public interface IModbusApiFactory : IDisposable
{
    IModbusApi GetModbusApi(RootSettings rootSettings);

    /// <summary>
    /// Needs an existing IModbusApi, such as one from GetModbusApi, plus the root unit and a token.
    /// </summary>
    IEventApi GetEventApi(IModbusApi modbusApi, IUnit root, CancellationToken token);
}
