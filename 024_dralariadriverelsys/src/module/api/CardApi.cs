/*
 * Syncs a person's identifiers as cards on one Elsys device, or removes cards from several
 * devices, and keeps a stored link per controller and device that maps each identifier Uid to the
 * numeric card id used on the device. Create and Update pick one access level that covers the
 * device's readers, make sure that level exists on the device, then allocate or reuse card links
 * and send the cards in one batch. If a batch create fails, the links it allocated are removed
 * again. The delete paths call the device first and clear stored links or device rows only after
 * it succeeds.
 */
using dralaria.boilerplate.data.model;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.extensions;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.extensions;
using dralaria.driver.elsys.module.service;
using dralaria.driver.elsys.module.service.db;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.api;

/// <summary>
/// All operations are scoped to the controller given by Api.ControllerId, so stored links from
/// different controllers never mix.
/// </summary>
internal class CardApi(
    ILogger logger,
    IStringLocalizer localizer,
    IElsysApiFactory apiFactory,
    IElsysRepository repository,
    RootNode<ElsysApi> root)
{
    private readonly RootNode<ElsysApi> _root = root;
    private readonly IElsysApiFactory _apiFactory = apiFactory;
    private readonly IElsysRepository _repository = repository;
    private readonly ILogger _logger = logger;
    private readonly IStringLocalizer _localizer = localizer;

    private ElsysApi? _api;
    /// <summary>
    /// The controller API is resolved from the root node on first use and then cached for the life
    /// of this instance; ??= calls GetApi again only while the cached value is null.
    /// </summary>
    protected ElsysApi Api => _api ??= _root.GetApi();

    /// <summary>
    /// Returns a status whose warning flag is set when several access levels matched the device's
    /// readers. Returns success with a default status, sending nothing and creating no links, when
    /// no level applies to this device.
    /// </summary>
    public async ValueTask<ApiResult<CreateStatus>> Create(CancellationToken token, IUnit device, Person model)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Creating cards. PersonUid: {uid}", nameof(CardApi), model.Uid);

        // Fetched once and reused for every identifier in the loop below.
        var accessLevelApi = await _apiFactory.GetAccessLevelApi(_root, token);

        var warning = false;
        var deviceId = device.GetSdkId();
        Level level;

        // Access level
        if (model.AccessData.Levels.Any(x => x.IsEverywhere()))
        {
            // A level marked as everywhere overrides reader matching, so the device's readers are
            // not inspected at all.
            level = Level.Everywhere;
        }
        else
        {
            var readers = device.GetReaders();
            // Flattens to one (level, access point) pair per access point, so a level with three
            // access points yields three pairs.
            var accessPoints = model.AccessData.Levels
                .SelectMany(x => x.AccessPoints
                    .Select(ap => new
                    {
                        Level = x,
                        AccessPoint = ap
                    })
                );

            // The join keeps only pairs whose access point Uid equals a reader Uid on this device,
            // and DistinctBy keeps the first pair per level. Example: readers R1 and R2, level A
            // covering R1 and R2, level B covering R2, gives pairs A-R1, A-R2 and B-R2, then
            // tuples holds one A entry and one B entry.
            var tuples = readers
                .Join(accessPoints, x => x.Uid, x => x.AccessPoint.Uid, (x, y) => new {
                    Unit = x,
                    y.Level,
                    y.AccessPoint
                })
                .DistinctBy(x => x.Level.Uid)
                .ToList();

            // Selection prefers the first matched level that has any access point with an always
            // timezone, otherwise the first matched level. With no matches both lookups return
            // null; the ! only silences the nullability warning, and the null is handled just
            // below.
            var levels = tuples.Select(x => x.Level).ToList();
            
            // Basic realization - Always or First
            level = levels.FirstOrDefault(x => x.AccessPoints.Any(b => b.Timezone.IsAlways())) ?? levels.FirstOrDefault()!;

            if (level == null)
            {
                _logger.LogWarning(DriverConstants.LOG_ID, "[{service}] Access level not found for device. PersonUid: {personUid}. DeviceId: {deviceId}", nameof(CardApi), model.Uid, deviceId);
                return ApiResult<CreateStatus>.Success(new());
            }

            // Info message, that same readers have multiple access levels
            if (tuples.Count > 1)
            {
                // Count above one means more than one distinct level matched, but only the chosen
                // level is applied to the cards.
                var levelsJoin = string.Join(',', levels.Select(x => x.Uid));
                _logger.LogWarning(DriverConstants.LOG_ID, "[{service}] Access point conflict occurred. Access level used: {levelUid}. PersonUid: {personUid}. DeviceId: {deviceId}. ConflictLevelUids: [{levelUids}]", nameof(CardApi), level.Uid, model.Uid, deviceId, levelsJoin);
                warning = true;
            }
        }

        var cards = new List<ApiAddCard>();

        // Create or update links for identifiers
        foreach (var identifier in model.AccessData.Identifiers)
        {
            // Identifiers that cannot become a card are skipped. If none convert, the card list
            // stays empty and the batch create returns success without calling the device.
            if (!identifier.TryConvertToApiCard(model, out var apiCard))
            {
                // Invalid identifier type
                continue;
            }

            // Try to create access level, if not exists
            var accessLevelCreated = await EnsureAccessLevelCreated(device, level, accessLevelApi, token);
            // This runs for every identifier with the same level. A failure returns at once,
            // before any card is sent to the device.
            if (!accessLevelCreated.IsSuccess)
            {
                return ApiResult<CreateStatus>.Fail(accessLevelCreated.Error);
            }

            // Save card link
            var link = await CreateLink(deviceId, identifier, token);
            // Unlike Update, this path always allocates a new link and never looks up an existing
            // one. The link's outer id becomes the card id on the device.
            apiCard.Id = link.OuterId;
            apiCard.AccessLevelId = accessLevelCreated.Result.OuterId;

            cards.Add(apiCard);
        }

        // On failure the batch helper deletes the links allocated in the loop above before
        // returning the error.
        var result = await Create(token, deviceId, cards.ToArray());
        if (!result.IsSuccess)
        {
            // Card codes are written only when Trace logging is enabled, even though the entry
            // itself is logged at Error level.
            if (_logger.IsEnabled(LogLevel.Trace))
            {
                var codes = string.Join(',', cards.Select(x => x.Code));
                _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to create cards. Codes: [{codes}]", nameof(CardApi), codes);
            }
            else
            {
                _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to create cards", nameof(CardApi));
            }
            
            return ApiResult<CreateStatus>.Fail(result.Error);
        }

        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Cards created", nameof(CardApi));

        return ApiResult<CreateStatus>.Success(new(warning));
    }

    /// <summary>
    /// Yields one result per device, and a failure on one device does not stop the others. The
    /// attribute routes a token passed to WithCancellation into this iterator. If no identifier
    /// converts, exactly one success is yielded whatever the device count. An empty device list
    /// with convertible identifiers yields nothing.
    /// </summary>
    public async IAsyncEnumerable<ApiResult> Delete(
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token,
        List<int> deviceIds, IReadOnlyCollection<IIdentifier> models)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Deleting cards. DeviceIds: [{devices}]. IdentifierUids: [{uids}]", nameof(CardApi), string.Join(',', deviceIds), string.Join(',', models.Select(x => x.Uid)));

        // Convert models
        var apiModels = new List<ApiDelCard>(models.Count);
        foreach (var m in models)
        {
            // Only identifiers with a numeric card code can be deleted; any others are skipped.
            if (!m.TryConvertToCode(out long code))
            {
                // Invalid identifier type
                continue;
            }

            // The identifier Uid is carried along because the per-device helper removes stored
            // links by it after the device confirms the delete.
            var apiCard = new ApiDelCard(m.Uid, code);
            apiModels.Add(apiCard);
        }

        if (!apiModels.Any())
        {
            // No identifiers to delete
            _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Has no identifiers to delete", nameof(CardApi));
            yield return ApiResult.Success();
            yield break;
        }
        
        // Delete cards
        foreach (var deviceId in deviceIds)
        {
            // The same identifiers are sent to each device in turn, each call scoped to a single
            // device id.
            var apiResult = await Delete(token, deviceId, apiModels.ToArray());
            if (!apiResult.IsSuccess)
            {
                _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to delete cards. DeviceId: {device}", nameof(CardApi), deviceId);
            }
            
            yield return apiResult;
        }

        // Logged after the loop even when some devices reported failure.
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Cards deleted", nameof(CardApi));
    }

    /// <summary>
    /// Uses the same level choice as Create. It does not report a conflict flag, and returns
    /// success without doing anything when no level matches. Identifiers with a stored link are
    /// sent as updates, and those without one get a fresh link and are sent as new cards.
    /// </summary>
    public async ValueTask<ApiResult> Update(CancellationToken token, IUnit device, Person model)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Updating cards. PersonUid: {uid}", nameof(CardApi), model.Uid);
        
        var accessLevelApi = await _apiFactory.GetAccessLevelApi(_root, token);

        var deviceId = device.GetSdkId();
        Level level;

        // Access level
        if (model.AccessData.Levels.Any(x => x.IsEverywhere()))
        {
            level = Level.Everywhere;
        }
        else
        {
            var readers = device.GetReaders();
            var accessPoints = model.AccessData.Levels
                .SelectMany(x => x.AccessPoints
                    .Select(ap => new
                    {
                        Level = x,
                        AccessPoint = ap
                    })
                );

            var tuples = readers
                .Join(accessPoints, x => x.Uid, x => x.AccessPoint.Uid, (x, y) => new {
                    Unit = x,
                    y.Level,
                    y.AccessPoint
                })
                .DistinctBy(x => x.Level.Uid)
                .ToList();

            var levels = tuples.Select(x => x.Level).ToList();

            // Basic realization - Always or First
            level = levels.FirstOrDefault(x => x.AccessPoints.Any(b => b.Timezone.IsAlways())) ?? levels.FirstOrDefault()!;
            
            if (level == null)
            {
                _logger.LogWarning(DriverConstants.LOG_ID, "[{service}] Access level not found for device. PersonUid: {personUid}. DeviceId: {deviceId}", nameof(CardApi), model.Uid, deviceId);
                return ApiResult.Success();
            }
            
            // Info message, that same readers have multiple access levels
            if (tuples.Count > 1)
            {
                var levelsJoin = string.Join(',', tuples.Select(x => x.Level.Uid));
                _logger.LogWarning(DriverConstants.LOG_ID, "[{service}] Access point conflict occurred. Access level used: {levelUid}. PersonUid: {personUid}. ConflictLevelUids: [{levelUids}]", nameof(CardApi), level.Uid, model.Uid, levelsJoin);
            }
        }

        var addCards = new List<ApiAddCard>();
        var updCards = new List<ApiAddCard>();

        // Create or update links for identifiers
        foreach (var identifier in model.AccessData.Identifiers)
        {
            if (!identifier.TryConvertToApiCard(model, out var apiCard))
            {
                // Invalid identifier type
                continue;
            }

            var accessLevelCreated = await EnsureAccessLevelCreated(device, level, accessLevelApi, token);
            if (!accessLevelCreated.IsSuccess)
            {
                return ApiResult.Fail(accessLevelCreated.Error);
            }

            // A link looked up by controller, device and identifier Uid that comes back null means
            // the card has never been stored for this device, so a new outer id is allocated.
            var link = await _repository.CardLinkRepository.GetLink(Api.ControllerId, deviceId, identifier.Uid, token);
            var isCreating = link == null;
            // Not created
            link ??= await CreateLink(deviceId, identifier, token);

            apiCard.Id = link.OuterId;
            apiCard.AccessLevelId = accessLevelCreated.Result.OuterId;
            
            // The split decides which device call each card goes to: the create call for new
            // links, the update call for existing ones.
            if (isCreating)
            {
                addCards.Add(apiCard);
            }
            else
            {
                updCards.Add(apiCard);
            }
        }

        // Create new cards - Create/Update ambiguousness
        var createResult = await Create(token, deviceId, addCards.ToArray());
        // Creation runs before update. If it fails, the updates are never sent and the new links
        // have already been removed by the helper.
        if (!createResult.IsSuccess)
        {
            if (_logger.IsEnabled(LogLevel.Trace))
            {
                var codes = string.Join(',', addCards.Select(x => x.Code));
                _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to create cards. Codes: [{codes}]", nameof(CardApi), codes);
            }
            else
            {
                _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to create cards", nameof(CardApi));
            }
            
            return ApiResult.Fail(createResult.Error);
        }

        // Update cards - Create/Update ambiguousness
        var updateResult = await Update(token, deviceId, updCards.ToArray());
        // A failed update leaves the stored links untouched, because the update helper changes no
        // links.
        if (!updateResult.IsSuccess)
        {
            if (_logger.IsEnabled(LogLevel.Trace))
            {
                var codes = string.Join(',', updCards.Select(x => x.Code));
                _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to update cards. Codes: [{codes}]", nameof(CardApi), codes);
            }
            else
            {
                _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to update cards", nameof(CardApi));
            }
            
            return ApiResult.Fail(updateResult.Error);
        }

        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Cards updated", nameof(CardApi));

        return ApiResult.Success();
    }

    public async ValueTask<ApiResult> DeleteAll(List<int> deviceIds, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Deleting all cards", nameof(CardApi));

        // All cards on the listed devices are removed on the device first. Only on success are
        // those devices' stored rows deleted for this controller, so a device failure leaves the
        // stored data as it was.
        var result = await Api.DeleteAllCards(token, deviceIds);
        if (!result.IsSuccess)
        {
            _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to delete all cards", nameof(CardApi));
            return ApiResult.Fail(result.Error);
        }

        // Clear links table
        await _repository.DeviceRepository.DeleteDevices(Api.ControllerId, deviceIds, token);

        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] All cards deleted", nameof(CardApi));
        return ApiResult.Success();
    }

    #region Links

    /// <summary>
    /// Allocates the next outer id for this controller and device and builds a link keyed by the
    /// identifier Uid. It attaches a new device object when no device row is stored yet, and
    /// otherwise sets the existing row's id. The link returned by UpdateLink is what callers read
    /// the card id from.
    /// </summary>
    internal async ValueTask<ElsysCardLink> CreateLink(int deviceId, IIdentifier model, CancellationToken token)
    {
        var outerId = await _repository.CardLinkRepository.NextOuterId(Api.ControllerId, deviceId, token);
        var link = new ElsysCardLink()
        {
            InnerId = model.Uid,
            OuterId = outerId,
        };

        var device = await _repository.DeviceRepository.GetDevice(Api.ControllerId, deviceId, token);
        if (device == null)
        {
            link.Device = new ElsysDevice(Api.ControllerId, deviceId);
        }
        else
        {
            link.DeviceId = device.Id;
        }

        return await _repository.CardLinkRepository.UpdateLink(Api.ControllerId, deviceId, link, token);
    }

    #endregion

    /// <summary>
    /// Looks up the stored link for this level on this device. If there is none, it asks the
    /// access-level API to create the level and uses the link it returns. The everywhere level
    /// takes the same path under its own Uid.
    /// </summary>
    internal async ValueTask<ApiResult<ElsysAccessLevelLink>> EnsureAccessLevelCreated(IUnit device, Level level, AccessLevelApi accessLevelApi, CancellationToken token)
    {
        var deviceId = device.GetSdkId();

        var link = await _repository.AccessLevelLinkRepository.GetLink(Api.ControllerId, deviceId, level.Uid, token);
        if (link == null)
        {
            // First of all, try to create new link (if not exist!)
            var created = await accessLevelApi.Create(token, device, level);
            if (!created.IsSuccess)
            {
                return ApiResult<ElsysAccessLevelLink>.Fail(created.Error);
            }

            link = created.Result;
        }

        return ApiResult<ElsysAccessLevelLink>.Success(link);
    }

    /// <summary>
    /// An empty batch returns success without a device call. The device list always holds just this
    /// one device id. On failure the links are removed by the card ids, which are the outer ids
    /// assigned when the links were created.
    /// </summary>
    internal async ValueTask<ApiResult> Create(CancellationToken token, int deviceId, params ApiAddCard[] apiCards)
    {
        if (!apiCards.Any())
        {
            // No cards to create
            return ApiResult.Success();
        }

        var createResult = await Api.CreateCard(token, new() { deviceId }, apiCards);
        if (!createResult.IsSuccess)
        {
            // Cannot create cards (in device). Remove links
            var linkIds = apiCards.Select(x => x.Id).ToList();
            await _repository.CardLinkRepository.DeleteLinks(Api.ControllerId, deviceId, linkIds, token);

            return ApiResult.Fail(createResult.Error);
        }

        return ApiResult.Success();
    }

    internal async ValueTask<ApiResult> Update(CancellationToken token, int deviceId, params ApiAddCard[] apiCards)
    {
        if (!apiCards.Any())
        {
            // No cards to update
            return ApiResult.Success();
        }

        // The result is passed through unchanged, and no stored links are added or removed here.
        var result = await Api.UpdateCard(token, new() { deviceId }, apiCards);
        if (!result.IsSuccess)
        {
            return ApiResult.Fail(result.Error);
        }

        return ApiResult.Success();
    }

    /// <summary>
    /// Stored links are removed only after the device confirms the delete, so a failed delete keeps
    /// them. They are removed by identifier Uid, taken from each card's InnerId.
    /// </summary>
    internal async ValueTask<ApiResult> Delete(CancellationToken token, int deviceId, params ApiDelCard[] apiCards)
    {
        if (!apiCards.Any())
        {
            // No cards to delete
            return ApiResult.Success();
        }

        var result = await Api.DeleteCard(token, new() { deviceId }, apiCards);
        if (!result.IsSuccess)
        {
            return ApiResult.Fail(result.Error);
        }

        var linkIds = apiCards.Select(x => x.InnerId).ToList();
        await _repository.CardLinkRepository.DeleteLinks(Api.ControllerId, deviceId, linkIds, token);

        return ApiResult.Success();
    }
}
