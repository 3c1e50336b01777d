// Stand-in for a ZKTeco push-protocol access controller: ZkTecoTerminal SERVER_PORT SERIAL [DOORS].
// It is the HTTP client of the driver's /iclock server on 127.0.0.1, written from what the driver answers
// and parses: it registers (comma-separated options), polls getrequest for "C:ID:COMMAND" lines, carries them
// out on its doors and users, reports "ID=..&Return=..&CMD=.." to devicecmd, answers queries on querydata and
// posts rtstate after each change. Typed lines raise events: "card DOOR CARD [PIN]" (access granted when the
// card belongs to a user whose userauthorize row holds the door, else denied), "open DOOR", "close DOOR",
// "alarm DOOR BIT", "state".
using System.Text;

int port = int.Parse(args[0]);
string serial = args[1];
int doorCount = args.Length > 2 ? int.Parse(args[2]) : 2;
var http = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/iclock/") };
var sensors = new bool[doorCount + 1];          // true: door open
var alarms = new int[doorCount + 1];            // alarm bits per door
var users = new Dictionary<string, Dictionary<string, string>>();  // pin -> fields
var rights = new Dictionary<string, int>();     // pin -> AuthorizeDoorId, door n at bit n-1
var openings = new int[doorCount + 1];          // per door, counts door commands so a later one cancels a timed close
var options = new Dictionary<string, string> { ["IPAddress"] = "127.0.0.1", ["DateTime"] = "0" };
var gate = new object();
int index = 0;

string registry() => $"DeviceType=acc,~DeviceName=ZK-Stand-in,LockCount={doorCount},PushVersion=3.1.2," +
                     "MultiBioDataSupport=0:1:0:0:0:0:0:0:0:0,MaxUserCount=1000,MaxFingerCount=1000";

async Task<string> send(string path, string? body = null)
{
    try
    {
        using var response = body is null
            ? await http.GetAsync(path)
            : await http.PostAsync(path, new StringContent(body, Encoding.UTF8, "text/plain"));
        return await response.Content.ReadAsStringAsync();
    }
    catch (HttpRequestException) { return ""; }
}

string state()
{
    lock (gate)
    {
        int sensor = 0;
        for (int d = 1; d <= doorCount; d++) sensor |= (sensors[d] ? 2 : 1) << ((d - 1) % 4 * 2);
        var sensorHex = new StringBuilder();
        for (int b = 0; b < (doorCount + 3) / 4; b++) sensorHex.Append(((sensor >> (b * 8)) & 0xFF).ToString("x2"));
        var alarmHex = string.Concat(Enumerable.Range(1, doorCount).Select(d => alarms[d].ToString("x2")));
        return $"time={DateTime.Now:yyyy-MM-dd HH:mm:ss}\tsensor={sensorHex}\trelay=00\talarm={alarmHex}\tdoor=00\r\n";
    }
}

Task postState() => send($"cdata?SN={serial}&table=rtstate", state());

Task postEvent(int door, int code, string card, string pin) => send($"cdata?SN={serial}&table=rtlog",
    $"time={DateTime.Now:yyyy-MM-dd HH:mm:ss}\tpin={pin}\tcardno={card}\tsitecode=0\tlinkid=0\teventaddr={door}\t" +
    $"event={code}\tinoutstatus=0\tverifytype=4\tindex={Interlocked.Increment(ref index)}\tmaskflag=255\ttemperature=255\tconvtemperature=0\r\n");

Dictionary<string, string> fields(string text) => text.Split('\t', ' ').Select(x => x.Split('=', 2))
    .Where(x => x.Length == 2).GroupBy(x => x[0]).ToDictionary(x => x.Key, x => x.First()[1]);

// Carries out one command and gives its return code; 0 is success, -1 an unknown command.
async Task<int> run(string id, string command)
{
    string[] words = command.Split(' ', 3);
    switch (words)
    {
        case ["CONTROL", "DEVICE", var code] when code.Length >= 6 && int.TryParse(code[2..4], out int door) && door >= 1 && door <= doorCount:
            // AA operation, BB door, CC output (04: 01 keeps open, 00 ends it), DD seconds (00 closes, FF stays open until closed).
            int seconds = code.Length >= 8 ? Convert.ToInt32(code[6..8], 16) : 0;
            int opening;
            lock (gate)
            {
                if (code[..2] == "01") sensors[door] = seconds != 0;                              // unlock for DD s / lock
                if (code[..2] == "04") sensors[door] = code[4..6] != "00";                        // keep open / end it
                if (code[..2] == "02") alarms[door] = 0;                                          // cancel alarm
                opening = code[..2] == "02" ? openings[door] : ++openings[door];
            }
            if (code[..2] == "01" && seconds != 0 && seconds != 0xFF)
                _ = Task.Run(async () =>
                {
                    await Task.Delay(seconds * 1000);
                    lock (gate) { if (openings[door] != opening) return; sensors[door] = false; }
                    await postState();
                });
            return 0;
        case ["SET", "OPTIONS", var pairs]:
            lock (gate) foreach (var (key, text) in pairs.Split(',').Select(x => x.Split('=', 2)).Where(x => x.Length == 2).Select(x => (x[0], x[1]))) options[key] = text;
            return 0;
        case ["GET", "OPTIONS", var name]:
            string value;
            lock (gate) value = options.GetValueOrDefault(name.Trim(), "");
            await send($"querydata?SN={serial}&cmdid={id}&tablename=options&count=1&packidx=1&packcnt=1", $"{name.Trim()}={value}");
            return 0;
        case ["DATA", "UPDATE", var rest] when rest.StartsWith("user "):
            var user = fields(rest[5..]);
            lock (gate) users[user.GetValueOrDefault("Pin", "")] = user;
            return 0;
        case ["DATA", "DELETE", var rest] when rest.StartsWith("user "):
            var filter = fields(rest[5..]);
            lock (gate) if (filter.TryGetValue("Pin", out var pin)) users.Remove(pin); else users.Clear();
            return 0;
        case ["DATA", "UPDATE", var rest] when rest.StartsWith("userauthorize "):
            var authorize = fields(rest[14..]);
            lock (gate) rights[authorize.GetValueOrDefault("Pin", "")] = int.Parse(authorize.GetValueOrDefault("AuthorizeDoorId", "0"));
            return 0;
        case ["DATA", "DELETE", var rest] when rest.StartsWith("userauthorize "):
            lock (gate) rights.Clear();
            return 0;
        case ["DATA", "UPDATE" or "DELETE", _]:
            return 0;
        case ["DATA", "QUERY", var query] when fields(query).GetValueOrDefault("tablename") == "user":
            string rows;
            lock (gate) rows = string.Concat(users.Values.Select(u =>
                $"user uid={u.GetValueOrDefault("Pin")}\tcardno={u.GetValueOrDefault("CardNo", "0")}\tpin={u.GetValueOrDefault("Pin")}\t" +
                $"password={u.GetValueOrDefault("Password", "")}\tstarttime={u.GetValueOrDefault("StartTime", "0")}\t" +
                $"endtime={u.GetValueOrDefault("EndTime", "0")}\tname={u.GetValueOrDefault("Name", "")}\tprivilege=0\r\n"));
            await send($"querydata?SN={serial}&cmdid={id}&tablename=user&count={users.Count}&packidx=1&packcnt=1", rows);
            return 0;
        default:
            return -1;
    }
}

async Task poll()
{
    bool registered = false;
    while (true)
    {
        if (!registered)
        {
            await send($"cdata?SN={serial}&options=all&pushver=3.1.2");
            registered = (await send($"registry?SN={serial}", registry())).StartsWith("RegistryCode=");
            if (registered)
            {
                await send($"push?SN={serial}");
                await postState();
            }
            else { await Task.Delay(1000); continue; }
        }

        string reply = await send($"getrequest?SN={serial}");
        if (reply == "406" || reply == "") { registered = false; await Task.Delay(1000); continue; }
        var results = new StringBuilder();
        foreach (var line in reply.Split("\r\n", StringSplitOptions.RemoveEmptyEntries).Where(x => x.StartsWith("C:")))
        {
            string[] parts = line.Split(':', 3);
            int code = await run(parts[1], parts[2]);
            string verb = string.Concat(parts[2].TakeWhile(c => !char.IsDigit(c) && c != '=')).TrimEnd();
            verb = verb.Split(' ').Length > 2 ? string.Join(' ', verb.Split(' ')[..2]) : verb;
            results.Append($"ID={parts[1]}&Return={code}&CMD={verb}\n");
            Console.WriteLine($"{parts[2]} -> {code}");
        }
        if (results.Length > 0)
        {
            await send($"devicecmd?SN={serial}", results.ToString());
            await postState();
        }
        await Task.Delay(1000);
    }
}

_ = Task.Run(poll);
Console.WriteLine($"ZKTeco stand-in {serial} with {doorCount} doors, server 127.0.0.1:{port}");
while (Console.ReadLine() is { } input)
{
    string[] w = input.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (w)
    {
        case ["card", var d, var card, ..]:
            string? owner;
            bool allowed;
            lock (gate)
            {
                owner = users.Values.FirstOrDefault(u => u.GetValueOrDefault("CardNo") == card)?.GetValueOrDefault("Pin");
                allowed = owner is not null && (rights.GetValueOrDefault(owner) >> (int.Parse(d) - 1) & 1) == 1;
            }
            // 27 an unknown card, 23 a user's card at a door its rights leave out.
            await postEvent(int.Parse(d), owner is null ? 27 : allowed ? 0 : 23, card, owner ?? (w.Length > 3 ? w[3] : "0"));
            break;
        case ["open" or "close", var d]:
            lock (gate) sensors[int.Parse(d)] = w[0] == "open";
            await postState();
            break;
        case ["alarm", var d, var bit]:
            lock (gate) alarms[int.Parse(d)] |= 1 << int.Parse(bit);
            await postState();
            break;
        case ["state"]:
            await postState();
            break;
    }
}
