// The panel's state and its answers (see Program.cs for what this stand-in stands in for).
using System.Net.Sockets;
using System.Text;

/// <summary>
/// Frames: FE FE, command and data, checksum (high, low), FE 0D; an FE inside is followed by F0.
/// </summary>
static class Frame
{
  public static ushort Crc(IEnumerable<byte> body)
  {
    uint crc = 0x1447;
    foreach (var b in body)
    {
      crc = ((crc << 1) | (crc >> 15)) & 0xFFFF;
      crc ^= 0xFFFF;
      crc = (crc + (crc >> 8) + b) & 0xFFFF;
    }
    return (ushort)crc;
  }

  public static byte[] Build(IList<byte> body)
  {
    var crc = Crc(body);
    var raw = new List<byte> { 0xFE, 0xFE };
    foreach (var b in body.Append((byte)(crc >> 8)).Append((byte)crc))
    {
      raw.Add(b);
      if (b == 0xFE) raw.Add(0xF0);
    }
    raw.AddRange([0xFE, 0x0D]);
    return raw.ToArray();
  }

  /// <summary>
  /// Gives the command and data of a whole frame, or null when its checksum is wrong.
  /// </summary>
  public static byte[]? Parse(IList<byte> frame)
  {
    var body = new List<byte>();
    for (int i = 2; i < frame.Count - 2; i++)
    {
      body.Add(frame[i]);
      if (frame[i] == 0xFE && frame[i + 1] == 0xF0) i++;
    }
    if (body.Count < 3 || Crc(body.Take(body.Count - 2)) != (body[^2] << 8 | body[^1])) return null;
    return body.Take(body.Count - 2).ToArray();
  }
}

class Panel(string userCode)
{
  public const int Zones = 8, Parts = 2, Outputs = 4, DoorExpander = 129, Keypad = 193;
  const byte Accepted = 0xFF, CodeNotFound = 0x01, CanForceArm = 0x11, OtherError = 0x08;

  // Flags by the number of the command that reads them, bit N-1 for zone, partition or output N.
  readonly bool[][] _flags = Enumerable.Range(0, 0x30).Select(_ => new bool[256]).ToArray();
  readonly HashSet<int> _changed = [];
  readonly List<byte[]> _log = [record(0, 0x07, 0, 0, false)];
  readonly Dictionary<int, (byte kind, string text)> _texts = new()
  {
    [0] = (0x07, "Panel started"), [37] = (0x02, "1st code entered"), [45] = (0x02, "Delayed command cancelled"),
    [68] = (0x07, "Clock set"), [69] = (0x07, "Trouble memory cleared"), [99] = (0x01, "Zone violation"),
    [130] = (0x01, "Intrusion alarm"), [137] = (0x01, "Tamper alarm"), [406] = (0x02, "Alarm cleared"),
    [407] = (0x02, "Disarmed from software"), [408] = (0x02, "Armed from software"), [570] = (0x01, "Zone bypassed"),
    [572] = (0x01, "Zone unbypassed"), [1000] = (0x07, "Trouble"),
  };
  TimeSpan _clockOffset;
  bool _trouble;

  /// <summary>
  /// The panel type byte of the version answer (0x01: a 32-zone panel).
  /// </summary>
  public byte Type = 0x01;

  static int partOf(int zone) => (zone - 1) % Parts + 1;
  DateTime now => DateTime.Now + _clockOffset;

  void set(int cmd, int index, bool value)
  {
    if (_flags[cmd][index] == value) return;
    _flags[cmd][index] = value;
    _changed.Add(cmd);
  }

  static byte[] record(int code, int eventClass, int part, int source, bool restore, DateTime? at = null)
  {
    var t = at ?? DateTime.Now;
    int minutes = t.Hour * 60 + t.Minute;
    return [(byte)((t.Year % 4) << 6 | 0x30), (byte)(eventClass << 5 | t.Day), (byte)(t.Month << 4 | minutes >> 8), (byte)minutes,
            (byte)(part << 3 | (restore ? 4 : 0) | (code >> 8 & 3)), (byte)code, (byte)source, 0];
  }

  void log(int code, int part, int source, bool restore) =>
    _log.Add(record(code, _texts[code].kind == 0x01 ? 1 : 2, part, source, restore, now));

  static byte[] bitmap(bool[] flags, int length)
  {
    var data = new byte[length];
    for (int i = 0; i < length * 8 && i < flags.Length; i++)
      if (flags[i]) data[i / 8] |= (byte)(1 << (i % 8));
    return data;
  }

  static IEnumerable<int> selected(byte[] data, int offset, int length) =>
    Enumerable.Range(0, length * 8).Where(i => offset + i / 8 < data.Length && (data[offset + i / 8] >> (i % 8) & 1) == 1);

  static byte[] bcd(params int[] values) => values.Select(v => (byte)(v / 10 << 4 | v % 10)).ToArray();

  static byte[] name(byte type, int number, byte function, string text, byte parent) =>
    [0xEE, type, (byte)number, function, .. Encoding.ASCII.GetBytes(text.PadRight(16)[..16]), parent];

  /// <summary>
  /// Answers one command (command byte and data) with the answer's command byte and data.
  /// </summary>
  public byte[] Answer(byte[] body)
  {
    lock (this)
    {
      byte cmd = body[0];
      bool longForm = body.Length == 2 && body[1] == 0;
      switch (cmd)
      {
        case < 0x30 and (<= 0x08 or 0x26 or 0x28 or 0x29 or 0x17):
          return [cmd, .. bitmap(_flags[cmd], longForm ? 32 : 16)];
        case < 0x30 and (<= 0x16 or 0x25 or 0x27 or 0x2A or 0x2B):
          return [cmd, .. bitmap(_flags[cmd], 4)];
        case 0x18 or 0x19:
          return [cmd, .. bitmap(_flags[cmd], 8)];
        case 0x1A:
          var t = now;
          return [cmd, .. bcd(t.Year / 100, t.Year % 100, t.Month, t.Day, t.Hour, t.Minute, t.Second),
                  (byte)(_trouble ? 0x40 : 0), 0];
        case >= 0x1B and <= 0x1F or 0x2C or 0x2D:
          // Each of these reads always answers zero bytes of a fixed length per command, whatever
          // state the console input has raised, so no trouble ever shows through them here; a real
          // INTEGRA panel fills them from its actual troubles and trouble memory.
          return [cmd, .. new byte[cmd switch { 0x1B or 0x2D => 47, 0x1C => 26, 0x1D => 60, 0x1E => 30, 0x1F => 31, _ => 45 }]];
        case 0x7C:
          // A fixed version string and flags byte; a real panel reports its own module firmware
          // here.
          return [cmd, .. Encoding.ASCII.GetBytes("20520240115"), 0x03];
        case 0x7E:
          // Only the type byte can change, through the Type field; the version string is fixed,
          // where a real panel reports the firmware it runs.
          return [cmd, Type, .. Encoding.ASCII.GetBytes("12320240115"), 1, 0xFF];
        case 0x7F:
          var changed = new bool[48];
          foreach (var c in _changed) changed[c] = true;
          _changed.Clear();
          return [cmd, .. bitmap(changed, longForm ? 6 : 5)];
        case 0xEE:
          return readName(body[1], body[2]);
        case 0x8C:
          return readEvent(body[1] << 16 | body[2] << 8 | body[3], body[1..4]);
        case 0x8F:
          int eventCode = (body[1] & 3) << 8 | body[2];
          var (kind, text) = _texts.GetValueOrDefault(eventCode, ((byte)0x07, $"Event {eventCode}"));
          return [cmd, body[1], body[2], kind, 0, 0, .. Encoding.ASCII.GetBytes(text.PadRight(40)[..40]), 0, 0, 0, 0, 0, 0];
        case >= 0x80 and <= 0x91 or >= 0xA0 and <= 0xA3:
          return [0xEF, body.Length > 8 && body[1..9].SequenceEqual(code(userCode)) ? control(cmd, body[9..]) : CodeNotFound];
      }
      return [0xEF, OtherError];
    }
  }

  /// <summary>
  /// The user code as sent: two digits a byte, high nibble first, padded with F.
  /// </summary>
  static byte[] code(string digits) =>
    Enumerable.Range(0, 8).Select(i => (byte)((hex(digits, 2 * i) << 4) | hex(digits, 2 * i + 1))).ToArray();

  static int hex(string digits, int i) => i < digits.Length ? digits[i] - '0' : 0xF;

  byte[] readName(byte type, byte number)
  {
    return (type, number) switch
    {
      (0x0F, 1) => name(type, number, 0, "Object 1", 0),
      (0x10, >= 1 and <= Parts) => name(type, number, 0, $"Partition {number}", 1),
      (0x05, >= 1 and <= Zones) => name(type, number, 1, $"Zone {number}", (byte)partOf(number)),
      (0x04, >= 1 and <= Outputs) => name(type, number, 1, $"Output {number}", 0),
      (0x03, DoorExpander) => name(type, number, 8, "Door expander", 0),
      (0x03, Keypad) => name(type, number, 1, "Keypad", 0),
      _ => [0xEF, OtherError],
    };
  }

  /// <summary>
  /// Index FFFFFF reads the newest record; the index of a record reads the one before it. The answer holds the
  /// record, its index and the index asked for; before the first record comes an empty one.
  /// </summary>
  byte[] readEvent(int index, byte[] asked)
  {
    int k = index == 0xFFFFFF ? _log.Count - 1 : index - 1;
    var rec = k >= 0 && k < _log.Count ? _log[k] : new byte[8];
    return [0x8C, .. rec, (byte)(k >> 16), (byte)(k >> 8), (byte)k, .. asked];
  }

  byte control(byte cmd, byte[] data)
  {
    switch (cmd)
    {
      case >= 0x80 and <= 0x83 or >= 0xA0 and <= 0xA3:
        var parts = selected(data, 0, 4).ToList();
        if (cmd < 0xA0 && parts.Any(p => Enumerable.Range(1, Zones).Any(z => partOf(z) == p + 1 && _flags[0x00][z - 1] && !_flags[0x06][z - 1])))
          return CanForceArm;
        foreach (var p in parts)
        {
          set(0x0A, p, true);
          set(0x2A, p, (cmd & 3) == 1);
          set(0x0B, p, (cmd & 3) == 2);
          set(0x0C, p, (cmd & 3) == 3);
          log(408, p, 0, true);
        }
        break;
      case 0x84:
        foreach (var p in selected(data, 0, 4))
        {
          foreach (var c in new[] { 0x0A, 0x2A, 0x0B, 0x0C }) set(c, p, false);
          log(407, p, 0, false);
        }
        break;
      case 0x85:
        foreach (var p in selected(data, 0, 4))
        {
          foreach (var c in new[] { 0x13, 0x15 }) set(c, p, false);
          for (int z = 1; z <= Zones; z++)
            if (partOf(z) == p + 1)
              foreach (var c in new[] { 0x02, 0x03, 0x04, 0x05 }) set(c, z - 1, false);
          log(406, p, 0, false);
        }
        break;
      case 0x86 or 0x87 or 0x90:
        foreach (var z in selected(data, 0, data.Length))
        {
          set(0x06, z, cmd != 0x87);
          set(0x26, z, cmd == 0x90 || (_flags[0x26][z] && cmd != 0x87));
          log(cmd == 0x87 ? 572 : 570, partOf(z + 1) - 1, z + 1, cmd == 0x87);
        }
        break;
      case 0x88 or 0x89 or 0x91:
        foreach (var o in selected(data, 0, data.Length))
          set(0x17, o, cmd == 0x88 || (cmd == 0x91 && !_flags[0x17][o]));
        break;
      case 0x8A:
        // Outputs to pulse, then eight bytes of doors (by expander from address 129); both close after 5 s.
        var outputs = selected(data, 0, data.Length - 8).ToList();
        var doors = selected(data, data.Length - 8, 8).ToList();
        foreach (var o in outputs) set(0x17, o, true);
        foreach (var d in doors) set(0x18, d, true);
        _ = Task.Delay(5000).ContinueWith(_ =>
        {
          lock (this)
          {
            foreach (var o in outputs) set(0x17, o, false);
            foreach (var d in doors) set(0x18, d, false);
          }
        });
        break;
      case 0x8B:
        log(69, 0, 0, false);
        break;
      case 0x8D:
        foreach (var p in selected(data, 0, 4))
        {
          set(0x0D, p, data.Length > 6 && data[6] != 2);
          log(data.Length > 6 && data[6] == 2 ? 45 : 37, p, 0, false);
        }
        break;
      case 0x8E:
        if (!DateTime.TryParseExact(Encoding.ASCII.GetString(data), "yyyyMMddHHmmss", null, default, out var clock))
          return OtherError;
        _clockOffset = clock - DateTime.Now;
        log(68, 0, 0, false);
        break;
      default:
        return OtherError;
    }
    return Accepted;
  }

  /// <summary>
  /// Console input: raises zone states and events the driver reads.
  /// </summary>
  public string Input(string line)
  {
    lock (this)
    {
      var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
      if (words is ["trouble", var onOff])
      {
        _trouble = onOff == "on";
        _changed.Add(0x1A);
        if (_trouble) log(1000, 0, 0, false);
        return $"trouble {onOff}";
      }
      if (words is ["list"])
        return string.Join(" ", Enumerable.Range(0, 0x30).Where(c => _flags[c].Any(f => f))
          .Select(c => $"{c:X2}:[{string.Join(",", _flags[c].Select((f, i) => (f, i)).Where(x => x.f).Select(x => x.i + 1))}]"));
      if (words is [var verb, var n] && int.TryParse(n, out var z) && z >= 1 && z <= Zones)
      {
        int p = partOf(z) - 1;
        switch (verb)
        {
          case "violate":
            set(0x00, z - 1, true);
            set(0x25, p, true);
            log(99, p, z, false);
            return $"zone {z} violated";
          case "alarm":
            foreach (var c in new[] { 0x00, 0x02, 0x04 }) set(c, z - 1, true);
            foreach (var c in new[] { 0x13, 0x15 }) set(c, p, true);
            log(130, p, z, false);
            return $"zone {z} alarm";
          case "tamper":
            foreach (var c in new[] { 0x01, 0x03, 0x05 }) set(c, z - 1, true);
            log(137, p, z, false);
            return $"zone {z} tamper";
          case "normal":
            bool alarmed = _flags[0x02][z - 1];
            foreach (var c in new[] { 0x00, 0x01, 0x02, 0x03 }) set(c, z - 1, false);
            set(0x25, p, Enumerable.Range(1, Zones).Any(y => partOf(y) == p + 1 && _flags[0x00][y - 1]));
            set(0x13, p, Enumerable.Range(1, Zones).Any(y => partOf(y) == p + 1 && _flags[0x02][y - 1]));
            log(alarmed ? 130 : 99, p, z, true);
            return $"zone {z} normal";
        }
      }
      return "unknown input";
    }
  }
}

/// <summary>
/// One connection of the driver: each frame read is answered at once.
/// </summary>
static class Session
{
  public static async Task RunAsync(Panel panel, TcpClient client)
  {
    using var _ = client;
    var stream = client.GetStream();
    var pending = new List<byte>();
    var buffer = new byte[1024];
    try
    {
      for (int n; (n = await stream.ReadAsync(buffer)) > 0;)
      {
        pending.AddRange(buffer.Take(n));
        for (int end; (end = frameEnd(pending)) > 0; pending.RemoveRange(0, end))
        {
          var body = pending[0] == 0xFE && pending[1] == 0xFE ? Frame.Parse(pending.GetRange(0, end)) : null;
          if (body != null)
            await stream.WriteAsync(Frame.Build(panel.Answer(body)));
        }
      }
    }
    catch (IOException) { }
  }

  static int frameEnd(List<byte> data)
  {
    for (int i = 2; i < data.Count - 1; i++)
      if (data[i] == 0xFE && data[i + 1] == 0x0D) return i + 2;
    return 0;
  }
}
