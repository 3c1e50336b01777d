/*
 * Sends access levels to the controller's devices and keeps the local link records in step with
 * them. Create and Update both gather the level's timezones for one device's readers, reuse stored
 * timeblock links or create new ones, and build one level listing a timeblock and reader pair for
 * each reader under each timezone. The level is sent before any newly linked timezones, and any
 * failed device call ends the method with a failed result. Delete and DeleteAll remove levels on
 * the devices first and drop local records only after the device call succeeds. The controller API
 * object is fetched from the root node on first use and then reused.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.extensions;
using dralaria.driver.elsys.module.service;
using dralaria.driver.elsys.module.service.db;
using dralaria.lib.driver.abstraction;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;

namespace dralaria.driver.elsys.module.api;

using dralaria.driver.elsys.module.api.extensions;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using api_models;
using extensions;

internal class AccessLevelApi
{
    private readonly RootNode<ElsysApi> _root;
    private readonly IElsysApiFactory _apiFactory;
    private readonly IElsysRepository _repository;
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;

    private ElsysApi? _api;

    /// <summary>
    /// Resolved once from the root node and cached, so every ControllerId used below comes from the
    /// same object.
    /// </summary>
    protected ElsysApi Api => _api ??= _root.GetApi();

    public AccessLevelApi(
        ILogger logger,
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

    #region Create

    /// <summary>
    /// A new level link and outer id are always allocated here, with no check for an existing link.
    /// Update is the path that reuses a stored link.
    /// </summary>
    public async ValueTask<ApiResult<ElsysAccessLevelLink>> Create(CancellationToken token, IUnit device, Level model)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Creating access level. Uid: {uid}", nameof(AccessLevelApi), model.Uid);

        var deviceId = device.GetSdkId();
        var timeblockApi = await _apiFactory.GetTimeBlockApi(_root, token);
        bool isEverywhere = model.IsEverywhere();

        var readerUnits = device.GetReaders().ToList();

        #region Link timezones

        // The join keeps only access points whose Uid matches one of this device's readers and
        // takes that point's timezone. DistinctBy then keeps each timezone once. For example, two
        // matching points that share timezone T give [T]. An everywhere level uses only
        // Timezone.Always. If no point matches, the list is empty and the level is sent with no
        // readers.
        var timezones = !isEverywhere
            ? model.AccessPoints
            .Join(readerUnits, x => x.Uid, y => y.Uid, (x, y) => x.Timezone)
            .DistinctBy(x => x.Uid)
            .ToList()
            : new List<Timezone>(1) { Timezone.Always };

        var addTimezones = new List<ApiAddTimeZone>();
        var apiLevelReaders = new List<ApiLevelReader>();

        foreach (var timezone in timezones)
        {
            // A stored link means the timezone is treated as already present on the device, so it
            // is not added to addTimezones and is not sent again.
            var link = await _repository.TimeblockLinkRepository.GetLink(Api.ControllerId, deviceId, timezone.Uid, token);

            if (link == null)
            {
                link = await timeblockApi.CreateLink(deviceId, timezone, token);

                var apiTimeZone = timezone.ToApiTimezone(link.OuterId);
                addTimezones.Add(apiTimeZone);
            }

            // Every reader of the device is paired with each timezone, not only the reader of the
            // matching access point. For example, 2 timezones and 3 readers give 6 entries.
            foreach (var unit in readerUnits)
            {
                var readerId = unit.GetSdkId();
                var apiReader = new ApiLevelReader(link.OuterId, readerId);
                apiLevelReaders.Add(apiReader);
            }
        }

        #endregion

        // The link is stored before the device call. If the level call fails, the Create helper
        // deletes the link again.
        var accessLevelLink = await CreateLink(deviceId, model, token);

        var apiAccessLevel = new ApiAddLevel(accessLevelLink.OuterId, isEverywhere, apiLevelReaders.ToArray());

        var createLevelResult = await Create(token, deviceId, apiAccessLevel);

        if (!createLevelResult.IsSuccess)
        {
            _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to cteate access level. Uid: {uid}", nameof(AccessLevelApi), model.Uid);
            return ApiResult<ElsysAccessLevelLink>.Fail(createLevelResult.Error!);
        }

        // Timezones go to the device only after the level succeeds. If one fails, the level and
        // its stored link stay in place.
        foreach (var apiTimeZone in addTimezones)
        {
            var createTimezoneResult = await timeblockApi.Create(token, deviceId, apiTimeZone);

            if (!createTimezoneResult.IsSuccess)
            {
                return ApiResult<ElsysAccessLevelLink>.Fail(createTimezoneResult.Error!);
            }
        }

        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Access level created. Uid: {uid}", nameof(AccessLevelApi), model.Uid);
        return ApiResult<ElsysAccessLevelLink>.Success(accessLevelLink);
    }

    #endregion

    #region Delete

    public async ValueTask<ApiResult> Delete(CancellationToken token, Level model)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Deleting access level. Uid: {uid}", nameof(AccessLevelApi), model.Uid);

        // An everywhere level is removed from all ACS devices. Otherwise it is removed only from
        // the devices the root node associates with this level.
        var deviceIds = model.IsEverywhere()
            ? _root.GetAcsDevices().GetSdkIds()
            : _root.GetAcsDevicesByLevel(model).GetSdkIds();

        foreach (var deviceId in deviceIds)
        {
            var accessLevelLink = await _repository.AccessLevelLinkRepository.GetLink(Api.ControllerId, deviceId, model.Uid, token);

            // Devices with no stored link for this level are skipped, so no device call is made
            // for them.
            if (accessLevelLink != null)
            {
                var apiAccessLevel = new ApiDelLevel(accessLevelLink.OuterId);

                var deleteLevelResult = await Delete(token, deviceId, apiAccessLevel);

                if (!deleteLevelResult.IsSuccess)
                {
                    _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to delete access level. Uid: {uid}", nameof(AccessLevelApi), model.Uid);
                    // The first failure stops the loop. Devices handled earlier in the loop have
                    // already lost the level and its link.
                    return ApiResult.Fail(deleteLevelResult.Error!);
                }
            }
        }

        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Access level deleted. Uid: {uid}", nameof(AccessLevelApi), model.Uid);
        return ApiResult.Success();
    }

    #endregion

    #region Update

    public async ValueTask<ApiResult> Update(CancellationToken token, IUnit device, Level model)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Updating access level. Uid: {uid}", nameof(AccessLevelApi), model.Uid);

        var deviceId = device.GetSdkId();
        var timeblockApi = await _apiFactory.GetTimeBlockApi(_root, token);
        bool isEverywhere = model.IsEverywhere();

        var readerUnits = device.GetReaders().ToList();

        #region Link timezones

        // As in Create, each timezone is kept once, so a timezone shared by several access points
        // is looked up and its readers are listed only once.
        var timezones = !isEverywhere
            ? model.AccessPoints
            .Join(readerUnits, x => x.Uid, y => y.Uid, (x,y) => x.Timezone)
            .DistinctBy(x => x.Uid)
            .ToList()
            : new List<Timezone>(1) { Timezone.Always };

        var addTimezones = new List<ApiAddTimeZone>();
        var apiLevelReaders = new List<ApiLevelReader>();

        foreach (var timezone in timezones)
        {
            var link = await _repository.TimeblockLinkRepository.GetLink(Api.ControllerId, deviceId, timezone.Uid, token);

            if (link == null)
            {
                link = await timeblockApi.CreateLink(deviceId, timezone, token);

                var apiTimeZone = timezone.ToApiTimezone(link.OuterId);
                addTimezones.Add(apiTimeZone);
            }
                
            foreach (var unit in readerUnits)
            {
                var readerId = unit.GetSdkId();
                var apiReader = new ApiLevelReader(link.OuterId, readerId);
                apiLevelReaders.Add(apiReader);
            }
        }

        #endregion

        // The presence of a stored link decides between creating and updating the level.
        // isCreating is taken before the assignment below, which makes the variable non-null
        // either way.
        var accessLevelLink = await _repository.AccessLevelLinkRepository.GetLink(Api.ControllerId, deviceId, model.Uid, token);
        var isCreating = accessLevelLink == null;

        if (accessLevelLink == null)
        {
            accessLevelLink = await CreateLink(deviceId, model, token);
        }

        var apiAccessLevel = new ApiAddLevel(accessLevelLink.OuterId, isEverywhere, apiLevelReaders.ToArray());

        if (isCreating)
        {
            var createLevelResult = await Create(token, deviceId, apiAccessLevel);

            if (!createLevelResult.IsSuccess)
            {
                _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to create access level. Uid: {uid}", nameof(AccessLevelApi), model.Uid);
                return ApiResult.Fail(createLevelResult.Error!);
            }
        }
        else
        {
            // The update targets only this device, even though the helper accepts a list.
            var updateLevelResult = await Update(token, [deviceId], apiAccessLevel);

            if (!updateLevelResult.IsSuccess)
            {
                _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to update access level. Uid: {uid}", nameof(AccessLevelApi), model.Uid);
                return ApiResult.Fail(updateLevelResult.Error!);
            }
        }

        // As in Create, new timezones are sent after the level call, and a failure here returns
        // without undoing the level.
        foreach(var apiTimeZone in addTimezones)
        {
            var createTimezoneResult = await timeblockApi.Create(token, deviceId, apiTimeZone);

            if(!createTimezoneResult.IsSuccess)
            {
                return ApiResult.Fail(createTimezoneResult.Error!);
            }
        }

        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Access level updated. Uid: {uid}", nameof(AccessLevelApi), model.Uid);
        return ApiResult.Success();
    }

    #endregion

    /// <summary>
    /// Levels are cleared on the devices first. The local device records for these ids are deleted
    /// only if that call succeeds, so a failure leaves the repository untouched.
    /// </summary>
    public async ValueTask<ApiResult> DeleteAll(List<int> deviceIds, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Deleting all access levels", nameof(AccessLevelApi));

        var result = await Api.DeleteAllAccessLevels(token, deviceIds);

        if(!result.IsSuccess)
        {
            _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to delete all access levels", nameof(AccessLevelApi));
            return ApiResult.Fail(result.Error!);
        }

        await _repository
            .DeviceRepository
            .DeleteDevices(Api.ControllerId, deviceIds, token);

        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] All access levels deleted", nameof(AccessLevelApi));
        return ApiResult.Success();
    }

    /// <summary>
    /// Takes the next outer id for this controller and device, then attaches either the stored
    /// device's Id or a new ElsysDevice object when no record exists. The link returned by
    /// UpdateLink is the one passed back, and callers build the level from its OuterId.
    /// </summary>
    internal async ValueTask<ElsysAccessLevelLink> CreateLink(int deviceId, Level model, CancellationToken token)
    {
        var outerId = await _repository.AccessLevelLinkRepository.NextOuterId(Api.ControllerId, deviceId, token);

        var link = new ElsysAccessLevelLink() { InnerId = model.Uid, OuterId = outerId };

        var accessDevice = await _repository.DeviceRepository.GetDevice(Api.ControllerId, deviceId, token);

        if(accessDevice == null)
        {
            link.Device = new ElsysDevice(Api.ControllerId, deviceId);
        }
        else
        {
            link.DeviceId = accessDevice.Id;
        }

        link = await _repository.AccessLevelLinkRepository.UpdateLink(Api.ControllerId, deviceId, link, token);

        return link;
    }

    /// <summary>
    /// On failure, the stored link for this device and apiModel.Id is deleted, so a rejected create
    /// leaves no local link behind.
    /// </summary>
    internal async ValueTask<ApiResult> Create(
        CancellationToken token,
        int deviceId,
        ApiAddLevel apiModel)
    {
        var result = await Api.CreateAccessLevel(token, [deviceId],  [apiModel]);

        if (!result.IsSuccess)
        {
            await _repository.AccessLevelLinkRepository.DeleteLink(Api.ControllerId, deviceId, apiModel.Id, token);
            return ApiResult.Fail(result.Error!);
        }

        return ApiResult.Success();
    }

    /// <summary>
    /// Only the device call is made. Links are neither read nor changed here.
    /// </summary>
    internal async ValueTask<ApiResult> Update(
        CancellationToken token, 
        List<int>	 deviceIds, 
        ApiAddLevel apiModel)
    {
        var result = await Api.UpdateAccessLevel(token, deviceIds, [apiModel]);

        if (!result.IsSuccess)
        {
            return ApiResult.Fail(result.Error!);
        }

        return ApiResult.Success();
    }

    /// <summary>
    /// The local link is deleted only after the device confirms the removal, so a failed call keeps
    /// the link for a later retry.
    /// </summary>
    internal async ValueTask<ApiResult> Delete(CancellationToken token,
        int deviceId,
        ApiDelLevel apiModel)
    {
        var result = await Api.DeleteAccessLevel(token, [deviceId], [apiModel]);

        if (!result.IsSuccess)
        {
            return ApiResult.Fail(result.Error!);
        }

        await _repository.AccessLevelLinkRepository.DeleteLink(Api.ControllerId, deviceId, apiModel.Id, token);

        return ApiResult.Success();
    }
}
