/*
 * Persists Modbus devices and units, creating a short-lived context from the injected factory in
 * each call. Single-item reads, both upserts and the removal share one SemaphoreSlim with a count
 * of one, so only one of them runs its query at a time on this instance; the two GetUnits streams
 * never take it. Single-item reads return with-copies instead of the tracked entities. Upserts
 * either copy selected fields onto the stored row or add a copy of the argument, then save.
 * Disposing the repository disposes the semaphore, so no call may follow it.
 */
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.interfaces;
using dralaria.lib.driver.utility;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.modbus.module.services
{
    internal sealed class ModbusRepository : IModbusRepository, IModbusUnitsRepository, IDisposable
    {
        private ILogger<ModbusRepository> _logger;
        private IDbContextFactory<ModbusDbContext> _dbContextFactory;
        
        /// <summary>
        /// A count of one makes this an async mutex. If WaitAsync is cancelled it throws before the
        /// release is handed to Defer.Make, so a cancelled wait never releases.
        /// </summary>
        private SemaphoreSlim _semaphore;
        
        public ModbusRepository(
            ILogger<ModbusRepository> logger, 
            IDbContextFactory<ModbusDbContext> contextFactory)
        {
            _logger = logger;
            _dbContextFactory = contextFactory;
            
            _semaphore = new SemaphoreSlim(1, 1);
        }

        public async ValueTask<ModbusDbDevice?> GetDevice(
            Guid id,
            CancellationToken token)
        {
            using var context = _dbContextFactory.CreateDbContext();
            _logger.LogDebug(Driver.LogId, "Modbus repository getting device {0}", id);

            await _semaphore.WaitAsync(token);
            using var defer = Defer.Make(() => _semaphore.Release());

            // FindAsync looks up by the DeviceGuid key configured in ModbusDbContext and yields
            // null when no row matches.
            var result = await context.ModbusDevices.FindAsync([id], token);

            // The with-copy is a separate shallow instance. The context is disposed on return, so
            // changes to the copy persist only by passing it to UpdateDevice.
            return result is not null 
                ? result with {}
                : null;
        }

        public async ValueTask<ModbusDbDevice?> GetDevice(
            Expression<Func<ModbusDbDevice, bool>> predicate,
            CancellationToken token)
        {
            using var context = _dbContextFactory.CreateDbContext();
            
            await _semaphore.WaitAsync(token);
            using var defer = Defer.Make(() => _semaphore.Release());
            // Without an ordering, the row picked when several match the predicate is not fixed.
            var result = await context.ModbusDevices.FirstOrDefaultAsync(predicate, token);

            if (result is not null)
            {
                _logger.LogDebug(Driver.LogId, "Modbus repository getting device {0}", result);
                
                return result with {};
            }
            
            return null;
        }

        public async ValueTask UpdateDevice(
            ModbusDbDevice dbDevice,
            CancellationToken token)
        {
            using var context = _dbContextFactory.CreateDbContext();
            _logger.LogDebug(Driver.LogId, "Modbus repository update device {0}", dbDevice);

            await _semaphore.WaitAsync(token);
            using var defer = Defer.Make(() => _semaphore.Release());

            // On an existing row only the five transport and connection fields are copied, so
            // other properties of dbDevice are ignored on update but kept on insert. A missing row
            // is added as a copy of the argument.
            var device = await context.ModbusDevices.FindAsync([dbDevice.DeviceGuid], token);

            if (device is not null)
            {
                device.ComTransportType = dbDevice.ComTransportType;
                device.ConnectionType = dbDevice.ConnectionType;
                device.IpAddress = dbDevice.IpAddress;
                device.Port = dbDevice.Port;
                device.ComPort = dbDevice.ComPort;
            }
            else
                await context.AddAsync(dbDevice with {}, token);

            // A single save writes either the tracked field changes or the new row.
            await context.SaveChangesAsync(token);
        }

        public async ValueTask<ModbusDbUnit?> GetUnit(
            string guid,
            CancellationToken token)
        {
            using var context = _dbContextFactory.CreateDbContext();
            _logger.LogDebug(Driver.LogId, "Modbus repository getting unit {0}", guid);

            await _semaphore.WaitAsync(token);
            using var defer = Defer.Make(() => _semaphore.Release());

            var result = await context.ModbusUnits
                .FirstOrDefaultAsync(x => x.Guid == guid, token);

            return result is not null 
                ? result with {}
                : null;
        }

        /// <summary>
        /// Streams all units without taking the semaphore, so it can overlap writes. The DbSet is
        /// enumerated synchronously despite the async signature. The context stays open until the
        /// consumer finishes or abandons the loop.
        /// </summary>
        public async IAsyncEnumerable<ModbusDbUnit> GetUnits(
            [System.Runtime.CompilerServices.EnumeratorCancellation] 
            CancellationToken token)
        {
            using var context = _dbContextFactory.CreateDbContext();
            _logger.LogDebug(Driver.LogId, "Modbus repository getting units");
            
            foreach (var unit in context.ModbusUnits)
            {
                // Cancellation ends the stream quietly; no exception reaches the consumer.
                if (token.IsCancellationRequested)
                    break;
                
                yield return unit;
            }
        }

        public async IAsyncEnumerable<ModbusDbUnit> GetUnits(
            Expression<Func<ModbusDbUnit, bool>> predicate,
            [System.Runtime.CompilerServices.EnumeratorCancellation] 
            CancellationToken token)
        {
            using var context = _dbContextFactory.CreateDbContext();
            _logger.LogDebug(Driver.LogId, "Modbus repository getting units");
            
            // The predicate is translated by the query provider. Rows are yielded as the context's
            // own instances, not the with-copies the single-item reads return.
            foreach (var unit in context.ModbusUnits.Where(predicate))
            {
                if (token.IsCancellationRequested)
                    break;
                
                yield return unit;
            }
        }
        
        public async ValueTask UpdateUnit(
            ModbusDbUnit unit,
            CancellationToken token)
        {
            using var context = _dbContextFactory.CreateDbContext();
            _logger.LogDebug(Driver.LogId, "Modbus repository update unit {0}", unit);

            await _semaphore.WaitAsync(token);
            using var defer = Defer.Make(() => _semaphore.Release());

            var dbUnit = await context.ModbusUnits
                .FirstOrDefaultAsync(x => x.Guid == unit.Guid, token);

            // An existing unit gets only ParentGuid and InternalType updated; its other fields are
            // set only by the first insert.
            if (dbUnit is not null)
            {
                dbUnit.ParentGuid = unit.ParentGuid;
                dbUnit.InternalType = unit.InternalType;
            }
            else
                await context.AddAsync(unit with {}, token);

            await context.SaveChangesAsync(token);
        }

        public async ValueTask RemoveUnit(
            string guid,
            CancellationToken token)
        {
            using var context = _dbContextFactory.CreateDbContext();
            await _semaphore.WaitAsync(token);
            using var defer = Defer.Make(() => _semaphore.Release());
            
            var unit = await context.ModbusUnits
                .FirstOrDefaultAsync(x => x.Guid == guid, token);

            // An unknown guid logs a warning and returns without saving, and the caller gets no
            // signal.
            if (unit is null)
            {
                _logger.LogWarning(Driver.LogId, "{0} unit guid is not found", guid);
                return;
            }

            context.ModbusUnits.Remove(unit);
            await context.SaveChangesAsync(token);
            
            _logger.LogDebug(Driver.LogId, "Unit removed {0}", unit);
        }
        
        public void Dispose()
        {
            _semaphore.Dispose();
        }
    }
}
