// Stand-in for the access-control web service that driver module 055 reaches over HTTP/JSON; the
// real server is outside this repository. Written from what the driver sends and parses.
// Run: dotnet run --project stubs/055_dralariadriversolderelmodule -- PORT [LOGIN PASSWORD]
// Branch 1 "Head office" of company 1 with controller 1, door 1 "Main door" (readers 1 in, 2 out),
// input and output record 1 ("Exit button", "Siren") and access groups "All doors" and "Main door".
// Then type on standard input: "card READER CARD" (a card at reader 1 or 2), "door open|closed",
// "controller online|offline", "input 0|1|2" (normal, activated, disabled), "list".
var server = new SoldeRelServer(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "secret");
var port = await server.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 40553);
Console.WriteLine($"Access-control web service stand-in on http://127.0.0.1:{port}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var done = words switch
    {
        ["card", var reader, var card] => server.Card(int.Parse(reader), card),
        ["door", var position] => server.SetDoor(position == "open"),
        ["controller", var link] => server.SetController(link == "online"),
        ["input", var status] => server.SetInput(int.Parse(status)),
        ["list"] => server.List(),
        _ => false
    };
    Console.WriteLine(done ? "done" : "not known");
}
await server.WaitForShutdownAsync();
