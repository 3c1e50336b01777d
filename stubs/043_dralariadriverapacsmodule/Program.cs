// Stand-in for the access-control server that driver module 043 (APACS) calls over HTTP and that publishes its
// events and state notifications on a RabbitMQ broker (the real broker, Debian's rabbitmq-server); the server is
// outside this repository. Run: dotnet run --project stubs/043_dralariadriverapacsmodule -- PORT [LOGIN PASSWORD]
// Then type on standard input: "status ID N" sets an object's status code and notifies it, "card ID NUMBER
// [HOLDER]" raises a passage event (type 1) at a door, "event ID TYPE" raises an event of that type, "list"
// prints the objects.
var server = new ApacsServer(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin");
var port = await server.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 7010);
Console.WriteLine($"APACS server stand-in on http://127.0.0.1:{port}/v1/webapi/v3/");
_ = Task.Run(() =>
{
    while (Console.ReadLine() is { } line)
        try { Console.WriteLine(Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))); }
        catch (Exception e) { Console.WriteLine(e.Message); }
});
await Task.Delay(Timeout.Infinite, server.Stopping).ContinueWith(_ => { });

string Command(string[] words) => words switch
{
    ["status", var id, var status] => server.SetStatus(id, int.Parse(status)),
    ["card", var id, var number, .. var holder] => server.Card(id, long.Parse(number), string.Join(' ', holder)),
    ["event", var id, var type] => server.Event(id, type),
    ["list"] => server.List(),
    _ => "status ID N, card ID NUMBER [HOLDER], event ID TYPE, list"
};
