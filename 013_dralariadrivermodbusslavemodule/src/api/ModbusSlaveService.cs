/*
 * Implements the Modbus slave API. It hands all device and holding-register storage to an injected
 * repository. When listening starts, it builds a transport through an injected factory.
 * StartListeningAsync creates that transport from the given ip and port, the stored transport
 * logger and the same repository, then passes on every event from the transport's server stream.
 * The transport field is the only mutable state besides the disposed flag. It stays null until
 * enumeration begins, and both dispose methods release it under one shared flag.
 */
using dralaria.driver.modbus_slave.module.consts;
using dralaria.driver.modbus_slave.module.interfaces;
using dralaria.driver.modbus_slave.module.services.repository;
using dralaria.driver.modbus_slave.module.transport;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace dralaria.driver.modbus_slave.module.api;

internal class ModbusSlaveService : IModbusSlaveApi
{
    private readonly ILogger<ModbusSlaveService> _logger;
    /// <summary>
    /// The factory takes ip, port, transport logger and repository, in that order.
    /// </summary>
    private readonly Func<string, int, ILogger<ModbusSlaveTransport>, IModbusSlaveRepository, IModbusSlaveTransport> _transportFactory;
    private readonly IModbusSlaveRepository _repository;

    private ILogger<ModbusSlaveTransport> _transportLogger;
    private IModbusSlaveTransport _transport;
    private bool _disposed;

    public ModbusSlaveService(
        ILogger<ModbusSlaveService> logger,
        Func<string, int, ILogger<ModbusSlaveTransport>, IModbusSlaveRepository, IModbusSlaveTransport> transportFactory,
        ILogger<ModbusSlaveTransport> transportLogger,
        IModbusSlaveRepository repository)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _transportFactory = transportFactory ?? throw new ArgumentNullException();
        _transportLogger = transportLogger;
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    }

    public async Task AddDeviceAsync(string unitId, string name, int address, CancellationToken token)
    {
        // Builds a device record from unitId and address and writes it with UpdateDevice, the only
        // device write call this service makes.
        var device = new ModbusSlaveDbDevice { Id = unitId, Address = address };
        await _repository.UpdateDevice(device, token);
    }

    public async Task<ModbusSlaveDbDevice> EnsureDeviceExistsAsync(string unitId, string name, CancellationToken token)
    {
        // Looks the device up with a predicate on Id. When none is found, it writes a new record
        // holding only the Id and returns that same instance, so its Address keeps the type's
        // default.
        var device = await _repository.GetDevice(d => d.Id == unitId, token);
        if (device == null)
        {
            device = new ModbusSlaveDbDevice { Id = unitId };
            await _repository.UpdateDevice(device, token);
        }

        return device;
    }

    public async Task<List<ModbusSlaveDbDevice>> GetAllDevicesAsync(CancellationToken token)
    {
        var devices = new List<ModbusSlaveDbDevice>();
        // Copies the repository's async stream into a list, so the caller gets a finished snapshot
        // and the token cancels the enumeration.
        await foreach (var device in _repository.GetDevices(token))
            devices.Add(device);
        return devices;
    }

    public async Task AddRegisterAsync(string deviceId, string unitType, int address, CancellationToken token)
    {
        // Only the holding-register type constant is accepted, and a new register starts at value
        // 0. Any other unitType throws InvalidOperationException before the repository is touched.
        if (unitType == Constants.MODBUS_SLAVE_HOLDING_REGISTER)
        {
            var holdingRegister = new ModbusSlaveDbHoldingRegister { DeviceId = deviceId, Address = address, Value = 0 };
            await _repository.UpdateHoldingRegister(holdingRegister, token);
        }
        else
        {
            throw new InvalidOperationException($"Unsupported register type: {unitType}");
        }
    }

    public async Task UpdateHoldingRegisterAsync(string deviceId, int address, short value, CancellationToken token)
    {
        var holdingRegister = new ModbusSlaveDbHoldingRegister
        {
            DeviceId = deviceId,
            Address = address,
            Value = value
        };
        // Uses the same UpdateHoldingRegister call as AddRegisterAsync and passes no oldAddress.
        // For example, deviceId "d1", address 40 and value -5 send a record of d1, 40, -5.
        await _repository.UpdateHoldingRegister(holdingRegister, token);
    }

    public async Task RemoveRegisterAsync(string deviceId, int address, CancellationToken token)
    {
        await _repository.DeleteHoldingRegisterAsync(deviceId, address, token);
    }

    public async Task RemoveRegistersAsync(string deviceId, CancellationToken token)
    {
        await _repository.ClearRegistersByDeviceId(deviceId, token);
    }

    /// <summary>
    /// This is an async iterator, so nothing here runs until the caller starts enumerating,
    /// including transport creation. EnumeratorCancellation lets a token given through
    /// WithCancellation also reach StartServerAsync.
    /// </summary>
    public async IAsyncEnumerable<IModbusSlaveEvent> StartListeningAsync(
                                string ip,
                                int port,
                                [EnumeratorCancellation] CancellationToken token)
    {
        _transport = _transportFactory(ip, port, _transportLogger, _repository);

        _logger.LogInformation(Constants.LogId, "Starting ModbusSlave server...");

        await foreach (var e in _transport.StartServerAsync(token).ConfigureAwait(false))
        {
            yield return e;
        }
    }

    // IDisposable implementation
    public void Dispose()
    {
        // The flag is shared with DisposeAsync, so whichever method runs first releases the
        // transport and later calls return at once. A transport that was never created is skipped.
        if (_disposed)
            return;

        _disposed = true;
        _transport?.Dispose();
    }

    // IAsyncDisposable implementation  
    public async ValueTask DisposeAsync()
    {
        if (_disposed)
            return;

        _disposed = true;
        // Uses asynchronous disposal when the transport supports it and falls back to Dispose
        // otherwise.
        if (_transport is IAsyncDisposable asyncDisposable)
        {
            await asyncDisposable.DisposeAsync().ConfigureAwait(false);
        }
        else
        {
            _transport?.Dispose();
        }
    }
}
