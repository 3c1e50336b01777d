// Stand-in for the SALTO lock server: SaltoServer PORT [ENCODING] (UTF-8, the default, or ISO-8859-1),
// listening on 127.0.0.1 with doors D1 and D2, locker L1, hotel room R101 and suite S1, zone Z1 (D1, D2)
// and encoder E1. Lines typed on standard input: "card DOOR NAME" (a cardholder's key opens the door),
// "event DOOR CODE" (logs an audit event), "comm DOOR 0|1", "tamper DOOR 0|1", "list".
using System.Net;
using System.Net.Sockets;
using System.Text;
using SaltoServer;

var encoding = args.Length > 1 ? Encoding.GetEncoding(args[1]) : Encoding.UTF8;
var server = new Server(encoding);
foreach (var (kind, id, name) in new[] { ("door", "D1", "Main entrance"), ("door", "D2", "Office"), ("locker", "L1", "Locker 1"), ("room", "R101", "Room 101"), ("suite", "S1", "Suite 1") })
    server.Doors.Add(new Door(kind, id, name));
server.Zones.Add(("Z1", "Ground floor", ["D1", "D2"]));
server.Encoders.Add(("E1", "127.0.0.1"));
var listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 0);
listener.Start();
_ = server.Listen(listener, CancellationToken.None);
Console.WriteLine($"SALTO server stand-in on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}");
while (Console.ReadLine() is { } input)
{
    var w = input.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (w)
        {
            case ["card", var door, var name]: server.Door(door).OpenUntil = DateTime.Now.AddSeconds(3); server.Log(17, door, 0, name); break;
            case ["event", var door, var code]: server.Log(int.Parse(code), door); break;
            case ["comm", var door, var on]: server.Door(door).CommStatus = int.Parse(on); break;
            case ["tamper", var door, var on]: server.Door(door).Tamper = int.Parse(on); break;
        }
        foreach (var d in server.Doors)
            Console.WriteLine($"{d.Kind} {d.Id} {d.Name}: comm {d.CommStatus} status {d.Status} tamper {d.Tamper}");
        Console.WriteLine($"audit events {server.Audit.Count}");
    }
    catch (Exception e) when (e is FormatException or InvalidOperationException)
    {
        Console.WriteLine(e.Message);
    }
}
