/*
 * Stores and reads the last processed event id for each site, one counter row per site id. Both
 * methods take a single-slot semaphore and release it through a Defer on return or throw, so calls
 * on one instance run one at a time. Dispose frees only the semaphore.
 */
using dralaria.driver.protege.module.consts;
using dralaria.driver.protege.module.service;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.protege.service
{
    public class ProtegeRepository : IProtegeRepository, IDisposable
    {
        private readonly ILogger _logger;
        private readonly IDbContextFactory<ProtegeContext> _factory;
        /// <summary>
        /// Each read creates a new context, so each method reads it once and keeps the lookup and
        /// the save on one change tracker.
        /// </summary>
        private ProtegeContext _context => _factory.CreateDbContext();
        private readonly SemaphoreSlim _semaphore = new(1, 1);

        public ProtegeRepository(ILogger<ProtegeContext> logger, IDbContextFactory<ProtegeContext> factory)
        {
            _logger = logger;
            _factory = factory;
        }

        public async ValueTask UpdateProtegeEventId(string idSite, long id, CancellationToken token)
        {
            _logger.LogDebug(ProtegeConsts.LogId, $"udpate protege {idSite} event id {id}");

            await _semaphore.WaitAsync(token);
            using Defer defer = new(() =>
            {

                _semaphore.Release();
            });
            ProtegeContext context = _context;
            ProtegeCounter? counter = await context.ProtegeCounter.FindAsync([idSite], token);
            if (counter == null)
            {
                counter = new()
                {
                    ProtegeCounterId = idSite,
                    LastId = id
                };
                _ = await context.ProtegeCounter.AddAsync(counter, token);
            }
            else
            {
                // The found entity is tracked, so assigning LastId is enough for SaveChangesAsync
                // to write an update.
                counter.LastId = id;
            };
            _ = await context.SaveChangesAsync(token);
        }
        public async ValueTask<long> GetProtegeEventId(string idSite, CancellationToken token)
        {
            _logger.LogTrace(ProtegeConsts.LogId, "Get Protege event id {0}", idSite);


            await _semaphore.WaitAsync(token);
            using Defer defer = new(() =>
            {

                _semaphore.Release();
            });
            ProtegeCounter? counter = await _context.ProtegeCounter.FindAsync([idSite], token);
            if (counter == null)
            {
                _logger.LogWarning(ProtegeConsts.LogId, $"Server isn't created {idSite}");
                // A site with no stored counter reads as 1.
                return 1;

            }
            return counter.LastId;
        }

        public void Dispose()
        {
            _semaphore.Dispose();
        }

        /// <summary>
        /// Runs the given action on dispose, so a using declaration releases the semaphore at scope
        /// exit.
        /// </summary>
        private record struct Defer(Action Act) : IDisposable
        {
            public void Dispose() => this.Act();
        }
    }
}
