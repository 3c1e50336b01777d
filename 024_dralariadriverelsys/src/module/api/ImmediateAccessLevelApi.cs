/*
 * Sends access-level changes to a single device straight away and reports the outcome. Each public
 * method asks IntentAcsApi for one IntentChange that carries the level and an action. It hands
 * that change to the inherited Execute, which submits it through the mediator pipeline, then logs
 * success at debug level or failure at error level. The response is returned unchanged. No state
 * is kept between calls, and a failed response is returned rather than thrown.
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

internal class ImmediateAccessLevelApi : ImmediateApi, IImmediateAccessLevelApi
{
    public ImmediateAccessLevelApi(ILogger logger, IntentAcsApi intentAcsApi, IServiceProvider serviceProvider, RootNode<ElsysApi> root) : base(logger, intentAcsApi, serviceProvider, root) { }
    
    public async ValueTask<SubmitChangesResponse> CreateAccessLevel(IUnit device, Level model, CancellationToken token)
    {
        // The SDK id is read only for the log entries, since the change itself carries the whole
        // device.
        var deviceId = device.GetSdkId();
        var change = IntentAcsApi.CreateAccessLevel(device, model, token);
        
        // Success is judged from ApiResult.IsSuccess, and a failed submission still returns its
        // response, so callers must check it themselves. Exceptions from Execute are not caught
        // here.
        var result = await Execute(change, token);
        if (result.ApiResult.IsSuccess)
        {
            // The service tag is the base class name, so entries from every immediate API share
            // the same tag.
            Logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Access level created. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, model.Uid);
        }
        else
        {
            Logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to cteate access level. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, model.Uid);
        }

        return result;
    }

    public async ValueTask<SubmitChangesResponse> DeleteAccessLevel(IUnit device, Level model, CancellationToken token)
    {
        var deviceId = device.GetSdkId();
        var change = IntentAcsApi.DeleteAccessLevel(device, model, token);

        var result = await Execute(change, token);
        if (result.ApiResult.IsSuccess)
        {
            Logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Access level deleted. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, model.Uid);
        }
        else
        {
            Logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to delete access level. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, model.Uid);
        }

        return result;
    }

    public async ValueTask<SubmitChangesResponse> UpdateAccessLevel(IUnit device, Level model, CancellationToken token)
    {
        var deviceId = device.GetSdkId();
        var change = IntentAcsApi.UpdateAccessLevel(device, model, token);
        
        var result = await Execute(change, token);
        if (result.ApiResult.IsSuccess)
        {
            Logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Access level updated. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, model.Uid);
        }
        else
        {
            Logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to update access level. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, model.Uid);
        }

        return result;
    }

    public async ValueTask<SubmitChangesResponse> DeleteAllAccessLevels(IUnit device, CancellationToken token)
    {
        var deviceId = device.GetSdkId();
        // No level is passed, so the change has an empty entry and the DelAllAL action alone marks
        // it as clearing every access level on the device.
        var change = IntentAcsApi.DeleteAllAccessLevels(device, token);

        var result = await Execute(change, token);
        if (result.ApiResult.IsSuccess)
        {
            Logger.LogDebug(DriverConstants.LOG_ID, "[{service}] All access levels deleted. DeviceId: {deviceId}", nameof(ImmediateApi), deviceId);
        }
        else
        {
            Logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to delete all access levels. DeviceId: {deviceId}", nameof(ImmediateApi), deviceId);
        }
        return result;
    }
}
