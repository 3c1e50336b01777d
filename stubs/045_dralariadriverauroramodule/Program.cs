// Stand-in for the access-control server's SOAP web service that driver module 045 reaches.
//   aurora-standin [PORT] [USERNAME] [PASSWORD] [UDP_PORT]     (defaults: 40453 admin admin, no datagrams)
// Standard input: "card READER CARD [deny]" logs an access at a reader (card 1234 is Ann Lee's, any
// other is unknown), "alarm DOOR alarm|warning|normal", "trouble DOOR short|open|relay|normal",
// "lockdown UNIT on|off", "list", "quit".
using dralaria.driver.aurora.module.domain;

var server = new AuroraServer.AuroraServer(args.Length > 1 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin")
{
    UdpPort = args.Length > 3 ? int.Parse(args[3]) : 0,
};
await server.Start(args.Length > 0 ? int.Parse(args[0]) : 40453);
Console.WriteLine($"[server] http://127.0.0.1:{server.Port}/AuroraWebService.svc site {server.Site.Name}");
Console.WriteLine(server.List());

while (Console.ReadLine() is { } line && line != "quit")
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words)
        {
            case ["card", var reader, var card, ..]:
                var transaction = server.Card(reader, card, words.Length > 3 && words[3] == "deny");
                Console.WriteLine($"[server] {transaction.Type} {transaction.Device} {transaction.Person}");
                break;
            case ["alarm", var door, var status]:
                server.SetAlarm(door, Enum.Parse<DoorAlarmStatus>(status, true));
                break;
            case ["trouble", var door, var status]:
                server.SetTrouble(door, status == "relay" ? DoorTroubleStatus.DoorRelayOn : Enum.Parse<DoorTroubleStatus>(status, true));
                break;
            case ["lockdown", var unit, var on]:
                server.SetLockdown(unit, on == "on" ? LockDownStatus.LockedDown : LockDownStatus.NotLockedDown);
                break;
            case ["list"]:
                break;
            default:
                Console.WriteLine("[server] card READER CARD [deny] | alarm DOOR alarm|warning|normal | trouble DOOR short|open|relay|normal | lockdown UNIT on|off | list | quit");
                continue;
        }
        Console.WriteLine(server.List());
    }
    catch (Exception ex) when (ex is InvalidOperationException or ArgumentException)
    {
        Console.WriteLine($"[server] {ex.Message}");
    }
}
await server.Stop();
