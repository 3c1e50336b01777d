// Stand-in for BioSmart 4 terminals: BioSmartTerminals PORT [SERIAL...] (terminal 4001 by default). Lines typed on
// standard input: "card SERIAL CARD" and "exit SERIAL CARD" present a card at a terminal's reader on the way in or
// out (its user passes, an unknown card is refused), "scan CARD" lays a card on the readers for the next card scan,
// "event SERIAL CODE" journals an event, "list" prints the terminals with their door, clock, users and schedules.
using BioSmartTerminals;

var terminals = new Terminals(int.Parse(args[0]), args.Length > 1 ? args[1..].Select(uint.Parse) : [4001]);
var run = terminals.Run(CancellationToken.None);
Console.WriteLine($"BioSmart terminals stand-in on 127.0.0.1:{terminals.Port}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words is [var way and ("card" or "exit"), var serial, var card] && terminals.Units.TryGetValue(uint.Parse(serial), out var unit))
        Console.WriteLine(unit.Present(ulong.Parse(card), way == "card"));
    else if (words is ["scan", var scannedCard])
        terminals.ScannedCard = ulong.Parse(scannedCard);
    else if (words is ["event", var eventSerial, var code] && terminals.Units.TryGetValue(uint.Parse(eventSerial), out var eventUnit))
        eventUnit.Journal(0, ushort.Parse(code), 0);
    else if (words is ["list"])
        foreach (var u in terminals.Units.Values)
            Console.WriteLine(u);
}
await run;
