// Stand-in for the alarm receiver that driver module 069 reads: one intrusion panel (devIndex P1) with its
// subsystems, zones, output, siren, keypad, remote and modules kept in memory, answering the reads the
// driver makes (device list, subsystem, extension-device and zone status, alarm log) and changing state on
// its control commands, each change journalled in the alarm log with a contact-id code of its own choosing.
using System.Text.Json.Nodes;

public class Receiver
{
    public sealed class SubSys { public int Id; public string Name = ""; public string Arming = "disarm"; public bool Alarm, Enabled = true; }
    public sealed class Zone { public int Id, DeviceNo, SubSystemNo; public string Name = "", Status = "online"; public bool Armed, Alarm, Bypassed, Tamper; }

    public const string DevIndex = "P1", AccountId = "1234";
    public readonly List<SubSys> SubSystems =
        [new() { Id = 1, Name = "Ground floor" }, new() { Id = 2, Name = "Office" }, new() { Id = 3, Name = "Unused", Enabled = false }];
    public readonly List<Zone> Zones =
        [new() { Id = 1, DeviceNo = 11, SubSystemNo = 1, Name = "Door" }, new() { Id = 2, DeviceNo = 12, SubSystemNo = 1, Name = "Hall" },
         new() { Id = 3, DeviceNo = 13, SubSystemNo = 2, Name = "Window" }];
    public string OutputStatus = "off";
    private readonly List<JsonObject> _log = [];
    private readonly Lock _lock = new();

    public void Journal(string code, string description, int zoneNo = 0)
    {
        lock (_lock)
            _log.Add(new JsonObject
            {
                ["accountID"] = AccountId, ["addition"] = description, ["connectionMode"] = 0, ["devIndex"] = DevIndex,
                ["devName"] = "Panel 1", ["devSerial"] = "DS-STANDIN-0001", ["devSource"] = 0, ["eventCode"] = code,
                ["eventDescription"] = description, ["eventID"] = (_log.Count + 1).ToString(), ["pluginEnable"] = false,
                ["pluginType"] = new JsonArray(), ["sendState"] = 1, ["showTime"] = DateTimeOffset.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ["source"] = "panel", ["time"] = DateTimeOffset.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"), ["zoneNo"] = zoneNo,
            });
        Console.WriteLine($"event {code} {description}");
    }

    public JsonObject DeviceList(int position, int max) => new()
    {
        ["SearchResult"] = new JsonObject
        {
            ["MatchList"] = position == 0 && max > 0 ? new JsonArray(new JsonObject { ["Device"] = new JsonObject
            {
                ["ISUP"] = new JsonObject { ["deviceID"] = "standin" }, ["accountID"] = AccountId, ["activeStatus"] = "active",
                ["connectionMode"] = 0, ["devIndex"] = DevIndex, ["devMode"] = "AX PRO", ["devName"] = "Panel 1",
                ["devSerial"] = "DS-STANDIN-0001", ["devSource"] = 0, ["devStatus"] = "online", ["devType"] = 1,
                ["devVersion"] = "1.0", ["offlineHint"] = 0, ["remark"] = "",
            } }) : new JsonArray(),
            ["existUnauth"] = false, ["numOfMatches"] = position == 0 && max > 0 ? 1 : 0, ["totalMatches"] = 1,
        },
    };

    public JsonObject SubSysList() => new()
    {
        ["SubSysList"] = new JsonArray(SubSystems.Select(s => (JsonNode)new JsonObject { ["SubSys"] = new JsonObject
            { ["id"] = s.Id, ["arming"] = s.Arming, ["alarm"] = s.Alarm, ["enabled"] = s.Enabled, ["name"] = s.Name } }).ToArray()),
    };

    public JsonObject ExDevStatus() => new()
    {
        ["ExDevStatus"] = new JsonObject
        {
            ["OutputModList"] = new JsonArray(new JsonObject { ["OutputMod"] = new JsonObject
                { ["id"] = 3, ["seq"] = "OM1", ["status"] = "online", ["tamperEvident"] = false, ["charge"] = "normal", ["model"] = "Output module" } }),
            ["OutputList"] = new JsonArray(new JsonObject { ["Output"] = new JsonObject
                { ["id"] = 1, ["name"] = "Relay", ["status"] = OutputStatus, ["subSystemList"] = new JsonArray(1), ["deviceNo"] = 21 } }),
            ["SirenList"] = new JsonArray(new JsonObject { ["Siren"] = new JsonObject
                { ["id"] = 1, ["name"] = "Siren", ["status"] = "online", ["charge"] = "normal", ["subSystemList"] = new JsonArray(1, 2), ["deviceNo"] = 5 } }),
            ["KeypadList"] = new JsonArray(new JsonObject { ["Keypad"] = new JsonObject
                { ["id"] = 1, ["name"] = "Keypad", ["status"] = "online", ["charge"] = "normal", ["address"] = 1 } }),
            ["RemoteList"] = new JsonArray(new JsonObject { ["Remote"] = new JsonObject
                { ["id"] = 2, ["name"] = "Remote", ["status"] = "online", ["charge"] = "lowPower" } }),
            ["ExtensionList"] = new JsonArray(new JsonObject { ["ExtensionModule"] = new JsonObject
                { ["id"] = 1, ["name"] = "Zone expander", ["address"] = 4, ["status"] = "online", ["charge"] = "normal" } }),
        },
    };

    public JsonObject ZoneSearch(string searchId, int position, int max)
    {
        var page = Zones.Skip(position).Take(max).ToList();
        return new JsonObject
        {
            ["ZoneSearch"] = new JsonObject
            {
                ["searchID"] = searchId, ["responseStatusStrg"] = position + page.Count < Zones.Count ? "MORE" : "OK",
                ["numOfMatches"] = page.Count, ["totalMatches"] = Zones.Count,
                ["ZoneList"] = new JsonArray(page.Select(z => (JsonNode)new JsonObject { ["Zone"] = new JsonObject
                {
                    ["id"] = z.Id, ["name"] = z.Name, ["status"] = z.Status, ["tamperEvident"] = z.Tamper, ["bypassed"] = z.Bypassed,
                    ["armed"] = z.Armed, ["alarm"] = z.Alarm, ["subSystemNo"] = z.SubSystemNo, ["deviceNo"] = z.DeviceNo,
                } }).ToArray()),
            },
        };
    }

    /// <summary>The alarm log from startTime on, searchResultPosition counted from there.</summary>
    public JsonObject AlarmSearch(string? startTime, int position, int max)
    {
        var from = DateTimeOffset.TryParse(startTime, out var t) ? t : DateTimeOffset.MinValue;
        List<JsonObject> matches;
        lock (_lock)
            matches = _log.Where(e => DateTimeOffset.Parse((string)e["time"]!) >= from).ToList();
        var page = matches.Skip(position).Take(max).Select(e => (JsonNode)e.DeepClone()).ToArray();
        return new JsonObject
        {
            ["SearchResult"] = new JsonObject
                { ["AlarmInfoList"] = new JsonArray(page), ["numOfMatches"] = page.Length, ["totalMatches"] = matches.Count },
        };
    }

    public SubSys? FindSubSys(int id) => SubSystems.FirstOrDefault(s => s.Id == id && s.Enabled);

    public Zone? FindZone(int id) => Zones.FirstOrDefault(z => z.Id == id);

    public void Arm(SubSys sub, string ways)
    {
        sub.Arming = ways;
        foreach (var zone in Zones.Where(z => z.SubSystemNo == sub.Id)) zone.Armed = true;
        Journal("3401", $"{sub.Name} armed ({ways})");
    }

    public void Disarm(SubSys sub)
    {
        sub.Arming = "disarm";
        foreach (var zone in Zones.Where(z => z.SubSystemNo == sub.Id)) zone.Armed = false;
        Journal("1401", $"{sub.Name} disarmed");
    }

    public void ClearAlarms(SubSys sub)
    {
        sub.Alarm = false;
        foreach (var zone in Zones.Where(z => z.SubSystemNo == sub.Id)) zone.Alarm = false;
        Journal("3130", $"{sub.Name} alarms cleared");
    }

    public void Bypass(Zone zone, bool bypassed)
    {
        zone.Bypassed = bypassed;
        Journal(bypassed ? "1570" : "3570", $"{zone.Name} bypass {(bypassed ? "on" : "off")}", zone.Id);
    }

    public void SetOutput(bool open)
    {
        OutputStatus = open ? "on" : "off";
        Console.WriteLine($"output 1 {OutputStatus}");
    }

    /// <summary>A zone trips: an armed, unbypassed zone alarms its subsystem.</summary>
    public void Trip(Zone zone, bool active)
    {
        zone.Status = active ? "trigger" : "online";
        if (active && zone.Armed && !zone.Bypassed)
        {
            zone.Alarm = true;
            FindSubSys(zone.SubSystemNo)!.Alarm = true;
            Journal("1130", $"{zone.Name} alarm", zone.Id);
        }
        else if (!active) Journal("3130", $"{zone.Name} restored", zone.Id);
    }

    public void Tamper(Zone zone, bool tamper)
    {
        zone.Tamper = tamper;
        Journal(tamper ? "1137" : "3137", $"{zone.Name} tamper {(tamper ? "on" : "off")}", zone.Id);
    }
}
