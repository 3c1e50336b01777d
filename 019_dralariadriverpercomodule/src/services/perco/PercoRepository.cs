/*
 * Reads and writes devices and their time zones through a single Entity Framework context. Every
 * method holds the same one-slot semaphore around its context work, so calls on one repository
 * reach the context one at a time. Reads return a shallow record copy made with `with { }` instead
 * of the tracked entity, so changing that copy's properties does not change the tracked entity.
 * Writes first look up the tracked row, then either copy selected fields onto it or add a copy of
 * the argument, and then save.
 */
using System.Linq.Expressions;

using dralaria.driver.perco.module.api.models;
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.service;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.services.perco;

public class PercoRepository : IPercoRepository
{
    private readonly ILogger _logger;
    private readonly PercoContext _context;
    private readonly SemaphoreSlim _slim;

    public PercoRepository(ILogger<PercoRepository> logger, PercoContext context)
    {
        (_logger, _context) = (logger, context);
        // Semaphore count 1 gives mutual exclusion; each method releases it in a finally block.
        _slim = new(1, 1);
    }

    public async ValueTask<PercoDevice?> GetDevice(Guid id, CancellationToken token)
    {
        _logger.LogDebug(DriverConsts.LogId, "Perco repository getting device {id}", id);
        // The wait sits before the try so a cancelled wait never releases a slot it did not take.
        await _slim.WaitAsync(token);
        PercoDevice? device;
        try
        {
            // FindAsync looks up by primary key and checks entities the context already tracks
            // before querying the store.
            device = await _context.PercoDevices.FindAsync(new object[] { id }, token);
        }
        finally
        {
            _slim.Release();
        }
        return device is not null ? device with { } : null;
    }

    public async ValueTask<PercoDevice?> GetDevice(Expression<Func<PercoDevice, bool>> predicate, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        PercoDevice? device;
        try
        {
            // The provider translates the predicate; with no ordering applied, several matching
            // rows leave which one comes first to the store.
            device = await _context.PercoDevices.FirstOrDefaultAsync(predicate, token);
        }
        finally
        {
            _slim.Release();
        }
        if (device is not null)
        {
            // Logging happens only on a hit, after the lock is released.
            _logger.LogDebug(DriverConsts.LogId, "Perco repository getting device {0}", device);
            return device with { };
        }
        return null;
    }

    public async ValueTask<PercoTimeZone> GetTimeZone(Guid id, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        PercoTimeZone? timeZone;
        try
        {
            timeZone = await _context.PercoTimeZones.FindAsync(new object[] { id }, token);
        }
        finally
        {
            _slim.Release();
        }
        return timeZone is not null ? timeZone with { } : null;
    }

    public async ValueTask<PercoTimeZone?> GetTimeZone(Expression<Func<PercoTimeZone, bool>> predicate, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        PercoTimeZone? timeZone;
        try
        {
            timeZone = await _context.PercoTimeZones.FirstOrDefaultAsync(predicate, token);
        }
        finally
        {
            _slim.Release();
        }
        return timeZone is not null ? timeZone with { } : null;
    }

    /// <summary>
    /// Upsert keyed by PercoDeviceId: for an existing row only LastId, DeviceTimeZoneOffset and
    /// TimeZones are copied and other fields keep their stored values; an unknown id adds a copy of
    /// the argument, not the caller's instance.
    /// </summary>
    public async ValueTask UpdateDevice(PercoDevice percoDevice, CancellationToken token)
    {
        _logger.LogDebug(DriverConsts.LogId, "Perco repository update device {0}", percoDevice);
        await _slim.WaitAsync(token);
        try
        {
            var device = await _context.PercoDevices.FindAsync(new object[] { percoDevice.PercoDeviceId }, token);
            if (device is not null)
            {
                device.LastId = percoDevice.LastId;
                device.DeviceTimeZoneOffset = percoDevice.DeviceTimeZoneOffset;
                // Assigns the incoming collection reference, so the tracked device and the
                // caller's record then share one list.
                device.TimeZones = percoDevice.TimeZones;
            }
            else
            {
                await _context.AddAsync(percoDevice with { }, token);
            }
            // A single save commits whichever branch ran.
            await _context.SaveChangesAsync(token);
        }
        finally
        {
            _slim.Release();
        }
    }

    /// <summary>
    /// Needs timeZone.Device to be set and that device to be already stored; otherwise it logs an
    /// error and returns without saving. Zones are matched by PercoTimeZoneId within that device:
    /// with stored zones A and B, an incoming A overwrites A's two values, while an incoming C is
    /// added.
    /// </summary>
    public async ValueTask UpdateTimeZone(PercoTimeZone timeZone, CancellationToken token)
    {
        _logger.LogDebug(DriverConsts.LogId, "Perco repository update timezone {0}", timeZone);
        await _slim.WaitAsync(token);
        try
        {
            // A null Device matches this negative pattern and ends the update.
            if (timeZone.Device is not { PercoDeviceId: var deviceId })
            {
                // неизвестное устройство при обновлении временной зоны
                _logger.LogError(DriverConsts.LogId, "Perco repository update timezone {0} is failed, device clone isn't pinned", timeZone);
                return;
            }

            var device = await _context.PercoDevices.FindAsync(new object[] { deviceId }, token);
            if (device is null)
            {
                // устройство не создано
                _logger.LogError(DriverConsts.LogId, "Perco repository update timezone {0} is failed, device isn't created", timeZone);
                return;
            }

            // The zones are loaded first; a device still without a list gets an empty one.
            await _context.Entry(device).Collection(x => x.TimeZones).LoadAsync(token);
            device.TimeZones ??= new List<PercoTimeZone>();
            var item = device.TimeZones.FirstOrDefault(x => x.PercoTimeZoneId == timeZone.PercoTimeZoneId);

            if (item is not null)
            {
                // Only the original and device zone values are copied; the entry's other fields
                // stay unchanged.
                item.OriginalTimeZone = timeZone.OriginalTimeZone;
                item.DeviceTimeZone = timeZone.DeviceTimeZone;
            }
            else
            {
                // The new zone is a copy pointing at the tracked device, replacing whatever device
                // object the caller attached.
                await _context.PercoTimeZones.AddAsync(timeZone with { Device = device }, token);
            }
            await _context.SaveChangesAsync(token);
        }
        finally
        {
            _slim.Release();
        }
    }
}
