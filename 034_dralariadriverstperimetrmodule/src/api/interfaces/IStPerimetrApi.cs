/*
 * Disposable driver API: Process takes connection settings and streams untyped objects under a
 * cancellation token, while the other calls read configuration, sync time, arm or disarm, and
 * clear alarms.
 */
using dralaria.driver.st_perimetr.module.api.models;

namespace dralaria.driver.st_perimetr.module.api.interfaces;

public interface IStPerimetrApi : IDisposable
{
    IAsyncEnumerable<object> Process(ConnectionSettings connectionSettings, CancellationToken token);
    Task<St_PerimetrConfiguration> GetConfiguration(CancellationToken token);
    ValueTask<ApiResult> SyncTime(CancellationToken token);
    /// <summary>
    /// Number and channelId pick a single target; the AllSensors variants take an array of device
    /// ids instead.
    /// </summary>
    ValueTask<ApiResult> Disarm(ushort number, ushort channelId, CancellationToken token);
    ValueTask<ApiResult> Arm(ushort number, ushort channelId, CancellationToken token);
    ValueTask<ApiResult> DisarmAllSensors(ushort[] deviceIds, CancellationToken token);
    ValueTask<ApiResult> ArmAllSensors(ushort[] deviceIds, CancellationToken token);
    ValueTask<ApiResult> ClearAlarm(ushort number, CancellationToken token);
}
