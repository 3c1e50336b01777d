/*
 * Gives entity repositories a shared set of EF Core operations on one entity type: a read-only
 * lookup, an upsert, single and bulk deletes, and a clear. Every operation first awaits the
 * injected semaphore and then works on the ElsysContext. It leaves through a using-scoped Defer
 * object that is given ReleaseSemaphore, so the release is tied to the method's exit, including
 * when a query or save throws. Subclasses supply the predicates, and through the abstract Update
 * hook they decide which fields an upsert copies onto an existing row.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using dralaria.lib.driver.utility;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.elsys.module.service.db.repositories;

internal abstract class BaseRepository<T>
    where T : class
{
    private readonly SemaphoreSlim _semaphore;
    private readonly ElsysContext _dbContext;

    [SuppressMessage("csharpsquid", "S3881")]
    protected BaseRepository(SemaphoreSlim semaphore, ElsysContext context)
    {
        _semaphore = semaphore;
        _dbContext = context;
    }

    /// <summary>
    /// Hook for the upsert: copies the chosen fields from data onto the tracked row found by the
    /// predicate, and is called only when such a row exists.
    /// </summary>
    internal abstract void Update(T entry, T data);

    protected async ValueTask<T> Get(Expression<Func<T, bool>> predicate, CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        using var _ = Defer.Make(ReleaseSemaphore);

        // AsNoTracking returns a detached entity, so edits to it are not saved by later
        // SaveChangesAsync calls; the result is null when nothing matches.
        var result = await _dbContext
            .Set<T>()
            .AsNoTracking()
            .FirstOrDefaultAsync(predicate, token);

        return result;

        void ReleaseSemaphore() => _semaphore.Release();
    }

    protected async ValueTask<T> Update(T data, Expression<Func<T, bool>> expression, CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        using var _ = Defer.Make(ReleaseSemaphore);

        // This query is tracked, so the changes the Update hook makes are detected by the save
        // below.
        var entry = await _dbContext
            .Set<T>()
            .FirstOrDefaultAsync(expression, token);

        if (entry != null)
        {
            Update(entry, data);
        }
        else
        {
            // When no row matches, data itself is added, and that entity is returned.
            var created = await _dbContext.AddAsync(data, token);
            entry = created.Entity;
        }

        await _dbContext.SaveChangesAsync(token);

        return entry;

        void ReleaseSemaphore() => _semaphore.Release();
    }

    protected async ValueTask<bool> Delete(Expression<Func<T, bool>> predicate, CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        using var _ = Defer.Make(ReleaseSemaphore);

        var entry = await _dbContext
            .Set<T>()
            .FirstOrDefaultAsync(predicate, token);

        if (entry == null)
        {
            return false;
        }

        _dbContext.Remove(entry);

        var success = await _dbContext.SaveChangesAsync(token);

        return success > 0;

        void ReleaseSemaphore() => _semaphore.Release();
    }

    protected async ValueTask<int> DeleteBulk(Expression<Func<T, bool>> predicate, CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        using var _ = Defer.Make(ReleaseSemaphore);

        // RemoveRange enumerates the query, loading each matching row before marking it deleted;
        // the result is the count of rows the save affected, 0 when none match.
        _dbContext.RemoveRange(_dbContext.Set<T>().Where(predicate));

        var removed = await _dbContext.SaveChangesAsync(token);

        return removed;

        void ReleaseSemaphore() => _semaphore.Release();
    }

    protected async ValueTask<int> Clear(CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        using var _ = Defer.Make(ReleaseSemaphore);

        var entries = _dbContext.Set<T>();

        _dbContext.RemoveRange(entries);
        var removed = await _dbContext.SaveChangesAsync(token);

        return removed;

        void ReleaseSemaphore() => _semaphore.Release();
    }
}
