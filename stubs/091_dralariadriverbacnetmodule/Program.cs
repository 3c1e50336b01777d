// Stand-in for a BACnet/IP device that driver module 091 discovers, reads, writes and subscribes to; it is outside
// this repository. Run: dotnet run --project stubs/091_dralariadriverbacnetmodule -- NETWORK_PORT [DEVICE_ID] [NAME]
// (the network's BACnet port, which the driver's root names; defaults 1200 and "Air handler 1"). Then type on standard
// input: "set OBJECT VALUE" sets a present value (AI:1 and AV:1 take a number, BV:1 0 or 1) and sends it to the
// subscribers, "list" shows the objects and subscribers.
var device = new BacnetDeviceServer(int.Parse(args[0]), args.Length > 1 ? uint.Parse(args[1]) : 1200,
    args.Length > 2 ? string.Join(' ', args[2..]) : "Air handler 1");
device.Start();
Console.WriteLine($"BACnet device stand-in on 127.0.0.1:{device.Port}, answering Who-Is on port {args[0]}");
while (Console.ReadLine() is { } line)
{
    try
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words is ["set", var name, var value]) device.Set(name, value);
        else if (words is ["list"]) Console.WriteLine(device.List());
        else Console.WriteLine("set OBJECT VALUE | list");
    }
    catch (Exception e)
    {
        Console.WriteLine(e.Message);
    }
}
