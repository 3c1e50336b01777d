// Stand-in for the Punktir-A perimeter controller: it keeps one security segment with its line
// controller, sensors, IO, SCP and relay modules, serves config.cgi and status.cgi, carries out
// signed actions.cgi commands and pushes each change as a length-prefixed JSON frame on its event
// port.
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using SimpleBase;

namespace dralaria.standin.punktir_a;

public sealed class PunktirDevice(string password, string code) : IDisposable
{
    public const int Segment = 1, IoModule = 3, ScpModule = 4;
    public const string ControllerIp = "10.1.1.5", RelayModuleIp = "10.1.1.6";
    public readonly string ConfigGuid = Guid.NewGuid().ToString();

    // Codes as the controller reports them: 15 disarmed, 20 normal, 21 active, 24 alarm,
    // 41 manual mode, 42 auto mode.
    readonly Dictionary<int, int> _sensors = new() { [1] = 15, [2] = 15 };
    readonly Dictionary<int, int> _sensorFaults = [];
    readonly int[] _controllerLoops = [20, 20], _controllerRelays = [20, 20], _ioLoops = [15, 15], _ioRelay = [20], _rmuRelays = [20, 20];
    int _scpStatus = 42, _faults;
    readonly List<NetworkStream> _subscribers = [];
    readonly object _lock = new();
    readonly CancellationTokenSource _stop = new();
    readonly List<TcpListener> _listeners = [];

    public bool RemoteControl { get; private set; }

    /// <summary>While set, HTTP requests get no answer, as from a hung controller.</summary>
    public bool Stalled { get; set; }

    public static long Numeric(string ip)
    {
        var b = IPAddress.Parse(ip).GetAddressBytes();
        return ((long)b[0] << 24) | ((long)b[1] << 16) | ((long)b[2] << 8) | b[3];
    }

    public (int Http, int Events) Start(int httpPort, int eventPort)
    {
        var http = Listen(httpPort, client => _ = Serve(client));
        var events = Listen(eventPort, client => { lock (_lock) _subscribers.Add(client.GetStream()); });
        return (http, events);
    }

    int Listen(int port, Action<TcpClient> accepted)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        _listeners.Add(listener);
        _ = Task.Run(async () =>
        {
            while (!_stop.IsCancellationRequested)
                accepted(await listener.AcceptTcpClientAsync(_stop.Token));
        });
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    /// <summary>An intrusion: the sensor reports alarm, then after a second the status it had before (the task ends once it has).</summary>
    public Task Alarm(int sensor)
    {
        int before;
        var changes = new List<object>();
        lock (_lock)
        {
            before = _sensors[sensor];
            Change(changes, sensor, 4, 3, null, _sensors[sensor] = 24);
        }
        Push(changes);
        return Task.Delay(1000).ContinueWith(_ =>
        {
            var restored = new List<object>();
            lock (_lock)
                if (_sensors[sensor] == 24)
                    Change(restored, sensor, 4, 3, null, _sensors[sensor] = before);
            if (restored.Count > 0) Push(restored);
        });
    }

    /// <summary>Sets the fault word of the line controller, or of the given sensor module.</summary>
    public void Fault(int bits, int sensor = 0)
    {
        var changes = new List<object>();
        lock (_lock)
            if (sensor == 0) Change(changes, Numeric(ControllerIp), 2, 10, null, _faults = bits);
            else Change(changes, sensor, 4, 10, null, _sensorFaults[sensor] = bits);
        Push(changes);
    }

    static void Change(List<object> changes, long item, int type, int changed, int? child, int data)
    {
        changes.Add(new { item_addr = item, item_type = type, changed, child_addr = child, data });
    }

    void Push(List<object> changes)
    {
        var json = JsonSerializer.SerializeToUtf8Bytes(new { doc_type = "change", timestamp = DateTime.UtcNow, segment = Segment, changes });
        var frame = new byte[4 + json.Length];
        BitConverter.TryWriteBytes(frame.AsSpan(0, 4), IPAddress.HostToNetworkOrder(json.Length));
        json.CopyTo(frame, 4);
        lock (_lock)
            _subscribers.RemoveAll(s =>
            {
                try { s.Write(frame); return false; }
                catch (IOException) { return true; }
            });
    }

    async Task Serve(TcpClient client)
    {
        using var _ = client;
        var stream = client.GetStream();
        var data = new List<byte>();
        var buffer = new byte[8192];
        int end;
        while ((end = Encoding.Latin1.GetString(data.ToArray()).IndexOf("\r\n\r\n", StringComparison.Ordinal)) < 0)
        {
            var n = await stream.ReadAsync(buffer);
            if (n == 0) return;
            data.AddRange(buffer[..n]);
        }
        var lines = Encoding.Latin1.GetString(data.ToArray(), 0, end).Split("\r\n");
        var headers = lines.Skip(1).Select(l => l.Split(':', 2)).Where(p => p.Length == 2)
            .ToDictionary(p => p[0].Trim().ToLowerInvariant(), p => p[1].Trim());
        var length = headers.TryGetValue("content-length", out var l) ? int.Parse(l) : 0;
        while (data.Count < end + 4 + length)
        {
            var n = await stream.ReadAsync(buffer);
            if (n == 0) return;
            data.AddRange(buffer[..n]);
        }
        var body = Encoding.Latin1.GetString(data.ToArray(), end + 4, length);
        while (Stalled) await Task.Delay(100);
        var request = lines[0].Split(' ');
        var (status, content, type) = (request[0], request[1]) switch
        {
            ("GET", "/config.cgi") => ("200 OK", Configuration(), "application/xml"),
            ("GET", "/status.cgi") => ("200 OK", Status(), "application/json"),
            ("POST", "/actions.cgi") => (Action(headers, body), "", "text/plain"),
            _ => ("404 Not Found", "", "text/plain")
        };
        var payload = Encoding.UTF8.GetBytes(content);
        await stream.WriteAsync(Encoding.Latin1.GetBytes(
            $"HTTP/1.1 {status}\r\nDate: {DateTime.UtcNow:R}\r\nContent-Type: {type}\r\nContent-Length: {payload.Length}\r\nConnection: close\r\n\r\n").Concat(payload).ToArray());
    }

    string Digest(string text)
    {
        var salt = Base32.Crockford.Decode(code.Replace("-", "")).ToArray();
        var key = Rfc2898DeriveBytes.Pbkdf2(password, salt, 8192, HashAlgorithmName.SHA1, 20);
        return Convert.ToHexStringLower(HMACSHA1.HashData(key, Encoding.Latin1.GetBytes(text)));
    }

    string Action(Dictionary<string, string> headers, string body)
    {
        if (!headers.TryGetValue("x-created", out var created) || !headers.TryGetValue("x-digest-auth", out var digest)
            || digest != Digest(created + "POST/actions.cgi" + body))
            return "403 Forbidden";
        var command = JsonDocument.Parse(body).RootElement;
        long? item = command.TryGetProperty("item_addr", out var i) ? i.GetInt64() : null;
        int? child = command.TryGetProperty("child_addr", out var c) ? c.GetInt32() : null;
        var changes = new List<object>();
        bool done;
        lock (_lock)
            done = command.GetProperty("segment").GetInt64() == Segment
                   && Execute(command.GetProperty("action").GetInt32(), item, child, changes);
        if (!done) return "404 Not Found";
        if (changes.Count > 0) Push(changes);
        return "202 Accepted";
    }

    bool Execute(int action, long? item, int? child, List<object> changes)
    {
        switch (action)
        {
            case 1 or 2:
                var sensors = _sensors.Keys.Where(k => item is null || k == item).ToList();
                foreach (var s in sensors)
                    Change(changes, s, 4, 3, null, _sensors[s] = action == 1 ? 20 : 15);
                return sensors.Count > 0;
            case 3 or 4 when item is null || (item == IoModule && child is 1 or 2):
                foreach (var input in child is null ? [1, 2] : new[] { child.Value })
                    Change(changes, IoModule, 7, 3, input, _ioLoops[input - 1] = action == 3 ? 20 : 15);
                return true;
            case 5 or 6 when item is null or IoModule:
                Change(changes, IoModule, 7, 4, 1, _ioRelay[0] = action == 5 ? 21 : 20);
                return true;
            case 7 or 8 when item == ScpModule:
                Change(changes, ScpModule, 5, 3, null, _scpStatus = action == 7 ? 42 : 41);
                return true;
            case 9 when item == Numeric(ControllerIp):
                RemoteControl = true;
                return true;
            case 10 or 11 when item == Numeric(RelayModuleIp) && child is 1 or 2:
                Change(changes, item.Value, 16, 4, child, _rmuRelays[child.Value - 1] = action == 10 ? 21 : 20);
                return true;
            default:
                return false;
        }
    }

    string Status()
    {
        lock (_lock)
            return JsonSerializer.Serialize(new
            {
                doc_type = "status", config_guid = ConfigGuid,
                segments = new[]
                {
                    new
                    {
                        addr = Segment,
                        controllers = new[] { new { ip_addr = Numeric(ControllerIp), line_addr = 1, connect = 3, loop1 = _controllerLoops[0], loop2 = _controllerLoops[1], relay1 = _controllerRelays[0], relay2 = _controllerRelays[1], faults = _faults } },
                        sensor_modules = _sensors.Select(s => new { addr = s.Key, connect = 3, status = s.Value, faults = _sensorFaults.GetValueOrDefault(s.Key) }).ToArray(),
                        io_modules = new[] { new { addr = IoModule, connect = 3, loop1 = _ioLoops[0], loop2 = _ioLoops[1], relay1 = _ioRelay[0], faults = 0 } },
                        scp_modules = new[] { new { addr = ScpModule, connect = 3, status = _scpStatus, faults = 0 } },
                        relay_modules = new[] { new { ip_addr = Numeric(RelayModuleIp), line_addr = 1, connect = 3, loop1 = 0, loop2 = 0, relay1 = _rmuRelays[0], relay2 = _rmuRelays[1] } }
                    }
                }
            });
    }

    string Configuration()
    {
        const string io = """<Input ItemType="12" Addr="1" LoopType="Alarm" /><Input ItemType="12" Addr="2" LoopType="Alarm" /><Output ItemType="10" Addr="1" />""";
        return $"""
            <PunktirConfiguration version="1.0" UNIINDEX="1" ConfigGUID="{ConfigGuid}">
              <SecuritySegment ItemType="105" ItemKey="1" Addr="{Segment}">
                <Controllers ItemKey="1">
                  <Controller ItemType="2" ItemKey="2" LineAddr="1" IPAddr="{ControllerIp}" SerialNo="1001" Master="true">{io}<Output ItemType="10" Addr="2" /></Controller>
                </Controllers>
                <Sensors ItemKey="2"><Sensor ItemType="4" Addr="1" SerialNo="2001" /><Sensor ItemType="4" Addr="2" SerialNo="2002" /></Sensors>
                <IOModules><IOModule ItemType="7" Addr="{IoModule}" SerialNo="3001">{io}</IOModule></IOModules>
                <SCPModules><SCPModule ItemType="5" Addr="{ScpModule}" SerialNo="4001" /></SCPModules>
                <RelayModules><RelayModule ItemType="16" LineAddr="1" IPAddr="{RelayModuleIp}" RelayCount="2"><Output ItemType="10" Addr="1" /><Output ItemType="10" Addr="2" /></RelayModule></RelayModules>
              </SecuritySegment>
            </PunktirConfiguration>
            """;
    }

    public void Dispose()
    {
        _stop.Cancel();
        _listeners.ForEach(l => l.Stop());
        lock (_lock) _subscribers.ForEach(s => s.Dispose());
    }
}
