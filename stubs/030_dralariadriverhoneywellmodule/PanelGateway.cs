// Stand-in for the intrusion-panel gateway: one panel with two partitions and five zones, kept in
// memory. Commands change its state and push the matching events and states to every GetEvent
// subscriber; errors answer {"ErrCode": n} with the panel's error numbers.
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

public class PanelGateway(string userCode)
{
    public const string Mac = "00-11-22-33-44-55";
    /// <summary>How many state snapshots the gateway has sent.</summary>
    public int Snapshots;

    private record Zone(int Index, int Partition, string Description)
    {
        public bool Faulted, Bypassed, Alarm;
    }

    private readonly int[] _partitionStates = [0, 0];
    private readonly List<Zone> _zones =
    [
        new(1, 1, "Front door"), new(2, 1, "Hall motion"), new(3, 1, "Window"),
        new(4, 2, "Garage door"), new(5, 2, "Garage motion")
    ];
    private readonly List<Func<JsonObject, Task>> _subscribers = [];
    private readonly object _lock = new();
    private bool _linked = true, _acLoss;
    private int _devicePort;

    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        var app = builder.Build();
        app.UseWebSockets();
        app.Run(async context =>
        {
            if (!context.WebSockets.IsWebSocketRequest) { context.Response.StatusCode = 400; return; }
            using var socket = await context.WebSockets.AcceptWebSocketAsync();
            await Serve(socket, context.RequestAborted);
        });
        // Stopping the host (Ctrl+C, SIGTERM) ends the process, which otherwise waits on its input.
        app.Lifetime.ApplicationStopping.Register(() => Environment.Exit(0));
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    private async Task Serve(WebSocket socket, CancellationToken token)
    {
        var buffer = new byte[65536];
        // One receive call is parsed as the whole command. A message that the WebSocket protocol
        // splits over several frames, or one longer than this buffer, is read only up to the end
        // of its first piece.
        var received = await socket.ReceiveAsync(buffer, token);
        var command = JsonNode.Parse(Encoding.UTF8.GetString(buffer, 0, received.Count))!.AsObject();
        var send = async (JsonObject message) =>
        {
            var bytes = Encoding.UTF8.GetBytes(message.ToJsonString());
            await socket.SendAsync(bytes, WebSocketMessageType.Text, true, token);
        };
        if ((string?)command["Command"] == "GetEvent")
        {
            var gate = new SemaphoreSlim(1);
            Func<JsonObject, Task> push = async message =>
            {
                await gate.WaitAsync(token);
                try { await send(message); } finally { gate.Release(); }
            };
            lock (_lock) _subscribers.Add(push);
            try
            {
                // A message every second carries the connected panels and the state snapshot.
                while (socket.State == WebSocketState.Open)
                {
                    await push(Message(null));
                    Interlocked.Increment(ref Snapshots);
                    await Task.Delay(1000, token);
                }
            }
            catch (Exception) { }
            finally { lock (_lock) _subscribers.Remove(push); }
            return;
        }
        JsonNode answer;
        lock (_lock) answer = Execute(command);
        await socket.SendAsync(Encoding.UTF8.GetBytes(answer.ToJsonString()), WebSocketMessageType.Text, true, token);
        await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "", token);
    }

    private JsonNode Execute(JsonObject c)
    {
        var mac = (string?)c["Mac"];
        var partition = (int?)c["Partition"] ?? 0;
        if (mac is not null && mac != Mac) return Error(250);
        switch ((string?)c["Command"])
        {
            case "SetPort":
                _devicePort = (int)c["Port"]!;
                return Result(_devicePort is > 0 and < 65536 ? 1 : 0);
            case "GetConfiguration":
                return new JsonObject
                {
                    ["Panels"] = new JsonArray(new JsonObject
                    {
                        ["StrMac"] = Mac,
                        ["Partitions"] = new JsonArray(Enumerable.Range(1, _partitionStates.Length)
                            .Select(p => (JsonNode)new JsonObject { ["Partitions"] = ZoneList(p) }).ToArray())
                    })
                };
            case "GetZonesConfiguration":
                return partition < 1 || partition > _partitionStates.Length
                    ? Error(3)
                    : ZoneList(partition);
            case "GetState":
                return new JsonObject { ["Panels"] = new JsonArray(PanelState()) };
            case "Arm" or "Disarm":
                if ((string?)c["Code"] != userCode) return Error(2);
                if (partition < 1 || partition > _partitionStates.Length) return Error(3);
                var disarm = (string?)c["Command"] == "Disarm";
                // Arm types 1-4 (away, stay, instant, maximum) are partition states 1-4.
                _partitionStates[partition - 1] = disarm
                    ? _zones.Any(z => z.Partition == partition && z.Faulted && !z.Bypassed) ? 6 : 0
                    : (int)c["ArmType"]!;
                if (disarm) _zones.Where(z => z.Partition == partition).ToList().ForEach(z => z.Alarm = false);
                Publish(Event("401", partition, "001"));
                return Result(1);
            case "Bypass":
                if ((string?)c["Code"] != userCode) return Error(2);
                var listed = ((string?)c["Zones"] ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)
                    .Select(int.Parse).ToHashSet();
                if (listed.Any(i => _zones.All(z => z.Index != i))) return Error(4);
                foreach (var zone in _zones)
                {
                    if (listed.Contains(zone.Index) && !zone.Bypassed)
                        Publish(Event("570", zone.Partition, zone.Index.ToString("D3")));
                    zone.Bypassed = listed.Contains(zone.Index);
                }
                return Result(1);
            default:
                return Error(250);
        }
    }

    /// <summary>
    /// A fault on a zone of an armed partition that is not bypassed raises its alarm.
    /// </summary>
    public void ToggleFault(int index)
    {
        lock (_lock)
        {
            var zone = _zones.First(z => z.Index == index);
            zone.Faulted = !zone.Faulted;
            var armed = _partitionStates[zone.Partition - 1] is >= 1 and <= 4;
            if (zone.Faulted && armed && !zone.Bypassed)
            {
                zone.Alarm = true;
                Publish(Event("130", zone.Partition, zone.Index.ToString("D3")));
            }
            else Publish(Message(null));
        }
    }

    public void TogglePower()
    {
        lock (_lock)
        {
            _acLoss = !_acLoss;
            Publish(Event("301", 1, "001"));
        }
    }

    public void ToggleLink()
    {
        lock (_lock)
        {
            _linked = !_linked;
            Publish(Message(null));
        }
    }

    private void Publish(JsonObject message)
    {
        foreach (var subscriber in _subscribers.ToList())
            _ = subscriber(message);
    }

    private JsonObject Event(string cid, int partition, string code) => Message(new JsonObject
    {
        ["Mac"] = Mac, ["Playback"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), ["Account"] = "1234",
        ["IsNewEvent"] = -1, ["CID"] = cid, ["SubSystemID"] = partition.ToString(), ["IsZone"] = code == "001" ? 0 : 1,
        ["Code"] = code
    });

    private JsonObject Message(JsonObject? controllerEvent)
    {
        lock (_lock)
            return new JsonObject
            {
                ["PanelConnect"] = new JsonObject { ["Mac"] = _linked ? new JsonArray(Mac) : new JsonArray() },
                ["ControllerEvent"] = controllerEvent,
                ["States"] = _linked ? new JsonObject { ["Panels"] = new JsonArray(PanelState()) } : null
            };
    }

    private JsonObject PanelState() => new()
    {
        ["State"] = new JsonObject
        {
            ["SystemState"] = 1, ["PowerState"] = _acLoss ? 2 : 1, ["BatteryState"] = 1, ["CommState"] = 1
        },
        ["StrMac"] = Mac,
        ["Partitions"] = new JsonArray(Enumerable.Range(1, _partitionStates.Length).Select(p => (JsonNode)new JsonObject
        {
            ["StatePartitions"] = new JsonObject
            {
                ["StrMac"] = Mac, ["ErrCode"] = 0, ["PartitionNo"] = p, ["lState"] = _partitionStates[p - 1]
            },
            ["Id"] = p,
            // Zone conditions: 0 alarm, 1 faulted, 3 bypassed, each with its comma-separated zones.
            ["Partitions"] = new JsonArray(new (int Type, Func<Zone, bool> Has)[]
                    { (0, z => z.Alarm), (1, z => z.Faulted), (3, z => z.Bypassed) }
                .Select(c => (c.Type, Zones: string.Join(",", _zones.Where(z => z.Partition == p && c.Has(z)).Select(z => z.Index))))
                .Where(c => c.Zones != "")
                .Select(c => (JsonNode)new JsonObject
                {
                    ["StrMac"] = Mac, ["PartitionNo"] = p, ["strResult"] = c.Zones, ["lState"] = c.Type
                }).ToArray())
        }).ToArray())
    };

    private JsonArray ZoneList(int partition) => new(_zones.Where(z => z.Partition == partition).Select(z =>
        (JsonNode)new JsonObject
        {
            ["StrMac"] = Mac, ["ErrCode"] = 0, ["PartitionNo"] = partition, ["ZoneIndex"] = z.Index,
            ["ZoneNo"] = z.Index, ["ZoneType"] = z.Index == 1 ? 1 : 3, ["ZoneDeviceType"] = 0,
            ["Description"] = z.Description
        }).ToArray());

    private static JsonObject Result(int result) => new() { ["result"] = result };

    private static JsonObject Error(int code) => new() { ["ErrCode"] = code };
}
