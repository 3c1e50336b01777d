/*
 * Stores the online flags of binary inputs through Entity Framework Core. Each call creates its
 * own context and then waits on a one-slot semaphore, so calls on one repository instance run one
 * at a time. The deferred release frees the slot when the method exits, including on an exception.
 * An update changes the row matching the instance or inserts a new row, then saves.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

using dralaria.driver.bacnet_server.module.consts;
using dralaria.lib.driver.utility;

namespace dralaria.driver.bacnet_server.module.services.repository
{
    internal sealed class BacnetServerRepository(
        ILogger<BacnetServerRepository> logger,
        IDbContextFactory<BacnetServerContext> contextFactory)
        : IBacnetServerRepository, IDisposable
    {
        private readonly ILogger<BacnetServerRepository> _logger = logger;
        private readonly IDbContextFactory<BacnetServerContext> _contextFactory = contextFactory;
        private readonly SemaphoreSlim _semaphore = new(1, 1);

        public async ValueTask<BacnetBinaryInputState> GetBinaryInputStateAsync(int instance, CancellationToken token)
        {
            using var context = _contextFactory.CreateDbContext();
            _logger.LogDebug(DriverConst.LOG_ID, "Bacnet server repository getting binary input {0}",instance);
            // If the token is cancelled, WaitAsync throws before the slot is taken, and since the
            // defer is registered after it, no extra release happens.
            await _semaphore.WaitAsync(token);
            using var defer = Defer.Make(() => _semaphore.Release());
            // Returns null when no row has this instance.
            return await context.BacnetBinaryInputStates.FirstOrDefaultAsync(x => x.Instance == instance, token);
        }

        public async ValueTask UpdateBinaryInputState(int instance, bool isOnline, CancellationToken token)
        {
            using var context = _contextFactory.CreateDbContext();
            _logger.LogDebug(DriverConst.LOG_ID, "Bacnet server repository updating binary input{0}",instance);
            await _semaphore.WaitAsync(token);
            using var defer = Defer.Make(() => _semaphore.Release());
            var oldState = await context.BacnetBinaryInputStates.FirstOrDefaultAsync(x => x.Instance == instance, token);

            // An existing row is edited in place; tracking lets the save at the end persist the
            // change.
            if (oldState is not null)
            {
                oldState.IsOnline = isOnline;
                oldState.LastUpdated = DateTime.UtcNow;
            }
            else
            {
                // A new row gets a fresh Guid string id, and its timestamp is UTC like the update
                // path.
                var newState = new BacnetBinaryInputState
                {
                    Id = Guid.NewGuid().ToString(),
                    Instance = instance,
                    IsOnline = isOnline,
                    LastUpdated = DateTime.UtcNow
                };
                await context.BacnetBinaryInputStates.AddAsync(newState, token);
            }

            // One save covers both the edited-row and the inserted-row cases.
            await context.SaveChangesAsync(token);
        }

        public void Dispose()
        {
            // Only the semaphore is freed here; each context is disposed per call by its using
            // declaration.
            _semaphore.Dispose();
        }
    }

    /// <summary>
    /// Database row for one binary input; Id is the key and Instance is the value the repository
    /// looks up.
    /// </summary>
    public record BacnetBinaryInputState
    {
        [Key] 
        public string Id { get; set; } = Guid.NewGuid().ToString();
        [Required]
        public int Instance { get; set; }
        [Required]
        public bool IsOnline { get; set; }
        public DateTime LastUpdated { get; set; } = DateTime.UtcNow;
    }
}
