// Stand-in for the face and fingerprint terminal server that driver module 014 reaches over its HTTP/JSON
// API; the real server is outside this repository. Written from what the driver sends and parses.
// Run: dotnet run --project stubs/014_dralariadriverixdalinmodule -- PORT [LOGIN PASSWORD]
// Face terminal FR-0001 (id 1) and fingerprint terminal FP-0002 (id 2) stand behind it. Then type on
// standard input: "card SERIAL CARD" presents a card at a terminal, "online SERIAL" and "offline SERIAL"
// change a terminal's link.
var server = new FaceServer(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin");
var port = await server.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 53001);
Console.WriteLine($"Terminal server stand-in on http://127.0.0.1:{port}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words is ["card", var serial, var card]) Console.WriteLine($"event {server.Present(serial, card)}");
    else if (words is ["online" or "offline", var terminal]) server.SetOnline(terminal, words[0] == "online");
}
await server.WaitForShutdownAsync();
