// Stand-in for the Satel ETHM-A Ethernet IO module: eight inputs, four outputs, eight 1-Wire
// sensors and an AC input with their blockings, and an event log. It dials the driver from its own
// loopback address, sends its whole state on connecting and on each change, carries out the
// driver's control objects (BIn, BSn, BAC block; On, MOn, TOn set an output, TOn for a second;
// GEV reads the event log) and answers each with its state.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace dralaria.standin.satel_ethma;

/// <summary>
/// Keeps the module's state in arrays and fields guarded by _lock. Run holds one connection at a
/// time, retries a second after each failure or drop, and clears _stream between attempts, so
/// Connected and Send follow it. Driver commands go through Execute and console lines through
/// Command; apart from a GEV read, each accepted line ends with the full State being sent rather
/// than only what changed.
/// </summary>
public sealed class EthmaModule(string ip) : IDisposable
{
    public int[] Inputs { get; } = new int[8];
    public int[] Outputs { get; } = new int[4];
    public int[] Wires { get; } = new int[8];
    public bool[] InputBlocks { get; } = new bool[8];
    public bool[] WireBlocks { get; } = new bool[8];
    public bool Connected => _stream is not null;
    public int Ac { get; private set; } = 1;
    public bool AcBlock { get; private set; }

    readonly List<(int Type, string Time, string Data)> _log = [];
    readonly CancellationTokenSource _stop = new();
    readonly object _lock = new();
    NetworkStream? _stream;

    public async Task Run(string driverIp, int driverPort)
    {
        while (!_stop.IsCancellationRequested)
        {
            try
            {
                using var client = new TcpClient(new IPEndPoint(IPAddress.Parse(ip), 0));
                await client.ConnectAsync(IPAddress.Parse(driverIp), driverPort, _stop.Token);
                _stream = client.GetStream();
                Send(State());
                var buffer = new byte[4096];
                int read;
                while ((read = await _stream.ReadAsync(buffer, _stop.Token)) > 0)
                {
                    var text = Encoding.UTF8.GetString(buffer, 0, read);
                    // The driver acknowledges each state with plain text; only JSON is a command.
                    // The driver sends an event-log read as a braced {"GEV":{...}} inside its object.
                    if (text.IndexOf('{') is var start and >= 0)
                        Send(Execute(JObject.Parse(Regex.Replace(text[start..], @"\{\s*\{(""GEV"":\{[^}]*\})\}", "{$1"))));
                }
            }
            catch (Exception) when (!_stop.IsCancellationRequested) { }
            _stream = null;
            await Task.Delay(1000, _stop.Token).ContinueWith(_ => { });
        }
    }

    JObject Execute(JObject command)
    {
        lock (_lock)
        {
            foreach (var (key, value) in command)
            {
                if (key == "GEV")
                {
                    var index = Math.Clamp(value!["EV"]!.Value<int>(), 0, Math.Max(0, _log.Count - 1));
                    return _log.Count == 0 ? new JObject() : new JObject
                    {
                        ["GEV"] = new JArray(new JObject { ["EV"] = index, ["ET"] = _log[index].Type, ["TS"] = _log[index].Time, ["DATA"] = _log[index].Data })
                    };
                }
                var n = int.Parse(new string(key.Where(char.IsDigit).ToArray())) - 1;
                var on = value!.Value<int>();
                switch (new string(key.Where(char.IsLetter).ToArray()))
                {
                    case "BI": InputBlocks[n] = on == 1; break;
                    case "BS": WireBlocks[n] = on == 1; break;
                    case "BAC": AcBlock = on == 1; break;
                    case "O" or "MO": Outputs[n] = on; break;
                    case "TO":
                        Outputs[n] = 1;
                        _ = Task.Delay(1000).ContinueWith(_ => { lock (_lock) Outputs[n] = 0; Send(State()); });
                        break;
                }
            }
            return State();
        }
    }

    JObject State()
    {
        lock (_lock)
        {
            var state = new JObject();
            for (var i = 0; i < 8; i++)
            {
                state[$"I{i + 1}"] = Inputs[i];
                if (InputBlocks[i]) state[$"BI{i + 1}"] = 1;
                state[$"S{i + 1}"] = Wires[i];
                if (WireBlocks[i]) state[$"BS{i + 1}"] = 1;
            }
            for (var i = 0; i < 4; i++) state[$"O{i + 1}"] = Outputs[i];
            state["AC"] = Ac;
            if (AcBlock) state["BAC"] = 1;
            return state;
        }
    }

    void Send(JObject message)
    {
        var bytes = Encoding.UTF8.GetBytes(message.ToString(Newtonsoft.Json.Formatting.None));
        try { _stream?.Write(bytes); } catch (IOException) { }
    }

    public string Command(string line)
    {
        var parts = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        var args = parts.Length > 1 ? parts[1].Split(' ') : [];
        lock (_lock)
        {
            switch (parts.FirstOrDefault(), args)
            {
                case ("input", [var n, var v]): Inputs[int.Parse(n) - 1] = int.Parse(v); break;
                case ("wire", [var n, var v]): Wires[int.Parse(n) - 1] = int.Parse(v); break;
                case ("ac", [var v]): Ac = int.Parse(v); break;
                case ("event", _): _log.Add((_log.Count, DateTime.Now.ToString("s"), parts[1])); break;
                case ("show", _): break;
                default: return "? input N 0|1, wire N VALUE, ac 0|1, event TEXT, show";
            }
        }
        Send(State());
        return $"{(Connected ? "connected" : "not connected")}, inputs {string.Join("", Inputs)}, outputs {string.Join("", Outputs)}, " +
               $"blocked inputs {string.Join("", InputBlocks.Select(b => b ? 1 : 0))}, events {_log.Count}";
    }

    public void Dispose() => _stop.Cancel();
}
