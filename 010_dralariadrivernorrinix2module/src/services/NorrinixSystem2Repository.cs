/*
 * Keeps Norrinix2System rows, each a uid with its last event index, through a context factory.
 * Every operation waits on one semaphore with a single slot and releases it through a deferred
 * action on exit, so calls on one instance run one at a time. Each call uses its own short-lived
 * context and saves before returning. Reads are untracked. Update inserts a copy when no row has
 * the uid and otherwise overwrites only LastEventIndex.
 */
using System.Linq.Expressions;
using dralaria.driver.norrinix2.module.services.repository;
using dralaria.lib.driver.utility;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.norrinix2.module.services;

public class NorrinixSystem2Repository : INorrinix2SystemRepository
{
    private readonly ILogger _logger;
    /// <summary>
    /// Initial and maximum count 1. Separate repository instances each have their own semaphore and
    /// do not block each other.
    /// </summary>
    private readonly SemaphoreSlim _slim;
    private readonly IDbContextFactory<Norrinix2Context> _factory;

    public NorrinixSystem2Repository(ILogger<NorrinixSystem2Repository> logger, IDbContextFactory<Norrinix2Context> factory)
    {
        _logger = logger;
        _factory = factory;
        _slim = new SemaphoreSlim(1, 1);
    }

    public async ValueTask<Norrinix2System?> Get(Expression<Func<Norrinix2System, bool>> predicate,
        CancellationToken token)
    {
        // If the token is cancelled while waiting, this throws before the deferred Release is set
        // up, so no slot is released that was never taken.
        await _slim.WaitAsync(token);
        using var defer = Defer.Make(() => _slim.Release());
        await using var context = _factory.CreateDbContext();
        // The returned record is detached, so changing it writes nothing back. Pass it to Update
        // to store changes.
        var system = await context.Norrinix2System
            .AsNoTracking()
            .FirstOrDefaultAsync(predicate, token);
        if (system is null)
        {
            _logger.LogTrace(Consts.LOG_ID, "Norrinix2 repository did not find system");
            return null;
        }

        _logger.LogTrace(Consts.LOG_ID, "Norrinix2 repository found system {0}", system);
        return system;
    }

    public async ValueTask Update(Norrinix2System data,
        CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var defer = Defer.Make(() => _slim.Release());
        await using var context = _factory.CreateDbContext();
        var system = await context.Norrinix2System
            .FirstOrDefaultAsync(x => x.Uid == data.Uid, token);
        if (system is not null)
        {
            // The tracked row is changed in place, and SaveChangesAsync below writes the new
            // index.
            system.LastEventIndex = data.LastEventIndex;
            _logger.LogTrace(Consts.LOG_ID, "Norrinix2 repository updated system {0}", data);
        }
        else
        {
            // with { } adds a shallow copy, so the caller's record does not become tracked by this
            // short-lived context.
            await context.AddAsync(data with { }, token);
            _logger.LogTrace(Consts.LOG_ID, "Norrinix2 repository added system {0}", data);
        }

        await context.SaveChangesAsync(token);
    }

    public async ValueTask Remove(Norrinix2System data,
        CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var defer = Defer.Make(() => _slim.Release());
        await using var context = _factory.CreateDbContext();
        // The row is deleted by the Uid key of the given record without loading it first. If no
        // row has that Uid, EF Core's SaveChangesAsync throws a concurrency exception.
        var plan = context.Norrinix2System.Remove(data);
        if (plan.State != EntityState.Unchanged)
        {
            _logger.LogTrace(Consts.LOG_ID, "Norrinix2 repository removed system {0}", data);
        }

        await context.SaveChangesAsync(token);
    }

    public async ValueTask Remove(ICollection<Norrinix2System> data,
        CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var defer = Defer.Make(() => _slim.Release());
        await using var context = _factory.CreateDbContext();
        context.Norrinix2System.RemoveRange(data);
        foreach (var system in data)
        {
            _logger.LogTrace(Consts.LOG_ID, "Norrinix2 repository removed system {0}", system);
        }

        await context.SaveChangesAsync(token);
    }

    public async ValueTask Remove(Expression<Func<Norrinix2System, bool>> predicate,
        CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var defer = Defer.Make(() => _slim.Release());
        await using var context = _factory.CreateDbContext();
        // Where only builds a database query. RemoveRange runs it and marks each matching row
        // deleted. An empty match leaves nothing to save.
        var systems = context.Norrinix2System.Where(predicate);
        context.Norrinix2System.RemoveRange(systems);
        foreach (var system in systems)
        {
            _logger.LogTrace(Consts.LOG_ID, "Norrinix2 repository removed system {0}", system);
        }

        await context.SaveChangesAsync(token);
    }

    public async ValueTask Clear(CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var defer = Defer.Make(() => _slim.Release());
        using var context = _factory.CreateDbContext();
        // Every row is loaded into the context and marked deleted, so the deletes are sent per row
        // at save, not as one bulk statement.
        context.Norrinix2System.RemoveRange(context.Norrinix2System);
        await context.SaveChangesAsync(token);
        _logger.LogTrace(Consts.LOG_ID, "Norrinix2 repository cleared systems");
    }
}
