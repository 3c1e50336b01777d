/*
 * Reads and updates a per-driver log timestamp row through Entity Framework Core, creating the row
 * on first read. A single-slot semaphore lets only one call on this instance use the database at a
 * time, and each call opens and disposes its own DbContext.
 */
using dralaria.driver.rubezh_strazh_driver.module.api.extensions;
using dralaria.driver.rubezh_strazh_driver.module.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_strazh_driver.module.services;

public class RubezhStrazhRepository : IRepository, IDisposable
{
    private readonly ILogger _logger;
    private readonly IDbContextFactory<RubezhStrazhContext> _factory;
    private readonly SemaphoreSlim _semaphore = new(1, 1);

    public RubezhStrazhRepository(
        ILogger<RubezhStrazhRepository> logger,
        IDbContextFactory<RubezhStrazhContext> factory)
    {
        _logger = logger;
        _factory = factory;
    }
    
    public async ValueTask<RubezhStrazhDriverLogTimestamp> GetLastTimestamp(string uid, CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        // Defer releases the semaphore on every exit, including exceptions; it is created only
        // after WaitAsync succeeds, so a cancelled wait never releases a slot it did not take.
        using var __ = new Defer(() => _semaphore.Release());
        
        // Declared after Defer, the context is disposed first, so saving finishes before the next
        // caller gets the semaphore.
        await using var context = await _factory.CreateDbContextAsync(token);
        
        var result = await context.RubezhStrazhDriverLogTimestamp.FindAsync([uid], token);
        if( result is not null )return result;

        var timestamp = DateTime.UtcNow.ToTimestamp();
        
        result = new RubezhStrazhDriverLogTimestamp
        {
            RubezhStrazhDriverId = uid,
            AccessTimestamp = timestamp,
            NoticeTimestamp = timestamp,
        };
                
        context.RubezhStrazhDriverLogTimestamp.Add(result);
        await context.SaveChangesAsync(token);
        
        return result;
    }

    public async Task UpdateTimestampAsync(RubezhStrazhDriverLogTimestamp timestamp, CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        using var __ = new Defer(() => _semaphore.Release());
        
        await using var context = await _factory.CreateDbContextAsync(token);
        
        // Update marks every property modified on a fresh context, so the row must already exist,
        // as GetLastTimestamp ensures.
        context.RubezhStrazhDriverLogTimestamp.Update(timestamp);
        await context.SaveChangesAsync(token);
    }
    
    public void Dispose() => _semaphore.Dispose();

    private record struct Defer(Action Act) : IDisposable
    {
        public void Dispose() => Act.Invoke();
    }
}
