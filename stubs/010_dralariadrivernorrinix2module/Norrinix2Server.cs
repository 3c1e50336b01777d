// Stand-in for the access-control server: its login with bearer and refresh tokens, access points,
// employees, cards, the links between them, custom fields and its event log, kept in memory. Every call
// but login and refresh takes a bearer token (else 401); a refused request answers {"message": ...} with
// 400, 404 or 409.
using System.Net;
using System.Text.Json.Nodes;

/// <summary>
/// Keeps the whole server model behind one lock, shared by the HTTP handlers and by the methods a
/// test calls directly to make things happen at a door (Present, AddEmployee, SetMode, Raise,
/// ExpireTokens) or to inspect state (CardsOf, ExpirationOf, EmployeeCount). Each happening goes
/// through Log, which appends an event whose id and log id are both its 1-based position in the
/// list. StartAsync must run before WaitForShutdownAsync: it sets the app, logs every access point
/// coming online, maps the routes and returns the port actually bound. Employees, cards and created
/// ids share one counter, and productId or productIdCard values are kept only after the matching
/// custom field has been posted.
/// </summary>
public class Norrinix2Server(string username, string password, int accessPoints)
{
    private class AccessPoint(int id)
    {
        public int Id = id;
        public string Mode = "NORMAL";
        public string Name => $"Access point {Id}";
    }

    private class Employee
    {
        public int Id, DepartmentId;
        public string Name = "";
        public bool IsBlocked;
        public string? ProductId;
    }

    private class Card
    {
        public int Id;
        public string Name = "", Value = "", Format = "";
        public bool GuestApplicable;
        public string? ProductIdCard;
    }

    private record Link(int EmployeeId, int CardId, DateTime? StartDate, DateTime? ExpirationDate, string? Format);

    private readonly object _lock = new();
    private readonly Dictionary<string, DateTime> _tokens = [], _refreshTokens = [];
    private readonly List<AccessPoint> _accessPoints = Enumerable.Range(1, accessPoints).Select(i => new AccessPoint(i)).ToList();
    private readonly Dictionary<int, Employee> _employees = [];
    private readonly Dictionary<int, Card> _cards = [];
    private readonly List<Link> _links = [];
    private readonly HashSet<(string Entity, string Name)> _fields = [];
    private readonly List<JsonObject> _events = [];
    private int _nextId = 1;
    private WebApplication? _app;

    public int EmployeeCount { get { lock (_lock) return _employees.Count; } }

    /// <summary>
    /// How many employees were posted, written or refused.
    /// </summary>
    public int EmployeePosts { get; private set; }

    /// <summary>
    /// The values of the cards linked to the employee written from the given person uid.
    /// </summary>
    public string[] CardsOf(string productId)
    {
        lock (_lock)
            return _employees.Values.Where(e => e.ProductId == productId)
                .SelectMany(e => _links.Where(l => l.EmployeeId == e.Id)).Select(l => _cards[l.CardId].Value).ToArray();
    }

    public DateTime? ExpirationOf(string cardValue)
    {
        lock (_lock) return _links.FirstOrDefault(l => _cards[l.CardId].Value == cardValue)?.ExpirationDate;
    }

    /// <summary>
    /// Every token handed out so far expires, as when the server restarts.
    /// </summary>
    public void ExpireTokens()
    {
        lock (_lock)
        {
            _tokens.Clear();
            _refreshTokens.Clear();
        }
    }

    public async Task<int> StartAsync(int port)
    {
        // The server logs its access points coming online when it starts.
        foreach (var ap in _accessPoints)
            SetOnline(ap.Id, true);
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        var app = _app = builder.Build();
        app.MapPost("/api/v1/auth/login", (JsonObject body) =>
        {
            lock (_lock)
                return (string?)body["username"] == username && (string?)body["password"] == password
                    ? Issue() : Refused(401, "wrong username or password");
        });
        app.MapPost("/api/v1/auth/refresh", (JsonObject body) =>
        {
            lock (_lock)
                return _refreshTokens.Remove((string?)body["refreshToken"] ?? "", out var expires) && expires > DateTime.UtcNow
                    ? Issue() : Refused(401, "the refresh token is unknown or expired");
        });
        map(app, "GET", "/api/v1/accesspoints", (_, _) =>
            Results.Json(_accessPoints.Select(a => new { id = a.Id, name = a.Name, folderId = 0 }).ToArray()));
        // The log without a bound gives its latest hundred events, newest first; after an id or a log
        // id, the later ones, oldest first.
        map(app, "GET", "/api/v1/events", (request, _) => Results.Json(
            (long.TryParse(request.Query["afterId"], out var afterId) ? _events.Where(e => (long)e["id"]! > afterId)
                : long.TryParse(request.Query["afterLogId"], out var afterLogId) ? _events.Where(e => (long)e["logId"]! > afterLogId)
                : _events.AsEnumerable().Reverse().Take(100)).ToArray()));
        map(app, "GET", "/api/v1/employees", (request, _) => Results.Json(_employees.Values
            .Where(e => request.Query["productId"].Count == 0 || e.ProductId == request.Query["productId"])
            .Select(e => new { id = e.Id, name = e.Name, departmentId = e.DepartmentId, contactDetails = Array.Empty<object>(), isBlocked = e.IsBlocked, productId = e.ProductId })
            .ToArray()));
        map(app, "POST", "/api/v1/employees", (_, body) =>
        {
            EmployeePosts++;
            var productId = _fields.Contains(("EMPLOYEE", "productId")) ? (string?)body!["productId"] : null;
            if (string.IsNullOrWhiteSpace((string?)body!["name"])) return Refused(400, "the name is empty");
            if (productId is not null && _employees.Values.Any(e => e.ProductId == productId))
                return Refused(409, $"an employee with productId {productId} exists");
            var employee = new Employee { Id = _nextId++, Name = (string)body["name"]!, DepartmentId = (int?)body["departmentId"] ?? 0, ProductId = productId };
            _employees[employee.Id] = employee;
            body["id"] = employee.Id;
            return Results.Json(body);
        });
        map(app, "DELETE", "/api/v1/employees/{id:int}", (request, _) =>
        {
            var id = int.Parse((string)request.RouteValues["id"]!);
            if (!_employees.Remove(id)) return Refused(404, $"no employee {id}");
            _links.RemoveAll(l => l.EmployeeId == id);
            return Results.Json(new { id });
        });
        map(app, "GET", "/api/v1/cards/{id:int}", (request, _) =>
            _cards.TryGetValue(int.Parse((string)request.RouteValues["id"]!), out var card)
                ? Results.Json(new { id = card.Id, value = card.Value, formattedValue = Formatted(card), format = card.Format, guestApplicable = card.GuestApplicable, mfUid = "" })
                : Refused(404, "no such card"));
        map(app, "GET", "/api/v1/cards", (request, _) => Results.Json(_cards.Values
            .Where(c => request.Query["productIdCard"].Count == 0 || c.ProductIdCard == request.Query["productIdCard"])
            .Select(c => new { id = c.Id, name = c.Name, value = c.Value, format = c.Format, productIdCard = c.ProductIdCard }).ToArray()));
        map(app, "POST", "/api/v1/cards", (_, body) =>
        {
            var (value, format) = (((string?)body!["value"] ?? "").ToUpperInvariant(), (string?)body["format"] ?? "");
            if ((format, value.Length) is not (("W26", 6) or ("W34", 8) or ("W36", 8)) || !uint.TryParse(value, System.Globalization.NumberStyles.HexNumber, null, out uint _))
                return Refused(400, $"{format} cannot hold the value '{value}'");
            if (_cards.Values.Any(c => c.Value == value && c.Format == format)) return Refused(409, $"the card {value} exists");
            var card = new Card
            {
                Id = _nextId++, Name = (string?)body["name"] ?? "", Value = value, Format = format, GuestApplicable = (bool?)body["guestApplicable"] ?? false,
                ProductIdCard = _fields.Contains(("CARD", "productIdCard")) ? (string?)body["productIdCard"] : null
            };
            _cards[card.Id] = card;
            body["id"] = card.Id;
            return Results.Json(body);
        });
        map(app, "DELETE", "/api/v1/cards/{id:int}", (request, _) =>
        {
            var id = int.Parse((string)request.RouteValues["id"]!);
            if (!_cards.Remove(id)) return Refused(404, $"no card {id}");
            _links.RemoveAll(l => l.CardId == id);
            return Results.Json(new { id });
        });
        map(app, "GET", "/api/v1/cardstoemployees", (_, _) => Results.Json(_links.Select(l => new
        {
            employeeId = l.EmployeeId, cardId = l.CardId, startDate = l.StartDate, expirationDate = l.ExpirationDate, format = l.Format
        }).ToArray()));
        // A card is linked to one employee at a time: a new link replaces the card's old one.
        map(app, "POST", "/api/v1/cardstoemployees", (_, body) =>
        {
            var links = body!.AsArray().Select(l => new Link((int)l!["employeeId"]!, (int)l["cardId"]!,
                (DateTime?)l["startDate"], (DateTime?)l["expirationDate"], (string?)l["format"])).ToList();
            if (links.FirstOrDefault(l => !_employees.ContainsKey(l.EmployeeId) || !_cards.ContainsKey(l.CardId)) is { } bad)
                return Refused(404, $"no employee {bad.EmployeeId} or no card {bad.CardId}");
            foreach (var link in links)
            {
                _links.RemoveAll(l => l.CardId == link.CardId);
                _links.Add(link);
            }
            return Results.Json(body);
        });
        map(app, "POST", "/api/v1/customfields", (_, body) =>
        {
            if ((string?)body!["entity"] is not ("EMPLOYEE" or "CARD") || string.IsNullOrEmpty((string?)body["name"]))
                return Refused(400, "a custom field needs a name and the entity EMPLOYEE or CARD");
            _fields.Add(((string)body["entity"]!, (string)body["name"]!));
            return Results.Json(body);
        });
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    public Task WaitForShutdownAsync() => _app!.WaitForShutdownAsync();

    /// <summary>
    /// A card at an access point: the pass is granted when the card is linked to an employee who is not
    /// blocked and the link is valid now, else denied with the reason (1 unknown card, 2 blocked, 3 not
    /// valid now). The reader reports the card's key as four bytes.
    /// </summary>
    public string Present(int accessPoint, string hex, bool entry)
    {
        lock (_lock)
        {
            if (_accessPoints.FirstOrDefault(a => a.Id == accessPoint) is not { } ap) return $"no access point {accessPoint}";
            var value = hex.ToUpperInvariant();
            var link = _links.FirstOrDefault(l => _cards[l.CardId].Value == value);
            var employee = link is null ? null : _employees[link.EmployeeId];
            var reason = employee is null ? 1 : employee.IsBlocked ? 2
                : link!.StartDate > DateTime.Now || link.ExpirationDate < DateTime.Now ? 3 : 0;
            var cardKey = value.PadRight(8, '0');
            var place = new JsonObject { ["id"] = ap.Id, ["name"] = ap.Name, ["linkType"] = "NETWORK" };
            return reason == 0
                ? Log("PASS_DETECTED", new JsonObject
                {
                    ["accessPointId"] = ap.Id, ["direction"] = entry ? "IN" : "OUT", ["passReasonCode"] = 0, ["passReason"] = "card",
                    ["employeeId"] = employee!.Id, ["cardKey"] = cardKey
                }, new JsonObject
                {
                    ["accessObject"] = new JsonObject { ["type"] = "EMPLOYEE", ["data"] = new JsonObject { ["id"] = employee.Id, ["name"] = employee.Name, ["position"] = "" } },
                    ["accessPoint"] = place
                })
                : Log("PASS_DENY", new JsonObject { ["accessPointId"] = ap.Id, ["denyReasonCode"] = reason, ["cardKey"] = cardKey },
                    new JsonObject { ["accessPoint"] = place });
        }
    }

    /// <summary>
    /// An employee holding a W26 card with the given facility and number.
    /// </summary>
    public string AddEmployee(string name, uint facility, uint number)
    {
        lock (_lock)
        {
            var employee = new Employee { Id = _nextId++, Name = name };
            var card = new Card { Id = _nextId++, Value = (facility << 16 | number).ToString("X6"), Format = "W26" };
            _employees[employee.Id] = employee;
            _cards[card.Id] = card;
            _links.Add(new Link(employee.Id, card.Id, null, null, "W26"));
            return $"employee {employee.Id} holds card {card.Value}";
        }
    }

    public string SetOnline(int accessPoint, bool online) =>
        Raise(accessPoint, "AP_ONLINE_STATUS", new JsonObject { ["onlineStatus"] = online ? 1 : 0 });

    public string SetMode(int accessPoint, string mode)
    {
        lock (_lock)
        {
            if (_accessPoints.FirstOrDefault(a => a.Id == accessPoint) is not { } ap) return $"no access point {accessPoint}";
            var old = ap.Mode;
            ap.Mode = mode.ToUpperInvariant();
            return Raise(accessPoint, "MNG_STATE_CHANGED", new JsonObject { ["oldMode"] = old, ["newMode"] = ap.Mode });
        }
    }

    /// <summary>
    /// Fire unlock, a door held open or the case opened at an access point, as it begins or ends.
    /// </summary>
    public string Raise(int accessPoint, string kind, bool begins) => Raise(accessPoint, kind switch
    {
        "fire" => begins ? "FIRE_UNLOCK_BEGIN" : "FIRE_UNLOCK_END",
        "hold" => begins ? "DOOR_HOLD_BEGIN" : "DOOR_HOLD_END",
        _ => begins ? "BOX_OPENED" : "BOX_CLOSED"
    }, new JsonObject());

    private string Raise(int accessPoint, string type, JsonObject data)
    {
        lock (_lock)
        {
            if (_accessPoints.All(a => a.Id != accessPoint)) return $"no access point {accessPoint}";
            data["accessPointId"] = accessPoint;
            return Log(type, data, new JsonObject());
        }
    }

    private string Log(string type, JsonObject data, JsonObject additionalData)
    {
        var id = _events.Count + 1L;
        _events.Add(new JsonObject
        {
            ["id"] = id, ["logId"] = id, ["eventType"] = type, ["timestamp"] = DateTime.Now, ["receivedTime"] = DateTime.Now,
            ["data"] = data, ["additionalData"] = additionalData
        });
        return $"event {id} {type}";
    }

    private IResult Issue()
    {
        var (token, refreshToken) = (Guid.NewGuid().ToString("N"), Guid.NewGuid().ToString("N"));
        var (expiresAt, refreshExpiresAt) = (DateTime.UtcNow.AddHours(1), DateTime.UtcNow.AddHours(8));
        _tokens[token] = expiresAt;
        _refreshTokens[refreshToken] = refreshExpiresAt;
        return Results.Json(new { token, refreshToken, expiresAt, refreshExpiresAt });
    }

    private void map(WebApplication app, string method, string pattern, Func<HttpRequest, JsonNode?, IResult> handle) =>
        app.MapMethods(pattern, [method], async (HttpRequest request) =>
        {
            var body = request.HasJsonContentType() ? await request.ReadFromJsonAsync<JsonNode>() : null;
            var bearer = request.Headers.Authorization.ToString();
            lock (_lock)
                return bearer.StartsWith("Bearer ") && _tokens.TryGetValue(bearer[7..], out var expires) && expires > DateTime.UtcNow
                    ? handle(request, body) : Refused(401, "the token is missing or expired");
        });

    /// <summary>
    /// The card's facility and number as the server formats them: W36 holds a 24-bit number, the
    /// others a 16-bit one.
    /// </summary>
    private static string Formatted(Card card)
    {
        var value = uint.Parse(card.Value, System.Globalization.NumberStyles.HexNumber);
        return card.Format == "W36" ? $"{value >> 24:000},{value & 0xFFFFFF:00000}" : $"{value >> 16:000},{value & 0xFFFF:00000}";
    }

    private static IResult Refused(int status, string message) => Results.Json(new { message }, statusCode: status);
}
