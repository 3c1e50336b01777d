// Stand-in for the PPK panel: RubiconPanel PORT [SERIAL] [PIN] (defaults 1001 and 1234). Lines typed on
// standard input: "area N STATUS" sets area N's status (ARMED, ALARM, FIRE1, ...), "element N STATUS[,STATUS]"
// sets element N's statuses (ALARM, FIRE, TAMPER, ON, ... or NORM), "event CODE [N]" logs event CODE (hex)
// from element N or the panel, "list" shows the areas, elements, users and files; it runs until stopped.
using RubiconPanel;

var panel = new PpkPanel(int.Parse(args[0]), args.Length > 1 ? ushort.Parse(args[1]) : (ushort)1001, args.Length > 2 ? uint.Parse(args[2]) : 1234);
var run = panel.Run(CancellationToken.None);
Console.WriteLine($"PPK stand-in {panel.Serial} on 127.0.0.1:{panel.Port}");
var elements = () => panel.Configuration().SelectMany(a => a.Elements).ToList();
while (Console.ReadLine() is { } line)
{
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (w is ["area", var a, var status] && PpkPanel.AreaStatuses.Contains(status))
        panel.SetArea(int.Parse(a), status);
    else if (w is ["element", var n, var statuses] && int.TryParse(n, out var e) && e >= 1 && e <= elements().Count)
        panel.SetElement(elements()[e - 1], (ushort)statuses.Split(',').Select(s => Array.IndexOf(PpkPanel.ElementStatuses, s))
            .Where(i => i >= 0).Aggregate(0, (word, i) => word | 1 << i));
    else if (w is ["event", var code, ..])
        panel.RaiseEvent(Convert.ToUInt16(code, 16), w.Length > 2 ? elements()[int.Parse(w[2]) - 1] : [0, (byte)panel.Serial, (byte)(panel.Serial >> 8), 34, 0xFF, 0xFF]);
    else if (w is ["list"])
    {
        foreach (var (area, name, items) in panel.Configuration())
        {
            Console.WriteLine($"area {area & 0xFFF} {name}: {PpkPanel.AreaStatuses[panel.Areas.GetValueOrDefault(area)]}");
            foreach (var item in items)
                Console.WriteLine($"  element {elements().FindIndex(x => x.SequenceEqual(item)) + 1} {Convert.ToHexString(item)}");
        }
        Console.WriteLine($"users {string.Join(",", panel.Users.Keys)}; files {string.Join(" ", panel.Files.Keys.Select(k => k.ToString("X4")))}");
    }
}
await run;
