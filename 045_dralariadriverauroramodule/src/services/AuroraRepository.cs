/*
 * Stores the time of the last event seen for each Aurora uid in a one-table database through EF
 * Core. AuroraRepository creates a new AuroraContext from the factory for each call. It lets only
 * one read or write run at a time behind a single-slot semaphore, released through the disposable
 * Defer. A read returns a copy of the stored record, and a write updates the matching row or
 * inserts a new one before saving.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.aurora.module.services;

/// <summary>
/// Aurora database access to retrieve last know datetime for a given device (event recorder)
/// </summary>
public class AuroraContext : DbContext
{
    public DbSet<AuroraCache> AuroraServices { get; set; }

    /// <summary>
    /// Constructor for Dependency injection
    /// </summary>
    public AuroraContext(DbContextOptions<AuroraContext> options) : base(options)
    {
        // These schema steps run each time a context is built, so with the repository they run on
        // every read and write.
        Database.EnsureCreated();

        // EnsureCreated does nothing when the database already exists, so this statement adds the
        // table if that database lacks it.
        Database.ExecuteSqlRaw("CREATE TABLE IF NOT EXISTS 'AuroraServices' ('AuroraUid' TEXT PRIMARY KEY," +
                                                                          "'LastEventDateTime' TEXT)");

        AuroraServices = Set<AuroraCache>();

        Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<AuroraCache>().HasKey(e => e.AuroraUid);
        base.OnModelCreating(modelBuilder);
    }
}

public record AuroraCache
{
    public string AuroraUid { get; set; }
    public DateTime LastEventDateTime { get; set; }

    /// <summary>
    /// Converting a null AuroraCache this way throws a NullReferenceException.
    /// </summary>
    public static implicit operator DateTime(AuroraCache dateTimeClass) => dateTimeClass.LastEventDateTime;
}

/// <summary>
/// A repository that allow to thread safely with an SQLite database
/// </summary>
public class AuroraRepository : IAuroraRepository, IDisposable
{
    private readonly ILogger<AuroraRepository> _logger;
    private readonly IDbContextFactory<AuroraContext> _context;
    private readonly SemaphoreSlim _semaphore;

    /// <summary>
    /// Constructor for Dependency injection
    /// </summary>
    public AuroraRepository(ILogger<AuroraRepository> logger, IDbContextFactory<AuroraContext> context)
    {
        _logger = logger;
        _context = context;

        // One slot, so every read and write on this instance waits for the one before it.
        _semaphore = new SemaphoreSlim(initialCount: 1, maxCount: 1);
    }

    public async ValueTask<AuroraCache?> GetLastEventInfo(string auroraUid, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "Aurora repository get last event info (uid: {0})", auroraUid);

        await _semaphore.WaitAsync(token);
        // Declared after WaitAsync so a cancelled wait never releases a slot it did not take; as a
        // using declaration it also runs when a later call throws, and after the context is
        // disposed.
        using var defer = new Defer(() => _semaphore.Release());
        await using var db = _context.CreateDbContext();

        var auroraCache = await db.AuroraServices.FindAsync([auroraUid], token);
        // The with expression returns a shallow copy rather than the instance tracked by the
        // context that is disposed on return.
        return auroraCache == null ? null : auroraCache with { };
    }

    public async ValueTask UpdateLastEventInfo(AuroraCache auroraCache, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "Aurora repository update last event info (uid: {0};  datetime: {1})",
            auroraCache.AuroraUid,
            auroraCache.LastEventDateTime);

        await _semaphore.WaitAsync(token);
        using var defer = new Defer(() => _semaphore.Release());
        await using var db = _context.CreateDbContext();

        var aurora = await db.AuroraServices.FindAsync([auroraCache.AuroraUid], token);
        if (aurora != null)
        {
            aurora.AuroraUid = auroraCache.AuroraUid;
            aurora.LastEventDateTime = auroraCache.LastEventDateTime;
        }
        else
        {
            // The caller's own object is added and tracked by this context until it is disposed.
            await db.AddAsync(auroraCache, token);
        }
        // A single save commits either the update or the insert.
        await db.SaveChangesAsync(token);
    }

    public void Dispose()
    {
        // Once the semaphore is disposed, a later read or write throws ObjectDisposedException
        // from WaitAsync.
        _semaphore.Dispose();
    }

    private record struct Defer(Action Act) : IDisposable
    {
        public void Dispose() => Act();
    }
}
