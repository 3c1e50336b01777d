// Stand-in for the Start7 controller that the driver 020_dralariadriverstart7module reaches over
// TCP. Written from what the driver sends and parses: each packet is an XML document
// <RIFPlusPacket type="..."> in UTF-8 ended by a zero byte. Requests (type "Request", one
// <Commands><Command id name/>): GetConfiguration is answered by a "Configuration" packet with
// <devices><device option id level type num1 num2 num3 name ip state/>...</devices> in tree order;
// KeepAlive by "KeepAlive"; AlarmReset sets every alarm and fault back to NORMAL. A command
// (type "Commands", its <device> with the address) is answered "CommandAccepted" or
// "CommandRejected" with the command echoed: "Контроль вкл"/"Контроль выкл" name the device by id
// alone and set CONTROL_ON/CONTROL_OFF; "Вкл"/"Выкл" need the full address of an executor and set
// ON/OFF. Each change goes to every client as an "Events" packet; a new client first gets all states.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;

namespace Start7Device;

public class Start7Controller
{
    public record Device(int Option, int Id, int Level, int Type, string Name, string Ip = "")
    {
        public string State { get; set; } = "NORMAL";
        public string Control { get; set; } = "CONTROL_ON";
        public string? Output { get; set; }
    }

    private static readonly int[] executorTypes = [4, 7, 12, 43, 45];

    public List<Device> Devices { get; } =
    [
        new(0, 1, 0, 0, "System"),
        new(0, 2, 1, 0, "Flank 1"),
        new(0, 3, 2, 12, "Flank executor 1") { Output = "OFF" },
        new(0, 4, 1, 26, "Line controller 1"),
        new(0, 5, 2, 28, "Detector 1"),
        new(0, 6, 1, 27, "Area 1"),
        new(0, 7, 1, 4, "Executor 1") { Output = "OFF" },
        new(0, 8, 1, 24, "Device 1", "127.0.0.1"),
        new(0, 9, 0, 0, "System 2"),
        new(1, 10, 1, 11, "Monolit 1"),
    ];

    private readonly TcpListener _listener;
    private readonly ConcurrentDictionary<TcpClient, NetworkStream> _clients = new();

    public Start7Controller(int port) => _listener = new TcpListener(IPAddress.Loopback, port);

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    public async Task Run(CancellationToken token)
    {
        _listener.Start();
        using var stop = token.Register(_listener.Stop);
        while (!token.IsCancellationRequested)
        {
            TcpClient client;
            try { client = await _listener.AcceptTcpClientAsync(token); }
            catch (Exception) { break; }
            _ = Serve(client, token);
        }
        foreach (var client in _clients.Keys) client.Dispose();
    }

    private async Task Serve(TcpClient client, CancellationToken token)
    {
        var stream = client.GetStream();
        _clients[client] = stream;
        lock (Devices) Send(stream, Packet("Events", null, Devices.SelectMany(StateElements)));
        var packet = new List<byte>();
        var buffer = new byte[4096];
        try
        {
            int read;
            while ((read = await stream.ReadAsync(buffer, token)) > 0)
                foreach (var b in buffer.AsSpan(0, read))
                {
                    if (b != 0) { packet.Add(b); continue; }
                    var xml = Encoding.UTF8.GetString(packet.ToArray());
                    packet.Clear();
                    Console.WriteLine("<- " + xml);
                    lock (Devices) Handle(stream, XElement.Parse(xml));
                }
        }
        catch (Exception e) when (e is IOException or OperationCanceledException or ObjectDisposedException or System.Xml.XmlException) { }
        _clients.TryRemove(client, out _);
        client.Dispose();
    }

    private void Handle(NetworkStream stream, XElement request)
    {
        var command = request.Element("Commands")?.Element("Command");
        var name = (string?)command?.Attribute("name");
        if ((string?)request.Attribute("type") == "Request")
        {
            switch (name)
            {
                case "GetConfiguration":
                    Send(stream, Packet("Configuration", null, Devices.Select(d => DeviceElement(d, d.State))));
                    break;
                case "KeepAlive":
                    Send(stream, Packet("KeepAlive", null, []));
                    break;
                case "AlarmReset":
                    foreach (var d in Devices.Where(d => d.State != "NORMAL")) Set(d, () => d.State = "NORMAL");
                    break;
            }
            return;
        }

        var address = request.Element("Commands")?.Element("device");
        int attr(string n) => (int?)address?.Attribute(n) ?? -1;
        var device = Devices.FirstOrDefault(d => d.Id == attr("id"));
        Action? change = name switch
        {
            "Контроль вкл" when device is not null => () => device.Control = "CONTROL_ON",
            "Контроль выкл" when device is not null => () => device.Control = "CONTROL_OFF",
            "Вкл" or "Выкл" when device is { Output: not null } && device.Level == attr("level") && device.Type == attr("type")
                => () => device.Output = name == "Вкл" ? "ON" : "OFF",
            _ => null
        };
        Send(stream, Packet(change is null ? "CommandRejected" : "CommandAccepted", command, []));
        if (change is not null) Set(device!, change);
    }

    /// <summary>An alarm, fault or normal state raised on a device, as a detector would.</summary>
    public void Raise(int id, string state)
    {
        lock (Devices)
            if (Devices.FirstOrDefault(d => d.Id == id) is { } device)
                Set(device, () => device.State = state);
    }

    private void Set(Device device, Action change)
    {
        change();
        var packet = Packet("Events", null, StateElements(device));
        foreach (var stream in _clients.Values) Send(stream, packet);
    }

    private static IEnumerable<XElement> StateElements(Device d) =>
        new[] { d.State, d.Control, d.Output }.OfType<string>().Select(s => DeviceElement(d, s));

    private static XElement DeviceElement(Device d, string state) =>
        new("device", new XAttribute("option", d.Option), new XAttribute("id", d.Id), new XAttribute("level", d.Level),
            new XAttribute("type", d.Type), new XAttribute("num1", 0), new XAttribute("num2", 0), new XAttribute("num3", 0),
            new XAttribute("name", d.Name), new XAttribute("ip", d.Ip), new XAttribute("state", state));

    private static string Packet(string type, XElement? command, IEnumerable<XElement> devices) =>
        new XElement("RIFPlusPacket", new XAttribute("type", type),
            command is null ? null : new XElement("Commands", command),
            new XElement("devices", devices)).ToString(SaveOptions.DisableFormatting);

    private static void Send(NetworkStream stream, string packet)
    {
        Console.WriteLine("-> " + packet);
        try
        {
            lock (stream) stream.Write([.. Encoding.UTF8.GetBytes(packet), 0]);
        }
        catch (Exception e) when (e is IOException or ObjectDisposedException) { }
    }
}
