// Stand-in for a serial line of Trezor perimeter sensors, as driver 080_dralariadrivertrezormodule
// polls them: a pseudo-terminal (its slave end linked at the path given) carries ASCII requests
// "$AACC[DD]SS\r" (address, command, data and their byte sum in hex) and the answers "&CC..SS\r";
// command 64 gives a sensor's type, 04 one state byte per channel (the driver's bit flags), 01 sets
// the line speed (address 0: every sensor). An address no sensor holds, a wrong sum or another
// command is answered "?".
using System.Collections.Concurrent;
using System.Globalization;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace TrezorDevice;

public sealed class Sensor(byte type, int channels)
{
    public byte Type { get; } = type;
    public byte[] Channels { get; } = new byte[channels];
    public int Speed { get; set; } = 1;
}

public sealed partial class TrezorLine : IDisposable
{
    /// <summary>Sensor types by name, with their type code and channel count.</summary>
    public static readonly Dictionary<string, (byte Code, int Channels)> Types = new()
    {
        ["BL"] = (0x01, 4), ["M50"] = (0x15, 1), ["M100"] = (0x16, 1), ["M200"] = (0x17, 1),
        ["M300"] = (0x1F, 1), ["B04"] = (0x2B, 4), ["R"] = (0x4C, 2)
    };

    /// <summary>Channel state bits.</summary>
    public static readonly Dictionary<string, byte> Flags = new()
    {
        ["alarm"] = 0x01, ["power"] = 0x02, ["relay"] = 0x04, ["disabled"] = 0x08, ["tamper"] = 0x10, ["short"] = 0x20
    };

    public ConcurrentDictionary<byte, Sensor> Sensors { get; } = new();
    public string PortName { get; }
    private readonly FileStream _master;
    private readonly int _slave;

    [LibraryImport("libc", SetLastError = true)] private static partial int posix_openpt(int flags);
    [LibraryImport("libc")] private static partial int grantpt(int fd);
    [LibraryImport("libc")] private static partial int unlockpt(int fd);
    [LibraryImport("libc")] private static partial nint ptsname(int fd);
    [LibraryImport("libc", StringMarshalling = StringMarshalling.Utf8)] private static partial int open(string path, int flags);
    [LibraryImport("libc")] private static partial int close(int fd);

    public TrezorLine(string? link)
    {
        var master = posix_openpt(0x102); // O_RDWR | O_NOCTTY
        if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
            throw new IOException($"pseudo-terminal: errno {Marshal.GetLastPInvokeError()}");
        var slave = Marshal.PtrToStringUTF8(ptsname(master))!;
        // The line keeps its own slave end open, so reading the master does not fail while the driver
        // has the port closed.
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

    public void Add(byte address, string type) =>
        Sensors[address] = new Sensor(Types[type].Code, Types[type].Channels);

    /// <summary>Sets or clears a state bit on a sensor's channel (numbered from 0).</summary>
    public void Set(byte address, int channel, string flag, bool on)
    {
        var sensor = Sensors[address];
        lock (sensor)
            sensor.Channels[channel] = (byte)(on ? sensor.Channels[channel] | Flags[flag] : sensor.Channels[channel] & ~Flags[flag]);
    }

    /// <summary>The answer to one request line (without its carriage return).</summary>
    public string Answer(string request)
    {
        if (request.Length < 7 || request.Length % 2 == 0 || request[0] != '$' || !request[1..].All(Uri.IsHexDigit))
            return "?";
        var bytes = Convert.FromHexString(request[1..]);
        var body = bytes[..^1];
        if ((byte)body.Sum(b => b) != bytes[^1] || body.Length < 2)
            return "?";
        var (address, command, data) = (body[0], body[1], body[2..]);
        if (command == 0x01 && data.Length == 1 && address == 0 && !Sensors.IsEmpty)
        {
            foreach (var s in Sensors.Values) s.Speed = data[0];
            return Reply(command);
        }
        if (!Sensors.TryGetValue(address, out var sensor))
            return "?";
        lock (sensor)
        {
            if (command == 0x01 && data.Length == 1) sensor.Speed = data[0];
            return command switch
            {
                0x64 => Reply(command, [sensor.Type]),
                0x04 => Reply(command, sensor.Channels),
                0x01 when data.Length == 1 => Reply(command),
                _ => "?"
            };
        }
    }

    private static string Reply(byte command, byte[]? data = null)
    {
        byte[] body = [command, .. data ?? []];
        return $"&{Convert.ToHexString(body)}{(byte)body.Sum(b => b):X2}";
    }

    /// <summary>Reads requests up to each carriage return and writes their answers.</summary>
    public Task Run(CancellationToken token) => Task.Factory.StartNew(() =>
    {
        var line = new List<byte>();
        var buffer = new byte[256];
        while (!token.IsCancellationRequested)
        {
            var n = _master.Read(buffer, 0, buffer.Length);
            if (n <= 0) break;
            foreach (var b in buffer[..n])
            {
                if (b != 0x0D) { line.Add(b); continue; }
                var request = System.Text.Encoding.ASCII.GetString(line.ToArray());
                line.Clear();
                var answer = Answer(request);
                // The state polls (command 04) and the probes of empty addresses are not printed.
                var command = request.Length >= 5 ? request[3..5] : "";
                if (command != "04" && !(command == "64" && answer == "?"))
                    Console.WriteLine($"{request} -> {answer}");
                _master.Write(System.Text.Encoding.ASCII.GetBytes(answer + "\r"));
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
