// Stand-in for the public-address server: its terminals with their panels, broadcast zones, the
// broadcasts running on them, the terminals' alarms and the media library, kept in memory and served
// as the PHP pages the driver posts forms to (/php/NAME.php, and /api/main/getupdatetime for the
// clock), answering JSON with every number as a string. Written from what the driver sends and
// parses: login.php gives a token that every other page wants as "Authorization: Bearer" (401
// without it); a refused request answers "res" "0" with the reason in "error". Lists are paged by
// pageIndex (from 0) and pageCount; an alarm page's "total" is the number of rows on that page, which
// the driver reads as full when it equals the page size, the other lists' "total" the whole count.
// A terminal's task is "0" when idle, "2|TASK|0|0|0" while it receives broadcast TASK; a zone is
// busy while one of its members is.
using System.Net;

public class BroadcastServer(string username, string password)
{
    private class Terminal(int id, string name, string ip, int state)
    {
        public int Id = id, State = state;
        public string Name = name, Ip = ip, Task = "0";
        public List<(int Id, string Name)> Panels = [];
        public Dictionary<string, string> Volumes = [];
    }

    private record Zone(int Id, string Name, string Members);

    private record Alarm(Guid Uuid, Terminal Terminal, DateTime Time, string Port);

    private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
    private readonly List<Terminal> _terminals = [];
    private readonly List<Zone> _zones = [];
    private readonly List<Alarm> _alarms = [];
    private readonly Dictionary<string, Dictionary<string, byte[]>> _media = [];
    private readonly Dictionary<int, int[]> _broadcasts = [];
    private readonly HashSet<string> _tokens = [];
    private readonly object _lock = new();
    private int _lastTask;

    /// <summary>Cancelled when the server is told to stop (Ctrl+C or a termination signal).</summary>
    public CancellationToken Stopping { get; private set; }

    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();
        app.MapPost("/php/{page}", async (string page, HttpRequest request) => await Answer(page, request));
        app.MapPost("/api/main/{page}", async (string page, HttpRequest request) => await Answer(page, request));
        await app.StartAsync();
        Stopping = app.Lifetime.ApplicationStopping;
        return new Uri(app.Urls.First()).Port;
    }

    public void AddTerminal(int id, string name, string ip, int state, params string[] panels)
    {
        lock (_lock)
        {
            var terminal = new Terminal(id, name, ip, state);
            terminal.Panels.AddRange(panels.Select((p, i) => (id * 10 + i + 1, p)));
            _terminals.Add(terminal);
        }
    }

    public void AddZone(int id, string name, params int[] members)
    {
        lock (_lock) _zones.Add(new Zone(id, name, string.Join(',', members)));
    }

    /// <summary>The client type: -1 offline, 0 XC terminal, 1 NAS, 2 SIP, 3 Android, 4 iOS, 5 Windows, 6 pickup.</summary>
    public void SetState(int terminal, int state)
    {
        lock (_lock) find(terminal).State = state;
    }

    /// <summary>An alarm of the given type (1 I/O input, 2 tamper, 4 noise, ...) on the terminal's input.</summary>
    public void RaiseAlarm(int terminal, int type, int io = 1)
    {
        lock (_lock) _alarms.Add(new Alarm(Guid.NewGuid(), find(terminal), DateTime.Now, $"{type}_{io}"));
    }

    public string List()
    {
        lock (_lock)
            return string.Join('\n', _terminals.Select(t => $"terminal {t.Id} {t.Name} {t.Ip} state {t.State} task {t.Task} " +
                                                            string.Join(' ', t.Volumes.Select(v => $"{v.Key}={v.Value}")))
                .Concat(_zones.Select(z => $"zone {z.Id} {z.Name} members {z.Members} busy {busy(z)}"))
                .Concat(_media.SelectMany(d => d.Value.Select(f => $"media {d.Key}/{f.Key} {f.Value.Length} bytes"))));
    }

    private Terminal find(int id) => _terminals.FirstOrDefault(t => t.Id == id) ?? throw new ArgumentException($"No terminal {id}");

    private int busy(Zone zone) => zone.Members.Split(',').Any(m => _terminals.Any(t => t.Id.ToString() == m && t.Task != "0")) ? 1 : 0;

    private static string folder(string path) => string.Join('/', path.Split('/', StringSplitOptions.RemoveEmptyEntries));

    private static object Refused(string error) => new { res = "0", error };

    private static object Page<T>(IEnumerable<T> rows, IFormCollection form, bool totalOfPage = false)
    {
        var count = int.Parse(form["pageCount"].FirstOrDefault() ?? "10");
        var page = rows.Skip(int.Parse(form["pageIndex"].FirstOrDefault() ?? "0") * count).Take(count).ToArray();
        return new { res = "1", total = (totalOfPage ? page.Length : rows.Count()).ToString(), rows = page };
    }

    private async Task<IResult> Answer(string page, HttpRequest request)
    {
        var form = request.HasFormContentType ? await request.ReadFormAsync() : FormCollection.Empty;
        string field(string name) => form[name].FirstOrDefault() ?? string.Empty;
        lock (_lock)
        {
            if (page == "login.php")
            {
                if (field("username") != username || field("password") != password)
                    return Results.Json(new { res = "0", Code = 401, Message = "Unauthorized", error = "Wrong user name or password" });
                var jwt = Guid.NewGuid().ToString("N");
                _tokens.Add(jwt);
                return Results.Json(new { res = "1", username, jwt });
            }
            var bearer = request.Headers.Authorization.ToString();
            if (!bearer.StartsWith("Bearer ") || !_tokens.Contains(bearer[7..]))
                return Results.StatusCode(401);
            return Results.Json(page switch
            {
                "getupdatetime" => new { res = "1", systemtime = DateTime.Now.ToString(TimeFormat) },
                "getversiondata.php" => new { res = "1", sipver = "2.1.0", sdkVer = "3.4.2", nasver = "1.8.5" },
                "getzoneterminaldata.php" => Page(_terminals.OrderBy(t => t.Id).Select(t => new
                {
                    id = t.Id.ToString(), state = t.State.ToString(), name = t.Name, ip = t.Ip, task = t.Task,
                    panelChildren = t.Panels.Select(p => new { panelId = p.Id.ToString(), state = "0", panelName = p.Name })
                }), form),
                "getsetzonedata.php" => Page(_zones.OrderBy(z => z.Id).Select(z => new
                {
                    id = z.Id.ToString(), isbusy = busy(z).ToString(), name = z.Name, member = z.Members
                }), form),
                "getalarmdata.php" => Page(_alarms.Select(a => new
                {
                    id = a.Terminal.Id.ToString(), state = a.Terminal.State.ToString(), uuid = a.Uuid, name = a.Terminal.Name,
                    time = a.Time.ToString(TimeFormat), port = a.Port
                }), form, totalOfPage: true),
                "setterminal.php" => SetVolumes(form),
                "exeRealPlayFile.php" => field("rtype") switch
                {
                    "startbct" => StartBroadcast(field("param1"), field("param2"), field("param4"), field("param5"), field("isLoop") == "1"),
                    "stopbct" => StopBroadcast(field("param1")),
                    var other => Refused($"Unknown request type {other}")
                },
                "getmediadata.php" => new
                {
                    res = "1", total = (_media.GetValueOrDefault(folder(field("subPath")))?.Count ?? 0).ToString(),
                    rows = (_media.GetValueOrDefault(folder(field("subPath"))) ?? []).Take(int.Parse(field("pageCount")))
                        .Select((f, i) => new { id = (i + 1).ToString(), name = f.Key, time = DateTime.Now.ToString(TimeFormat), display = f.Key, dir = folder(field("subPath")) })
                },
                "addmediadir.php" => _media.TryAdd(folder(field("subpath")), []) ? new { res = "1", error = "" } : Refused("The folder exists"),
                "delmediadir.php" => _media.Remove(folder(field("subpath"))) ? new { res = "1", error = "" } : Refused("No such folder"),
                "addmediadata.php" => AddMedia(form),
                _ => Refused($"Unknown page {page}")
            });
        }
    }

    private object SetVolumes(IFormCollection form)
    {
        if (_terminals.FirstOrDefault(t => t.Id.ToString() == form["tid"]) is not { } terminal)
            return Refused($"No terminal {form["tid"]}");
        foreach (var key in new[] { "tbcoutv", "tbcinv", "ttalkoutv", "ttalkinv" })
            if (form[key].FirstOrDefault() is { } value)
                terminal.Volumes[key] = value;
        return new { res = "1" };
    }

    private object AddMedia(IFormCollection form)
    {
        if (form.Files.GetFile("file") is not { } file || !_media.TryGetValue(folder(form["subpath"].ToString()), out var files))
            return Refused("No file or no such folder");
        using var content = new MemoryStream();
        file.CopyTo(content);
        files[file.FileName] = content.ToArray();
        return new { res = "1", file = file.FileName };
    }

    /// <summary>Type "3" speaks the text, "0" plays the media file at the path; a broadcast that is not looped ends by itself.</summary>
    private object StartBroadcast(string terminals, string type, string text, string path, bool loop)
    {
        var targets = terminals.Split('<').Select(id => _terminals.FirstOrDefault(t => t.Id.ToString() == id)).ToArray();
        if (targets.Length == 0 || targets.Any(t => t is null))
            return Refused($"Unknown terminal in {terminals}");
        var parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
        if (type == "3" ? string.IsNullOrWhiteSpace(text)
                        : type != "0" || parts.Length < 2 || _media.GetValueOrDefault(string.Join('/', parts[..^1]))?.ContainsKey(parts[^1]) != true)
            return Refused(type == "3" ? "Nothing to say" : $"No media file {path}");
        var task = ++_lastTask;
        _broadcasts[task] = targets.Select(t => t!.Id).ToArray();
        foreach (var terminal in targets)
            terminal!.Task = $"2|{task}|0|0|0";
        if (!loop)
            _ = Task.Delay(TimeSpan.FromSeconds(type == "3" ? Math.Max(5, text.Length / 10) : 10))
                .ContinueWith(_ => { lock (_lock) StopBroadcast(task.ToString()); });
        Console.WriteLine($"Broadcast {task} on {terminals}: {(type == "3" ? text : path)}{(loop ? " (loop)" : "")}");
        return new { res = "1", extdata = task.ToString() };
    }

    /// <summary>An empty task stops every broadcast.</summary>
    private object StopBroadcast(string task)
    {
        var tasks = task == "" ? _broadcasts.Keys.ToArray() : int.TryParse(task, out var id) && _broadcasts.ContainsKey(id) ? [id] : [];
        if (tasks.Length == 0)
            return Refused($"No broadcast {task}");
        foreach (var t in tasks)
        {
            foreach (var terminal in _terminals.Where(x => x.Task == $"2|{t}|0|0|0"))
                terminal.Task = "0";
            _broadcasts.Remove(t);
            Console.WriteLine($"Broadcast {t} stopped");
        }
        return new { res = "1", extdata = string.Join(',', tasks) };
    }
}
