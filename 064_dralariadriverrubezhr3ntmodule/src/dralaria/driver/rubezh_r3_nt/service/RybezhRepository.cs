/*
 * Keeps the newest known event time for each server URL in a database. It reaches the database
 * through a context factory, and a one-slot semaphore makes the read and update calls on one
 * instance wait for each other. A read for an unknown URL logs a warning and returns
 * DateTimeOffset.MinValue. An update either inserts the row or moves the stored time forward.
 */
using dralaria.driver.rubezh_r3_nt.module;
using dralaria.driver.rubezh_r3_nt.module.api.models;
using dralaria.driver.rubezh_r3_nt.module.services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_r3_nt.service;

public class RybezhRepository : IR3NtRepository, IDisposable
{
    private readonly ILogger _logger;
    private readonly IDbContextFactory<RybezhContext> _factory;
    /// <summary>
    /// This builds a new context on every access. Update captures it once so that the row it finds
    /// and the save that follows use the same context.
    /// </summary>
    private RybezhContext _context => _factory.CreateDbContext();
    private readonly SemaphoreSlim _semaphore = new(1, 1);

    public RybezhRepository(ILogger<RybezhRepository> logger, IDbContextFactory<RybezhContext> factory)
    {
        _logger = logger;
        _factory = factory;
    }

    public async ValueTask<DateTimeOffset> GetRybezhEventTime(string url, CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        // The Defer releases the semaphore when the method's scope ends, including when FindAsync
        // throws or the token cancels.
        using var defer = new Defer(() => _semaphore.Release());
        var db = await _context.RubezhDBs.FindAsync([url], token);
        if (db == null)
        {
            _logger.LogWarning(DriverConstants.LogID, $"Server isn't created {url}");

            // MinValue means that no time is known yet for this URL.
            return DateTimeOffset.MinValue;
        }

        return db.OccuredAfter;
    }

    public async ValueTask UpdateRybezhEventTime(string url, DateTimeOffset occuredAfter, CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        using var defer = new Defer(() => _semaphore.Release());
        var context = _context;
        var db = await context.RubezhDBs.FindAsync([url], token);
        if (db == null)
        {
            db = new RubezhDB() { RubezhUrl = url, OccuredAfter = occuredAfter };
            _ = await context.RubezhDBs.AddAsync(db, token);
        }
        else if (occuredAfter > db.OccuredAfter)
        {
            db.OccuredAfter = occuredAfter;
        }

        await context.SaveChangesAsync(token);
    }

    public void Dispose()
    {
        // This releases only the semaphore.
        _semaphore.Dispose();
    }

    private record struct Defer(Action Act) : IDisposable
    {
        public void Dispose()
        {
            Act();
        }
    }
}
