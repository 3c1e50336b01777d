// Stand-in for the access-control server of driver 031 (see 031_dralariadrivervaubanversomodulei.csproj).
// Usage: dotnet run --project stubs/031_dralariadrivervaubanversomodulei -- PORT [LOGIN PASSWORD]
// Input: event SOURCE CODE [LAST FIRST ID] | door N 0|1 | reader N MODE | reader N on|off | controller N on|off | list
var server = args.Length > 2 ? new VaubanServer.VaubanServer(int.Parse(args[0]), args[1], args[2]) : new VaubanServer.VaubanServer(args.Length > 0 ? int.Parse(args[0]) : 8080);
await server.Start();
Console.WriteLine($"access-control server stand-in on http://127.0.0.1:{server.Port}, controllers 1 and 2, doors 1-3, readers 1-4");
// The input is read beside the server, which runs until Ctrl+C or SIGTERM stops it.
_ = Task.Run(() =>
{
    while (Console.ReadLine() is { } input)
    {
        switch (input.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            case ["event", var source, var code]: server.Raise(source, int.Parse(code)); break;
            case ["event", var source, var code, var last, var first, var id]: server.Raise(source, int.Parse(code), "", last, first, double.Parse(id)); break;
            case ["door", var door, var state]: server.SetDoor(int.Parse(door), int.Parse(state)); break;
            case ["reader", var reader, var on] when on is "on" or "off": server.SetReader(int.Parse(reader), enabled: on == "on"); break;
            case ["reader", var reader, var mode]: server.SetReader(int.Parse(reader), int.Parse(mode)); break;
            case ["controller", var controller, var on]: server.SetController(int.Parse(controller), on == "on"); break;
            case ["list"]:
                foreach (var c in server.Controllers) Console.WriteLine($"controller {c.UnitIndex} {c.Name} enabled {c.UnitEnabled}");
                foreach (var d in server.Doors) Console.WriteLine($"door {d.DoorIndex} {d.Name} reader {d.ReaderIndex} state {d.State}");
                foreach (var r in server.Readers) Console.WriteLine($"reader {r.ReaderIndex} {r.Name} mode {r.State} enabled {r.ReaderEnabled}");
                Console.WriteLine($"security level {server.SecurityLevel}");
                break;
            default: Console.WriteLine("event SOURCE CODE [LAST FIRST ID] | door N 0|1 | reader N MODE | reader N on|off | controller N on|off | list"); break;
        }
    }
});
await server.WaitForShutdown();
