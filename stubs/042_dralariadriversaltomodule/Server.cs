// Stand-in for the SALTO lock server, as driver 042_dralariadriversaltomodule talks to it: on TCP, each
// message between STX (0x02) and ETX (0x03); a command <RequestCall><RequestName>Object.Action</RequestName>
// <Params>...</Params></RequestCall> gets <RequestResponse> with the same name and its <Params>, or an
// <Exception> (Code, Message). It keeps its doors (doors, lockers, hotel rooms and suites, each with its
// online status), zones, encoders and audit trail; it answers the list reads (paged by MaxCount and the
// id to start after, EOF 1 on the last page), the encoders' dataset rows, the doors' online status, the
// audit trail after an event id or date, and the online door commands, which change the door and log
// their event. An unknown command gets exception 502, an unknown door error code 100 and a door without
// communication 401.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace SaltoServer;

public sealed class Door(string kind, string id, string name)
{
    public string Kind { get; } = kind;
    public string Id { get; } = id;
    public string Name { get; } = name;
    public int OpenTime { get; set; } = 3;
    public int CommStatus { get; set; } = 1;
    public int Tamper { get; set; }
    /// <summary>0 none, 5 emergency open, 6 emergency close.</summary>
    public int Emergency { get; set; }
    public DateTime OpenUntil { get; set; }
    /// <summary>1 opened, 2 closed, 5 and 6 in emergency.</summary>
    public int Status => Emergency != 0 ? Emergency : DateTime.Now < OpenUntil ? 1 : 2;
}

public sealed record AuditEvent(int Id, DateTime Time, int Operation, string DoorId, int SubjectType, string SubjectId);

public sealed class Server(Encoding encoding)
{
    /// <summary>The list read of each door kind: list name and entry name.</summary>
    public static readonly Dictionary<string, (string List, string Entry)> Kinds = new()
    {
        ["door"] = ("SaltoDBDoorList", "SaltoDBDoor"), ["locker"] = ("SaltoDBLockerList", "SaltoDBLocker"),
        ["room"] = ("SaltoDBHotelRoomList", "SaltoDBHotelRoom"), ["suite"] = ("SaltoDBHotelSuiteList", "SaltoDBHotelSuite")
    };

    public List<Door> Doors { get; } = [];
    public List<(string Id, string Name, string[] Doors)> Zones { get; } = [];
    public List<(string Id, string Ip)> Encoders { get; } = [];
    public List<AuditEvent> Audit { get; } = [];

    public Door Door(string id) => Doors.Single(d => d.Id == id);

    public void Log(int operation, string doorId, int subjectType = 1, string subjectId = "")
    {
        lock (this) Audit.Add(new AuditEvent(Audit.Count + 1, DateTime.Now, operation, doorId, subjectType, subjectId));
    }

    private static string Time(DateTime t) => t.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

    /// <summary>The answer to one request document.</summary>
    public string Answer(string request)
    {
        string name = "";
        XElement answer;
        try
        {
            var call = XElement.Parse(request);
            name = (string?)call.Element("RequestName") ?? "";
            var p = call.Element("Params") ?? new XElement("Params");
            lock (this) answer = Handle(name, p);
        }
        catch (Exception e) when (e is System.Xml.XmlException or FormatException)
        {
            answer = Error(501, e.Message);
        }
        return new XElement("RequestResponse", new XElement("RequestName", name), answer).ToString(SaveOptions.DisableFormatting);
    }

    private static XElement Error(int code, string message) =>
        new("Exception", new XElement("Code", code), new XElement("Message", message));

    private XElement Handle(string name, XElement p)
    {
        var max = (int?)p.Element("MaxCount") ?? 1024;
        if (name.EndsWith(".Read") && Kinds.FirstOrDefault(k => k.Value.List == name[..^5]) is { Key: not null } kind)
        {
            var after = (string?)p.Element("StartingFromExtDoorID") ?? "";
            var doors = Doors.Where(d => d.Kind == kind.Key).OrderBy(d => d.Id, StringComparer.Ordinal)
                .Where(d => string.CompareOrdinal(d.Id, after) > 0).ToArray();
            return new XElement("Params",
                new XElement(kind.Value.List, doors.Take(max).Select(d => new XElement(kind.Value.Entry,
                    new XElement("ExtDoorID", d.Id), new XElement("Name", d.Name), new XElement("Description", $"{kind.Key} {d.Name}"),
                    new XElement("OpenTime", d.OpenTime), new XElement("OpenTimeADA", d.OpenTime * 2), new XElement("OpeningMode", 0),
                    new XElement("AuditOnKeys", 1), new XElement("AntipassbackEnabled", 0)))),
                new XElement("EOF", doors.Length <= max ? 1 : 0));
        }
        switch (name)
        {
            case "SaltoDBZoneList.Read":
                var afterZone = (string?)p.Element("StartingFromExtZoneID") ?? "";
                var zones = Zones.Where(z => string.CompareOrdinal(z.Id, afterZone) > 0).OrderBy(z => z.Id, StringComparer.Ordinal).ToArray();
                return new XElement("Params",
                    new XElement("SaltoDBZoneList", zones.Take(max).Select(z => new XElement("SaltoDBZone",
                        new XElement("ExtZoneID", z.Id), new XElement("Name", z.Name), new XElement("Description", $"zone {z.Name}"),
                        new XElement("SaltoDB.MembershipList.Door_Zone", z.Doors.Select(d =>
                            new XElement("SaltoDB.Membership.Door_Zone", new XElement("ExtDoorID", d))))))),
                    new XElement("EOF", zones.Length <= max ? 1 : 0));
            case "Dataset.GetRows" when (string?)p.Element("DBEntityName") == "Dataset_encoders":
                return new XElement("Params", new XElement("DBEntityName", "Dataset_encoders"),
                    new XElement("RowList", Encoders.Select(e => new XElement("Row",
                        new XElement("EncoderID", e.Id), new XElement("IPAddress", e.Ip), new XElement("Description", $"encoder {e.Id}")))));
            case "OnlineDoor.GetOnlineStatusList":
                return new XElement("Params", new XElement("OnlineDoorStatusList", Doors.Select(d => new XElement("OnlineDoorStatus",
                    new XElement("DoorID", d.Id), new XElement("DoorType", 0), new XElement("CommStatus", d.CommStatus),
                    new XElement("DoorStatus", d.Status), new XElement("BatteryStatus", 100), new XElement("TamperStatus", d.Tamper)))));
            case "OnlineDoor.Open" or "OnlineDoor.EmergencyOpen" or "OnlineDoor.EmergencyClose" or "OnlineDoor.EndOfEmergency":
                return new XElement("Params", new XElement("OnlineDoorActionResultList",
                    p.Element("ExtDoorIDList")?.Elements("ExtDoorID").Select(id => new XElement("OnlineDoorActionResult",
                        new XElement("ExtDoorID", id.Value), new XElement("ErrorCode", DoorCommand(name[11..], id.Value))))));
            case "SaltoDBAuditTrail.Read":
                var filter = (string?)p.Element("FilterExpression") ?? "";
                Func<AuditEvent, bool> match = Regex.Match(filter, @"^EventID > (\d+)$") is { Success: true } byId
                    ? e => e.Id > int.Parse(byId.Groups[1].Value)
                    : Regex.Match(filter, "^EventDateTime > \"(.+)\"$") is { Success: true } byDate
                        ? e => e.Time > DateTime.ParseExact(byDate.Groups[1].Value, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)
                        : _ => true;
                return new XElement("Params", new XElement("SaltoDBAuditTrail", Audit.Where(match).Take(max).Select(e =>
                    new XElement("SaltoDBAuditTrailEvent", new XElement("EventID", e.Id), new XElement("EventDateTime", Time(e.Time)),
                        new XElement("Operation", e.Operation), new XElement("IsExit", 0), new XElement("DoorID", e.DoorId),
                        new XElement("SubjectType", e.SubjectType), new XElement("SubjectID", e.SubjectId)))));
            default:
                return Error(502, $"Unknown command {name}");
        }
    }

    /// <summary>Performs an online door command; its error code (0 done).</summary>
    private int DoorCommand(string command, string doorId)
    {
        if (Doors.FirstOrDefault(d => d.Id == doorId) is not { } door) return 100;
        if (door.CommStatus == 0) return 401;
        switch (command)
        {
            case "Open" when door.Emergency == 6:
                return 7;
            case "Open":
                door.OpenUntil = DateTime.Now.AddSeconds(door.OpenTime);
                Log(28, doorId);
                break;
            case "EmergencyOpen" or "EmergencyClose":
                door.Emergency = command == "EmergencyOpen" ? 5 : 6;
                Log(door.Emergency == 5 ? 65 : 58, doorId);
                break;
            default:
                if (door.Emergency != 0) Log(door.Emergency == 5 ? 66 : 59, doorId);
                door.Emergency = 0;
                break;
        }
        return 0;
    }

    /// <summary>Serves one client: each STX..ETX message gets its answer.</summary>
    public async Task Serve(TcpClient client, CancellationToken token)
    {
        using var _ = client;
        var stream = client.GetStream();
        var pending = new List<byte>();
        var buffer = new byte[8192];
        int count;
        while ((count = await stream.ReadAsync(buffer, token)) > 0)
        {
            pending.AddRange(buffer[..count]);
            int end;
            while ((end = pending.IndexOf(0x03)) >= 0)
            {
                var start = pending.LastIndexOf(0x02, end) + 1;
                var request = encoding.GetString(pending.GetRange(start, end - start).ToArray());
                pending.RemoveRange(0, end + 1);
                var answer = Answer(request);
                if (!request.Contains("GetOnlineStatusList") && !request.Contains("SaltoDBAuditTrail.Read"))
                    Console.WriteLine($"{request} -> {answer}");
                byte[] message = [0x02, .. encoding.GetBytes(answer), 0x03];
                await stream.WriteAsync(message, token);
            }
        }
    }

    public async Task Listen(TcpListener listener, CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            var client = await listener.AcceptTcpClientAsync(token);
            _ = Task.Run(async () =>
            {
                try { await Serve(client, token); }
                catch (Exception e) when (e is IOException or OperationCanceledException or SocketException) { }
            }, token);
        }
    }
}
