/*
 * Wraps an NModbus master in read and write calls that return results instead of throwing. The
 * constructor builds the master from the root settings and copies the transport retry and timeout
 * options onto it. Each read or write starts the library request without a token and races it
 * against the caller's token through whenAny. Handled library errors are logged and turned into a
 * failed ApiResult. A one-slot semaphore handed out by GetControl serialises access, but the
 * operations do not take it themselves, so callers hold the returned handle around a request.
 */
using NModbus;
using dralaria.driver.modbus.module.api.interfaces;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.extensions;
using dralaria.lib.driver.utility;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.IO;

namespace dralaria.driver.modbus.module.api.impl;

internal sealed class ModbusApi : IModbusApi
{
    private readonly ILogger _logger;
    private readonly IModbusMaster _modbusMaster;
    /// <summary>
    /// Single-slot semaphore, so at most one GetControl caller holds control at a time, until that
    /// caller disposes its handle.
    /// </summary>
    private SemaphoreSlim _semaphoreSlim = new(1, 1);

    public ModbusApi(RootSettings rootSettings, ModbusFactory modbusFactory, IOptions<ModbusOptions> options, ILogger logger)
    {
        _logger = logger;
        _modbusMaster = modbusFactory.CreateMaster(rootSettings);
        // The option values are copied once here, so later changes to the options object do not
        // reach this master's transport.
        _modbusMaster.Transport.RetryOnOldResponseThreshold = options.Value.RetryOnOldResponseThreshold;
        _modbusMaster.Transport.ReadTimeout = options.Value.ReadTimeout;
        _modbusMaster.Transport.WriteTimeout = options.Value.WriteTimeout;
        _modbusMaster.Transport.Retries = options.Value.RequestRetries;
        _modbusMaster.Transport.WaitToRetryMilliseconds = options.Value.WaitToRetryMilliseconds;
    }

    public async ValueTask<IDisposable> GetControl(bool priority = false, CancellationToken token = default)
    {
        // A non-priority caller yields first so its continuation is queued, which gives a priority
        // caller (it skips the yield) a chance to reach WaitAsync first. If the token is cancelled
        // while waiting, WaitAsync throws and no slot is taken, so there is nothing to release.
        if (!priority) await Task.Yield();
        await _semaphoreSlim.WaitAsync(token);
        // Callers must dispose this handle, typically with using, or every later GetControl call
        // waits indefinitely.
        return Defer.Make(() => _semaphoreSlim.Release());
    }

    public async Task<ApiResult<bool[]>> ReadCoilRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints, CancellationToken token)
    {
        try
        {
            // The library call receives no token; cancellation is handled only by the race below.
            // For example ReadCoilRegisters(1, 10, 4) asks unit 1 for four coils starting at
            // address 10 and yields a success result holding those four values.
            var coilRegisters = _modbusMaster.ReadCoilsAsync(slaveAddress, startAddress, numberOfPoints);
            // The second await only unwraps a task already known to be finished; if that task
            // faulted, its exception is rethrown here and reaches the catch clauses. When the
            // token wins instead, a failed result with an empty array is returned rather than an
            // exception.
            return await whenAny(coilRegisters, token) == coilRegisters
                   ? new ApiResult<bool[]>(true, await coilRegisters)
                   : new ApiResult<bool[]>(false, Array.Empty<bool>(), "Failed to read coils");
        }
        catch (SlaveException e) when (e.SlaveExceptionCode == 2) // ILLEGAL_DATA_ADDRESS
        {
            // Only slave exception code 2 becomes a failed result; any other slave exception code
            // propagates to the caller. The empty data keeps the same failure shape as the
            // cancelled branch.
            _logger.LogWarning(Driver.LogId, e, "Failed to read coils. DeviceId: {0}. Address: {1}. Count: {2}", slaveAddress, startAddress, numberOfPoints);
            return new ApiResult<bool[]>(false, Array.Empty<bool>(), "Failed to read coils");
        }
        catch (IOException e)
        {
            // Transport I/O errors are logged with the request parameters and reported as a failed
            // result as well.
            _logger.LogWarning(Driver.LogId, e, "Failed to read coils. DeviceId: {0}. Address: {1}. Count: {2}", slaveAddress, startAddress, numberOfPoints);
            return new ApiResult<bool[]>(false, Array.Empty<bool>(), "Failed to read coils");
        }
    }
    public async Task<ApiResult<ushort[]>> ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints, CancellationToken token)
    {
        try
        {
            // Same race and error handling as ReadCoilRegisters, applied to input registers.
            var inputRegisters = _modbusMaster.ReadInputRegistersAsync(slaveAddress, startAddress, numberOfPoints);
            return await whenAny(inputRegisters, token) == inputRegisters
                   ? new ApiResult<ushort[]>(true, await inputRegisters)
                   : new ApiResult<ushort[]>(false, Array.Empty<ushort>(), "Failed to read inputs");
        }
        catch (SlaveException e) when (e.SlaveExceptionCode == 2) // ILLEGAL_DATA_ADDRESS
        {
            _logger.LogWarning(Driver.LogId, e, "Failed to read inputs. DeviceId: {0}. Address: {1}. Count: {2}", slaveAddress, startAddress, numberOfPoints);
            return new ApiResult<ushort[]>(false, Array.Empty<ushort>(), "Failed to read inputs");
        }
        catch (IOException e)
        {
            _logger.LogWarning(Driver.LogId, e, "Failed to read inputs. DeviceId: {0}. Address: {1}. Count: {2}", slaveAddress, startAddress, numberOfPoints);
            return new ApiResult<ushort[]>(false, Array.Empty<ushort>(), "Failed to read inputs");
        }
    }

    public async Task<ApiResult<bool[]>> ReadDiscreteInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints, CancellationToken token)
    {
        try
        {
            // Same pattern for discrete inputs, which come back as booleans like coils.
            var discreteInputRegisters = _modbusMaster.ReadInputsAsync(slaveAddress, startAddress, numberOfPoints);
            return await whenAny(discreteInputRegisters, token) == discreteInputRegisters
                   ? new ApiResult<bool[]>(true, await discreteInputRegisters)
                   : new ApiResult<bool[]>(false, Array.Empty<bool>(), "Failed to read discrete inputs");
        }
        catch (SlaveException e) when (e.SlaveExceptionCode == 2) // ILLEGAL_DATA_ADDRESS
        {
            _logger.LogWarning(Driver.LogId, e, "Failed to read discrete inputs. DeviceId: {0}. Address: {1}. Count: {2}", slaveAddress, startAddress, numberOfPoints);
            return new ApiResult<bool[]>(false, Array.Empty<bool>(), "Failed to read discrete inputs");
        }
        catch (IOException e)
        {
            _logger.LogWarning(Driver.LogId, e, "Failed to read discrete inputs. DeviceId: {0}. Address: {1}. Count: {2}", slaveAddress, startAddress, numberOfPoints);
            return new ApiResult<bool[]>(false, Array.Empty<bool>(), "Failed to read discrete inputs");
        }
    }

    public async Task<ApiResult<ushort[]>> ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints, CancellationToken token)
    {
        try
        {
            // Same pattern for holding registers.
            var holdingRegisters = _modbusMaster.ReadHoldingRegistersAsync(slaveAddress, startAddress, numberOfPoints);
            return await whenAny(holdingRegisters, token) == holdingRegisters
                   ? new ApiResult<ushort[]>(true, await holdingRegisters)
                   : new ApiResult<ushort[]>(false, Array.Empty<ushort>(), "Failed to read holdings");
        }
        catch (SlaveException e) when (e.SlaveExceptionCode == 2) // ILLEGAL_DATA_ADDRESS
        {
            _logger.LogWarning(Driver.LogId, e, "Failed to read holdings. DeviceId: {0}. Address: {1}. Count: {2}", slaveAddress, startAddress, numberOfPoints);
            return new ApiResult<ushort[]>(false, Array.Empty<ushort>(), "Failed to read holdings");
        }
        catch (IOException e)
        {
            _logger.LogWarning(Driver.LogId, e, "Failed to read holdings. DeviceId: {0}. Address: {1}. Count: {2}", slaveAddress, startAddress, numberOfPoints);
            return new ApiResult<ushort[]>(false, Array.Empty<ushort>(), "Failed to read holdings");
        }
    }

    public async Task<ApiResult> WriteCoilRegisters(byte slaveAddress, ushort startAddress, bool[] data, CancellationToken token)
    {
        try
        {
            // Writes catch only IOException, so a slave exception of any code propagates to the
            // caller.
            var writeCoils = _modbusMaster.WriteMultipleCoilsAsync(slaveAddress, startAddress, data);
            return await whenAny(writeCoils, token) == writeCoils
                   ? new ApiResult(true)
                   : new ApiResult(false, "Failed to write coil registers");
        }
        catch (IOException e)
        {
            // The check skips building the joined data string when warnings are off; for data
            // [true, false] the logged text is True,False.
            if (_logger.IsEnabled(LogLevel.Warning))
            {
                var dataString = string.Join(',', data.Select(x => x.ToString()));
                _logger.LogWarning(Driver.LogId, e, "Failed to write coil registers. DeviceId: {0}. Address: {1}. Data: [{2}]",
                                   slaveAddress, startAddress, dataString);
            }
            return new ApiResult(false, "Failed to write coil registers");
        }
    }

    public async Task<ApiResult> WriteHoldingRegisters(byte slaveAddress, ushort startAddress, ushort[] data, CancellationToken token)
    {
        try
        {
            // Same race and IOException handling as WriteCoilRegisters, applied to holding
            // registers.
            var writeHoldings = _modbusMaster.WriteMultipleRegistersAsync(slaveAddress, startAddress, data);
            return await whenAny(writeHoldings, token) == writeHoldings
                   ? new ApiResult(true)
                   : new ApiResult(false, "Failed to write holding registers");
        }
        catch (IOException e)
        {
            if (_logger.IsEnabled(LogLevel.Warning))
            {
                var dataString = string.Join(',', data.Select(x => x.ToString()));
                _logger.LogWarning(Driver.LogId, e, "Failed to write holding registers. DeviceId: {0}. Address: {1}. Data: [{2}]",
                                   slaveAddress, startAddress, dataString);
            }
            return new ApiResult(false, "Failed to write holding registers");
        }
    }

    /// <summary>
    /// An infinite delay that completes, as cancelled, only when the token is cancelled; it stands
    /// for the token's side of the race.
    /// </summary>
    private static Task wait(CancellationToken token) => Task.Delay(-1, token);

    /// <summary>
    /// Waits for the request or the token. The inner wait is ended once either one completes.
    /// </summary>
    private static async Task<Task> whenAny(Task request, CancellationToken token)
    {
        // The linked source lets the delay be stopped below without cancelling the caller's token,
        // while a cancellation of the caller's token still ends the delay.
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        var winner = await Task.WhenAny(request, wait(cts.Token));
        // When the request wins, this ends the otherwise endless delay so it does not stay
        // pending.
        cts.Cancel();
        // The winning task itself is returned so callers can compare it by reference with their
        // request task.
        return winner;
    }

    public void Dispose()
    {
        // Call this only after every GetControl handle has been released, because a disposed
        // SemaphoreSlim throws on further waits or releases.
        _semaphoreSlim.Dispose();
        _modbusMaster.Dispose();
    }
}
