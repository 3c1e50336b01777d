// Stand-in for the fire and security panel that the driver 068_dralariadriverrubezh08module reaches
// over TCP, written from what the driver sends and parses. A request is B6 49 01, the panel's serial
// (2 bytes, low first), a length (command and data), the command, its data and a CRC-16 (0xA001,
// seed 0xFFFF, low byte first) of all before it; the answer is B9 46 01, the serial, a length, a state
// word (4), the command, a return code (2) and its data, with the same CRC. A request for another
// serial, or with a bad CRC, gets no answer. The panel holds a control unit and a reader controller,
// zones Z001 and Z002 each holding one TCO (1, security; 2, fire), a group and a word; lists are read
// object by object from index 0xFFFF, each answer carrying the next index, until "end of list" (30).
// Changed TCO states are read once each (all of them after a new connection).
// TCO commands 0x0101 arm, 0x0102 disarm and 0x0103 reset set a TCO's state (its code is also the
// event logged); the log is read from an offset, 26-byte records, "no new records" (31) at its end.
// People, timezones and access levels are kept as the driver writes them and answered back.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace RubezhPanel;

public class Panel
{
    public const ushort ARMED = 0x0101, DISARMED = 0x0102, ALARM = 0x8305, FAULT = 0x0105;
    public const byte ZONE = 1, TCO = 2, HARDWARE = 3, USER = 4, TIMEZONE = 10, LEVEL = 11;
    const ushort OK = 0, END_OF_LIST = 30, NO_NEW_RECORDS = 31, UNKNOWN_COMMAND = 27, NOT_FOUND = 1;

    public record Tco(ushort Id, byte Type, string Zone)
    {
        public ushort State { get; set; } = DISARMED;
        public bool Changed { get; set; } = true;
        public byte[] Record { get; set; } = [];
    }

    readonly TcpListener _listener;
    readonly object _lock = new();
    readonly List<byte[]> _log = [];
    /// <summary>The control unit's settings blocks by number, kept as written (zeros until then).</summary>
    readonly Dictionary<byte, byte[]> _blocks = new()
    {
        [1] = new byte[10], [2] = new byte[6], [3] = new byte[16], [7] = new byte[8], [8] = new byte[7], [9] = new byte[8],
        [10] = new byte[8], [13] = new byte[32], [14] = new byte[67], [15] = new byte[206]
    };
    TimeSpan _clockOffset = TimeSpan.Zero;

    public ushort Serial { get; }
    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;
    public List<Tco> Tcos { get; } = [new(1, 1, "Z001"), new(2, 3, "Z002")];
    public string[] Zones { get; } = ["Z001", "Z002"];
    /// <summary>People (4), timezones (10) and access levels (11) as the driver wrote their records, a person's
    /// number at bytes 1-2, a timezone's or a level's at byte 1 (one record for each of its intervals or rights).</summary>
    public Dictionary<byte, List<byte[]>> Access { get; } = new() { [USER] = [], [TIMEZONE] = [], [LEVEL] = [] };
    /// <summary>The commands the panel has carried out, as "COMMAND:DATA" in hex.</summary>
    public List<string> Done { get; } = [];
    /// <summary>The links the panel has taken.</summary>
    public int Links { get; private set; }

    public Panel(int port, ushort serial)
    {
        Serial = serial;
        foreach (var t in Tcos) t.Record = tcoRecord(t);
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        AddEvent(HARDWARE, [1, .. BitConverter.GetBytes(serial), 0], 0x0001);
    }

    public async Task Run(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            var client = await _listener.AcceptTcpClientAsync(token);
            Links++;
            _ = serve(client, token);
        }
    }

    public void SetTco(ushort id, ushort state)
    {
        lock (_lock)
        {
            var tco = Tcos.First(x => x.Id == id);
            tco.State = state;
            tco.Changed = true;
            AddEvent(TCO, tcoId(tco), state);
        }
    }

    public void AddEvent(byte objectType, byte[] obj, ushort code)
    {
        var record = new byte[26];
        BitConverter.GetBytes((uint)(now() - new DateTime(2000, 1, 1)).TotalSeconds).CopyTo(record, 0);
        record[4] = objectType;
        obj.CopyTo(record, 5);
        BitConverter.GetBytes(code).CopyTo(record, 9);
        lock (_lock) _log.Add(record);
    }

    DateTime now() => DateTime.Now + _clockOffset;

    byte[] tcoId(Tco t) => [.. BitConverter.GetBytes(Serial), .. BitConverter.GetBytes(t.Id)];

    byte[] tcoRecord(Tco t)
    {
        var r = new byte[38];
        tcoId(t).CopyTo(r, 0);
        r[4] = t.Type;
        name($"T{t.Id:000}").CopyTo(r, 5);
        name(t.Zone).CopyTo(r, 11);
        r[15] = 1;
        return r;
    }

    static byte[] name(string text) => Encoding.ASCII.GetBytes(text.PadRight(4)[..4]);

    async Task serve(TcpClient client, CancellationToken token)
    {
        using var _ = client;
        // A new link reads every TCO's state first.
        lock (_lock) foreach (var t in Tcos) t.Changed = true;
        var stream = client.GetStream();
        var buffer = new List<byte>();
        var chunk = new byte[4096];
        try
        {
            while (!token.IsCancellationRequested)
            {
                var read = await stream.ReadAsync(chunk, token);
                if (read == 0) return;
                buffer.AddRange(chunk[..read]);
                while (buffer.Count >= 9)
                {
                    var start = buffer.IndexOf(0xB6);
                    if (start < 0) { buffer.Clear(); break; }
                    buffer.RemoveRange(0, start);
                    if (buffer.Count < 9) break;
                    var size = 6 + buffer[5] + 2;
                    if (buffer.Count < size) break;
                    var frame = buffer.GetRange(0, size).ToArray();
                    buffer.RemoveRange(0, size);
                    if (Answer(frame) is { } answer) await stream.WriteAsync(answer, token);
                }
            }
        }
        catch (Exception e) when (e is IOException or OperationCanceledException) { }
    }

    public static ushort Crc(IReadOnlyList<byte> data, int count)
    {
        ushort crc = 0xFFFF;
        for (var i = 0; i < count; i++)
        {
            crc ^= data[i];
            for (var bit = 0; bit < 8; bit++)
                crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
        }
        return crc;
    }

    /// <summary>The answer to one request frame, or null when the panel does not answer it.</summary>
    public byte[]? Answer(byte[] frame)
    {
        if (frame[0] != 0xB6 || frame[1] != 0x49 || frame[2] != 0x01) return null;
        if (BitConverter.ToUInt16(frame, 3) != Serial) return null;
        if (Crc(frame, frame.Length - 2) != BitConverter.ToUInt16(frame, frame.Length - 2)) return null;
        var command = frame[6];
        var data = frame[7..^2];
        ushort code;
        byte[] result;
        lock (_lock) (code, result) = handle(command, data);
        List<byte> answer = [0xB9, 0x46, 0x01, .. BitConverter.GetBytes(Serial), (byte)(7 + result.Length), 0, 0, 0, 0, command];
        answer.AddRange(BitConverter.GetBytes(code));
        answer.AddRange(result);
        answer.AddRange(BitConverter.GetBytes(Crc(answer, answer.Count)));
        return answer.ToArray();
    }

    (ushort, byte[]) handle(byte command, byte[] data)
    {
        switch (command)
        {
            case 0x80: return (OK, [8, 1, 8, 2]);
            case 0x81: return (OK, []);
            case 0x84: return config(data);
            case 0x85 when data is [TCO, 8, ..]: return changedStates();
            case 0x89 when data is [1, ..]:
                return (OK, BitConverter.GetBytes((uint)(now() - new DateTime(2000, 1, 1)).TotalSeconds));
            case 0x89 when data.Length >= 5:
                _clockOffset = new DateTime(2000, 1, 1).AddSeconds(BitConverter.ToUInt32(data, 1)) - DateTime.Now;
                Done.Add($"CLOCK:{Convert.ToHexString(data)}");
                return (OK, []);
            case 0x90: return events(BitConverter.ToUInt16(data, 0));
            case 0x87: return tcoControl(BitConverter.ToUInt16(data, 0), BitConverter.ToUInt16(data, 7));
            case 0x8B:
                Done.Add("SOUND_OFF");
                AddEvent(HARDWARE, [1, .. BitConverter.GetBytes(Serial), 0], 0x008B);
                return (OK, []);
            case 0x92 when data is [2, 2, ..]:
                var tested = Tcos.FirstOrDefault(x => x.Id == BitConverter.ToUInt16(data, 4));
                if (tested is null) return (NOT_FOUND, []);
                Done.Add($"REMOTE_TEST:{tested.Id}");
                AddEvent(TCO, tcoId(tested), 0x0002);
                return (OK, []);
            case 0x92 when data is [100, var action, ..]:
                Done.Add($"BCP:{action}");
                AddEvent(HARDWARE, [1, .. BitConverter.GetBytes(Serial), 0], (ushort)(0x0100 | action));
                return (OK, []);
            default: return (UNKNOWN_COMMAND, []);
        }
    }

    (ushort, byte[]) tcoControl(ushort command, ushort id)
    {
        var tco = Tcos.FirstOrDefault(x => x.Id == id);
        if (tco is null) return (NOT_FOUND, []);
        var state = command switch { 0x0101 => ARMED, 0x0102 or 0x0103 => DISARMED, _ => (ushort)0 };
        if (state == 0) return (UNKNOWN_COMMAND, []);
        Done.Add($"TCO:{id}:{command:X4}");
        tco.State = state;
        tco.Changed = true;
        AddEvent(TCO, tcoId(tco), command);
        return (OK, []);
    }

    (ushort, byte[]) changedStates()
    {
        var changed = Tcos.Where(x => x.Changed).ToList();
        if (changed.Count == 0) return (END_OF_LIST, []);
        List<byte> result = [TCO, 8, .. BitConverter.GetBytes((ushort)changed.Count)];
        foreach (var t in changed)
        {
            t.Changed = false;
            result.AddRange(tcoId(t));
            result.AddRange(BitConverter.GetBytes(t.State));
            result.AddRange([0, 0, 0, 0]);
            result.AddRange(BitConverter.GetBytes(t.Id));
        }
        return (OK, result.ToArray());
    }

    (ushort, byte[]) events(ushort offset)
    {
        if (offset >= _log.Count) return (NO_NEW_RECORDS, []);
        var records = _log.Skip(offset).Take(8).ToList();
        List<byte> result = [.. BitConverter.GetBytes((ushort)(offset + records.Count)), (byte)records.Count];
        foreach (var r in records) result.AddRange(r);
        return (OK, result.ToArray());
    }

    /// <summary>Lists (sub-command 6, zones 7, instructions 2), a TCO's or a device's change (2 or 3, 2) and the control unit's
    /// settings blocks (100, read 2 or write 1, block number).</summary>
    (ushort, byte[]) config(byte[] data)
    {
        var type = data[0];
        if (type == TCO && data[1] == 2)
        {
            var tco = Tcos.FirstOrDefault(x => x.Id == BitConverter.ToUInt16(data, 4));
            if (tco is null) return (NOT_FOUND, []);
            var record = tco.Record.ToArray();
            data[2..].AsSpan(0, Math.Min(36, data.Length - 2)).CopyTo(record);
            tco.Record = record;
            Done.Add($"TCO_CONFIG:{tco.Id}");
            return (OK, []);
        }

        if (type == HARDWARE && data[1] == 2 && data.Length >= 5)
        {
            Done.Add($"SU_CONFIG:{data[2]}:{BitConverter.ToUInt16(data, 3)}");
            return (OK, []);
        }

        if (type == 100 && data.Length >= 3 && _blocks.ContainsKey(data[2]))
        {
            if (data[1] == 2) return (OK, [.. data[..3], .. _blocks[data[2]]]);
            _blocks[data[2]] = data[3..];
            Done.Add($"BCP_CONFIG:{data[2]}");
            return (OK, []);
        }

        if (Access.TryGetValue(type, out var records) && data.Length >= 2)
        {
            var op = data[1];
            // A person is numbered by two bytes; its commands are create 1, change 2, delete 3, delete all 4, get 5 and
            // list 6 (read as the other lists). A timezone or a level is numbered by one byte: create 1 (first) or 2 (next), change 3 or 4, delete 5,
            // delete all 6 and list 7. A first record drops the number's earlier records.
            var (delete, deleteAll, list) = type == USER ? (3, 4, 6) : (5, 6, -1);
            int number(byte[] record, int at) => type == USER ? BitConverter.ToUInt16(record, at) : record[at];
            if (op == deleteAll) records.Clear();
            else if (op == delete || (type == USER && op == 5))
            {
                var found = records.Where(x => number(x, 1) == number(data, 2)).ToList();
                if (found.Count == 0) return (NOT_FOUND, []);
                if (type == USER && op == 5) return (OK, [type, op, .. found[0], 0, 0]);
                records.RemoveAll(found.Contains);
            }
            else if (op != list && op is >= 1 and <= 4 && data.Length > 4)
            {
                var record = data[2..];
                if (type == USER || op is 1 or 3) records.RemoveAll(x => number(x, 1) == number(record, 1));
                records.Add(record);
            }
            else if (op != list) return (UNKNOWN_COMMAND, []);
            if (op != list)
            {
                Done.Add($"ACCESS:{type}:{op}");
                return (OK, []);
            }
        }

        if (type == 14)
        {
            // Words are read by a one-byte number, the answer's first byte its number.
            if (data[2] != 0xFF) return (END_OF_LIST, []);
            return (OK, [type, 6, 1, .. Encoding.ASCII.GetBytes("Entrance".PadRight(16))]);
        }

        if (data.Length < 4) return (UNKNOWN_COMMAND, []);
        var index = BitConverter.ToUInt16(data, 2);
        var next = index == 0xFFFF ? 0 : index + 1;
        byte[]? item = type switch
        {
            ZONE when next < Zones.Length => [(byte)(next + 1), .. name(Zones[next]), 0, 0, 0, 0],
            TCO when next < Tcos.Count => Tcos[next].Record,
            HARDWARE when next == 0 => [1, .. BitConverter.GetBytes(Serial), 8, 1, 0],
            HARDWARE when next == 1 => [3, 2, 0, 1, 0, 0, .. new byte[17]],
            9 when next == 0 => [1, 0],
            USER when next < Access[USER].Count => Access[type][next],
            _ => null
        };
        if (item is null) return (END_OF_LIST, []);
        return (OK, [type, data[1], .. item, .. BitConverter.GetBytes((ushort)next)]);
    }
}
