// Stand-in for the BACnet library's BACnet/IP transports (see BACnet.csproj): one UDP socket, each message behind its
// BVLC header (type 0x81, original unicast 0x0A or broadcast 0x0B, the length of the whole); over IPv6 the same
// messages go to the all-nodes group in place of a broadcast. A port that is not used exclusively is shared with the
// other BACnet sockets of the machine, as the devices of one network share the BACnet port.
using System.Net;
using System.Net.Sockets;

namespace System.IO.BACnet;

public interface IBacnetTransport : IDisposable
{
    event MessageRecievedHandler MessageRecieved;
    BacnetAddressTypes Type { get; }
    void Start();
    void Send(byte[] buffer, BacnetAddress address);
}

public delegate void MessageRecievedHandler(IBacnetTransport sender, byte[] buffer, int offset, int msgLength, BacnetAddress remoteAddress);

public class BacnetIpUdpProtocolTransport : IBacnetTransport
{
    private readonly int _port;
    private readonly bool _exclusive;
    private readonly string _localEndpoint;
    private UdpClient _socket;

    public virtual BacnetAddressTypes Type => BacnetAddressTypes.IP;

    protected virtual IPAddress Any => IPAddress.Any;

    protected virtual IPAddress Broadcast => IPAddress.Broadcast;

    public event MessageRecievedHandler MessageRecieved;

    public int MaxBufferLength { get; }

    /// <summary>The local port once started (the one given, or the one the system chose for 0).</summary>
    public int LocalPort => ((IPEndPoint)_socket.Client.LocalEndPoint!).Port;

    public BacnetIpUdpProtocolTransport(int port, bool useExclusivePort = false, bool dontFragment = false, int maxPayload = 1472,
        string localEndpointIp = "")
    {
        _port = port;
        _exclusive = useExclusivePort;
        _localEndpoint = localEndpointIp;
        MaxBufferLength = maxPayload;
    }

    public void Start()
    {
        var address = string.IsNullOrEmpty(_localEndpoint) ? Any : IPAddress.Parse(_localEndpoint);
        _socket = new UdpClient(address.AddressFamily);
        if (address.AddressFamily == AddressFamily.InterNetwork)
            _socket.EnableBroadcast = true;
        _socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, !_exclusive);
        _socket.Client.Bind(new IPEndPoint(address, _port));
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
        _socket.Send(datagram, datagram.Length, address?.EndPoint ?? new IPEndPoint(Broadcast, _port));
    }

    public void Dispose() => _socket?.Dispose();
}

public class BacnetIpV6UdpProtocolTransport(int port, int vMac = -1, bool useExclusivePort = false, bool dontFragment = false, int maxPayload = 1472,
    string localEndpointIp = "") : BacnetIpUdpProtocolTransport(port, useExclusivePort, dontFragment, maxPayload, localEndpointIp)
{
    /// <summary>The virtual MAC address the device has on the network (-1: none).</summary>
    public int VMac { get; } = vMac;

    public override BacnetAddressTypes Type => BacnetAddressTypes.IPV6;

    protected override IPAddress Any => IPAddress.IPv6Any;

    protected override IPAddress Broadcast => IPAddress.Parse("ff02::1");
}
