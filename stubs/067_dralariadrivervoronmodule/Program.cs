// Stand-in for the VORON controller: VoronDevice PORT [BRANCHES] [ZONES]. Lines typed on standard
// input "alarm B Z N" raise alarm N (1..5) on zone Z of branch B; it runs until it is stopped.
using VoronDevice;

var panel = new VoronPanel(int.Parse(args[0]), args.Length > 1 ? int.Parse(args[1]) : 2, args.Length > 2 ? int.Parse(args[2]) : 3);
var run = panel.Run(CancellationToken.None);
Console.WriteLine($"VORON stand-in on 127.0.0.1:{panel.Port}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words is ["alarm", var b, var z, var n]) panel.Alarm(int.Parse(b), int.Parse(z), int.Parse(n));
}
await run;
