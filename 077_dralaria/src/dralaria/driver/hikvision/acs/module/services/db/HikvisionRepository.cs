/*
 * Runs every database operation for the device links one at a time. Each method waits on a single
 * shared semaphore, releases it when the method scope ends, and works in its own short-lived
 * context. Reads are untracked and writes are saved before returning. Person IDs come from a
 * per-device counter stored on the device row. Time-zone IDs are one past the highest stored for
 * that device.
 */
using dralaria.driver.hikvision.acs.module.interfaces;
using dralaria.driver.hikvision.acs.module.models;
using dralaria.lib.driver.utility;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.hikvision.acs.module.services.db
{
	internal class HikvisionRepository : IHikvisionRepository
	{
		private readonly IDbContextFactory<HikvisionAcsContext> _dbContextFactory;
		private readonly ILogger _logger;
		/// <summary>
		/// One permit means only one method on this instance uses the database at a time, so the
		/// read-then-write steps in GetNextPersonId and UpdateLink do not interleave within this
		/// instance.
		/// </summary>
		private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

		public HikvisionRepository(IDbContextFactory<HikvisionAcsContext> dbContextFactory, ILogger<HikvisionRepository> logger)
		{
			_dbContextFactory = dbContextFactory;
			_logger = logger;
		}

		public async Task AddDevice(string serialNumber, CancellationToken token)
		{
			await _semaphore.WaitAsync(token);
			// Disposing the Defer object releases the permit at the end of the scope, including on
			// exceptions. It is created after the wait, so a cancelled wait does not release a
			// permit that was never taken.
			using var defer = Defer.Make(() => _semaphore.Release());
			using var context = _dbContextFactory.CreateDbContext();

			// An existing device is left unchanged, so calling this again for the same serial does
			// nothing.
			if (await context.Devices.FindAsync(new object[] { serialNumber }, token) == null)
			{
				await context.Devices.AddAsync(new HikDevice
				{
					SerialNumber = serialNumber,
				});
				await context.SaveChangesAsync();
			}
		}

		public async Task AddFacePictureLib(HikFacePictureLibrary library, CancellationToken token)
		{
			await _semaphore.WaitAsync(token);
			using var defer = Defer.Make(() => _semaphore.Release());
			using var context = _dbContextFactory.CreateDbContext();

			// The record is added as a shallow copy, so values EF writes during tracking and
			// saving land on the copy and not on the caller's object.
			await context.FacePictureLibraries.AddAsync(library with { }, token);
			await context.SaveChangesAsync();
		}

		public async Task DeleteFacePictureLibs(string serial, CancellationToken token)
		{
			await _semaphore.WaitAsync(token);
			using var defer = Defer.Make(() => _semaphore.Release());
			using var context = _dbContextFactory.CreateDbContext();

			// The query is deferred; RemoveRange enumerates it, loading the matching rows before
			// marking them deleted. If nothing matches, the save does nothing.
			var libs = context.FacePictureLibraries.Where(l => l.SerialNumber == serial);
			context.RemoveRange(libs);
			await context.SaveChangesAsync();
		}

		public async Task<HikFacePictureLibrary?> GetFacePictureLib(string serialNumber, Expression<Func<HikFacePictureLibrary, bool>> predicate, CancellationToken token)
		{
			await _semaphore.WaitAsync(token);
			using var defer = Defer.Make(() => _semaphore.Release());
			using var context = _dbContextFactory.CreateDbContext();

			// The serial filter runs first and the caller's predicate picks the first match; the
			// result is null when nothing matches.
			return await context.FacePictureLibraries.AsNoTracking().Where(l => l.SerialNumber == serialNumber).FirstOrDefaultAsync(predicate);
		}

		public async Task<T?> GetLink<T>(Func<HikvisionAcsContext, DbSet<T>> setSelector, string serial, Expression<Func<T, bool>> predicate, CancellationToken token) where T : class, IDeviceContextLink
		{
			await _semaphore.WaitAsync(token);
			using var defer = Defer.Make(() => _semaphore.Release());
			using var context = _dbContextFactory.CreateDbContext();

			return await context.Set<T>().AsNoTracking().Where(l => l.SerialNumber == serial).FirstOrDefaultAsync(predicate, token);
		}

		public async Task<TLink> UpdateLink<TLink, TKey>(Func<HikvisionAcsContext, DbSet<TLink>> setSelector, HikLink<TKey> hikLink, CancellationToken token) where TLink : HikLink<TKey>
		{
			// The argument must really be a TLink; otherwise this throws before any permit is
			// taken.
			if (hikLink is not TLink link)
			{
				throw new ArgumentException(nameof(hikLink));
			}

			await _semaphore.WaitAsync(token);
			using var defer = Defer.Make(() => _semaphore.Release());
			using var context = _dbContextFactory.CreateDbContext();

			var set = setSelector(context);
			// The key is looked up as (OuterId, SerialNumber), and this order must match the
			// entity's configured key.
			var previous = set.Find(new object[] { link.OuterId, link.SerialNumber });

			if (previous is not null)
			{
				// SetValues copies the incoming values onto the tracked row, so only changed
				// columns are written.
				set.Entry(previous).CurrentValues.SetValues(link);
			}
			else
			{
				await set.AddAsync(link, token);
			}

			await context.SaveChangesAsync(token);

			// A record copy of the saved row is returned, either the updated existing row or the
			// added one. The copy keeps its runtime type, so the cast back to TLink succeeds.
			return (TLink)((HikLink<TKey>)(previous ?? link) with { });
		}

		public async Task DeleteLink<T>(Func<HikvisionAcsContext, DbSet<T>> setSelector, T link, CancellationToken token) where T : class
		{
			await _semaphore.WaitAsync();

			using var defer = Defer.Make(() => _semaphore.Release());
			using var context = _dbContextFactory.CreateDbContext();

			// Remove attaches the given entity as deleted in a fresh context, so it must carry its
			// key values. If no row matches, SaveChanges throws.
			setSelector(context).Remove(link);
			await context.SaveChangesAsync(token);
		}

		public async Task DeleteLinks<T>(Func<HikvisionAcsContext, DbSet<T>> setSelector, string serial, CancellationToken token) where T : class, IDeviceContextLink
		{
			await _semaphore.WaitAsync(token);
			using var defer = Defer.Make(() => _semaphore.Release());
			using var context = _dbContextFactory.CreateDbContext();

			var links = setSelector(context).Where(l => l.SerialNumber == serial);
			context.RemoveRange(links);
			await context.SaveChangesAsync(token);
		}

		public async Task<uint> GetNextTZId(string serial, CancellationToken token)
		{
			await _semaphore.WaitAsync(token);
			using var defer = Defer.Make(() => _semaphore.Release());
			using var context = _dbContextFactory.CreateDbContext();

			// For example, stored OuterIds 1, 2 and 5 give 6, and none gives 1. Nothing is
			// reserved until a link with that ID is saved.
			var lastTZLink = await context.TimeZoneLinks.Where(tz => tz.SerialNumber == serial).OrderByDescending(tz => tz.OuterId).FirstOrDefaultAsync(token);
				
			return (lastTZLink?.OuterId ?? 0) + 1;
		}

		public async Task<string> GetNextPersonId(string serial, CancellationToken token)
		{
			await _semaphore.WaitAsync(token);
			using var defer = Defer.Make(() => _semaphore.Release());
			using var context = _dbContextFactory.CreateDbContext();

			// FirstAsync throws if the device was never added.
			var device = await context.Devices.FirstAsync(x => x.SerialNumber == serial, token);
			// The increment is saved before returning, so a LastId of 0 yields "1". Each call uses
			// up a number, even if the caller never uses it.
			device.LastId++;
			await context.SaveChangesAsync(token);
			return device.LastId.ToString();
		}

		public async Task ResetPersonId(string serial, CancellationToken token)
		{
			await _semaphore.WaitAsync(token);
			using var defer = Defer.Make(() => _semaphore.Release());
			using var context = _dbContextFactory.CreateDbContext();

			var device = await context.Devices.FirstAsync(x => x.SerialNumber == serial, token);
			// After the reset, the next GetNextPersonId call returns "1" again.
			device.LastId = 0;
			await context.SaveChangesAsync(token);
		}

		public async Task Migrate(CancellationToken token)
		{
			await _semaphore.WaitAsync(token);
			using var defer = Defer.Make(() => _semaphore.Release());
			using var context = _dbContextFactory.CreateDbContext();

			await context.Database.MigrateAsync(token);
		}

		/// <summary>
		/// Only the semaphore needs disposing, because each context is disposed inside the method
		/// that created it.
		/// </summary>
		public void Dispose() => _semaphore.Dispose();
	}
}
