/*
 * Provides generic storage access for per-device links that map a string inner id to an integer
 * outer id. Each method builds a filter with LinkDbRequestBuilder: it starts from a controller and
 * one or several device numbers and can narrow by inner or outer id. The filter then goes to Get,
 * Update, Delete or DeleteBulk of BaseRepository. Lookups return a copy of the found record.
 * NextOuterId hands out outer ids under a lock held by this instance. It looks at both tracked and
 * stored links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.elsys.module.consts;
using dralaria.lib.driver.utility;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.service.db.repositories;

internal abstract class LinkRepository<T>(
    SemaphoreSlim semaphore,
    ILogger<LinkRepository<T>> logger,
    ElsysContext context
) : BaseRepository<T>(semaphore, context)
    where T : ElsysLink
{
    /// <summary>
    /// This lock is created per instance and only NextOuterId uses it. It is separate from the
    /// semaphore passed to BaseRepository.
    /// </summary>
    private readonly SemaphoreSlim _semaphore = new(1, 1);

   public async ValueTask<T?> GetLink(
        Guid controllerId,
        int deviceId,
        string innerId,
        CancellationToken token
   )
    {
        logger.LogDebug(
            DriverConstants.LOG_ID,
            "[{service}] Getting link. ControllerId: {id}. DeviceId: {deviceId}. InnerId: {innerId}. Type: {type}",
            nameof(LinkRepository<T>),
            controllerId,
            deviceId,
            innerId,
            typeof(T).Name);

        // For the configured link types, the unique (device, inner id) index allows at most one
        // matching row.
        var where = LinkDbRequestBuilder<T>
            .Create(controllerId, deviceId)
            .AndInnerId(innerId)
            .Build();

        var entry = await Get(where, token);
        if (entry == null)
        {
            return null;
        }

        // A with expression on a record clones through its virtual copy method, so the runtime
        // type stays T and the cast holds. Caller edits to the copy don't touch the instance Get
        // returned.
        return (T)((ElsysLink)entry with { });
    }

    /// <summary>
    /// This overload is the same lookup keyed by the integer outer id, which is also unique per
    /// device.
    /// </summary>
    public async ValueTask<T?> GetLink(
        Guid controllerId,
        int deviceId,
        int outerId,
        CancellationToken token
    )
    {
        logger.LogDebug(
            DriverConstants.LOG_ID,
            "[{service}] Getting link. ControllerId: {id}. DeviceId: {deviceId}. OuterId: {outerId}. Type: {type}",
            nameof(LinkRepository<T>),
            controllerId,
            deviceId,
            outerId,
            typeof(T).Name);

        var where = LinkDbRequestBuilder<T>
            .Create(controllerId, deviceId)
            .AndOuterId(outerId)
            .Build();

        var entry = await Get(where, token);
        if (entry == null)
        {
            return null;
        }

        return (T)((ElsysLink)entry with { });
    }

    /// <summary>
    /// The stored row is located by the inner id carried in link itself. The result is whatever the
    /// base Update returns.
    /// </summary>
    public async ValueTask<T?> UpdateLink(
        Guid controllerId,
        int deviceId,
        T link,
        CancellationToken token
    )
    {
        logger.LogDebug(
            DriverConstants.LOG_ID,
            "[{service}] Updating link. ControllerId: {id}. DeviceId: {deviceId}. Link: {link}. Type: {type}",
            nameof(LinkRepository<T>),
            controllerId,
            deviceId,
            link,
            typeof(T).Name);

        var where = LinkDbRequestBuilder<T>
            .Create(controllerId, deviceId)
            .AndInnerId(link.InnerId)
            .Build();

        return await Update(link, where, token);
    }

    public async ValueTask<bool> DeleteLink(
        Guid controllerId,
        int deviceId,
        string innerId,
        CancellationToken token
    )
    {
        logger.LogDebug(
            DriverConstants.LOG_ID,
            "[{service}] Deleting link. ControllerId: {id}. DeviceId: {deviceId}. InnerId: {innerId}. Type: {type}",
            nameof(LinkRepository<T>),
            controllerId,
            deviceId,
            innerId,
            typeof(T).Name);

        var where = LinkDbRequestBuilder<T>
            .Create(controllerId, deviceId)
            .AndInnerId(innerId)
            .Build();

        return await Delete(where, token);
    }

    /// <summary>
    /// Matches the links of one device whose inner id is in innerIds and deletes them in bulk.
    /// Returns the count DeleteBulk reports.
    /// </summary>
    public async ValueTask<int> DeleteLinks(
        Guid controllerId,
        int deviceId,
        List<string> innerIds,
        CancellationToken token
    )
    {
        // The guard avoids joining the id list when debug logging is off.
        if (logger.IsEnabled(LogLevel.Debug))
        {
            var jIds = string.Join(',', innerIds);
            
            logger.LogDebug(
                DriverConstants.LOG_ID,
                "[{service}] Deleting link. ControllerId: {id}. DeviceId: {deviceIds}. InnerIds: [{innerIds}]. Type: {type}",
                nameof(LinkRepository<T>),
                controllerId,
                deviceId,
                jIds,
                typeof(T).Name);
        }

        var where = LinkDbRequestBuilder<T>
            .Create(controllerId, deviceId)
            .AnyInnerId(innerIds)
            .Build();

        return await DeleteBulk(where, token);
    }

    public async ValueTask<bool> DeleteLink(
        Guid controllerId,
        int deviceId,
        int outerId,
        CancellationToken token
    )
    {
        logger.LogDebug(
            DriverConstants.LOG_ID,
            "[{service}] Deleting link. ControllerId: {id}. DeviceId: {deviceId}. OuterId: {outerId}. Type: {type}",
            nameof(LinkRepository<T>),
            controllerId,
            deviceId,
            outerId,
            typeof(T).Name);

        var where = LinkDbRequestBuilder<T>
            .Create(controllerId, deviceId)
            .AndOuterId(outerId)
            .Build();

        return await Delete(where, token);
    }

    /// <summary>
    /// Deletes the links of one device whose outer id is in the list passed as innerIds.
    /// </summary>
    public async ValueTask<int> DeleteLinks(
        Guid controllerId,
        int deviceId,
        List<int> innerIds,
        CancellationToken token
    )
    {
        if (logger.IsEnabled(LogLevel.Debug))
        {
            var jIds = string.Join(',', innerIds);

            logger.LogDebug(
                DriverConstants.LOG_ID,
                "[{service}] Deleting link. ControllerId: {id}. DeviceId: {deviceId}. OuterIds: [{outerIds}]. Type: {type}",
                nameof(LinkRepository<T>),
                controllerId,
                deviceId,
                jIds,
                typeof(T).Name);
        }

        var where = LinkDbRequestBuilder<T>
            .Create(controllerId, deviceId)
            .AnyOuterId(innerIds)
            .Build();

        return await DeleteBulk(where, token);
    }
    
    /// <summary>
    /// Removes the link with one outer id from several devices of a controller in a single bulk
    /// delete.
    /// </summary>
    public async ValueTask<int> DeleteLinks(
        Guid controllerId,
        List<int> deviceIds,
        int outerId,
        CancellationToken token
    )
    {
        if (logger.IsEnabled(LogLevel.Debug))
        {
            var jIds = string.Join(',', deviceIds);

            logger.LogDebug(
                DriverConstants.LOG_ID,
                "[{service}] Deleting links. ControllerId: {id}. DeviceIds: [{deviceIds}]. OuterId: {outerId}. Type: {type}",
                nameof(LinkRepository<T>),
                controllerId,
                jIds,
                outerId,
                typeof(T).Name);
        }
        
        var where = LinkDbRequestBuilder<T>
            .Create(controllerId, deviceIds)
            .AndOuterId(outerId)
            .Build();

        return await DeleteBulk(where, token);
    }

    /// <summary>
    /// The filter carries only controller and device, so every link of type T on that device goes.
    /// </summary>
    public async ValueTask<int> DeleteAllLinks(
        Guid controllerId, 
        int deviceId,
        CancellationToken token
    )
    {
        logger.LogDebug(
            DriverConstants.LOG_ID,
            "[{service}] Deleting all links. ControllerId: {id}. DeviceId: {deviceId}. Type: {type}",
            nameof(LinkRepository<T>),
            controllerId,
            deviceId,
            typeof(T).Name);

        var where = LinkDbRequestBuilder<T>.Create(controllerId, deviceId).Build();
        return await DeleteBulk(where, token);
    }

    public async ValueTask<int> DeleteAllLinks(
        Guid controllerId, 
        List<int> deviceIds,
        CancellationToken token
    )
    {
        if (logger.IsEnabled(LogLevel.Debug))
        {
            var jIds = string.Join(',', deviceIds);

            logger.LogDebug(
                DriverConstants.LOG_ID,
                "[{service}] Deleting all links. ControllerId: {id}. DeviceIds: [{deviceIds}]. Type: {type}",
                nameof(LinkRepository<T>),
                controllerId,
                jIds,
                typeof(T).Name);
        }

        var where = LinkDbRequestBuilder<T>.Create(controllerId, deviceIds).Build();
        return await DeleteBulk(where, token);
    }

    /// <summary>
    /// Returns one above the highest outer id among links of one controller and device number. Both
    /// tracked and stored links count.
    /// </summary>
    public async ValueTask<int> NextOuterId(
        Guid controllerId,
        int deviceId,
        CancellationToken token)
    {
        logger.LogDebug(
            DriverConstants.LOG_ID,
            "[{service}] Generating next outer id. ControllerId: {id}. DeviceId: {deviceId}. Type: {type}",
            nameof(LinkRepository<T>),
            controllerId,
            deviceId,
            typeof(T).Name);

        // Concurrent calls on this instance run one at a time, which stops two callers from
        // computing the same max. The using declaration disposes the Defer.Make result on leaving
        // the method, including on exceptions.
        await _semaphore.WaitAsync(token);

        using var _ = Defer.Make(() =>
        {
            _semaphore.Release();
        });
        
        // Reloads the tracked links with their Device navigation, because the local filter below
        // reads Device and skips links whose Device is null.
        var ids = context.Set<T>().Local.Select(x => x.Id);
        await context.Set<T>()
            .Include(x => x.Device)
            .Where(x => ids.Contains(x.Id))
            .LoadAsync();

        // Tracked links, including ones not yet saved, are matched by the device's own number and
        // controller. Casting to int? makes Max give null on no match rather than throw.
        var maxId = context.Set<T>().Local
            .Where(x => 
                x.Device is { ControllerId: var c, DeviceId: var d } && 
                c == controllerId && 
                d == deviceId
            )
            .Max(x => (int?)x.OuterId);

        // Also queries the database, since saved links are not all tracked; the higher of the two
        // maxima is used.
        var dbMaxId = await context.Set<T>()
            .AsNoTracking()
            .Where(x =>
                x.Device!.ControllerId == controllerId &&
                x.Device.DeviceId == deviceId
            )
            .MaxAsync(x => (int?)x.OuterId);
        // Max over nullable ints skips nulls. Local 7 and database 4 give 7, null and 4 give 4,
        // and both null stay null.
        maxId = new[] { maxId, dbMaxId }.Max();

        // With no links the result is 1. Otherwise it is max plus one, for example 7 gives 8. Ids
        // freed below the maximum are not reused.
        var nextId = (maxId ?? 0) + 1;
        
        logger.LogTrace(
            DriverConstants.LOG_ID,
            "[{service}] Next outer id is {nextId}. ControllerId: {id}. DeviceId: {deviceId}. Type: {type}",
            nameof(LinkRepository<T>),
            nextId,
            controllerId,
            deviceId,
            typeof(T).Name);
        
        return nextId;
    }
    
    /// <summary>
    /// Only InnerId is copied from the incoming link onto the stored entry. OuterId and the device
    /// link keep their stored values.
    /// </summary>
    internal override void Update(T entry, T data)
    {
        entry.InnerId = data.InnerId;
    }
}
