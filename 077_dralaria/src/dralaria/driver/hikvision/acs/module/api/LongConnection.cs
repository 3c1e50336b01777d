/*
 * Wraps one SDK remote-configuration session. Start opens it with a command and an input buffer.
 * Every reply the SDK delivers to the callback is queued in an unbounded channel, and
 * SendAndWaitCallback sends data and returns a stream over that queue. Start must succeed before
 * any send, since the handle starts at -1.
 */
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.api.models;
using HikSDKWrapper;

namespace dralaria.driver.hikvision.acs.module.api;

internal class LongConnection : ILongConnection, IDisposable
{
    private readonly int _userId;
    private readonly uint _dwCommand;
    /// <summary>
    /// The input buffer belongs to the caller; this class never frees it.
    /// </summary>
    protected readonly IntPtr _pInBuffer;
    private readonly uint _dwInBufferLen;
    private readonly HikSDK.fRemoteConfigCallback _callback;
    /// <summary>
    /// Holds all pending replies until the readers consume them.
    /// </summary>
    protected readonly Channel<SdkCallback> _callbackChannel = Channel.CreateUnbounded<SdkCallback>();
    protected int _operationHandle = -1;

    public LongConnection(int userId, uint dwCommand, IntPtr pInBuffer, uint dwInBufferLen)
    {
        _userId = userId;
        _dwCommand = dwCommand;
        _pInBuffer = pInBuffer;
        _dwInBufferLen = dwInBufferLen;
        // Stored in a field so the delegate outlives the native registration made in Start.
        _callback = callback;
    }
    public bool Start()
    {
        _operationHandle = HikSDK.NET_DVR_StartRemoteConfig(_userId, _dwCommand,_pInBuffer, _dwInBufferLen, _callback, IntPtr.Zero);
        return _operationHandle != -1;
    }

    public IAsyncEnumerable<SdkCallback> SendAndWaitCallback(IntPtr inBuffer, uint inBufferSize, LongCfgSendDataTypesEnum dataType, CancellationToken token) 
    {
        HikSDK.NET_DVR_SendRemoteConfig(_operationHandle, dataType, inBuffer, inBufferSize);
        // The reader is shared, so replies left over from an earlier send are read by the next
        // enumeration. Nothing in this class completes the writer, so the stream ends only when
        // the token is cancelled.
        return _callbackChannel.Reader.ReadAllAsync(token);
    }

    public virtual void Dispose()
    { if (_operationHandle != -1)
          HikSDK.NET_DVR_StopRemoteConfig(_operationHandle);
    }

    private void callback(NetSDKCallbackTypesEnum dwType, IntPtr lpBuffer, uint dwBufLen, IntPtr pUserData)
    {
        SdkCallback callback = new(dwType, lpBuffer, dwBufLen, pUserData);
        // TryWrite on an unbounded channel does not block the calling thread.
        _callbackChannel.Writer.TryWrite(callback);
    }
}
