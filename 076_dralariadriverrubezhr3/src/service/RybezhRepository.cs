/*
 * Stores and reads one event id per URL in the RubezhDBs set of a RybezhContext made by the
 * injected factory. Both methods wait on a one-slot semaphore, so calls on the same instance run
 * one at a time. A Defer releases it when the method exits, including when an exception is thrown.
 * A read for an unknown URL returns 1; an update inserts a row if none exists.
 */
using dralaria.driver.rubezh_r3.module;
using dralaria.driver.rubezh_r3.module.api.models;
using dralaria.driver.rubezh_r3.module.services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_r3.service
{
    public class RybezhRepository : IGlobalRepository, IDisposable
    {
        private readonly ILogger _logger;
        private readonly SemaphoreSlim _semaphore = new(1, 1);
        private readonly IDbContextFactory<RybezhContext> _factory;
        /// <summary>
        /// Each read of this property creates a new context from the factory.
        /// </summary>
        private RybezhContext _context => _factory.CreateDbContext();


        public RybezhRepository(ILogger<RybezhRepository> logger,
            IDbContextFactory<RybezhContext> factory)
        {
            _logger = logger;
            _factory = factory;
        }

        public async ValueTask UpdateRybezhEventId(string url, int id, CancellationToken token)
        {
            _logger.LogDebug(DriverConstants.LogID, $"udpate rybezh {url} event id {id}");
            await _semaphore.WaitAsync(token);

            using Defer _ = new(() =>
            {
                _semaphore.Release();
            });

            // The context is read once so that the find, the add and the save share one context's
            // change tracking; a second read would give a context that does not see the found or
            // added item.
            var context = _context;
            var item = await context.RubezhDBs.FindAsync(new string[] { url }, token);
            if (item is null)
            {
                item = new RubezhDB()
                {
                    RubezhUrl = url,
                    EventId = id
                };

                await context.RubezhDBs.AddAsync(item, token);
            }
            else
            {
                item.EventId = id;
            }

            await context.SaveChangesAsync(token);
        }

        public async ValueTask<int> GetRybezhEventId(string url, CancellationToken token)
        {
            _logger.LogTrace(DriverConstants.LogID, "Get Rybezh event id {0}", url);

            await _semaphore.WaitAsync(token);

            using Defer _ = new(() =>
            {
                _semaphore.Release();
            });

            var res = await _context.RubezhDBs.FindAsync(new string[] { url }, token);

            if (res is null)
            {
                _logger.LogWarning(DriverConstants.LogID, $"Server isn't created {url}");
                // An unknown URL yields 1 as the event id, with a warning, and no row is written
                // here.
                return 1;
            }
            else
            {
                return res.EventId;
            }
        }

        /// <summary>
        /// The using declarations above dispose this at method end, which runs Act and releases the
        /// semaphore. If WaitAsync is cancelled, it throws before a Defer exists, so no release
        /// happens for a wait that never succeeded.
        /// </summary>
        private record struct Defer(Action Act) : IDisposable
        {
            public void Dispose() => Act();
        }

        public void Dispose()
        {
            _semaphore.Dispose();
        }
    }
}
