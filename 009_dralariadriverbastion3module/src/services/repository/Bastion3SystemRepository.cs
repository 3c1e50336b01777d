/*
 * Reads and writes Bastion-3 system rows through EF Core. Each call opens a new context from the
 * factory and disposes it on return. Reads are untracked, so returned entities are not attached to
 * any context. Update and Remove therefore locate rows by key.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bastion3.module.services.repository;

internal class Bastion3SystemRepository : IBastion3SystemRepository
{
    private readonly ILogger _logger;
    private readonly IDbContextFactory<Bastion3Context> _contextFactory;

    public Bastion3SystemRepository(ILogger logger, IDbContextFactory<Bastion3Context> contextFactory)
    {
        _logger = logger;
        _contextFactory = contextFactory;
    }

    /// <summary>
    /// Returns the first match or null; with no ordering, which of several matches comes back is
    /// not specified.
    /// </summary>
    public async ValueTask<Bastion3System?> Get(Expression<Func<Bastion3System, bool>> predicate, CancellationToken token)
    {
        using var context = await _contextFactory.CreateDbContextAsync(token);
        return await context.Bastion3Systems
            .AsNoTracking()
            .FirstOrDefaultAsync(predicate, cancellationToken: token);
    }

    /// <summary>
    /// Upsert keyed on Uid: inserts when no row has that key, otherwise copies the incoming
    /// values onto the tracked row.
    /// </summary>
    public async ValueTask Update(Bastion3System data, CancellationToken token)
    {
        using var context = await _contextFactory.CreateDbContextAsync(token);
        // The row is loaded tracked, so SetValues copies the incoming values onto it and
        // SaveChanges writes them as an update.
        var server = context.Bastion3Systems.FirstOrDefault(x => x.Uid == data.Uid);

        if (server is null)
            await context.Bastion3Systems.AddAsync(data, token);
        else
            context.Entry(server).CurrentValues.SetValues(data);

        await context.SaveChangesAsync(token);
    }

    public async ValueTask Remove(Bastion3System data, CancellationToken token)
    {
        using var context = await _contextFactory.CreateDbContextAsync(token);
        // Attach starts tracking the detached instance so Remove can mark it Deleted by its key.
        // SaveChanges throws a concurrency exception if no row matched.
        context.Bastion3Systems.Attach(data);
        context.Bastion3Systems.Remove(data);
        await context.SaveChangesAsync(token);
    }

    public async ValueTask Clear(CancellationToken token)
    {
        using var context = await _contextFactory.CreateDbContextAsync(token);
        // ExecuteDeleteAsync issues a single DELETE for all rows directly in the database,
        // bypassing change tracking and SaveChanges.
        await context.Bastion3Systems.ExecuteDeleteAsync(token);
    }
}
