using System.Net;
using System.Net.Sockets;

namespace Brivimex.SSDP.Tests;

public static class Loopback
{
    /// <summary>
    /// A device that announces itself from a server on loopback: searches reach it on a free UDP
    /// port and its description is served on a free TCP port.
    /// </summary>
    public static (SsdpServer Server, SsdpClient Client) Announce(SsdpDevice device)
    {
        using var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        var tcp = new TcpListener(IPAddress.Loopback, 0);
        tcp.Start();
        var httpPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
        tcp.Stop();
        var endpoint = new IPEndPoint(IPAddress.Loopback, ((IPEndPoint)udp.Client.LocalEndPoint!).Port);
        udp.Dispose();

        var server = new SsdpServer(new SsdpServerParameters { ProductName = "brivimex", ProductVersion = new Version(1, 4), Address = IPAddress.Loopback, HttpPort = httpPort }, endpoint);
        server.Devices.Add(device);
        server.Start();
        return (server, new SsdpClient(endpoint));
    }

    public static SsdpDevice Controller() => new()
    {
        ID = "6f1d2c3b-0001", Name = "NC8K 1", Manufacturer = "Brivimex", ModelName = "NC8K", SerialNumber = "0001", Type = "NetworkController", Domain = "brivimex-com",
        Services = { new SsdpDeviceService { Domain = "brivimex-com", Type = "Bus", ID = "bus" } },
        Icons = { new SsdpDeviceIcon { MimeType = "image/png", Width = 16, Height = 16, ColorDepth = 8, Url = "/icon.png", Value = new byte[] { 0x89, 0x50, 0x4e, 0x47 } } }
    };
}
