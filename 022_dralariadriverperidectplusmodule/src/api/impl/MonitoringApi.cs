/*
 * Exposes a read-only subset of the device queries: each of the five methods passes its
 * cancellation token to the matching IRestApi call and returns that task unchanged. Results,
 * failure codes and exceptions are therefore exactly those of the REST layer. The stored logger is
 * not used by the shown methods.
 */
using System;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.peridect_plus.module.api.impl;

public sealed class MonitoringApi : IMonitoringApi
{
    private readonly ILogger _logger;
    private readonly IRestApi _restApi;

    #region Constructors -----------------------------------------------------------------------------------------------

    public MonitoringApi(IRestApi restApi, ILogger logger)
    {
        _restApi = restApi;
        _logger = logger;
    }

    #endregion

    #region Supervisors ------------------------------------------------------------------------------------------------

    public Task<ApiResult<string>> GetVersion(CancellationToken token)
    {
        return _restApi.GetVersion(token);
    }

    public Task<ApiResult<PhysicalAddress>> GetMac(CancellationToken token)
    {
        return _restApi.GetMac(token);
    }

    public Task<ApiResult<DateTime>> GetTime(CancellationToken token)
    {
        return _restApi.GetTime(token);
    }

    public Task<ApiResult<Limits>> GetLimits(CancellationToken token)
    {
        return _restApi.GetLimits(token);
    }

    public Task<ApiResult<DeviceMode>> GetMode(CancellationToken token)
    {
        return _restApi.GetMode(token);
    }

    #endregion

    /// <summary>
    /// Releases nothing: the IRestApi passed to the constructor is not disposed here, so whoever
    /// created it must dispose it.
    /// </summary>
    public void Dispose()
    {
    }
}
