/*
 * Stores one row per Rubicon device, keyed by its Guid string, holding an Id and the last event
 * and state numbers. Every method first takes a single-permit SemaphoreSlim, so calls on one
 * repository instance run one at a time. Each call then creates its own DbContext from the factory
 * and disposes it when done. Reads use AsNoTracking, so the devices they return are detached from
 * any context; updates load a tracked row, change it and save.
 */
using dralaria.driver.adapter;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Linq.Expressions;

namespace dralaria.driver.rubicon.module
{
    public class RubiconRepository : IRubiconRepository
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Created with one permit and a maximum of one, so it acts as an async lock around every
        /// database call.
        /// </summary>
        private readonly SemaphoreSlim _slim;

        /// <summary>
        /// Each method asks the factory for a fresh context, so no context is shared across calls.
        /// </summary>
        private readonly IDbContextFactory<RubiconContext> _factory;

        public RubiconRepository(
            ILogger<RubiconRepository> logger,
            IDbContextFactory<RubiconContext> factory)
        {
            _logger = logger;
            _factory = factory;
            _slim = new(1, 1);
        }

        public async ValueTask<RubiconDevice> GetDeviceAsync(string guid, CancellationToken token = default)
        {
            // The wait is outside the try so a cancelled wait does not release a permit it never
            // took.
            await _slim.WaitAsync(token);
            try
            {
                using var context = _factory.CreateDbContext();
                _logger.LogDebug("Getting Rubicon device: {Guid}", guid);
                // FirstOrDefaultAsync returns null when no device has this Guid.
                return await context.RubiconDevices
                    .AsNoTracking()
                    .FirstOrDefaultAsync(d => d.Guid == guid.ToString(), token);
            }
            finally
            {
                _slim.Release();
            }
        }

        public async ValueTask<RubiconDevice> GetDeviceAsync(Expression<Func<RubiconDevice, bool>> predicate, CancellationToken token = default)
        {
            await _slim.WaitAsync(token);
            try
            {
                using var context = _factory.CreateDbContext();
                _logger.LogDebug("Getting Rubicon device with predicate");
                // The predicate is passed to EF Core as an expression, so it must be one the
                // provider can translate.
                return await context.RubiconDevices
                    .AsNoTracking()
                    .FirstOrDefaultAsync(predicate, token);
            }
            finally
            {
                _slim.Release();
            }
        }

        /// <summary>
        /// Inserts or updates by Guid; an existing row gets Id, LastEventNum and LastStateNum
        /// copied from device, otherwise device itself is added.
        /// </summary>
        public async ValueTask UpdateDeviceAsync(RubiconDevice device, CancellationToken token = default)
        {
            if (device == null)
                throw new ArgumentNullException(nameof(device));

            await _slim.WaitAsync(token);
            try
            {
                using var context = _factory.CreateDbContext();
                // No AsNoTracking here, because the changes made to this entity are what
                // SaveChangesAsync writes.
                var existingDevice = await context.RubiconDevices
                    .FirstOrDefaultAsync(d => d.Guid == device.Guid, token);

                if (existingDevice != null)
                {
                    existingDevice.Id = device.Id;
                    existingDevice.LastEventNum = device.LastEventNum;
                    existingDevice.LastStateNum = device.LastStateNum;
                    _logger.LogDebug("Updated existing Rubicon device: {Guid}", device.Guid);
                }
                else
                {
                    await context.RubiconDevices.AddAsync(device, token);
                    _logger.LogDebug("Added new Rubicon device: {Guid}", device.Guid);
                }

                await context.SaveChangesAsync(token);
            }
            finally
            {
                _slim.Release();
            }
        }

        public async ValueTask UpdateLastEventNumAsync(string deviceGuid, int lastEventNum, CancellationToken token = default)
        {
            await _slim.WaitAsync(token);
            try
            {
                using var context = _factory.CreateDbContext();
                var device = await context.RubiconDevices
                    .FirstOrDefaultAsync(d => d.Guid == deviceGuid, token);

                // A missing device is logged as a warning and nothing is saved.
                if (device != null)
                {
                    device.LastEventNum = lastEventNum;
                    await context.SaveChangesAsync(token);
                    // The debug log comes after the save, so it is written only if the save
                    // succeeded.
                    _logger.LogDebug("Updated LastEventNum to {LastEventNum} for device: {Guid}", lastEventNum, deviceGuid);
                }
                else
                {
                    _logger.LogWarning("Device not found for updating LastEventNum: {Guid}", deviceGuid);
                }
            }
            finally
            {
                _slim.Release();
            }
        }

        public async ValueTask UpdateLastStateNumAsync(string deviceGuid, int lastStateNum, CancellationToken token = default)
        {
            await _slim.WaitAsync(token);
            try
            {
                using var context = _factory.CreateDbContext();
                var device = await context.RubiconDevices
                    .FirstOrDefaultAsync(d => d.Guid == deviceGuid.ToString(), token);

                if (device != null)
                {
                    device.LastStateNum = lastStateNum;
                    await context.SaveChangesAsync(token);
                    _logger.LogDebug("Updated LastStateNum to {LastStateNum} for device: {Guid}", lastStateNum, deviceGuid);
                }
                else
                {
                    _logger.LogWarning("Device not found for updating LastStateNum: {Guid}", deviceGuid);
                }
            }
            finally
            {
                _slim.Release();
            }
        }

        public async ValueTask<bool> DeviceExistsAsync(string deviceGuid, CancellationToken token = default)
        {
            await _slim.WaitAsync(token);
            try
            {
                using var context = _factory.CreateDbContext();
                // AnyAsync checks for a matching row without loading the device.
                return await context.RubiconDevices
                    .AnyAsync(d => d.Guid == deviceGuid.ToString(), token);
            }
            finally
            {
                _slim.Release();
            }
        }

        public async ValueTask DeleteDeviceAsync(string deviceGuid, CancellationToken token = default)
        {
            await _slim.WaitAsync(token);
            try
            {
                using var context = _factory.CreateDbContext();
                // The device is loaded first because Remove needs an entity instance.
                var device = await context.RubiconDevices
                    .FirstOrDefaultAsync(d => d.Guid == deviceGuid, token);

                if (device != null)
                {
                    context.RubiconDevices.Remove(device);
                    await context.SaveChangesAsync(token);
                    _logger.LogDebug("Deleted Rubicon device: {Guid}", deviceGuid);
                }
                else
                {
                    // Deleting a Guid that does not exist only logs a warning and does not throw.
                    _logger.LogWarning("Device not found for deletion: {Guid}", deviceGuid);
                }
            }
            finally
            {
                _slim.Release();
            }
        }

        public async ValueTask<RubiconDevice[]> GetAllDevicesAsync(CancellationToken token = default)
        {
            await _slim.WaitAsync(token);
            try
            {
                using var context = _factory.CreateDbContext();
                // Loads every device into an array in one query.
                return await context.RubiconDevices
                    .AsNoTracking()
                    .ToArrayAsync(token);
            }
            finally
            {
                _slim.Release();
            }
        }
        /// <summary>
        /// Inserts a new row with both counters at -1; it saves with the synchronous SaveChanges,
        /// so token is observed only while waiting for the semaphore.
        /// </summary>
        public async ValueTask AddDevices(string guid, string id, CancellationToken token = default)
        {
            await _slim.WaitAsync(token);
            try
            {
                using var context = _factory.CreateDbContext();
                context.RubiconDevices.Add(new RubiconDevice
                {
                    Guid = guid,
                    Id = id,
                    LastEventNum = -1,
                    LastStateNum = -1
                });
                context.SaveChanges();
            }
            finally
            {
                _slim.Release();
            }
        }
    }
}
