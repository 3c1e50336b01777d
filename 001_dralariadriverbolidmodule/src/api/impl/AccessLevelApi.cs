/*
 * Mirrors a person's access levels onto the Orion controller, and keeps repository links between
 * each internal level Uid and the controller's level id, scoped by the context's DeviceId.
 * Creating a level first checks for an existing link, and only builds and sends items from the
 * level's access points when no link is found. Ids below 3 are reserved: the nowhere and
 * everywhere levels resolve to ids 1 and 2, and updates and deletes for such ids return without a
 * controller call. An update is done as a delete followed by a re-create, and listing reads the
 * total count and then fetches pages.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.model;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.interfaces;
using dralaria.driver.bolid.module.service;
using dralaria.driver.bolid.module.utils;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using LinqKit;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.bolid.module.api.impl;

/// <inheritdoc cref="IAccessLevelApi"/>
internal sealed class AccessLevelApi : IAccessLevelApi
{
    private readonly ILogger _logger;
    /// <summary>
    /// Its Context.DeviceId scopes every link lookup, write and delete, so links belonging to other
    /// devices are never touched.
    /// </summary>
    private readonly IContextOrionApi _orionApi;
    private readonly IBolidRepository _repository;
    /// <summary>
    /// UnitsPerRequest sets the page size that GetAccessLevels uses.
    /// </summary>
    private readonly IOptions<BolidOptions> _options;

    public AccessLevelApi(
        IContextOrionApi orionApi,
        IBolidRepository repository,
        IOptions<BolidOptions> options,
        ILogger logger)
    {
        _orionApi = orionApi;
        _repository = repository;
        _options = options;
        _logger = logger;
    }

    /// <inheritdoc cref="IAccessLevelApi.CreateAccessLevel"/>
    public async Task<IApiResult<TAccessLevel>> CreateAccessLevel(IUnit root, Person person, Level level, CancellationToken token)
    {
        // Nowhere and everywhere levels map to the fixed remote ids 1 and 2, so no items are built
        // and no link is stored for them.
        if (level.IsNowhere())
        {
            return await GetAccessLevel(1, token);
        }

        if (level.IsEverywhere())
        {
            return await GetAccessLevel(2, token);
        }

        // When a link already exists, creation is skipped and the linked remote level is fetched
        // by its OuterId. If that fetch fails, the failure is returned as it is and nothing is
        // re-created.
        var checkLink = await _repository.GetLink<BolidAccessLevelLink>(_orionApi.Context.DeviceId
            , x => x.BolidAccessLevelLinks, x => x.InnerId == level.Uid, token);
        if (checkLink.Success)
        {
            return await GetAccessLevel(checkLink.Result.OuterId, token);
        }

        // The items are all collected before the request is built, because the request carries
        // them as an array.
        var items = new List<TAccessLevelItem>();
        await foreach (var item in getAccessLevelItems(person, root, level, token))
        {
            items.Add(item);
        }

        var accessLevel = new TAccessLevel
        {
            Name = level.Name
            , Items = items.ToArray()
        };
        var request = new CreateAccessLevelRequest { AccessLevel = accessLevel };
        var accessLevelApiResult = await _orionApi.CreateAccessLevelAsync(request, token);
        // The link is written only after a successful create, so a failed create leaves the
        // repository unchanged.
        if (accessLevelApiResult.Success)
        {
            var link = new BolidAccessLevelLink
            {
                BolidDeviceId = _orionApi.Context.DeviceId
                , InnerId = level.Uid
                , OuterId = accessLevelApiResult.Result.Id
            };
            await _repository.UpdateLink(x => x.BolidAccessLevelLinks, link, token);
        }

        return accessLevelApiResult;
    }

    /// <inheritdoc cref="IAccessLevelApi.CreateAccessLevels"/>
    public async IAsyncEnumerable<IApiResult<TAccessLevel>> CreateAccessLevels(IUnit root, Person person
        , [EnumeratorCancellation] CancellationToken token)
    {
        // Levels are processed one at a time. A failed result is yielded and the loop goes on to
        // the next level.
        foreach (var level in person.AccessData.Levels)
        {
            yield return await CreateAccessLevel(root, person, level, token);
        }
    }

    /// <inheritdoc cref="IAccessLevelApi.UpdateAccessLevel"/>
    public async Task<IApiResult> UpdateAccessLevel(int id, Action<TAccessLevel> update, CancellationToken token)
    {
        // Reserved ids are never deleted or re-created. A default ApiResult is returned without
        // any controller call.
        if (id < 3)
        {
            return new ApiResult();
        }

        var accessLevelApiResult = await GetAccessLevel(id, token);
        if (!accessLevelApiResult.Success)
        {
            return accessLevelApiResult;
        }

        // The remote level is deleted before it is re-created from the fetched object. This means
        // a failure after this point leaves no remote level with the old data.
        var deleteAccessLevelApiResult = await DeleteAccessLevel(accessLevelApiResult.Result, token);
        if (!deleteAccessLevelApiResult.Success)
        {
            return deleteAccessLevelApiResult;
        }

        var accessLevel = accessLevelApiResult.Result;
        // The caller's update mutates the same fetched instance that is then sent in the create
        // request, so its Id and all other fields travel as they stand after the update.
        update(accessLevel);

        var request = new CreateAccessLevelRequest { AccessLevel = accessLevel };
        var createAccessLevelApiResult = await _orionApi.CreateAccessLevelAsync(request, token);
        // The old remote level is already gone at this point, so the link that points to its id is
        // removed to avoid a dangling mapping.
        if (!createAccessLevelApiResult.Success)
        {
            await _repository.DeleteLink(_orionApi.Context.DeviceId, x => x.BolidAccessLevelLinks
                , x => x.OuterId == accessLevel.Id, token);
        }

        return createAccessLevelApiResult;
    }

    /// <inheritdoc cref="IAccessLevelApi.DeleteAccessLevelWithLink"/>
    public async Task<IApiResult> DeleteAccessLevelWithLink(TAccessLevel accessLevel, CancellationToken token)
    {
        // The link is removed only when the remote delete succeeds. On a failure the link is kept,
        // so it still matches the remote level.
        var deleteAccessLevelApiResult = await DeleteAccessLevel(accessLevel, token);
        if (deleteAccessLevelApiResult.Success)
        {
            await _repository.DeleteLink(_orionApi.Context.DeviceId, x => x.BolidAccessLevelLinks
                , x => x.OuterId == accessLevel.Id, token);
        }

        return deleteAccessLevelApiResult;
    }

    /// <inheritdoc cref="IAccessLevelApi.DeleteAccessLevel"/>
    public async Task<IApiResult> DeleteAccessLevel(TAccessLevel accessLevel, CancellationToken token)
    {
        // This is the same reserved-id guard as in UpdateAccessLevel, so levels 1 and 2 are never
        // sent for deletion.
        if (accessLevel.Id < 3)
        {
            return new ApiResult();
        }

        var request = new DeleteAccessLevelRequest { AccessLevel = accessLevel };
        return await _orionApi.DeleteAccessLevelAsync(request, token);
    }

    /// <inheritdoc cref="IAccessLevelApi.DeleteAllAccessLevels"/>
    public async IAsyncEnumerable<IApiResult> DeleteAllAccessLevels([EnumeratorCancellation] CancellationToken token)
    {
        // Every page is read before any delete, so offsets are not shifted by removed levels.
        var pages = new List<IApiResult<TAccessLevel[]>>();
        await foreach (var page in GetAccessLevels(token))
            pages.Add(page);

        foreach (var accessLevelApiResult in pages)
        {
            // A failed page is yielded once and contributes no deletes. The remaining pages are
            // still processed.
            if (!accessLevelApiResult.Success)
            {
                yield return accessLevelApiResult;
                continue;
            }

            foreach (var accessLevel in accessLevelApiResult.Result)
            {
                yield return await DeleteAccessLevel(accessLevel, token);
            }
        }

        // All links for the device are cleared after the loop, whatever the individual delete
        // results were. The repository result is the last item yielded.
        yield return await _repository.DeleteAllLinks(_orionApi.Context.DeviceId
            , x => x.BolidAccessLevelLinks, token);
    }

    /// <inheritdoc cref="IAccessLevelApi.GetAccessLevel"/>
    public async Task<IApiResult<TAccessLevel>> GetAccessLevel(int id, CancellationToken token)
    {
        var request = new GetAccessLevelByIdRequest { Id = id };
        return await _orionApi.GetAccessLevelByIdAsync(request, token);
    }

    /// <inheritdoc cref="IAccessLevelApi.GetAccessLevels"/>
    public async IAsyncEnumerable<IApiResult<TAccessLevel[]>> GetAccessLevels(
        [EnumeratorCancellation] CancellationToken token)
    {
        var countResult = await _orionApi.GetAccessLevelsCountAsync(new GetAccessLevelsCountRequest(), token);
        if (!countResult.Success)
        {
            // A failed count yields a single result with null data that wraps the count result,
            // and no page requests are made.
            yield return new ApiResult<TAccessLevel[]>(null, countResult);
        }
        else
        {
            // ListRequest splits the total count into offset and count windows of UnitsPerRequest,
            // and one controller request is made for each window it yields.
            var listRequest = new ListRequest(_options.Value.UnitsPerRequest, countResult.Result);
            while (listRequest.NextOffset(out int offset, out int count))
            {
                var request = new GetAccessLevelsRequest { Count = count, Offset = offset };
                yield return await _orionApi.GetAccessLevelsAsync(request, token);
            }
        }
    }

    private async IAsyncEnumerable<TAccessLevelItem> getAccessLevelItems(Person person, IUnit root, Level level
        , [EnumeratorCancellation] CancellationToken token)
    {
        // Each access point of the level yields at most one item. Any of the three checks below
        // can skip it with a warning instead of failing the whole level.
        foreach (var rdr in level.AccessPoints)
        {
            // The access point's time zone must already be linked, because its OuterId becomes the
            // item's TimeWindowId.
            var timeZoneLink = await _repository.GetLink<BolidTimeZoneLink>(_orionApi.Context.DeviceId, x
                => x.BolidTimeZoneLinks, x => x.InnerId == rdr.Timezone.Uid, token);
            if (!timeZoneLink.Success)
            {
                _logger.LogWarning(Driver.LogId,
                    "Adding an access level item was skipped because no time zone link was found. Name: {0}. Uid: {1}",
                    rdr.Name,
                    rdr.Uid);
                continue;
            }

            // The reader is resolved by Uid in the root tree, and a node that is not an IReader
            // counts as missing.
            IUnit? unit = root.GetNode(rdr.Uid);
            if (unit is not IReader reader)
            {
                _logger.LogWarning(Driver.LogId,
                    "Adding an access level item was skipped because reader is not found. Name: {0}. Uid: {1}",
                    rdr.Name,
                    rdr.Uid);
                continue;
            }

            // The item targets the access point that contains the reader, not the reader itself.
            // Its BolidId, type, rights and antipassback settings fill the item.
            if (root.GetNode(x => x is IAccessPoint point && point.HasReader(reader)) is not IAccessPoint accessPoint)
            {
                _logger.LogWarning(Driver.LogId,
                    "Adding an access level item was skipped because reader is not found. Name: {0}. Uid: {1}",
                    rdr.Name,
                    rdr.Uid);
                continue;
            }

            // The confirmation fields are fixed to off and 0. IsAddCode is true only when the
            // person has a PIN and at least one card, so a PIN with no cards gives false.
            yield return new TAccessLevelItem
            {
                ItemId = accessPoint.BolidId
                , ItemType = accessPoint.BolidType
                , Rights = accessPoint.Rights
                , TimeWindowId = timeZoneLink.Result.OuterId
                , Antipassback = accessPoint.Antipassback
                , LockTime = accessPoint.AntipassbackLockTime
                , IsZonalAntipassback = accessPoint.IsZonalAntipassback
                , IsConfirming = false
                , IsConfirmationButton = false
                , DoubleConfirmationId = 0
                , TripleConfirmationId = 0
                , IsAddCode = person.GetPin() != null && person.GetCards().Any()
            };
        }
    }
}
