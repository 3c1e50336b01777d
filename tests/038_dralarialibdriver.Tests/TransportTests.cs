/*
 * Exercises transports from TransportFactory against loopback peers that run on background tasks.
 * It covers a TCP push with a terminator, plain send and receive, a push after a cancelled one, a
 * refused connect, and a UDP push that reconnects after Disconnect. TextConverter maps strings to
 * and from ASCII bytes, so every payload is checked as text.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using dralaria.lib.driver.service.impl.factory;
using dralaria.lib.driver.transport;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.lib.driver.Tests;

public class TransportTests
{
    private sealed class TextConverter : IDataConverter<string>
    {
        public string Map(byte[] data) => Encoding.ASCII.GetString(data);
        public byte[] Map(string data) => Encoding.ASCII.GetBytes(data);
    }

    private static TransportFactory<ITransport<string>> factory() =>
        new(NullLoggerFactory.Instance, NullLogger<TransportFactory<ITransport<string>>>.Instance);

    [Fact]
    public async Task Tcp_PushWithTerminator_CollectsChunksUntilTerminator()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // The peer answers in two writes 120 ms apart. The reply therefore arrives in separate
        // chunks, and Push must keep reading until the newline terminator.
        var server = Task.Run(async () =>
        {
            using var peer = await listener.AcceptTcpClientAsync();
            var stream = peer.GetStream();
            var buffer = new byte[64];
            var read = await stream.ReadAsync(buffer);
            var request = Encoding.ASCII.GetString(buffer, 0, read);
            await stream.WriteAsync(Encoding.ASCII.GetBytes("ACK:"));
            await Task.Delay(120);
            await stream.WriteAsync(Encoding.ASCII.GetBytes(request.ToUpperInvariant() + "\n"));
        });

        var transport = await factory().ConnectTcpSocket((IPEndPoint)listener.LocalEndpoint, new TextConverter(), CancellationToken.None);
        // Sets the newline byte as the terminator; Push returns once it has read that byte, and
        // the terminator stays in the reply.
        await transport.SetConfiguration(new Dictionary<string, object> { ["TERMINATOR"] = (byte)'\n' }, CancellationToken.None);
        var reply = await ((IBlockingTransport<string>)transport).Push("status", CancellationToken.None);

        Assert.Equal(TransportState.Alive, await transport.IsAlive(CancellationToken.None));
        // Both chunks joined: ACK: followed by the uppercased request and the newline.
        Assert.Equal("ACK:STATUS\n", reply);
        await server;
        listener.Stop();
        await transport.DisposeAsync();
    }

    [Fact]
    public async Task Tcp_SendAndReceive_GoThroughTheConverter()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // Echoes back exactly the bytes of one read, so the reply shows the converter ran both
        // ways.
        var server = Task.Run(async () =>
        {
            using var peer = await listener.AcceptTcpClientAsync();
            var buffer = new byte[64];
            var read = await peer.GetStream().ReadAsync(buffer);
            await peer.GetStream().WriteAsync(buffer.AsMemory(0, read));
        });

        var transport = await factory().ConnectTcpSocket((IPEndPoint)listener.LocalEndpoint, new TextConverter(), CancellationToken.None);
        await transport.Send("echo", CancellationToken.None);
        Assert.Equal("echo", await transport.Receive(CancellationToken.None));
        await server;
        listener.Stop();
        await transport.DisposeAsync();
    }

    [Fact]
    public async Task Tcp_PushAfterACancelledPush_GetsItsReply()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // Reads the first request and never answers it; the second read takes the next request and
        // echoes it.
        var server = Task.Run(async () =>
        {
            using var peer = await listener.AcceptTcpClientAsync();
            var buffer = new byte[64];
            await peer.GetStream().ReadAsync(buffer);
            var read = await peer.GetStream().ReadAsync(buffer);
            await peer.GetStream().WriteAsync(buffer.AsMemory(0, read));
        });

        var transport = await factory().ConnectTcpSocket((IPEndPoint)listener.LocalEndpoint, new TextConverter(), CancellationToken.None);
        var blocking = (IBlockingTransport<string>)transport;
        // The 200 ms token cancels the push that gets no answer. The following push must still get
        // its own echo on the same connection.
        using (var cancel = new CancellationTokenSource(200))
            await Assert.ThrowsAnyAsync<OperationCanceledException>(async () => await blocking.Push("unanswered", cancel.Token));
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        Assert.Equal("echo", await blocking.Push("echo", timeout.Token));
        await server;
        listener.Stop();
        await transport.DisposeAsync();
    }

    [Fact]
    public async Task Tcp_ConnectToClosedPort_Throws()
    {
        // Port 0 gives a free port, and stopping the listener leaves nothing there, so the connect
        // is refused.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var endPoint = (IPEndPoint)listener.LocalEndpoint;
        listener.Stop();

        await Assert.ThrowsAnyAsync<SocketException>(async () =>
            await factory().ConnectTcpSocket(endPoint, new TextConverter(), CancellationToken.None));
    }

    [Fact]
    public async Task Udp_PushSendsADatagramAndReturnsTheReply()
    {
        using var peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        // Answers exactly two datagrams, one before and one after Disconnect, each prefixed with
        // re:.
        var server = Task.Run(async () =>
        {
            for (var i = 0; i < 2; i++)
            {
                var request = await peer.ReceiveAsync();
                await peer.SendAsync(Encoding.ASCII.GetBytes("re:" + Encoding.ASCII.GetString(request.Buffer)), request.RemoteEndPoint);
            }
        });

        var transport = await factory().ConnectUdpSocket((IPEndPoint)peer.Client.LocalEndPoint!, new TextConverter(), CancellationToken.None);
        var reply = await ((IBlockingTransport<string>)transport).Push("ping", CancellationToken.None);

        Assert.Equal("re:ping", reply);
        // After Disconnect the next Push connects again.
        await transport.Disconnect(CancellationToken.None);
        Assert.Equal("re:pong", await ((IBlockingTransport<string>)transport).Push("pong", CancellationToken.None));
        await server;
        await transport.DisposeAsync();
    }
}
