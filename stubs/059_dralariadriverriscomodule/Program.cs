// Stand-in for the RISCO intrusion panel that 059_dralariadriverriscomodule drives over TCP, written
// from what the driver sends and parses. It keeps zones, partitions and outputs, answers reads,
// changes state on commands and pushes status changes as events to every logged-in session.
// Usage: dotnet run --project stubs/059_dralariadriverriscomodule -- PORT [ACCESS_CODE] [PANEL_ID]
// Then type "open N" or "close N" on standard input to open or close zone N.
using System.Net;
using System.Net.Sockets;
using System.Text;

int port = int.Parse(args[0]);
var panel = new Panel(args.Length > 1 ? int.Parse(args[1]) : 1234, args.Length > 2 ? ushort.Parse(args[2]) : (ushort)4321);
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"RISCO panel stand-in listening on 127.0.0.1:{port}");
_ = Task.Run(() =>
{
  for (string? line; (line = Console.ReadLine()) != null;)
    if (line.Split(' ') is [var verb and ("open" or "close"), var n] && int.TryParse(n, out var zone))
      panel.SetZoneOpen(zone, verb == "open");
});
while (true)
{
  var client = await listener.AcceptTcpClientAsync();
  _ = Task.Run(() => new Session(panel, client).RunAsync());
}

/// <summary>
/// Objects and their status strings: zone "A O Y a" (armed, open, bypassed, alarm), partition
/// "E R mode a" (exists, ready, A/H/1-4 or -, alarm), output "a" or "-", panel "---".
/// Zone N belongs to partition ((N - 1) mod partitions) + 1.
/// </summary>
class Panel(int accessCode, ushort panelId)
{
  const int Zones = 8, Parts = 2, Outputs = 4;
  readonly bool[] _open = new bool[Zones + 1], _bypassed = new bool[Zones + 1], _zoneAlarm = new bool[Zones + 1];
  readonly char[] _mode = Enumerable.Repeat('-', Parts + 1).ToArray();
  readonly bool[] _active = new bool[Outputs + 1];
  readonly List<Session> _sessions = [];

  public int AccessCode => accessCode;
  public ushort PanelId => panelId;

  int partOf(int zone) => (zone - 1) % Parts + 1;
  bool ready(int part) => !Enumerable.Range(1, Zones).Any(z => partOf(z) == part && _open[z] && !_bypassed[z]);
  string zoneStatus(int z) => $"{(_mode[partOf(z)] != '-' ? 'A' : '-')}{(_open[z] ? 'O' : '-')}{(_bypassed[z] ? 'Y' : '-')}{(_zoneAlarm[z] ? 'a' : '-')}";
  string partStatus(int p) =>
    $"E{(ready(p) ? 'R' : '-')}{_mode[p]}{(Enumerable.Range(1, Zones).Any(z => partOf(z) == p && _zoneAlarm[z]) ? 'a' : '-')}";

  Dictionary<string, string> statuses()
  {
    var all = new Dictionary<string, string> { ["SSTT"] = "---" };
    for (int z = 1; z <= Zones; z++) all[$"ZSTT{z}"] = zoneStatus(z);
    for (int p = 1; p <= Parts; p++) all[$"PSTT{p}"] = partStatus(p);
    for (int o = 1; o <= Outputs; o++) all[$"OSTT{o}"] = _active[o] ? "a" : "-";
    return all;
  }

  public void Join(Session s) { lock (this) _sessions.Add(s); }
  public void Leave(Session s) { lock (this) _sessions.Remove(s); }

  public void SetZoneOpen(int zone, bool open) => change(() =>
  {
    if (zone < 1 || zone > Zones) return "N02";
    _open[zone] = open;
    // An armed zone that opens and is not bypassed goes into alarm.
    if (open && _mode[partOf(zone)] != '-' && !_bypassed[zone]) _zoneAlarm[zone] = true;
    return "ACK";
  });

  /// <summary>
  /// Answers one request; a change of any status is pushed to every logged-in session.
  /// </summary>
  public string Handle(string cmd, string? value, bool read)
  {
    if (read)
    {
      var counts = new Dictionary<string, int> { ["ZCNT"] = Zones, ["PCNT"] = Parts, ["OCNT"] = Outputs };
      if (counts.TryGetValue(cmd, out var count)) return $"{cmd}={count}";
      lock (this) return statuses().TryGetValue(cmd, out var status) ? $"{cmd}={status}" : "N02";
    }
    int n = value is null ? 0 : int.TryParse(value, out var v) ? v : -1;
    // Without a number an arming command acts on every partition.
    char? mode = (cmd, value is null) switch
    {
      ("ARM", true) or ("ARMP", false) => 'A',
      ("STAY", true) or ("STAYP", false) => 'H',
      ("DISARM", true) or ("DISARMP", false) => '-',
      (['G', 'A', 'R', 'M', var g and >= '1' and <= '4'], _) => g,
      _ => null
    };
    if (mode is { } m)
      return change(() => arm(value is null ? Enumerable.Range(1, Parts) : [n], m));
    return cmd switch
    {
      "ZBYPAS" when n is >= 1 and <= Zones => change(() => { _bypassed[n] = !_bypassed[n]; return "ACK"; }),
      "ACTIVATE" or "DEACTIVATE" when n is >= 1 and <= Outputs => change(() => { _active[n] = cmd == "ACTIVATE"; return "ACK"; }),
      "ZBYPAS" or "ACTIVATE" or "DEACTIVATE" => "N02",
      _ => "N01"
    };
  }

  string arm(IEnumerable<int> parts, char mode)
  {
    if (parts.Any(p => p is < 1 or > Parts)) return "N02";
    // A partition with an open zone that is not bypassed cannot be armed.
    if (mode != '-' && parts.Any(p => !ready(p))) return "N06";
    foreach (var p in parts)
    {
      _mode[p] = mode;
      if (mode == '-')
        for (int z = 1; z <= Zones; z++)
          if (partOf(z) == p) _zoneAlarm[z] = false;
    }
    return "ACK";
  }

  string change(Func<string> apply)
  {
    List<(string, string)> changed;
    Session[] sessions;
    string answer;
    lock (this)
    {
      var before = statuses();
      answer = apply();
      changed = statuses().Where(s => before[s.Key] != s.Value).Select(s => (s.Key, s.Value)).ToList();
      sessions = [.. _sessions];
    }
    foreach (var s in sessions)
      foreach (var (cmd, status) in changed)
        _ = s.PushAsync($"{cmd}={status}");
    return answer;
  }
}

/// <summary>
/// One TCP session. A packet is STX, 0x11 when encrypted, two reference digits, the message, ETB,
/// four hex CRC digits over the marker to ETB, and ETX; STX, ETX and DLE inside are escaped with
/// DLE. Encryption XORs the reference digits and message with a stream drawn from the panel id and
/// starts once LCL is acknowledged.
/// </summary>
class Session(Panel panel, TcpClient client)
{
  const byte STX = 2, ETX = 3, DLE = 0x10, ENC = 0x11, ETB = 0x17;
  readonly NetworkStream _stream = client.GetStream();
  readonly SemaphoreSlim _write = new(1, 1);
  bool _loggedIn, _encrypted;
  int _eventRef = 49;

  public async Task RunAsync()
  {
    try
    {
      while (await readPacketAsync() is { } text)
      {
        if (text.Length < 3 || !int.TryParse(text[..2], out var refNum) || refNum >= 50)
          continue; // an acknowledgement of an event, or noise
        var msg = text[2..];
        bool read = msg.EndsWith('?');
        int eq = msg.IndexOf('=');
        string cmd = read ? msg[..^1] : eq >= 0 ? msg[..eq] : msg;
        string? value = !read && eq >= 0 ? msg[(eq + 1)..] : null;
        string answer = cmd switch
        {
          "RID" when read => $"RID={panel.PanelId}",
          "RMT" => (_loggedIn = value == panel.AccessCode.ToString()) ? "ACK" : "N04",
          _ when !_loggedIn => "N05",
          "LCL" or "DCN" => "ACK",
          _ => panel.Handle(cmd, value, read)
        };
        await sendAsync(refNum, answer);
        if (cmd == "LCL")
        {
          _encrypted = true;
          panel.Join(this);
        }
      }
    }
    catch (Exception e) when (e is IOException or ObjectDisposedException or FormatException) { }
    panel.Leave(this);
    client.Dispose();
  }

  public Task PushAsync(string msg) => sendAsync(_eventRef = _eventRef == 99 ? 50 : _eventRef + 1, msg);

  async Task sendAsync(int refNum, string msg)
  {
    var head = _encrypted ? [STX, ENC] : new[] { STX };
    var body = Encoding.ASCII.GetBytes($"{refNum:00}{msg}");
    var crc = crc16([.. head.Skip(1), .. body, ETB]);
    if (_encrypted) xor(body);
    var packet = new List<byte>(head);
    foreach (var b in body.Append(ETB).Concat(Encoding.ASCII.GetBytes(crc)))
    {
      if (b is STX or ETX or DLE) packet.Add(DLE);
      packet.Add(b);
    }
    packet.Add(ETX);
    await _write.WaitAsync();
    try { await _stream.WriteAsync(packet.ToArray()); }
    catch (Exception e) when (e is IOException or ObjectDisposedException) { }
    finally { _write.Release(); }
  }

  async Task<string?> readPacketAsync()
  {
    var bytes = new List<byte>();
    var one = new byte[1];
    async Task<int> next() => await _stream.ReadAsync(one) == 0 ? -1 : one[0];
    int b;
    while ((b = await next()) != STX)
      if (b < 0) return null;
    while ((b = await next()) != ETX)
    {
      if (b == DLE) b = await next();
      if (b < 0) return null;
      bytes.Add((byte)b);
    }
    bool encrypted = bytes.Count > 0 && bytes[0] == ENC;
    var data = bytes.Skip(encrypted ? 1 : 0).ToArray();
    if (data.Length < 5 || data[^5] != ETB) return "";
    var body = data[..^5];
    if (encrypted) xor(body);
    var crc = crc16([.. encrypted ? new[] { ENC } : [], .. body, ETB]);
    // A packet with a wrong CRC is dropped without an answer.
    return Encoding.ASCII.GetString(data[^4..]) == crc ? Encoding.ASCII.GetString(body) : "";
  }

  void xor(byte[] data)
  {
    ushort x = panel.PanelId;
    for (int i = 0; i < data.Length; i++)
    {
      x ^= (ushort)(x << 7);
      x ^= (ushort)(x >> 9);
      x ^= (ushort)(x << 8);
      data[i] ^= (byte)x;
    }
  }

  static string crc16(byte[] data)
  {
    ushort crc = 0xFFFF;
    foreach (var d in data)
    {
      crc ^= (ushort)(d << 8);
      for (int i = 0; i < 8; i++)
        crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
    }
    return crc.ToString("X4");
  }
}
