// Stand-in for the public-address server that driver module 090 reaches over HTTP; it is outside
// this repository. Run: dotnet run --project stubs/090_dralariadriverlpamodule -- PORT [USER PASSWORD]
// (defaults admin and secret). It starts with terminals 1 Lobby (with a call panel) and 2 Gate, and
// zone 1 holding both. Then type on standard input: "alarm TERMINAL TYPE [IO]" raises an alarm
// (type 1 I/O input, 2 tamper, 3 loop detection, 4 noise, ...), "state TERMINAL N" sets a terminal's
// client type (-1 offline), "terminal ID NAME IP" and "zone ID NAME MEMBER,..." add one, "list" shows
// the terminals with their tasks and volumes, the zones and the media files.
var server = new BroadcastServer(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "secret");
server.AddTerminal(1, "Lobby", "127.0.1.1", 0, "Call panel 1");
server.AddTerminal(2, "Gate", "127.0.1.2", 2);
server.AddZone(1, "All", 1, 2);
var port = await server.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 8080);
Console.WriteLine($"Public-address server stand-in on http://127.0.0.1:{port}/php/");
_ = Task.Run(() =>
{
    while (Console.ReadLine() is { } line)
        try { Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
        catch (Exception e) { Console.WriteLine(e.Message); }
});
await Task.Delay(Timeout.Infinite, server.Stopping).ContinueWith(_ => { });

void Command(string[] words)
{
    if (words is ["alarm", var terminal, var type, .. var io])
        server.RaiseAlarm(int.Parse(terminal), int.Parse(type), io.Length > 0 ? int.Parse(io[0]) : 1);
    else if (words is ["state", var id, var state]) server.SetState(int.Parse(id), int.Parse(state));
    else if (words is ["terminal", var tid, var name, var ip]) server.AddTerminal(int.Parse(tid), name, ip, 0);
    else if (words is ["zone", var zid, var zname, var members])
        server.AddZone(int.Parse(zid), zname, members.Split(',').Select(int.Parse).ToArray());
    else if (words is ["list"]) Console.WriteLine(server.List());
    else Console.WriteLine("alarm TERMINAL TYPE [IO] | state TERMINAL N | terminal ID NAME IP | zone ID NAME MEMBERS | list");
}
