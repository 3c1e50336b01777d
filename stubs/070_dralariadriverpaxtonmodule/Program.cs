// Stand-in for the access-control server of driver 070 (see 070_dralariadriverpaxtonmodule.csproj).
// Usage: dotnet run --project stubs/070_dralariadriverpaxtonmodule -- PORT [LOGIN PASSWORD]
// Input: card DOOR NAME | deny DOOR NAME | force DOOR | tamper DOOR on|off | psu DOOR on|off | contact DOOR open|closed | list
using PaxtonServer;

var server = args.Length > 2 ? new PaxtonServer.PaxtonServer(int.Parse(args[0]), args[1], args[2]) : new PaxtonServer.PaxtonServer(args.Length > 0 ? int.Parse(args[0]) : 8080);
await server.Start();
Console.WriteLine($"access-control server stand-in on http://127.0.0.1:{server.Port}, doors 1000001 and 1000002");
// The input is read beside the server, which runs until Ctrl+C or SIGTERM stops it.
_ = Task.Run(() =>
{
    while (Console.ReadLine() is { } input)
    {
        switch (input.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries))
        {
            case ["card", var door, var name]: server.Raise(door, "ACCESS_GRANTED", name); break;
            case ["deny", var door, var name]: server.Raise(door, "ACCESS_DENIED", name); break;
            case ["force", var door]:
                server.SetFlag(door, PaxtonServer.PaxtonServer.AlarmTripped | PaxtonServer.PaxtonServer.IntruderAlarm, true);
                server.Raise(door, "DOOR_FORCED", "Door forced");
                break;
            case ["tamper", var door, var on]: server.SetFlag(door, PaxtonServer.PaxtonServer.TamperGood, on != "on"); break;
            case ["psu", var door, var on]: server.SetFlag(door, PaxtonServer.PaxtonServer.PsuOk, on != "on"); break;
            case ["contact", var door, var state]: server.SetFlag(door, PaxtonServer.PaxtonServer.ContactClosed, state == "closed"); break;
            case ["list"]:
                foreach (var door in new[] { "1000001", "1000002" }) Console.WriteLine($"{door} flags 0x{server.Flags(door):X2}");
                break;
            default: Console.WriteLine("card DOOR NAME | deny DOOR NAME | force DOOR | tamper DOOR on|off | psu DOOR on|off | contact DOOR open|closed | list"); break;
        }
    }
});
await server.WaitForShutdown();
