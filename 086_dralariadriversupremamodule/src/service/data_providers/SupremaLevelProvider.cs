/*
 * Exposes the access groups of the Suprema API as Level records. GetAllPaged lists the groups,
 * fetches each group's detail and the access levels it references, and converts each group with
 * ToLevel using the door list given at construction. GetAll flattens those pages, and Find and
 * FindAll filter that full stream in memory with Probe, so every search reloads all groups from
 * the API. Get loads a single group by uid along the same path. API failures are logged as
 * warnings and turned into null results or skipped items instead of being thrown.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.suprema.module.api;
using dralaria.driver.suprema.module.api.models.access;
using dralaria.driver.suprema.module.extensions;
using dralaria.driver.suprema.module.models;
using Microsoft.Extensions.Logging;
using System.Globalization;

namespace dralaria.driver.suprema.module.service.data_providers;

internal class SupremaLevelProvider : IDataProvider<Level>
{
    private readonly ISupremaApi _supremaApi;
    /// <summary>
    /// Door list supplied by the caller and passed unchanged into every ToLevel conversion.
    /// </summary>
    private readonly IReadOnlyList<SupremaDoorAccess> _doors;
    private readonly ILogger _logger;

    public SupremaLevelProvider(
        ISupremaApi supremaApi,
        IReadOnlyList<SupremaDoorAccess> doors,
        ILogger logger)
    {
        _supremaApi = supremaApi;
        _doors = doors;
        _logger = logger;
    }

    /// <summary>
    /// Returns the first level whose Probe accepts the probe, stopping the scan there, or null when
    /// none match or when listing the groups failed.
    /// </summary>
    public async ValueTask<Level?> Find(
        Level probe,
        CancellationToken token)
    {
        await foreach (var level in GetAll(token))
        {
            if (level.Probe(probe))
            {
                return level;
            }
        }
        return null;
    }

    public async IAsyncEnumerable<Level> FindAll(
        Level probe,
        [System.Runtime.CompilerServices.EnumeratorCancellation]
        CancellationToken token)
    {
        await foreach (var level in GetAll(token))
        {
            if (level.Probe(probe))
            {
                yield return level;
            }
        }
    }

    public async IAsyncEnumerable<Level> FindAll(
        Level[] probes,
        [System.Runtime.CompilerServices.EnumeratorCancellation]
        CancellationToken token)
    {
        await foreach (var level in GetAll(token))
        {
            // Any stops at the first matching probe, so a level is yielded at most once even when
            // several probes match it.
            if (probes.Any(x => level.Probe(x)))
            {
                yield return level;
            }
        }
    }

    public async ValueTask<Level?> Get(
        string uid,
        CancellationToken token)
    {
        _logger.LogDebug(
            SupremaConstants.LOG_ID,
            "BioSTAR: LevelProvider.Get started, uid={Uid}",
            uid);

        // A null or blank uid returns null without any API request.
        if (string.IsNullOrWhiteSpace(uid))
        {
            return null;
        }

        try
        {
            _logger.LogDebug(
                SupremaConstants.LOG_ID,
                "BioSTAR: LevelProvider calling GetAccessGroup uid={Uid}",
                uid);

            var accessGroup = await _supremaApi.GetAccessGroup(uid, token);

            if (accessGroup == null)
            {
                return null;
            }

            // Referenced access levels are fetched before conversion so that ToLevel receives
            // their full details rather than only the references.
            var accessLevels = await loadAccessLevels(accessGroup, token);
            var level = accessGroup.ToLevel(accessLevels, _doors);
            return level;
        }
        catch (Exception exception)
        {
            _logger.LogWarning(
                SupremaConstants.LOG_ID,
                exception,
                "BioSTAR: Get level {LevelId} failed",
                uid);
            return null;
        }
    }

    public async IAsyncEnumerable<Level> GetAll(
        [System.Runtime.CompilerServices.EnumeratorCancellation]
    CancellationToken token)
    {
        await foreach (var page in GetAllPaged(token))
        {
            foreach (var level in page.Items)
            {
                yield return level;
            }
        }
    }

    public async IAsyncEnumerable<PagedResponse<Level>> GetAllPaged(
        [System.Runtime.CompilerServices.EnumeratorCancellation]
        CancellationToken token)
    {
        _logger.LogDebug(
                SupremaConstants.LOG_ID,
                "BioSTAR: LevelProvider.GetAllPaged started");

        List<Level> levels;

        BioStarAccessGroup? accessGroup;

        ICollection<BioStarAccessGroupListItem>? accessGroupList;

        // A failed listing ends the sequence with no pages at all, not an empty page.
        try
        {
            _logger.LogDebug(
                    SupremaConstants.LOG_ID,
                    "BioSTAR: LevelProvider calling GetAccessGroups");

            accessGroupList = await _supremaApi.GetAccessGroups(token);

            _logger.LogDebug(
                   SupremaConstants.LOG_ID,
                   "BioSTAR: LevelProvider.GetAccessGroups completed, count={Count}",
                   accessGroupList.Count);
        }
        catch (Exception exception)
        {
            _logger.LogWarning(
                SupremaConstants.LOG_ID,
                exception,
                "BioSTAR: Get access groups failed");
            yield break;
        }

        // Sized to the number of listed groups, which is the most levels this call can collect.
        levels = new List<Level>(accessGroupList.Count);

        foreach (var accessGroupListItem in accessGroupList)
        {
            // Ids of zero or below are skipped without a request.
            if (accessGroupListItem.Id <= 0)
            {
                continue;
            }

            // Invariant culture keeps the uid text independent of the current culture.
            var accessGroupUid = accessGroupListItem.Id.ToString(
                CultureInfo.InvariantCulture);

            // The try covers one group, so a failing group is logged and dropped while the others
            // are still processed.
            try
            {
                accessGroup = await _supremaApi.GetAccessGroup(
                    accessGroupUid,
                    token);

                if (accessGroup == null)
                {
                    continue;
                }
                var accessLevels = await loadAccessLevels(
                    accessGroup,
                    token);
                var level = accessGroup.ToLevel(
                    accessLevels,
                    _doors);
                levels.Add(level);
            }
            catch (Exception exception)
            {
                _logger.LogWarning(
                    SupremaConstants.LOG_ID,
                    exception,
                    "BioSTAR: Get access group {AccessGroupId} failed",
                    accessGroupUid);
            }
        }

        // All groups are collected before anything is yielded, so a successful call produces
        // exactly one page. For example, 5 listed groups with one failing give 4 items and
        // PageToken(4, 0, 4).
        yield return new PagedResponse<Level>(
            PageToken: new PageToken(levels.Count, 0, levels.Count),
            Items: levels);
    }

    public IAsyncEnumerable<PagedResponse<Level>> FindAllPaged(
        Level probe,
        CancellationToken token)
    {
        throw new NotImplementedException();
    }

    public IAsyncEnumerable<PagedResponse<Level>> FindAllPaged(
        Level[] probe,
        CancellationToken token)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Fetches the referenced access levels one at a time, in list order. A null or empty reference
    /// list gives an empty array, and blank ids and null responses are skipped, so the result can
    /// be shorter than Access_levels. An exception from GetAccessLevel is not caught here, and the
    /// caller's catch then drops the whole group.
    /// </summary>
    private async Task<IReadOnlyList<BioStarAccessLevelDetail>> loadAccessLevels(
    BioStarAccessGroup accessGroup,
    CancellationToken token)
    {
        if (accessGroup.Access_levels == null || accessGroup.Access_levels.Count == 0)
        {
            return Array.Empty<BioStarAccessLevelDetail>();
        }

        var result = new List<BioStarAccessLevelDetail>(accessGroup.Access_levels.Count);

        foreach (var levelRef in accessGroup.Access_levels)
        {
            if (!string.IsNullOrWhiteSpace(levelRef.Id))
            {
                var accessLevel = await _supremaApi.GetAccessLevel(levelRef.Id, token);
                if (accessLevel != null)
                {
                    result.Add(accessLevel);
                }
            }
        }

        return result;
    }

}
