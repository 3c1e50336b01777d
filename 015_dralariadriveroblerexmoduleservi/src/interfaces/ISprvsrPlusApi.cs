/*
 * Client interface with a Connect call plus device and panel requests. Device requests take
 * DeviceRequestData and panel requests take PanelRequestData. The two list calls return arrays of
 * response objects wrapped in ApiResult. It extends IDisposable, so whoever owns an instance must
 * dispose it when done.
 */
using System;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.oblerex.module.services.api.models;

namespace dralaria.driver.oblerex.module.services.api.interfaces;

public interface ISprvsrPlusApi : IDisposable
{
    /// <summary>
    /// Connect yields a ClientWebSocket, which is the type that GetEventApi in IOblerexApiFactory
    /// takes.
    /// </summary>
    Task<ApiResult<ClientWebSocket>> Connect(ConnectionSettings settings, CancellationToken token);
    // device
    Task<ApiResult<OblerexDeviceAdvancedResponse[]>> GetDevices(CancellationToken token);
    Task<ApiResult> Focus(DeviceRequestData data, CancellationToken token);
    Task<ApiResult> OutputActivation(DeviceRequestData data, CancellationToken token);
    Task<ApiResult> OutputPassivation(DeviceRequestData data, CancellationToken token);
    /// <summary>
    /// These two queries return a single OblerexDeviceResponse rather than a bare ApiResult.
    /// </summary>
    Task<ApiResult<OblerexDeviceResponse>> GetAnalogueValueRequest(DeviceRequestData data, CancellationToken token);
    Task<ApiResult<OblerexDeviceResponse>> GetDamperStatusInfo(DeviceRequestData data, CancellationToken token);
    // panel
    Task<ApiResult<OblerexPanelResponse[]>> GetPanels(CancellationToken token);
    Task<ApiResult> Reset(PanelRequestData data, CancellationToken token);
    Task<ApiResult> Alarm(PanelRequestData data, CancellationToken token);
    Task<ApiResult> SilenceBuzzer(PanelRequestData data, CancellationToken token);
    Task<ApiResult> SilenceAlarm(PanelRequestData data, CancellationToken token);
    Task<ApiResult> Evacuation(PanelRequestData data, CancellationToken token);
}
