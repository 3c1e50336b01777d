/*
 * Clears every holiday from one device right away. It builds a single DelAllHolidays change with
 * an empty entry and submits it through the inherited Execute. It then logs the outcome and
 * returns the response whether or not it succeeded.
 */
using dralaria.driver.elsys.module.api.interfaces;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.consumer.pipeline.requests;
using dralaria.driver.elsys.module.extensions;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.api;

internal class ImmediateHolidayApi : ImmediateApi, IImmediateHolidayApi
{
    public ImmediateHolidayApi(ILogger logger, IntentAcsApi intentAcsApi, IServiceProvider serviceProvider, RootNode<ElsysApi> root) : base(logger, intentAcsApi, serviceProvider, root) { }
    
    public async ValueTask<SubmitChangesResponse> DeleteAllHolidays(IUnit device, CancellationToken token)
    {
        var deviceId = device.GetSdkId();
        var change = IntentAcsApi.DeleteAllHolidays(device, token);

        // Unlike DeferredHolidayApi.DeleteAll, this method touches no holiday-link repository
        // itself and only submits the change.
        var result = await Execute(change, token);
        if (result.ApiResult.IsSuccess)
        {
            Logger.LogDebug(DriverConstants.LOG_ID, "[{service}] All holidays deleted. DeviceId: {deviceId}", nameof(ImmediateApi), deviceId);
        }
        else
        {
            Logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to delete all holidays. DeviceId: {deviceId}", nameof(ImmediateApi), deviceId);
        }
        return result;
    }
}
