/*
 * Contract for running the BACnet server, raising ServerStarted once started, and setting up
 * binary inputs and their online state.
 */
using dralaria.driver.bacnet_server.module.api.models;

namespace dralaria.driver.bacnet_server.module.api.interfaces
{
    public interface IBacnetServerApi : IDisposable
    {
        ValueTask RunAsync(CancellationToken token);
        Task InitializeBinaryInputs(int count);

        event Func<CancellationToken, Task>? ServerStarted;

        Task<ApiResult> SetBinaryInputOnline(int instance);
        Task<ApiResult> SetBinaryInputOffline(int instance);
    }
}
