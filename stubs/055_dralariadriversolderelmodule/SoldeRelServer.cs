// Stand-in for the access-control web service: one branch with its controller, door, readers, input
// and output, access groups, employees and their cards, and one event log whose ids run across its
// card, controller and door categories, its alarms and its attendance records, kept in memory.
// Every call needs the basic login (else 401); an answer is {"Result": ..., "ErrorCode": N, "Error":
// "..."}, ErrorCode 0 for success. A command changes the door's lock or position or the output, which
// the status calls then show, and is logged as an event.
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

public class SoldeRelServer(string login, string password)
{
    private const string Root = "/Access360WcfService/WebServiceApi.svc";
    private const int BranchId = 1, CompanyId = 1;
    private const string BranchName = "Head office", CompanyName = "Main company", DoorName = "Main door";
    private static readonly string[] Groups = ["All doors", "Main door"];
    private readonly object _lock = new();
    private readonly List<JsonObject> _log = [];
    private readonly Dictionary<string, JsonObject> _employees = [];
    private readonly Dictionary<string, string> _cards = [];
    private bool _doorOpen, _controllerOnline = true;
    private int _lockStatus, _inputStatus, _outputStatus;
    private WebApplication? _app;

    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        var app = _app = builder.Build();
        app.MapGet(Root, (HttpRequest request) => Authorized(request) ? Results.Text("<service/>", "application/xml") : Results.Unauthorized());
        app.MapPost(Root + "/restapi/{operation}", async (string operation, HttpRequest request) =>
        {
            if (!Authorized(request)) return Results.Unauthorized();
            var text = await new StreamReader(request.Body).ReadToEndAsync();
            var body = string.IsNullOrWhiteSpace(text) ? new JsonObject() : JsonNode.Parse(text)!.AsObject();
            lock (_lock)
            {
                try
                {
                    return Results.Json(new JsonObject { ["Result"] = Answer(operation, body), ["ErrorCode"] = 0 });
                }
                catch (InvalidOperationException e)
                {
                    return Results.Json(new JsonObject { ["ErrorCode"] = 2, ["Error"] = e.Message });
                }
            }
        });
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    public Task WaitForShutdownAsync() => _app!.WaitForShutdownAsync();

    public Task StopAsync() => _app!.StopAsync();

    private bool Authorized(HttpRequest request) =>
        request.Headers.Authorization.ToString() == "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes($"{login}:{password}"));

    private JsonNode? Answer(string operation, JsonObject body) => operation switch
    {
        "GetMaxAlarmLogId" => _log.Count,
        "GetBranchAndCompanyID" => new JsonArray(new JsonObject { ["ID"] = BranchId, ["Name"] = BranchName, ["CompanyID"] = CompanyId, ["CompanyName"] = CompanyName }),
        "GetControllerStatusMultiBranch" => OfBranch(body, "Branch", () => new JsonObject
        {
            ["IID"] = 1, ["Name"] = "Controller 1", ["BranchID"] = BranchId, ["BranchName"] = BranchName, ["IpAddress"] = "10.0.0.21",
            ["MacAddress"] = "00:11:22:33:44:55", ["ControllerStatus"] = _controllerOnline ? "Connected" : "Disconnected"
        }),
        "GetInputOutputStatus" => OfBranch(body, "Branch", () => new JsonObject
        {
            ["ID"] = 1, ["Branchid"] = BranchId, ["BranchName"] = BranchName, ["MacAddress"] = "00:11:22:33:44:55",
            ["InputID"] = 1, ["InputName"] = "Exit button", ["InputStatus"] = _inputStatus,
            ["OutputID"] = 1, ["OutputName"] = "Siren", ["OutputStatus"] = _outputStatus
        }),
        "GetDoorStatus" => OfBranch(body, "Branch", () => new JsonObject
        {
            ["ID"] = 1, ["DoorName"] = DoorName, ["Branchid"] = BranchId, ["BranchName"] = BranchName, ["MAC"] = "00:11:22:33:44:55",
            ["InterfaceHardwareId"] = 7, ["DoorStatus"] = _doorOpen, ["LockStatus"] = _lockStatus
        }),
        "GetReaderHardware" => (int?)body["BranchID"] == BranchId
            ? new JsonArray(Reader(1, "In"), Reader(2, "Out"))
            : new JsonArray(),
        "GetAlarmlogByCategory" => new JsonArray(_log.Where(e => (int)e["CategoryId"]! == (int)body["CategoryId"]! && (long)e["AutoID"]! > (long)body["LastAlarmLogId"]!)
            .Select(e => e.DeepClone()).ToArray()),
        "GetNextAlarm" => new JsonObject
        {
            ["AlarmLogMax"] = new JsonArray(_log.Where(e => (int)e["CategoryId"]! == 0 && (long)e["AutoID"]! > (long)body["LastAlarmLogId"]!)
                .Select(e => (JsonNode)new JsonObject { ["AlarmLogId"] = e["AutoID"]!.DeepClone(), ["AlarmName"] = e["What"]!.DeepClone(), ["AlarmTime"] = e["When"]!.DeepClone(), [(string)e["Where"]! == "Siren" ? "OutputName" : "InputName"] = e["Where"]!.DeepClone() }).ToArray())
        },
        "GetAttendanceData" => new JsonArray(_log.Where(e => (int)e["CategoryId"]! == -1 && (long)e["AutoID"]! > (long)body["LastUniqueID"]!)
            .Select(e => (JsonNode)new JsonObject { ["ID"] = e["AutoID"]!.DeepClone(), ["EmployeeId"] = e["EmpId"]!.DeepClone(), ["EventTime"] = e["When"]!.DeepClone(), ["EventType"] = e["What"]!.DeepClone(), ["ReaderName"] = e["Where"]!.DeepClone() }).ToArray()),
        "GetEmployeeSearch" or "GetEmployeeDetails" => new JsonArray(_employees.Values.Where(e => (string?)e["EmpID"] == (string?)body["employeeId"]).Select(Employee).ToArray()),
        "GetAllAccessGroup" => new JsonArray(Groups.Select((g, i) => (JsonNode)new JsonObject { ["Id"] = i + 1, ["Name"] = g, ["BranchId"] = BranchId }).ToArray()),
        "AddModEmployee" => AddEmployee(body),
        "AssignCard" => AssignCard(body),
        "DeleteCard" => _cards.Remove((string)body["CardNumber"]!) ? 1 : throw new InvalidOperationException("Card not found"),
        "AddUpdateAccessGroup" => AssignGroups(body),
        "SetDoorStatus" => SetDoorStatus(Door(body), (int)body["TaskCode"]!),
        "SetOutputStatus" => SetOutputStatus(body),
        "LockAllDoors" => SetDoorStatus(Branch(body), 2),
        "UnlockAllDoors" => SetDoorStatus(Branch(body), 3),
        _ => throw new InvalidOperationException($"Unknown operation {operation}")
    };

    private static JsonArray OfBranch(JsonObject body, string key, Func<JsonObject> item) =>
        (string?)body[key] == $"<ID>{BranchId}</ID>" ? new JsonArray(item()) : new JsonArray();

    private static JsonObject Reader(int id, string type) => new()
    {
        ["ID"] = id, ["Name"] = $"Reader {id}", ["ReaderType"] = type, ["MacAddress"] = "00:11:22:33:44:55", ["ControllerId"] = 1,
        ["ControllerName"] = "Controller 1", ["InterfaceHardwareId"] = 7, ["BranchId"] = BranchId
    };

    private JsonNode Employee(JsonObject e) => new JsonObject
    {
        ["EmpID"] = e["EmpID"]!.DeepClone(), ["EmpName"] = e["EmpName"]!.DeepClone(), ["BranchID"] = BranchId, ["CompanyId"] = CompanyId,
        ["EmploeyeeDefaultCards"] = new JsonArray(_cards.Where(c => c.Value == (string)e["EmpID"]!).Select(c => (JsonNode)new JsonObject { ["CardNumber"] = c.Key }).ToArray())
    };

    private int AddEmployee(JsonObject body)
    {
        if ((string?)body["branchName"] != BranchName || (string?)body["companyName"] != CompanyName)
            throw new InvalidOperationException("Branch not found");
        var id = (string)body["employeeId"]!;
        _employees[id] = new JsonObject
        {
            ["EmpID"] = id, ["EmpName"] = $"{body["firstName"]} {body["lastName"]}".Trim(), ["Groups"] = new JsonArray(),
            ["Expired"] = body["dateOfTermination"]?.DeepClone()
        };
        Console.WriteLine($"Employee {id}: {_employees[id]["EmpName"]}");
        return 1;
    }

    private int AssignCard(JsonObject body)
    {
        var id = (string)body["employeeId"]!;
        if (!_employees.ContainsKey(id)) throw new InvalidOperationException("Employee not found");
        _cards[(string)body["cardNumber"]!] = id;
        Console.WriteLine($"Card {body["cardNumber"]} of {id}");
        return 1;
    }

    private int AssignGroups(JsonObject body)
    {
        var id = (string)body["employeeId"]!;
        if (!_employees.TryGetValue(id, out var employee)) throw new InvalidOperationException("Employee not found");
        var groups = Enumerable.Range(1, 8).Select(i => (string?)body[$"AG{i}"]).Where(g => !string.IsNullOrEmpty(g)).ToArray();
        if (groups.FirstOrDefault(g => !Groups.Contains(g)) is { } unknown) throw new InvalidOperationException($"Access group {unknown} not found");
        employee["Groups"] = new JsonArray(groups.Select(g => (JsonNode)g!).ToArray());
        Console.WriteLine($"Groups of {id}: {string.Join(", ", groups)}");
        return 1;
    }

    private static bool Door(JsonObject body) =>
        (int?)body["CompanyId"] == CompanyId && (string?)body["BranchName"] == BranchName && (string?)body["DoorName"] == DoorName
            ? true : throw new InvalidOperationException("Door not found");

    private static bool Branch(JsonObject body) =>
        (int?)body["CompanyId"] == CompanyId && (string?)body["BranchName"] == BranchName ? true : throw new InvalidOperationException("Branch not found");

    // Task codes: 1 open once, 2 lock, 3 unlock, 4 normal lock (the lock status 0 normal, 1 locked, 2 unlocked).
    private int SetDoorStatus(bool _, int taskCode)
    {
        var what = taskCode switch
        {
            1 => "Door opened by operator",
            2 => "Door locked", 3 => "Door unlocked", 4 => "Door in normal mode",
            _ => throw new InvalidOperationException($"Unknown task code {taskCode}")
        };
        if (taskCode == 1 && _lockStatus == 1) throw new InvalidOperationException("The door is locked");
        if (taskCode > 1) _lockStatus = taskCode == 4 ? 0 : taskCode - 1;
        Log(3, what, DoorName);
        return 1;
    }

    private int SetOutputStatus(JsonObject body)
    {
        if ((int?)body["CompanyId"] != CompanyId || (string?)body["BranchName"] != BranchName || (string?)body["OutputName"] != "Siren")
            throw new InvalidOperationException("Output not found");
        _outputStatus = (int)body["TaskCode"]! == 1 ? 1 : 0;
        Log(0, _outputStatus == 1 ? "Output activated" : "Output deactivated", "Siren");
        return 1;
    }

    private void Log(int category, string what, string where, string who = "", string employee = "")
    {
        _log.Add(new JsonObject
        {
            ["AutoID"] = (long)_log.Count + 1, ["CategoryId"] = category, ["What"] = what, ["Where"] = where, ["Who"] = who,
            ["EmpId"] = employee, ["When"] = DateTime.UtcNow
        });
        Console.WriteLine($"Event {_log.Count}: {what} at {where}");
    }

    /// <summary>
    /// A card at reader 1 (in) or 2 (out): granted to an employee holding it and an access group, as
    /// a card event with the employee's name and an attendance record; refused otherwise.
    /// </summary>
    public bool Card(int reader, string card)
    {
        if (reader is not (1 or 2)) return false;
        lock (_lock)
        {
            var employee = _cards.TryGetValue(card, out var id) ? _employees[id] : null;
            if (employee is null || ((JsonArray)employee["Groups"]!).Count == 0 || _lockStatus == 1)
            {
                Log(1, $"Access denied, card {card}", $"Reader {reader}", (string?)employee?["EmpName"] ?? "");
                return true;
            }
            Log(1, $"Access granted, card {card}", $"Reader {reader}", (string)employee["EmpName"]!);
            Log(-1, reader == 1 ? "In" : "Out", $"Reader {reader}", "", id!);
            return true;
        }
    }

    public bool SetDoor(bool open)
    {
        lock (_lock)
        {
            _doorOpen = open;
            Log(3, open ? "Door opened" : "Door closed", DoorName);
        }
        return true;
    }

    public bool SetController(bool online)
    {
        lock (_lock)
        {
            _controllerOnline = online;
            Log(2, online ? "Controller connected" : "Controller disconnected", "Controller 1");
        }
        return true;
    }

    public bool SetInput(int status)
    {
        lock (_lock)
        {
            _inputStatus = status;
            Log(0, status switch { 0 => "Input normal", 1 => "Input activated", _ => "Input disabled" }, "Exit button");
        }
        return true;
    }

    public bool List()
    {
        lock (_lock)
        {
            Console.WriteLine($"Controller {(_controllerOnline ? "online" : "offline")}; door {(_doorOpen ? "open" : "closed")}, lock {_lockStatus}; input {_inputStatus}; output {_outputStatus}");
            foreach (var e in _employees.Values)
                Console.WriteLine($"Employee {e["EmpID"]} {e["EmpName"]}, cards {string.Join(",", _cards.Where(c => c.Value == (string)e["EmpID"]!).Select(c => c.Key))}, groups {e["Groups"]!.ToJsonString()}");
        }
        return true;
    }
}
