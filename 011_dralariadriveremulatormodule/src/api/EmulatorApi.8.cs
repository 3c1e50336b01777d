namespace dralaria.driver.emulator.module.api;

using System.Text.Json.Serialization;
using consts;
using lib.driver.basement.consts;
using lib.driver.basement.tree.models;
using lib.driver.common.api.logs.result;
using lib.driver.common.command.result;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.OpenApi.Models;
using models;
using models.api;
using primitives.driver.common.command;
using primitives.service.json;

internal partial class EmulatorApi(
        DriverWrapper driver_wrapper,
        IConfiguration driver_settings,
        DriverBaseClass driver_instance,
        DriverTree driver_tree) : IDisposable {
    #region - Action Op -

    /// <summary>
    /// Runs the HTTP control service for the emulated driver and does not return until the token is
    /// cancelled. Requires a non-empty token and a port other than -1; otherwise the method
    /// finishes at once and nothing listens.
    /// </summary>
    private async ValueTask StartWebServer(string tkn, int port, CancellationToken token) {

        // Both conditions are needed: an empty token would leave no value to authorize against,
        // and -1 is treated as the "no port configured" value.
        if(!string.IsNullOrEmpty(tkn) && port != -1) {

            _logger.LogDebug(DriverConst.LogId, "Start server on {port}", port);

            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            // Clears the host's own logging providers, so framework messages are not emitted; this
            // code writes only through _logger.
            _ = builder.Logging.ClearProviders();
            _ = builder.Services.AddEndpointsApiExplorer();

            // Only the exact value 1 turns on the documentation; 0, any other number or a missing
            // key leaves it off. The same flag is read again below to add the middleware, so the
            // two steps stay consistent.
            int use_swagger = _serverSettings.Get<int>("use_swagger");
            if(use_swagger == 1) {

                _ = builder.Services.AddSwaggerGen(options => {
                    options.SwaggerDoc("v1", new() {
                        Version = "v1",
                        Title = "Virtual driver API",
                        Description = ""
                    });
                    // Declares the Authorization header in the generated document so the
                    // interactive page can send the same token the middleware below checks. Type
                    // ApiKey makes the page send the typed text verbatim, which is why the example
                    // includes the "Bearer " prefix.
                    options.AddSecurityDefinition("Bearer", new() {
                        Description = @"Authorization header using the Bearer scheme. Example: 'Bearer 12345abcdef'",
                        Name = "Authorization",
                        In = ParameterLocation.Header,
                        Scheme = "Bearer",
                        Type = SecuritySchemeType.ApiKey
                    });
                    // The empty scope list applies the Bearer requirement to every operation
                    // rather than to selected ones.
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
            // Registered before any endpoint, so every request, including the documentation pages
            // when enabled, passes this check first.
            _ = app.Use(async (HttpContext context, RequestDelegate next) => {
                // A missing path becomes an empty string, so Authorize always receives a non-null
                // value.
                string path = context.Request.Path.Value ?? "";

                // AuthOp is resolved from the request's service provider, so whatever lifetime it
                // is registered with is honoured per request.
                var on_auth = context.RequestServices.GetRequiredService<AuthOp>();
                // On failure the JSON error body is written and the pipeline stops; the response
                // status is not set here, so it stays at the framework default.
                if(!await on_auth.Authorize(path, tkn, context.RequestAborted)) {

                    await context.Response.WriteAsync(JsonSerializer.Serialize(new {
                        status = "error",
                        message = "bad or absent token"
                    }));
                    // Returning without calling next keeps the endpoint from running for an
                    // unauthorized request.
                    return;
                }
                // Only requests that passed the token check reach the mapped endpoints.
                await next(context);
            });

            // Returns the current device tree; the request's cancellation token is passed through
            // so an aborted call stops the work.
            _ = app.MapGet("/virtual/tree", async (CancellationToken token) => {
                return await _onGetTreeApi.GetDriverTree(token);
            });

            _ = app.MapPost("/virtual/sensor/{address}/state/arm", async (int address, CancellationToken token) => {
                return await _onSensorApi.ArmSwitch(address, token);
            });
            _ = app.MapPost("/virtual/sensor/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await _onSensorApi.DisarmSwitch(address, token);
            });
            _ = app.MapPost("/virtual/sensor/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _onSensorApi.AlarmSwitch(address, token);
            });
            // DELETE on the alarm route clears the alarm: the same AlarmSwitch is called with
            // false. The alarm code comes from the request body and may be null.
            _ = app.MapDelete("/virtual/sensor/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _onSensorApi.AlarmSwitch(address, alarm_code, false, token);
            });
            // This handler returns nothing, so the response carries no result object, unlike the
            // state routes.
            _ = app.MapPost("/virtual/sensor/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _onSensorApi.SendEvent(address, body, token);
            });

            _ = app.MapPost("/virtual/fence/{address}/state/arm", async (int address, CancellationToken token) => {
                return await _onFenceApi.ArmSwitch(address, token);
            });
            _ = app.MapPost("/virtual/fence/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await _onFenceApi.DisarmSwitch(address, token);
            });
            _ = app.MapPost("/virtual/fence/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _onFenceApi.AlarmSwitch(address, token);
            });
            _ = app.MapDelete("/virtual/fence/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _onFenceApi.AlarmSwitch(address, alarm_code, false, token);
            });
            _ = app.MapPost("/virtual/fence/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _onFenceApi.SendEvent(address, body, token);
            });

            _ = app.MapPost("/virtual/radar/{address}/state/arm", async (int address, CancellationToken token) => {
                return await _onRadarApi.ArmSwitch(address, token);
            });
            _ = app.MapPost("/virtual/radar/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await _onRadarApi.DisarmSwitch(address, token);
            });
            _ = app.MapPost("/virtual/radar/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _onRadarApi.AlarmSwitch(address, token);
            });
            _ = app.MapDelete("/virtual/radar/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _onRadarApi.AlarmSwitch(address, alarm_code, false, token);
            });
            _ = app.MapPost("/virtual/radar/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _onRadarApi.SendEvent(address, body, token);
            });

            // Readers have open, closed, blocked and unblocked states instead of arm and disarm.
            // Their alarm can only be cleared here, and the clear call takes no alarm code.
            _ = app.MapPost("/virtual/reader/{address}/state/open", async (int address, CancellationToken token) => {
                return await _onReaderApi.OpenSwitch(address, token);
            });
            _ = app.MapPost("/virtual/reader/{address}/state/closed", async (int address, CancellationToken token) => {
                return await _onReaderApi.CloseSwitch(address, token);
            });
            _ = app.MapPost("/virtual/reader/{address}/state/blocked", async (int address, CancellationToken token) => {
                return await _onReaderApi.BlockSwitch(address, token);
            });
            _ = app.MapPost("/virtual/reader/{address}/state/unblocked", async (int address, CancellationToken token) => {
                return await _onReaderApi.UnblockSwitch(address, token);
            });
            _ = app.MapDelete("/virtual/reader/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _onReaderApi.AlarmSwitch(address, false, token);
            });
            // access_area, direction and mode are required query strings; binding rejects a
            // request that omits any of them before the handler runs.
            _ = app.MapPost("/virtual/reader/{address}/access", async (int address, [FromQuery] string access_area, [FromQuery] string direction, [FromQuery] string mode, CancellationToken token) => {
                return await _onReaderApi.SwitchAccessEventValues(address, access_area, direction, mode, token);
            });

            _ = app.MapPost("/virtual/ternreader/{address}/state/open", async (int address, CancellationToken token) => {
                return await _onTernReaderApi.OpenSwitch(address, token);
            });
            _ = app.MapPost("/virtual/ternreader/{address}/state/closed", async (int address, CancellationToken token) => {
                return await _onTernReaderApi.CloseSwitch(address, token);
            });
            _ = app.MapPost("/virtual/ternreader/{address}/state/blocked", async (int address, CancellationToken token) => {
                return await _onTernReaderApi.BlockSwitch(address, token);
            });
            _ = app.MapPost("/virtual/ternreader/{address}/state/unblocked", async (int address, CancellationToken token) => {
                return await _onTernReaderApi.UnblockSwitch(address, token);
            });
            _ = app.MapDelete("/virtual/ternreader/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _onTernReaderApi.AlarmSwitch(address, false, token);
            });
            // Same as the reader access route, but the first query parameter here is named access,
            // not access_area.
            _ = app.MapPost("/virtual/ternreader/{address}/access", async (int address, [FromQuery] string access, [FromQuery] string direction, [FromQuery] string mode, CancellationToken token) => {
                return await _onTernReaderApi.SwitchAccessEventValues(address, access, direction, mode, token);
            });

            // The verification type is a required query string and is passed through unchanged.
            _ = app.MapPost("/virtual/verifier/{address}/verify", async (int address, [FromQuery] string type, CancellationToken token) => {
                return await _onVerifierApi.Verify(address, type, token);
            });

            _ = app.MapPost("/virtual/zone_group/{address}/state/arm", async (int address, CancellationToken token) => {
                return await _onZoneGroupApi.ArmSwitch(address, token);
            });
            _ = app.MapPost("/virtual/zone_group/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await _onZoneGroupApi.DisarmSwitch(address, token);
            });
            _ = app.MapPost("/virtual/zone_group/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _onZoneGroupApi.AlarmSwitch(address, token);
            });
            _ = app.MapDelete("/virtual/zone_group/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _onZoneGroupApi.AlarmSwitch(address, alarm_code, false, token);
            });
            _ = app.MapPost("/virtual/zone_group/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _onZoneGroupApi.SendEvent(address, body, token);
            });

            _ = app.MapPost("/virtual/zone/{address}/state/arm", async (int address, CancellationToken token) => {
                return await _onZoneApi.ArmSwitch(address, token);
            });
            _ = app.MapPost("/virtual/zone/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await _onZoneApi.DisarmSwitch(address, token);
            });
            _ = app.MapPost("/virtual/zone/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _onZoneApi.AlarmSwitch(address, token);
            });
            _ = app.MapDelete("/virtual/zone/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _onZoneApi.AlarmSwitch(address, alarm_code, false, token);
            });
            _ = app.MapPost("/virtual/zone/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _onZoneApi.SendEvent(address, body, token);
            });

            _ = app.MapPost("/virtual/zone_detector/{address}/state/arm", async (int address, CancellationToken token) => {
                return await _onZoneDetectorApi.ArmSwitch(address, token);
            });
            _ = app.MapPost("/virtual/zone_detector/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await _onZoneDetectorApi.DisarmSwitch(address, token);
            });
            _ = app.MapPost("/virtual/zone_detector/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _onZoneDetectorApi.AlarmSwitch(address, token);
            });
            _ = app.MapDelete("/virtual/zone_detector/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _onZoneDetectorApi.AlarmSwitch(address, alarm_code, false, token);
            });
            _ = app.MapPost("/virtual/zone_detector/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _onZoneDetectorApi.SendEvent(address, body, token);

            });

            _ = app.MapPost("/virtual/loop/{address}/state/arm", async (int address, CancellationToken token) => {
                return await _onLoopApi.ArmSwitch(address, token);
            });
            _ = app.MapPost("/virtual/loop/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await _onLoopApi.DisarmSwitch(address, token);
            });
            // Loops accept both arm and disarm and on and off, each through its own call.
            _ = app.MapPost("/virtual/loop/{address}/state/on", async (int address, CancellationToken token) => {
                return await _onLoopApi.OnSwitch(address, token);
            });
            _ = app.MapPost("/virtual/loop/{address}/state/off", async (int address, CancellationToken token) => {
                return await _onLoopApi.OffSwitch(address, token);
            });
            _ = app.MapPost("/virtual/loop/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _onLoopApi.AlarmSwitch(address, token);
            });
            _ = app.MapDelete("/virtual/loop/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _onLoopApi.AlarmSwitch(address, alarm_code, false, token);
            });
            _ = app.MapPost("/virtual/loop/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _onLoopApi.SendEvent(address, body, token);
            });

            _ = app.MapPost("/virtual/input/{address}/state/arm", async (int address, CancellationToken token) => {
                return await _onInputApi.ArmSwitch(address, token);
            });
            _ = app.MapPost("/virtual/input/{address}/state/disarm", async (int address, CancellationToken token) => {
                return await _onInputApi.DisarmSwitch(address, token);
            });
            _ = app.MapPost("/virtual/input/{address}/state/alarm", async (int address, CancellationToken token) => {
                return await _onInputApi.AlarmSwitch(address, token);
            });
            _ = app.MapDelete("/virtual/input/{address}/state/alarm", async (int address, [FromBody] int? alarm_code, CancellationToken token) => {
                return await _onInputApi.AlarmSwitch(address, alarm_code, false, token);
            });
            _ = app.MapPost("/virtual/input/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _onInputApi.SendEvent(address, body, token);
            });

            // Outputs have only on and off plus events; no alarm routes are mapped for them.
            _ = app.MapPost("/virtual/output/{address}/state/on", async (int address, CancellationToken token) => {
                return await _onOutputApi.OnSwitch(address, token);
            });
            _ = app.MapPost("/virtual/output/{address}/state/off", async (int address, CancellationToken token) => {
                return await _onOutputApi.OffSwitch(address, token);
            });
            _ = app.MapPost("/virtual/output/{address}/event", async (int address, [FromBody] VirtualEvent body, CancellationToken token) => {
                await _onOutputApi.SendEvent(address, body, token);
            });

            // Forwards the path, verb and body from the request unchanged to the custom event
            // handler.
            _ = app.MapPost("/virtual/custom_event", async ([FromBody] CustomEventRequest body, CancellationToken token) => {
                return await _onCustomEventApi.SendRawCustomEvent(body.path, body.verb, body.body, token);
            });

            // The documentation middleware is added only when the generator was registered above;
            // both depend on the same flag.
            if(use_swagger == 1) {
                _ = app.UseSwagger();
                _ = app.UseSwaggerUI();
            }
            // The wildcard host binds the port on all interfaces, not just loopback.
            app.Urls.Add($"http://*:{port}");
            // StartAsync returns once the server is listening; the server then keeps running in
            // the background.
            await app.StartAsync(token);

            // Waits until the token is cancelled. Cancellation throws out of this await, which
            // disposes the app through its using declaration and stops the server; the exception
            // reaches the caller.
            await Task.Delay(-1, token);
        }
    }
    #endregion
}
