// Stand-in for the lighting concentrator that driver module 004 reaches over HTTP (status, configuration,
// signed commands) and a TCP event port; the real concentrator is outside this repository.
// Run: dotnet run --project stubs/004_dralariadriverzaryamodule -- HTTP_PORT EVENT_PORT PASSWORD CODE
// Then type on standard input "set ID DATA" to change an item's status (e.g. "set 11 22": input 11
// short-circuited); the change is pushed to the driver as an event.
var concentrator = new Concentrator(args.Length > 2 ? args[2] : "secret", args.Length > 3 ? args[3] : "0123-4567-89AB");
var (http, events) = await concentrator.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 8080,
    args.Length > 1 ? int.Parse(args[1]) : 8081);
Console.WriteLine($"Concentrator stand-in: http://127.0.0.1:{http}, events on 127.0.0.1:{events}");
while (Console.ReadLine() is { } line)
{
    if (line.Split(' ', StringSplitOptions.RemoveEmptyEntries) is ["set", var id, var data])
        await concentrator.SetStatus(int.Parse(id), int.Parse(data));
}
await Task.Delay(Timeout.Infinite);
