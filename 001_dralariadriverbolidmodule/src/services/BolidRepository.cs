/*
 * Stores and loads Bolid devices and their link records through Entity Framework Core, creating a
 * fresh BolidContext from the factory for each call and disposing it before the call returns.
 * Every data method first takes the single-slot semaphore and releases it through a deferred
 * action, so only one database operation of this repository runs at a time. Link methods are
 * generic over BolidLink sets: the caller passes a selector that picks the DbSet from the context,
 * and lookups add a BolidDeviceId filter to the caller's predicate. Missing rows are reported
 * through ApiResult with a message rather than by an exception.
 */
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.interfaces;
using dralaria.driver.bolid.module.service;
using System.Linq.Expressions;
using dralaria.lib.driver.utility;
using LinqKit;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bolid.module.services;

using Microsoft.EntityFrameworkCore;

internal class BolidRepository : IBolidRepository, IBolidLink, IDisposable
{
    private readonly ILogger _logger;
    private readonly IDbContextFactory<BolidContext> _contextFactory;

    /// <summary>
    /// An initial and maximum count of one makes this a mutex across async calls, covering context
    /// creation, queries and SaveChangesAsync.
    /// </summary>
    private readonly SemaphoreSlim _semaphore;

    public BolidRepository(
        ILogger<BolidRepository> logger,
        IDbContextFactory<BolidContext> contextFactory)
    {
        _logger = logger;
        _contextFactory = contextFactory;
        _semaphore = new(1, 1);
    }

    /// <summary>
    /// Only the semaphore is owned here, since contexts are disposed per call; calling a method
    /// after Dispose makes WaitAsync throw ObjectDisposedException.
    /// </summary>
    public void Dispose()
    {
        _semaphore.Dispose();
    }

    public async ValueTask<IApiResult<BolidDevice>> GetDevice(Guid id, CancellationToken token)
    {
        // If the wait is cancelled it throws before the Defer exists, so a slot that was never
        // taken is not released; once taken, the Defer releases it when the method exits, also on
        // exceptions.
        await _semaphore.WaitAsync(token);
        using var defer = Defer.Make(() => _semaphore.Release());

        _logger.LogDebug(Driver.LogId, "Bolid repository getting device {id}", id);

        await using var context = _contextFactory.CreateDbContext();

        // FindAsync looks up by primary key and checks tracked entities first, but the context is
        // new, so the lookup goes to the database.
        var device = await context.BolidDevices.FindAsync([id], token);

        // The with-expression returns a shallow copy, not the entity instance that the context
        // loaded.
        if (device != null) return new ApiResult<BolidDevice>(device with { });

        _logger.LogDebug(Driver.LogId, "Bolid device not found");
                
        return new ApiResult<BolidDevice>(null, false, "Bolid device not found");
    }
    public async ValueTask<IApiResult<BolidDevice>> GetDevice(Expression<Func<BolidDevice, bool>> predicate, CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        using var defer = Defer.Make(() => _semaphore.Release());

        await using var context = _contextFactory.CreateDbContext();

        // EF Core translates the predicate to SQL, so it may use only translatable members; with
        // several matches, whichever row the database returns first is used.
        var device = await context.BolidDevices.FirstOrDefaultAsync(predicate, token);

        if (device != null)
        {
            _logger.LogDebug(Driver.LogId, "Bolid repository getting device {0}", device);
            return new ApiResult<BolidDevice>(device with { });
        }

        _logger.LogDebug(Driver.LogId, "Bolid device not found");

        return new ApiResult<BolidDevice>(null, false, "Bolid device not found");
    }
    public async ValueTask<IApiResult> UpdateDevice(BolidDevice device, CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        using var defer = Defer.Make(() => _semaphore.Release());

        _logger.LogDebug(Driver.LogId, "Bolid repository update device {0}", device);

        await using var context = _contextFactory.CreateDbContext();

        var exists = await context.BolidDevices.FindAsync([device.BolidDeviceId], token);

        if (exists != null)
        {
            // For an existing device only LastDate and LastOffset are written, and any other
            // changed field on the passed device is ignored.
            exists.LastDate = device.LastDate;
            exists.LastOffset = device.LastOffset;
        }
        else
        {
            // A copy is added, so the caller's object stays untracked, and all of its fields are
            // inserted.
            await context.AddAsync(device with { }, token);
        }

        await context.SaveChangesAsync(token);
        return new ApiResult();
    }

    public async ValueTask<IApiResult<T>> GetLink<T>(Guid deviceId, Func<BolidContext, DbSet<T>> selectLinkSet, Expression<Func<T, bool>> predicate, CancellationToken token) where T: BolidLink
    {
        await _semaphore.WaitAsync(token);
        using var defer = Defer.Make(() => _semaphore.Release());

        _logger.LogDebug(Driver.LogId, "Bolid repository getting link");
        await using var context = _contextFactory.CreateDbContext();

        var linkSet = selectLinkSet(context);
        // The device filter is ANDed with the caller's predicate, so a predicate on OuterId alone
        // still searches only deviceId's links.
        var p = PredicateBuilder.New<T>(x => x.BolidDeviceId == deviceId).And(predicate);
        // No tracking is needed, because the context is discarded right after the read.
        var link = await linkSet.AsNoTracking().FirstOrDefaultAsync(p, token);

        if (link != null)
        {
            return new ApiResult<T>(link);
        }

        _logger.LogDebug(Driver.LogId, "Link not found");

        return new ApiResult<T>(null, false, "Link not found");
    }

    public async ValueTask<IApiResult<T>> UpdateLink<T>(Func<BolidContext, DbSet<T>> selectLinkSet, T link, CancellationToken token) where T: BolidLink
    {
        await _semaphore.WaitAsync(token);
        using var defer = Defer.Make(() => _semaphore.Release());

        await using var context = _contextFactory.CreateDbContext();

        // The check runs after the semaphore is taken, and the Defer still releases the semaphore
        // when the exception leaves the method.
        if (link.InnerId == null)
        {
            throw new dralaria.primitives.server.exceptions.CoreException("Link id is null", dralaria.primitives.CoreError.E_DECODE_MESSAGE_FAIL);
        }

        // FindAsync keys on InnerId and the device, so only this device's link is overwritten.
        var exists = await selectLinkSet(context).FindAsync([link.InnerId, link.BolidDeviceId], token);

        if (exists != null)
        {
            // Copies the key values, the outer id and the device onto the tracked row, and
            // SaveChangesAsync writes only the columns that changed.
            exists.InnerId = link.InnerId;
            exists.OuterId = link.OuterId;
            exists.BolidDeviceId = link.BolidDeviceId;
        }
        else
        {
            // When no row matches, the passed link object itself is added and returned, so the
            // caller's instance becomes the tracked entity.
            var entry = await context.AddAsync(link, token);
            exists = entry.Entity;
        }

        await context.SaveChangesAsync(token);

        _logger.LogDebug(Driver.LogId, "Bolid repository updated link {0}", link);

        return new ApiResult<T>(exists);
    }
    public async ValueTask<IApiResult> DeleteLink<T>(Guid deviceId, Func<BolidContext, DbSet<T>> selectLinkSet, Expression<Func<T, bool>> predicate, CancellationToken token) where T: BolidLink
    {
        await _semaphore.WaitAsync(token);
        using var defer = Defer.Make(() => _semaphore.Release());

        await using var context = _contextFactory.CreateDbContext();

        var linkSet = selectLinkSet(context);
        var p = PredicateBuilder.New<T>(x => x.BolidDeviceId == deviceId).And(predicate);
        // The link is loaded with tracking so that Remove can mark this instance as deleted.
        var link = await linkSet.FirstOrDefaultAsync(p, token);

        // A missing link is logged as a warning, but the method returns the same plain ApiResult
        // as a real deletion.
        if (link == null)
        {
            _logger.LogWarning(Driver.LogId, "Link of {0} set not found", linkSet.EntityType.ClrType.Name);
            return new ApiResult();
        }

        linkSet.Remove(link);

        await context.SaveChangesAsync(token);

        _logger.LogDebug(Driver.LogId, "Bolid repository removed link {0}", link);

        return new ApiResult();
    }
    public async ValueTask<IApiResult> DeleteAllLinks<T>(Guid deviceId, Func<BolidContext, DbSet<T>> selectLinkSet, CancellationToken token) where T: BolidLink
    {
        await _semaphore.WaitAsync(token);
        using var defer = Defer.Make(() => _semaphore.Release());

        await using var context = _contextFactory.CreateDbContext();

        var linkSet = selectLinkSet(context);
        var p = PredicateBuilder.New<T>(x => x.BolidDeviceId == deviceId);
        // The query is not run here: RemoveRange enumerates it, loading every link of the device
        // into the context and marking each one deleted, and SaveChangesAsync then issues the
        // deletes; if the device has no links, nothing is removed.
        var links = linkSet.Where(p);

        linkSet.RemoveRange(links);

        await context.SaveChangesAsync(token);

        _logger.LogDebug(Driver.LogId, "Bolid repository removed all links of {0}", linkSet.EntityType.ClrType.Name);

        return new ApiResult();
    }
}
