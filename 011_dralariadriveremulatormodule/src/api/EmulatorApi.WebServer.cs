/*
 * Hosts the emulator's HTTP control API when a token and a port are given. It builds an ASP.NET
 * Core minimal-API app and puts a per-request token check in front of every endpoint. It then maps
 * /virtual/... routes for each device kind: sensor, fence, radar, reader, ternreader, verifier,
 * zone group, zone, zone detector, loop, input and output, plus one custom-event route. Each route
 * binds the integer address from the path, and where needed a body or query values, and passes
 * them to a helper (Gateway, DeviceActions, Handlers, RouteHandlers) or to EmulatorApi's own
 * methods. Swagger documentation is added only when a server setting asks for it. The method keeps
 * the server running until its cancellation token fires.
 */
namespace dralaria.driver.emulator.module.api;

using System.Text.Json;
using consts;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.OpenApi.Models;
using models;

internal partial class EmulatorApi : IDisposable {
    /// <summary>
    /// Each of these four properties is expression-bodied, so every read builds a new helper around
    /// this. A route gets a fresh instance on each request, and nothing stored on one instance
    /// survives to the next read of the property.
    /// </summary>
    private RouteHandlers _routeHandlers => new(this);
    private Gateway _gateway => new(this);
    private DeviceActions _deviceActions => new(this);
    private Handlers _handlers => new(this);

    #region - Action Op -

    /// <summary>
    /// Starts the web server and does not return while it runs. The tkn value is the token every
    /// request is checked against, port is the listening port, and token both aborts startup and
    /// ends the server later.
    /// </summary>
    private async ValueTask StartWebServer(string tkn, int port, CancellationToken token) {

        // With a null or empty token, or with port -1, nothing is started and the method completes
        // at once. Any other port value, including 0, goes on to start a server.
        if(!string.IsNullOrEmpty(tkn) && port != -1) {

            _logger.LogDebug(DriverConst.LogId, "Start server on {port}", port);

            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            // Clearing the providers leaves the web host with no log output of its own. Messages
            // from this method still go through _logger.
            _ = builder.Logging.ClearProviders();
            _ = builder.Services.AddEndpointsApiExplorer();
            // AuthOp is scoped, so each request resolves its own instance in the middleware below.
            // The HTTP context accessor is registered alongside it for services that need the
            // current request.
            _ = builder.Services.AddHttpContextAccessor().AddScoped<AuthOp>();

            // Only the value 1 turns Swagger on. Both the generator services here and the Swagger
            // middleware near the end are guarded by this same variable, and they must stay in
            // step because the middleware depends on the generator services.
            int use_swagger = _serverSettings.Get<int>("use_swagger");
            if(use_swagger == 1) {

                _ = builder.Services.AddSwaggerGen(options => {
                    options.SwaggerDoc("v1", new() {
                        Version = "v1",
                        Title = "Virtual driver API",
                        Description = ""
                    });
                    // The scheme is declared as an API key in the Authorization header, so Swagger
                    // UI sends the entered text as is. The user has to type the "Bearer " prefix
                    // themselves, as the example in the description shows.
                    options.AddSecurityDefinition("Bearer", new() {
                        Description = @"Authorization header using the Bearer scheme. Example: 'Bearer 12345abcdef'",
                        Name = "Authorization",
                        In = ParameterLocation.Header,
                        Scheme = "Bearer",
                        Type = SecuritySchemeType.ApiKey
                    });
                    // The requirement points to the "Bearer" definition by its Id, with an empty
                    // scope list. This applies it to every documented operation, so the UI
                    // attaches the header to each call.
                    options.AddSecurityRequirement(new() {
                        {
                            new() {
                                Reference = new() {
                                    Type = ReferenceType.SecurityScheme,
                                    Id = "Bearer"
                                },
                                Scheme = "oauth2",
                                Name = "Bearer",
                                In = ParameterLocation.Header,
                            }, []
                        }
                    });
                });
            }

            using WebApplication app = builder.Build();
            // Registered before all mapped routes and before the Swagger middleware, so every
            // request, including those for the Swagger pages, passes this check first. A null path
            // is treated as an empty string. AuthOp receives the path, the expected token and the
            // request-abort token, and decides from them whether the request may continue.
            _ = app.Use(async (HttpContext context, RequestDelegate next) => {
                string path = context.Request.Path.Value ?? "";

                var on_auth = context.RequestServices.GetRequiredService<AuthOp>();
                if(!await on_auth.Authorize(path, tkn, context.RequestAborted)) {

                    await context.Response.WriteAsync(JsonSerializer.Serialize(new {
                        status = "error",
                        message = "bad or absent token"
                    }));
                    // Returning without calling next ends the pipeline here. No endpoint runs, and
                    // the JSON error text is the whole response body.
                    return;
                }
                await next(context);
            });

            // Takes no address; it returns whatever the gateway builds as the device tree.
            _ = app.MapGet("/virtual/tree", async (CancellationToken token) => {
                return await _gateway.GetTree(token);
            });

            // For every route below, address is an int route value, and a segment that does not
            // parse as an integer is rejected with 400 before the handler runs. Sensor arm and
            // disarm go to DeviceActions, while sensor alarm, alarm handling and events go to
            // Handlers.
            _ = app.MapPost("/virtual/sensor/{address}/state/arm", async (int address, CancellationToken token) => {
                return await _deviceActions.PanelArm(address, token);
            });
            _ = app.MapPost("/virtual/sensor/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await _deviceActions.PanelDisarm(address, token);
            });
            _ = app.MapPost("/virtual/sensor/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _handlers.AlarmPadAsync(address, token);
            });
            // DELETE on the alarm route handles the alarm; the alarm code comes from the request
            // body, may be null, and is sent as the priority.
            _ = app.MapDelete("/virtual/sensor/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _handlers.HandleAlarmPadAsync(address, token, alarm_code);
            });
            // Event routes return nothing, so a successful call gets an empty 200 response. The
            // JSON body binds to VirtualEvent, and generateEvent takes the body before the
            // address.
            _ = app.MapPost("/virtual/sensor/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await generateEvent(body, address, token);
            });

            // Fence arm and disarm call methods of EmulatorApi itself rather than one of the
            // helpers.
            _ = app.MapPost("/virtual/fence/{address}/state/arm", async (int address, CancellationToken token) => {
                return await actionARM(address, token);
            });
            _ = app.MapPost("/virtual/fence/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await actionDISARM(address, token);
            });
            // The fence alarm goes through the generic forwardAction with the "ALARM" action name
            // and the FENCE driver type. Fence alarm handling and events use RouteHandlers.
            _ = app.MapPost("/virtual/fence/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await forwardAction("ALARM", address, DriverTypes.FENCE, token);
            });
            _ = app.MapDelete("/virtual/fence/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _routeHandlers.HandleFenceAlarmAsync(address, token, alarm_code);
            });
            _ = app.MapPost("/virtual/fence/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _routeHandlers.GenerateFenceEventAsync(address, body, token);
            });

            // All five radar routes go through RouteHandlers, with the same arm, disarm, alarm,
            // handle and event layout as the sensor and fence.
            _ = app.MapPost("/virtual/radar/{address}/state/arm", async (int address, CancellationToken token) => {
                return await _routeHandlers.ArmRadarAsync(address, token);
            });
            _ = app.MapPost("/virtual/radar/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await _routeHandlers.DisarmRadarAsync(address, token);
            });
            _ = app.MapPost("/virtual/radar/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _routeHandlers.AlarmRadarAsync(address, token);
            });
            _ = app.MapDelete("/virtual/radar/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _routeHandlers.HandleRadarAlarmAsync(address, token, alarm_code);
            });
            _ = app.MapPost("/virtual/radar/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _routeHandlers.GenerateRadarEventAsync(address, body, token);
            });

            // Readers have open, closed, blocked and unblocked states instead of arm and disarm,
            // and no route raises a reader alarm.
            _ = app.MapPost("/virtual/reader/{address}/state/open", async (int address, CancellationToken token) => {
                return await _routeHandlers.OpenReaderAsync(address, token);
            });
            _ = app.MapPost("/virtual/reader/{address}/state/closed", async (int address, CancellationToken token) => {
                return await _routeHandlers.CloseReaderAsync(address, token);
            });
            _ = app.MapPost("/virtual/reader/{address}/state/blocked", async (int address, CancellationToken token) => {
                return await _routeHandlers.BlockReaderAsync(address, token);
            });
            _ = app.MapPost("/virtual/reader/{address}/state/unblocked", async (int address, CancellationToken token) => {
                return await _routeHandlers.UnblockReaderAsync(address, token);
            });
            // Unlike the sensor, fence, radar, zone, loop and input routes, this alarm DELETE
            // reads no alarm code from the body.
            _ = app.MapDelete("/virtual/reader/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _routeHandlers.HandleReaderAlarmAsync(address, token);
            });
            // user_id, card and name are required query strings; binding rejects a request that
            // omits any of them before the handler runs.
            _ = app.MapPost("/virtual/reader/{address}/access", async (int address, [FromQuery] string user_id, [FromQuery] string card, [FromQuery] string name, CancellationToken token) => {
                return await _routeHandlers.PassReaderAsync(address, user_id, card, name, token);
            });

            // Only the ternreader open route uses RouteHandlers. Closed, blocked, unblocked, alarm
            // handling and access go to Gateway.
            _ = app.MapPost("/virtual/ternreader/{address}/state/open", async (int address, CancellationToken token) => {
                return await _routeHandlers.OpenTernReaderAsync(address, token);
            });
            _ = app.MapPost("/virtual/ternreader/{address}/state/closed", async (int address, CancellationToken token) => {
                return await _gateway.Close(address, token);
            });
            _ = app.MapPost("/virtual/ternreader/{address}/state/blocked", async (int address, CancellationToken token) => {
                return await _gateway.Block(address, token);
            });
            _ = app.MapPost("/virtual/ternreader/{address}/state/unblocked", async (int address, CancellationToken token) => {
                return await _gateway.Unblock(address, token);
            });
            // As on the reader, no alarm code is taken from the body here.
            _ = app.MapDelete("/virtual/ternreader/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _gateway.HandleReaderAlarm(address, token);
            });
            // Same as the reader access route, for the turnstile reader.
            _ = app.MapPost("/virtual/ternreader/{address}/access", async (int address, [FromQuery] string user_id, [FromQuery] string card, [FromQuery] string name, CancellationToken token) => {
                return await _gateway.AddUser(address, user_id, card, name, token);
            });

            // type is a required query string, bound under the same rule as the access routes, and
            // is passed to Gateway with the address.
            _ = app.MapPost("/virtual/verifier/{address}/verify", async (int address, [FromQuery] string type, CancellationToken token) => {
                return await _gateway.Verify(address, type, token);
            });

            // All zone-group routes are served by Gateway.
            _ = app.MapPost("/virtual/zone_group/{address}/state/arm", async (int address, CancellationToken token) => {
                return await _gateway.ArmGroup(address, token);
            });
            _ = app.MapPost("/virtual/zone_group/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await _gateway.DisarmGroup(address, token);
            });
            _ = app.MapPost("/virtual/zone_group/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _gateway.Alarm(address, token);
            });
            _ = app.MapDelete("/virtual/zone_group/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _gateway.HandleAlarm(address, token, alarm_code);
            });
            // This calls the HandleAlarm overload that takes a VirtualEvent, not the one used by
            // the DELETE route above. The argument types choose the overload, so changing
            // parameter order or types here can silently switch the target.
            _ = app.MapPost("/virtual/zone_group/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _gateway.HandleAlarm(address, body, token);
            });

            // Zone arm and disarm go to Gateway, but zone alarm, alarm handling and events go to
            // DeviceActions.
            _ = app.MapPost("/virtual/zone/{address}/state/arm", async (int address, CancellationToken token) => {
                return await _gateway.Arm(address, token);
            });
            _ = app.MapPost("/virtual/zone/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await _gateway.Disarm(address, token);
            });
            _ = app.MapPost("/virtual/zone/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _deviceActions.ZoneAlarm(address, token);
            });
            _ = app.MapDelete("/virtual/zone/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _deviceActions.ZoneHandle(address, token, alarm_code);
            });
            _ = app.MapPost("/virtual/zone/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _deviceActions.ZoneTriggerEvent(address, body, token);
            });

            // Every zone_detector route uses DeviceActions. Only arm and disarm use the
            // Detector-suffixed methods; alarm, handle and event use the plain Panel methods.
            _ = app.MapPost("/virtual/zone_detector/{address}/state/arm", async (int address, CancellationToken token) => {
                return await _deviceActions.PanelArmDetector(address, token);
            });
            _ = app.MapPost("/virtual/zone_detector/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await _deviceActions.PanelDisarmDetector(address, token);
            });
            _ = app.MapPost("/virtual/zone_detector/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _deviceActions.PanelAlarm(address, token);
            });
            _ = app.MapDelete("/virtual/zone_detector/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _deviceActions.PanelHandle(address, token, alarm_code);
            });
            _ = app.MapPost("/virtual/zone_detector/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _deviceActions.PanelTriggerEvent(address, body, token);

            });

            // Loops add on and off states to arm and disarm. These four go to DeviceActions, while
            // alarm, alarm handling and events go to Handlers.
            _ = app.MapPost("/virtual/loop/{address}/state/arm", async (int address, CancellationToken token) => {
                return await _deviceActions.LoopArm(address, token);
            });
            _ = app.MapPost("/virtual/loop/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await _deviceActions.LoopDisarm(address, token);
            });
            _ = app.MapPost("/virtual/loop/{address}/state/on", async (int address, CancellationToken token) => {
                return await _deviceActions.LoopOn(address, token);
            });
            _ = app.MapPost("/virtual/loop/{address}/state/off", async (int address, CancellationToken token) => {
                return await _deviceActions.LoopOff(address, token);
            });
            _ = app.MapPost("/virtual/loop/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _handlers.AlarmLoopAsync(address, token);
            });
            _ = app.MapDelete("/virtual/loop/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _handlers.HandleAlarmLoopAsync(address, token, alarm_code);
            });
            _ = app.MapPost("/virtual/loop/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _handlers.GenerateAlarmLoopAsync(address, body, token);
            });

            // All input routes use Handlers, with the same five-route layout as the sensor.
            _ = app.MapPost("/virtual/input/{address}/state/arm", async (int address, CancellationToken token) => {
                return await _handlers.ArmAsync(address, token);
            });
            _ = app.MapPost("/virtual/input/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await _handlers.DisarmAsync(address, token);
            });
            _ = app.MapPost("/virtual/input/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _handlers.AlarmAsync(address, token);
            });
            _ = app.MapDelete("/virtual/input/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _handlers.HandleAlarmAsync(address, token, alarm_code);
            });
            _ = app.MapPost("/virtual/input/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _handlers.GenerateAlarmAsync(address, body, token);
            });

            // Outputs only have on, off and event. No alarm route is mapped for them, so alarm
            // requests on an output path match nothing.
            _ = app.MapPost("/virtual/output/{address}/state/on", async (int address, CancellationToken token) => {
                return await _handlers.OnAsync(address, token);
            });
            _ = app.MapPost("/virtual/output/{address}/state/off", async (int address, CancellationToken token) => {
                return await _handlers.OffAsync(address, token);
            });
            _ = app.MapPost("/virtual/output/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _handlers.GenerateOnAsync(address, body, token);
            });

            // Forwards the request unchanged to the custom event handler.
            _ = app.MapPost("/virtual/custom_event", async ([FromBody] CustomEventRequest body, CancellationToken token) => {
                return await _handlers.GenerateCustomAsync(body, token);
            });

            // Added after the token middleware, so the Swagger JSON and UI are only served once
            // AuthOp accepts their paths.
            if(use_swagger == 1) {
                _ = app.UseSwagger();
                _ = app.UseSwaggerUI();
            }
            // The wildcard host makes the server listen on every network interface, over plain
            // HTTP only, at the given port.
            app.Urls.Add($"http://*:{port}");
            // StartAsync returns once the server is listening, not when it stops.
            await app.StartAsync(token);

            // Delay(-1) never completes on its own; it waits only for token to be cancelled.
            // Without this wait, the method would return and the using declaration would dispose
            // the app right after it started. On cancellation, Delay throws a cancellation
            // exception, which disposes the app on the way out and reaches the caller.
            await Task.Delay(-1, token);
        }
    }
    #endregion
}
