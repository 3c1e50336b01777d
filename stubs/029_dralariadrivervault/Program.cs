// Stand-in for the access-control server that driver module 029 reaches over its HTTP API; the real
// server is outside this repository. Written from what the driver sends and parses.
// Run: dotnet run --project stubs/029_dralariadrivervault -- PORT [LOGIN PASSWORD]
// Controller 1 holds doors 11 and 12, input 21 and output 31. Then type on standard input:
// "event ID CODE [MESSAGE]" logs an event of that code for an object (e.g. "event 11 1100" forces
// door 11, "event 21 1201" puts input 21 in alarm, "event 1 1010" opens controller 1's tamper);
// "list" prints each object's last code.
var server = new VaultServer(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "secret");
var port = await server.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 40293);
Console.WriteLine($"Access-control server stand-in on http://127.0.0.1:{port}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length >= 3 && words[0] == "event" && int.TryParse(words[1], out var id) && int.TryParse(words[2], out var code))
        Console.WriteLine(server.Log(id, code, words.Length > 3 ? words[3] : null) ? "logged" : "no such object");
    else if (words is ["list"])
        foreach (var (name, state) in server.States) Console.WriteLine($"{name}: {state}");
}
await server.WaitForShutdownAsync();
