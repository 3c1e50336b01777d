// Stand-in for the ST-Perimetr PUI-32 panel, as driver 034_dralariadriverstperimetrmodule talks to it:
// binary frames 0x10, address, length (2 bytes), command (2 bytes), data, then a CRC-16 (reflected
// polynomial 0xA6BC, register from 0, sent inverted, low byte first) over everything before it; the
// words inside are high byte first. The panel keeps its loops (number, device type, status bits), the
// archive of its messages and its clock; it answers the identify (8001), full access (8002), set time
// (8005), status (8006), archive (8008, 0xFFFF = the next message not yet sent), arm/disarm (800A),
// parameter read (800B, parameter 224: the loop's channel range) and alarm reset (800E) commands. Arming,
// resetting and the time need full access, given by the password. A frame with a wrong CRC or another
// command gets no answer, as on a line.
namespace PuiPanel;

public sealed class Loop(ushort number, string type)
{
    /// <summary>Device types by name: type code, channel count, segment (DV) loop.</summary>
    public static readonly Dictionary<string, (ushort Code, int Channels, bool Segment)> Types = new()
    {
        ["BS2"] = (2, 2, false), ["CONTACT_SHS"] = (13, 2, false), ["TANTAL_200"] = (14, 0, false),
        ["DPR_200"] = (26, 0, false), ["VIBRO"] = (27, 2, false), ["DV"] = (28, 0, true), ["RMO"] = (29, 2, false)
    };

    /// <summary>Status bits by name (the first of a pair for channel 1, or the loop), with the messages that set and end them.</summary>
    public static readonly Dictionary<string, (ushort Bit, ushort On, ushort Off)> Flags = new()
    {
        ["alarm"] = (0x4, 22, 23), ["opening"] = (0x10, 16, 17), ["malfunction"] = (0x20, 19, 20),
        ["voltage"] = (0x40, 27, 28), ["noise"] = (0x80, 25, 26), ["loss"] = (0x100, 9, 10), ["faked"] = (0x200, 30, 41)
    };

    public ushort Number { get; } = number;
    public string Type { get; } = type;
    public ushort Status { get; set; }
    public (ushort Code, int Channels, bool Segment) Kind => Types[Type];

    /// <summary>The raw channel range of parameter 224: channels 1 and 2, none, or segments -3..3 on a DV loop.</summary>
    public (sbyte Start, sbyte End) Range => Kind.Segment ? ((sbyte)-2, (sbyte)2) : Kind.Channels == 2 ? ((sbyte)1, (sbyte)2) : ((sbyte)0, (sbyte)0);

    /// <summary>The bit for channel 0 (the loop: both of a pair where it has two), 1 or 2.</summary>
    public ushort Bits(ushort first, int channel) =>
        (ushort)(channel == 2 ? first << 1 : channel == 1 || Kind.Channels == 0 && !Kind.Segment ? first : first | first << 1);
}

public sealed record Message(ushort Number, DateTime Time, ushort Code, ushort Loop, sbyte Channel)
{
    public bool Sent { get; set; }
}

public sealed class Panel(byte address, string password)
{
    public byte Address { get; } = address;
    public SortedDictionary<ushort, Loop> Loops { get; } = new();
    public List<Message> Archive { get; } = [];
    public bool FullAccess { get; private set; }
    public TimeSpan ClockOffset { get; private set; }

    public void Add(ushort number, string type) => Loops[number] = new Loop(number, type);

    public void Log(ushort code, ushort loop = 0, sbyte channel = 0)
    {
        lock (this) Archive.Add(new Message((ushort)(Archive.Count + 1), DateTime.Now + ClockOffset, code, loop, channel));
    }

    /// <summary>Sets or clears a status bit on a loop's channel and logs its message.</summary>
    public void Set(ushort number, string flag, bool on, sbyte channel = 0)
    {
        var (bit, onCode, offCode) = Loop.Flags[flag];
        var loop = Loops[number];
        lock (this)
        {
            var bits = bit == 0x4 ? loop.Bits(bit, Math.Abs((int)channel)) : bit;
            loop.Status = (ushort)(on ? loop.Status | bits : loop.Status & ~bits);
        }
        Log(on ? onCode : offCode, number, channel);
    }

    public static ushort Crc(ReadOnlySpan<byte> data)
    {
        ushort crc = 0;
        foreach (var b in data)
        {
            crc ^= b;
            for (var i = 0; i < 8; i++) crc = (ushort)((crc & 1) != 0 ? crc >> 1 ^ 0xA6BC : crc >> 1);
        }
        return (ushort)~crc;
    }

    public static byte[] Frame(byte address, ushort command, byte[] data)
    {
        var frame = new byte[data.Length + 8];
        frame[0] = 0x10;
        frame[1] = address;
        (frame[2], frame[3]) = ((byte)(frame.Length >> 8), (byte)frame.Length);
        (frame[4], frame[5]) = ((byte)(command >> 8), (byte)command);
        data.CopyTo(frame, 6);
        var crc = Crc(frame.AsSpan(0, frame.Length - 2));
        (frame[^2], frame[^1]) = ((byte)crc, (byte)(crc >> 8));
        return frame;
    }

    private static ushort Word(byte[] frame, int i) => (ushort)(frame[i] << 8 | frame[i + 1]);
    private static byte[] Words(params int[] words) => words.SelectMany(w => new[] { (byte)(w >> 8), (byte)w }).ToArray();

    /// <summary>The answer to one frame, or null where the panel stays silent.</summary>
    public byte[]? Answer(byte[] frame)
    {
        if (frame.Length < 8 || frame[0] != 0x10 || Word(frame, 2) != frame.Length || (frame[1] != Address && frame[1] != 0xFF)
            || Crc(frame.AsSpan(0, frame.Length - 2)) != (frame[^2] | frame[^1] << 8))
            return null;
        var command = Word(frame, 4);
        lock (this)
        {
            byte[]? data = (command, frame.Length) switch
            {
                (0x8001, 8) => Words(12, 0x0100),
                (0x8002, 13) => [Login(frame[6] != 0, $"{frame[7]}{frame[8]}{frame[9]}{frame[10]}") ? (byte)1 : (byte)0],
                (0x8005, 14) => SetTime(frame),
                (0x8006, 8) => [.. Words(Loops.Count), .. Loops.Values.SelectMany(l => Words(l.Number, l.Kind.Code, l.Status))],
                (0x8008, 10) => Record(Word(frame, 6)),
                (0x800A, 12) => [.. Words(Word(frame, 6)), Protect(Word(frame, 6), frame[8], frame[9] != 0)],
                (0x800B, 11) when frame[8] == 224 && Loops.TryGetValue(Word(frame, 6), out var l) =>
                    [.. Words(l.Number), 224, 0, 0, 0, 0, (byte)l.Range.Start, (byte)l.Range.End],
                (0x800E, 10) => ClearAlarm(Word(frame, 6)),
                _ => null
            };
            return data is null ? null : Frame(Address, command, data);
        }
    }

    private bool Login(bool on, string digits)
    {
        FullAccess = on && digits == password.PadLeft(4, '0');
        if (FullAccess) Log(2);
        return FullAccess;
    }

    private byte[] SetTime(byte[] frame)
    {
        if (!FullAccess) return [0];
        ClockOffset = new DateTime(frame[6] + 2000, frame[7], frame[8], frame[9], frame[10], frame[11]) - DateTime.Now;
        Log(6);
        return [1];
    }

    /// <summary>0 disarmed, 1 armed, 2 no such loop.</summary>
    private byte Protect(ushort number, byte channel, bool on)
    {
        if (!Loops.TryGetValue(number, out var loop)) return 2;
        if (FullAccess)
        {
            var bits = loop.Bits(0x1, channel);
            loop.Status = (ushort)(on ? loop.Status | bits : loop.Status & ~bits);
            Log((ushort)(on ? 13 : 14), number, (sbyte)channel);
        }
        return (loop.Status & 0x3) != 0 ? (byte)1 : (byte)0;
    }

    /// <summary>Resets the alarm bits of a loop, or of every loop for loop 0.</summary>
    private byte[] ClearAlarm(ushort number)
    {
        if (FullAccess)
            foreach (var loop in Loops.Values.Where(l => number == 0 || l.Number == number))
            {
                loop.Status &= unchecked((ushort)~0xC);
                Log(24, loop.Number);
            }
        return Words(number);
    }

    private byte[] Record(ushort number)
    {
        var message = number == 0xFFFF ? Archive.FirstOrDefault(x => !x.Sent) : Archive.FirstOrDefault(x => x.Number == number);
        if (message is null) return [0];
        message.Sent = true;
        var type = Loops.TryGetValue(message.Loop, out var loop) ? loop.Kind.Code : (ushort)12;
        return
        [
            1, 0, .. Words(message.Number), (byte)message.Time.Day, (byte)message.Time.Month, (byte)(message.Time.Year - 2000),
            (byte)message.Time.Hour, (byte)message.Time.Minute, (byte)message.Time.Second, .. Words(message.Code), 7, .. Words(message.Loop),
            (byte)message.Channel, 0, .. Words(type), (byte)message.Loop, .. Words(type), 0, 0, 0, 0, 0, 0, Address, 0
        ];
    }
}
