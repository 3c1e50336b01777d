// The panel's links: a pseudo-terminal (its slave end linked at the path given), which the driver opens
// as its serial port, and a UDP socket on 127.0.0.1; each frame that comes in gets the panel's answer.
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace PuiPanel;

public sealed partial class Line : IDisposable
{
    private readonly Panel _panel;
    private readonly FileStream? _master;
    private readonly int _slave = -1;
    private readonly UdpClient? _udp;
    public string? PortName { get; }
    public int UdpPort => ((IPEndPoint?)_udp?.Client.LocalEndPoint)?.Port ?? 0;

    [LibraryImport("libc", SetLastError = true)] private static partial int posix_openpt(int flags);
    [LibraryImport("libc")] private static partial int grantpt(int fd);
    [LibraryImport("libc")] private static partial int unlockpt(int fd);
    [LibraryImport("libc")] private static partial nint ptsname(int fd);
    [LibraryImport("libc", StringMarshalling = StringMarshalling.Utf8)] private static partial int open(string path, int flags);
    [LibraryImport("libc")] private static partial int close(int fd);

    /// <summary>Opens the pseudo-terminal where a path is given and the UDP socket where a port is (0: any free one, -1: none).</summary>
    public Line(Panel panel, string? link, int udpPort)
    {
        _panel = panel;
        if (link is not null)
        {
            var master = posix_openpt(0x102); // O_RDWR | O_NOCTTY
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException($"pseudo-terminal: errno {Marshal.GetLastPInvokeError()}");
            var slave = Marshal.PtrToStringUTF8(ptsname(master))!;
            // Its own slave end stays open, so reading the master does not fail while the driver has the port closed.
            _slave = open(slave, 0x102);
            _master = new FileStream(new SafeFileHandle(master, true), FileAccess.ReadWrite, 1);
            File.Delete(link);
            File.CreateSymbolicLink(link, slave);
            PortName = link;
        }
        if (udpPort >= 0) _udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort));
    }

    /// <summary>Prints each command other than the status and archive polls with its answer.</summary>
    private byte[]? Answer(byte[] frame)
    {
        var answer = _panel.Answer(frame);
        if (frame.Length < 6 || frame[5] is not (0x06 or 0x08))
            Console.WriteLine($"{Convert.ToHexString(frame)} -> {(answer is null ? "no answer" : Convert.ToHexString(answer))}");
        return answer;
    }

    public Task Run(CancellationToken token) => Task.WhenAll(RunSerial(token), RunUdp(token));

    /// <summary>Gathers bytes into frames by the head byte and the length they carry.</summary>
    private Task RunSerial(CancellationToken token) => _master is null ? Task.CompletedTask : Task.Factory.StartNew(() =>
    {
        var pending = new List<byte>();
        var buffer = new byte[512];
        while (!token.IsCancellationRequested)
        {
            var n = _master.Read(buffer, 0, buffer.Length);
            if (n <= 0) break;
            pending.AddRange(buffer[..n]);
            while (pending.Count >= 4)
            {
                var length = pending[2] << 8 | pending[3];
                if (pending[0] != 0x10 || length < 8) { pending.RemoveAt(0); continue; }
                if (pending.Count < length) break;
                var frame = pending.GetRange(0, length).ToArray();
                pending.RemoveRange(0, length);
                if (Answer(frame) is { } answer)
                {
                    _master.Write(answer);
                    _master.Flush();
                }
            }
        }
    }, token, TaskCreationOptions.LongRunning, TaskScheduler.Default);

    private async Task RunUdp(CancellationToken token)
    {
        while (_udp is not null && !token.IsCancellationRequested)
        {
            var request = await _udp.ReceiveAsync(token);
            if (Answer(request.Buffer) is { } answer)
                await _udp.SendAsync(answer, request.RemoteEndPoint, token);
        }
    }

    public void Dispose()
    {
        _udp?.Dispose();
        _master?.Dispose();
        if (_slave >= 0) close(_slave);
    }
}
