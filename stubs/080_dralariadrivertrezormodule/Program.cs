// Stand-in for a serial line of Trezor perimeter sensors: TrezorDevice PATH [ADDRESS:TYPE]... (default
// 1:B04 2:M100; types BL, M50, M100, M200, M300, B04, R). PATH becomes a link to the pseudo-terminal the
// driver opens as its serial port. Lines typed on standard input: "set ADDRESS CHANNEL FLAG on|off"
// (FLAG alarm, power, relay, disabled, tamper, short; channels from 0), "list".
using TrezorDevice;

using var line = new TrezorLine(args.Length > 0 ? args[0] : null);
foreach (var s in args.Length > 1 ? args[1..] : ["1:B04", "2:M100"])
    line.Add(byte.Parse(s.Split(':')[0]), s.Split(':')[1]);
var run = line.Run(CancellationToken.None);
Console.WriteLine($"Trezor stand-in on {line.PortName}");
while (Console.ReadLine() is { } input)
{
    var w = input.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        if (w is ["set", var a, var c, var f, var on]) line.Set(byte.Parse(a), int.Parse(c), f, on == "on");
        foreach (var (address, sensor) in line.Sensors.OrderBy(x => x.Key))
            Console.WriteLine($"sensor {address} type {sensor.Type:X2} speed {sensor.Speed} channels {Convert.ToHexString(sensor.Channels)}");
    }
    catch (Exception e) when (e is FormatException or KeyNotFoundException or IndexOutOfRangeException)
    {
        Console.WriteLine(e.Message);
    }
}
