/*
 * Holds one TCP connection to the controller. ConnectAsync opens it; StartListening then splits
 * incoming bytes into packets and routes them to two unbounded channels, read through StreamEvents
 * and StreamConfiguration, while the send methods frame outgoing packets one at a time.
 * ConnectAsync must run before StartListening or any send, which throw InvalidOperationException
 * while no TcpClient exists.
 */
using System.Net.Sockets;
using System.Text;
using System.Threading.Channels;
using dralaria.driver.start7.module.transport.extensions;

namespace dralaria.driver.start7.module.transport;

/// <summary>
/// TCP client of the controller. Each packet is an XML document in UTF-8 ended by a zero byte.
/// Packets of type "Configuration" go to the configuration stream, all others to the events
/// stream.
/// </summary>
public class Start7Client(string address, int port) : IStart7Client
{
    internal const string REQUEST = "Request";
    internal const string CONFIGURATION = "Configuration";

    private readonly RIFPlusPacketFactory _factory = new();
    private readonly Channel<TransportEvent> _events = Channel.CreateUnbounded<TransportEvent>();
    private readonly Channel<TransportEvent> _configuration = Channel.CreateUnbounded<TransportEvent>();
    private readonly SemaphoreSlim _sending = new(1);
    private TcpClient? _tcp;
    /// <summary>
    /// Shared counter giving issues the ids 1, 2, 3 and so on; Interlocked keeps concurrent sends
    /// from reusing an id.
    /// </summary>
    private int _issueId;

    public bool IsConnected => _tcp?.Connected ?? false;

    public async Task ConnectAsync(string ip, int port, CancellationToken token)
    {
        // The primary-constructor address and port appear only in error messages; the connection
        // goes to the ip and port given here.
        _tcp = new TcpClient();
        await _tcp.ConnectAsync(ip, port, token);
    }

    public async Task StartListening(CancellationToken token)
    {
        var stream = _tcp?.GetStream() ?? throw new InvalidOperationException($"Not connected to {address}:{port}");
        var packet = new List<byte>();
        var buffer = new byte[4096];
        try
        {
            while (true)
            {
                int read = await stream.ReadAsync(buffer, token);
                if (read == 0) throw new IOException("Connection closed by the controller");
                foreach (byte b in buffer.AsSpan(0, read))
                {
                    // Bytes collect until a zero arrives, so a packet split across reads is joined
                    // and decoded only when whole, keeping multi-byte UTF-8 characters intact.
                    if (b != 0)
                    {
                        packet.Add(b);
                        continue;
                    }
                    // For a read holding <a/>, a zero, then <b, the first packet is emitted here
                    // and <b waits for the next read; two zeros in a row hand an empty string to
                    // the deserializer.
                    var ev = new TransportEvent(_factory.DeserializeRIFPlusPacket(Encoding.UTF8.GetString(packet.ToArray())));
                    packet.Clear();
                    (ev.Packet.Type == CONFIGURATION ? _configuration : _events).Writer.TryWrite(ev);
                }
            }
        }
        catch (Exception e)
        {
            // Completing both channels with the error ends their readers with it, and the channels
            // stay completed for the life of this client.
            _events.Writer.TryComplete(e);
            _configuration.Writer.TryComplete(e);
            throw;
        }
    }

    public IAsyncEnumerable<TransportEvent> StreamEvents(CancellationToken token) => _events.Reader.ReadAllAsync(token);

    public IAsyncEnumerable<TransportEvent> StreamConfiguration(CancellationToken token) => _configuration.Reader.ReadAllAsync(token);

    public ValueTask SendIssue(TransportIssue issue, CancellationToken token) =>
        send(_factory.SerializeRIFPlusPacket(_factory.CreateRIFPlusPacket(issue.Type, issue.Id, issue.Name)), token);

    public ValueTask SendCommand(TransportCommand command, CancellationToken token) =>
        send(_factory.SerializeRIFPlusPacket(_factory.CreateCommand(command.Type, command.Id, command.Name, command.Device)), token);

    public async Task SendKeepAlive(CancellationToken token) =>
        await SendIssue(new TransportIssue(REQUEST, Interlocked.Increment(ref _issueId).ToString(), "KeepAlive"), token);

    public async Task SendAlarmReset(CancellationToken token) =>
        await SendIssue(new TransportIssue(REQUEST, Interlocked.Increment(ref _issueId).ToString(), "AlarmReset"), token);

    private async ValueTask send(string xml, CancellationToken token)
    {
        var stream = _tcp?.GetStream() ?? throw new InvalidOperationException($"Not connected to {address}:{port}");
        byte[] bytes = [.. Encoding.UTF8.GetBytes(xml), 0];
        // Sends are serialized so packets never interleave on the wire; the wait sits outside the
        // try so a cancelled wait never releases a slot it did not take.
        await _sending.WaitAsync(token);
        try
        {
            await stream.WriteAsync(bytes, token);
        }
        finally
        {
            _sending.Release();
        }
    }

    public void Dispose() => _tcp?.Dispose();
}
