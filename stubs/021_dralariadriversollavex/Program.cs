// Stand-in for the Obelisk hub: ObeliskHub PORT APP_KEY SERIAL. Lines typed on standard input:
// "detect SENSOR EVENT" (e.g. "detect 1 SMOKE"), "release SENSOR EVENT", "battery SENSOR NONE|LOW|GOOD|FULL"
// post that event of sensor SENSOR (0 is the hub itself) to the driver; "list" prints the sensors.
using ObeliskHub;

var hub = new Hub(int.Parse(args[0]), args[1], args[2]);
Console.WriteLine($"Obelisk stand-in {args[2]} posting to http://127.0.0.1:{args[0]}/{args[1]}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var posted = words switch
    {
        ["detect", var s, var e] => await hub.Raise(int.Parse(s), e.ToUpper(), Hub.DETECTED),
        ["release", var s, var e] => await hub.Raise(int.Parse(s), e.ToUpper(), Hub.RELEASED),
        ["battery", var s, var level] => await hub.Raise(int.Parse(s), "BATTSTAT", level.ToUpper()),
        ["list"] => hub.List(),
        _ => "?"
    };
    Console.WriteLine(posted);
}
