/*
 * Stores and reads Orion devices and generic link entities through Entity Framework Core. A
 * single-permit semaphore lets only one of these database calls run at a time per repository
 * instance. Each data method waits on the semaphore, schedules its release with a Defer scope, and
 * creates a short-lived context from the factory that is disposed before it returns. Device reads
 * return shallow copies made with a record `with` expression. Link methods receive a selector that
 * picks the DbSet for the link type, and most scope their query to one device id.
 */
using System.Linq.Expressions;
using dralaria.lib.driver.utility;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.module.models;
using dralaria.driver.sdk_orion.module.service;
using Microsoft.EntityFrameworkCore;
using LinqKit;
using Microsoft.Extensions.Logging;
using dralaria.driver.sdk_orion;

namespace dralaria.driver.sdk_orion.module.services
{
    internal class OrionRepository : IOrionRepository
    {
        private readonly Microsoft.Extensions.Logging.ILogger _logger;
        private readonly IDbContextFactory<OrionContext> _contextFactory;
        /// <summary>
        /// Created with one permit and a maximum of one. Waits honor the cancellation token. A
        /// cancelled wait throws before the Defer scope exists, so no release is attempted for a
        /// permit that was never taken.
        /// </summary>
        private readonly SemaphoreSlim _semaphore;

        public OrionRepository(
            Microsoft.Extensions.Logging.ILogger<OrionRepository> logger,
            IDbContextFactory<OrionContext> contextFactory)
        {
            _logger = logger;
            _contextFactory = contextFactory;
            _semaphore = new SemaphoreSlim(1, 1);
        }

        /// <summary>
        /// Only the semaphore is owned here. Contexts are created and disposed inside each call.
        /// </summary>
        public void Dispose()
        {
            _semaphore.Dispose();
        }

        public async ValueTask<OrionDevice?> GetDevice(Guid id, CancellationToken token)
        {
            await _semaphore.WaitAsync(token);
            // Using declarations are disposed in reverse order. The context declared below is
            // disposed first, and the permit is released after it.
            using var defer = Defer.Make(() => _semaphore.Release());
            _logger.LogDebug(sdk_orion_run.Notices.Driver.LogId, "Orion repository getting device {id}", id);
            using var context = _contextFactory.CreateDbContext();
            // FindAsync looks up by primary key. It can return an entity this context already
            // tracks without querying the database.
            var result = await context.OrionDevices.FindAsync([ id], token);
            if (result is not null)
            {
                var orionDevice = result with { };
                return orionDevice;
            }
            _logger.LogDebug(sdk_orion_run.Notices.Driver.LogId, "Orion device not found");
            return null;
        }

        public async ValueTask<OrionDevice?> GetDevice(Expression<Func<OrionDevice, bool>> predicate, CancellationToken token)
        {
            await _semaphore.WaitAsync(token);
            using var defer = Defer.Make(() => _semaphore.Release());
            using var context = _contextFactory.CreateDbContext();
            // The predicate is translated to SQL by EF Core. With no ordering, the first match
            // among several is not guaranteed to be the same row each time.
            var result = await context.OrionDevices.FirstOrDefaultAsync(predicate, token);
            if (result is not null)
            {
                _logger.LogDebug(sdk_orion_run.Notices.Driver.LogId, "Orion repository getting device {0}", result);
                var orionDevice = result with { };
                return orionDevice;
            }
            _logger.LogDebug(sdk_orion_run.Notices.Driver.LogId, "Orion device not found");
            return null;
        }

        public async ValueTask<OrionDevice> UpdateDevice(OrionDevice device, CancellationToken token)
        {
            await _semaphore.WaitAsync(token);
            using var defer = Defer.Make(() => _semaphore.Release());
            _logger.LogDebug(sdk_orion_run.Notices.Driver.LogId, "Orion repository update device {0}", device);
            using var context = _contextFactory.CreateDbContext();
            // Upsert keyed on OrionDeviceId. For an existing row, only IpAddress is copied from
            // the argument and every other field keeps its stored value. A missing row is inserted
            // as a copy of the argument.
            var result = await context.OrionDevices.FindAsync([ device.OrionDeviceId], token);
            if (result is not null)
            {
                result.IpAddress = device.IpAddress;
            }
            else
            {
                result = (await context.AddAsync(device with { }, token)).Entity;
            }

            await context.SaveChangesAsync(token);
            // The returned entity belongs to a context that is disposed as this method exits.
            return result;
        }

        public async ValueTask<T?> GetLink<T>(Guid deviceId, Func<OrionContext, DbSet<T>> selectLinkSet, Expression<Func<T, bool>> predicate, CancellationToken token) where T: OrionLink
        {
            await _semaphore.WaitAsync(token);
            using var defer = Defer.Make(() => _semaphore.Release());
            _logger.LogDebug(sdk_orion_run.Notices.Driver.LogId, "Orion repository getting link");
            using var context = _contextFactory.CreateDbContext();
            var links = selectLinkSet(context);
            // Combines two predicates into `x.OrionDeviceId == deviceId && predicate(x)`. A match
            // on another device's link is never returned.
            var pred = PredicateBuilder.New<T>(x => x.OrionDeviceId == deviceId).And(predicate);
            // No tracking is needed because the result is only read.
            var result = await links.AsNoTracking().FirstOrDefaultAsync(pred, cancellationToken: token);
            if (result != null)
            {
                return result;
            }
            _logger.LogDebug(sdk_orion_run.Notices.Driver.LogId, "Link not found");
            return null;
        }

        public async ValueTask<T> UpdateLink<T>(Func<OrionContext, DbSet<T>> selectLinkSet, T link, CancellationToken token) where T: OrionLink
        {
            await _semaphore.WaitAsync(token);
            // Passes a method group instead of a lambda. It releases the same semaphore as the
            // lambdas used in the other methods.
            using var defer = Defer.Make(ReleaseSemaphore<T>);
            using var context = _contextFactory.CreateDbContext();
            var links = selectLinkSet(context);
            // The key used here is OuterId. When the row exists, InnerId and OrionDeviceId are
            // overwritten. Otherwise the argument object itself is added, without a copy, so it
            // becomes the tracked entity.
            var result = await links.FindAsync([link.OuterId], token);
            if (result is not null)
            {
                result.InnerId = link.InnerId;
                result.OrionDeviceId = link.OrionDeviceId;
            }
            else
            {
                result = (await context.AddAsync(link, token)).Entity;
            }

            await context.SaveChangesAsync(token);
            _logger.LogDebug(sdk_orion_run.Notices.Driver.LogId, "Orion repository updated link {0}", link);
            return result;
        }

        public async ValueTask DeleteLink<T>(Guid deviceId, Func<OrionContext, DbSet<T>> selectLinkSet, Expression<Func<T, bool>> predicate, CancellationToken token) where T: OrionLink
        {
            await _semaphore.WaitAsync(token);
            using var defer = Defer.Make(() => _semaphore.Release());
            using var context = _contextFactory.CreateDbContext();
            var links = selectLinkSet(context);
            var pred = PredicateBuilder.New<T>(x => x.OrionDeviceId == deviceId).And(predicate);
            // This query is tracked because Remove needs an entity attached to this context.
            var result = await links.FirstOrDefaultAsync(pred, cancellationToken: token);
            if (result is null)
            {
                // When nothing matches, only a warning is logged and SaveChanges is skipped.
                _logger.LogWarning(sdk_orion_run.Notices.Driver.LogId, "Link of {0} set not found", links.EntityType.ClrType.Name);
                return;
            }
            
            links.Remove(result);
            await context.SaveChangesAsync(token);
            
            _logger.LogDebug(sdk_orion_run.Notices.Driver.LogId, "Orion repository removed link {0}", result);
        }

        public async ValueTask DeleteAllLinks<T>(Guid deviceId, Func<OrionContext, DbSet<T>> selectLinkSet, CancellationToken token) where T: OrionLink
        {
            await _semaphore.WaitAsync(token);
            using var defer = Defer.Make(() => _semaphore.Release());
            using var context = _contextFactory.CreateDbContext();
            var links = selectLinkSet(context);
            var pred = PredicateBuilder.New<T>(x => x.OrionDeviceId == deviceId);
            // Where is evaluated lazily when RemoveRange enumerates it, which loads the device's
            // rows before marking them deleted. With zero matches, SaveChanges has nothing to
            // delete.
            links.RemoveRange(links.Where(pred));
            await context.SaveChangesAsync(token);
            
            _logger.LogDebug(sdk_orion_run.Notices.Driver.LogId, "Orion repository removed all links of {0}", links.EntityType.ClrType.Name);
        }
        
        private void ReleaseSemaphore<T>() where T: OrionLink => _semaphore.Release();
    }
}
