// Stand-in for the perimeter controller that 087_dralariadriverdeasecurityfusionm reaches through the
// map library's stand-in (deamap/deamap.c): its zones (mode, state, counters, name) and 16 digital
// outputs, one text line per request on 127.0.0.1, the signals it queues read by EVENTS.
// Usage: DeaFusionController PORT PASSWORD [ZONES]
// Input: alarm Z, tamper Z, fail Z, restore Z, level Z L, input N 0|1, list.
using System.Net;
using System.Net.Sockets;

var port = int.Parse(args[0]);
var password = args.Length > 1 ? args[1] : "12345678";
var zoneCount = args.Length > 2 ? int.Parse(args[2]) : 4;
var panel = new Panel(password, zoneCount);
Console.WriteLine($"controller on 127.0.0.1:{panel.Listen(port)}, {zoneCount} zones");
while (Console.ReadLine() is { } line)
{
    Console.WriteLine(panel.Input(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
}

public class Zone(int id, string name)
{
    public int Id = id, Mode = 1, State = 1, Alarms, Tampers, Fails;
    public string Name = name;
    public override string ToString() => $"{Id} {Mode} {State} {Alarms} {Tampers} {Fails} {Name}";
}

public class Panel(string password, int zoneCount)
{
    public int Listen(int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        _ = Task.Run(async () =>
        {
            while (true)
            {
                var client = await listener.AcceptTcpClientAsync();
                _ = Task.Run(() => Serve(client));
            }
        });
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    // Signal types, as the library's TDeaMapSigType numbers them.
    const int ResAlarm = 1, SetAlarm = 4, SetTamper = 5, SetFail = 6, DigIn = 8, ModeChange = 10, ZoneSt = 12, DigOutSt = 13;
    public readonly Dictionary<int, Zone> Zones = Enumerable.Range(1, zoneCount).ToDictionary(i => i, i => new Zone(i, $"Zone {i}"));
    readonly List<Queue<string>> _sessions = [];
    public int Io;

    void Signal(int type, int level, int mask, Zone? zone)
    {
        lock (_sessions)
        {
            foreach (var queue in _sessions) queue.Enqueue($"SIG {type} {level} {mask} {Io} {zone?.ToString() ?? "0 0 0 0 0 0 -"}");
        }
    }

    public void Serve(TcpClient client)
    {
        var queue = new Queue<string>();
        using var stream = client.GetStream();
        using var reader = new StreamReader(stream);
        using var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
        var loggedIn = false;
        try
        {
            while (reader.ReadLine() is { } line)
            {
                var words = line.Split(' ');
                if (words[0] == "LOGIN")
                {
                    loggedIn = words.Length > 1 && words[1] == password;
                    writer.WriteLine(loggedIn ? "OK" : "ERR");
                    if (loggedIn) lock (_sessions) _sessions.Add(queue);
                    continue;
                }
                if (!loggedIn) { writer.WriteLine("ERR 10026"); continue; }
                lock (_sessions) writer.Write(Answer(words, queue));
            }
        }
        catch (IOException) { }
        finally { lock (_sessions) _sessions.Remove(queue); }
    }

    string Answer(string[] words, Queue<string> queue)
    {
        Zone? zone = null;
        var id = words.Length > 1 && int.TryParse(words[1], out var n) ? n : -1;
        switch (words[0])
        {
            case "STATE":
                return $"STATE {Zones.Count} 1 1 1\n";
            case "ZONE" when Zones.TryGetValue(id, out zone):
                return $"ZONE {zone}\n";
            case "MODE" when Zones.TryGetValue(id, out zone):
                var mode = int.Parse(words[2]);
                if (mode is < 1 or > 3) return "ERR 10017\n";
                zone.Mode = mode;
                Console.WriteLine($"zone {id} mode {mode}");
                Signal(ModeChange, 0, 0, zone);
                return "OK\n";
            case "OP" when id is >= 0 and < 16:
                var op = int.Parse(words[2]);
                if (op is not (3 or 4)) return "ERR 10024\n";
                Io = op == 3 ? Io | 1 << id : Io & ~(1 << id);
                Console.WriteLine($"output {id} {(op == 3 ? "on" : "off")}");
                Signal(DigOutSt, 0, 1 << id, null);
                return "OK\n";
            case "EVENTS":
                var lines = string.Concat(queue.Select(x => x + "\n"));
                queue.Clear();
                return lines + "END\n";
            case "ZONE" or "MODE":
                return "ERR 10021\n";
            default:
                return "ERR 10024\n";
        }
    }

    public string Input(string[] words)
    {
        lock (_sessions)
        {
            if (words.Length == 1 && words[0] == "list")
                return string.Join("\n", Zones.Values.Select(z => $"zone {z}")) + $"\nio {Io}";
            if (words.Length < 2 || !int.TryParse(words[1], out var id)) return "?";
            if (words[0] == "input" && words.Length == 3 && id is >= 0 and < 16)
            {
                Io = words[2] == "1" ? Io | 1 << id : Io & ~(1 << id);
                Signal(DigIn, 0, 1 << id, null);
                return $"io {Io}";
            }
            if (!Zones.TryGetValue(id, out var zone)) return "no such zone";
            switch (words[0])
            {
                case "alarm": zone.State = 3; zone.Alarms++; Signal(SetAlarm, 0, 0, zone); break;
                case "tamper": zone.State = 4; zone.Tampers++; Signal(SetTamper, 0, 0, zone); break;
                case "fail": zone.State = 5; zone.Fails++; Signal(SetFail, 0, 0, zone); break;
                case "restore": zone.State = 1; Signal(ResAlarm, 0, 0, zone); break;
                case "level" when words.Length == 3: Signal(ZoneSt, int.Parse(words[2]), 0, zone); break;
                default: return "?";
            }
            return $"zone {zone}";
        }
    }
}
