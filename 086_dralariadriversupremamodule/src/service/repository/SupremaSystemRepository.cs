/*
 * Stores SupremaSystem rows through Entity Framework Core, with a lookup, an upsert, three ways to
 * delete, a full clear and a migration call. Every public method first takes the same one-slot
 * semaphore, so calls on one instance run one at a time. Each call creates its own context from
 * the factory and disposes it before returning, so no tracked entity outlives a call.
 */
using System.Linq.Expressions;
using dralaria.lib.driver.utility;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.suprema.module.service.repository;

internal class SupremaSystemRepository : ISupremaSystemRepository 
{
    private readonly ILogger _logger;
    /// <summary>
    /// Created with an initial and maximum count of one, so it acts as an async lock shared by
    /// every method of this instance.
    /// </summary>
    private readonly SemaphoreSlim _slim;
    private readonly IDbContextFactory<SupremaContext> _factory;

    public SupremaSystemRepository(
        ILogger<SupremaRepository> logger,
        IDbContextFactory<SupremaContext> factory)
    {
        this._logger = logger;
        this._factory = factory;
        this._slim = new SemaphoreSlim(1, 1);
    }
    
    public async ValueTask<SupremaSystem?> Get(Expression<Func<SupremaSystem, bool>> predicate, CancellationToken token)
    {
        // The wait comes before the release is registered: if the token cancels the wait, it
        // throws without taking the slot, and nothing is released.
        await _slim.WaitAsync(token);
        // The object returned by Defer.Make is disposed at every exit from the method, including
        // exceptions.
        using var def = Defer.Make(() => _slim.Release());
        
        using var context = this._factory.CreateDbContext();
        // The result is not tracked, so edits to it are saved only by passing it to Update; no
        // match returns null.
        var data = await context.SupremaSystem.AsNoTracking().FirstOrDefaultAsync(predicate, token);
        
        if (data is null)
        {
            _logger.LogTrace(SupremaConstants.LOG_ID, "Suprema repository did not find system");
            return null;
        }

        _logger.LogTrace(SupremaConstants.LOG_ID, "Suprema repository found system {0}", data);
        return data;
    }

    public async ValueTask Update(SupremaSystem data, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var def = Defer.Make(() => _slim.Release());

        using var context = this._factory.CreateDbContext();
        // Loaded with tracking, so the assignments below count as changes that SaveChangesAsync
        // writes; rows are matched by Uid only.
        var entity = await context.SupremaSystem.FirstOrDefaultAsync(x => x.Uid == data.Uid, token);

        if (entity is not null)
        {
            // For an existing row only these three values are copied from data.
            entity.Guid = data.Guid;
            entity.LastEventIndex = data.LastEventIndex;
            entity.LastUserAuditDate = data.LastUserAuditDate;
            _logger.LogTrace(SupremaConstants.LOG_ID, "Suprema repository updated system {0}", data);
        }
        else
        {
            // No row has this Uid, so a shallow copy made by the with expression is inserted
            // instead of the caller's own instance.
            await context.AddAsync(data with { }, token);
            _logger.LogTrace(SupremaConstants.LOG_ID, "Suprema repository added system {0}", data);
        } 
        
        await context.SaveChangesAsync(token);
    }

    public async ValueTask Remove(SupremaSystem data, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var defer = Defer.Make(() => _slim.Release());
        
        using var context = this._factory.CreateDbContext();
        var state = context.SupremaSystem.Remove(data).State; 
        
        if (state is not EntityState.Deleted)
        {
            _logger.LogTrace(SupremaConstants.LOG_ID, "Suprema repository removed system {0}", data);
        }
        
        await context.SaveChangesAsync(token);
    }
    
    public async ValueTask Remove(ICollection<SupremaSystem> data, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var defer = Defer.Make(() => _slim.Release());
        
        using var context = this._factory.CreateDbContext();
        // The given entities are marked Deleted without being loaded first; an empty collection
        // leaves nothing to save.
        context.SupremaSystem.RemoveRange(data);
        
        foreach (var e in data)
        {
            _logger.LogTrace(SupremaConstants.LOG_ID, "Suprema repository removed system {0}", e);
        }
        
        await context.SaveChangesAsync(token);
    }
    
    public async ValueTask Remove(Expression<Func<SupremaSystem, bool>> predicate, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var defer = Defer.Make(() => _slim.Release());

        using var context = this._factory.CreateDbContext();
        var subset = context.SupremaSystem.Where(predicate);
        context.SupremaSystem.RemoveRange(subset);
        
        foreach (var e in subset)
        {
            _logger.LogTrace(SupremaConstants.LOG_ID, "Suprema repository removed system {0}", e);
        }
        
        await context.SaveChangesAsync(token);
    }
    
    public async ValueTask Clear(CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var defer = Defer.Make(() => _slim.Release());

        using var context = this._factory.CreateDbContext();
        // Passing the set itself loads every row and marks each one Deleted; an empty table leaves
        // nothing to save.
        context.SupremaSystem.RemoveRange(context.SupremaSystem);
        _logger.LogTrace(SupremaConstants.LOG_ID, "Suprema repository cleared systems");

        await context.SaveChangesAsync(token);
    }

    public async ValueTask Init(CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var defer = Defer.Make(() => _slim.Release());
            
        using var context = this._factory.CreateDbContext();
        await context.Migrate(token);
    }
}
