// Stand-in for the access-control server of driver 048_RunModule:
// NorrinixServer PORT LOGIN PASSWORD DB_PORT DB_USER DB_PASSWORD [ACCESS_POINTS]. Its database is the MariaDB
// on 127.0.0.1:DB_PORT. Lines typed on standard input raise what the server reports (see below); it runs
// until it is stopped.
using NorrinixStandIn;

var server = new NorrinixServer(int.Parse(args[0]), args[1], args[2], int.Parse(args[3]), args[4], args[5],
    args.Length > 6 ? int.Parse(args[6]) : 2);
var run = await server.Start(CancellationToken.None);
Console.WriteLine($"Norrinix stand-in on 127.0.0.1:{server.Port}, access points 1..{server.AccessPoints.Count}");
while (Console.ReadLine() is { } line)
{
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (w)
    {
        case ["card", var ap, var facility, var code, ..]: // an access request: card FACILITY CODE at AP [in|out]
            await server.AccessRequest(int.Parse(ap), int.Parse(facility), int.Parse(code), w.Length > 4 && w[4] == "out" ? 1 : 2);
            break;
        case ["force", var ap]:
            await server.Event(int.Parse(ap), NorrinixServer.PASS_DETECTED);
            break;
        case ["fire", var ap, var on]:
            await server.Event(int.Parse(ap), on == "on" ? NorrinixServer.FIRE_UNLOCKING : NorrinixServer.FIRE_UNLOCK_END);
            break;
        case ["held", var ap, var on]:
            await server.Event(int.Parse(ap), on == "on" ? NorrinixServer.DOOR_HELD : NorrinixServer.DOOR_NOT_HELD);
            break;
        case ["power", var ap, var source]: // accu or line
            await server.Power(int.Parse(ap), source == "accu");
            break;
        case ["online", var ap, var on]: // 1 or 0
            await server.Online(int.Parse(ap), on == "1");
            break;
        case ["person", var name, var facility, var code]:
            Console.WriteLine($"person {await server.AddPerson(name, int.Parse(facility), int.Parse(code))} added");
            break;
    }
}
await run;
