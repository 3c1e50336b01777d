/*
 * Tests the start7 transport pieces directly. GetApiInternalConfigurations turns a flat Device
 * list into a nested unit tree. RIFPlusPacketFactory serializes commands to XML and parses
 * controller packets. Start7Client frames packets on a TCP link with zero bytes. The client test
 * plays the controller side itself with a loopback TcpListener.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using dralaria.driver.start7.module.api.extensions;
using dralaria.driver.start7.module.transport;
using dralaria.driver.start7.module.transport.extensions;
using dralaria.driver.start7.module.transport.models;

namespace dralaria.driver.start7.module.tests;

public class ProtocolTests
{
    /// <summary>
    /// Every device gets the same num1..num3 and ip, so serialized addresses can be matched
    /// exactly.
    /// </summary>
    private static Device device(int id, int level, int type, int option = 0) =>
        new() { Id = id, Level = level, Type = type, Option = option, Num1 = 1, Num2 = 2, Num3 = 3, Ip = "10.0.0.9" };

    [Fact]
    public void The_configuration_nests_devices_by_level_below_the_dropped_systems()
    {
        // Level-0 type-0 entries (1 and 8) are dropped, and level-1 entries become roots in input
        // order. Every other device lands below the last device before it one level up; for
        // example 11 (level 4) goes below 6, and 7 (level 5) goes below 11.
        var tree = new List<Device>
        {
            device(1, 0, 0), device(2, 1, 0), device(3, 2, 12), device(4, 1, 26), device(5, 2, 28),
            device(6, 3, 12), device(11, 4, 7), device(7, 5, 12), device(8, 0, 0), device(9, 1, 11, option: 1), device(10, 1, 99, option: 1),
        }.GetApiInternalConfigurations();

        Assert.Equal(["AX_START7_FLANK", "AX_START7_LINE_CONTROLLER", "AX_START7_MONOLIT", "UNDEFINED"], tree.Select(c => c.InteranlType));
        Assert.Equal("AX_START7_FLANK_EXECUTOR", tree[0].Children.Single().InteranlType);
        var detector = tree[1].Children.Single();
        // The detector is device 5, the level-2 type-28 entry below line controller 4.
        Assert.Equal(("AX_START7_DETECTOR", 5), (detector.InteranlType, detector.Address.Id));
        // Type 12 is an executor at level 3 and a detector executor at level 5.
        Assert.Equal(["AX_START7_EXECUTOR"], detector.Children.Select(c => c.InteranlType));
        Assert.Equal("AX_START7_DETECTOR_EXECUTOR", detector.Children[0].Children.Single().Children.Single().InteranlType);
        // The helper sets no name, so the address carries "UNKNOWN".
        Assert.Equal("UNKNOWN", detector.Address.Name);
        Assert.Empty(new List<Device>().GetApiInternalConfigurations());
    }

    [Fact]
    public void Control_commands_carry_the_device_id_alone_and_others_its_full_address()
    {
        var factory = new RIFPlusPacketFactory();
        // Command 4 on the detector serializes the device with its id alone, while command 5 on
        // device 7 serializes level, type, num1..num3 and ip.
        var control = factory.SerializeRIFPlusPacket(factory.CreateCommand("Commands", "4", "Контроль выкл", device(5, 2, 28)));
        Assert.Contains("<Command id=\"4\" name=\"Контроль выкл\" />", control);
        Assert.Contains("<device id=\"5\" />", control);

        var on = factory.SerializeRIFPlusPacket(factory.CreateCommand("Commands", "5", "Вкл", device(7, 1, 4)));
        Assert.Contains("<device id=\"7\" level=\"1\" type=\"4\" num1=\"1\" num2=\"2\" num3=\"3\" ip=\"10.0.0.9\" />", on);
        Assert.StartsWith("<RIFPlusPacket type=\"Commands\">", on);
    }

    [Fact]
    public void Packets_of_the_controller_are_parsed_and_a_broken_one_fails()
    {
        var factory = new RIFPlusPacketFactory();
        var packet = factory.DeserializeRIFPlusPacket(
            "<RIFPlusPacket type=\"CommandAccepted\"><Commands><Command id=\"9\" name=\"Вкл\"/></Commands>" +
            "<devices><device option=\"1\" id=\"3\" level=\"2\" type=\"11\" name=\"M\" state=\"ALARM\"/></devices></RIFPlusPacket>");
        Assert.Equal(("CommandAccepted", "9"), (packet.Type, packet.Commands!.Command.Id));
        // Attributes missing from the XML, such as ip, come back as null.
        Assert.Equal((1, 3, 11, "M", "ALARM", null), (packet.Devices[0].Option, packet.Devices[0].Id, packet.Devices[0].Type,
            packet.Devices[0].Name, packet.Devices[0].State, packet.Devices[0].Ip));
        // Assert.Throws matches the exact type, so truncated XML must fail with a plain Exception.
        Assert.Throws<Exception>(() => factory.DeserializeRIFPlusPacket("<RIFPlusPacket type=\"Events\"><devices>"));
    }

    [Fact]
    public async Task The_client_splits_packets_at_zero_bytes_and_ends_its_streams_when_the_link_drops()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // Port 0 makes the OS choose a free port, which is read back from the listener.
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        using var client = new Start7Client("127.0.0.1", port);
        await client.ConnectAsync("127.0.0.1", port, default);
        using var server = await listener.AcceptTcpClientAsync();
        // StartListening keeps reading the socket until the link drops; its task is checked at the
        // end.
        var listening = client.StartListening(default);

        // Three packets separated by zero bytes. The third has no terminator and is never
        // delivered.
        var bytes = Encoding.UTF8.GetBytes("<RIFPlusPacket type=\"Events\"/>\0<RIFPlusPacket type=\"Configuration\"><devices><device id=\"1\"/></devices></RIFPlusPacket>\0<RIFPlusPacket type=\"Keep");
        // The first write cuts the first packet after 10 bytes, so the client must join partial
        // reads before splitting at the zero byte.
        await server.GetStream().WriteAsync(bytes.AsMemory(0, 10));
        await server.GetStream().WriteAsync(bytes.AsMemory(10));
        await using var events = client.StreamEvents(default).GetAsyncEnumerator();
        // Packets are routed by type: the Events packet reaches the event stream and the
        // Configuration packet reaches the configuration stream.
        Assert.True(await events.MoveNextAsync());
        Assert.Equal("Events", events.Current.Packet.Type);
        await using var configuration = client.StreamConfiguration(default).GetAsyncEnumerator();
        Assert.True(await configuration.MoveNextAsync());
        Assert.Equal(1, configuration.Current.Packet.Devices.Single().Id);

        await client.SendKeepAlive(default);
        var buffer = new byte[256];
        var read = await server.GetStream().ReadAsync(buffer);
        // The keep-alive packet ends with a zero byte; a single read of up to 256 bytes is
        // expected to hold all of it.
        Assert.Equal(0, buffer[read - 1]);
        Assert.Contains("name=\"KeepAlive\"", Encoding.UTF8.GetString(buffer, 0, read));

        server.Close();
        // Closing the server end faults the listening task with IOException, and a pending event
        // stream fails the same way.
        await Assert.ThrowsAsync<IOException>(() => listening);
        await Assert.ThrowsAsync<IOException>(async () => await events.MoveNextAsync());
    }
}
