// Stand-in for the PERCo S-30 access controller that driver module 019 reaches on ws://ADDRESS:PORT/tcp;
// the real controller is outside this repository. Written from what the driver sends and parses.
// Run: dotnet run --project stubs/019_dralariadriverpercomodule -- PORT [PASSWORD] [EXECUTORS]
// Then type on standard input: "card EXEC DIR CARD" presents a card, "force EXEC DIR" and
// "restore EXEC DIR" break the door open and close it, "input N 0|1" sets a pad, "cover open|closed"
// and "link READER on|off" (numbers as the controller counts them, from 0).
using dralaria.standin.perco;

var controller = new PercoS30(args.Length > 1 ? args[1] : "", args.Length > 2 ? int.Parse(args[2]) : 2);
controller.Log += Console.WriteLine;
var port = await controller.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 8080);
controller.ExitOnStop();
Console.WriteLine($"PERCo S-30 stand-in on ws://127.0.0.1:{port}/tcp ({PercoS30.Product}, {PercoS30.Mac})");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words is ["card", var exec, var dir, var card])
        Console.WriteLine(await controller.PresentCard(int.Parse(exec), int.Parse(dir), card) ? "card: pass" : "card: refused");
    else if (words is ["force" or "restore", var e, var d]) controller.Force(int.Parse(e), int.Parse(d), words[0] == "force");
    else if (words is ["input", var n, var v]) controller.SetInput(int.Parse(n), int.Parse(v));
    else if (words is ["cover", var c]) controller.SetCover(c == "open");
    else if (words is ["link", var r, var on]) controller.SetReaderLink(int.Parse(r), on == "on");
}
await Task.Delay(Timeout.Infinite);
