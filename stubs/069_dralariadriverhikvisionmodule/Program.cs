// Stand-in for the alarm receiver that driver module 069 reaches over HTTP/JSON with basic authentication;
// the real receiver is outside this repository. The routes are those the driver calls.
// Run: dotnet run --project stubs/069_dralariadriverhikvisionmodule -- PORT [LOGIN PASSWORD]
// Then type on standard input "trip ZONE" / "restore ZONE" (zone id 1..3: an armed zone alarms),
// "tamper ZONE on|off", "offline ZONE"; each change shows in the status the driver polls and in the alarm log.
var receiver = new Receiver();
var login = args.Length > 2 ? args[1] : "admin";
var app = await ReceiverServer.Start(receiver, args.Length > 0 ? int.Parse(args[0]) : 8000, login, args.Length > 2 ? args[2] : "12345");
Console.WriteLine($"Receiver stand-in: {app.Urls.First()} ({login})");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var zone = words.Length > 1 && int.TryParse(words[1], out var id) ? receiver.FindZone(id) : null;
    switch (words)
    {
        case ["trip", _] when zone is not null: receiver.Trip(zone, true); break;
        case ["restore", _] when zone is not null: receiver.Trip(zone, false); break;
        case ["tamper", _, var onOff] when zone is not null: receiver.Tamper(zone, onOff == "on"); break;
        case ["offline", _] when zone is not null: zone.Status = "offline"; break;
        default: Console.WriteLine("trip|restore|offline ZONE, tamper ZONE on|off"); break;
    }
}
await app.WaitForShutdownAsync();
