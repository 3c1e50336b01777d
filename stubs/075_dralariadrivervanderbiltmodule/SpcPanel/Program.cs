// Stand-in for the intrusion panel: SpcPanel PORT USERNAME PASSWORD [HOST]. It dials the receiver on HOST
// (127.0.0.1) and PORT, and dials again after a drop; it runs until it is stopped. Lines typed on standard
// input: "open Z", "close Z", "tamper Z", "engineer N", "event CODE [AREA [ZONE]]", "list".
using SpcPanel;

var host = args.Length > 3 ? args[3] : "127.0.0.1";
var panel = new Panel(host, int.Parse(args[0]), args[1], args[2]);
panel.Log += Console.WriteLine;
var run = panel.Run(CancellationToken.None);
Console.WriteLine($"panel stand-in dials {host}:{args[0]}");
while (Console.ReadLine() is { } line)
{
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (w)
    {
        case ["open", var z]: panel.Open(int.Parse(z)); break;
        case ["close", var z]: panel.Close(int.Parse(z)); break;
        case ["tamper", var z]: panel.Tamper(int.Parse(z)); break;
        case ["engineer", var n]: panel.Engineer(int.Parse(n)); break;
        case ["event", var code, ..]: panel.Event(int.Parse(code), w.Length > 2 ? int.Parse(w[2]) : 0, w.Length > 3 ? int.Parse(w[3]) : 0); break;
        case ["list"]: Console.WriteLine(panel.List()); break;
    }
}
await run;
