/*
 * Lists the device commands: setting and clearing output bits by mask, changing mode, setting the
 * clock, rebooting and reading time-sync data. IRestApi declares the same six signatures, and
 * RestApi implements them.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;

namespace dralaria.driver.peridect_plus.module.api.interfaces;

public interface ICommandApi : IDisposable
{
    Task<ApiResult> SetOutput(BitArray mask, CancellationToken token);
    Task<ApiResult<DeviceMode>> SetMode(DeviceMode mode, CancellationToken token);
    Task<ApiResult> SetTime(DateTime time, CancellationToken token);
    Task<ApiResult> ClearOutput(BitArray mask, CancellationToken token);
    Task<ApiResult> Reboot(CancellationToken token);
    Task<ApiResult<TimeSync>> TimeSync(CancellationToken token);
}
