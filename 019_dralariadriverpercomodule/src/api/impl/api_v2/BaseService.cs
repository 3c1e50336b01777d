/*
 * Base for services that share one transport and session id. PushMessage sends a serialized packet
 * and keeps reading replies until one carries the same command. A semaphore keeps concurrent
 * callers from interleaving their exchanges. HandleResult turns a reply's error code into an
 * ApiResult.
 */
using System.Net;
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.impl.data;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.api.model.v2;
using dralaria.lib.driver.transport;


namespace dralaria.driver.perco.module.api.impl.api_v2;

public abstract class BaseService : IPartialApi, IDisposable
{
    public Guid ApiId { get; } = Guid.NewGuid();
    public bool IsDisposed { get; private set; }

    protected EndPoint ConnectionPoint { get; private set; }
    protected ushort SessionId { get; private set; }
    protected ITransport<byte[]> Transport { get; }

    private readonly SemaphoreSlim _slim = new(1);

    internal BaseService(EndPoint connectionPoint, ITransport<byte[]> transport, ushort sessionId)
    {
        ConnectionPoint = connectionPoint;
        SessionId = sessionId;
        Transport = transport;
    }

    internal async Task<bool> IsAlive(CancellationToken token)
    {
        var starState = await Transport.IsAlive(token);

        return starState == TransportState.Connected;
    }

    protected async Task<RawData> PushMessage(PercoPacket packet, CancellationToken token)
    {
        // Only one send-and-receive exchange runs at a time, so one caller cannot consume a reply
        // meant for another.
        await _slim.WaitAsync(token);

        RawData? result;
        try
        {
            await Transport.Send(packet.Serialize().ToArray(), token);

            // Replies for other commands are discarded; the loop ends on a matching command or
            // when ParseOne returns null.
            do
            {
                var response = await Transport.Receive(token);

                result = RawData.ParseOne(response);
            } while (result is not null && result.Command != packet.Command);
        }
        finally
        {
            _slim.Release();
        }

        // A null parse result comes back as an empty RawData, not as null.
        return result ?? new RawData(Array.Empty<byte>());
    }

    protected static ApiResult HandleResult(RawData packet)
    {
        if (packet.Error != 0)
            return new ApiResult(false, "", packet.Error);

        return new ApiResult(true, "", 0);
    }

    public void Dispose()
    {
        Transport.Dispose();
        IsDisposed = true;
    }
}
