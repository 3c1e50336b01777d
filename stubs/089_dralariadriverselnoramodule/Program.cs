// Stand-in for the access-control server that driver module 089 reaches over REST and its SignalR hub;
// the real server is outside this repository. Written from what the driver sends and parses.
// Run: dotnet run --project stubs/089_dralariadriverselnoramodule -- PORT [USERNAME PASSWORD] [PANELS]
// Panel N has MAC 00A0C8 and N in six hex digits and doors 2N-1 and 2N; door D has readers 10D+1
// (inside) and 10D+2 (outside). Then type on standard input:
//   door D open|closed|held|forced   the door's contact
//   panel N online|offline           the panel's link
//   user FIRST LAST SITE CARD        a cardholder with a card
//   card READER SITE CARD            a card at a reader: a cardholder's is granted, another denied
var server = new OdysseyServer(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin",
    args.Length is 2 or 4 ? int.Parse(args[^1]) : 1);
var port = await server.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 8080);
Console.WriteLine($"Access-control server stand-in on http://127.0.0.1:{port}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var result = words switch
    {
        ["door", var door, var position] => server.SetPosition(int.Parse(door),
            position switch { "held" => "Held_Open", "forced" => "Forced_Open", "open" => "Open", _ => "Closed" }),
        ["panel", var panel, var link] => server.SetOnline(int.Parse(panel), link == "online"),
        ["user", var first, var last, var site, var card] => server.AddUser(first, last, int.Parse(site), int.Parse(card)),
        ["card", var reader, var site, var card] => server.Present(int.Parse(reader), int.Parse(site), int.Parse(card)),
        _ => "commands: door D open|closed|held|forced, panel N online|offline, user FIRST LAST SITE CARD, card READER SITE CARD"
    };
    Console.WriteLine(result);
}
await server.WaitForShutdownAsync();
