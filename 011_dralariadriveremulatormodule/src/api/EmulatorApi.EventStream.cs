using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using dralaria.driver.emulator.module.api.models;
#pragma warning disable CS1591

namespace dralaria.driver.emulator.module.api;

internal partial class EmulatorApi : IDisposable, IAsyncDisposable
{
    /// <summary>
    /// The web server of the running event stream; a finished task while none runs.
    /// </summary>
    private Task _server = Task.CompletedTask;

    /// <summary>
    /// The API is released once its web server has stopped, so the next run can take the port.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        Dispose();
        try { await _server; }
        catch (OperationCanceledException) { }
    }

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
        if (_serverSettings.Get<int>("server_enabled", 0) == 1)
        {
            // Started before the loop so the web server runs while events stream; it is awaited
            // only after the channel completes or the token cancels.
            _server = StartWebServer(tkn, port, token).AsTask();
        }

        // Ends when the channel writer completes or the token cancels; either way the server task
        // is awaited, so the run ends only once its web server no longer listens.
        try
        {
            await foreach (var apiEvent in _eventChannel.Reader.ReadAllAsync(token))
            {
                yield return apiEvent;
            }
        }
        finally
        {
            await _server;
        }
    }
}
