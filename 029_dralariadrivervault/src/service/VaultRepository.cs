/*
 * Reads and upserts per-id event counters in the VaultCounter table. A one-slot semaphore makes
 * reads and writes on one repository instance run one at a time. Each call opens its own context
 * from the factory and disposes it before returning. Defer releases the semaphore on every exit
 * path, including exceptions and SaveChanges failures.
 */
using Microsoft.Extensions.Logging;
using dralaria.driver.vault.module.service;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.vault.service;

public class VaultRepository(ILogger<VaultRepository> logger, IDbContextFactory<VaultContext> factory) : IVaultRepository, IDisposable
{
    readonly ILogger _logger = logger;
    readonly IDbContextFactory<VaultContext> _factory = factory;
    readonly SemaphoreSlim _semaphore = new(1, 1);

    /// <summary>
    /// Runs its action on Dispose, so "using var" turns the semaphore release into scope-exit
    /// cleanup.
    /// </summary>
    readonly record struct Defer(Action Act) : IDisposable
    {
        public void Dispose() => Act();
    }

    public async ValueTask UpdateVaultEventId(string id, long lastId, CancellationToken token)
    {
        this._logger.LogDebug("Upsert Vault counter for {0} -> {1}", id, lastId);
        // The wait comes before the Defer is created, so a cancelled wait never releases a slot it
        // does not hold.
        await this._semaphore.WaitAsync(token);
        using var _ = new Defer(() =>
                    {
                        _semaphore.Release();
                    });
        {
            await using var context = this._factory.CreateDbContext();
            var counter = await context.VaultCounter.FindAsync([id], token);

            // A missing id inserts a new row. An existing tracked row is changed in place, and
            // SaveChangesAsync writes either change.
            if (counter == null)
            {
                counter = new VaultCounter
                {
                    VaultCounterId = id,
                    LastId = lastId
                };

                await context.VaultCounter.AddAsync(counter, token);
            }
            else
            {
                counter.LastId = lastId;
            }

            await context.SaveChangesAsync(token);
        }

    }

    public async ValueTask<long> GetVaultEventId(string id, CancellationToken token)
    {
        this._logger.LogTrace("Get Vault event id for {0}", id);
        
        await this._semaphore.WaitAsync(token);
        using var _ = new Defer(() =>
                    {
                        _semaphore.Release();
                    });
        {
            await using var context = this._factory.CreateDbContext();
            
            var counter = await context.VaultCounter.FindAsync([id], token);

            long lastId;

            if (counter == null)
            {
                this._logger.LogWarning("Vault counter isn't created for {0}", id);
                // A missing counter reads as 1, not 0, and nothing is stored. A fresh id "x" keeps
                // returning 1 until UpdateVaultEventId saves a value.
                lastId = 1;
            }
            else
            {
                lastId = counter.LastId;
            }

            return lastId;
        }

    }

    public void Dispose()
    {
        // Only the semaphore needs disposing, because contexts live only for the duration of each
        // call.
        this._semaphore.Dispose();
    }
}
