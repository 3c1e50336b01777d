/*
 * Turns timezone models into device changes for an Elsys controller and keeps a repository link
 * between each model's Uid (the inner id) and a per-device outer id. Create, Update and Delete
 * look up that link first. Create and Update allocate a new link when none exists, through
 * UpdateLink. Delete removes the link before building the change. Every change is a ChangeItem
 * returned from AcsApi, and the API object is resolved lazily from the root node.
 */
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.extensions;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.service.db;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using dralaria.lib.driver.abstraction;
using dralaria.driver.elsys.module.api.extensions;

namespace dralaria.driver.elsys.module.api;

internal class DeferredTimeblockApi
{
    private readonly RootNode<ElsysApi>                      _root;
    private readonly IElsysRepository                        _repository;
    private readonly ILogger                                 _logger;
    private readonly IStringLocalizer                        _localizer;
    private          ElsysApi?                               _api;
    /// <summary>
    /// Resolved on first access and cached in _api, so later calls reuse the same ElsysApi and its
    /// ControllerId.
    /// </summary>
    protected        ElsysApi                                Api     => _api ??= _root.GetApi();
    protected        interfaces.IAcsApi                      AcsApi  => Api.AcsApi;

    public DeferredTimeblockApi(ILogger logger, IStringLocalizer localizer, IElsysRepository repository, RootNode<ElsysApi> root)
    {
        _logger                              = logger;
        _localizer                           = localizer;
        _repository                          = repository;
        _root                                = root;
    }

    public async IAsyncEnumerable<ChangeItem> Create(int deviceId, dralaria.boilerplate.data.model.Timezone model, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Creating time block. Uid: {uid}", "DeferredTimeblockApi", model.Uid);

        // Links are keyed by controller id, device id and model Uid, so the same Uid can map to
        // different outer ids on different devices.
        var link = await _repository.TimeblockLinkRepository.GetLink(Api.ControllerId, deviceId, model.Uid, token);
        if (link == null)
            link = await UpdateLink(deviceId, model, token);

        // The outer id, not the Uid, is what the device model carries.
        var apiModel = model.ToApiTimezone(link.OuterId);
        yield return AcsApi.CreateTimeBlock(new List<int>(1) { deviceId }, apiModel);

        yield break;
    }

    public async IAsyncEnumerable<ChangeItem> Delete(int deviceId, dralaria.boilerplate.data.model.Timezone model, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Deleting time block. Uid: {uid}", "DeferredTimeblockApi", model.Uid);

        var link = await _repository.TimeblockLinkRepository.GetLink(Api.ControllerId, deviceId, model.Uid, token);
        // With no stored link there is nothing to remove, so the sequence ends empty and no device
        // call is made.
        if (link == null)
            yield break;

        var apiModel = new ApiDelTimeZone(link.OuterId);
        // Goes through the internal Delete, which drops the link record before it builds the
        // delete change.
        yield return await Delete(deviceId, apiModel, token);

        yield break;
    }

    public async IAsyncEnumerable<ChangeItem> Update(int deviceId, dralaria.boilerplate.data.model.Timezone model, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Updating time block. Uid: {uid}", "DeferredTimeblockApi", model.Uid);

        var link = await _repository.TimeblockLinkRepository.GetLink(Api.ControllerId, deviceId, model.Uid, token);
        // Captured before the link may be replaced below, so the choice between create and update
        // reflects whether a link existed before this call.
        var exists = link != null;

        if (link == null)
            link = await UpdateLink(deviceId, model, token);

        var apiModel = model.ToApiTimezone(link.OuterId);
        if (!exists)
            yield return AcsApi.CreateTimeBlock(new List<int>(1) { deviceId }, apiModel);
        else
            yield return AcsApi.UpdateTimeBlock(new List<int>(1) { deviceId }, apiModel);

        yield break;
    }

    public async ValueTask<ChangeItem> DeleteAll(List<int> deviceIds, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Deleting all time blocks", "DeferredTimeblockApi");

        // Device records for these ids are removed from the repository before the delete-all
        // change is built.
        await _repository.DeviceRepository.DeleteDevices(Api.ControllerId, deviceIds, token);
        return AcsApi.DeleteAllTimeBlocks(deviceIds);
    }

    internal async ValueTask<ElsysTimeBlockLink> UpdateLink(int deviceId, dralaria.boilerplate.data.model.Timezone model, CancellationToken token)
    {
        // The repository picks the next free outer id for this controller and device pair.
        var outerId = await _repository.TimeblockLinkRepository.NextOuterId(Api.ControllerId, deviceId, token);
        var link = new ElsysTimeBlockLink()
        {
            InnerId = model.Uid,
            OuterId = outerId
        };

        var device = await _repository.DeviceRepository.GetDevice(Api.ControllerId, deviceId, token);
        // With no stored device, a new device object carrying the controller id and device id is
        // attached. Otherwise the link only points at the existing device's Id.
        if (device == null)
        {
            link.Device = new(Api.ControllerId, deviceId);
        }
        else
            link.DeviceId = device.Id;

        // The link returned by the repository is used, and its OuterId is what callers put into
        // the API model.
        return await _repository.TimeblockLinkRepository.UpdateLink(Api.ControllerId, deviceId, link, token);
    }

    /// <summary>
    /// Does no repository work. The caller must supply an apiModel that already holds the
    /// device-side id.
    /// </summary>
    internal ChangeItem Create(int deviceId, ApiAddTimeZone apiModel, CancellationToken token)
    {
        return AcsApi.CreateTimeBlock(new List<int>(1) { deviceId }, apiModel);
    }

    internal ChangeItem Update(int deviceId, ApiAddTimeZone apiModel, CancellationToken token)
    {
        return AcsApi.UpdateTimeBlock(new List<int>(1) { deviceId }, apiModel);
    }

    internal async ValueTask<ChangeItem> Delete(int deviceId, ApiDelTimeZone apiModel, CancellationToken token)
    {
        // apiModel.Id is the outer id, so the link is looked up by it rather than by the model
        // Uid.
        await _repository.TimeblockLinkRepository.DeleteLink(Api.ControllerId, deviceId, apiModel.Id, token);
        return AcsApi.DeleteTimeBlock(new List<int>(1) { deviceId }, apiModel);
    }
}
