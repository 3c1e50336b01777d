/*
 * Stores per-unit alarm settings keyed by uid through EF Core. A single-slot semaphore admits only
 * one read or update at a time. Each method takes a fresh context from the factory and keeps it in
 * a local. UpdateCachedSettings loads the stored record or creates an armed default, applies the
 * caller's mutation, and saves only when the record's value changed.
 */
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.lib.driver.utility;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.peridect_plus.module.services {
	internal sealed class PeridectPlusRepository: IPeridectPlusRepository, IDisposable {
		private readonly ILogger _logger;
		private readonly IDbContextFactory<PeridectPlusContext> _contextFactory;
		private readonly SemaphoreSlim _semaphore;
		/// <summary>
		/// Each read of this property creates a new context, which is why each method reads it once
		/// into a local.
		/// </summary>
		private PeridectPlusContext _context => _contextFactory.CreateDbContext();

		public PeridectPlusRepository(
			ILogger<PeridectPlusRepository> logger,
			IDbContextFactory<PeridectPlusContext> contextFactory)
		{
			_logger = logger;
			_contextFactory = contextFactory;
			_semaphore = new SemaphoreSlim(1, 1);
		}

		public async ValueTask<AlarmableUnitSettings?> GetCachedSettings(string internalType, string uid, CancellationToken token) {
			await _semaphore.WaitAsync(token);
			// The using declaration ties releaseSemaphore to the end of this method's scope.
			using var __ = Defer.Make(releaseSemaphore);
			var context = _context;
			return await context.PeridectPlusAlarmableUnitSettings.FindAsync(new object[] { uid }, token);
		}

		public async ValueTask UpdateCachedSettings(string internalType, string uid, Action<AlarmableUnitSettings> updatedSettings, CancellationToken token) {
			await _semaphore.WaitAsync(token);
			using var __ = Defer.Make(releaseSemaphore);
			var context = _context;

			var cachedSettings = await context.PeridectPlusAlarmableUnitSettings.FindAsync(new object[] { uid }, token);
			// If no record is stored, a new one starts armed. For example, the first update for
			// uid "A" begins with IsArm true.
			var settings = cachedSettings ?? new AlarmableUnitSettings {
				Uid = uid,
				IsArm = true
			};

			// A record copy is taken before the mutation so that value equality can tell whether
			// the action changed anything. If it did not, the method returns without saving.
			var oldSettings = settings with { };
			updatedSettings(settings);

			if (oldSettings.Equals(settings))
				return;

			// A record returned by FindAsync is tracked by the context, so SaveChangesAsync below
			// persists the mutation without further calls.
			if (cachedSettings is not null)
				_logger.LogTrace(Driver.LogId, "Peridect repository updated cached settings {0}", cachedSettings);
			else {
				// A new record is not tracked, so a copy of it is added to the context before
				// saving.
				_ = await context.AddAsync(settings with { }, token);
				_logger.LogTrace(Driver.LogId, "Peridect repository added cached settings {0}", settings);
			}

			_ = await context.SaveChangesAsync(token);
		}

		private void releaseSemaphore() => _semaphore.Release();
		public void Dispose() => _semaphore.Dispose();
	}
}
