// Stand-in for the lighting concentrator: one serial line and one network group with their
// controllers, inputs, outputs, lamps and a lamp group, kept in memory. It serves status.cgi (JSON),
// config.cgi (XML), and the signed POSTs test.cgi and actions.cgi over plain HTTP/1.1, and pushes every
// status change as a length-prefixed JSON frame to each client of its event port.
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;
using SimpleBase;

public class Concentrator(string password, string code)
{
    public const int Lamp = 3, LampGroup = 4;

    private sealed class Item(int id, int type, int addr, string name, int status, params Item[] children)
    {
        public int Id => id;
        public int Type => type;
        public int Addr => addr;
        public string Name => name;
        public Item[] Children => children;
        public int Status = status, Net = 3;
        public int[] Members = [];
    }

    private readonly string _configGuid = Guid.NewGuid().ToString();
    private readonly List<Stream> _subscribers = [];
    private readonly SemaphoreSlim _push = new(1);
    private readonly Item _line = new(1, 1, 1, "Line 1",
        0, new Item(10, 2, 1, "KLS 1", 3,
            new(11, 7, 1, "Door input", 21), new(12, 8, 1, "Siren output", 21),
            new(13, Lamp, 1, "Lamp 1", 11), new(14, Lamp, 2, "Lamp 2", 11),
            new(15, LampGroup, 1, "Gate lamps", 0) { Members = [1, 2] }));
    private readonly Item _netGroup = new(2, 5, 2, "Net group 1",
        0, new Item(20, 2, 1, "KLS 2", 3, new Item(21, Lamp, 1, "Lamp 3", 11)));

    public async Task<(int Http, int Events)> StartAsync(int httpPort, int eventPort)
    {
        var http = new TcpListener(IPAddress.Loopback, httpPort);
        var events = new TcpListener(IPAddress.Loopback, eventPort);
        http.Start();
        events.Start();
        _ = Accept(http, client => Serve(client.GetStream()));
        _ = Accept(events, async client =>
        {
            lock (_subscribers) _subscribers.Add(client.GetStream());
            await Task.CompletedTask;
        });
        return (((IPEndPoint)http.LocalEndpoint).Port, ((IPEndPoint)events.LocalEndpoint).Port);
    }

    /// <summary>Sets an item's status (a lamp's 2 or 3 sets its network status) and pushes the change.</summary>
    public async Task SetStatus(int id, int data)
    {
        var item = All().FirstOrDefault(x => x.Id == id) ?? throw new ArgumentException($"No item {id}");
        if (item.Type == Lamp && data is 2 or 3) item.Net = data;
        else item.Status = data;
        await Push(item, data);
    }

    private static async Task Accept(TcpListener listener, Func<TcpClient, Task> serve)
    {
        while (true)
        {
            var client = await listener.AcceptTcpClientAsync();
            _ = Task.Run(() => serve(client));
        }
    }

    private IEnumerable<Item> All() => new[] { _line, _netGroup }.SelectMany(Flatten);

    private static IEnumerable<Item> Flatten(Item item) => item.Children.SelectMany(Flatten).Prepend(item);

    private async Task Serve(Stream stream)
    {
        using var _ = stream;
        var reader = new BufferedStream(stream);
        try
        {
            while (await ReadRequest(reader) is var (method, path, headers, body))
            {
                var (status, type, content) = (method, path) switch
                {
                    ("GET", "/status.cgi") => (200, "application/json", Status()),
                    ("GET", "/config.cgi") => (200, "application/xml", Configuration()),
                    ("POST", "/test.cgi" or "/actions.cgi") when !Signed(path, headers, body) => (401, "text/plain", ""),
                    ("POST", "/test.cgi") => (202, "text/plain", ""),
                    ("POST", "/actions.cgi") => (await Act(body), "text/plain", ""),
                    _ => (404, "text/plain", "")
                };
                var reply = $"HTTP/1.1 {status} {(HttpStatusCode)status}\r\nDate: {DateTime.UtcNow:R}\r\nContent-Type: {type}\r\n" +
                            $"Content-Length: {Encoding.UTF8.GetByteCount(content)}\r\n\r\n{content}";
                await stream.WriteAsync(Encoding.UTF8.GetBytes(reply));
            }
        }
        catch (IOException)
        {
        }
    }

    private static async Task<(string, string, Dictionary<string, string>, string)?> ReadRequest(Stream stream)
    {
        var head = new List<byte>();
        var one = new byte[1];
        while (head.Count < 4 || Encoding.Latin1.GetString(head[^4..].ToArray()) != "\r\n\r\n")
        {
            if (await stream.ReadAsync(one) == 0)
                return null;
            head.Add(one[0]);
        }
        var lines = Encoding.Latin1.GetString(head.ToArray()).Split("\r\n", StringSplitOptions.RemoveEmptyEntries);
        var headers = new Dictionary<string, string>();
        foreach (var pair in lines.Skip(1).Select(l => l.Split(':', 2)))
            headers[pair[0].Trim().ToLowerInvariant()] = pair[1].Trim();
        var body = new byte[headers.TryGetValue("content-length", out var length) ? int.Parse(length) : 0];
        await stream.ReadExactlyAsync(body);
        var start = lines[0].Split(' ');
        return (start[0], start[1], headers, Encoding.Latin1.GetString(body));
    }

    /// <summary>X-Digest-Auth is HMAC-SHA1 of X-Created, method, path and body, keyed by PBKDF2 of the password.</summary>
    private bool Signed(string path, Dictionary<string, string> headers, string body)
    {
        if (!headers.TryGetValue("x-created", out var created) || !headers.TryGetValue("x-digest-auth", out var digest))
            return false;
        var salt = Base32.Crockford.Decode(code.Replace("-", "")).ToArray();
        var key = Rfc2898DeriveBytes.Pbkdf2(password, salt, 8192, HashAlgorithmName.SHA1, 20);
        return Convert.ToHexStringLower(HMACSHA1.HashData(key, Encoding.Latin1.GetBytes(created + "POST" + path + body))) == digest;
    }

    /// <summary>Sets a lamp's light mode, or that of every lamp of a group, from the command's data.</summary>
    private async Task<int> Act(string body)
    {
        using var json = JsonDocument.Parse(body);
        var (id, type, data) = (json.RootElement.GetProperty("id").GetInt32(),
            json.RootElement.GetProperty("item_type").GetInt32(), json.RootElement.GetProperty("data").GetInt32());
        var controller = All().FirstOrDefault(c => c.Children.Any(x => x.Id == id && x.Type == type));
        if (controller is null || type is not (Lamp or LampGroup) || data is < 10 or > 12)
            return 400;
        var target = controller.Children.First(x => x.Id == id);
        foreach (var lamp in controller.Children.Where(x => x.Type == Lamp && (x == target || target.Members.Contains(x.Addr))))
        {
            lamp.Status = data;
            await Push(lamp, data);
        }
        return 202;
    }

    private async Task Push(Item item, int data)
    {
        var json = JsonSerializer.Serialize(new
        {
            doc_type = "event", timestamp = DateTime.UtcNow, id = item.Id, item_type = item.Type, faults = 0,
            changes = new[] { new { id = item.Id, item_type = item.Type, changed = 1, data } }
        });
        var frame = new byte[4 + json.Length];
        BitConverter.TryWriteBytes(frame.AsSpan(0, 4), IPAddress.HostToNetworkOrder(json.Length));
        Encoding.Latin1.GetBytes(json, frame.AsSpan(4));
        await _push.WaitAsync();
        try
        {
            Stream[] subscribers;
            lock (_subscribers) subscribers = _subscribers.ToArray();
            foreach (var subscriber in subscribers)
            {
                try { await subscriber.WriteAsync(frame); }
                catch (IOException) { lock (_subscribers) _subscribers.Remove(subscriber); }
            }
        }
        finally { _push.Release(); }
    }

    private string Status() => JsonSerializer.Serialize(new
    {
        doc_type = "status", config_guid = _configGuid,
        lines = new[] { _line, _netGroup }.Select(line => new
        {
            id = line.Id, item_type = line.Type,
            controllers = line.Children.Select(c => new
            {
                id = c.Id, item_type = c.Type, addr = c.Addr, net_status = c.Status, faults = 0,
                inputs = Of(c, 7).Select(x => new { id = x.Id, item_type = x.Type, addr = x.Addr, monitoring = 1, line_status = x.Status }),
                outputs = Of(c, 8).Select(x => new { id = x.Id, item_type = x.Type, addr = x.Addr, relay_status = x.Status }),
                lanterns = Of(c, Lamp).Select(x => new
                {
                    id = x.Id, item_type = x.Type, addr = x.Addr, net_status = x.Net, light_status = x.Status,
                    input_status = 0, faults = 0
                })
            })
        })
    });

    private static IEnumerable<Item> Of(Item controller, int type) => controller.Children.Where(x => x.Type == type);

    private string Configuration()
    {
        XElement Element(string name, Item x, params object[] content) =>
            new(name, new XAttribute("ID", x.Id), new XAttribute("Addr", x.Addr), new XAttribute("Name", x.Name), content);
        XElement Controllers(Item line) => new("Controllers", line.Children.Select(c => Element("Controller", c,
            new XElement("Inputs", Of(c, 7).Select(x => Element("Input", x))),
            new XElement("Outputs", Of(c, 8).Select(x => Element("Output", x))),
            new XElement("Lanterns", Of(c, Lamp).Select(x => Element("Lantern", x))),
            new XElement("LanternGroups", Of(c, LampGroup).Select(x => Element("LanternGroup", x,
                new XElement("LanternsList", x.Members.Select(a => new XElement("Addr", a)))))))));
        return new XElement("ZaryaConfiguration", new XAttribute("ConfigGUID", _configGuid), new XAttribute("version", "1.0"),
            new XElement("Lines", Element("Line", _line, Controllers(_line))),
            new XElement("NetGroups", Element("NetGroup", _netGroup, Controllers(_netGroup)))).ToString();
    }
}
