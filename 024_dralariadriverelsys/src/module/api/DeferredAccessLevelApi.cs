/*
 * Turns access level changes for one controller into change items, while keeping the repository's
 * links between a level's Uid and the numeric id used on the device in step. Create and Update
 * find the level's timezones and reuse stored timeblock links or create new ones through the
 * deferred timeblock API. They pair those links with the device's readers, then store or reuse the
 * level link and return the access level change ahead of any new timezone changes. Delete and
 * DeleteAll remove stored records before returning the matching delete changes.
 */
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
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;
using static dralaria.driver.elsys.module.consts.DriverConstants;

namespace dralaria.driver.elsys.module.api;

internal class DeferredAccessLevelApi
{
    private readonly RootNode<ElsysApi> _root;
    private readonly IElsysApiFactory _apiFactory;
    private readonly IElsysRepository _repository;
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;
    private ElsysApi? _api;
    /// <summary>
    /// _api stays null until Api is first read; ??= then keeps the root's API so later reads reuse
    /// it.
    /// </summary>
    protected ElsysApi Api => _api ??= _root.GetApi();
    protected IAcsApi AcsApi => Api.AcsApi;

    public DeferredAccessLevelApi(ILogger logger,
                                  IStringLocalizer localizer,
                                  IElsysApiFactory apiFactory,
                                  IElsysRepository repository,
                                  RootNode<ElsysApi> root)
    {
        _logger = logger;
        _localizer = localizer;
        _apiFactory = apiFactory;
        _repository = repository;
        _root = root;
    }

    /// <summary>
    /// Returns the new level link with its changes: the access level creation first, then one
    /// timezone creation for each timezone that had no stored timeblock link. No existing level
    /// link is looked up here; CreateLink always allocates a new outer id.
    /// </summary>
    public async ValueTask<AccessLevelLinkChanges> Create(IUnit device, Level model, CancellationToken token)
    {
        _logger.LogDebug(LOG_ID, "[{service}] Creating access level. Uid: {uid}", nameof(DeferredAccessLevelApi), model.Uid);

        var changeItems = new List<ChangeItem>();
        var deviceId = device.GetSdkId();

        var timeblockApi = await _apiFactory.GetDeferredTimeblockApi(_root, token);
        var isEverywhere = model.IsEverywhere();
        var readerUnits = device.GetReaders().ToList();
        // A level that applies everywhere uses the single Always timezone. Otherwise only access
        // points whose Uid matches a reader of this device add their timezone, deduplicated by
        // timezone Uid. For example, three matching access points using timezones A, A and B give
        // [A, B].
        var timezones = isEverywhere
            ? new List<Timezone>(1) { Timezone.Always }
            : model.AccessPoints
                   .Join(readerUnits, x => x.Uid, x => x.Uid, (x, y) => x.Timezone)
                   .DistinctBy(x => x.Uid)
                   .ToList();

        var addTimezones  = new List<ApiAddTimeZone>();
        var apiLevelReaders = new List<ApiLevelReader>();

        foreach (var timezone in timezones)
        {
            var timeblockLink = await _repository.TimeblockLinkRepository.GetLink(Api.ControllerId, deviceId, timezone.Uid, token);
            // A missing timeblock link means the timezone has no stored id for this device yet. A
            // link is stored now and the timezone is queued for creation, so a timezone that is
            // already linked produces no timeblock change.
            if (timeblockLink is null)
            {
                timeblockLink = await timeblockApi.UpdateLink(deviceId, timezone, token);
                var apiTimeZone = timezone.ToApiTimezone(timeblockLink.OuterId);
                addTimezones.Add(apiTimeZone);
            }

            // Every reader of the device is paired with this timezone's outer id, so two timezones
            // and three readers give six ApiLevelReader entries.
            foreach (var unit in readerUnits)
            {
                var readerId = unit.GetSdkId();
                var apiReader = new ApiLevelReader(timeblockLink.OuterId, readerId);
                apiLevelReaders.Add(apiReader);
            }
        }

        var link = await CreateLink(deviceId, model, token);
        ApiAddLevel apiModel = new(link.OuterId, isEverywhere, apiLevelReaders.ToArray());

        // The access level change is added to the list before the queued timezone changes.
        var change = AcsApi.CreateAccessLevel(new List<int> { deviceId }, apiModel);
        changeItems.Add(change);

        foreach (var apiAddTimeZone in addTimezones)
        {
            var timeblockChange = timeblockApi.Create(deviceId, apiAddTimeZone, token);
            changeItems.Add(timeblockChange);
        }
        return new AccessLevelLinkChanges(link, changeItems);
    }

    /// <summary>
    /// Yields nothing when no link is stored for the level's Uid on this device; otherwise it
    /// yields one delete change.
    /// </summary>
    public async IAsyncEnumerable<ChangeItem> Delete(int deviceId, Level model, [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(LOG_ID, "[{service}] Deleting access level. Uid: {uid}", nameof(DeferredAccessLevelApi), model.Uid);

        var link = await _repository.AccessLevelLinkRepository.GetLink(Api.ControllerId, deviceId, model.Uid, token);
        if (link is null)
            yield break;

        ApiDelLevel apiModel = new(link.OuterId);
        yield return await Delete(deviceId, apiModel, token);
    }

    /// <summary>
    /// As an async iterator, none of this runs, including the repository writes for new timeblock
    /// and level links, until the caller starts enumerating.
    /// </summary>
    public async IAsyncEnumerable<ChangeItem> Update(IUnit device, Level model, [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(LOG_ID, "[{service}] Updating access level. Uid: {uid}", nameof(DeferredAccessLevelApi), model.Uid);

        var deviceId = device.GetSdkId();

        var timeblockApi = await _apiFactory.GetDeferredTimeblockApi(_root, token);
        var isEverywhere = model.IsEverywhere();
        var readerUnits = device.GetReaders().ToList();
        // As in Create, each timezone is listed once, so a timezone shared by several
        // access points adds its reader pairs only once.
        var timezones = isEverywhere
            ? new List<Timezone>(1) { Timezone.Always }
            : model.AccessPoints
                   .Join(readerUnits, x => x.Uid, x => x.Uid, (x, y) => x.Timezone)
                   .DistinctBy(x => x.Uid)
                   .ToList();

        var addTimezones    = new List<ApiAddTimeZone>();
        var apiLevelReaders = new List<ApiLevelReader>();

        foreach (var timezone in timezones)
        {
            var timeblockLink = await _repository.TimeblockLinkRepository.GetLink(Api.ControllerId, deviceId, timezone.Uid, token);
            if (timeblockLink is null)
            {
                timeblockLink = await timeblockApi.UpdateLink(deviceId, timezone, token);
                var apiTimeZone = timezone.ToApiTimezone(timeblockLink.OuterId);
                addTimezones.Add(apiTimeZone);
            }

            foreach (var unit in readerUnits)
            {
                var readerId = unit.GetSdkId();
                var apiReader = new ApiLevelReader(timeblockLink.OuterId, readerId);
                apiLevelReaders.Add(apiReader);
            }
        }

        var link              = await _repository.AccessLevelLinkRepository.GetLink(Api.ControllerId, deviceId, model.Uid, token);
        // Whether a stored level link was found decides between a create and an update change. A
        // new link is made only when none exists, so an update keeps the existing outer id.
        var creatingAccessLvl = link is null;
        link ??= await CreateLink(deviceId, model, token);

        ApiAddLevel apiModel = new(link.OuterId, isEverywhere, apiLevelReaders.ToArray());
        if (creatingAccessLvl)
            yield return Api.AcsApi.CreateAccessLevel(new List<int> { deviceId }, apiModel);
        else
            yield return Api.AcsApi.UpdateAccessLevel(new List<int> { deviceId }, apiModel);

        foreach (var apiAddTimeZone in addTimezones)
            yield return timeblockApi.Create(deviceId, apiAddTimeZone, token);
    }

    /// <summary>
    /// Removes the stored device records for all given ids on this controller, then returns a
    /// single change that clears every access level on those devices.
    /// </summary>
    public async ValueTask<ChangeItem> DeleteAll(List<int> deviceIds, CancellationToken token)
    {
        _logger.LogDebug(LOG_ID, "[{service}] Deleting all access levels", nameof(DeferredAccessLevelApi));
        await _repository.DeviceRepository.DeleteDevices(Api.ControllerId, deviceIds, token);

        return AcsApi.DeleteAllAccessLevels(deviceIds);
    }

    /// <summary>
    /// Allocates the next outer id for this controller and device and builds a link from the
    /// level's Uid to it. With no stored device record, a new device object for this controller and
    /// id is attached to the link; otherwise the stored device's Id is set.
    /// </summary>
    internal async ValueTask<ElsysAccessLevelLink> CreateLink(int deviceId, Level model, CancellationToken token)
    {
        var outerId = await _repository.AccessLevelLinkRepository.NextOuterId(Api.ControllerId, deviceId, token);
        var link = new ElsysAccessLevelLink { InnerId = model.Uid, OuterId = outerId };

        var device = await _repository.DeviceRepository.GetDevice(Api.ControllerId, deviceId, token);
        if (device is null)
            link.Device = new(Api.ControllerId, deviceId);
        else
            link.DeviceId = device.Id;
        // Returns the link as saved by the repository, which Create and Update then read for its
        // outer id.
        return await _repository.AccessLevelLinkRepository.UpdateLink(Api.ControllerId, deviceId, link, token);
    }

    /// <summary>
    /// Removes the stored link by the outer id carried in the delete model, then returns the device
    /// delete change; the Uid-based Delete reaches this after its lookup succeeds.
    /// </summary>
    internal async ValueTask<ChangeItem> Delete(int deviceId, ApiDelLevel apiModel, CancellationToken token)
    {
        await _repository.AccessLevelLinkRepository.DeleteLink(Api.ControllerId, deviceId, apiModel.Id, token);
        return AcsApi.DeleteAccessLevel(new List<int> { deviceId }, apiModel);
    }
}
