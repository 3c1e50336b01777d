/*
 * Read-only device queries for version, MAC address, clock, limits and mode. MonitoringApi
 * implements it by forwarding each call to the same-named IRestApi method.
 */
using System;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;

namespace dralaria.driver.peridect_plus.module.api.interfaces;

public interface IMonitoringApi: IDisposable
{
    Task<ApiResult<string>> GetVersion(CancellationToken token);
    Task<ApiResult<PhysicalAddress>> GetMac(CancellationToken token);
    Task<ApiResult<DateTime>> GetTime(CancellationToken token);
    Task<ApiResult<Limits>> GetLimits(CancellationToken token);
    Task<ApiResult<DeviceMode>> GetMode(CancellationToken token);
}
