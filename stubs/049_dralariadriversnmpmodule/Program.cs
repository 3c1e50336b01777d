// Stand-in for an SNMP v1/v2c agent on 127.0.0.1: it keeps its objects (the system group, an interface table and
// a writable contact, name and location), answers get, get-next, get-bulk and set requests with the read and write
// communities it is given, and sends a v2c trap to the driver's trap port on its console's command.
// Usage: SnmpAgent PORT [READ_COMMUNITY WRITE_COMMUNITY [TRAP_PORT]]
// Input: `set OID VALUE` changes an object (a string, or a number for a numeric object), `trap OID` sends a trap
// with the object's value, `list` prints the objects.
using System.Net;
using System.Net.Sockets;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;

var port = int.Parse(args[0]);
var readCommunity = args.Length > 1 ? args[1] : "public";
var writeCommunity = args.Length > 2 ? args[2] : "private";
var trapPort = args.Length > 3 ? int.Parse(args[3]) : 162;
var started = DateTime.UtcNow;
var writable = new HashSet<string> { "1.3.6.1.2.1.1.4.0", "1.3.6.1.2.1.1.5.0", "1.3.6.1.2.1.1.6.0", "1.3.6.1.2.1.2.2.1.7.1" };
var objects = new SortedDictionary<ObjectIdentifier, ISnmpData>(Comparer<ObjectIdentifier>.Create((a, b) =>
{
    var x = a.ToNumerical(); var y = b.ToNumerical();
    for (var i = 0; i < Math.Min(x.Length, y.Length); i++) if (x[i] != y[i]) return x[i].CompareTo(y[i]);
    return x.Length.CompareTo(y.Length);
}))
{
    [new("1.3.6.1.2.1.1.1.0")] = new OctetString("SNMP agent stand-in"),
    [new("1.3.6.1.2.1.1.2.0")] = new ObjectIdentifier("1.3.6.1.4.1.8072.3.2.10"),
    [new("1.3.6.1.2.1.1.4.0")] = new OctetString("admin"),
    [new("1.3.6.1.2.1.1.5.0")] = new OctetString("agent1"),
    [new("1.3.6.1.2.1.1.6.0")] = new OctetString("lab"),
    [new("1.3.6.1.2.1.2.1.0")] = new Integer32(1),
    [new("1.3.6.1.2.1.2.2.1.1.1")] = new Integer32(1),
    [new("1.3.6.1.2.1.2.2.1.2.1")] = new OctetString("eth0"),
    [new("1.3.6.1.2.1.2.2.1.7.1")] = new Integer32(1),
    [new("1.3.6.1.2.1.2.2.1.8.1")] = new Integer32(1),
};
// A missing instance under an existing object also gives noSuchObject here, where RFC 3416 has an
// agent answer noSuchInstance.
ISnmpData read(ObjectIdentifier id) => id.ToString() == "1.3.6.1.2.1.1.3.0"
    ? new TimeTicks((uint)((DateTime.UtcNow - started).TotalMilliseconds / 10))
    : objects.TryGetValue(id, out var data) ? data : new RawData(SnmpType.NoSuchObject, []);
KeyValuePair<ObjectIdentifier, ISnmpData>? next(ObjectIdentifier id)
{
    var keys = objects.Keys.Append(new ObjectIdentifier("1.3.6.1.2.1.1.3.0")).OrderBy(x => x, objects.Comparer);
    var key = keys.FirstOrDefault(k => objects.Comparer.Compare(k, id) > 0);
    return key is null ? null : new(key, read(key));
}

using var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
Console.WriteLine($"SNMP agent on 127.0.0.1:{port}, communities {readCommunity}/{writeCommunity}, traps to 127.0.0.1:{trapPort}");
_ = Task.Run(async () =>
{
    while (true)
    {
        var packet = await udp.ReceiveAsync();
        try
        {
            var request = MessageFactory.Parse(packet.Buffer);
            var answer = Answer.To(request, readCommunity, writeCommunity, read, next, (id, data) =>
            {
                if (!writable.Contains(id.ToString())) return (int)ErrorCode.NotWritable;
                if (objects[id].TypeCode != data.TypeCode) return (int)ErrorCode.WrongType;
                objects[id] = data;
                return 0;
            });
            if (answer is null) { Console.WriteLine($"refused: {request}"); continue; }
            Console.WriteLine($"{request}");
            var bytes = answer.ToBytes();
            await udp.SendAsync(bytes, bytes.Length, packet.RemoteEndPoint);
        }
        catch (Exception ex) { Console.WriteLine($"bad request: {ex.Message}"); }
    }
});

while (Console.ReadLine() is { } line)
{
    var parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (parts)
        {
            case ["set", var oid, var value]:
                var id = new ObjectIdentifier(oid);
                objects[id] = objects.TryGetValue(id, out var old) && old is Integer32 ? new Integer32(int.Parse(value)) : new OctetString(value);
                Console.WriteLine($"{id} = {objects[id]}");
                break;
            case ["trap", var oid]:
                var trap = new Answer.Message(VersionCode.V2, new OctetString(readCommunity), new Pdu(SnmpType.TrapV2Pdu, Random.Shared.Next(),
                    0, 0, [new Variable(new ObjectIdentifier("1.3.6.1.2.1.1.3.0"), read(new("1.3.6.1.2.1.1.3.0"))),
                        new Variable(new ObjectIdentifier("1.3.6.1.6.3.1.1.4.1.0"), new ObjectIdentifier(oid)),
                        new Variable(new ObjectIdentifier(oid), read(new ObjectIdentifier(oid)))])).ToBytes();
                await udp.SendAsync(trap, trap.Length, new IPEndPoint(IPAddress.Loopback, trapPort));
                Console.WriteLine($"trap {oid} sent");
                break;
            case ["list"]:
                foreach (var (key, value) in objects) Console.WriteLine($"{key} = {value}");
                break;
            default:
                Console.WriteLine("set OID VALUE | trap OID | list");
                break;
        }
    }
    catch (Exception ex) { Console.WriteLine(ex.Message); }
}
await Task.Delay(Timeout.Infinite);

static class Answer
{
    public sealed class Message(VersionCode version, OctetString community, ISnmpPdu pdu) : SnmpMessage(version, community, pdu);

    /// <summary>The response to a v1/v2c request, or null where the community does not allow it.</summary>
    public static Message? To(ISnmpMessage request, string readCommunity, string writeCommunity, Func<ObjectIdentifier, ISnmpData> read,
        Func<ObjectIdentifier, KeyValuePair<ObjectIdentifier, ISnmpData>?> next, Func<ObjectIdentifier, ISnmpData, int> write)
    {
        var pdu = request.Pdu();
        var community = request.Community.ToString();
        var isSet = pdu.TypeCode == SnmpType.SetRequestPdu;
        if (request.Version == VersionCode.V3 || community != (isSet ? writeCommunity : readCommunity)) return null;
        var v1 = request.Version == VersionCode.V1;
        var status = 0; var index = 0;
        var variables = new List<Variable>();
        for (var i = 0; i < pdu.Variables.Count && status == 0; i++)
        {
            var id = pdu.Variables[i].Id;
            switch (pdu.TypeCode)
            {
                case SnmpType.GetRequestPdu:
                    var data = read(id);
                    if (v1 && data.TypeCode == SnmpType.NoSuchObject) (status, index) = ((int)ErrorCode.NoSuchName, i + 1);
                    variables.Add(new Variable(id, data));
                    break;
                case SnmpType.GetNextRequestPdu:
                    var found = next(id);
                    if (found is null && v1) (status, index) = ((int)ErrorCode.NoSuchName, i + 1);
                    variables.Add(found is { } f ? new Variable(f.Key, f.Value) : new Variable(id, new RawData(SnmpType.EndOfMibView, [])));
                    break;
                case SnmpType.GetBulkRequestPdu:
                    var cursor = id;
                    // Every variable is repeated up to max-repetitions, which travels in the
                    // error-index field. Non-repeaters, which travel in the error-status field,
                    // are ignored, unlike RFC 3416, under which the first non-repeaters variables
                    // get a single get-next each.
                    for (var r = 0; r < pdu.ErrorIndex.ToInt32(); r++)
                    {
                        if (next(cursor) is not { } n) { variables.Add(new Variable(cursor, new RawData(SnmpType.EndOfMibView, []))); break; }
                        variables.Add(new Variable(n.Key, n.Value));
                        cursor = n.Key;
                    }
                    break;
                case SnmpType.SetRequestPdu:
                    // Each variable is written as soon as it is checked, so earlier ones stay
                    // changed when a later one fails, unlike RFC 3416, under which a set takes
                    // effect for all its variables or for none.
                    status = read(id).TypeCode == SnmpType.NoSuchObject ? (int)(v1 ? ErrorCode.NoSuchName : ErrorCode.NotWritable) : write(id, pdu.Variables[i].Data);
                    if (status != 0) index = i + 1;
                    variables.Add(pdu.Variables[i]);
                    break;
                default:
                    return null;
            }
        }
        return new Message(request.Version, request.Community,
            new Pdu(SnmpType.ResponsePdu, pdu.RequestId.ToInt32(), status, index, status == 0 ? variables : pdu.Variables));
    }
}
