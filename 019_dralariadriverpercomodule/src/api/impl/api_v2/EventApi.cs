/*
 * Reads device events and indications over TCP from the address given at construction, tagging
 * each outgoing packet with the session id. GetEvent starts two connection loops that parse
 * packets, push events into one shared channel and reply to each packet, then turns channel items
 * into PercoEvent values. GetIndication registers the reader masks on its own connection and
 * yields each matching packet. The class passes itself as the data converter, and its Map returns
 * received bytes unchanged.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.api.model;
using dralaria.driver.perco.module.api.model.v2;
using dralaria.driver.perco.module.api.model.v2.journal;
using dralaria.driver.perco.module.api.model.v3;
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.lib.driver.service;
using dralaria.lib.driver.transport;

namespace dralaria.driver.perco.module.api.impl.api_v2;

/// <summary>
/// Api для обработки событий
/// </summary>
internal sealed class EventApi : IEventApi, IDataConverter<byte[]>
{
    private readonly ITransportFactory<ITransport<byte[]>> _transportFactory;

    private readonly IPAddress _address;
    private readonly ushort    _sessionId;


    public bool IsDisposed { get; private set; }

  /// <inheritdoc/>
  public Guid ApiId { get; } = Guid.NewGuid();

  /// <summary>
  /// Stores the arguments as given; no connection is opened until GetEvent or GetIndication runs.
  /// </summary>
  internal EventApi(IPAddress address, ITransportFactory<ITransport<byte[]>> transportFactory, ushort sessionId)
    {
        _transportFactory = transportFactory;
        _sessionId        = sessionId;
        _address          = address;
    }

    /// <summary>
    /// Запрос в любом случае будет завершён по тайм-ауту в 90 секунд.<br />
    /// Сигнал отмены позволяет завершить запрос раньше 90 секунд.
    /// </summary>
    private async Task getEvent(ChannelWriter<Event> wr, IPEndPoint endPoint, CancellationToken token)
    {
        // Each call opens its own connection, and the finally block disposes it whether the loop
        // ends by cancellation or by an exception.
        var transport = await _transportFactory.ConnectTcpSocket(endPoint, this, token);


        try
        {
            do
            {
                // A fresh linked source on each pass restarts the 90-second limit for every
                // Receive, so the limit bounds the wait for one packet rather than the whole loop;
                // cancelling token still ends the wait at once.
                using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
                cts.CancelAfter(TimeSpan.FromSeconds(90));

                var raw = RawData.ParseOne(await transport.Receive(cts.Token));

                // Packets that parse to null or carry any other command are skipped without a
                // reply.
                if (raw is not {Command: 260 or 516}) continue;


                // The port number is passed as text into parsing, so events can be told apart by
                // the connection they came from.
                foreach (var m in EventData.Parse(raw.Serialize(), raw.RealSize, endPoint.Port.ToString()))
                {
                    // The write uses only the outer token, so the 90-second limit does not apply
                    // here; on an unbounded channel it does not wait for the consumer.
                    await wr.WriteAsync(m, token);
                }
                
                // The reply goes out only after every parsed event is in the channel, and it is
                // built from the received command.
                await transport.Send
                (
                    new PercoPacket(_sessionId, new EventData(raw.Command)).Serialize().ToArray(),
                    token
                );
            } while (!token.IsCancellationRequested);
        }
        finally
        {
            transport?.Dispose();
        }
    }


    /// <inheritdoc/>
    public async IAsyncEnumerable<PercoEvent> GetEvent([EnumeratorCancellation] CancellationToken token)
    {
      var transponceEvents   = Channel.CreateUnbounded<Event>();
      
      // Two readers share one channel writer, so events from ports 18903 and 18906 arrive
      // interleaved in arrival order. A failure in one reader only stops that port; once both
      // readers have ended, the channel is completed and any failure is passed on here.
      var first  = getEvent(transponceEvents.Writer, new IPEndPoint(_address, 18903), token);
      var second = getEvent(transponceEvents.Writer, new IPEndPoint(_address, 18906), token);
      _ = Task.WhenAll(first, second).ContinueWith(
        t => transponceEvents.Writer.TryComplete(t.Exception?.GetBaseException()),
        TaskScheduler.Default);

      await foreach (var m in transponceEvents.Reader.ReadAllAsync(token))
      {
        // Only the listed fields come from the parsed event; the other arguments are the same
        // fixed values for every event.
        yield return new PercoEvent(
          m.ResourceNum,
          m.SourceObject,
          m.HeadLine,
          m.EventType,
          m.WasOccurred,
          2,
          default(Violations),
          m.ExtInfo.ToArray(),
          -1,
          "",
          Array.Empty<string>()
        );
      }
    }


    /// <inheritdoc/>
    public async IAsyncEnumerable<IndicationID> GetIndication(IEnumerable<IIndicationMask> readers,
      [EnumeratorCancellation] CancellationToken                                           token)
    {
      // With using var, the connection lives as long as the enumerator and is closed when the
      // caller stops enumerating or the token is cancelled.
      using var transport = await _transportFactory.ConnectTcpSocket(new IPEndPoint(_address, 18904), this, token);

      // Registration is sent once, before any receive, and indications then arrive on this same
      // connection.
      await transport.Send
      (
        new PercoPacket(_sessionId, new RegIndication(_sessionId, readers, "")).Serialize().ToArray(),
        token
      );

      do
      {
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        cts.CancelAfter(TimeSpan.FromSeconds(90));

        var raw = RawData.ParseOne(await transport.Receive(cts.Token));
        
        // Only command 1031 is yielded; a null parse result also fails this check and is skipped.
        if (raw?.Command != 1031) continue; 

        yield return new (raw.Serialize());
      } while (!token.IsCancellationRequested);
    }


    /// <inheritdoc cref="IDataConverter{TData}.Map"/>
    public byte[] Map(byte[] data)
    {
        // The mapping is an identity, so the transport hands received bytes to parsing unchanged.
        return data;
    }

    /// <inheritdoc />
    public void Dispose()
    {
        IsDisposed = true;
    }
}
