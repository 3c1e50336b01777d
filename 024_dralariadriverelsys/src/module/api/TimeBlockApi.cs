/*
 * Pushes time blocks (timezones) to controller devices and records, per controller and device, a
 * link from the model's Uid to the numeric outer id sent to the controller. Public Create, Update
 * and Delete walk the device ids one by one. Each step first reads or creates the link in the
 * repository, then calls the controller through the internal overloads. Those overloads remove the
 * link after a failed add or a successful delete. A failure on one device stops the loop and is
 * returned, and devices handled before it stay in their new state.
 */
using dralaria.lib.driver.abstraction;
using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.extensions;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.extensions;
using dralaria.driver.elsys.module.service.db;
using dralaria.boilerplate.data.model;

using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.api;
internal class TimeBlockApi
{
    private readonly RootNode<ElsysApi> _root;
    private readonly IElsysRepository _repository;
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;
    private ElsysApi _api;

    /// <summary>
    /// The first access pulls the API from the root node and caches it, so ControllerId and all
    /// controller calls go through one instance.
    /// </summary>
    protected ElsysApi Api =>
        _api ??= _root.GetApi();

    public TimeBlockApi(
        ILogger logger,
        IStringLocalizer localizer,
        IElsysRepository repository,
        RootNode<ElsysApi> root)
    {
        _logger = logger;
        _localizer = localizer;
        _repository = repository;
        _root = root;
    }

    public async ValueTask<ApiResult> Create(
        CancellationToken token,
        List<int> deviceIds,
        Timezone model)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Creating time block. Uid: {uid}", nameof(TimeBlockApi), model.Uid);

        // Create link timezone -> outerID
        // foreach device send timezone to this device

        foreach (var deviceId in deviceIds)
        {
            // The link is stored before the controller call, which reserves its outer id as the id
            // sent to the device. If the send fails, the internal Create deletes that link again.
            var link = await CreateLink(deviceId, model, token);
            var apiModel = model.ToApiTimezone(link.OuterId);
            var create = await Create(token, deviceId, apiModel);
            if (!create.IsSuccess)
            {
                _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to create time block. Uid: {uid}", nameof(TimeBlockApi), model.Uid);
                return ApiResult.Fail(create.Error);
            }
        }

        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Time block created. Uid: {uid}", nameof(TimeBlockApi), model.Uid);
        return ApiResult.Success();
    }

    public async ValueTask<ApiResult> Delete(
        CancellationToken token,
        List<int> deviceIds,
        Timezone model)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Deleting time block. Uid: {uid}", nameof(TimeBlockApi), model.Uid);

        foreach (var deviceId in deviceIds)
        {
            // Devices with no stored link for this Uid are skipped, so the method still succeeds
            // when none of them had the time block.
            var link = await _repository.TimeblockLinkRepository.GetLink(Api.ControllerId, deviceId, model.Uid, token);

            if (link != null)
            {
                var apiModel = new ApiDelTimeZone(link.OuterId);
                var delete = await Delete(token, deviceId, apiModel);
                if (!delete.IsSuccess)
                {
                    _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to delete time block. Uid: {uid}", nameof(TimeBlockApi), model.Uid);

                    return ApiResult.Fail(delete.Error);
                }

                _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Time block deleted. Uid: {uid}", nameof(TimeBlockApi), model.Uid);
            }
        }
        return ApiResult.Success();
    }

    public async ValueTask<ApiResult> Update(
        CancellationToken token,
        List<int> deviceIds,
        Timezone model)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Updating time block. Uid: {uid}", nameof(TimeBlockApi), model.Uid);

        foreach (var deviceId in deviceIds)
        {
            var link = await _repository.TimeblockLinkRepository.GetLink(Api.ControllerId, deviceId, model.Uid, token);
            // For example, a device that never received this Uid gets a fresh link and an add
            // call. A device that already has a link gets an update keyed by its existing outer
            // id.
            var isCreating = link == null;

            if (link == null)
                link = await CreateLink(deviceId, model, token);

            var apiModel = model.ToApiTimezone(link.OuterId);

            if (isCreating)
            {
                var createResult = await Create(token, deviceId, apiModel);

                if (!createResult.IsSuccess)
                {
                    _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to create time block. Uid: {uid}", nameof(TimeBlockApi), model.Uid);
                    return ApiResult.Fail(createResult.Error);
                }
            }
            else
            {
                // Sends the update to this one device only, reusing the outer id already stored
                // for it.
                var update = await Update(token, [deviceId], apiModel);
                if (!update.IsSuccess)
                {
                    _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to update time block. Uid: {uid}", nameof(TimeBlockApi), model.Uid);
                    return ApiResult.Fail(update.Error);
                }
            }
        }

        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Time block updated. Uid: {uid}", nameof(TimeBlockApi), model.Uid);
        return ApiResult.Success();
    }

    public async ValueTask<ApiResult> DeleteAll(List<int> deviceIds, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Deleting all time blocks", nameof(TimeBlockApi));

        var delete = await Api.DeleteAllTimeBlocks(token, deviceIds);

        if (!delete.IsSuccess)
        {
            _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to delete all time blocks", nameof(TimeBlockApi));
            return ApiResult.Fail(delete.Error);
        }

        // After the controller confirms, the stored device records for these ids are removed
        // through the device repository.
        await _repository.DeviceRepository.DeleteDevices(Api.ControllerId, deviceIds, token);

        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] All time blocks deleted", nameof(TimeBlockApi));
        return ApiResult.Success();
    }



    /// <summary>
    /// Reserves the next outer id for this controller and device, binds it to the model's Uid, and
    /// saves the link through UpdateLink. The returned link is the stored one, and callers then
    /// send its OuterId. When no device record exists yet, a new ElsysDevice is attached to the
    /// link; otherwise only the existing record's Id is set.
    /// </summary>
    internal async ValueTask<ElsysTimeBlockLink> CreateLink(int deviceId, Timezone model, CancellationToken token)
    {
        var nextOuterId = await _repository.TimeblockLinkRepository.NextOuterId(Api.ControllerId, deviceId, token);

        var link = new ElsysTimeBlockLink
        {
            InnerId = model.Uid,
            OuterId = nextOuterId,
        };

        var linkDevice = await _repository.DeviceRepository.GetDevice(Api.ControllerId, deviceId, token);

        if (linkDevice == null)
        {
            link.Device = new ElsysDevice(Api.ControllerId, deviceId);
        }
        else
        {
            link.DeviceId = linkDevice.Id;
        }

        return await _repository.TimeblockLinkRepository.UpdateLink(Api.ControllerId, deviceId, link, token);
    }

    internal async ValueTask<ApiResult> Create(CancellationToken token, int deviceId, ApiAddTimeZone apiModel)
    {
        var create = await Api.CreateTimeBlock(token, [deviceId], apiModel);

        if (!create.IsSuccess)
        {
            // Rolls back the link reserved by CreateLink, found by the id carried in the API
            // model. This keeps an outer id from staying recorded for a time block the device
            // never accepted.
            await _repository.TimeblockLinkRepository.DeleteLink(Api.ControllerId, deviceId, apiModel.Id, token);
            return ApiResult.Fail(create.Error);
        }

        return ApiResult.Success();
    }


    /// <summary>
    /// Unlike Create and Delete, this makes no repository change on success or on failure, because
    /// the link already exists.
    /// </summary>
    internal async ValueTask<ApiResult> Update(CancellationToken token, List<int> deviceIds, ApiAddTimeZone apiModel)
    {
        var update = await Api.UpdateTimeBlock(token, deviceIds, apiModel);

        if (!update.IsSuccess)
            return ApiResult.Fail(update.Error);

        return ApiResult.Success();
    }

    internal async ValueTask<ApiResult> Delete(CancellationToken token, int deviceId, ApiDelTimeZone apiModel)
    {
        var delete = await Api.DeleteTimeBlock(token, [deviceId], apiModel);

        if (!delete.IsSuccess)
            return ApiResult.Fail(delete.Error);

        // The link is dropped only after the device confirms the delete. On failure it stays, so a
        // later Delete can retry with the same outer id.
        await _repository.TimeblockLinkRepository.DeleteLink(Api.ControllerId, deviceId, apiModel.Id, token);

        return ApiResult.Success();
    }
}
