/*
 * Accepts WebSocket upgrades on the root GET route and passes each socket, with the caller's
 * remote IP address, to the injected router. A plain GET that is not a WebSocket request returns
 * at once without doing anything.
 */
using System;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.perco.module.interfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

#nullable enable

namespace dralaria.driver.perco.controller;

[ApiController]
[Route("")]
public class PercoController: ControllerBase
{
    private ILoggerFactory _loggerFactory;
    private IPercoRouter _router;

    public PercoController(ILoggerFactory loggerFactory, IPercoRouter router)
    {
        this._loggerFactory = loggerFactory;
        this._router = router;
    }

    [HttpGet]
    public async Task Init(CancellationToken token)
    {
        if (this.HttpContext.WebSockets.IsWebSocketRequest)
        {
            // The using declaration disposes the socket when Init returns, so it stays usable only
            // while ShareConnect is being awaited.
            using var webSocket = (await HttpContext.WebSockets.AcceptWebSocketAsync())!;
            var ipRemote = this.HttpContext.Connection.RemoteIpAddress ?? throw new ArgumentException("ipRemote");

            await this._router.ShareConnect(ipRemote, webSocket, token);
            
            // A missing remote address throws before the router is called. The request token also
            // cancels this short pause.
            await Task.Delay(250, token);
        }
    }
}
