/*
 * Sends a JSON-serialized request over an SDK long connection opened for an ISAPI URL, and streams
 * back the callbacks that the connection delivers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Threading;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.lib.driver.utility;
using HikSDKWrapper;

namespace dralaria.driver.hikvision.acs.module.api;

internal class ISAPILongConnection<TIn> : LongConnection, IISAPILongConnection<TIn>
{
    /// <summary>
    /// The URL is copied into unmanaged ANSI memory, and its character count is passed as the
    /// length.
    /// </summary>
    public ISAPILongConnection(int userId, uint dwCommand, string url)
        : base(userId, dwCommand, Marshal.StringToHGlobalAnsi(url), (uint)url.Length)
    {
    }

    /// <summary>
    /// Nothing runs until the caller starts enumerating; then the body is sent once, and each
    /// callback from the channel is yielded until the channel completes or the token is cancelled.
    /// </summary>
    public async IAsyncEnumerable<SdkCallback> SendAndWaitCallback(TIn data, [EnumeratorCancellation] CancellationToken token)
    {
        var jsonStr = JsonSerializer.Serialize(data);
        var bodyBuffer = Encoding.UTF8.GetBytes(jsonStr);
        var sendBufferPtr = MarshalUtils.GetBinaryDataPtr(bodyBuffer);
        // In an async iterator this scope spans the whole enumeration, so the send buffer is freed
        // only when the stream ends or the enumerator is disposed.
        using var _ = Defer.Make(() => Marshal.FreeHGlobal(sendBufferPtr));

        HikSDK.NET_DVR_SendRemoteConfig(_operationHandle, LongCfgSendDataTypesEnum.ENUM_SEND_JSON_DATA, sendBufferPtr, (uint)bodyBuffer.Length);
        await foreach (var callback in _callbackChannel.Reader.ReadAllAsync(token))
            yield return callback;
    }

    public override void Dispose()
    {
        base.Dispose();
        Marshal.FreeHGlobal(_pInBuffer);
    }
}
