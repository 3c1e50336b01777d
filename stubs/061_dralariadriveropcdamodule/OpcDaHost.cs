// Stand-in for the OPC DA servers of a host (see 061_dralariadriveropcdamodule.csproj): each connection asks for the
// server list or connects to one server by its class id, then browses its branches, reads and writes its items. A
// value keeps its item's type: a write of another type that does not convert gives E_BADTYPE, of a read-only item
// E_BADRIGHTS, of an unknown item E_UNKNOWNITEMID. Shutdown tells every connected client and closes the connections.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using AxxOpcRcw;
using AxxOpcRcw.Misc;

namespace OpcDaHost;

/// <summary>
/// A loopback TCP host that answers one JSON request per line on each accepted connection, with the
/// answer carrying the request's id. Each connection keeps its own selected server: "servers" and
/// "connect" work without one, and every other op gets E_FAIL until a connect succeeds. Request
/// handling, console Set and SetQuality, and Shutdown all take the same _lock, so item values never
/// change halfway through an answer. A write goes through Set, which converts the text to the
/// item's current value type, so a value that does not convert gives E_BADTYPE. Browse returns one
/// entry per distinct next name segment under the branch, as an item or a sub-branch. Start with
/// port 0 picks a free port and stores it in Port.
/// </summary>
public sealed class Item(string id, object value, bool writable = true)
{
    public string Id { get; } = id;
    public object Value { get; set; } = value;
    public int Quality { get; set; } = 192;
    public DateTime Timestamp { get; set; } = DateTime.UtcNow;
    public bool Writable { get; } = writable;
}

public sealed record DaServer(Guid Clsid, string ProgId, string Name, Dictionary<string, Item> Items);

public sealed class OpcDaHost(int port)
{
    private readonly TcpListener _listener = new(IPAddress.Loopback, port);
    private readonly List<StreamWriter> _clients = [];
    private readonly object _lock = new();

    public int Port { get; private set; } = port;

    /// <summary>
    /// Plant (branches Line1 with Motor below it, and Tank) and Boiler; an item's id is its branch path and name.
    /// </summary>
    public List<DaServer> Servers { get; } =
    [
        new(Guid.Parse("6c1f4a2e-0d1b-4d55-9a61-3f0e5b7c2a01"), "Standin.Plant.1", "Plant", new[]
        {
            new Item("Line1.Running", false), new Item("Line1.Speed", 0.0), new Item("Line1.Count", 0u, false),
            new Item("Line1.Temperature", 20), new Item("Line1.Status", "idle"), new Item("Line1.Motor.Current", 0.0),
            new Item("Tank.Level", 50.0), new Item("Tank.High", false),
        }.ToDictionary(x => x.Id)),
        new(Guid.Parse("6c1f4a2e-0d1b-4d55-9a61-3f0e5b7c2a02"), "Standin.Boiler.1", "Boiler", new[]
        {
            new Item("Boiler.Pressure", 1.5),
        }.ToDictionary(x => x.Id)),
    ];

    public void Start()
    {
        _listener.Start();
        Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        _ = Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client;
                try { client = await _listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => serve(client));
            }
        });
    }

    private async Task serve(TcpClient client)
    {
        using var _ = client;
        var stream = client.GetStream();
        var reader = new StreamReader(stream, Encoding.UTF8);
        var writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true };
        lock (_lock) _clients.Add(writer);
        DaServer? server = null;
        try
        {
            while (await reader.ReadLineAsync() is { } line)
            {
                var request = JsonNode.Parse(line)!.AsObject();
                JsonObject answer;
                lock (_lock) answer = handle(request, ref server);
                answer["id"] = (int?)request["id"];
                lock (writer) writer.WriteLine(answer.ToJsonString());
            }
        }
        catch (Exception) { }
        finally
        {
            lock (_lock) _clients.Remove(writer);
        }
    }

    private JsonObject handle(JsonObject request, ref DaServer? server)
    {
        switch ((string?)request["op"])
        {
            case "servers":
                return new() { ["error"] = 0, ["servers"] = new JsonArray(Servers.Select(s => (JsonNode)new JsonObject { ["clsid"] = s.Clsid.ToString(), ["progId"] = s.ProgId, ["name"] = s.Name }).ToArray()) };
            case "connect":
                var clsid = Guid.TryParse((string?)request["clsid"], out var id) ? id : Guid.Empty;
                server = Servers.FirstOrDefault(s => s.Clsid == clsid);
                return server is null ? error(Error.E_FAIL) : new() { ["error"] = 0, ["progId"] = server.ProgId, ["name"] = server.Name };
        }
        if (server is null) return error(Error.E_FAIL);
        var itemId = (string?)request["item"] ?? "";
        var item = server.Items.GetValueOrDefault(itemId);
        switch ((string?)request["op"])
        {
            case "browse":
                return new() { ["error"] = 0, ["elements"] = new JsonArray(browse(server, (string?)request["branch"] ?? "").ToArray()) };
            case "read" when item is not null:
                return new() { ["error"] = 0, ["value"] = Wire.Encode(item.Value), ["quality"] = item.Quality, ["ts"] = item.Timestamp.ToString("O") };
            case "write" when item is not null:
                if (!item.Writable) return error(Error.E_BADRIGHTS);
                try
                {
                    Set(server, itemId, Convert.ToString(Wire.Decode(request["value"]), CultureInfo.InvariantCulture) ?? "");
                    return new() { ["error"] = 0 };
                }
                catch (Exception) { return error(Error.E_BADTYPE); }
            case "read" or "write":
                return error(Error.E_UNKNOWNITEMID);
            default:
                return error(Error.E_FAIL);
        }
    }

    private static JsonObject error(Error code) => new() { ["error"] = (int)code };

    private static IEnumerable<JsonNode> browse(DaServer server, string branch)
    {
        var prefix = branch == "" ? "" : branch + ".";
        var seen = new HashSet<string>();
        foreach (var item in server.Items.Values.Where(x => x.Id.StartsWith(prefix)))
        {
            var rest = item.Id[prefix.Length..];
            var dot = rest.IndexOf('.');
            var name = dot < 0 ? rest : rest[..dot];
            if (!seen.Add(name)) continue;
            yield return dot < 0
                ? new JsonObject { ["name"] = name, ["itemId"] = item.Id, ["isItem"] = true, ["type"] = item.Value.GetType().Name }
                : new JsonObject { ["name"] = name, ["itemId"] = prefix + name, ["isItem"] = false };
        }
    }

    /// <summary>
    /// Sets an item's value from its text, kept in the item's type.
    /// </summary>
    public void Set(DaServer server, string itemId, string text)
    {
        lock (_lock)
        {
            var item = server.Items[itemId];
            item.Value = Convert.ChangeType(text, item.Value.GetType(), CultureInfo.InvariantCulture);
            item.Timestamp = DateTime.UtcNow;
            Console.WriteLine($"{server.Name} {itemId} = {item.Value}");
        }
    }

    public void SetQuality(DaServer server, string itemId, int quality)
    {
        lock (_lock) server.Items[itemId].Quality = quality;
    }

    /// <summary>
    /// Tells every client that the servers shut down and ends their connections.
    /// </summary>
    public void Shutdown(string reason)
    {
        lock (_lock)
            foreach (var client in _clients.ToList())
                try
                {
                    lock (client) client.WriteLine(new JsonObject { ["shutdown"] = reason }.ToJsonString());
                    client.BaseStream.Close();
                }
                catch (Exception) { }
    }

    public void Stop()
    {
        _listener.Stop();
        Shutdown("Host stopped");
    }
}
