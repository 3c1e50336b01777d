/*
 * Builds pending card changes for an Elsys controller. Create, Update, Delete and DeleteAll turn a
 * person's identifiers into card API calls and return or stream the resulting ChangeItem values.
 * Each card needs an outer id held in a card-link table and an access level id. CreateLink
 * allocates the next outer id per controller and device. EnsureAccessLevelCreated reuses an
 * existing access-level link or asks the pending access-level API for one. The ElsysApi is taken
 * lazily from the root node, and each repository call is keyed by its ControllerId. Deletion
 * yields card removals first and then drops their links.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.model;
using dralaria.driver.elsys.module.api.extensions;
using dralaria.driver.elsys.module.api.interfaces;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.extensions;
using dralaria.driver.elsys.module.service;
using dralaria.driver.elsys.module.service.db;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.api;

internal class DeferredCardApi
{
    private readonly RootNode<ElsysApi> _root;
    private readonly IElsysApiFactory _apiFactory;
    private readonly IElsysRepository _repository;
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;

    /// <summary>
    /// Stays null until Api is first read.
    /// </summary>
    private ElsysApi? _api;

    /// <summary>
    /// GetApi is called only while the cached value is null, so later reads reuse the first
    /// non-null result.
    /// </summary>
    protected ElsysApi Api => _api ??= _root.GetApi();
    protected IAcsApi AcsApi => Api.AcsApi;

    public DeferredCardApi(
        ILogger logger,
        IStringLocalizer localizer,
        IElsysApiFactory apiFactory,
        IElsysRepository repository,
        RootNode<ElsysApi> root
    )
    {
        _logger = logger;
        _localizer = localizer;
        _apiFactory = apiFactory;
        _repository = repository;
        _root = root;
    }

    public async ValueTask<CreateResult> Create(
        IUnit device,
        Person model,
        CancellationToken token
    )
    {
        _logger.LogDebug(
            DriverConstants.LOG_ID,
            "[{service}] Creating cards. PersonUid: {uid}",
            nameof(DeferredCardApi),
            model.Uid
        );

        // Becomes true only when more than one distinct level reaches this device's readers. It is
        // returned to the caller inside CreateResult.
        var hasLevelConflict = false;
        var deviceId = device.GetSdkId();

        Level level;

        // Any level that applies everywhere wins outright, and reader matching is skipped.
        if (model.AccessData.Levels.Any(x => x.IsEverywhere()))
        {
            level = Level.Everywhere;
        }
        else
        {
            var accessPoints = device.GetReaders();
            // Flattens the levels into one pair per access point, so a level appears once for each
            // access point it holds.
            var levels = model.AccessData.Levels.SelectMany(x => x.AccessPoints.Select(ap => new { Level = x, AccessPoint = ap }));
            // Joins the device readers to those pairs on Uid and keeps one hit per level. For
            // example, readers R1 and R2, with level A covering both and level B covering R2, give
            // the pairs (R1,A), (R2,A) and (R2,B) and the distinct hits A and B.
            var hits = accessPoints
                .Join(levels, x => x.Uid, y => y.AccessPoint.Uid, (x, y) => new { Unit = x, y.Level, y.AccessPoint })
                .DistinctBy(x => x.Level.Uid)
                .ToList();

            var levelList = hits.Select(x => x.Level).ToList();
            // Prefers the first matched level that has an always timezone on any of its access
            // points, including points on other devices. Otherwise it takes the first matched
            // level. With no hits, both choices yield null despite the null-forgiving operator.
            level = levelList.FirstOrDefault(x =>x.AccessPoints.Any(b => b.Timezone.IsAlways())) ?? levelList.FirstOrDefault()!;

            if (level is null)
            {
                _logger.LogWarning(
                    DriverConstants.LOG_ID,
                    "[{service}] Access level not found for device. PersonUid: {personUid}. DeviceId: {deviceId}",
                    nameof(DeferredCardApi),
                    model.Uid,
                    deviceId
                );

                // No level matched a reader, so no cards are produced and no conflict is reported.
                return new CreateResult([], false);
            }

            // With several matched levels, the single level chosen above is still used for every
            // card.
            if (hits.Count > 1)
            {
                var levelUids = string.Join(',', levelList.Select(x => x.Uid));
                
                _logger.LogWarning(
                    DriverConstants.LOG_ID,
                    "[{service}] Access point conflict occurred. Access level used: {levelUid}. PersonUid: {personUid}. DeviceId: {deviceId}. ConflictLevelUids: [{levelUids}]",
                    nameof(DeferredCardApi),
                    level.Uid,
                    model.Uid,
                    deviceId,
                    levelUids
                );
                
                hasLevelConflict = true;
            }
        }

        var cards = new List<ApiAddCard>();
        var changeItems = new List<ChangeItem>();
        
        // Identifiers that cannot be converted to an API card are skipped and get no link.
        foreach (var identifier in model.AccessData.Identifiers)
        {
            if (!identifier.TryConvertToApiCard(model, out var card))
            {
                continue;
            }
            
            // Runs once for each convertible identifier with the same level. The access-level
            // change items are collected ahead of all card items.
            var accessLevelCreated = await EnsureAccessLevelCreated(device, level, token);
            changeItems.AddRange(accessLevelCreated.ChangeItems);

            // Create always allocates a fresh link without looking for an existing one; Update
            // looks first.
            var cardLink = await CreateLink(deviceId, identifier, token);
            card.Id = cardLink.OuterId;
            card.AccessLevelId = accessLevelCreated.Link.OuterId;
            cards.Add(card);
        }
        
        // Select is lazy and AddRange materialises it, so the card items are built only after
        // every link and level id has been set.
        var cardCreated = cards.Select(x => AcsApi.CreateCard([deviceId], x));
        changeItems.AddRange(cardCreated);
        
        return new CreateResult(changeItems, hasLevelConflict);
    }

    public async IAsyncEnumerable<ChangeItem?> Delete(
        int deviceId,
        IReadOnlyCollection<IIdentifier> models,
        [EnumeratorCancellation] CancellationToken token
    )
    {
        _logger.LogDebug(
            DriverConstants.LOG_ID,
            "[{service}] Deleting cards. DeviceId: {device}. IdentifierUids: [{uids}]",
            nameof(DeferredCardApi),
            deviceId,
            string.Join(',', models.Select(x => x.Uid))
        );
        
        // The capacity is the identifier count, but unconvertible identifiers are dropped, so the
        // list may end up shorter.
        var apiCards = new List<ApiDelCard>(models.Count);

        foreach (var model in models)
        {
            if (!model.TryConvertToCode(out var code))
            {
                continue;
            }
            
            var apiCard = new ApiDelCard(model.Uid, code);
            apiCards.Add(apiCard);
        }

        // When nothing converted, the stream ends empty and no links are deleted.
        if (!apiCards.Any())
        {
            _logger.LogDebug(
                DriverConstants.LOG_ID,
                "[{service}] Has no identifiers to delete",
                nameof(DeferredCardApi)
            );

            yield break;
        }

        // Delegates to the internal overload, which also removes the card links once its items
        // have been consumed.
        await foreach (var changeItem in Delete(token, deviceId, apiCards.ToArray()))
        {
            yield return changeItem;
        }
    }

    public async IAsyncEnumerable<ChangeItem?> Update(
        IUnit device,
        Person model,
        [EnumeratorCancellation] CancellationToken token
    )
    {
        _logger.LogDebug(
            DriverConstants.LOG_ID,
            "[{service}] Updating cards. PersonUid: {uid}",
            nameof(DeferredCardApi),
            model.Uid
        );

        var deviceId = device.GetSdkId();

        Level level;

        // Uses the same level selection as Create.
        if (model.AccessData.Levels.Any(x => x.IsEverywhere()))
        {
            level = Level.Everywhere;
        }
        else
        {
            var accessPoints = device.GetReaders();
            var levels = model.AccessData.Levels.SelectMany(x => x.AccessPoints.Select(ap => new { Level = x, AccessPoint = ap }));
            var hits = accessPoints
                .Join(levels, x => x.Uid, y => y.AccessPoint.Uid, (x, y) => new { Unit = x, y.Level, y.AccessPoint })
                .DistinctBy(x => x.Level.Uid)
                .ToList();

            var levelList = hits.Select(x => x.Level).ToList();
            
            level = levelList.FirstOrDefault(x =>x.AccessPoints.Any(b => b.Timezone.IsAlways())) ?? levelList.FirstOrDefault()!;

            if (level is null)
            {
                _logger.LogWarning(
                    DriverConstants.LOG_ID,
                    "[{service}] Access level not found for device. PersonUid: {personUid}. DeviceId: {deviceId}",
                    nameof(DeferredCardApi),
                    model.Uid,
                    deviceId
                );

                // Ends the stream with nothing yielded when no level matches the device.
                yield break;
            }

            // The conflict is only logged here; this method has no result type to report it.
            if (hits.Count > 1)
            {
                var levelUids = string.Join(',', hits.Select(x => x.Level.Uid));
                
                _logger.LogWarning(
                    DriverConstants.LOG_ID,
                    "[{service}] Access point conflict occurred. Access level used: {levelUid}. PersonUid: {personUid}. ConflictLevelUids: [{levelUids}]",
                    nameof(DeferredCardApi),
                    level.Uid,
                    model.Uid,
                    levelUids
                );
            }
        }

        foreach (var identifier in model.AccessData.Identifiers)
        {
            if (!identifier.TryConvertToApiCard(model, out var card))
            {
                continue;
            }
            
            var accessLevelCreated = await EnsureAccessLevelCreated(device, level, token);

            // Access-level items are yielded before the card item that refers to their level id.
            foreach (var changeItem in accessLevelCreated.ChangeItems)
            {
                yield return changeItem;
            }

            // An existing link keeps its outer id and produces an update call. A missing link gets
            // a newly allocated id and a create call.
            var cardLink = await _repository.CardLinkRepository.GetLink(Api.ControllerId, deviceId, identifier.Uid, token);
            var hasCard = cardLink != null;
            cardLink ??= await CreateLink(deviceId, identifier, token);
            
            card.Id = cardLink.OuterId;
            card.AccessLevelId = accessLevelCreated.Link.OuterId;
            
            yield return hasCard
                ? AcsApi.UpdateCard([deviceId], card)
                : AcsApi.CreateCard([deviceId], card);
        }
    }

    public async ValueTask<ChangeItem?> DeleteAll(List<int> deviceIds, CancellationToken token)
    {
        _logger.LogDebug(
            DriverConstants.LOG_ID,
            "[{service}] Deleting all cards",
            nameof(DeferredCardApi)
        );
        
        // Device records are removed from the repository first. The delete-all item is only built
        // and returned, not sent here.
        await _repository.DeviceRepository.DeleteDevices(Api.ControllerId, deviceIds, token);
        return AcsApi.DeleteAllCards(deviceIds);
    }

    internal async ValueTask<ElsysCardLink> CreateLink(int deviceId, IIdentifier model, CancellationToken token)
    {
        // Outer ids come from the repository per controller and device, and the returned link's
        // OuterId becomes the card Id in Create and Update.
        var nextOuterId = await _repository.CardLinkRepository.NextOuterId(Api.ControllerId, deviceId, token);

        var link = new ElsysCardLink
        {
            InnerId = model.Uid,
            OuterId = nextOuterId
        };

        // With no stored device record, a new ElsysDevice for this controller and device is
        // attached to the link. Otherwise the link points at the existing record through its Id.
        var record = await _repository.DeviceRepository.GetDevice(Api.ControllerId, deviceId, token);

        if (record is null)
        {
            link.Device = new ElsysDevice(Api.ControllerId, deviceId);
        }
        else
        {
            link.DeviceId = record.Id;
        }
        
        // Callers use the link as UpdateLink returns it.
        return await _repository.CardLinkRepository.UpdateLink(Api.ControllerId, deviceId, link, token);
    }

    internal async ValueTask<AccessLevelLinkChanges> EnsureAccessLevelCreated(IUnit device, Level level, CancellationToken token)
    {
        var deviceId = device.GetSdkId();
        // Looks up the link by controller, device and level Uid. When a link is found, no change
        // items are needed.
        var link = await _repository.AccessLevelLinkRepository.GetLink(Api.ControllerId, deviceId, level.Uid, token);

        if (link is null)
        {
            // The pending access-level API is requested from the factory with the same root, and
            // only when the link is missing.
            var accessLevelApi = await _apiFactory.GetDeferredAccessLevelApi(_root, token);

            return await accessLevelApi.Create(device, level, token);
        }
        
        return new AccessLevelLinkChanges(link, []);
    }

    internal async IAsyncEnumerable<ChangeItem?> Delete(
        [EnumeratorCancellation] CancellationToken token,
        int deviceId,
        params ApiDelCard[] apiCards
    )
    {
        // An empty input returns before any repository call.
        if (!apiCards.Any())
        {
            yield break;
        }
        
        foreach (var apiCard in apiCards)
        {
            // Yields one delete item per card, each addressed to this single device.
            yield return AcsApi.DeleteCard([deviceId], apiCard);
        }

        // This runs only after the consumer has enumerated every item; stopping early or
        // cancelling leaves the links in place.
        var innerIds = apiCards.Select(x => x.InnerId).ToList();
        
        await _repository.CardLinkRepository.DeleteLinks(Api.ControllerId, deviceId, innerIds, token);
    }
}
