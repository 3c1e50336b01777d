// Stand-in for the radiation-monitoring alarm server that driver module 062 polls over HTTP, and for
// the data titrator display that the driver sends its records to over TCP; both are outside this
// repository. Run: dotnet run --project stubs/062_dralariadrivertelnemexmodule -- PORT [TITRATOR_PORT]
// It starts with monitors RM-1 and RM-2. Then type on standard input: "monitor ID TYPE NAME" adds a
// monitor, "status ID 0|1|2" sets its status, "alarm ID g|n|gn LEVEL GAMMA:NEUTRON..." raises an alarm.
using System.Net;
using System.Net.Sockets;

var server = new AlarmServer();
server.AddMonitor("RM-1", "portal", "Gate 1");
server.AddMonitor("RM-2", "portal", "Gate 2");
var port = await server.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 8080);
Console.WriteLine($"Alarm server stand-in on http://127.0.0.1:{port}/bb/acrc.aspx");
if (args.Length > 1)
{
    var titrator = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
    titrator.Start();
    Console.WriteLine($"Data titrator stand-in on 127.0.0.1:{args[1]}");
    _ = Task.Run(async () =>
    {
        while (true)
        {
            var client = await titrator.AcceptTcpClientAsync();
            _ = Task.Run(async () =>
            {
                using var reader = new StreamReader(client.GetStream());
                var buffer = new char[4096];
                for (int n; (n = await reader.ReadAsync(buffer)) > 0;)
                    Console.Write(new string(buffer, 0, n));
            });
        }
    });
}
_ = Task.Run(() =>
{
    while (Console.ReadLine() is { } line)
        try { Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
        catch (Exception e) { Console.WriteLine(e.Message); }
});
await Task.Delay(Timeout.Infinite, server.Stopping).ContinueWith(_ => { });

void Command(string[] words)
{
    if (words is ["monitor", var id, var type, .. var name]) server.AddMonitor(id, type, string.Join(' ', name));
    else if (words is ["status", var monitor, var status]) server.SetStatus(monitor, int.Parse(status));
    else if (words is ["alarm", var alarmed, var kind, var level, .. var counts])
        Console.WriteLine("Alarm " + server.RaiseAlarm(alarmed, kind, int.Parse(level),
            counts.Select(c => c.Split(':')).Select(c => (int.Parse(c[0]), int.Parse(c[1]))).ToArray()));
}
