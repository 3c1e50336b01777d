// Stand-in for a serial line of perimeter detectors, as driver 066_dralariadriverfortezamodule polls them: a
// pseudo-terminal (its slave end linked at the path given) carries frames ADDRESS COMMAND LENGTH DATA CRC8
// (polynomial 0x31 over the bytes before it). Commands: 01 state (answer 40 armed, 42 disarmed, or 41 with the
// state bytes MODE POWER FLAGS 0 ZONE), 02 identity (41: code, type, serial high, serial low, 0), 03 read a
// parameter (41: its code and four bytes, FF for a parameter the device lacks), 04 save a parameter, 05 execute an
// action, 06 change the control mode (41 with the state bytes; an unknown action gives FF). An address no device
// holds, a bad length or a bad CRC is not answered.
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace FortezaDevice;

public sealed class Device(byte type, ushort serial)
{
    public byte Type { get; } = type;
    public ushort Serial { get; } = serial;
    public bool Armed { get; set; } = true;
    public bool Alarm { get; set; }
    public bool RemoteAlarm { get; set; }
    public bool Tamper { get; set; }
    public bool LowPower { get; set; }
    public bool Power { get; set; } = true;
    public bool Learning { get; set; }
    public byte Control { get; set; } = 0x80;
    public byte FormatMode { get; set; }
    public bool[] Channels { get; } = [true, true, true, true];
    public ConcurrentQueue<byte> ZoneAlarms { get; } = new();
    public int Brightness { get; set; }
    public bool Online { get; set; }
    /// <summary>Frames the device still answers before it falls silent; -1 for no limit.</summary>
    public int AnswersLeft { get; set; } = -1;

    public override string ToString() =>
        $"type {Type:X2} serial {Serial:X4} armed {Armed} alarm {Alarm} rc {RemoteAlarm} tamper {Tamper} low_power {LowPower} " +
        $"power {Power} learning {Learning} control {Control:X2} mode {FormatMode} channels {string.Concat(Channels.Select(c => c ? '1' : '0'))} " +
        $"brightness {Brightness} online {Online}";
}

public sealed partial class FortezaLine : IDisposable
{
    /// <summary>Device types by name.</summary>
    public static readonly Dictionary<string, byte> Types = new()
    {
        ["single"] = 0x01, ["double"] = 0x02, ["format"] = 0x03, ["sensor"] = 0x04, ["liana"] = 0x05, ["led"] = 0x06
    };

    public ConcurrentDictionary<byte, Device> Devices { get; } = new();
    public string PortName { get; }
    private readonly FileStream _master;
    private readonly int _slave;

    [LibraryImport("libc", SetLastError = true)] private static partial int posix_openpt(int flags);
    [LibraryImport("libc")] private static partial int grantpt(int fd);
    [LibraryImport("libc")] private static partial int unlockpt(int fd);
    [LibraryImport("libc")] private static partial nint ptsname(int fd);
    [LibraryImport("libc", StringMarshalling = StringMarshalling.Utf8)] private static partial int open(string path, int flags);
    [LibraryImport("libc")] private static partial int close(int fd);

    public FortezaLine(string? link)
    {
        var master = posix_openpt(0x102); // O_RDWR | O_NOCTTY
        if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
            throw new IOException($"pseudo-terminal: errno {Marshal.GetLastPInvokeError()}");
        var slave = Marshal.PtrToStringUTF8(ptsname(master))!;
        // The line keeps its own slave end open, so reading the master does not fail while the driver has the
        // port closed.
        _slave = open(slave, 0x102);
        _master = new FileStream(new SafeFileHandle(master, true), FileAccess.ReadWrite, 1);
        PortName = slave;
        if (link is not null)
        {
            File.Delete(link);
            File.CreateSymbolicLink(link, slave);
            PortName = link;
        }
    }

    public void Add(byte address, string type) => Devices[address] = new Device(Types[type], (ushort)(0x1200 + address));

    public static byte Crc(IEnumerable<byte> bytes)
    {
        byte crc = 0;
        foreach (var b in bytes)
        {
            crc ^= b;
            for (var i = 0; i < 8; i++)
                crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x31 : crc << 1);
        }
        return crc;
    }

    public static byte[] Frame(byte address, byte command, params byte[] data)
    {
        byte[] body = [address, command, (byte)data.Length, .. data];
        return [.. body, Crc(body)];
    }

    private static byte[] StateBytes(Device d, byte zone = 0) =>
    [
        (byte)(d.Alarm ? 4 : d.RemoteAlarm ? 2 : d.Armed ? 0 : 1),
        (byte)(d.LowPower ? 0b101 : 0),
        (byte)(d.Tamper ? 0x40 : 0),
        0,
        zone
    ];

    /// <summary>The answer to one frame, or null when the device stays silent.</summary>
    public byte[]? Answer(byte[] frame)
    {
        if (frame.Length < 4 || frame.Length != frame[2] + 4 || Crc(frame[..^1]) != frame[^1])
            return null;
        var (address, command, data) = (frame[0], frame[1], frame[3..^1]);
        if (!Devices.TryGetValue(address, out var d))
            return null;
        lock (d)
        {
            if (d.AnswersLeft == 0)
                return null;
            if (d.AnswersLeft > 0)
                d.AnswersLeft--;
            switch (command)
            {
                case 0x01:
                    if (d.Type == Types["liana"] && d.ZoneAlarms.TryDequeue(out var zone))
                        return Frame(address, 0x41, [4, 0, 0, 0, zone]);
                    if (!d.Alarm && !d.RemoteAlarm && !d.Tamper && !d.LowPower)
                        return Frame(address, (byte)(d.Armed ? 0x40 : 0x42));
                    return Frame(address, 0x41, StateBytes(d));
                case 0x02:
                    return Frame(address, 0x41, 0x10, d.Type, (byte)(d.Serial >> 8), (byte)d.Serial, 0);
                case 0x03 when data.Length == 5:
                    return Frame(address, 0x41, Read(d, data[0]));
                case 0x04 when data.Length == 5:
                    if (data[0] == 0x24)
                        for (var i = 0; i < 4; i++) d.Channels[i] = (data[i + 1] & 0x20) != 0;
                    else if (data[0] == 0x30 && d.Type == Types["led"]) d.Brightness = data[1];
                    else return Frame(address, 0x41, 0xFF, 0, 0, 0, 0);
                    return Frame(address, 0x41, StateBytes(d));
                case 0x05 when data.Length == 5:
                    return Frame(address, 0x41, Execute(d, data[0]) ? StateBytes(d) : [0xFF, 0, 0, 0, 0]);
                case 0x06 when data.Length == 5 && data[0] == 0x22:
                    d.Control = data[2];
                    return Frame(address, 0x41, StateBytes(d));
                default:
                    return Frame(address, 0x41, 0xFF, 0, 0, 0, 0);
            }
        }
    }

    private static byte[] Read(Device d, byte code)
    {
        var format = d.Type == Types["format"];
        byte alarms = (byte)((d.Alarm ? 1 : 0) | (d.Tamper ? 8 : 0) | (d.LowPower ? 16 : 0));
        return code switch
        {
            0x22 => [code, 0, d.Control, 0, 0],
            0x23 when format => [code, 154, d.FormatMode, (byte)((alarms << 3) | 2), 0],
            0x24 => [code, .. d.Channels.Select(c => (byte)(c ? 0x21 : 0x01))],
            0x25 or 0x26 => [code, 0, 0, 0x0F, 0xFF],
            >= 0x27 and <= 0x2C => [code, 10, 20, 30, 40],
            0x2D => [code, 0, 0, 0x01, 0x2C],
            0x2E => [code, 0, 0, 2, 1],
            0x2F => [code, 0, 0, 0xF4, 0x01],
            _ => [0xFF, 0, 0, 0, 0]
        };
    }

    /// <summary>Performs an action code; false for a code the device does not know.</summary>
    private bool Execute(Device d, byte code)
    {
        // Detectors take the codes 01..07, a Liana detector the same actions as 11..17.
        var liana = d.Type == Types["liana"];
        if (liana ? code is >= 0x11 and <= 0x17 : code is >= 0x01 and <= 0x07 && d.Type != Types["led"])
        {
            switch (code & 0x0F)
            {
                case 0x01: d.Armed = true; d.Alarm = false; d.RemoteAlarm = false; break;
                case 0x02: d.Armed = false; d.Alarm = false; d.RemoteAlarm = false; break;
                case 0x03: d.Learning = false; break;
                case 0x04: d.Learning = true; break;
                case 0x05: d.Power = true; break;
                case 0x06: d.Power = false; break;
                case 0x07: d.RemoteAlarm = d.Armed; break;
            }
            return true;
        }
        if (code is >= 0x08 and <= 0x0A && d.Type is 0x02 or 0x03)
        {
            d.FormatMode = (byte)(code == 0x08 ? 0 : code == 0x09 ? 2 : 3);
            return true;
        }
        if (code is 0x0B or 0x0C && d.Type == Types["led"])
        {
            d.Online = code == 0x0B;
            return true;
        }
        return false;
    }

    /// <summary>Reads frames by their length byte and writes their answers in one piece.</summary>
    public Task Run(CancellationToken token) => Task.Factory.StartNew(() =>
    {
        var pending = new List<byte>();
        var buffer = new byte[256];
        while (!token.IsCancellationRequested)
        {
            var n = _master.Read(buffer, 0, buffer.Length);
            if (n <= 0) break;
            pending.AddRange(buffer[..n]);
            while (pending.Count >= 3 && pending.Count >= pending[2] + 4)
            {
                var frame = pending.GetRange(0, pending[2] + 4).ToArray();
                pending.RemoveRange(0, frame.Length);
                var answer = Answer(frame);
                // State polls are not printed.
                if (frame[1] != 0x01)
                    Console.WriteLine($"{Convert.ToHexString(frame)} -> {(answer is null ? "-" : Convert.ToHexString(answer))}");
                if (answer is null) continue;
                _master.Write(answer);
                _master.Flush();
            }
        }
    }, token, TaskCreationOptions.LongRunning, TaskScheduler.Default);

    public void Dispose()
    {
        _master.Dispose();
        close(_slave);
    }
}
