// Stand-in for the alarm system server that driver module 051 reaches over its REST API; the real
// server is outside this repository. Written from what the driver sends and parses.
// Run: dotnet run --project stubs/051_dralariadrivertrezor2module -- PORT [USERNAME PASSWORD]
// Circle 1 holds device 1 (ports 1 and 2) and device 2 (port 1). Then type on standard input:
// "alarm C D P", "fault C D P", "break C D P", "short C D P", "normal C D P" (a port's state),
// "tamper C D", "missing C D", "found C D" (a device), "broken C", "restored C" (a circle).
var server = new AlarmServer(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "secret");
var port = await server.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 40513);
Console.WriteLine($"Alarm system server stand-in on http://127.0.0.1:{port}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    Console.WriteLine(words.Length > 1 && server.Raise(words[0], words[1], words.Skip(2).Select(int.Parse).ToArray()) ? "raised" : "not known");
}
await server.WaitForShutdownAsync();
