// Stand-in for the Midedex 7000m panels: MidedexPanel PORT [CONFIG] (CONFIG defaults to the system-config.xml beside
// it, the file the driver's "path" names). Lines typed on standard input: "fire Z" (detection zone Z reports fire),
// "fault ADDRESS" (the object at ADDRESS reports a fault), "set ADDRESS WORD" (the object's status word, 0x.. or
// decimal; a panel's own bits: 0x40 evacuation, 0x100 buzzers, 0x200 night mode), "list"; it runs until stopped.
using System.Globalization;
using MidedexPanel;

var system = new MidedexSystem(args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "system-config.xml"), int.Parse(args[0]));
var run = system.Run(CancellationToken.None);
Console.WriteLine($"Midedex stand-in on 127.0.0.1:{system.EndPoint.Port}");
int number(string s) => s.StartsWith("0x") ? int.Parse(s[2..], NumberStyles.HexNumber) : int.Parse(s);
while (Console.ReadLine() is { } line)
{
    try
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words is ["fire", var zone]) system.Fire(int.Parse(zone));
        else if (words is ["fault", var at]) system.Change(number(at), word => word | 0x04);
        else if (words is ["set", var to, var value]) system.Set(number(to), (ushort)number(value));
        else if (words is ["list"])
            foreach (var item in system.Items.Values.OrderBy(i => i.Address))
                Console.WriteLine($"{item.Address,5} {item.Kind,-10} {system[item.Address]:X4} {item.Label}");
    }
    catch (Exception e) { Console.WriteLine(e.Message); }
}
await run;
