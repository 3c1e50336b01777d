/*
 * Opens authenticated WebSocket transports to Perco devices in one of two ways. In client mode it
 * dials the device. In server mode it waits for the device to dial a locally hosted endpoint. For
 * server mode, Connect parks a TaskCompletionSource in _subs under the device address, and
 * MapWebSocket completes it when a WebSocket request arrives from that remote IP. _devices records
 * the settings of each connected device, so Disconnect can stop the shared host once no
 * server-mode device is left. Either way, Connect then starts reading, asks whether auth is
 * needed, and runs the salt-based exchange if so.
 */
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.transports.models.v3;
using dralaria.driver.perco.module.services.transports.models.v3.auth;
using dralaria.driver.perco.module.services.transports.models.v3.verify;
using dralaria.lib.driver.service;
using dralaria.lib.driver.transport;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Prometheus;
using System.Collections.Concurrent;
using System.Net;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace dralaria.driver.perco.module.services.transports;

/// <summary>
/// Thrown by Connect when the device rejects the password; the message is the device's own auth
/// answer.
/// </summary>
internal class AuthException(string message) : Exception(message)
{

}

internal class TransportProvider : IDisposable
{
    private readonly ILoggerFactory _loggerFactory;
    private readonly ILoggerProvider _loggerProvider;
    private readonly ITransportFactory<ITransport<string>> _transportFactory;
    private readonly IOptions<PercoOptions> _options;

    public TransportProvider(ITransportFactory<ITransport<string>> transportFactory,
                             ILoggerProvider loggerProvider,
                             ILoggerFactory loggerFactory,
                             IOptions<PercoOptions> options)
    {
        _loggerFactory=loggerFactory;
        _loggerProvider=loggerProvider;
        _transportFactory = transportFactory;
        _options=options;
    }

    /// <summary>
    /// Pending server-mode connects keyed by device address; an entry leaves when its socket
    /// arrives or its wait times out.
    /// </summary>
    private readonly ConcurrentDictionary<string, TaskCompletionSource<ITransport<string>>> _subs = [];
    private readonly ConcurrentDictionary<string, ConnectionSettings> _devices = [];

    /// <summary>
    /// Shared host, null until the first server-mode Connect and reset by Disconnect.
    /// </summary>
    private WebApplication _server;
    private readonly SemaphoreSlim _serverLock = new(1, 1);

    internal async ValueTask<PercoTransport> Connect(ConnectionSettings settings, CancellationToken token)
    {
        // Keyed by address, so connecting the same address again replaces the earlier settings.
        _devices[settings.Address] = settings;

        PercoTransport transport;
        
        if (settings.IsServer)
        {
            // The hosted endpoint is shared by all server-mode devices and is started only for the
            // first one; devices that connect at once wait until it is up.
            await _serverLock.WaitAsync(token);
            try
            {
                _server ??= await serverServe(token);
            }
            finally
            {
                _serverLock.Release();
            }

            var tcs = new TaskCompletionSource<ITransport<string>>();
            // Cancelling the token also cancels the wait on the pending socket; the registration
            // ends when Connect returns.
            using var registration = token.Register(() => tcs.TrySetCanceled());
            _subs[settings.Address] = tcs;

            // Allows the device 30 seconds to reach the hosted endpoint.
            var timeoutTask = Task.Delay(TimeSpan.FromSeconds(30), token);

            var task = await Task.WhenAny(tcs.Task, timeoutTask);
            if (task == timeoutTask)
            {
                // Removing the entry means a late request from this device gets a 400 in
                // MapWebSocket instead of completing an abandoned wait.
                _subs.Remove(settings.Address, out _);
                throw new TimeoutException($"WebSocket connection not established for {settings.Address} within timeout.");
            }

            var netw = _loggerFactory.CreateLogger<PercoTransport>();
            // Address must be an IP literal, since it is parsed here and matched against the
            // remote IPv4 string in MapWebSocket.
            var addr = IPAddress.Parse(settings.Address);

            // Already complete at this point; awaiting unwraps the connection or rethrows a
            // cancellation.
            var con = await tcs.Task;

            transport = new PercoTransport(netw, addr, con, _options);
        }
        else
        {
            // Client mode dials the device's /tcp path on its configured port.
            var url = $"ws://{settings.Address}:{settings.Port}/tcp";
            var ws = new ClientWebSocket();

            try
            {
                await ws.ConnectAsync(new Uri(url), token);
                var con = await _transportFactory.CreateConnection(url, ws, new DataConverter(), token);
                transport = new PercoTransport(
                    _loggerFactory.CreateLogger<PercoTransport>(),
                    IPAddress.Parse(settings.Address),
                    con,
                    _options);
            }
            catch (Exception)
            {
                // No transport owns the socket yet, so it is disposed here on failure.
                ws.Dispose();
                throw;
            }
        }

        // Not awaited; reading continues in the background while the requests below are pushed.
        transport.ProcessRead(token); // вход в реальный поток данных

        // The first reply to event_count is accepted as a NeedAuthResponse; if it carries no
        // NeedAuth, the connection is ready without auth.
        var param = await transport.Push<NeedAuthResponse>(
            new GetCommand("event_count"),
            x => true,
            token);

        //Если есть ответ на запрос о необходимости авторизации
        //то производим авторизацию используя имеющийся одноразовый пароль и пароль из настроек.
        if (param != null && param.NeedAuth != null)
        {
            // The auth request combines the device's one-time salt with the configured password.
            var auth = AuthSet.GetAuth(param.NeedAuth.Salt, settings.Password);

            var result = await transport.Push<AuthResult>(
                auth,
                PercoTransport.FilterPredicate("auth"),
                token);

            //Если авторизация прошла не успешно, то закрываем соединение.
            if(result.Answer.Auth.ToLower() !="ok")
            {
                // Disposed before throwing, so the caller never receives a transport that failed
                // auth.
                transport.Dispose();
                throw new AuthException(result.Answer.Auth);
            }            
        }

        return transport;
    }

    internal void Disconnect(ConnectionSettings settings)
    {

        _devices.Remove(settings.Address, out _);

        // The host is stopped only when no server-mode device remains; stop and dispose are not
        // awaited.
        if (!_devices.Any(x => x.Value.IsServer) 
            && _server != null)
        {
            _server.StopAsync();
            _server.DisposeAsync();
            _server = null;
        }
    }

    /// <summary>
    /// Builds a minimal host that logs through the injected provider and serves the /tcp WebSocket
    /// endpoint and Prometheus metrics on port 1234 on all interfaces.
    /// </summary>
    private async ValueTask<WebApplication> serverServe(CancellationToken token)
    {
        var builder = WebApplication.CreateBuilder();
        builder.Logging.ClearProviders();
        builder.Logging.AddProvider(_loggerProvider);

        var eventApp = builder.Build();
        eventApp.UseWebSockets();

        eventApp.MapGet("/tcp", async (HttpContext context, CancellationToken token) =>
        {
            await MapWebSocket(context, token);
        });

        eventApp.MapMetrics();
        eventApp.Urls.Add($"http://0.0.0.0:1234");
        await eventApp.StartAsync(token);
        return eventApp;
    }

    internal async ValueTask MapWebSocket(HttpContext context, CancellationToken token)
    {
        var addr = context.Connection.RemoteIpAddress?.MapToIPv4().ToString()!;

        if (addr == null)
            return;

        // Only WebSocket requests from an address with a pending Connect are accepted; everything
        // else gets a 400.
        if (context.WebSockets.IsWebSocketRequest && _subs.TryGetValue(addr, out var sub))
        {
            using var webSocket = await context.WebSockets.AcceptWebSocketAsync();
            using var con = await _transportFactory.CreateConnection(string.Empty, webSocket, new DataConverter(), token);

            // Completes Connect's wait; removing the entry means a reconnect needs a fresh
            // Connect.
            sub.SetResult(con);
            _subs.Remove(addr, out _);
            
            // Polls every 5 seconds; the handler must keep running, because the socket and
            // connection are disposed when it returns.
            while (await con.IsAlive(token) == TransportState.Connected)
                await Task.Delay(5000, token);
        }
        else
        {
            context.Response.StatusCode = 400;
        }
    }

    public void Dispose()
    {
        _server?.StopAsync();
        _server?.DisposeAsync();
    }
}
