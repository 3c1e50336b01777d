// Stand-in for the PERCo S-30 access controller that driver module 019 reaches over its web port: one
// JSON message a websocket frame on ws://127.0.0.1:PORT/tcp, "get"/"set"/"control" requests answered
// {"answer"|"result": {KEY: "ok"|error}, KEY: payload}. It keeps its executive devices (two reader
// directions each), readers, pads, event journal, users, cards, rights, time zones and verification
// rules in memory; commands change its state and write journal events, and a card presented at a
// reader with software verification asks the driver with a "verify" message.
using System.Net;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace dralaria.standin.perco;

/// <summary>
/// Kestrel listens on a loopback port, and each websocket on /tcp becomes a Connection that must
/// first send the MD5 of its own random salt followed by the password, unless the password is
/// empty. Each request is then dispatched by its get, set or control key under one lock over all
/// in-memory state, and set and control requests are also raised through Log. Journal events take
/// the journal count plus one as their id. PresentCard decides a pass either from the stored rights
/// or, when a stored verify_acl entry matches, by sending a verify message to the most recently
/// added connection and waiting up to 15 seconds for a control verify reply carrying that id; no
/// reply means a refusal.
/// </summary>
public sealed class PercoS30(string password, int executors = 2)
{
    public const string Product = "PERCo-CT/L04", Mac = "00:25:0B:01:02:03";

    private sealed class Exec(int number)
    {
        public int Number { get; } = number;
        public bool Alarm;
        public string Antipass = "false";
        public readonly string[] Access = ["control", "control"], Unlock = ["lock", "lock"], Physical = ["normal", "normal"];
    }

    private sealed record Pad(int Number, string Function, int Resource)
    {
        public int Value;
    }

    private readonly object _lock = new();
    private readonly List<Exec> _execs = Enumerable.Range(0, executors).Select(i => new Exec(i)).ToList();
    private readonly string[] _readerLinks = Enumerable.Repeat("link_on", executors * 2).ToArray();
    private readonly List<Pad> _pads = [new(0, "input", 0), new(1, "input", 1), new(2, "output", 0), new(3, "output", 1), new(4, "tamper", 0)];
    private readonly List<JsonObject> _journal = [];
    /// <summary>How many events the journal holds; the last one's id is this count.</summary>
    public int JournalCount { get { lock (_lock) return _journal.Count; } }
    private readonly Dictionary<string, string> _users = [], _cards = [];
    private readonly List<JsonObject> _rights = [], _timeZones = [], _timeCriteria = [];
    private readonly Dictionary<string, JsonNode?> _stored = [];
    private readonly List<Connection> _connections = [];
    private readonly Dictionary<int, TaskCompletionSource<string>> _verifications = [];
    private bool _coverOn, _dbLocked;
    private int _verifyId;
    private WebApplication? _app;

    /// <summary>What the controller was told, in order, for the console and the tests.</summary>
    public event Action<string>? Log;

    public IReadOnlyDictionary<string, string> Users { get { lock (_lock) return new Dictionary<string, string>(_users); } }

    public IReadOnlyDictionary<string, string> Cards { get { lock (_lock) return new Dictionary<string, string>(_cards); } }

    public JsonNode? Stored(string key) { lock (_lock) return _stored.GetValueOrDefault(key)?.DeepClone(); }

    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        _app = builder.Build();
        _app.UseWebSockets();
        _app.Map("/tcp", async context =>
        {
            if (!context.WebSockets.IsWebSocketRequest) { context.Response.StatusCode = 400; return; }
            using var socket = await context.WebSockets.AcceptWebSocketAsync();
            await serve(new Connection(socket, password.Length == 0), context.RequestAborted);
        });
        await _app.StartAsync();
        return new Uri(_app.Urls.First()).Port;
    }

    /// <summary>
    /// The console stand-in ends when its host is stopped (Ctrl+C, SIGTERM), not only on end of input.
    /// </summary>
    public void ExitOnStop()
    {
        _app!.Lifetime.ApplicationStopping.Register(() => Environment.Exit(0));
    }

    public async Task StopAsync()
    {
        if (_app is not null) await _app.DisposeAsync();
    }

    private sealed class Connection(WebSocket socket, bool authed)
    {
        public readonly WebSocket Socket = socket;
        public readonly SemaphoreSlim Gate = new(1);
        public readonly string Salt = Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLower();
        public bool Authed = authed;

        public async Task Send(JsonObject message)
        {
            await Gate.WaitAsync();
            try { await Socket.SendAsync(Encoding.UTF8.GetBytes(message.ToJsonString()), WebSocketMessageType.Text, true, default); }
            catch (Exception) { }
            finally { Gate.Release(); }
        }
    }

    private async Task serve(Connection connection, CancellationToken token)
    {
        lock (_lock) _connections.Add(connection);
        var buffer = new byte[1 << 16];
        try
        {
            while (connection.Socket.State == WebSocketState.Open)
            {
                using var text = new MemoryStream();
                WebSocketReceiveResult received;
                do
                {
                    received = await connection.Socket.ReceiveAsync(buffer, token);
                    if (received.MessageType == WebSocketMessageType.Close) return;
                    text.Write(buffer, 0, received.Count);
                } while (!received.EndOfMessage);
                var request = JsonNode.Parse(text.ToArray())!.AsObject();
                foreach (var answer in handle(connection, request))
                    await connection.Send(answer);
            }
        }
        catch (Exception) { }
        finally { lock (_lock) _connections.Remove(connection); }
    }

    private static JsonObject answer(string kind, string key, string status, JsonNode? payload = null)
    {
        var message = new JsonObject { [kind] = new JsonObject { [key] = status } };
        if (payload is not null) message[key] = payload;
        return message;
    }

    private IEnumerable<JsonObject> handle(Connection connection, JsonObject request)
    {
        var (kind, key) = request["get"] is { } get ? ("get", (string)get!)
            : request["set"] is { } set ? ("set", (string)set!)
            : request["control"] is { } control ? ("control", (string)control!)
            : ("", "");
        var payload = key.Length > 0 ? request[key] : null;
        // Until the password is proved, every request but the login is answered with a fresh salt.
        if (!connection.Authed && key != "auth")
            return [new JsonObject { ["event"] = "need_auth", ["need_auth"] = new JsonObject { ["salt"] = connection.Salt } }];
        lock (_lock)
            return kind switch
            {
                "get" => getting(key, payload).ToList(),
                "set" => [setting(connection, key, payload)],
                "control" => [controlling(key, payload)],
                _ => [answer("answer", "error", "unknown request")]
            };
    }

    private IEnumerable<JsonObject> getting(string key, JsonNode? payload)
    {
        switch (key)
        {
            case "event_count":
                return [answer("answer", key, "ok", new JsonObject { ["value"] = _journal.Count })];
            case "sysinfo":
                return [answer("answer", key, "ok", new JsonObject
                {
                    ["Product"] = Product, ["MAC"] = Mac, ["Version app"] = "3.1.7", ["Version web"] = "1.2",
                    ["IP default"] = "127.0.0.1", ["Mask default"] = "255.255.255.0", ["Gateway default"] = "0.0.0.0"
                })];
            case "state":
                return [answer("answer", key, "ok", new JsonObject
                {
                    ["exdev"] = new JsonArray(_execs.Select(e => (JsonNode)new JsonObject
                    {
                        ["number"] = e.Number, ["alarm"] = e.Alarm, ["link"] = "link_on",
                        ["access_state"] = array(e.Access), ["unlock_state"] = array(e.Unlock), ["physical_state"] = array(e.Physical)
                    }).ToArray()),
                    ["reader"] = new JsonArray(_readerLinks.Select((link, i) => (JsonNode)new JsonObject
                    {
                        ["port"] = i, ["type"] = "wiegand", ["link"] = link
                    }).ToArray()),
                    ["pad"] = new JsonArray(_pads.Select(p => (JsonNode)new JsonObject
                    {
                        ["number"] = p.Number, ["function"] = p.Function, ["resource_number"] = p.Resource, ["value"] = p.Value
                    }).ToArray()),
                    ["cover_on"] = _coverOn
                })];
            case "event":
                return events(payload);
            case "exdev":
                return _execs.Select(e => answer("answer", key, "ok", new JsonObject
                {
                    ["number"] = e.Number, ["type"] = "lock", ["antipass"] = e.Antipass, ["open_time"] = "5000"
                }));
            case "reader":
                return _readerLinks.Select((_, i) => answer("answer", key, "ok", new JsonObject
                {
                    ["number"] = i, ["type"] = "wiegand", ["exdev_number"] = (i / 2).ToString(), ["exdev_direction"] = (i % 2).ToString()
                }));
            case "pad":
                return _pads.Select(p => answer("answer", key, "ok", new JsonObject
                {
                    ["number"] = p.Number, ["function"] = p.Function, ["resource_number"] = p.Resource, ["resource_direction"] = 0,
                    ["normal_state"] = "open", ["debounce"] = 20
                }));
            case "settings":
                return [answer("answer", key, "ok", _stored.GetValueOrDefault("settings")?.DeepClone() ?? new JsonObject { ["out_crypt"] = "none", ["out_server"] = "" })];
            case "systime":
                return [answer("answer", key, "ok", new JsonObject { ["time"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() })];
            case "user_count":
                return [answer("answer", key, "ok", new JsonObject { ["value"] = _users.Count })];
            case "user":
                var acct = (string?)payload?["acct"] ?? "";
                return [_users.TryGetValue(acct, out var name)
                    ? answer("answer", key, "ok", new JsonObject { ["acct"] = acct, ["name"] = name })
                    : answer("answer", key, "not found")];
            default:
                return [answer("answer", key, "unknown request")];
        }
    }

    private static JsonArray array(string[] values) => new(values.Select(x => (JsonNode)x).ToArray());

    /// <summary>
    /// A range start_id..stop_id, or the last "limit" events; each event one message, then "done". The
    /// "done" filter is a code, 0 all events, 1 processed ones, 2 unprocessed ones (none is ever processed here).
    /// </summary>
    private IEnumerable<JsonObject> events(JsonNode? request)
    {
        var done = request?["done"] ?? 0;
        if (done.GetValueKind() != JsonValueKind.Number || (int)done is < 0 or > 2)
        {
            yield return answer("answer", "event", "wrong done");
            yield break;
        }
        var limit = (int)done == 1 ? 0 : (int?)request?["limit"] ?? 19;
        var selected = request?["start_id"] is { } start
            ? _journal.Where(x => (int)x["id"]! >= (int)start && (int)x["id"]! <= ((int?)request["stop_id"] ?? int.MaxValue)).Take(limit)
            : _journal.TakeLast(limit);
        foreach (var ev in selected.ToList())
            yield return answer("answer", "event", "ok", ev.DeepClone());
        yield return answer("answer", "event", "done", new JsonObject { ["done"] = true });
    }

    private JsonObject setting(Connection connection, string key, JsonNode? payload)
    {
        Log?.Invoke($"set {key} {payload?.ToJsonString()}");
        switch (key)
        {
            case "auth":
                var hash = Convert.ToHexString(MD5.HashData(Encoding.ASCII.GetBytes(connection.Salt + password))).ToLower();
                connection.Authed = (string?)payload?["hash"] == hash;
                return answer("answer", key, connection.Authed ? "ok" : "wrong password");
            case "user" when payload is null:
                _users.Clear();
                _cards.Clear();
                break;
            case "user" when payload["name"] is null:
                var acct = (string?)payload["acct"] ?? "";
                if (!_users.Remove(acct)) return answer("answer", key, "not found");
                foreach (var card in _cards.Where(x => x.Value == acct).ToList()) _cards.Remove(card.Key);
                break;
            case "user":
                _users[(string)payload["acct"]!] = (string?)payload["name"] ?? "";
                break;
            case "uid":
                _cards[(string)payload!["value"]!] = (string)payload["user_acct"]!;
                break;
            case "right_exdev" or "right_user":
                _rights.Add(payload!.AsObject().DeepClone().AsObject());
                break;
            case "time_zone" or "time_critery":
                var list = key == "time_zone" ? _timeZones : _timeCriteria;
                if (payload is null) list.Clear();
                else list.Add(payload.DeepClone().AsObject());
                break;
            case "user_db":
                return userDb(payload);
            case "exdev":
                var exec = _execs.FirstOrDefault(x => x.Number == (int?)payload?["number"]);
                if (exec is null) return answer("answer", key, "wrong number");
                exec.Antipass = (string?)payload!["antipass"] ?? exec.Antipass;
                break;
            case "exdev_dir":
                if (!_execs.Any(x => x.Number == (int?)payload?["number"])) return answer("answer", key, "wrong number");
                _stored[$"exdev_dir {payload!["number"]} {payload["dir"]}"] = payload.DeepClone();
                break;
            case "verify_acl" or "settings" or "systime":
                _stored[key] = payload?.DeepClone();
                break;
            default:
                return answer("answer", key, "unknown request");
        }
        return answer("answer", key, "ok", payload?.DeepClone());
    }

    private JsonObject userDb(JsonNode? db)
    {
        var options = db?["options"];
        if ((bool?)options?["first_packet"] == true) _dbLocked = true;
        else if ((bool?)options?["last_packet"] == true) _dbLocked = false;
        else if (!_dbLocked) return answer("answer", "user_db", "not locked");
        else
        {
            foreach (var user in db!["user"]?.AsArray() ?? []) _users[(string)user!["acct"]!] = (string?)user["name"] ?? "";
            foreach (var uid in db["uid"]?.AsArray() ?? []) _cards[(string)uid!["value"]!] = (string)uid["user_acct"]!;
            foreach (var right in (db["right_exdev"]?.AsArray() ?? []).Concat(db["right_user"]?.AsArray() ?? []))
                _rights.Add(right!.DeepClone().AsObject());
        }
        return answer("answer", "user_db", "ok");
    }

    private JsonObject controlling(string key, JsonNode? payload)
    {
        Log?.Invoke($"control {key} {payload?.ToJsonString()}");
        var number = (int?)payload?["number"] ?? -1;
        var exec = _execs.FirstOrDefault(x => x.Number == number);
        var dir = (int?)payload?["direction"] ?? 0;
        switch (key)
        {
            case "exdev" when exec is null || dir is < 0 or > 1:
                return answer("result", key, "wrong number");
            case "exdev" when (string?)payload!["action"] == "open":
                exec.Unlock[dir] = "unlock";
                write(102, 1, number, dir);
                var type = (string?)payload["open_type"];
                if (type == "open_once" && int.TryParse((string?)payload["open_time"], out var ms))
                    _ = Task.Delay(ms).ContinueWith(_ => { lock (_lock) relock(exec, dir); });
                break;
            case "exdev":
                relock(exec, dir);
                break;
            case "acm" when exec is null || dir is < 0 or > 1:
                return answer("result", key, "wrong number");
            case "acm":
                exec.Access[dir] = (string?)payload!["access_mode"] ?? "control";
                break;
            case "alarm" when exec is null:
                return answer("result", key, "wrong number");
            case "alarm":
                exec.Alarm = (bool?)payload!["activate"] == true;
                write(exec.Alarm ? 198 : 196, 1, number, null);
                break;
            case "pad":
                var pad = _pads.FirstOrDefault(x => x.Number == number);
                if (pad is null || pad.Function != "output") return answer("result", key, "wrong number");
                setPad(pad, (bool?)payload!["activate"] == true ? 1 : 0);
                break;
            case "reboot":
                return new JsonObject { ["result"] = new JsonObject { ["reboot"] = "ok", ["control"] = "reboot" } };
            case "verify":
                if (_verifications.Remove((int?)payload?["id"] ?? -1, out var pending))
                    pending.TrySetResult((string?)payload!["reply"] ?? "");
                return new JsonObject { ["result"] = new JsonObject { ["verify"] = "ok", ["control"] = "verify" }, ["verify"] = payload?.DeepClone() };
            default:
                return answer("result", key, "unknown request");
        }
        return answer("result", key, "ok", payload?.DeepClone());
    }

    private void relock(Exec exec, int dir)
    {
        if (exec.Unlock[dir] == "lock") return;
        exec.Unlock[dir] = "lock";
        write(103, 1, exec.Number, dir);
    }

    private void setPad(Pad pad, int value)
    {
        if (pad.Value == value) return;
        pad.Value = value;
        write(value == 1 ? 160 : 161, 3, pad.Number, null);
    }

    private void write(int code, int category, int number, int? dir, string card = "", string acct = "")
    {
        var ev = new JsonObject
        {
            ["id"] = _journal.Count + 1, ["date"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), ["code"] = code,
            ["category"] = category, ["number"] = number, ["dir"] = dir, ["card"] = card, ["uid"] = acct,
            ["time_violation"] = "false", ["place_violation"] = "false"
        };
        _journal.Add(ev);
        Log?.Invoke($"journal {ev.ToJsonString()}");
    }

    /// <summary>
    /// A card at executive device EXEC, direction DIR: a pass (code 11) when its user holds a right
    /// there that is not locked, or, under a verification rule, when the driver permits it; otherwise a
    /// refusal (code 5).
    /// </summary>
    public async Task<bool> PresentCard(int exec, int dir, string card)
    {
        Task<string>? verification = null;
        lock (_lock)
        {
            var rule = (_stored.GetValueOrDefault("verify_acl") as JsonArray)?
                .Any(x => (int?)x?["exdev"] == exec && ((int?)x?["dir"] ?? dir) == dir) == true;
            if (rule && _connections.LastOrDefault() is { } connection)
            {
                var source = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
                _verifications[++_verifyId] = source;
                verification = source.Task;
                _ = connection.Send(new JsonObject
                {
                    ["verify"] = new JsonObject
                    {
                        ["id"] = _verifyId, ["number"] = exec, ["dir"] = dir, ["user_type"] = "staff", ["card"] = card,
                        ["uid"] = _cards.GetValueOrDefault(card, ""), ["device"] = "software"
                    }
                });
            }
        }
        var permitted = verification is null
            ? null
            : await verification.WaitAsync(TimeSpan.FromSeconds(15)).ContinueWith(x => x.IsCompletedSuccessfully ? x.Result : "");
        lock (_lock)
        {
            var acct = _cards.GetValueOrDefault(card, "");
            var pass = permitted is null
                ? _rights.Any(x => (string?)x["user_acct"] == acct && (int?)x["exdev"] == exec && (int?)x["dir"] == dir && (string?)x["lock"] != "true")
                : permitted == "permit";
            write(pass ? 11 : 5, 1, exec, dir, card, acct);
            return pass;
        }
    }

    /// <summary>The door of EXEC/DIR forced open (code 99), or closed again.</summary>
    public void Force(int exec, int dir, bool forced)
    {
        lock (_lock)
        {
            var e = _execs[exec];
            e.Unlock[dir] = forced ? "break" : "lock";
            e.Physical[dir] = forced ? "active" : "normal";
            if (forced) write(99, 1, exec, dir);
        }
    }

    public void SetInput(int number, int value)
    {
        lock (_lock) setPad(_pads.First(x => x.Number == number), value);
    }

    public void SetCover(bool open)
    {
        lock (_lock) _coverOn = open;
    }

    public void SetReaderLink(int reader, bool on)
    {
        lock (_lock) _readerLinks[reader] = on ? "link_on" : "link_off";
    }
}
