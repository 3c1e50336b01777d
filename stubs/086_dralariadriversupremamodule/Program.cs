// Stand-in for the access-control server of driver 086 (see 086_dralariadriversupremamodule.csproj).
// Usage: dotnet run --project stubs/086_dralariadriversupremamodule -- PORT [LOGIN PASSWORD]
// Input: card DEVICE CARD | forced DOOR | held DOOR | close DOOR | offline DEVICE | online DEVICE | tamper DEVICE |
//        user ID NAME [CARD] | list
var server = args.Length > 2 ? new BioStarServer.BioStarServer(int.Parse(args[0]), args[1], args[2]) : new BioStarServer.BioStarServer(args.Length > 0 ? int.Parse(args[0]) : 8080);
await server.Start();
Console.WriteLine($"access-control server stand-in on http://127.0.0.1:{server.Port}, devices 541530001 (door 1) and 541530002 (door 2)");
// The input is read beside the server, which runs until Ctrl+C or SIGTERM stops it.
_ = Task.Run(() =>
{
    while (Console.ReadLine() is { } input)
    {
        var door = (string id) => server.Doors.FirstOrDefault(d => d.Id == id);
        var device = (string id) => server.Devices.FirstOrDefault(d => d.Id == id);
        switch (input.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            case ["card", var dev, var card]: server.Card(dev, card); break;
            case ["forced", var id] when door(id) is { } d: d.Alarm = "ForcedOpen"; d.Opened = true; server.Raise("21504", d.DeviceId, d, null); break;
            case ["held", var id] when door(id) is { } d: d.Alarm = "HeldOpen"; d.Opened = true; server.Raise("21760", d.DeviceId, d, null); break;
            case ["close", var id] when door(id) is { } d: d.Alarm = "None"; d.Opened = false; server.Raise("21248", d.DeviceId, d, null); break;
            case ["offline", var id] when device(id) is { } d: d.Status = 0; server.Raise("15360", d.Id, null, null); break;
            case ["online", var id] when device(id) is { } d: d.Status = 1; server.Raise("15104", d.Id, null, null); break;
            case ["tamper", var id] when device(id) is { } d: server.Raise("16384", d.Id, null, null); break;
            case ["user", var id, var name, .. var card]: server.AddUser(id, name, card.FirstOrDefault()); break;
            case ["list"]:
                foreach (var d in server.Devices) Console.WriteLine($"device {d.Id} {d.Name} status {d.Status}");
                foreach (var d in server.Doors) Console.WriteLine($"door {d.Id} {d.Name} opened {d.Opened} unlocked {d.Unlocked} status {d.Status} alarm {d.Alarm}");
                break;
            default: Console.WriteLine("card DEVICE CARD | forced DOOR | held DOOR | close DOOR | offline DEVICE | online DEVICE | tamper DEVICE | user ID NAME [CARD] | list"); break;
        }
    }
});
await server.WaitForShutdown();
