// Stand-in for the ST-Perimetr PUI-32 panel: PuiPanel PATH|- [UDP_PORT] [PASSWORD] [NUMBER:TYPE]...
// (defaults: no UDP (-1), password 1234, loops 1:CONTACT_SHS 2:VIBRO 3:DV 4:TANTAL_200; types BS2,
// CONTACT_SHS, TANTAL_200, DPR_200, VIBRO, DV, RMO). PATH becomes a link to the pseudo-terminal the driver
// opens as its serial port ("-": none). Lines typed on standard input: "set LOOP FLAG on|off [CHANNEL]"
// (FLAG alarm, opening, malfunction, voltage, noise, loss, faked; CHANNEL 1 or 2, signed segments on a DV
// loop), "event LOOP CHANNEL CODE" (logs a message of that code), "list".
using PuiPanel;

var panel = new Panel(1, args.Length > 2 ? args[2] : "1234");
foreach (var s in args.Length > 3 ? args[3..] : ["1:CONTACT_SHS", "2:VIBRO", "3:DV", "4:TANTAL_200"])
    panel.Add(ushort.Parse(s.Split(':')[0]), s.Split(':')[1]);
panel.Log(1);
using var line = new Line(panel, args.Length > 0 && args[0] != "-" ? args[0] : null, args.Length > 1 ? int.Parse(args[1]) : -1);
var run = line.Run(CancellationToken.None);
Console.WriteLine($"PUI-32 stand-in on {line.PortName ?? "no serial port"}, UDP port {line.UdpPort}");
while (Console.ReadLine() is { } input)
{
    var words = input.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        if (words is ["set", var number, var flag, var on, ..]) panel.Set(ushort.Parse(number), flag, on == "on", words.Length > 4 ? sbyte.Parse(words[4]) : (sbyte)0);
        if (words is ["event", var eventLoop, var eventChannel, var code]) panel.Log(ushort.Parse(code), ushort.Parse(eventLoop), sbyte.Parse(eventChannel));
        foreach (var loop in panel.Loops.Values)
            Console.WriteLine($"loop {loop.Number} {loop.Type} status {loop.Status:X4}");
        Console.WriteLine($"full access {panel.FullAccess}, clock {DateTime.Now + panel.ClockOffset:yyyy-MM-dd HH:mm:ss}, messages {panel.Archive.Count(m => !m.Sent)} not sent");
    }
    catch (Exception e) when (e is FormatException or KeyNotFoundException or OverflowException)
    {
        Console.WriteLine(e.Message);
    }
}
