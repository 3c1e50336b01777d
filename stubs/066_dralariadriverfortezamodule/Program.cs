// Stand-in for a serial line of perimeter detectors: FortezaDevice PATH [ADDRESS:TYPE]... (default 1:single
// 2:double 3:format 4:sensor 5:liana 6:led). PATH becomes a link to the pseudo-terminal the driver opens as its
// serial port. Lines typed on standard input: "alarm ADDRESS", "restore ADDRESS", "tamper ADDRESS on|off",
// "low_power ADDRESS on|off", "zone ADDRESS ZONE" (a Liana zone alarm, zones 1..4), "list".
using FortezaDevice;

using var line = new FortezaLine(args.Length > 0 ? args[0] : null);
foreach (var s in args.Length > 1 ? args[1..] : ["1:single", "2:double", "3:format", "4:sensor", "5:liana", "6:led"])
    line.Add(byte.Parse(s.Split(':')[0]), s.Split(':')[1]);
var run = line.Run(CancellationToken.None);
Console.WriteLine($"Forteza stand-in on {line.PortName}");
while (Console.ReadLine() is { } input)
{
    var w = input.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        Device Get(string a) => line.Devices[byte.Parse(a)];
        switch (w)
        {
            case ["alarm", var a]: lock (Get(a)) Get(a).Alarm = true; break;
            case ["restore", var a]: lock (Get(a)) { Get(a).Alarm = false; Get(a).RemoteAlarm = false; } break;
            case ["tamper", var a, var on]: lock (Get(a)) Get(a).Tamper = on == "on"; break;
            case ["low_power", var a, var on]: lock (Get(a)) Get(a).LowPower = on == "on"; break;
            case ["zone", var a, var z]: Get(a).ZoneAlarms.Enqueue(byte.Parse(z)); break;
        }
        foreach (var (address, device) in line.Devices.OrderBy(x => x.Key))
            Console.WriteLine($"device {address} {device}");
    }
    catch (Exception e) when (e is FormatException or KeyNotFoundException or IndexOutOfRangeException)
    {
        Console.WriteLine(e.Message);
    }
}
