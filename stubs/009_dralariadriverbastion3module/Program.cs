// Stand-in for the server that driver module 009 reaches over gRPC (TLS, bearer token after a log-in by user and
// password); the real server is outside this repository. Written from what the driver sends and parses.
// Run: dotnet run --project stubs/009_dralariadriverbastion3module -- PORT [USER PASSWORD]
// Then type on standard input: "event SDN CODE [STATE]" raises event CODE of a device (and sets its state code),
// "card SDN CODE" presents a card at a door or reader (an entry of the person whose pass holds it, else an unknown
// card), "state SDN" prints a device's state code.
var server = new Bastion3ServerStandIn(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin");
var port = await server.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 50091);
Console.WriteLine($"Server stand-in on https://127.0.0.1:{port}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        if (words is ["event", var sdn, var code, ..])
            Console.WriteLine($"gid {server.Raise(int.Parse(sdn), int.Parse(code), words.Length > 3 ? int.Parse(words[3]) : -1)}");
        else if (words is ["card", var at, var card])
            Console.WriteLine($"gid {server.PresentCard(int.Parse(at), long.Parse(card))}");
        else if (words is ["state", var of])
            Console.WriteLine($"state {server.State(int.Parse(of))}");
    }
    catch (Exception e) when (e is FormatException or Grpc.Core.RpcException or KeyNotFoundException)
    {
        Console.WriteLine(e.Message);
    }
}
await server.WaitForShutdownAsync();
