// Stand-in for the Streletz-Integral server that driver module 071 reaches over its ASP.NET SignalR 2
// hubs (CommonHub, ConfiguratorHub, GeoDataHub, AnalogValuesHub); the real server is outside this
// repository. Written from what the driver sends and parses.
// Run: dotnet run --project stubs/071_Telvanor -- PORT [LOGIN PASSWORD]
// Objects are numbered (their id ends in the number, 00000000-0000-0000-0000-0000000000NN). Then type
// on standard input:
//   alarm N | fire N | fault N | restore N   an object's state, with its event
//   access N                                 an access event on object N
//   geo N LAT LON                            a position of the bracelet N
//   analog N TEMP VOLTS [FAULT]              analog values of object N
//   segment up|down, system up|down          connection states
//   list                                     the objects and their states
var server = new StreletzServer(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin");
var port = await server.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 8070);
Console.WriteLine($"Streletz-Integral server stand-in on http://127.0.0.1:{port}/signalr");
while (Console.ReadLine() is { } line)
{
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var result = w switch
    {
        ["alarm" or "fire" or "fault" or "restore" or "access", var n] => await server.Raise(w[0], int.Parse(n)),
        ["geo", var n, var lat, var lon] => await server.Geo(int.Parse(n), double.Parse(lat), double.Parse(lon)),
        ["analog", var n, var temp, var volts, ..] => await server.Analog(int.Parse(n), temp, volts, w.Length > 4 ? string.Join(' ', w[4..]) : "Норма"),
        ["segment" or "system", var link] => await server.Link(w[0], link == "up"),
        ["list"] => server.List(),
        _ => "commands: alarm|fire|fault|restore|access N, geo N LAT LON, analog N TEMP VOLTS [FAULT], segment|system up|down, list"
    };
    Console.WriteLine(result);
}
await server.WaitForShutdownAsync();
