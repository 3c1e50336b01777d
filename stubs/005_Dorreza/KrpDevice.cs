// Stand-in for the KRP-09 radiation monitor that the driver 005_Dorreza reaches over TCP. Written from
// what the driver sends and parses: ASCII lines; the driver sends <KRP> blocks (its server <ID>, and a
// <Command> with <TestK>, <Sound> or <Blink> to change a mode; without one it is the keep-alive), the
// monitor sends <Alarm> blocks whose opening and closing tags stand on lines of their own: <State>
// (Ready, Prep, Alarm, AlarmFin), <Alarm_level>, <Time> of each level, the end and the maximum, <Win>
// (isotope, sigma, its maximum), <Service> (the modes) and <SummCounts>. It sends its status when a
// driver connects, after each block it receives and on each change; TestK 1 starts its self-test
// (Prep), TestK 0 ends it.
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace KrpMonitor;

public class KrpDevice
{
    public string State { get; private set; } = "Ready";
    public int Level { get; private set; }
    public int TestK { get; private set; }
    public int Sound { get; private set; }
    public int Blink { get; private set; }
    /// <summary>The server id of the last block received.</summary>
    public string ServerId { get; private set; } = "";
    public IPEndPoint EndPoint => (IPEndPoint)_listener.LocalEndpoint;

    private string _isotope = "";
    private double _sigma, _sigmaMax;
    private long _counts;
    private readonly string?[] _levelTimes = new string?[3];
    private string? _endTime, _maxTime;
    private readonly TcpListener _listener;
    private readonly ConcurrentDictionary<TcpClient, StreamWriter> _clients = new();

    public KrpDevice(IPAddress address, int port)
    {
        if (!IPAddress.IsLoopback(address))
            throw new ArgumentException("The stand-in listens on loopback only", nameof(address));
        _listener = new TcpListener(address, port);
        _listener.Start();
    }

    public async Task Run(CancellationToken token)
    {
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
        var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
        _clients[client] = writer;
        Console.WriteLine($"driver connected from {client.Client.RemoteEndPoint}");
        using var reader = new StreamReader(stream, Encoding.ASCII);
        StringBuilder? block = null;
        try
        {
            Send(writer, Status());
            while (await reader.ReadLineAsync(token) is { } line)
            {
                var s = line.Trim();
                if (s.StartsWith("<KRP")) block = new StringBuilder();
                if (block is null) continue;
                block.AppendLine(line);
                if (s != "</KRP>" && !(s.StartsWith("<KRP") && s.EndsWith("/>"))) continue;
                Console.WriteLine("<- " + string.Join(" ", block.ToString().Split('\n', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)));
                Handle(XElement.Parse(block.ToString()));
                block = null;
                Send(writer, Status());
            }
        }
        catch (Exception e) when (e is IOException or OperationCanceledException or ObjectDisposedException or XmlException) { }
        _clients.TryRemove(client, out _);
        client.Dispose();
        Console.WriteLine("driver disconnected");
    }

    private void Handle(XElement krp)
    {
        lock (_clients)
        {
            ServerId = (string?)krp.Element("ID") ?? "";
            if (krp.Element("Command") is not { } command) return;
            if ((int?)command.Element("Sound") is { } sound) Sound = sound;
            if ((int?)command.Element("Blink") is { } blink) Blink = blink;
            if ((int?)command.Element("TestK") is { } test)
            {
                TestK = test;
                if (test == 1 && State == "Ready") State = "Prep";
                else if (test == 0 && State == "Prep") State = "Ready";
            }
        }
    }

    public void Ready() => change(() =>
    {
        (State, Level, _isotope, _sigma, _sigmaMax, _endTime, _maxTime) = ("Ready", 0, "", 0, 0, null, null);
        Array.Clear(_levelTimes);
    });

    public void Preparation() => change(() => State = "Prep");

    /// <summary>An alarm of the level (1..3) on the isotope at the sigma; each level reached keeps its time.</summary>
    public void Alarm(int level, string isotope, double sigma) => change(() =>
    {
        (State, Level, _isotope, _sigma, _endTime) = ("Alarm", level, isotope, sigma, null);
        for (var l = 0; l < Math.Min(level, 3); l++) _levelTimes[l] ??= now();
        if (sigma > _sigmaMax) (_sigmaMax, _maxTime) = (sigma, now());
    });

    public void Finish() => change(() => (State, _endTime) = ("AlarmFin", now()));

    public void Counts(long counts) => change(() => _counts = counts);

    private static string now() => DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);

    private void change(Action apply)
    {
        lock (_clients) apply();
        var status = Status();
        foreach (var writer in _clients.Values) Send(writer, status);
    }

    /// <summary>The monitor's status as the block it sends.</summary>
    public string Status()
    {
        lock (_clients)
        {
            static string number(double v) => v.ToString(CultureInfo.InvariantCulture);
            var time = new XElement("Time", _levelTimes.Select((t, i) => t is null ? null : new XElement($"Alarm{i + 1}", t)),
                _endTime is null ? null : new XElement("AlarmEnd", _endTime), _maxTime is null ? null : new XElement("AlarmMax", _maxTime));
            var alarm = new XElement("Alarm",
                new XElement("ID", ServerId), new XElement("Device", "KRP-09"), new XElement("State", State),
                new XElement("Alarm_level", Level), new XElement("DetNumber", 1), time,
                new XElement("Win", new XElement("SigmaDMax", _sigmaMax > 0 ? number(_sigmaMax) : ""), new XElement("Name", _isotope),
                    new XElement("Sigma", number(_sigma))),
                new XElement("Service", new XElement("TestK", TestK), new XElement("Sound", Sound), new XElement("Blink", Blink)),
                new XElement("SummCounts", _counts));
            return alarm.ToString();
        }
    }

    private static void Send(StreamWriter writer, string block)
    {
        try
        {
            // Blocks sent to one driver from two threads do not interleave.
            lock (writer) writer.Write(block.ReplaceLineEndings("\r\n") + "\r\n");
            Console.WriteLine("-> " + string.Join(" ", block.Split('\n', StringSplitOptions.TrimEntries)));
        }
        catch (Exception e) when (e is IOException or ObjectDisposedException or InvalidOperationException) { }
    }
}
