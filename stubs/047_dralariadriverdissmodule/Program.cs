// Stand-in for the access-control server that driver module 047 reaches over its HTTP/JSON API; the
// real server is outside this repository. Written from what the driver sends and parses.
// Run: dotnet run --project stubs/047_dralariadriverdissmodule -- PORT [LOGIN PASSWORD DB DB_LOGIN DB_PASSWORD]
// Site HQ, building Main, floor Floor 1 with zone Lobby, secured doors Door 1 and Door 2 and alarm
// point Alarm 1. Then type on standard input: "card DOOR CARD grant|deny [READER]" (a card at a door),
// "door DOOR open|closed", "alarm POINT 0|1|2|3" (normal, alert, offline, undefined); names with
// spaces are written with '_' (Door_1).
var serverArgs = args.Length > 5 ? args : [.. args.Take(1), "admin", "secret", "db", "Admin", "pass"];
var server = new DissServer(serverArgs[1], serverArgs[2], serverArgs[3], serverArgs[4], serverArgs[5]);
var port = await server.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 40473);
Console.WriteLine($"Access-control server stand-in on http://127.0.0.1:{port}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(w => w.Replace('_', ' ')).ToArray();
    var done = words switch
    {
        ["card", var door, var card, var result, ..] => server.Card(door, long.Parse(card), result == "grant", words.Length > 4 ? words[4] : ""),
        ["door", var door, var position] => server.SetDoor(door, position == "closed"),
        ["alarm", var point, var status] => server.SetAlarm(point, int.Parse(status)),
        _ => false
    };
    Console.WriteLine(done ? "done" : "not known");
}
await server.WaitForShutdownAsync();
