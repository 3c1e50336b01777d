// Stand-in for the BACnet library's BACnet/IP transport (see BACnet.csproj): one UDP socket, each message behind its
// BVLC header (type 0x81, original unicast 0x0A or broadcast 0x0B, the length of the whole).
using System.Net;
using System.Net.Sockets;

namespace System.IO.BACnet;

public interface IBacnetTransport : IDisposable
{
    event MessageRecievedHandler MessageRecieved;
    void Start();
    void Send(byte[] buffer, BacnetAddress address);
}

public delegate void MessageRecievedHandler(IBacnetTransport sender, byte[] buffer, int offset, int msgLength, BacnetAddress remoteAddress);

public class BacnetIpUdpProtocolTransport : IBacnetTransport
{
    private readonly int _port;
    private readonly string _localEndpoint;
    private UdpClient _socket;

    public event MessageRecievedHandler MessageRecieved;

    public int MaxBufferLength { get; }

    /// <summary>The local port once started (the one given, or the one the system chose for 0).</summary>
    public int LocalPort => ((IPEndPoint)_socket.Client.LocalEndPoint!).Port;

    public BacnetIpUdpProtocolTransport(int port, bool useExclusivePort = false, bool dontFragment = false, int maxPayload = 1472,
        string localEndpointIp = "")
    {
        _port = port;
        _localEndpoint = localEndpointIp;
        MaxBufferLength = maxPayload;
    }

    public void Start()
    {
        var address = string.IsNullOrEmpty(_localEndpoint) ? IPAddress.Any : IPAddress.Parse(_localEndpoint);
        _socket = new UdpClient(new IPEndPoint(address, _port)) { EnableBroadcast = true };
        _ = Task.Run(receive);
    }

    private async Task receive()
    {
        while (true)
        {
            UdpReceiveResult received;
            try
            {
                received = await _socket.ReceiveAsync();
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            catch (SocketException)
            {
                continue;
            }
            var data = received.Buffer;
            // A BVLC header of type 0x81 whose length is the datagram's, then the NPDU.
            if (data.Length < 4 || data[0] != 0x81 || (data[2] << 8 | data[3]) != data.Length)
                continue;
            if (data[1] is not (0x0A or 0x0B))
                continue;
            MessageRecieved?.Invoke(this, data, 4, data.Length - 4, new BacnetAddress(received.RemoteEndPoint));
        }
    }

    /// <summary>Sends the NPDU and APDU to the address, or broadcasts them on the port when it is null.</summary>
    public void Send(byte[] buffer, BacnetAddress address)
    {
        var length = buffer.Length + 4;
        if (length > MaxBufferLength + 4)
            throw new InvalidOperationException("The message exceeds the maximum payload");
        byte[] datagram = [0x81, (byte)(address is null ? 0x0B : 0x0A), (byte)(length >> 8), (byte)length, .. buffer];
        _socket.Send(datagram, datagram.Length, address?.EndPoint ?? new IPEndPoint(IPAddress.Broadcast, _port));
    }

    public void Dispose() => _socket?.Dispose();
}
