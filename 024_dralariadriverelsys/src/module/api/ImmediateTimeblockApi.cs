/*
 * Pushes time-block changes for a Timezone to one device immediately: create, update, delete one,
 * or delete all. Each method turns its input into one IntentChange through IntentAcsApi and
 * submits it with the inherited Execute as a one-change batch. It logs debug on success or error
 * on failure. It then hands back the SubmitChangesResponse without throwing on a failed result.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.elsys.module.api.interfaces;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.consumer.pipeline.requests;
using dralaria.driver.elsys.module.extensions;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.api;

internal class ImmediateTimeblockApi : ImmediateApi, IImmediateTimeblockApi
{
    public ImmediateTimeblockApi(ILogger logger, IntentAcsApi intentAcsApi, IServiceProvider serviceProvider, RootNode<ElsysApi> root) : base(logger, intentAcsApi, serviceProvider, root) { }
    
    public async ValueTask<SubmitChangesResponse> CreateTimeBlock(IUnit device, Timezone timezone, CancellationToken token)
    {
        var deviceId = device.GetSdkId();
        // IntentAcsApi places the Timezone in the change entry, paired with the AddTB action. The
        // device id taken above is used only for logging.
        var change = IntentAcsApi.CreateTimeBlock(device, timezone, token);
        
        // Exceptions from the mediator pipeline leave this method without a log entry, because
        // only the returned result is inspected.
        var result = await Execute(change, token);
        if (result.ApiResult.IsSuccess)
        {
            // Log lines name the Timezone's Uid so a time block can be traced across create,
            // update and delete.
            Logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Time block created. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, timezone.Uid);
        }
        else
        {
            Logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to create time block. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, timezone.Uid);
        }

        return result;
    }

    public async ValueTask<SubmitChangesResponse> UpdateTimeBlock(IUnit device, Timezone timezone, CancellationToken token)
    {
        var deviceId = device.GetSdkId();
        var change = IntentAcsApi.UpdateTimeBlock(device, timezone, token);
        
        var result = await Execute(change, token);
        if (result.ApiResult.IsSuccess)
        {
            Logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Time block updated. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, timezone.Uid);
        }
        else
        {
            Logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to update time block. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, timezone.Uid);
        }

        return result;
    }

    public async ValueTask<SubmitChangesResponse> DeleteTimeBlock(IUnit device, Timezone timezone, CancellationToken token)
    {
        var deviceId = device.GetSdkId();
        // Delete carries the full Timezone rather than only its Uid, in the same entry shape as
        // create and update, with DelTB as the action.
        var change = IntentAcsApi.DeleteTimeBlock(device, timezone, token);

        var result = await Execute(change, token);
        if (result.ApiResult.IsSuccess)
        {
            Logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Time block deleted. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, timezone.Uid);
        }
        else
        {
            Logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to delete time block. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, timezone.Uid);
        }

        return result;
    }

    public async ValueTask<SubmitChangesResponse> DeleteAllTimeBlocks(IUnit device, CancellationToken token)
    {
        var deviceId = device.GetSdkId();
        // No Timezone is given, so the entry is default and the DelAllTB action alone names the
        // removal of every time block on the device.
        var change = IntentAcsApi.DeleteAllTimeBlocks(device, token);

        var result = await Execute(change, token);
        if (result.ApiResult.IsSuccess)
        {
            Logger.LogDebug(DriverConstants.LOG_ID, "[{service}] All time blocks deleted. DeviceId: {deviceId}", nameof(ImmediateApi), deviceId);
        }
        else
        {
            Logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to delete all time blocks. DeviceId: {deviceId}", nameof(ImmediateApi), deviceId);
        }

        return result;
    }
}
