// Stand-in for the fire-alarm supervisor: two panels on one network and their devices, kept in
// memory. Requests are JSON over HTTP under /api with the session cookie the login sets; events
// go to every client of the web socket /api/events. Commands change the devices and send events.
using System.Collections.Concurrent;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;

public class Supervisor(string user, string password)
{
    public record Panel(int NetworkAddress, string NetworkName, int Address, string Name, bool IsSendReset,
        bool IsSendAlarm, bool IsSendSilenceAlarm, bool IsSendSilenceBuzzer, bool IsSendEvacuation)
    {
        public bool AlarmSilenced { get; set; }
        public bool BuzzerSilenced { get; set; }
    }

    public record Device(int Id, string Name, int NetworkAddress, int PanelAddress, int LayerAddress, int Address,
        bool IsSendOutputActivation, bool IsSendOutputPassivation, bool IsSendDamperInfoRequest,
        bool IsSendAnalogueValueRequest)
    {
        public string Value { get; set; } = "Normal";
        public string Damper { get; set; } = "Closed";
        public string Analogue { get; set; } = "0";
    }

    public record DeviceRequest(int Id, int DisplayId);
    public record PanelRequest(int NetworkAddress, int Address);
    public record LoginRequest(string UserName, string Password);

    public readonly List<Panel> Panels =
    [
        new(1, "Network 1", 1, "Panel 1", true, true, true, true, true),
        new(1, "Network 1", 2, "Panel 2", true, true, false, false, false)
    ];

    /// <summary>The devices; the list is also the lock that guards the supervisor's state.</summary>
    public readonly List<Device> Devices =
    [
        new(101, "Smoke detector", 1, 1, 1, 1, false, false, false, true) { Analogue = "12" },
        new(102, "Sounder", 1, 1, 1, 2, true, true, false, false),
        new(103, "Smoke damper", 1, 1, 2, 1, true, true, true, false),
        new(201, "Heat detector", 1, 2, 1, 1, false, false, false, true) { Analogue = "21" }
    ];

    /// <summary>The display each focused device was shown on.</summary>
    public readonly ConcurrentDictionary<int, int> Focused = new();

    private readonly ConcurrentDictionary<string, byte> _sessions = new();
    private readonly ConcurrentDictionary<WebSocket, SemaphoreSlim> _clients = new();

    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
        var app = builder.Build();
        app.UseWebSockets();
        app.MapPost("/api/login", (LoginRequest login, HttpContext context) =>
        {
            if (login.UserName != user || login.Password != password)
                return Results.Text("Wrong user name or password", statusCode: 401);
            var session = Guid.NewGuid().ToString("N");
            _sessions[session] = 0;
            context.Response.Cookies.Append("session", session);
            return Results.Ok();
        });
        var api = app.MapGroup("/api").AddEndpointFilter(async (context, next) =>
            context.HttpContext.Request.Cookies.TryGetValue("session", out var session) && _sessions.ContainsKey(session)
                ? await next(context)
                : Results.Text("Not logged in", statusCode: 401));
        api.MapGet("/panels", () => { lock (Devices) return Results.Ok(Panels.ToArray()); });
        api.MapGet("/devices", () => { lock (Devices) return Results.Ok(Devices.ToArray()); });
        api.MapPost("/devices/{command}", (string command, DeviceRequest request) => DeviceCommand(command, request));
        api.MapPost("/panels/{command}", (string command, PanelRequest request) => PanelCommand(command, request));
        api.MapGet("/events", async (HttpContext context) =>
        {
            if (!context.WebSockets.IsWebSocketRequest) return Results.BadRequest();
            using var socket = await context.WebSockets.AcceptWebSocketAsync();
            _clients[socket] = new SemaphoreSlim(1);
            try
            {
                // Nothing comes from the driver; the read ends when it closes the socket.
                while (socket.State == WebSocketState.Open)
                    await socket.ReceiveAsync(new byte[256], context.RequestAborted);
            }
            catch (Exception) { }
            finally { _clients.TryRemove(socket, out _); }
            return Results.Empty;
        });
        // Stopping the host (Ctrl+C, SIGTERM) ends the process, which otherwise waits on its input.
        app.Lifetime.ApplicationStopping.Register(() => Environment.Exit(0));
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    private IResult DeviceCommand(string command, DeviceRequest request)
    {
        lock (Devices)
        {
            if (Devices.FirstOrDefault(d => d.Id == request.Id) is not { } device)
                return Results.Text($"No device {request.Id}", statusCode: 404);
            // The driver reads a damper at every poll; only the other requests are shown.
            if (command != "damper-status") Console.WriteLine($"Device {device.Id}: {command}");
            switch (command)
            {
                case "output-activation" or "output-passivation":
                    var on = command == "output-activation";
                    if (!(on ? device.IsSendOutputActivation : device.IsSendOutputPassivation))
                        return Results.Text($"Device {device.Id} has no output", statusCode: 400);
                    if (device.IsSendDamperInfoRequest) device.Damper = on ? "Opened" : "Closed";
                    else device.Value = on ? "Activated" : "Normal";
                    Publish(device, on ? "Output Activated" : "Output Deactivated");
                    return Results.Ok();
                case "analogue-value":
                    // The analogue value is the fixed string the device was built with and never
                    // changes here, whereas a real detector's reading follows its sensor.
                    return device.IsSendAnalogueValueRequest
                        ? Results.Ok(new { device.Id, Value = device.Analogue })
                        : Results.Text($"Device {device.Id} has no analogue value", statusCode: 400);
                case "damper-status":
                    return device.IsSendDamperInfoRequest
                        ? Results.Ok(new { device.Id, Value = device.Damper })
                        : Results.Text($"Device {device.Id} has no damper", statusCode: 400);
                case "focus":
                    Focused[device.Id] = request.DisplayId;
                    Console.WriteLine($"Device {device.Id} shown on display {request.DisplayId}");
                    return Results.Ok();
                default:
                    return Results.NotFound();
            }
        }
    }

    private IResult PanelCommand(string command, PanelRequest request)
    {
        lock (Devices)
        {
            if (Panels.FirstOrDefault(p => p.NetworkAddress == request.NetworkAddress && p.Address == request.Address) is not { } panel)
                return Results.Text($"No panel {request.NetworkAddress}/{request.Address}", statusCode: 404);
            Console.WriteLine($"Panel {panel.Address}: {command}");
            var devices = Devices.Where(d => d.NetworkAddress == panel.NetworkAddress && d.PanelAddress == panel.Address).ToList();
            var (taken, value, caption) = command switch
            {
                "alarm" => (panel.IsSendAlarm, "Fire Alarm", "Fire Alarm"),
                "reset" => (panel.IsSendReset, "Normal", "Reset"),
                "evacuation" => (panel.IsSendEvacuation, "Evacuation", null),
                "silence-alarm" => (panel.IsSendSilenceAlarm, null, null),
                "silence-buzzer" => (panel.IsSendSilenceBuzzer, null, null),
                _ => (false, null, null)
            };
            if (!taken)
                return Results.Text($"Panel {panel.Address} does not take {command}", statusCode: 400);
            if (command == "silence-alarm") panel.AlarmSilenced = true;
            if (command == "silence-buzzer") panel.BuzzerSilenced = true;
            if (command == "reset") panel.AlarmSilenced = panel.BuzzerSilenced = false;
            foreach (var device in devices.Where(_ => value is not null))
            {
                device.Value = value!;
                if (caption is not null) Publish(device, caption);
            }
            return Results.Ok();
        }
    }

    public void Fire(int id) => Change(id, "Fire Alarm", "Fire Alarm");

    public void Fault(int id) => Change(id, "Fault", null);

    public void SetDamper(int id, string value)
    {
        lock (Devices) Devices.First(d => d.Id == id).Damper = value;
    }

    public void ResetAll()
    {
        lock (Devices)
            foreach (var device in Devices)
            {
                device.Value = "Normal";
                Publish(device, "Reset");
            }
    }

    private void Change(int id, string value, string? caption)
    {
        lock (Devices)
        {
            var device = Devices.First(d => d.Id == id);
            device.Value = value;
            if (caption is not null) Publish(device, caption);
        }
    }

    private void Publish(Device device, string caption)
    {
        var bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new
        {
            device.NetworkAddress, device.PanelAddress, device.LayerAddress, DeviceAddress = device.Address,
            Caption = caption, EventTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
            MapName = $"Panel {device.PanelAddress}", LocationText = device.Name
        }));
        foreach (var (socket, gate) in _clients)
            _ = Task.Run(async () =>
            {
                await gate.WaitAsync();
                try { await socket.SendAsync(bytes, WebSocketMessageType.Text, true, default); }
                catch (Exception) { }
                finally { gate.Release(); }
            });
    }
}
