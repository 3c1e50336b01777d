// Stand-in for the WebSocket transport connector of the ActiveMQ broker, which Debian's activemq lacks, and for the
// alarm system that publishes to the broker, for driver 082_dralariadriveractivemqmodule:
// StompGateway WS_PORT [STOMP_PORT [LOGIN PASSCODE [TOPIC]]] (defaults 40821, admin, secret, alarms).
// It serves ws://127.0.0.1:WS_PORT with the "stomp" subprotocol: each WebSocket client gets its own connection to
// the broker's STOMP port on 127.0.0.1, its messages go to the broker as they are, and the broker's stream goes back
// one frame (up to its NUL) or one heart-beat line a text message. Lines typed on standard input publish to
// /topic/TOPIC through the gateway's own STOMP connection: "alarm AREA DETECTOR [LEVEL [INFO...]]" an alarm
// (JSON with the next id and the time now as originTime), "raw TEXT" a body as it is; "list" prints what was sent.
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;

int wsPort = int.Parse(args[0]);
int stompPort = args.Length > 1 ? int.Parse(args[1]) : 40821;
string login = args.Length > 2 ? args[2] : "admin", passcode = args.Length > 3 ? args[3] : "secret";
string topic = args.Length > 4 ? args[4] : "alarms";
var sent = new List<string>();

var builder = WebApplication.CreateSlimBuilder();
builder.Logging.ClearProviders();
builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, wsPort));
var app = builder.Build();
app.UseWebSockets();
app.Run(async context =>
{
    if (!context.WebSockets.IsWebSocketRequest) { context.Response.StatusCode = 400; return; }
    using var socket = await context.WebSockets.AcceptWebSocketAsync("stomp");
    using var broker = new TcpClient();
    await broker.ConnectAsync(IPAddress.Loopback, stompPort);
    Console.WriteLine($"client {context.Connection.RemotePort} joined the broker");
    using var stop = CancellationTokenSource.CreateLinkedTokenSource(context.RequestAborted);
    var stream = broker.GetStream();
    var toBroker = Task.Run(async () =>
    {
        var buffer = new byte[65536];
        while (true)
        {
            var result = await socket.ReceiveAsync(buffer, stop.Token);
            if (result.MessageType == WebSocketMessageType.Close) break;
            await stream.WriteAsync(buffer.AsMemory(0, result.Count), stop.Token);
        }
    });
    var toClient = Task.Run(async () =>
    {
        var pending = new List<byte>();
        var buffer = new byte[65536];
        int count;
        while ((count = await stream.ReadAsync(buffer, stop.Token)) > 0)
        {
            pending.AddRange(buffer[..count]);
            foreach (var frame in Split(pending))
                await socket.SendAsync(frame, WebSocketMessageType.Text, true, stop.Token);
        }
    });
    await Task.WhenAny(toBroker, toClient);
    stop.Cancel();
    Console.WriteLine($"client {context.Connection.RemotePort} left");
    if (socket.State == WebSocketState.Open)
        await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
});
await app.StartAsync();
Console.WriteLine($"ws://127.0.0.1:{wsPort} relays STOMP to 127.0.0.1:{stompPort}; alarms go to /topic/{topic}");

int id = 0;
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', 5, StringSplitOptions.RemoveEmptyEntries);
    string? body = words switch
    {
        ["alarm", var area, var detector, ..] => JsonSerializer.Serialize(new
        {
            id = ++id, areaName = area, detector, level = words.Length > 3 && int.TryParse(words[3], out var level) ? level : 1,
            info = words.Length > 4 ? words[4] : "", originTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
        }),
        ["raw", _, ..] => line[4..],
        _ => null
    };
    if (words is ["list"]) { sent.ForEach(Console.WriteLine); continue; }
    if (body is null) { Console.WriteLine("commands: alarm AREA DETECTOR [LEVEL [INFO]] | raw TEXT | list"); continue; }
    try
    {
        await Publish(body);
        sent.Add(body);
        Console.WriteLine($"published {body}");
    }
    catch (Exception e) { Console.WriteLine($"error: {e.Message}"); }
}
await app.StopAsync();

// A STOMP session of its own: CONNECT, SEND with a receipt, whose RECEIPT (or ERROR) ends it.
async Task Publish(string body)
{
    using var client = new TcpClient();
    await client.ConnectAsync(IPAddress.Loopback, stompPort);
    var stream = client.GetStream();
    var bytes = Encoding.UTF8.GetBytes(body);
    await stream.WriteAsync(Encoding.UTF8.GetBytes(
        $"CONNECT\naccept-version:1.2\nhost:/\nlogin:{login}\npasscode:{passcode}\n\n\0" +
        $"SEND\ndestination:/topic/{topic}\ncontent-type:application/json\ncontent-length:{bytes.Length}\nreceipt:{id}\n\n{body}\0" +
        "DISCONNECT\n\n\0"));
    var pending = new List<byte>();
    var buffer = new byte[4096];
    int count;
    while ((count = await stream.ReadAsync(buffer)) > 0)
    {
        pending.AddRange(buffer[..count]);
        foreach (var frame in Split(pending))
        {
            var text = Encoding.UTF8.GetString(frame);
            if (text.StartsWith("ERROR")) throw new Exception(text.TrimEnd('\0'));
            if (text.StartsWith("RECEIPT")) return;
        }
    }
    throw new Exception("the broker closed the connection");
}

// Takes the whole frames (up to and with their NUL) and heart-beat line ends off the front of the stream's bytes.
static List<byte[]> Split(List<byte> pending)
{
    var frames = new List<byte[]>();
    while (pending.Count > 0)
    {
        int eol = pending[0] == '\n' ? 1 : pending.Count > 1 && pending[0] == '\r' && pending[1] == '\n' ? 2 : 0;
        int end = eol > 0 ? eol : pending.IndexOf(0) + 1;
        if (end == 0) break;
        frames.Add(pending.GetRange(0, end).ToArray());
        pending.RemoveRange(0, end);
    }
    return frames;
}
