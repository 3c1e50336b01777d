// Stand-in for the fire-alarm supervisor that driver module 015 reaches over HTTP and a web socket;
// the real supervisor and its panels are outside this repository. Written from what the driver
// sends and parses.
// Run: dotnet run --project stubs/015_dralariadriveroblerexmoduleservi -- PORT [USER PASSWORD]
// Then type on standard input: "fire ID" raises a fire alarm on device ID, "fault ID" faults it,
// "damper ID Opened|Closed|ChangingDamperStatus|DamperFault" sets a damper, "reset" resets all.
var supervisor = new Supervisor(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin");
var port = await supervisor.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 8080);
Console.WriteLine($"Supervisor stand-in on http://127.0.0.1:{port}/api/");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words is ["fire", var fire]) supervisor.Fire(int.Parse(fire));
    else if (words is ["fault", var fault]) supervisor.Fault(int.Parse(fault));
    else if (words is ["damper", var damper, var value]) supervisor.SetDamper(int.Parse(damper), value);
    else if (words is ["reset"]) supervisor.ResetAll();
}
await Task.Delay(Timeout.Infinite);
