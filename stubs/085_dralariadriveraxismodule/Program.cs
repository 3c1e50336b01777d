// Stand-in for the network door controller that driver module 085 reaches over its VAPIX JSON services
// (HTTP digest login); the real controller is outside this repository. Written from what the driver
// sends and parses.
// Run: dotnet run --project stubs/085_dralariadriveraxismodule -- PORT [LOGIN PASSWORD]
// Controller 1 holds door 1 (access points 1 in and 2 out) and door 2 (access point 3). Then type on
// standard input: "card AP CARD" presents a card number at an access point, "open DOOR", "close DOOR"
// and "force DOOR" move a door, "enable AP" and "disable AP" switch an access point, "list" prints them.
var controller = new AxisController(args.Length > 2 ? args[1] : "root", args.Length > 2 ? args[2] : "pass");
var port = await controller.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 8085);
Console.WriteLine($"Door controller stand-in on http://127.0.0.1:{port}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words is ["card", var ap, var card]) Console.WriteLine(controller.Present(int.Parse(ap), card));
    else if (words is ["open" or "close" or "force", var door]) controller.Move(int.Parse(door), words[0]);
    else if (words is ["enable" or "disable", var point]) controller.Enable(int.Parse(point), words[0] == "enable");
    else if (words is ["list"]) Console.WriteLine(controller.List());
}
