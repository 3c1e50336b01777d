/*
 * Stores Modbus slave devices and their holding registers through Entity Framework Core, creating
 * a new context from the factory at the start of each call and disposing it in that call's finally
 * block. Most methods take a one-permit semaphore, so these writes and lookups run one at a time
 * within this instance; GetDevices and GetHoldingRegisterValue skip it. The semaphore is released
 * by the disposable from Defer.Make when its using scope ends. UpdateDevice inserts or updates a
 * device by Id, removing any other device that holds the same Address.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using dralaria.driver.modbus_slave.module.consts;
using dralaria.lib.driver.utility;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.modbus_slave.module.services.repository;

internal sealed class ModbusSlaveRepository: IModbusSlaveRepository, IDisposable
{
    public ModbusSlaveRepository(ILogger<ModbusSlaveRepository> logger, IDbContextFactory<ModbusSlaveDbContext> contextFactory)
    {
        _logger = logger;
        _contextFactory = contextFactory;
    }

    public async ValueTask<ModbusSlaveDbDevice?> GetDevice(string id, CancellationToken token)
    {
        ModbusSlaveDbContext context = _contextFactory.CreateDbContext();
        try
        {
            _logger.LogDebug(Constants.LogId, "Slave repository getting device {0}", id);
            // The semaphore is awaited after the context exists, so a cancelled wait still
            // disposes the context in finally, and no release is scheduled for a permit that was
            // never taken.
            await _semaphore.WaitAsync(token);
            using IDisposable defer = Defer.Make(() => _semaphore.Release());
            // Holding registers are loaded eagerly with the device; the result is null when no
            // device has this Id.
            return await context.ModbusSlaveDevices
                .Include(d => d.HoldingRegisters)
                .FirstOrDefaultAsync(d => d.Id == id, token);
        }
        finally
        {
            context?.Dispose();
        }
    }

    /// <summary>
    /// The caller's predicate picks the first match with no ordering, so if several devices match,
    /// which one comes back is not fixed by this code.
    /// </summary>
    public async ValueTask<ModbusSlaveDbDevice?> GetDevice(Expression<Func<ModbusSlaveDbDevice, bool>> predicate, CancellationToken token)
    {
        ModbusSlaveDbContext context = _contextFactory.CreateDbContext();
        try
        {
            await _semaphore.WaitAsync(token);
            using IDisposable defer = Defer.Make(() => _semaphore.Release());
            return await context.ModbusSlaveDevices
                .Include(d => d.HoldingRegisters)
                .FirstOrDefaultAsync(predicate, token);
        }
        finally
        {
            context?.Dispose();
        }
    }

    public async ValueTask UpdateDevice(ModbusSlaveDbDevice device, CancellationToken token)
    {
        ModbusSlaveDbContext context = _contextFactory.CreateDbContext();
        try
        {
            _logger.LogDebug(Constants.LogId, "Slave repository updating device {0}", device);
            await _semaphore.WaitAsync(token);
            using IDisposable defer = Defer.Make(() => _semaphore.Release());

            // Matches by Id or by the new Address. Sorting descending on the boolean puts the row
            // whose Id matches first. Example: device "a" with Address 1 is saved with Address 2
            // while "b" holds 2; both rows match, and "a" is chosen.
            ModbusSlaveDbDevice? existingDevice = await context.ModbusSlaveDevices
                .Include(d => d.HoldingRegisters)
                .OrderByDescending(d => d.Id == device.Id)
                .FirstOrDefaultAsync(d => d.Id == device.Id || (device.Address != null && d.Address == device.Address), token);

            if (existingDevice is not null)
            {
                // Same Id found: only Address is copied onto the stored row, so other incoming
                // fields and registers are not applied.
                if (existingDevice.Id == device.Id)
                {
                    // The null check inside the query makes a null Address match nothing, so a
                    // device may drop its address without removing others.
                    ModbusSlaveDbDevice? addressHolder = await context.ModbusSlaveDevices
                        .Include(d => d.HoldingRegisters)
                        .FirstOrDefaultAsync(d => d.Id != device.Id && device.Address != null && d.Address == device.Address, token);
                    if (addressHolder is not null)
                    {
                        context.Remove(addressHolder);
                    }
                    existingDevice.Address = device.Address;
                }
                else
                {
                    // No row has this Id but another device holds the Address. That device is
                    // replaced by a copy of the incoming one, so the caller's instance is not
                    // tracked by this context.
                    context.Remove(existingDevice);
                    await context.AddAsync(device with {}, token);
                }
            }
            else
            {
                await context.AddAsync(device with{}, token);
            }

            // Removals, address changes and inserts are committed together in one save.
            await context.SaveChangesAsync(token);
        }
        finally
        {
            context?.Dispose();
        }
    }

    public async ValueTask RemoveDevice(string id, CancellationToken token)
    {
        ModbusSlaveDbContext context = _contextFactory.CreateDbContext();
        try
        {
            await _semaphore.WaitAsync(token);
            using IDisposable defer = Defer.Make(() => _semaphore.Release());
            // Looks the device up by key value; a missing device is only logged, not treated as an
            // error.
            ModbusSlaveDbDevice? device = await context.ModbusSlaveDevices.FindAsync([id], token);
            if (device is null)
            {
                _logger.LogWarning(Constants.LogId, "Device with ID {0} not found", id);
                return;
            }
            context.ModbusSlaveDevices.Remove(device);
            await context.SaveChangesAsync(token);
            _logger.LogDebug(Constants.LogId, "Device removed: {0}", device);
        }
        finally
        {
            context?.Dispose();
        }
    }

    /// <summary>
    /// Takes no semaphore. The context stays open while the caller enumerates and is disposed when
    /// enumeration finishes or the enumerator is disposed. Returned entities are tracked by that
    /// context.
    /// </summary>
    public async IAsyncEnumerable<ModbusSlaveDbDevice> GetDevices([EnumeratorCancellation] CancellationToken token)
    {
        ModbusSlaveDbContext context = _contextFactory.CreateDbContext();
        try
        {
            _logger.LogDebug(Constants.LogId, "Slave repository getting all devices");
            await foreach (ModbusSlaveDbDevice modbusSlaveDevice in context.ModbusSlaveDevices.Include(d => d.HoldingRegisters).AsAsyncEnumerable().WithCancellation(token))
            {
                yield return modbusSlaveDevice;
            }
        }
        finally
        {
            context?.Dispose();
        }
    }

    /// <summary>
    /// Returns 0 when no register matches, which cannot be told apart from a stored zero. Matches
    /// through the device's Address, not its Id.
    /// </summary>
    public async Task<short> GetHoldingRegisterValue(int deviceAddress, int address, CancellationToken token)
    {
        ModbusSlaveDbContext context = _contextFactory.CreateDbContext();
        try
        {
            return await context.ModbusSlaveHoldingRegisters.AsNoTracking()
                .Where(r => r.Device.Address == deviceAddress && r.Address == address)
                .Select(r => r.Value)
                .FirstOrDefaultAsync(token);
        }
        finally
        {
            context?.Dispose();
        }
    }

    public async Task UpdateHoldingRegister(ModbusSlaveDbHoldingRegister register, CancellationToken token, int? oldAddress = null)
    {
        ModbusSlaveDbContext context = _contextFactory.CreateDbContext();
        try
        {
            await _semaphore.WaitAsync(token);
            using IDisposable defer = Defer.Make(() => _semaphore.Release());
            // A given oldAddress moves a register. Example: oldAddress 10 with register.Address 12
            // changes the row at 10 to address 12 with the new value. If no row is found, the
            // register is added at 12.
            int searchAddress =  oldAddress ?? register.Address;
            ModbusSlaveDbHoldingRegister? existingRegister = await context.ModbusSlaveHoldingRegisters
                .FirstOrDefaultAsync(r => r.DeviceId == register.DeviceId && r.Address == searchAddress, token);
            if (existingRegister is not null)
            {
                existingRegister.Address = register.Address;
                existingRegister.Value = register.Value;
            }
            else
            {
                // A copy is inserted so the caller's record is not attached to this short-lived
                // context.
                await context.ModbusSlaveHoldingRegisters.AddAsync(register with {}, token);
            }
            await context.SaveChangesAsync(token);
        }
        finally
        {
            context?.Dispose();
        }
    }

    public async Task DeleteHoldingRegisterAsync(string deviceId, int address, CancellationToken token)
    {
        ModbusSlaveDbContext context = _contextFactory.CreateDbContext();
        try
        {
            await _semaphore.WaitAsync(token);
            using IDisposable defer = Defer.Make(() => _semaphore.Release());
            // A missing register is only logged as a warning, so deleting twice is harmless.
            ModbusSlaveDbHoldingRegister? existingRegister = await context.ModbusSlaveHoldingRegisters
                .FirstOrDefaultAsync(r => r.DeviceId == deviceId && r.Address == address, token);

            if (existingRegister is not null)
            {
                context.ModbusSlaveHoldingRegisters.Remove(existingRegister);
                await context.SaveChangesAsync(token);
                _logger.LogDebug(Constants.LogId, "Holding register removed: Device {0}, Address {1}", deviceId, address);
            }
            else
            {
                _logger.LogWarning(Constants.LogId, "Holding register not found for deletion: Device {0}, Address {1}", deviceId, address);
            }
        }
        finally
        {
            context?.Dispose();
        }
    } 
    public async Task ClearRegistersByDeviceId(string deviceId, CancellationToken token)
    {
        ModbusSlaveDbContext context = _contextFactory.CreateDbContext();
        try
        {
            await _semaphore.WaitAsync(token);
            using IDisposable defer = Defer.Make(() => _semaphore.Release());
            // ExecuteDeleteAsync deletes in the database in one statement, without loading or
            // tracking rows, so no SaveChangesAsync is needed.
            await context.ModbusSlaveHoldingRegisters
                .Where(r => r.DeviceId == deviceId)
                .ExecuteDeleteAsync(token);
        }
        finally
        {
            context?.Dispose();
        }
    }
    /// <summary>
    /// Only the semaphore is owned here; contexts are disposed per call, so calls still waiting on
    /// the semaphore must finish before disposal.
    /// </summary>
    public void Dispose()
    {
        _semaphore.Dispose();
    }
    private ILogger<ModbusSlaveRepository> _logger;
    private IDbContextFactory<ModbusSlaveDbContext> _contextFactory;
    /// <summary>
    /// A single permit makes each guarded method run alone within this instance.
    /// </summary>
    private readonly SemaphoreSlim _semaphore = new(1, 1);
}
