using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using dralaria.driver.emulator.module.api.models;
#pragma warning disable CS1591

namespace dralaria.driver.emulator.module.api;

internal partial class EmulatorApi : IDisposable
{
    /// <summary>
    /// Forwards to the fence target; DISARM differs only in command name.
    /// </summary>
    internal async ValueTask<ApiResult> actionARM(int address, CancellationToken token)
    {
        return await forwardAction("ARM", address, "EMULATOR_FENCE", token, 0);
    }

    internal async ValueTask<ApiResult> actionDISARM(int address, CancellationToken token)
    {
        return await forwardAction("DISARM", address, "EMULATOR_FENCE", token, 0);
    }

    internal async ValueTask generateEvent(VirtualEvent @event, int address, CancellationToken token)
    {
        await GenerateEvent(address, "EMULATOR_PAD", @event.Description, @event.DateTime, token);
    }

    internal async IAsyncEnumerable<ApiEvent> listenEvents(string tkn, int port, [EnumeratorCancellation] CancellationToken token)
    {
        // Completed task lets the final await pass at once when the local web server is disabled.
        var server = ValueTask.CompletedTask;

        if (_serverSettings.Get<int>("server_enabled", 0) == 1)
        {
            // Started before the loop so the web server runs while events stream; it is awaited
            // only after the channel completes or the token cancels.
            server = StartWebServer(tkn, port, token);
        }

        // Ends when the channel writer completes; cancellation throws here, so the server task is
        // then never awaited.
        await foreach (var apiEvent in _eventChannel.Reader.ReadAllAsync(token))
        {
            yield return apiEvent;
        }

        await server;
    }
}
