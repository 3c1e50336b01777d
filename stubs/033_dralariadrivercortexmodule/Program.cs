// Stand-in for a Cortex alarm panel (device) on the WinSC link of driver module 033_dralariadrivercortexmodule.
// The driver listens; this panel dials it at 127.0.0.1:PORT, answers the HIT-VMS greeting with "WinSC",
// sends keep-alives, executes "OBJ:CMD" commands on its objects (arm state, two outputs) and answers
// "E<code>", and sends "Nr=OBJ,E=CODE,Z=ZONE,P=PART" events: one per arm change, and those typed on stdin.
// It dials until the driver accepts, and dials again whenever the driver drops the link (a restart on new settings).
// Usage: dotnet run --project stubs/033_dralariadrivercortexmodule -- PORT [OBJECTS]
// stdin: "event OBJ CODE ZONE [PART]" sends an event, "state" prints the objects, "quit" ends.
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Text;

if (args.Length > 0 && int.TryParse(args[0], out var port))
{
    var panel = new CortexPanel(args.Length > 1 ? int.Parse(args[1]) : 1);
    _ = Task.Run(async () =>
    {
        while (true)
        {
            try
            {
                await panel.ConnectAsync("127.0.0.1", port, CancellationToken.None);
                Console.WriteLine($"panel connected to 127.0.0.1:{port}");
                await panel.Closed;
                Console.WriteLine("link closed, dialling again");
            }
            catch (Exception e) when (e is SocketException or IOException) { }
            await Task.Delay(200);
        }
    });
    while (Console.ReadLine() is { } line && line != "quit")
    {
        var p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (p.Length >= 4 && p[0] == "event")
            await panel.SendEventAsync(int.Parse(p[1]), p[2], int.Parse(p[3]), p.Length > 4 ? int.Parse(p[4]) : 0);
        else if (p is ["state"])
            foreach (var (n, o) in panel.Objects)
                Console.WriteLine($"object {n}: arm {o.Arm}, outputs {string.Join(",", o.Outputs)}");
    }
    panel.Dispose();
}
else Console.WriteLine("usage: PORT [OBJECTS]");

public class PanelObject
{
    public int Arm { get; set; }
    public bool[] Outputs { get; } = new bool[2];
}

public class CortexPanel : IDisposable
{
    TcpClient _client = new();
    readonly SemaphoreSlim _sending = new(1);
    readonly ConcurrentQueue<TaskCompletionSource> _acks = new();
    CancellationTokenSource _stop = new();
    TaskCompletionSource _closed = new();
    NetworkStream _stream = null!;

    public ConcurrentDictionary<int, PanelObject> Objects { get; } = new();

    public CortexPanel(int objects)
    {
        for (var i = 1; i <= objects; i++) Objects[i] = new PanelObject();
    }

    /// Completes when the link of the last ConnectAsync ends.
    public Task Closed => _closed.Task;

    public async Task ConnectAsync(string host, int port, CancellationToken token)
    {
        Dispose();
        (_client, _stop, _closed) = (new TcpClient(), new CancellationTokenSource(), new TaskCompletionSource());
        _acks.Clear();
        await _client.ConnectAsync(host, port, token);
        _stream = _client.GetStream();
        var greeting = await readAsync(token);
        if (!greeting.StartsWith("HIT-VMS")) throw new IOException("Unexpected greeting: " + greeting);
        await writeAsync("WinSC");
        _ = Task.Run(() => readLoop(_stop.Token));
        _ = Task.Run(() => keepAlive(_stop.Token));
    }

    public Task SendEventAsync(int obj, string code, int zone, int part) => sendAsync($"Nr={obj},E={code},Z={zone},P={part}");

    async Task<string> readAsync(CancellationToken token)
    {
        var buffer = new byte[1024];
        var n = await _stream.ReadAsync(buffer, token);
        if (n == 0) throw new IOException("Connection closed");
        return Encoding.UTF8.GetString(buffer, 0, n);
    }

    Task writeAsync(string message) => _stream.WriteAsync(Encoding.UTF8.GetBytes(message)).AsTask();

    /// Sends one message and waits until the driver acknowledges it, so no two messages share one read.
    async Task sendAsync(string message)
    {
        await _sending.WaitAsync();
        try
        {
            var ack = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            _acks.Enqueue(ack);
            await writeAsync(message);
            await ack.Task.WaitAsync(TimeSpan.FromSeconds(5));
        }
        finally { _sending.Release(); }
    }

    async Task keepAlive(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            await Task.Delay(TimeSpan.FromSeconds(10), token);
            await sendAsync("@");
        }
    }

    async Task readLoop(CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
                foreach (var line in (await readAsync(token)).Split("\r\n", StringSplitOptions.RemoveEmptyEntries))
                {
                    if (line is "0" or "@") { if (_acks.TryDequeue(out var ack)) ack.TrySetResult(); }
                    else _ = Task.Run(() => execute(line));
                }
        }
        catch (Exception) when (token.IsCancellationRequested || !_client.Connected) { }
        catch (IOException) { }
        finally
        {
            _stop.Cancel();
            _closed.TrySetResult();
        }
    }

    /// "OBJ:1".."OBJ:4" switch output 1 or 2 on or off; "OBJ:STATE.CODE" sets the arm state.
    async Task execute(string command)
    {
        var parts = command.Split(':');
        string? @event = null;
        int code, obj = 0;
        if (parts.Length != 2 || !int.TryParse(parts[0], out obj)) code = 4;
        else if (!Objects.TryGetValue(obj, out var o)) code = 1;
        else if (int.TryParse(parts[1], out var output) && output is >= 1 and <= 4)
        {
            o.Outputs[(output - 1) / 2] = output % 2 == 1;
            code = 0;
        }
        else if (parts[1].Split('.') is [var state, var pin] && int.TryParse(state, out var arm) && arm is >= 0 and <= 2 && pin.All(char.IsDigit))
        {
            @event = arm == 0 ? "1401" : "3401";
            o.Arm = arm;
            code = 0;
        }
        else code = 4;
        await sendAsync("E" + code);
        if (@event != null) await SendEventAsync(obj, @event, 0, 0);
    }

    public void Dispose()
    {
        _stop.Cancel();
        _client.Dispose();
    }
}
