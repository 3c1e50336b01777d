/*
 * Declares the asynchronous calls a driver makes to one Peridect+ device: reads of config,
 * version, MAC, clock, state, limits and mode, and commands for mode, time, outputs, reboot and
 * time sync. Every call takes a CancellationToken, and data-bearing reads wrap their value in
 * ApiResult<T>. The interface is IDisposable, so whoever obtains an instance must dispose it.
 */
using System;
using System.Collections;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using MediatR;

namespace  dralaria.driver.peridect_plus.module.api.interfaces;

public interface IPeridectPlusApi : IDisposable
{
    /// <summary>
    /// Returns only a bool, so a failed check carries no error text or code, unlike the other
    /// calls.
    /// </summary>
    Task<bool> CheckConnection(CancellationToken token);
    
    Task<ApiResult<Config>> GetConfig(CancellationToken token);
        
    Task<ApiResult<string>> GetVersion(CancellationToken token);
        
    Task<ApiResult<PhysicalAddress>> GetMac(CancellationToken token);
        
    Task<ApiResult<DateTime>> GetTime(CancellationToken token);

    Task<ApiResult<PeridectState>> GetState(CancellationToken token);
        
    Task<ApiResult<PeridectState>> GetStateAfter(DateTime date, CancellationToken token);

    Task<ApiResult<PeridectState>> GetStateBefore(DateTime date, CancellationToken token);
    
    Task<ApiResult<Limits>> GetLimits(CancellationToken token);
        
    Task<ApiResult<DeviceMode>> GetMode(CancellationToken token);
        
    /// <summary>
    /// Each mask bit picks one output. Commands with no payload return a plain ApiResult.
    /// </summary>
    Task<ApiResult> SetOutput(BitArray mask, CancellationToken token);

    /// <summary>
    /// Unlike SetTime and ClearOutput, this returns ApiResult&lt;DeviceMode&gt;, so a DeviceMode
    /// value comes back with the outcome.
    /// </summary>
    Task<ApiResult<DeviceMode>> SetMode(DeviceMode mode, CancellationToken token);

    Task<ApiResult> SetTime(DateTime time, CancellationToken token);

    /// <summary>
    /// Takes a BitArray mask of the same shape as SetOutput.
    /// </summary>
    Task<ApiResult> ClearOutput(BitArray mask, CancellationToken token);

    Task<ApiResult> Reboot(CancellationToken token);

    Task<ApiResult<TimeSync>> TimeSync(CancellationToken token);
    
}
