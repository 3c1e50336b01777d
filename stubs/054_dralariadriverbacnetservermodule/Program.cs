// Stand-in for a BACnet workstation (see BacnetWorkstation.csproj): it sends Who-Is to the driver's BACnet/IP server on
// 127.0.0.1:PORT until the server answers I-Am, reads the device's object list and names, then reads every object's
// present value each second and prints what changes. Input: `whois [LOW HIGH]`, `read TYPE INSTANCE PROPERTY` (numbers
// of the standard, e.g. `read 3 1 85`), `list`.
using System.IO.BACnet;
using System.Net;

if (args.Length < 1 || !int.TryParse(args[0], out var port))
{
    Console.WriteLine("usage: BacnetWorkstation PORT");
    return;
}
var server = new BacnetAddress(new IPEndPoint(IPAddress.Loopback, port));
var client = new BacnetClient(new BacnetIpUdpProtocolTransport(0, false, false, 1472, "127.0.0.1"), timeout: 1000, retries: 1);
uint? deviceId = null;
var lastValues = new Dictionary<string, string>();
client.OnIam += (_, adr, id, maxApdu, segmentation, vendor) =>
{
    Console.WriteLine($"i-am device {id} from {adr} (max APDU {maxApdu}, vendor {vendor})");
    deviceId = id;
};
client.Start();

string read(BacnetObjectId id, BacnetPropertyIds property) =>
    client.ReadPropertyRequest(server, id, property, out var values)
        ? string.Join(", ", values.Select(v => v.ToString()))
        : "error";

void list()
{
    if (deviceId is not { } id)
        return;
    var device = new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, id);
    if (!client.ReadPropertyRequest(server, device, BacnetPropertyIds.PROP_OBJECT_LIST, out var objects))
    {
        Console.WriteLine("object list: error");
        return;
    }
    Console.WriteLine($"device {id} '{read(device, BacnetPropertyIds.PROP_OBJECT_NAME)}':");
    foreach (var obj in objects.Select(v => (BacnetObjectId)v.Value).Where(o => o.type != BacnetObjectTypes.OBJECT_DEVICE))
        Console.WriteLine($"  {obj} '{read(obj, BacnetPropertyIds.PROP_OBJECT_NAME)}' = {read(obj, BacnetPropertyIds.PROP_PRESENT_VALUE)}");
}

_ = Task.Run(async () =>
{
    while (true)
    {
        if (deviceId is not { } id)
            client.WhoIs(receiver: server);
        else if (client.ReadPropertyRequest(server, new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, id), BacnetPropertyIds.PROP_OBJECT_LIST, out var objects))
        {
            foreach (var obj in objects.Select(v => (BacnetObjectId)v.Value).Where(o => o.type != BacnetObjectTypes.OBJECT_DEVICE))
            {
                var value = read(obj, BacnetPropertyIds.PROP_PRESENT_VALUE);
                if (!lastValues.TryGetValue(obj.ToString(), out var last) || last != value)
                    Console.WriteLine($"{obj} present value: {value}");
                lastValues[obj.ToString()] = value;
            }
        }
        else
        {
            // The server went away: find it again.
            Console.WriteLine("no answer, looking for the server");
            deviceId = null;
            lastValues.Clear();
        }
        await Task.Delay(1000);
    }
});

Console.WriteLine($"BACnet workstation reading 127.0.0.1:{port}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.FirstOrDefault())
    {
        case "whois" when words.Length == 3:
            client.WhoIs(int.Parse(words[1]), int.Parse(words[2]), server);
            break;
        case "whois":
            client.WhoIs(receiver: server);
            break;
        case "read" when words.Length == 4:
            var id = new BacnetObjectId((BacnetObjectTypes)uint.Parse(words[1]), uint.Parse(words[2]));
            Console.WriteLine($"{id} property {words[3]}: {read(id, (BacnetPropertyIds)uint.Parse(words[3]))}");
            break;
        case "list":
            list();
            break;
        default:
            Console.WriteLine("whois [LOW HIGH] | read TYPE INSTANCE PROPERTY | list");
            break;
    }
}
