// The stand-in receiver's HTTP/JSON routes with basic authentication, as driver module 069 calls them.
using System.Text;
using System.Text.Json.Nodes;

public static class ReceiverServer
{
    /// <summary>Serves the receiver on 127.0.0.1:port (0 takes a free port); the app's Urls give it.</summary>
    public static async Task<WebApplication> Start(Receiver receiver, int port, string login, string password)
    {
        var builder = WebApplication.CreateBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        var app = builder.Build();

        app.Use(async (context, next) =>
        {
            var expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes($"{login}:{password}"));
            if (context.Request.Headers.Authorization != expected)
            {
                context.Response.Headers.WWWAuthenticate = "Basic realm=\"receiver\"";
                context.Response.StatusCode = 401;
                await context.Response.WriteAsJsonAsync(Status(context, 4, "Invalid Operation", "notAuthenticated"));
                return;
            }
            await next();
        });

        static JsonObject Status(HttpContext context, int code, string text, string? error = null) => new()
        {
            ["requestURL"] = context.Request.Path.Value, ["statusCode"] = code, ["statusString"] = text,
            ["subStatusCode"] = error ?? "ok", ["errorCode"] = error is null ? 0 : 0x60000000 + code, ["errorMsg"] = error,
        };
        IResult Ok(HttpContext context) => Results.Json(Status(context, 1, "OK"));
        IResult Bad(HttpContext context, string error) => Results.Json(Status(context, 4, "Invalid Operation", error), statusCode: 400);
        bool Panel(HttpContext context) => context.Request.Query["devIndex"] == Receiver.DevIndex;
        async Task<List<int>> Ids(HttpRequest request) =>
            (await JsonNode.ParseAsync(request.Body))?["List"]?.AsArray().Select(x => (int)x!["id"]!).ToList() ?? [];

        app.MapGet("/ISAPI/SecurityCP/status/receiver", Ok);
        app.MapPost("/ISAPI/SecurityCP/DeviceMgmt/deviceList", async (HttpRequest request) =>
        {
            var body = await JsonNode.ParseAsync(request.Body);
            var search = body?["SearchDescription"];
            return Results.Json(receiver.DeviceList((int?)search?["position"] ?? 0, (int?)search?["maxResult"] ?? 0));
        });
        app.MapGet("/ISAPI/SecurityCP/status/subSystems", (HttpContext context) =>
            Panel(context) ? Results.Json(receiver.SubSysList()) : Bad(context, "badDevIndex"));
        app.MapGet("/ISAPI/SecurityCP/status/exDevStatus", (HttpContext context) =>
            Panel(context) ? Results.Json(receiver.ExDevStatus()) : Bad(context, "badDevIndex"));
        app.MapPost("/ISAPI/SecurityCP/status/zones", async (HttpContext context) =>
        {
            if (!Panel(context)) return Bad(context, "badDevIndex");
            var cond = (await JsonNode.ParseAsync(context.Request.Body))?["ZoneCond"];
            return Results.Json(receiver.ZoneSearch((string?)cond?["searchID"] ?? "", (int?)cond?["searchResultPosition"] ?? 0, (int?)cond?["maxResults"] ?? 0));
        });
        app.MapPost("/ISAPI/SecurityCP/alarmSearch", async (HttpRequest request) =>
        {
            var search = (await JsonNode.ParseAsync(request.Body))?["SearchDescription"];
            return Results.Json(receiver.AlarmSearch((string?)search?["timeSpan"]?["startTime"], (int?)search?["searchResultPosition"] ?? 0, (int?)search?["maxResults"] ?? 0));
        });
        app.MapPut("/ISAPI/SecurityCP/control/arm/{id:int}", (HttpContext context, int id, string ways) =>
        {
            if (!Panel(context) || receiver.FindSubSys(id) is not { } sub) return Bad(context, "badSubSystem");
            if (ways is not ("stay" or "away")) return Bad(context, "badWays");
            receiver.Arm(sub, ways);
            return Ok(context);
        });
        app.MapPut("/ISAPI/SecurityCP/control/disarm/{id:int}", (HttpContext context, int id) =>
        {
            if (!Panel(context) || receiver.FindSubSys(id) is not { } sub) return Bad(context, "badSubSystem");
            receiver.Disarm(sub);
            return Ok(context);
        });
        app.MapPut("/ISAPI/SecurityCP/control/clearAlarm/{id:int}", (HttpContext context, int id) =>
        {
            if (!Panel(context) || receiver.FindSubSys(id) is not { } sub) return Bad(context, "badSubSystem");
            receiver.ClearAlarms(sub);
            return Ok(context);
        });
        foreach (var (route, bypassed) in new[] { ("bypass", true), ("bypassRecover", false) })
            app.MapPut($"/ISAPI/SecurityCP/control/{route}", async (HttpContext context) =>
            {
                var zones = (await Ids(context.Request)).Select(receiver.FindZone).ToList();
                if (!Panel(context) || zones.Count == 0 || zones.Any(z => z is null)) return Bad(context, "badZone");
                foreach (var zone in zones) receiver.Bypass(zone!, bypassed);
                return Ok(context);
            });
        app.MapPut("/ISAPI/SecurityCP/control/outputs/{id:int}", async (HttpContext context, int id) =>
        {
            var body = await JsonNode.ParseAsync(context.Request.Body);
            var ctrl = body?["OutputsCtrl"];
            var ids = ctrl?["List"]?.AsArray().Select(x => (int)x!["id"]!).ToList() ?? [];
            if (!Panel(context) || id != 1 || ids.Any(x => x != 1) || (string?)ctrl?["switch"] is not ("open" or "close"))
                return Bad(context, "badOutput");
            receiver.SetOutput((string?)ctrl?["switch"] == "open");
            return Ok(context);
        });
        await app.StartAsync();
        return app;
    }
}
