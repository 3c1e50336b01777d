// Stand-in for the VORON controller (branches "rubezh" holding zones) that the driver
// 067_dralariadrivervoronmodule reaches over TCP. Written from what the driver sends and parses:
// lines end in CRLF; GET_B_COUNT -> count; GET_B_CFG,b -> zones,name; GET_F_CFG,b,z -> states
// joined by '-',name; "b,z,cmd" sets a zone: 0 arms a disarmed zone, -1 disarms, 1..5 confirms that alarm.
// Each change is pushed to every client as "ddMMyyyy,HHmmss,b,z,code".
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace VoronDevice;

public class VoronPanel
{
    public record Zone(string Name)
    {
        public bool Armed { get; set; } = true;
        public SortedSet<int> Alarms { get; } = [];
        public string States => Armed ? string.Join("-", Alarms.Prepend(0)) : "-1";
    }

    public List<(string Name, List<Zone> Zones)> Branches { get; } = [];
    /// <summary>How many zone configurations the panel has answered.</summary>
    public int ZoneReads { get; private set; }
    private readonly TcpListener _listener;
    private readonly ConcurrentDictionary<TcpClient, StreamWriter> _clients = new();

    public VoronPanel(int port, int branches, int zones)
    {
        for (var b = 1; b <= branches; b++)
            Branches.Add(($"Rubezh {b}", Enumerable.Range(1, zones).Select(z => new Zone($"Zone {b}.{z}")).ToList()));
        _listener = new TcpListener(IPAddress.Loopback, port);
    }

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
        var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
        _clients[client] = writer;
        using var reader = new StreamReader(stream);
        try
        {
            while (await reader.ReadLineAsync(token) is { } line)
            {
                Console.WriteLine("<- " + line);
                var answer = Handle(line.Split(','));
                if (answer is not null) await Send(writer, answer);
            }
        }
        catch (Exception e) when (e is IOException or OperationCanceledException or ObjectDisposedException) { }
        _clients.TryRemove(client, out _);
        client.Dispose();
    }

    private string? Handle(string[] fields)
    {
        lock (Branches)
        {
            switch (fields[0])
            {
                case "GET_B_COUNT":
                    return Branches.Count.ToString();
                case "GET_B_CFG" when find(fields[1], "1") is (var branch, _):
                    return $"{branch.Zones.Count},{branch.Name}";
                case "GET_F_CFG" when find(fields[1], fields[2]) is (_, { } zone):
                    ZoneReads++;
                    return $"{zone.States},{zone.Name}";
                default:
                    if (fields.Length == 3 && find(fields[0], fields[1]) is (_, { } z) && int.TryParse(fields[2], out var cmd))
                        Command(int.Parse(fields[0]), int.Parse(fields[1]), z, cmd);
                    return null;
            }
        }
    }

    private ((string Name, List<Zone> Zones), Zone?)? find(string b, string z)
    {
        if (!int.TryParse(b, out var bi) || bi < 1 || bi > Branches.Count || !int.TryParse(z, out var zi)) return null;
        var branch = Branches[bi - 1];
        return (branch, zi >= 1 && zi <= branch.Zones.Count ? branch.Zones[zi - 1] : null);
    }

    private void Command(int b, int z, Zone zone, int cmd)
    {
        switch (cmd)
        {
            // Only a zone that was disarmed reports being armed: the driver sends 0 after every
            // confirm, and an "armed" event clears all of the zone's alarms on its side.
            case 0 when !zone.Armed:
                zone.Armed = true;
                Push(b, z, 0);
                break;
            case -1:
                zone.Armed = false;
                zone.Alarms.Clear();
                Push(b, z, -1);
                break;
            case >= 1 and <= 5:
                zone.Alarms.Remove(cmd);
                break;
        }
    }

    /// <summary>An alarm raised on an armed zone, as a detector would.</summary>
    public void Alarm(int b, int z, int alarm)
    {
        lock (Branches)
        {
            if (find(b.ToString(), z.ToString()) is not (_, { Armed: true } zone)) return;
            zone.Alarms.Add(alarm);
            Push(b, z, alarm);
        }
    }

    private void Push(int b, int z, int code)
    {
        var line = $"{DateTime.Now:ddMMyyyy,HHmmss},{b},{z},{code}";
        foreach (var writer in _clients.Values) _ = Send(writer, line);
    }

    private static async Task Send(StreamWriter writer, string line)
    {
        Console.WriteLine("-> " + line);
        try { await writer.WriteLineAsync(line); }
        catch (Exception e) when (e is IOException or ObjectDisposedException) { }
    }
}
