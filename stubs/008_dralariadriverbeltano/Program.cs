// Stand-in for the access-control server that driver module 008 reaches over gRPC (TLS, Basic
// credentials); the real server is outside this repository. Written from what the driver sends and parses.
// Run: dotnet run --project stubs/008_dralariadriverbeltano -- PORT [LOGIN PASSWORD]
// Then type on standard input: "in DOOR KEY" and "out DOOR KEY" present a key at "Door 1" or "Door 2"
// (an entry or exit of the employee who holds the key, else an unknown pass), "open DOOR" and
// "close DOOR" change a door's sensor, "tamper alert|norm" the CAN controller's tamper, and
// "week NAME DAYS HH:MM-HH:MM..." makes a week schedule with those hours on the days named (Mon,Tue,...).
var server = new BeltanoServerStandIn(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin");
var port = await server.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 50051);
Console.WriteLine($"Access-control server stand-in on https://127.0.0.1:{port}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words is ["in" or "out", var door, var key]) server.Pass($"Door {door}", words[0] == "in", long.Parse(key));
    else if (words is ["open" or "close", var sensor])
        server.SetState($"Door {sensor}", "OpenState", words[0] == "open" ? "Opened" : "Closed", dralaria.driver.beltano.grpc.common.LogMsgSubType.DeviceStateChanged);
    else if (words is ["tamper", var tamper])
        server.SetState("Controller 1", "Tamper", tamper == "alert" ? "Alert" : "Norm",
            tamper == "alert" ? dralaria.driver.beltano.grpc.common.LogMsgSubType.ControllerTamperAlarm : dralaria.driver.beltano.grpc.common.LogMsgSubType.ControllerTamperNorm);
    else if (words is ["week", var name, var days, .. var hours])
    {
        server.AddWeekSchedule(days.Split(',').Select(d => Enum.GetValues<DayOfWeek>().Single(w => w.ToString().StartsWith(d, StringComparison.OrdinalIgnoreCase))).ToArray(),
            hours.Select(h => h.Split('-')).Select(h => (TimeOnly.Parse(h[0]), TimeOnly.Parse(h[1]))).ToArray());
        Console.WriteLine($"Week schedule {name}: {days} {string.Join(' ', hours)}");
    }
}
await server.WaitForShutdownAsync();
