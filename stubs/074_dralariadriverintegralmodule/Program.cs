// Stand-in for the SSOI controller of driver 074 (see IntegralController.csproj).
// Usage: dotnet run --project stubs/074_dralariadriverintegralmodule -- PORT EVENT_PORT
// Input: event IP TOPIC [NAME=VALUE]... (e.g. event 10.74.0.2 FireAlarm/EventFire zone=3 comment=Hall) | online IP true|false | list
using IntegralController;

var controller = new Controller(int.Parse(args[0]), int.Parse(args[1]));
await controller.Start();
Console.WriteLine($"SSOI controller stand-in on http://127.0.0.1:{controller.Port}, events to http://127.0.0.1:{controller.EventPort}/onvif/events/NotifyEvent");
// The input is read beside the server, which runs until Ctrl+C or SIGTERM stops it.
_ = Task.Run(async () =>
{
    while (Console.ReadLine() is { } input)
    {
        try
        {
            switch (input.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                case ["event", var ip, var topic, .. var items]:
                    var values = items.Select(i => i.Split('=', 2)).ToDictionary(i => i[0], i => i.Length > 1 ? i[1] : "");
                    values["ip"] = ip;
                    Console.WriteLine(await controller.Notify(topic, values));
                    break;
                case ["online", var ip, var online]:
                    Console.WriteLine(await controller.SetOnline(ip, online == "true") ? "sent" : "no such device");
                    break;
                case ["list"]:
                    foreach (var d in controller.Devices) Console.WriteLine($"{d.Ip} class {d.DeviceClass} {d.Model} {d.Serial} active {d.Active}");
                    break;
                default:
                    Console.WriteLine("event IP TOPIC [NAME=VALUE]... | online IP true|false | list");
                    break;
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message);
        }
    }
});
await controller.WaitForShutdown();
