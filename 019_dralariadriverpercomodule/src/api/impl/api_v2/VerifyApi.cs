using System.Collections.Concurrent;
using System.Net;
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.exception;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.api.model;
using dralaria.driver.perco.module.api.model.v2;
using dralaria.driver.perco.module.api.model.v2.config;
using dralaria.driver.perco.module.api.model.v2.journal;
using dralaria.driver.perco.module.api.model.v2.service;
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.lib.driver.transport;

namespace dralaria.driver.perco.module.api.impl.api_v2;

/// <summary>
/// Relays card verification requests from a controller to the host and sends back its allow or deny
/// answer on the same session.
/// </summary>
public class VerifyApi : BaseService, IVerifyApi
{
    private readonly SemaphoreSlim _slim;
    private readonly SemaphoreSlim _timeout;
    private Task? _task;

    private readonly ConcurrentQueue<VerifyID> _evQueue = new();

    public VerifyApi(EndPoint connectionPoint, ITransport<byte[]> transport, ushort sessionId) : base(connectionPoint, transport, sessionId)
    {
        // Both semaphores start at zero, so a waiter blocks until the receive loop releases one
        // request.
        _slim = new SemaphoreSlim(0);
        _timeout = new SemaphoreSlim(0);
    }

    private PercoPacket getPacket(IPercoData<IEnumerable<byte>> data)
    {
        return new PercoPacket(this.SessionId, data);
    }

    public async Task<ApiResult> AllowAccess(VerifyID reqId, CancellationToken token)
    {
        reqId.ReqAllowed = true;
        await this.Transport.Send(this.getPacket(reqId).Serialize().ToArray(), token);
        return default!;
    }

    public async Task<ApiResult> DenyAccess(VerifyID reqId, CancellationToken token)
    {
        reqId.ReqAllowed = false;
        return HandleResult(await PushMessage(getPacket(reqId), token));
    }

    /// <summary>
    /// Receive loop, started once by the first GetVerifyRequest call and kept for every later
    /// caller until the transport fails or is closed. Each 0x0207 message is queued, one waiter is
    /// released, and the message is acknowledged. Other commands and unparsed data are skipped.
    /// </summary>
    private async Task getVerifyId(TypeCard typeCode, byte format, byte type, CancellationToken token)
    {
        do
        {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
            // Each receive gets its own 90-second limit on top of the loop's token. When it
            // expires, Receive is cancelled and the loop starts the next receive.
            cts.CancelAfter(TimeSpan.FromSeconds(90));
            RawData? rawData;
            try
            {
                var received = await this.Transport.Receive(cts.Token);
                // A connection closed by the controller reads zero bytes at once on every receive,
                // so the loop ends here instead of spinning.
                if (received.Length == 0) break;
                rawData = RawData.ParseOne(received);
            }
            catch (OperationCanceledException) when (!token.IsCancellationRequested)
            {
                continue;
            }
            if (rawData == null || rawData.Command != 0x0207) continue;
            _evQueue.Enqueue(VerifyID.Parse(rawData, typeCode, format, type));
            this._slim.Release();
            await this.Transport.Send(new PercoPacket(this.SessionId, new EventData(rawData.Command)).Serialize().ToArray(),
                token);
        } while (!token.IsCancellationRequested);
        // The transport and both semaphores are disposed here, so no call on this instance can use
        // them after the loop ends.
        Transport.Dispose();
        _slim.Dispose();
        _timeout.Dispose();
    }

    private async Task timeout(CancellationToken token)
    {
        if (!await _timeout.WaitAsync(TimeSpan.FromMinutes(2), token))
            throw new ConnectionException("Timeout");
    }

    public async Task<ApiResult<VerifyID>> GetVerifyRequest(TypeCard typeCode, byte format, byte type,
        CancellationToken token)
    {
        // The card type, format and type from the first call are the ones kept for every later
        // request. The loop serves every caller, so no one caller's token stops it.
        if (_task == null) _task = getVerifyId(typeCode, format, type, CancellationToken.None);
        await _slim.WaitAsync(token);
        // Release happens only after Enqueue, so a released waiter normally finds an item here.
        _evQueue.TryDequeue(out var htc);
        return new ApiResult<VerifyID>(htc != null, "", 0, htc);
    }

    public async Task<ApiResult> ConfigureVerify(IEnumerable<IVerifyConfig> readers, CancellationToken token)
    {
        var cmd = new VerifyConfig(readers, "", this.SessionId);
        return HandleResult(await PushMessage(getPacket(cmd), token));
    }
}
