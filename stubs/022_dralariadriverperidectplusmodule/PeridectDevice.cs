// Stand-in for the Punktir-C (Peridect+) perimeter controller: two line controllers with their
// detectors, segments, a detector group, a LIP input, inputs and outputs. It answers the signed
// /sup/ requests and config.xml that driver 022 sends, keeps its mode, clock, outputs and alarms,
// and announces its MAC to the driver's discovery port, since on one machine the driver's socket
// on port 30303 takes the discovery query itself.
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Cryptography.KeyDerivation;
using SimpleBase;

namespace dralaria.standin.peridect_plus;

public sealed class PeridectDevice : IDisposable
{
    public const int Line1 = 4, Line2 = 2;
    public static readonly byte[] Mac = [0x00, 0x04, 0xA3, 0x22, 0x01, 0x7C];
    public byte Mode { get; private set; } = 1;
    public BitArray Outputs { get; } = new(128);
    public int Requests => _requests;

    readonly string _ip;
    readonly byte[] _key;
    readonly byte[] _analog = Enumerable.Repeat((byte)0xFF, 1000).ToArray();
    readonly BitArray _prealarm = new(1024), _alarm1 = new(1024), _alarm2 = new(1024);
    readonly BitArray _inputSabotage = new(32), _inputAlarm = new(32);
    readonly BitArray _lipSabotage = new(128), _lipAlarm = new(128), _lipMissing = new(128);
    readonly HttpListener _http = new();
    readonly CancellationTokenSource _stop = new();
    readonly object _lock = new();
    TimeSpan _clock;
    DateTime _changed = DateTime.UtcNow;
    int _requests;

    public PeridectDevice(string ip, string rtuKey, string brandPassword)
    {
        _ip = ip;
        _key = KeyDerivation.Pbkdf2(brandPassword, Base32.Crockford.Decode(rtuKey.Replace("-", "")).ToArray(),
            KeyDerivationPrf.HMACSHA1, 8192, 20);
        for (var i = 0; i < Line1 + Line2; i++) _analog[i] = 100;
        _http.Prefixes.Add($"http://{ip}:80/");
    }

    public void Start()
    {
        _http.Start();
        _ = Task.Run(async () =>
        {
            while (!_stop.IsCancellationRequested)
            {
                var context = await _http.GetContextAsync();
                _ = Task.Run(() => serve(context));
            }
        });
        _ = Task.Run(async () =>
        {
            using var udp = new UdpClient(new IPEndPoint(IPAddress.Parse(_ip), 0));
            var announce = Encoding.ASCII.GetBytes($"PERIDECT\r\n{BitConverter.ToString(Mac)}\r\n");
            while (!_stop.IsCancellationRequested)
            {
                await udp.SendAsync(announce, new IPEndPoint(IPAddress.Loopback, 30303));
                await Task.Delay(1000);
            }
        });
    }

    public string Command(string line)
    {
        var p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        lock (_lock)
        {
            switch (p)
            {
                case ["alarm", var d, var level]:
                    (level == "0" ? _prealarm : level == "1" ? _alarm1 : _alarm2)[int.Parse(d) - 1] = true;
                    break;
                case ["clear", var d]:
                    var i = int.Parse(d) - 1;
                    _prealarm[i] = _alarm1[i] = _alarm2[i] = false;
                    _analog[i] = 100;
                    break;
                case ["fault", var d]:
                    _analog[int.Parse(d) - 1] = 254;
                    break;
                case ["input", var n, var s]:
                    _inputAlarm[int.Parse(n) - 1] = s == "alarm";
                    _inputSabotage[int.Parse(n) - 1] = s == "sabotage";
                    break;
                case ["lip", var n, var s]:
                    _lipAlarm[int.Parse(n) - 1] = s == "alarm";
                    _lipSabotage[int.Parse(n) - 1] = s == "sabotage";
                    _lipMissing[int.Parse(n) - 1] = s == "missing";
                    break;
                case ["show"]:
                    break;
                default:
                    return "? alarm D 0|1|2, clear D, fault D, input N alarm|sabotage|normal, lip N alarm|sabotage|missing|normal, show";
            }
            _changed = DateTime.UtcNow;
            return $"mode {Mode}, outputs {string.Concat(Enumerable.Range(0, 4).Select(x => Outputs[x] ? '1' : '0'))}, " +
                   $"detectors {string.Join(' ', Enumerable.Range(0, Line1 + Line2).Select(x => $"{_analog[x]}{(_prealarm[x] ? "P" : "")}{(_alarm1[x] ? "A" : "")}{(_alarm2[x] ? "B" : "")}"))}";
        }
    }

    void serve(HttpListenerContext context)
    {
        Interlocked.Increment(ref _requests);
        var raw = context.Request.RawUrl ?? "/";
        var path = raw.Split('?')[0];
        var arg = raw.Contains('?') ? Convert.FromBase64String(Uri.UnescapeDataString(raw[(raw.IndexOf('?') + 1)..])) : [];
        int status = 200;
        byte[] body = [];
        if (!authorized(context.Request.Headers["rtu-auth"], raw))
            status = 401;
        else lock (_lock)
        {
            var now = DateTime.UtcNow + _clock;
            switch (path)
            {
                // The version here is always the same fixed string, whatever else is set, where a
                // real controller reports the firmware it runs.
                case "/sup/getVersion": body = Encoding.UTF8.GetBytes("3.1.7\0\0\0"); break;
                case "/sup/getMac": body = Mac; break;
                case "/sup/getTime": body = BitConverter.GetBytes((uint)new DateTimeOffset(now).ToUnixTimeSeconds()); break;
                case "/sup/setTime":
                    _clock = DateTimeOffset.FromUnixTimeSeconds(BitConverter.ToUInt32(arg)).UtcDateTime - DateTime.UtcNow;
                    break;
                case "/sup/getMode": body = [Mode]; break;
                case "/sup/setMode":
                    if (arg is [var mode] && mode <= 12) { Mode = mode; _changed = DateTime.UtcNow; body = [Mode]; }
                    else status = 400;
                    break;
                case "/sup/setOutput": Outputs.Or(new BitArray(arg)); _changed = DateTime.UtcNow; break;
                case "/sup/clearOutput": Outputs.And(new BitArray(arg).Not()); _changed = DateTime.UtcNow; break;
                case "/sup/setReset": Outputs.SetAll(false); _clock = TimeSpan.Zero; _changed = DateTime.UtcNow; break;
                case "/sup/getState" or "/sup/getStateBefore": body = State(now); break;
                case "/sup/getStateAfter":
                    if (DateTimeOffset.FromUnixTimeSeconds(BitConverter.ToUInt32(arg)).UtcDateTime < _changed) body = State(now);
                    else status = 304;
                    break;
                case "/config.xml": body = Encoding.UTF8.GetBytes(Config); break;
                default: status = 404; break;
            }
        }
        context.Response.StatusCode = status;
        context.Response.OutputStream.Write(body);
        context.Response.Close();
    }

    bool authorized(string? header, string pathAndQuery)
    {
        if (header is null) return false;
        var fields = header.Split(", ").Select(f => f.Split('=', 2)).ToDictionary(f => f[0], f => f[1].Trim('"'));
        var latin1 = Encoding.Latin1;
        var content = latin1.GetString(Base16.UpperCase.Decode(fields["nonce"]).ToArray()) + fields["created"] + "GET" + pathAndQuery;
        return HMACSHA1.HashData(_key, latin1.GetBytes(content)).SequenceEqual(Base16.UpperCase.Decode(fields["digest"]).ToArray());
    }

    /// <summary>The status block in the order the driver reads it (1688 bytes, little-endian).</summary>
    byte[] State(DateTime now)
    {
        using var ms = new MemoryStream();
        using var w = new BinaryWriter(ms);
        w.Write((ushort)0x5050); w.Write((ushort)1);
        w.Write((uint)new DateTimeOffset(now).ToUnixTimeSeconds()); w.Write((uint)0);
        w.Write(Mode); w.Write((byte)0); w.Write((ushort)_requests);
        w.Write(_analog); w.Write(new byte[24]);
        w.Write(bytes(_prealarm)); w.Write(bytes(_alarm1)); w.Write(bytes(_alarm2)); w.Write(new byte[48]);
        w.Write(bytes(_inputSabotage)); w.Write(bytes(_inputAlarm)); w.Write(new byte[4]);
        w.Write((uint)((1 << 11) | (1 << 12))); // both line controllers active
        w.Write(new byte[8]);
        w.Write(bytes(Outputs)); w.Write(new byte[8]);
        w.Write((byte)0); w.Write((byte)32); // line 1 master, line 2 slave
        w.Write((ushort)Line1); w.Write((ushort)Line2); w.Write(new byte[2]);
        w.Write(new byte[32]); w.Write(new byte[80]);
        w.Write(bytes(_lipSabotage)); w.Write(bytes(_lipAlarm)); w.Write(bytes(_lipMissing));
        return ms.ToArray();
    }

    static byte[] bytes(BitArray bits)
    {
        var result = new byte[bits.Length / 8];
        bits.CopyTo(result, 0);
        return result;
    }

    const string Config = """
        <config version="1">
          <sensors>
            <circuits length="2"><circuit description="North" addr1="1" addr2="2"/><circuit description="East" addr1="3" addr2="4"/></circuits>
            <agregatePrealarm length="1"><agregate first="1" last="4"/></agregatePrealarm>
            <agregateAlarm1 length="0"/><agregateAlarm2 length="0"/>
          </sensors>
          <inputs><pins length="2"><pin dev="1" description="Gate"><pinData data="1"/></pin><pin dev="1" description="Cabinet"><pinData data="2"/></pin></pins></inputs>
          <outputs><pins length="2"><pin dev="1"><pinData data="1"/></pin><pin dev="1"><pinData data="2"/></pin></pins></outputs>
          <interfaces><pollInterval eval="500"/></interfaces>
          <lmInputs><pins length="1"><LMInput address="1" pin="1" description="Fence post"/></pins></lmInputs>
        </config>
        """;

    public void Dispose()
    {
        _stop.Cancel();
        _http.Close();
    }
}
