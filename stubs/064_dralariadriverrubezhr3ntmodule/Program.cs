// Stand-in for the fire-alarm server that driver module 064 reaches over HTTP; the real server is outside this
// repository. Run: dotnet run --project stubs/064_dralariadriverrubezhr3ntmodule -- PORT [LOGIN PASSWORD]
// Then type on standard input: "fire ID" sets a detector or region on fire, "fault ID" faults a device, "norm ID"
// restores it, "list" prints the devices and regions with their states.
var server = new R3Server(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin");
var port = await server.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 8080);
Console.WriteLine($"Fire-alarm server stand-in on http://127.0.0.1:{port}/api/");
_ = Task.Run(() =>
{
    while (Console.ReadLine() is { } line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words is [var state and ("fire" or "fault" or "norm"), var id])
            Console.WriteLine(server.Raise(id, state) ? $"{id} {state}" : $"no device or region {id}");
        else if (words is ["list"])
            foreach (var item in server.List())
                Console.WriteLine(item);
    }
});
await server.WaitForShutdownAsync();
