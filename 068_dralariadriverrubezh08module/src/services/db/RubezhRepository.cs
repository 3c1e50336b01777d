/*
 * Stores Rubezh devices and device-to-link records with Entity Framework Core, creating a fresh
 * context from the factory for every call. Each public operation except Dispose first waits on a
 * single-slot semaphore and releases it through a Defer scope, so repository calls run one at a
 * time even across awaits. Devices are handed out as `with {}` copies, and link reads use
 * AsNoTracking. Generic link methods take a selector that picks the DbSet from the context. They
 * filter by device serial, combined with a caller predicate through LinqKit. Migrate and Vacuum
 * report failures as false instead of throwing.
 */
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.lib.driver.utility;
using LinqKit;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Linq.Expressions;

namespace dralaria.driver.rubezh_08.module.services.db;

public class RubezhRepository(
	ILogger<RubezhRepository> logger,
	IDbContextFactory<RubezhContext> contextFactory) :
	IRubezhRepository
{
	private readonly ILogger _logger = logger;
	private readonly IDbContextFactory<RubezhContext> _contextFactory = contextFactory;

	/// <summary>
	/// Initial and maximum count of 1, so at most one call is inside the repository at a time.
	/// </summary>
	private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

	public void Dispose()
	{
		_semaphore.Dispose();
	}

	public async ValueTask<RubezhDevice?> GetDevice(ushort serial, CancellationToken token)
	{
		await _semaphore.WaitAsync(token);
		// Created only after the wait succeeds, so a cancelled WaitAsync throws without releasing
		// a slot it never took; once created, the slot is released when the method leaves this
		// scope, including on exceptions.
		using var defer = Defer.Make(() => _semaphore.Release());

		_logger.LogDebug(Driver.LogId, "[{0}] Getting device. Id: {1}", nameof(RubezhRepository), serial);
		using var context = _contextFactory.CreateDbContext();
		// Looks up by primary key; with a fresh context there are no tracked entities, so this
		// goes to the database.
		var item = await context.RubezhDevices.FindAsync(
			[serial],
			token);
		if (item is not null)
		{
			// Returns a new record instance rather than the entity tracked by the context that is
			// disposed on return.
			return item with {};
		}
		_logger.LogDebug(Driver.LogId, "[{0}] Device not found", nameof(RubezhRepository));
		return default;
	}

	public async ValueTask<RubezhDevice?> GetDevice(
		Expression<Func<RubezhDevice, bool>> predicate,
		CancellationToken token)
	{
		await _semaphore.WaitAsync(token);
		using var defer = Defer.Make(() => _semaphore.Release());

		using var context = _contextFactory.CreateDbContext();
		// Without an ordering, which row is returned when several match is up to the database.
		var item = await context.RubezhDevices
			.FirstOrDefaultAsync(predicate, token);
		if (item is not null)
		{
			_logger.LogDebug(Driver.LogId, "[{0}] Getting device. Device: {1}", nameof(RubezhRepository), item);
			return item with {};
		}
		_logger.LogDebug(Driver.LogId, "[{0}] Device not found", nameof(RubezhRepository));
		return default;
	}

	public async ValueTask UpdateDevice(RubezhDevice device, CancellationToken token)
	{
		await _semaphore.WaitAsync(token);
		using var defer = Defer.Make(() => _semaphore.Release());

		_logger.LogDebug(Driver.LogId, "[{0}] Updating device. Device: {1}", nameof(RubezhRepository), device);
		using var context = _contextFactory.CreateDbContext();
		var storedDevice = await context.RubezhDevices.FindAsync(
			[device.SerialNumber],
			token);
		if (storedDevice is not null)
		{
			// An existing device gets only LastEvent from the argument; its other properties keep
			// their stored values.
			storedDevice.LastEvent = device.LastEvent;
		}
		else
		{
			// Inserts a copy so the caller's instance does not become tracked by this context.
			await context.AddAsync(device with {}, token);
		}
		await context.SaveChangesAsync(token);
	}

	public async ValueTask<T?> GetLink<T>(
		ushort serial,
		Func<RubezhContext, DbSet<T>> selectLinkSet,
		Expression<Func<T, bool>> predicate,
		CancellationToken token) where T : RubezhLink
	{
		await _semaphore.WaitAsync(token);
		using var defer = Defer.Make(() => _semaphore.Release());

		_logger.LogDebug(Driver.LogId, "[{0}] Getting link", nameof(RubezhRepository));
		using var context = _contextFactory.CreateDbContext();
		var set = selectLinkSet(context);
		var link = await set
			.AsNoTracking()
			.FirstOrDefaultAsync(
				PredicateBuilder.New<T>(x => x.SerialNumber == serial)
					.And(predicate),
				token);
		if (link is not null)
		{
			return link;
		}
		_logger.LogDebug(Driver.LogId, "[{0}] Link not found", nameof(RubezhRepository));
		return null;
	}

	public async ValueTask<IReadOnlyCollection<T>> GetLinks<T>(
		ushort serial,
		Func<RubezhContext, DbSet<T>> selectLinkSet,
		CancellationToken token) where T : RubezhLink
	{
		await _semaphore.WaitAsync(token);
		using var defer = Defer.Make(() => _semaphore.Release());

		_logger.LogDebug(Driver.LogId, "[{0}] Getting links", nameof(RubezhRepository));
		using var context = _contextFactory.CreateDbContext();
		// Yields an empty list when the device has no links in this set.
		return await selectLinkSet(context)
			.AsNoTracking()
			.Where(x => x.SerialNumber == serial)
			.ToListAsync(token);
	}

	public async ValueTask<T> UpdateLink<T>(
		Func<RubezhContext, DbSet<T>> selectLinkSet,
		T link,
		CancellationToken token) where T : RubezhLink
	{
		await _semaphore.WaitAsync(token);
		using var defer = Defer.Make(() => _semaphore.Release());

		using var context = _contextFactory.CreateDbContext();
		var storedLink = await selectLinkSet(context)
			.FindAsync([link.OuterId, link.SerialNumber], token);
		if (storedLink is not null)
		{
			// Only InnerId is updated on an existing link.
			storedLink.InnerId = link.InnerId;
		}
		else
		{
			var entity = await context.AddAsync(link, token);
			// On insert, the returned object is the caller's own instance; on update, it is the
			// stored entity.
			storedLink = entity.Entity;
		}
		await context.SaveChangesAsync(token);
		_logger.LogDebug(
			Driver.LogId,
			"[{0}] Link updated. Link: {1}",
			nameof(RubezhRepository),
			link);
		return storedLink;
	}

	public async ValueTask DeleteLink<T>(
		ushort serial,
		Func<RubezhContext, DbSet<T>> selectLinkSet,
		Expression<Func<T, bool>> predicate,
		CancellationToken token) where T : RubezhLink
	{
		await _semaphore.WaitAsync(token);
		using var defer = Defer.Make(() => _semaphore.Release());

		using var context = _contextFactory.CreateDbContext();
		var set = selectLinkSet(context);
		// Tracking is needed here because the found entity is passed to Remove.
		var link = await set.FirstOrDefaultAsync(
			PredicateBuilder.New<T>(x => x.SerialNumber == serial)
				.And(predicate),
			token);
		// A missing link is logged as a warning and the call still completes normally.
		if (link is null)
		{
			_logger.LogWarning(
				Driver.LogId,
				"[{0}] Link not found. Set: {1}",
				nameof(RubezhRepository),
				set.EntityType.ClrType.Name);
		}
		else
		{
			set.Remove(link);
			await context.SaveChangesAsync(token);
			_logger.LogDebug(
				Driver.LogId,
				"[{0}] Link removed. Link: {1}",
				nameof(RubezhRepository),
				link);
		}
	}

	public async ValueTask DeleteAllLinks<T>(
		ushort serial,
		Func<RubezhContext, DbSet<T>> selectLinkSet,
		CancellationToken token) where T : RubezhLink
	{
		await _semaphore.WaitAsync(token);
		using var defer = Defer.Make(() => _semaphore.Release());

		using var context = _contextFactory.CreateDbContext();
		var set = selectLinkSet(context);
		var links = set.Where(x => x.SerialNumber == serial);
		// The query is not run before this point; RemoveRange enumerates it, loading every
		// matching row, and SaveChanges then deletes them. With no matches nothing is deleted.
		set.RemoveRange(links);
		await context.SaveChangesAsync(token);
		_logger.LogDebug(
			Driver.LogId,
			"[{0}] All links removed. Set: {1}",
			nameof(RubezhRepository),
			set.EntityType.ClrType.Name);
	}

	public async ValueTask<bool> Migrate(CancellationToken token)
	{
		_logger.LogDebug(Driver.LogId, "[{0}] Migrating", nameof(RubezhRepository));
		// The debug message is written before waiting, so it can appear while another call still
		// holds the semaphore.
		await _semaphore.WaitAsync(token);
		using var defer = Defer.Make(() => _semaphore.Release());

		using var context = _contextFactory.CreateDbContext();
		try
		{
			// Applies any migrations not yet recorded in the database.
			await context.Database.MigrateAsync(token);

			return true;
		}
		catch (Exception exception)
		{
			_logger.LogError(
				Driver.LogId,
				exception,
				"[{0}] Failed to migrate database",
				nameof(RubezhRepository));
			return false;
		}
	}

	public async ValueTask<bool> Vacuum(CancellationToken token)
	{
		_logger.LogDebug(Driver.LogId, "[{0}] Vacuum", nameof(RubezhRepository));
		await _semaphore.WaitAsync(token);
		using var defer = Defer.Make(() => _semaphore.Release());

		using var context = _contextFactory.CreateDbContext();
		try
		{
			await context.Database.ExecuteSqlRawAsync("VACUUM;", token);

			return true;
		}
		catch (Exception exception)
		{
			_logger.LogError(
				Driver.LogId,
				exception,
				"[{0}] Failed to vacuum database",
				nameof(RubezhRepository));
			return false;
		}
	}

	public async ValueTask<ushort> NextOuterId<T>(ushort serial, CancellationToken token) where T : RubezhLink
	{
		await _semaphore.WaitAsync(token);
		using var defer = Defer.Make(() => _semaphore.Release());

		using var context = _contextFactory.CreateDbContext();
		// Uses the context's generic Set for T instead of a selector.
		var lastLink = await context.Set<T>()
			.Where(x => x.SerialNumber == serial)
			.OrderByDescending(x => x.OuterId)
			.FirstOrDefaultAsync(token);
		// The sum is computed as int and clamped to ushort. If the highest OuterId is 7, the
		// result is 8; with no links it is 1; at 65535 the result stays 65535.
		return ushort.CreateSaturating((lastLink?.OuterId ?? 0) + 1);
	}
}
