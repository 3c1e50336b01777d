/*
 * Keeps the panel's access levels in step with the program's levels, tying each level uid to a
 * panel number through link records in the repository. Create and Update build the rights with
 * toRubezhRights and send them to the panel. Links are written or removed only after the panel
 * call succeeds. GetAll goes the other way, turning the panel's rights back into levels and
 * finding each uid from the links. The batch overloads call the single ones in the given order and
 * yield each result as it arrives.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.model;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.extensions;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.lib.driver.abstraction;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api;

/// <summary>
/// Access levels as the panel's rights: a level's number is its link's outer id, one right record
/// per TCO access point of this panel that the level holds (one with no zone when it holds none).
/// </summary>
internal class AccessLevelApi : IAccessLevelApi
{
	private readonly ILogger _logger;
	private readonly IRubezhApi _rubezhApi;
	private readonly IRubezhRepository _repository;
	/// <summary>
	/// Node tree searched for the TCO access point units and the zones that hold them.
	/// </summary>
	private readonly RootNode<IRubezhApi> _root;

	public AccessLevelApi(ILogger logger, IRubezhApi rubezhApi, IRubezhRepository repository, RootNode<IRubezhApi> root)
	{
		_logger = logger;
		_rubezhApi = rubezhApi;
		_repository = repository;
		_root = root;
	}

	public async ValueTask<ApiResult> Create(CancellationToken token, Level level)
	{
		_logger.LogDebug(Driver.LogId, "[{0}] Creating access level. Uid: {1}", nameof(AccessLevelApi), level.Uid);
		// An existing link for this uid is reused with its number, so calling Create again for a
		// known level sends the same number instead of taking a new one.
		var link = await _repository.GetLink<RubezhAccessLevelLink>(_rubezhApi.SerialNumber, x => x.RubezhAccessLevelLinks,
			x => x.InnerId == level.Uid, token) ?? new RubezhAccessLevelLink
		{
			SerialNumber = _rubezhApi.SerialNumber,
			InnerId = level.Uid,
			// The lowest of the panel's 250 numbers that no link holds, so a deleted level's number is
			// taken again; with all of them held it is 251, which the store refuses.
			OuterId = (ushort)Enumerable.Range(1, 250)
				.Except((await _repository.GetLinks<RubezhAccessLevelLink>(_rubezhApi.SerialNumber, x => x.RubezhAccessLevelLinks, token))
					.Select(x => (int)x.OuterId))
				.DefaultIfEmpty(251).First()
		};

		var create = await _rubezhApi.CreateAccessLevel(token, (await toRubezhRights((byte)link.OuterId, level, token)).ToArray());
		if (!create.Success)
		{
			_logger.LogError(Driver.LogId, "[{0}] Failed to create access level. Uid: {1}. Error: {2}", nameof(AccessLevelApi), level.Uid, create.Error);
			return create;
		}

		// The link is saved only after the panel accepts, so a failed create reserves no number.
		await _repository.UpdateLink(x => x.RubezhAccessLevelLinks, link, token);
		return create;
	}

	public async IAsyncEnumerable<ApiResult> Create([EnumeratorCancellation] CancellationToken token, params Level[] levels)
	{
		foreach (var level in levels)
			yield return await Create(token, level);
	}

	public async ValueTask<ApiResult> Update(CancellationToken token, Level level)
	{
		_logger.LogDebug(Driver.LogId, "[{0}] Updating access level. Uid: {1}", nameof(AccessLevelApi), level.Uid);
		var link = await _repository.GetLink<RubezhAccessLevelLink>(_rubezhApi.SerialNumber, x => x.RubezhAccessLevelLinks,
			x => x.InnerId == level.Uid, token);
		// An update for a uid with no link becomes a create.
		if (link is null)
			return await Create(token, level);

		var update = await _rubezhApi.UpdateAccessLevel(token, (await toRubezhRights((byte)link.OuterId, level, token)).ToArray());
		if (!update.Success)
			_logger.LogError(Driver.LogId, "[{0}] Failed to update access level. Uid: {1}. Error: {2}", nameof(AccessLevelApi), level.Uid, update.Error);
		return update;
	}

	public async IAsyncEnumerable<ApiResult> Update([EnumeratorCancellation] CancellationToken token, params Level[] levels)
	{
		foreach (var level in levels)
			yield return await Update(token, level);
	}

	public async ValueTask<ApiResult> Delete(CancellationToken token, string uid)
	{
		_logger.LogDebug(Driver.LogId, "[{0}] Deleting access level. Uid: {1}", nameof(AccessLevelApi), uid);
		var link = await _repository.GetLink<RubezhAccessLevelLink>(_rubezhApi.SerialNumber, x => x.RubezhAccessLevelLinks,
			x => x.InnerId == uid, token);
		// A uid with no link counts as already deleted and returns success with an empty error.
		if (link is null)
			return new ApiResult(true, "");

		var delete = await _rubezhApi.DeleteAccessLevel(token, [(byte)link.OuterId]);
		// The link is removed by its number, and only when the panel confirms the delete.
		if (delete.Success)
			await _repository.DeleteLink<RubezhAccessLevelLink>(_rubezhApi.SerialNumber, x => x.RubezhAccessLevelLinks,
				x => x.OuterId == link.OuterId, token);
		return delete;
	}

	public async IAsyncEnumerable<ApiResult> Delete([EnumeratorCancellation] CancellationToken token, params string[] uids)
	{
		foreach (var uid in uids)
			yield return await Delete(token, uid);
	}

	/// <summary>
	/// One level for each number among the panel's rights, under the uid its link holds.
	/// </summary>
	public async IAsyncEnumerable<ApiResult<Level>> GetAll([EnumeratorCancellation] CancellationToken token)
	{
		var links = await _repository.GetLinks<RubezhAccessLevelLink>(_rubezhApi.SerialNumber, x => x.RubezhAccessLevelLinks, token);
		var numbers = new HashSet<byte>();
		// Failed items are passed on as failures and do not stop the enumeration.
		await foreach (var result in _rubezhApi.GetAccessLevels(token))
		{
			if (!result.Success)
			{
				yield return ApiResult<Level>.CreateFrom<RubezhRight>(null!, result);
				continue;
			}

			// The panel returns one right per access point, so a number can repeat; only its first
			// right yields a level. For rights numbered 3, 3, 5, levels 3 and 5 are yielded.
			if (!numbers.Add(result.Result.AccessLevel)) continue;
			// A number with no link gets an empty uid.
			var uid = links.FirstOrDefault(x => x.OuterId == result.Result.AccessLevel)?.InnerId ?? "";
			yield return new ApiResult<Level>(true, new Level(uid, result.Result.AccessLevel, "", [], new Dictionary<string, object>()));
		}
	}

	public async ValueTask<ApiResult> DeleteAll(CancellationToken token)
	{
		_logger.LogDebug(Driver.LogId, "[{0}] Deleting all access levels", nameof(AccessLevelApi));
		var deleteAll = await _rubezhApi.DeleteAllAccessLevels(token);
		// Links are cleared only if the panel cleared its levels.
		if (deleteAll.Success)
			await _repository.DeleteAllLinks(_rubezhApi.SerialNumber, x => x.RubezhAccessLevelLinks, token);
		return deleteAll;
	}

	private async Task<List<RubezhRight>> toRubezhRights(byte number, Level level, CancellationToken token)
	{
		var rights = new List<RubezhRight>();
		foreach (var accessPoint in level.AccessPoints)
		{
			// Access points whose uid is not a TCO access point unit in the tree are skipped.
			if (_root.GetNode(x => x.Uid == accessPoint.Uid) is not ITcoApUnit apUnit) continue;
			// The zone is the node that has the access point as a child; with no such node the
			// zone name is empty.
			var zone = _root.GetNode(x => x.GetChild(apUnit.Uid) != default) as IZoneUnit;
			// Always gives 0xFF and Never gives 0x00. Any other timezone uses the number from its
			// link, and an unlinked one gives 0, the same as Never.
			var timezone = accessPoint.Timezone.IsAlways()
				? (byte)0xFF
				: accessPoint.Timezone.IsNever()
					? (byte)0x00
					: (await _repository.GetLink<RubezhTimezoneLink>(_rubezhApi.SerialNumber, x => x.RubezhTimezoneLinks,
						x => x.InnerId == accessPoint.Timezone.Uid, token)) is { } tz ? (byte)tz.OuterId : (byte)0;
			rights.Add(new RubezhRight
			{
				AccessLevel = number, ZoneName = zone?.GetName() ?? "", TcoType = apUnit.GetTcoType(),
				Group = apUnit.GetGroup(), Map = uint.MaxValue, TimeZone = timezone
			});
		}

		// This fallback record sets no TcoType or Group and uses timezone 0xFF.
		if (rights.Count == 0)
			rights.Add(new RubezhRight { AccessLevel = number, ZoneName = "", Map = uint.MaxValue, TimeZone = 0xFF });
		return rights;
	}
}
