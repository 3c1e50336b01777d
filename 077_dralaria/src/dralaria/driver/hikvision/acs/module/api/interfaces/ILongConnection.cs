/*
 * Sends a raw unmanaged buffer with its size and data type and streams back SDK callbacks. Being
 * IDisposable, it is for callers to dispose.
 */
using dralaria.driver.hikvision.acs.module.api.models;
using HikSDKWrapper;

namespace dralaria.driver.hikvision.acs.module.api.interfaces;

internal interface ILongConnection : IDisposable
{
    IAsyncEnumerable<SdkCallback> SendAndWaitCallback(nint inBuffer, uint inBufferSize, LongCfgSendDataTypesEnum dataType, CancellationToken token);
}
