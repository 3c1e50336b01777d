// Stand-in for the KRP-09 radiation monitor: KrpMonitor PORT [ADDRESS], ADDRESS a loopback address
// other than 127.0.0.1, which the driver refuses as a device address (default 127.0.0.2). Lines typed
// on standard input change what it measures: "ready", "prep", "alarm LEVEL ISOTOPE SIGMA", "fin",
// "counts N"; it runs until it is stopped.
using System.Globalization;
using System.Net;
using KrpMonitor;

var monitor = new KrpDevice(IPAddress.Parse(args.Length > 1 ? args[1] : "127.0.0.2"), int.Parse(args[0]));
var run = monitor.Run(CancellationToken.None);
Console.WriteLine($"KRP-09 stand-in on {monitor.EndPoint}");
while (Console.ReadLine() is { } line)
{
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (w)
    {
        case ["ready"]: monitor.Ready(); break;
        case ["prep"]: monitor.Preparation(); break;
        case ["alarm", var level, var isotope, var sigma]:
            monitor.Alarm(int.Parse(level), isotope, double.Parse(sigma, CultureInfo.InvariantCulture)); break;
        case ["fin"]: monitor.Finish(); break;
        case ["counts", var n]: monitor.Counts(long.Parse(n)); break;
        default: Console.WriteLine("? ready | prep | alarm LEVEL ISOTOPE SIGMA | fin | counts N"); break;
    }
}
await run;
