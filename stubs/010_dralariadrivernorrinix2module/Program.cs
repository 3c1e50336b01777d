// Stand-in for the access-control server that driver module 010 reaches over its REST API; the real
// server is outside this repository. Written from what the driver sends and parses.
// Run: dotnet run --project stubs/010_dralariadrivernorrinix2module -- PORT [USERNAME PASSWORD] [ACCESS_POINTS]
// Then type on standard input (access points are numbered from 1):
//   card AP HEX [in|out]    a card (its W26 value in hex, e.g. 0C0D80) at an access point
//   employee NAME FACILITY CARD   an employee holding a W26 card
//   online AP 0|1, mode AP NORMAL|LOCKED|UNLOCKED, fire AP on|off, hold AP on|off, box AP open|closed
var server = new Norrinix2Server(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin",
    args.Length is 2 or 4 ? int.Parse(args[^1]) : 2);
var port = await server.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 8080);
Console.WriteLine($"Access-control server stand-in on http://127.0.0.1:{port}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var result = words switch
    {
        ["card", var ap, var key] => server.Present(int.Parse(ap), key, true),
        ["card", var ap, var key, var direction] => server.Present(int.Parse(ap), key, direction != "out"),
        ["employee", var name, var facility, var card] => server.AddEmployee(name, uint.Parse(facility), uint.Parse(card)),
        ["online", var ap, var status] => server.SetOnline(int.Parse(ap), status == "1"),
        ["mode", var ap, var mode] => server.SetMode(int.Parse(ap), mode),
        ["fire" or "hold" or "box", var ap, var on] => server.Raise(int.Parse(ap), words[0], on is "on" or "open"),
        _ => "commands: card AP HEX [in|out], employee NAME FACILITY CARD, online AP 0|1, mode AP MODE, fire|hold AP on|off, box AP open|closed"
    };
    Console.WriteLine(result);
}
await server.WaitForShutdownAsync();
