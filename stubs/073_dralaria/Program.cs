// Stand-in for the access-control server's SOAP service that driver module 073 reaches.
//   protege-standin [PORT] [USERNAME] [PASSWORD]     (defaults: 40730 admin admin)
// Standard input: "input ID open|close" (an open unbypassed input alarms the armed area), "trouble ID open|close",
// "door ID open|close" (door position), "event TEXT", "list", "quit".
var server = new ProtegeServer.ProtegeServer(args.Length > 1 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin");
await server.Start(args.Length > 0 ? int.Parse(args[0]) : 40730);
Console.WriteLine($"[server] http://127.0.0.1:{server.Port}/ProtegeGXSOAPService/service.svc");
Console.WriteLine(server.List());

while (Console.ReadLine() is { } line && line != "quit")
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words)
        {
            case ["input" or "trouble" or "door", var id, "open" or "close"]:
                Console.WriteLine($"[server] {server.Set(words[0] switch { "door" => 1, "input" => 4, _ => 5 }, long.Parse(id), words[2] == "open")}");
                break;
            case ["event", ..]:
                server.AddEvent(string.Join(' ', words.Skip(1)));
                break;
            case ["list"]:
                Console.WriteLine(server.List());
                break;
            default:
                Console.WriteLine("[server] input ID open|close | trouble ID open|close | door ID open|close | event TEXT | list | quit");
                break;
        }
    }
    catch (Exception ex) when (ex is ArgumentException or FormatException)
    {
        Console.WriteLine($"[server] {ex.Message}");
    }
}
await server.Stop();
