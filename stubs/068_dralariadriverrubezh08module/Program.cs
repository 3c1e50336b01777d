// Stand-in for the fire and security panel: RubezhPanel PORT [SERIAL]. Lines typed on standard input
// raise events: "alarm ID" and "fault ID" on TCO ID, "restore ID" back to disarmed, "event CODE" on the
// panel itself, "list" prints the TCOs and the people, timezones and levels the driver wrote. It runs until it is stopped.
using RubezhPanel;

var panel = new Panel(int.Parse(args[0]), args.Length > 1 ? ushort.Parse(args[1]) : (ushort)3261);
var run = panel.Run(CancellationToken.None);
Console.WriteLine($"Panel stand-in {panel.Serial} on 127.0.0.1:{panel.Port}");
while (Console.ReadLine() is { } line)
{
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (w)
    {
        case ["alarm", var id]: panel.SetTco(ushort.Parse(id), Panel.ALARM); break;
        case ["fault", var id]: panel.SetTco(ushort.Parse(id), Panel.FAULT); break;
        case ["restore", var id]: panel.SetTco(ushort.Parse(id), Panel.DISARMED); break;
        case ["event", var code]: panel.AddEvent(Panel.HARDWARE, [1, .. BitConverter.GetBytes(panel.Serial), 0], Convert.ToUInt16(code, 16)); break;
        case ["list"]:
            foreach (var t in panel.Tcos) Console.WriteLine($"TCO {t.Id} in {t.Zone}: state {t.State:X4}");
            foreach (var (type, records) in panel.Access)
                foreach (var r in records) Console.WriteLine($"{type switch { Panel.USER => "person", Panel.TIMEZONE => "timezone", _ => "level" }} {Convert.ToHexString(r)}");
            break;
    }
}
await run;
