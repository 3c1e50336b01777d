/*
 * Keeps the latest event time for each connection URL, using a short-lived EF Core context from
 * the factory on every call. Both methods take the same semaphore, so within one instance no read
 * and write overlap. A stored time only moves forward, and an unknown URL reads as MinValue.
 */
using dralaria.driver.diss.module.api.interfaces;
using dralaria.driver.diss.module.consts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.diss.module.services;

public class DissRepository : IDissRepository, IDisposable
{
    #region Ctors

    public DissRepository(ILogger<DissRepository> logger, IDbContextFactory<DissContext> factory)
    {
        _logger = logger;
        _factory = factory;
    }

    #endregion

    #region Public

    #region Last events

    public async ValueTask UpdateLastEventTime(string dissUrl, DateTimeOffset lastEventTime, CancellationToken token)
    {
        // If cancellation throws here, the semaphore was never acquired and the Defer below is
        // never created, so no release happens.
        await _semaphore.WaitAsync(token);
        // Releases on every exit, including database exceptions; it is declared before the
        // context, so the context is disposed first.
        using var _ = new Defer(() => _semaphore.Release());
        using var context = _factory.CreateDbContext();
        var value = await context.DissDBs.FindAsync(new object[] { dissUrl }, token);
        if (value == null)
        {
            var dissDB = new models.DissDB
            {
                ConnectionUrl = dissUrl,
                LastEventTime = lastEventTime
            };
            await context.DissDBs.AddAsync(dissDB, cancellationToken: token);
        }
        else
        {
            // Ignores older or equal times: stored 10:05 with incoming 10:00 stays 10:05.
            if (lastEventTime > value.LastEventTime) value.LastEventTime = lastEventTime;
        }

        await context.SaveChangesAsync(cancellationToken: token);
    }

    public async ValueTask<DateTimeOffset> GetLastEventTime(string dissUrl, CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        using var _ = new Defer(() => _semaphore.Release());
        using var context = _factory.CreateDbContext();
        var dissDB = await context.DissDBs.FindAsync(new object[] { dissUrl }, token);
        if (dissDB == null)
        {
            _logger.LogWarning(DriverConst.LOG_ID, $"No event time found for {dissUrl}. Using MinValue.");
            // MinValue sorts before every real time.
            return DateTimeOffset.MinValue;
        }

        return dissDB.LastEventTime;
    }

    #endregion

    #endregion

    #region Private

    private readonly ILogger<DissRepository> _logger;
    private readonly IDbContextFactory<DissContext> _factory;

    /// <summary>
    /// Initial and maximum count 1 make this an async lock that at most one caller holds.
    /// </summary>
    private readonly SemaphoreSlim _semaphore = new(1, 1);

    #endregion

    /// <summary>
    /// Runs the given action on dispose, so a using declaration can release the semaphore.
    /// </summary>
    private record struct Defer(Action Act) : IDisposable
    {
        public void Dispose() => Act();
    }

    #region IDisposable

    public void Dispose()
    {
        _semaphore.Dispose();
    }

    #endregion
}
