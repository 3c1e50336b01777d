/*
 * Stores and reads Perco devices and their time zones through Entity Framework Core. Every public
 * method first waits on a single-permit semaphore, so calls on one repository instance run one
 * after another. Each call opens its own short-lived context from the factory. Read methods return
 * record copies made with `with`, so callers never hold entities tracked by a disposed context.
 * Write methods look up the stored row and either copy selected fields onto it or insert a copy of
 * the given object.
 */
using dralaria.driver.perco.module.services.repository.models;
using dralaria.lib.driver.utility;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.service;

namespace dralaria.driver.perco.module.services.repository;

public class PercoRepository : IPercoRepository
{
    private readonly ILogger _logger;
    /// <summary>
    /// One permit shared by every method, reads included, so all database work through this
    /// instance is serialized.
    /// </summary>
    private readonly SemaphoreSlim _slim;
    private readonly IDbContextFactory<PercoContext> _factory;

    public PercoRepository(ILogger<PercoRepository> logger, IDbContextFactory<PercoContext> factory)
    {
        _logger = logger;
        _factory = factory;

        // An initial and maximum count of 1 makes this a mutual-exclusion lock rather than a
        // throttle.
        _slim = new SemaphoreSlim(1, 1);
    }

    public async ValueTask<PercoDevice?> GetDevice(Guid id, CancellationToken token)
    {
        await _slim.WaitAsync(token);

        // The release is handed to Defer.Make under using so it pairs with the wait above; every
        // method opens with the same pattern.
        using var _ = Defer.Make(() => _slim.Release());

        _logger.LogDebug(DriverConsts.LogId, "Perco repository getting device {id}", id);
        await using var context = _factory.CreateDbContext();

        var device = await context.PercoDevices.FindAsync(id, token);
        if (device == null)
            return null;

        // Loads the TimeZones navigation on this context before the context is disposed, so the
        // copy below has the device's time zones to clone.
        context.Entry(device)
            .Collection(x => x.TimeZones)
            .Load();

        // A plain `with` copy would share the tracked list, so TimeZones is replaced with a new
        // list of per-item record copies.
        return device with { TimeZones = device.TimeZones?.Select(x => x with {}).ToList() };
    }

    public async ValueTask<PercoDevice?> GetDevice(Expression<Func<PercoDevice, bool>> predicate, CancellationToken token)
    {
        await _slim.WaitAsync(token);

        using var _ = Defer.Make(() => _slim.Release());

        await using var context = _factory.CreateDbContext();
        // The predicate runs as a query against the database, so it may use only expressions the
        // provider can translate.
        var device = await context.PercoDevices.FirstOrDefaultAsync(predicate, token);
        if(device != null)
        {
            _logger.LogDebug(DriverConsts.LogId, "Perco repository getting device {0}", device);

            context.Entry(device)
                .Collection(x => x.TimeZones)
                .Load();

            return device with { TimeZones = device.TimeZones?.Select(x => x with { }).ToList() };
        }

        return null;
    }

    public async ValueTask<PercoTimeZone?> GetTimeZone(Guid id, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var _ = Defer.Make(() => _slim.Release());

        await using var context = _factory.CreateDbContext();

        var timeZone = await context.PercoTimeZones.FindAsync(id, token);
        // The `with` copy is shallow, so its Device reference stays the same object.
        return timeZone == null ? null : timeZone with { };
    }

    public async ValueTask<PercoTimeZone?> GetTimeZone(Expression<Func<PercoTimeZone, bool>> predicate, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var _ = Defer.Make(() => _slim.Release());

        await using var context = _factory.CreateDbContext();

        var timeZone = await context.PercoTimeZones.FirstOrDefaultAsync(predicate, token);
        return timeZone == null ? null : timeZone with { };
    }

    public async ValueTask UpdateDevice(PercoDevice percoDevice, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var _ = Defer.Make(() => _slim.Release());

        _logger.LogDebug(DriverConsts.LogId, "Perco repository update device {0}", percoDevice);

        await using var context = _factory.CreateDbContext();

        // On an existing row only LastId and DeviceTimeZoneOffset are written; MacAddress,
        // Address, Type and the time zones stay as stored.
        var existingDevice = await context.PercoDevices.FindAsync(percoDevice.PercoDeviceId, token);
        if (existingDevice != null)
        {
            existingDevice.LastId = percoDevice.LastId;
            existingDevice.DeviceTimeZoneOffset = percoDevice.DeviceTimeZoneOffset;
        }
        else
        {
            // A copy is added so the caller's instance does not become tracked by this context.
            await context.AddAsync(percoDevice with { }, token);
        }

        await context.SaveChangesAsync(token);
    }

    public async ValueTask CleanTimeZones(Guid deviceId, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var _ = Defer.Make(() => _slim.Release());

        _logger.LogDebug(DriverConsts.LogId, "Perco repository clean timezones {0}", deviceId);

        await using var context = _factory.CreateDbContext();

        // Reads every time zone with its device and filters in memory; if none match, RemoveRange
        // gets an empty set and nothing is deleted.
        var timeZones = context.PercoTimeZones
            .Include(blog => blog.Device)
            .ToList();

        context.RemoveRange(timeZones.Where(x => x?.Device?.PercoDeviceId == deviceId));

        await context.SaveChangesAsync(token);
    }

    public async ValueTask UpdateTimeZone(PercoTimeZone timeZone, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var _ = Defer.Make(() => _slim.Release());

        _logger.LogDebug(DriverConsts.LogId, "Perco repository update timezone {0}", timeZone);

        await using var context = _factory.CreateDbContext();

        var deviceToPin = timeZone.Device;
        // A time zone with no device is logged and dropped without writing anything.
        if (deviceToPin == null)
        {
            _logger.LogError(DriverConsts.LogId, "Perco repository update timezone {0} is failed, device clone isn't pinned", timeZone);
            return;
        }

        //obtain tracked
        var device = await context.PercoDevices.FindAsync(deviceToPin.PercoDeviceId, token);
        if (device == null)
        {
            _logger.LogError(DriverConsts.LogId, "Perco repository update timezone {0} is failed, device isn't created", timeZone);
            return;
        }

        context.Entry(device)
            .Collection(x => x.TimeZones)
            .Load();

        //empty sets if it's just initialized
        device.TimeZones ??= new ();

        // Matching is by PercoTimeZoneId among this device's zones only.
        var timeZoneFound = device.TimeZones
            .FirstOrDefault(x => x.PercoTimeZoneId == timeZone.PercoTimeZoneId);

        if (timeZoneFound != null)
        {
            // On a match only these two fields change; the zone keeps its device link.
            timeZoneFound.OriginalTimeZone = timeZone.OriginalTimeZone;
            timeZoneFound.DeviceTimeZone = timeZone.DeviceTimeZone;
        }
        else
        {
            // The inserted copy points at the tracked device found above rather than at the
            // caller's instance.
            await context.PercoTimeZones.AddAsync(timeZone with { Device = device }, token);
        }

        await context.SaveChangesAsync(token);
    }
}
