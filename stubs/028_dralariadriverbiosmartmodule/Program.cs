// Stand-in for the biometric hub (SmartHub) and the palm readers behind it, which driver module 028
// reaches over the hub's JSON gateway; the real hub is outside this repository. Written from what the
// driver sends and parses.
// Run: dotnet run --project stubs/028_dralariadriverbiosmartmodule -- PORT [LOGIN PASSWORD]
// Readers 1001 (linked to the hub) and 1002 (found only by a search) answer on the hub. Then type on
// standard input: "card SERIAL CARD" presents a card to a reader, "online SERIAL" and "offline SERIAL"
// change a reader's link.
var hub = new SmartHubStandIn(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin");
var port = await hub.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 8081);
Console.WriteLine($"SmartHub stand-in on http://127.0.0.1:{port}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words is ["card", var serial, var card]) hub.Present(long.Parse(serial), card);
    else if (words is ["online" or "offline", var reader]) hub.SetConnected(long.Parse(reader), words[0] == "online");
}
await hub.WaitForShutdownAsync();
