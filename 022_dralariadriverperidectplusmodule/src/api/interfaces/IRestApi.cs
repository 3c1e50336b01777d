/*
 * The full device contract: the monitoring queries, three state reads and the commands of
 * ICommandApi, all cancellable and all returning ApiResult. RestApi implements it over HTTP, and
 * disposing RestApi disposes its HttpClient.
 */
using System;
using System.Collections;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;

namespace dralaria.driver.peridect_plus.module.api.interfaces;

public interface IRestApi: IDisposable
{
    Task<ApiResult<string>> GetVersion(CancellationToken token);
    Task<ApiResult<PhysicalAddress>> GetMac(CancellationToken token);
    Task<ApiResult<DateTime>> GetTime(CancellationToken token);
    /// <summary>
    /// In RestApi, a 304 reply here falls back to GetStateBefore with the current local time.
    /// </summary>
    Task<ApiResult<PeridectState>> GetState(CancellationToken token);
    /// <summary>
    /// RestApi sends the date for both GetStateAfter and GetStateBefore as a Unix timestamp.
    /// </summary>
    Task<ApiResult<PeridectState>> GetStateAfter(DateTime date, CancellationToken token);
    Task<ApiResult<PeridectState>> GetStateBefore(DateTime date, CancellationToken token);
    Task<ApiResult<Limits>> GetLimits(CancellationToken token);
    Task<ApiResult<DeviceMode>> GetMode(CancellationToken token);
    Task<ApiResult> SetOutput(BitArray mask, CancellationToken token);
    Task<ApiResult<DeviceMode>> SetMode(DeviceMode mode, CancellationToken token);
    Task<ApiResult> SetTime(DateTime time, CancellationToken token);
    Task<ApiResult> ClearOutput(BitArray mask, CancellationToken token);
    Task<ApiResult> Reboot(CancellationToken token);
    Task<ApiResult<TimeSync>> TimeSync(CancellationToken token);
}
