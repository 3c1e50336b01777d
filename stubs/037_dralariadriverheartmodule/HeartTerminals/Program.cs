// Stand-in for the FN-6535A terminals: HeartTerminals PORT [TERMINAL...] (terminals 1 and 2 by default).
// Lines typed on standard input: "offline T", "online T" take terminal T off the line or back (the
// driver's next poll reports it), "list" prints the terminals with their door, clock and cards.
using HeartTerminals;

var terminals = new Terminals(int.Parse(args[0]), args.Length > 1 ? args[1..].Select(byte.Parse) : [1, 2]);
var run = terminals.Run(CancellationToken.None);
Console.WriteLine($"FN-6535A stand-in on 127.0.0.1:{terminals.Port}");
while (Console.ReadLine() is { } line)
{
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (w is [var state and ("offline" or "online"), var t] && terminals.Units.TryGetValue(byte.Parse(t), out var unit))
        unit.Online = state == "online";
    else if (w is ["list"])
        foreach (var (n, u) in terminals.Units)
            Console.WriteLine($"{n}: {(u.Online ? "online" : "offline")} door {u.Door} clock {u.Clock:yyyy-MM-dd HH:mm:ss} cards {string.Join(",", u.Cards.Keys)}");
}
await run;
