/*
 * Maps the driver's timezones onto numbered timezone slots of a Rubezh panel, and keeps a
 * repository of links from each timezone uid to its slot number, keyed by the panel's serial
 * number. Creating takes the lowest slot from 1 to 250 that no link holds, writes the intervals to
 * the panel, and stores the link only after the panel accepts them. Updating reuses the linked
 * slot, or claims a free one if no link exists. Deleting clears the panel first and drops links
 * only when that call succeeds. Reading lists the panel's slots and attaches the uids from the
 * links.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.services.db;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.lib.driver.abstraction;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api;

internal class TimezoneApi : ITimezoneApi
{
	private readonly ILogger _logger;
	private readonly IRubezhApi _rubezhApi;
	private readonly IRubezhRepository _repository;

	public TimezoneApi(ILogger logger, IRubezhApi rubezhApi, IRubezhRepository repository, RootNode<IRubezhApi> root)
	{
		_rubezhApi = rubezhApi;
		_logger = logger;
		_repository = repository;
	}

	public async ValueTask<ApiResult> Create(CancellationToken token, Timezone timezone)
	{
		// The free pool is rebuilt from the stored links on every call and is in ascending order,
		// so the lowest unused slot is taken; with links on 1 and 3, the number dequeued is 2.
		var freeNumbers = await getFreePoolNumbers(token);
		if (!freeNumbers.TryDequeue(out var number))
		{
			_logger.LogWarning(Driver.LogId, "[{0}] The maximum number of time zones has been reached", nameof(TimezoneApi));
			return new ApiResult(false, "The maximum number of time zones has been reached");
		}

		return await create(token, number, timezone);
	}

	public async IAsyncEnumerable<ApiResult> Create([EnumeratorCancellation] CancellationToken token, params Timezone[] timezones)
	{
		_logger.LogDebug(Driver.LogId, "[{0}] Creating timezones", nameof(TimezoneApi));
		// The pool is built once for the whole batch, so dequeuing is what keeps two timezones in
		// one batch off the same slot. A slot dequeued for a failed create is not reused later in
		// that batch.
		var freeNumbers = await getFreePoolNumbers(token);
		foreach (var timezone in timezones)
		{
			if (!freeNumbers.TryDequeue(out var number))
			{
				_logger.LogWarning(Driver.LogId, "[{0}] The maximum number of time zones has been reached", nameof(TimezoneApi));
				// Once the slots run out, a single failure result is yielded and the remaining
				// timezones are skipped.
				yield return new ApiResult(false, "The maximum number of time zones has been reached");
				yield break;
			}

			yield return await create(token, number, timezone);
		}
	}

	public async ValueTask<ApiResult> Update(CancellationToken token, Timezone timezone)
	{
		_logger.LogDebug(Driver.LogId, "[{0}] Updating timezone. Uid: {1}", nameof(TimezoneApi), timezone.Uid);
		var link = await _repository.GetLink<RubezhTimezoneLink>(_rubezhApi.SerialNumber, x => x.RubezhTimezoneLinks,
			x => x.InnerId == timezone.Uid, token);
		// A uid without a link is treated as new and gets a free slot. The link is saved only
		// after the panel accepts the update.
		if (link is null)
		{
			_logger.LogWarning(Driver.LogId, "[{0}] Timezone link not found. Uid: {1}", nameof(TimezoneApi), timezone.Uid);
			var freeNumbers = await getFreePoolNumbers(token);
			if (!freeNumbers.TryDequeue(out var number))
			{
				_logger.LogWarning(Driver.LogId, "[{0}] The maximum number of time zones has been reached", nameof(TimezoneApi));
				return new ApiResult(false, "The maximum number of time zones has been reached");
			}

			link = new RubezhTimezoneLink()
			{
				SerialNumber = _rubezhApi.SerialNumber,
				InnerId = timezone.Uid,
				OuterId = number
			};
		}

		var timezones = toRubezhTimezone((byte)link.OuterId, timezone);
		var update = await _rubezhApi.UpdateTimezone(token, timezones.ToArray());
		if (!update.Success)
		{
			_logger.LogError(Driver.LogId, "[{0}] Failed to update timezone. Uid: {1}. Number: {2}. Error: {3}", nameof(TimezoneApi),
				timezone.Uid, (byte)link.OuterId, update.Error);
			return update;
		}

		// Reached both for an existing link and for one built above, so a newly claimed slot is
		// recorded here.
		await _repository.UpdateLink(x => x.RubezhTimezoneLinks, link, token);
		return update;
	}

	public async IAsyncEnumerable<ApiResult> Update([EnumeratorCancellation] CancellationToken token, params Timezone[] timezones)
	{
		_logger.LogDebug(Driver.LogId, "[{0}] Updating timezones", nameof(TimezoneApi));
		foreach (var timezone in timezones)
		{
			// The calls run one at a time, and each one rebuilds the free pool, so links created
			// by earlier items are counted.
			yield return await Update(token, timezone);
		}
	}

	public async ValueTask<ApiResult> Delete(CancellationToken token, string uid)
	{
		_logger.LogDebug(Driver.LogId, "[{0}] Deleting timezone. Uid: {1}", nameof(TimezoneApi), uid);
		var link = await _repository.GetLink<RubezhTimezoneLink>(_rubezhApi.SerialNumber, x => x.RubezhTimezoneLinks,
			x => x.InnerId == uid, token);
		// An unknown uid counts as already deleted, and the panel is not contacted.
		if(link is null)
		{
			return new ApiResult(true, "");
		}

		var delete = await _rubezhApi.DeleteTimezone(token, [(byte)link.OuterId]);
		if (delete.Success)
		{
			// The link is removed by its slot number within this serial number rather than by uid.
			await _repository.DeleteLink(_rubezhApi.SerialNumber, x => x.RubezhTimezoneLinks,
				x => x.OuterId == link.OuterId, token);
		}

		return delete;
	}

	public async IAsyncEnumerable<ApiResult> Delete([EnumeratorCancellation] CancellationToken token, params string[] uids)
	{
		_logger.LogDebug(Driver.LogId, "[{0}] Deleting timezones", nameof(TimezoneApi));
		foreach (var uid in uids)
		{
			yield return await Delete(token, uid);
		}
	}

	/// <summary>
	/// The panel's timezones, each under the uid its link holds (empty for one no link names).
	/// </summary>
	public async IAsyncEnumerable<ApiResult<Timezone>> GetAll([EnumeratorCancellation] CancellationToken token)
	{
		_logger.LogDebug(Driver.LogId, "[{0}] Getting all timezones", nameof(TimezoneApi));
		var links = await _repository.GetLinks<RubezhTimezoneLink>(_rubezhApi.SerialNumber, x => x.RubezhTimezoneLinks, token);
		await foreach (var result in _rubezhApi.GetTimezones(token))
		{
			if (!result.Success)
			{
				// A failed read passes its error through with no timezone.
				yield return ApiResult<Timezone>.CreateFrom<RubezhTimezone>(null!, result);
				continue;
			}

			var uid = links.FirstOrDefault(x => x.OuterId == result.Result.Number)?.InnerId ?? "";
			// Only the uid and slot number come back. The name and intervals are left empty
			// because the panel records are not converted back.
			yield return new ApiResult<Timezone>(true, new Timezone(uid, result.Result.Number, "", [], [], new Dictionary<string, object>()));
		}
	}

	public async ValueTask<ApiResult> DeleteAll(CancellationToken token)
	{
		_logger.LogDebug(Driver.LogId, "[{0}] Deleting all timezones", nameof(TimezoneApi));
		var deleteAll = await _rubezhApi.DeleteAllTimezones(token);
		if(deleteAll.Success)
		{
			// Links are cleared only when the panel reports success, so a failed wipe leaves the
			// stored mapping as it was.
			await _repository.DeleteAllLinks(_rubezhApi.SerialNumber, x => x.RubezhTimezoneLinks, token);
		}

		return deleteAll;
	}

	private async ValueTask<ApiResult> create(CancellationToken token, byte number, Timezone timezone)
	{
		_logger.LogDebug(Driver.LogId, "[{0}] Creating timezone. Uid: {1}. Number: {2}", nameof(TimezoneApi), timezone.Uid, number);
		var timezones = toRubezhTimezone(number, timezone);
		var create = await _rubezhApi.CreateTimezone(token, timezones.ToArray());
		if (!create.Success)
		{
			_logger.LogError(Driver.LogId, "[{0}] Failed to create timezone. Uid: {1}. Number: {2}", nameof(TimezoneApi), timezone.Uid, number);
			return create;
		}

		var link = new RubezhTimezoneLink()
		{
			SerialNumber = _rubezhApi.SerialNumber,
			InnerId = timezone.Uid,
			OuterId = number
		};
		// The link is written only after the panel accepts the intervals, so a failed create
		// leaves no link claiming the slot.
		await _repository.UpdateLink(x => x.RubezhTimezoneLinks, link, token);
		return create;
	}

	private static IEnumerable<RubezhTimezone> toRubezhTimezone(byte number, Timezone timezone)
	{
		// Each interval becomes one panel record, with TimeZone set to the slot and Number set to
		// its 1-based position. For example, two intervals on slot 5 give the records (5,1) and
		// (5,2). The sequence is lazy and is materialised by the callers' ToArray.
		return timezone.Intervals.Select((x, i) => new RubezhTimezone
		{
			Config = 3,
			TimeZone = number,
			Number = (byte)(i + 1),
			BeginHour = (byte)x.Begin.Hour,
			BeginMinute = (byte)x.Begin.Minute,
			EndHour = (byte)x.End.Hour,
			EndMinute = (byte)x.End.Minute,
			Days = getDayMap(x.Days)
		});
	}

	private static byte getDayMap(ActiveDay day)
	{
		// Each day maps to one bit, from Monday at bit 0 to Sunday at bit 6. Monday plus Friday
		// gives 1 | 16 = 17, and no days gives 0.
		byte result = 0;
		if (day.HasFlag(ActiveDay.Monday)) result |= 1;
		if (day.HasFlag(ActiveDay.Tuesday)) result |= 2;
		if (day.HasFlag(ActiveDay.Wednesday)) result |= 4;
		if (day.HasFlag(ActiveDay.Thursday)) result |= 8;
		if (day.HasFlag(ActiveDay.Friday)) result |= 16;
		if (day.HasFlag(ActiveDay.Saturday)) result |= 32;
		if (day.HasFlag(ActiveDay.Sunday)) result |= 64;
		return result;
	}

	private async Task<Queue<byte>> getFreePoolNumbers(CancellationToken token)
	{
		var used = (await _repository.GetLinks<RubezhTimezoneLink>(_rubezhApi.SerialNumber, x => x.RubezhTimezoneLinks, token))
			.Select(x => (byte)x.OuterId);
		// Except also drops duplicates and keeps ascending order. Because the range is 1 to 250,
		// slot 0 and slots 251 to 255 are never handed out.
		return new Queue<byte>(Enumerable.Range(1, 250).Select(x => (byte)x).Except(used));
	}
}
