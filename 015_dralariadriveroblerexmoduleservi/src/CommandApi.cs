using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using dralaria.driver.oblerex.module.services.api.models;
using dralaria.driver.oblerex.module.utils;
using dralaria.driver.oblerex.module.interfaces;
using dralaria.driver.oblerex.module.services.api.interfaces;
using dralaria.driver.oblerex.module.consts;

namespace dralaria.driver.oblerex.module.services.api;

/// <summary>
/// Реализация взаимодействия с командным API SprvsrPlus.
/// </summary>
/// <remarks>
/// Конструктор.
/// </remarks>
/// <param name="logger">Журнал.</param>
/// <param name="api">Реализация взаимодействия с API SprvsrPlus.</param>
internal class CommandApi(ILogger logger, ISprvsrPlusApi api) : ICommandApi
{
    #region Fields

    /// <summary>
    /// The logger and the service client are supplied by the caller; Dispose releases neither of
    /// them, so their lifetime stays with whoever created them.
    /// </summary>
    private readonly ILogger _logger = logger;

    private readonly ISprvsrPlusApi _api = api;

    #endregion
    #region ICommandApi implementation
    /// <summary>
    /// Сброс.
    /// </summary>
    /// <param name="panel">Прибор.</param>
    /// <param name="token">Токен отмены задачи.</param>
    public async ValueTask<ApiResult> Reset(IPanel panel, CancellationToken token)
    {
        // Panel commands are addressed by the pair of network address and panel address, so both
        // getters must identify the same panel the operator chose.
        var request = new PanelRequestData(panel.GetNetworkAddress(), panel.GetAddress());
        // The request object is passed as a structured log argument, so its text in the log
        // depends on how PanelRequestData formats itself.
        _logger.LogDebug(DriverConsts.LogId, "{0}: Reset. Data: {1}", nameof(CommandApi), request);
        // The result from the supervisory service is returned unchanged; this class neither
        // retries nor inspects it, and the token is handed on so cancellation reaches the request.
        return await _api.Reset(request, token);
    }

    /// <summary>
    /// Отключение звука.
    /// </summary>
    /// <param name="panel">Прибор.</param>
    /// <param name="token">Токен отмены задачи.</param>
    public async ValueTask<ApiResult> SilenceBuzzer(IPanel panel, CancellationToken token)
    {
        var request = new PanelRequestData(panel.GetNetworkAddress(), panel.GetAddress());
        _logger.LogDebug(DriverConsts.LogId, "{0}: Silence buzzer. Data: {1}", nameof(CommandApi), request);
        return await _api.SilenceBuzzer(request, token);
    }

    /// <summary>
    /// Отключение сигнализации.
    /// </summary>
    /// <param name="panel">Прибор.</param>
    /// <param name="token">Токен отмены задачи.</param>
    public async ValueTask<ApiResult> SilenceAlarm(IPanel panel, CancellationToken token)
    {
        var request = new PanelRequestData(panel.GetNetworkAddress(), panel.GetAddress());
        _logger.LogDebug(DriverConsts.LogId, "{0}: Silence alarm. Data: {1}", nameof(CommandApi), request);
        return await _api.SilenceAlarm(request, token);
    }

    /// <summary>
    /// Включение сигнализации.
    /// </summary>
    /// <param name="panel">Прибор.</param>
    /// <param name="token">Токен отмены задачи.</param>
    public async ValueTask<ApiResult> SendAlarm(IPanel panel, CancellationToken token)
    {
        var request = new PanelRequestData(panel.GetNetworkAddress(), panel.GetAddress());
        _logger.LogDebug(DriverConsts.LogId, "{0}: Alarm. Data: {1}", nameof(CommandApi), request);
        // The interface name SendAlarm maps onto the service call Alarm; the log text uses the
        // service-side wording.
        return await _api.Alarm(request, token);
    }

    /// <summary>
    /// Включение эвакуации.
    /// </summary>
    /// <param name="panel">Прибор.</param>
    /// <param name="token">Токен отмены задачи.</param>
    public async ValueTask<ApiResult> SendEvacuation(IPanel panel, CancellationToken token)
    {
        var request = new PanelRequestData(panel.GetNetworkAddress(), panel.GetAddress());
        _logger.LogDebug(DriverConsts.LogId, "{0}: Evacuation. Data: {1}", nameof(CommandApi), request);
        // As with alarm triggering, SendEvacuation maps onto the service call Evacuation.
        return await _api.Evacuation(request, token);
    }

    /// <summary>
    /// Активировать выход.
    /// </summary>
    /// <param name="device">Устройство.</param>
    /// <param name="token">Токен отмены задачи.</param>
    public async ValueTask<ApiResult> OutputActivation(IDevice device, CancellationToken token)
    {
        var request = new DeviceRequestData(device.GetId());
        _logger.LogDebug(DriverConsts.LogId, "{0}: Output activation. Data: {1}", nameof(CommandApi), request);
        // Output commands address a device by its identifier alone; unlike the panel commands, no
        // network or panel address is sent.
        return await _api.OutputActivation(request, token);
    }

    /// <summary>
    /// Пассивировать выход.
    /// </summary>
    /// <param name="device">Устройство.</param>
    /// <param name="token">Токен отмены задачи.</param>
    public async ValueTask<ApiResult> OutputPassivation(IDevice device, CancellationToken token)
    {
        var request = new DeviceRequestData(device.GetId());
        _logger.LogDebug(DriverConsts.LogId, "{0}: Output passivation. Data: {1}", nameof(CommandApi), request);
        return await _api.OutputPassivation(request, token);
    }
    #endregion
    #region IDisposable implementation
    /// <summary>
    /// Освобождение ресурсов.
    /// </summary>
    public void Dispose()
    {
    }
    #endregion
}
