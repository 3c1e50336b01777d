/*
 * Creates, updates or deletes a person's card on one device at once, or clears all cards from it.
 * Each method builds a single IntentChange from the Person through IntentAcsApi and submits it
 * with the inherited Execute. It logs the outcome and returns the mediator's response as is. A
 * failure is logged at error level and not turned into an exception.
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

internal class ImmediateCardApi : ImmediateApi, IImmediateCardApi
{
    public ImmediateCardApi(ILogger logger, IntentAcsApi intentAcsApi, IServiceProvider serviceProvider, RootNode<ElsysApi> root) : base(logger, intentAcsApi, serviceProvider, root) { }
    
    public async ValueTask<SubmitChangesResponse> CreateCard(IUnit device, Person person, CancellationToken token)
    {
        // Read ahead of the submit so both log branches can name the device.
        var deviceId = device.GetSdkId();
        var change = IntentAcsApi.CreateCard(device, person, token);
        
        // The result is returned on both branches, so a caller gets the same kind of response
        // whether or not the card was written.
        var result = await Execute(change, token);
        if (result.ApiResult.IsSuccess)
        {
            // Entries carry the person's Uid, which is what identifies the record in the log.
            Logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Card created. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, person.Uid);
        }
        else
        {
            Logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to create card. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, person.Uid);
        }

        return result;
    }

    public async ValueTask<SubmitChangesResponse> UpdateCard(IUnit device, Person person, CancellationToken token)
    {
        var deviceId = device.GetSdkId();
        var change = IntentAcsApi.UpdateCard(device, person, token);
        
        var result = await Execute(change, token);
        if (result.ApiResult.IsSuccess)
        {
            Logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Card updated. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, person.Uid);
        }
        else
        {
            Logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to update card. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, person.Uid);
        }

        return result;
    }

    public async ValueTask<SubmitChangesResponse> DeleteCard(IUnit device, Person person, CancellationToken token)
    {
        var deviceId = device.GetSdkId();
        // Deleting one card still sends the whole Person in the change, in the same entry shape as
        // create and update.
        var change = IntentAcsApi.DeleteCard(device, person, token);

        var result = await Execute(change, token);
        if (result.ApiResult.IsSuccess)
        {
            Logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Card deleted. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, person.Uid);
        }
        else
        {
            Logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to delete card. DeviceId: {deviceId}. Uid: {uid}", nameof(ImmediateApi), deviceId, person.Uid);
        }

        return result;
    }

    public async ValueTask<SubmitChangesResponse> DeleteAllCards(IUnit device, CancellationToken token)
    {
        var deviceId = device.GetSdkId();
        // The change has an empty entry, since the DelAllCards action alone covers every card on
        // the device.
        var change = IntentAcsApi.DeleteAllCards(device, token);

        var result = await Execute(change, token);
        if (result.ApiResult.IsSuccess)
        {
            Logger.LogDebug(DriverConstants.LOG_ID, "[{service}] All cards deleted. DeviceId: {deviceId}", nameof(ImmediateApi), deviceId);
        }
        else
        {
            Logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to delete all cards. DeviceId: {deviceId}", nameof(ImmediateApi), deviceId);
        }

        return result;
    }
}
