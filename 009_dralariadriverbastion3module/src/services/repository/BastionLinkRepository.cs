/*
 * Stores and reads links that pair a string inner id with an integer outer id under a system uid,
 * for any entity type derived from BastionLink. Each method creates its own short-lived context
 * from the factory and disposes it on return, so calls share no state. Reads are untracked. The
 * bulk save loads matching rows tracked, updates their outer ids, inserts the rest and saves once.
 */
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.bastion3.module.services.repository;

internal class BastionLinkRepository<T> : IBastionLinkRepository<T> where T : BastionLink
{
    private readonly IDbContextFactory<Bastion3Context> _contextFactory;

    public BastionLinkRepository(IDbContextFactory<Bastion3Context> contextFactory)
    {
        _contextFactory = contextFactory;
    }

    /// <summary>
    /// Returns null when no row matches both the system uid and the inner id.
    /// </summary>
    public async ValueTask<T> GetByInnerId(string systemUid, string innerId, CancellationToken token)
    {
        using Bastion3Context context = await _contextFactory.CreateDbContextAsync(token);
        return await context.Set<T>().AsNoTracking().FirstOrDefaultAsync(x => x.SystemUid == systemUid && x.InnerId == innerId, token);
    }
    
    public async ValueTask<T> GetByOuterId(string systemUid, int outerId, CancellationToken token)
    {
        using Bastion3Context context = await _contextFactory.CreateDbContextAsync(token);
        return await context.Set<T>().AsNoTracking().FirstOrDefaultAsync(x => x.SystemUid == systemUid && x.OuterId == outerId, token);
    }

    public async ValueTask<List<T>> GetByInnerIds(string systemUid, IEnumerable<string> innerIds, CancellationToken token)
    {
        using Bastion3Context context = await _contextFactory.CreateDbContextAsync(token);
        // The innerIds sequence becomes an IN filter, so each matching row is returned once even
        // if an id repeats.
        return await context.Set<T>().AsNoTracking().Where(x => x.SystemUid == systemUid && innerIds.Contains(x.InnerId)).ToListAsync(token);
    }

    public async ValueTask AddOrUpdateRange(IEnumerable<T> links, CancellationToken token)
    {
        // Materialized once so the input sequence is not enumerated more than once.
        List<T> linksToSave = links.ToList();

        if (linksToSave.Count == 0)
            return;

        using Bastion3Context context = await _contextFactory.CreateDbContextAsync(token);

        // Existing rows are looked up only under the first link's system uid.
        var systemUid      = linksToSave[0].SystemUid;
        var innerIds = linksToSave.Select(l => l.InnerId).Distinct().ToList();

        // Tracked on purpose, so that changing OuterId below is written by SaveChangesAsync.
        // Throws if two stored rows share an inner id.
        Dictionary<string, T> alreadyExisting = await context.Set<T>()
                                              .Where(x => x.SystemUid == systemUid && innerIds.Contains(x.InnerId))
                                              .ToDictionaryAsync(x => x.InnerId, token);

        foreach (T link in linksToSave)
        {
            if (alreadyExisting.TryGetValue(link.InnerId, out T existing))
            {
                existing.OuterId = link.OuterId;
                continue;
            }

            // Keeps a caller-supplied id; only an empty one gets a new Guid.
            if (link.Id == Guid.Empty)
                link.Id = Guid.NewGuid();

            await context.Set<T>().AddAsync(link, token);
        }

        await context.SaveChangesAsync(token);
    }

    public async ValueTask DeleteByInnerIds(string systemUid, IEnumerable<string> innerIds, CancellationToken token)
    {
        using Bastion3Context context = await _contextFactory.CreateDbContextAsync(token);

        // Deletes in the database directly, without loading rows or calling SaveChangesAsync.
        await context.Set<T>().Where(x => x.SystemUid == systemUid && innerIds.Contains(x.InnerId)).ExecuteDeleteAsync(token);
    }
}
