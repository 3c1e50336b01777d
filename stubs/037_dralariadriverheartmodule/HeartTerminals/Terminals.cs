// Stand-in for the FN-6535A terminals' controller that the driver 037_dralariadriverheartmodule reaches
// through its native SDK (the stand-in HeartKernal.dll, ../HeartKernal). Written from what the driver's
// calls send and parse: one line a request, one line an answer.
//   TYPE T -> the module name, "Recv timeout" for a terminal off the line (the driver counts it offline)
//   COUNT T -> its number of cards, -1 off the line
//   TIME T yyMMddHHmmss -> sets its clock: 0, -1 for a bad date or off the line
//   DOOR T 0|1|2 -> opens once, emergency opening on, off: 0, -1 otherwise
//   ADD T CARD START EXPIRE TZ GROUP HOLIDAY PIN -> stores the card: 1, 0 off the line
//   DEL T CARD -> 1 when the card was stored, 0 otherwise
using System.Globalization;
using System.Net;
using System.Net.Sockets;

namespace HeartTerminals;

public class Terminals(int port, IEnumerable<byte> numbers)
{
    public class Terminal
    {
        public bool Online { get; set; } = true;
        public string Door { get; set; } = "CLOSED";
        public DateTime? Clock { get; set; }
        public Dictionary<string, string> Cards { get; } = [];
    }

    public Dictionary<byte, Terminal> Units { get; } = numbers.ToDictionary(n => n, _ => new Terminal());
    private readonly TcpListener _listener = new(IPAddress.Loopback, port);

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
    }

    private async Task Serve(TcpClient client, CancellationToken token)
    {
        using (client)
        {
            var stream = client.GetStream();
            using var reader = new StreamReader(stream);
            await using var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
            try
            {
                while (await reader.ReadLineAsync(token) is { } line)
                {
                    string answer;
                    lock (Units) answer = Handle(line.Split(' ', 9));
                    Console.WriteLine($"<- {line} -> {answer}");
                    await writer.WriteLineAsync(answer);
                }
            }
            catch (Exception e) when (e is IOException or OperationCanceledException) { }
        }
    }

    private string Handle(string[] f)
    {
        var unit = f.Length > 1 && byte.TryParse(f[1], out var n) && Units.TryGetValue(n, out var u) && u.Online ? u : null;
        switch (f[0])
        {
            case "TYPE":
                return unit is null ? "Recv timeout" : "FN-6535A";
            case "COUNT":
                return unit is null ? "-1" : unit.Cards.Count.ToString();
            case "TIME" when unit is not null && f.Length == 3 &&
                             DateTime.TryParseExact(f[2], "yyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var clock):
                unit.Clock = clock;
                return "0";
            case "DOOR" when unit is not null && f.Length == 3 && f[2] is "0" or "1" or "2":
                unit.Door = f[2] switch { "0" => "OPENED_ONCE", "1" => "EMERGENCY_OPEN", _ => "CLOSED" };
                return "0";
            case "ADD" when f.Length == 9:
                if (unit is null) return "0";
                unit.Cards[f[2]] = string.Join(' ', f[3..]);
                return "1";
            case "DEL" when f.Length == 3:
                return unit is not null && unit.Cards.Remove(f[2]) ? "1" : "0";
            default:
                return "-1";
        }
    }
}
