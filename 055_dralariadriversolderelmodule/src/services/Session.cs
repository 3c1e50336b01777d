/*
 * Keeps a connection to the device API alive and mirrors it onto a unit tree through a data bus.
 * Start loops until cancelled: it waits for the connect stream to report true, marks the root
 * CONNECTED, creates the device, and then runs a connect watcher, an event reader and a two-second
 * state poll side by side until one of them ends or fails. Either outcome counts as a lost
 * connection: the attempt's token is cancelled, the root is marked DISCONNECTED unless the caller
 * cancelled, and the loop retries after two seconds. An HTTP 401 or 404 response ends the retry
 * loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.solderel.module.utils;
using dralaria.driver.solderel.module.interfaces;
using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.api.models;
using dralaria.driver.solderel.module.units;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.driver.solderel.module.consts;
using StateExtension = dralaria.driver.solderel.module.utils.StateExtension;

namespace dralaria.driver.solderel.module.services;

public sealed class Session : ISession
{
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;

    /// <summary>
    /// Device API supplied through the constructor; Dispose releases it.
    /// </summary>
    public IIDCubeApi Api
    {
        get;
        private set;
    }

    public Session(ILogger<Session> logger, IIDCubeApi solderelApi, IStringLocalizer<SoldeRelDriver> localizer)
    {
        Api = solderelApi;
        _logger = logger;
        _localizer = localizer;
    }

    public async ValueTask Start(IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        // A separate source lets catchHttpError end the retry loop without cancelling the caller's
        // token.
        using var globalCts = CancellationTokenSource.CreateLinkedTokenSource(token);

        while (!globalCts.Token.IsCancellationRequested)
        {
            // Per-attempt source; cancelling it stops the three background loops of this attempt.
            using var localCts = CancellationTokenSource.CreateLinkedTokenSource(globalCts.Token);
            try
            {
                var settings = root.GetConnectionSettigs();
                await processConnect(settings, token);
                
                await setConnected(root, bus, token);
                await Api.CreateDevice(settings, token);

                // Both APIs are disposed as control leaves the try block.
                using var statesApi = Api.GetStateApi(token);
                using var eventsApi = Api.GetEventApi(token);

                var deviceTask = processDisconnect(settings, localCts.Token);
                var eventsTask = processEvents(root, eventsApi, bus, localCts.Token);
                var statesTask = processStates(root, statesApi, bus, localCts.Token);
                
                // The outer await yields whichever task finished first, and the inner await
                // rethrows its exception if it faulted, so an HTTP failure reaches the HTTP catch.
                // A normal finish falls through to the throw, which the general catch treats as a
                // lost connection.
                await await Task.WhenAny(eventsTask, statesTask, deviceTask);
                throw new InvalidOperationException("Connection stream ended");
            }
            catch (HttpRequestException ex)
            {
               await catchHttpError(ex, root, bus, globalCts, localCts, token);
            }
            catch (Exception ex)
            {
                await catchError(ex, root, bus, localCts, token);
            }

            // Makes sure this attempt's loops are stopped before the next attempt starts new ones.
            localCts.Cancel();
        }

        _logger.LogError(Driver.LogId, "Token canceled", Array.Empty<object>());
    }

    /// <summary>
    /// Skips false values from the connect stream and returns at the first true, so Start waits
    /// here until the API reports a connection.
    /// </summary>
    private async Task processConnect(ConnectionSettings settings, CancellationToken token)
    {
        await foreach (var _isConnected in Api.Connect(settings, token))
        {
            if (!_isConnected)
            {
                continue;
            }

            break;
        }
    }

    /// <summary>
    /// Opens a second connect stream and drains it without reading the values; it finishes only
    /// when that stream ends or throws, and Start then treats the connection as lost.
    /// </summary>
    private async Task processDisconnect(ConnectionSettings settings, CancellationToken token)
    {
        await foreach (var _isConnected in Api.Connect(settings, token))
        { }
    }

    private async Task processStates(IUnit root, IStateApi api, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "States process is started", Array.Empty<object>());
        // The query is deferred, so the branch list is read again from the root on every polling
        // round.
        var branches = root.GetChildren().Where(x => x is BranchUnit).Cast<BranchUnit>();
        while (!token.IsCancellationRequested)
        {
            foreach (var branch in branches)
            {
                // For each branch, controller, IO and door status are queried one after another
                // and their nodes are applied together.
                var controllersResult = await api.GetControllerStatus(branch.ApiId, token);
                var iosResult = await api.GetIOStatus(branch.ApiId, token);
                var doorsResult = await api.GetDoorStatus(branch.ApiId, token);
                
                var nodes = controllersResult.Result.Concat(iosResult.Result).Concat(doorsResult.Result);
                foreach (var node in nodes)
                {
                    await setState(branch, node, bus, token);
                }
            }
            // A cancelled token makes this delay throw, which ends the polling task.
            await Task.Delay(2000, token);
        }
    }

    private async Task processEvents(IUnit root, IEventApi api, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "Events process is started", Array.Empty<object>());
        await foreach (var soldeRelEvent in api.GetEvents(root, token))
        {
            _logger.LogTrace(Driver.LogId, "SoldeRel event: {0}", new object[] { soldeRelEvent });

            var eventDetails = new List<string>();
            if (!string.IsNullOrWhiteSpace(soldeRelEvent.Who))
            {
                // With What "Opened", Who "A" and Where "D1", the text becomes "Opened. who: A,
                // where: D1", using localized labels.
                eventDetails.Add($"{_localizer["who"]}: {soldeRelEvent.Who}");
            }

            if (!string.IsNullOrWhiteSpace(soldeRelEvent.Where))
            {
                eventDetails.Add($"{_localizer["where"]}: {soldeRelEvent.Where}");
            }

            // The event goes to the unit whose type and API name match the event's Where field, or
            // to the root if none matches.
            var node = root.GetNode(_ => _ is IBaseUnit unit && _.InternalType == soldeRelEvent.InternalType && unit.ApiName == soldeRelEvent.Where);
            var @event = (node ?? root).CreateSysInfoEvent(_localizer, $"{soldeRelEvent.What}. {string.Join(", ", eventDetails)}", soldeRelEvent.When);
            await bus.Write(@event, token);
        }
    }

    private async Task setConnected(IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        await StateExtension.UnsetState(root, bus, _localizer, "DISCONNECTED", token);
        await StateExtension.SetState(root, bus, _localizer, "CONNECTED", token);
    }

    /// <summary>
    /// New states are written only when UnsetState reports true for CONNECTED, so repeated failures
    /// while already disconnected do not reset child states again.
    /// </summary>
    private async Task setDisconnected(IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        if (await StateExtension.UnsetState(root, bus, _localizer, "CONNECTED", token))
        {
            await StateExtension.SetState(root, bus, _localizer, "DISCONNECTED", token);
            await StateExtension.SetInitChildStates(root, bus, _localizer, token);
        }
    }

    private async Task setState(BranchUnit branch, INode node, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        // Nodes that match no child of the branch by type and Head.Id are ignored.
        var unit = branch.GetChildren().Cast<BaseUnit>().FirstOrDefault(_ => _.InternalType == node.InternalType && _.ApiId == node.Head.Id);
        if (unit == null)
        {
            return;
        }

        // An access point with a reader in DISCONNECTED state keeps its current states.
        if (unit is IAccessPoint && unit.GetChildren().Any(_ => _ is ReaderUnit reader && reader.IsActiveStates(new[] { "DISCONNECTED" })))
        {
            return;
        }

        var hasNewState = false;
        foreach (var state in node.States)
        {
            // The non-short-circuit |= applies every state even after one has already returned
            // true.
            hasNewState |= await StateExtension.SetState(unit, bus, _localizer, state, token);
        }

        if (hasNewState && unit is ControllerUnit controller)
        {
            // A controller whose states changed also has states set on other units of its branch.
            await controller.EmulateUnitStates(branch, bus, _localizer, token);
        }
    }

    private async Task catchHttpError(HttpRequestException ex, IUnit root, IDataBus<IIxrarenModel> bus, CancellationTokenSource globalCts, CancellationTokenSource localCts, CancellationToken token)
    {
        // An unauthorized or not-found response writes an error event and stops all further
        // attempts; every HTTP error then takes the common error path.
        if (ex.StatusCode.HasValue && ex.StatusCode.HasValue && ex.StatusCode.Value is HttpStatusCode.Unauthorized or HttpStatusCode.NotFound)
        {
            await bus.Write(root.CreateErrorEvent(_localizer, $"{_localizer.GetConnectionError()}: {_localizer.GetLocalizedHttpError((int)ex.StatusCode.Value)}"), token);
            globalCts.Cancel();
        }

        await catchError(ex, root, bus, localCts, token);
    }
    
    private async Task catchError(Exception ex, IUnit root, IDataBus<IIxrarenModel> bus, CancellationTokenSource cts, CancellationToken token)
    {
        _logger.LogError(Driver.LogId, "Connection lost: {0}", new object[] { ex });
        cts.Cancel();

        // A cancelled session has been stopped or replaced by a new one, whose states it must not
        // clear.
        if (!token.IsCancellationRequested)
        {
            await setDisconnected(root, bus, token);
        }
        // This pause is not tied to any token, so it runs in full even after cancellation.
        await Task.Delay(2000);
    }

    public void Dispose()
    {
        Api?.Dispose();
    }
}
