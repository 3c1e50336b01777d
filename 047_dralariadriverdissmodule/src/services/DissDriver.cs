/*
 * Adapts a device API to the driver framework. Configuration is downloaded as a tree of units, and
 * action ids are turned into API calls whose results come back as localized events. After
 * initialization, a supervising loop keeps a state-polling task and an event-reading task running,
 * and both share the same API instance. DownloadConfiguration and PerformAction read the API from
 * root.DeviceLogic and throw InvalidState when it is null. Changing connection settings on the
 * root node cancels the root task and calls PostInitialize again.
 */
using dralaria.driver.diss.module.api.interfaces;
using dralaria.driver.diss.module.consts;
using dralaria.driver.diss.module.extensions;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;

using MediatR;

using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

using System.Runtime.CompilerServices;

namespace dralaria.driver.diss.module.services;

internal class DissDriver(
    ILogger<DissDriver> logger,
    IMediator mediator,
    IStringLocalizer<DissDriver> localizer,
    IDissApiFactory apiFactory) : Driver<IDissApi>(logger, mediator, localizer)
{
    /// <summary>
    /// Used only in PostInitialize, which builds a new API from the current connection settings
    /// each time it runs.
    /// </summary>
    private readonly IDissApiFactory _apiFactory = apiFactory;

    public override string Brand => DriverConst.BRAND;
    public override string Model => DriverConst.MODEL;
    public override string Version => DriverConst.VERSION;
    public override string AsmName => DriverConst.ASM;
    public override string ServiceOwner => DriverTypes.ROOT;

    #region Driver
    /// <summary>
    /// The root is yielded first with an empty parent id, then each top-level unit from the API
    /// with root.Uid as its parent. Nested devices are attached by createUnit as children and are
    /// not yielded separately.
    /// </summary>
    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<IDissApi> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        // Because this is an async iterator, the null check throws on the first MoveNextAsync,
        // before the root is yielded.
        var api = root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.InvalidState);

        yield return (string.Empty, root);

        await foreach (var internalUnit in api.DownloadConfiguration(token))
        {
            var childUnit = await createUnit(root, internalUnit);
            yield return (root.Uid, childUnit);
        }
    }

    /// <summary>
    /// Builds depth-first: this unit is constructed first, and each device is then built with it as
    /// the parent and added through AddChild. For example, an internal unit holding two devices
    /// returns one unit with two children, each carrying its own children.
    /// </summary>
    private async Task<IUnit> createUnit(IUnit parent, models.InternalUnit internalUnit)
    {
        var unit = await ConstructUnit(parent.Uid, internalUnit.Type, internalUnit.Name, internalUnit.Properties.ToDictionary(), parent);

        foreach (var device in internalUnit.Devices)
        {
            var childUnit = await createUnit(unit, device);
            unit.AddChild(childUnit);
        }

        return unit;
    }


    protected override async Task<IMessage> PerformAction(RootNode<IDissApi> root, IUnit unit, IAction action, CancellationToken token)
    {
        Logger.LogDebug(DriverConst.LOG_ID, "Start command {action} at unit {name}", action.Id, unit.Name);

        var api = root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.InvalidState);
        var unitId = unit.GetUnitId();

        // The lowercased action id is the localization key, and its text is passed into both the
        // success and the failure messages.
        var actionLocalization = Localizer[action.Id.ToLower()];

        try
        {
            // Five action ids map onto two API calls. An unknown id throws inside the try, so the
            // caller gets an error event instead of an exception.
            var task = action.Id switch
            {
                DriverActions.SET_SECURE_ACCESS_MODE => api.SetAccessMode(unitId, DriverActions.SECURE_MODE, token),
                DriverActions.SET_LOCK_ACCESS_MODE => api.SetAccessMode(unitId, DriverActions.LOCK_MODE, token),
                DriverActions.SET_UNLOCK_ACCESS_MODE => api.SetAccessMode(unitId, DriverActions.UNLOCK_MODE, token),
                DriverActions.UNLOCK_DOOR_ONCE => api.LockUnlockDoor(unitId, DriverActions.UNLOCK_METHOD, token),
                DriverActions.LOCK_DOOR => api.LockUnlockDoor(unitId, DriverActions.LOCK_METHOD, token),

                _ => throw new CoreException("Invalid command", CoreError.UnknownCommand)
            };

            var res = await task;

            // A result with IsSuccess false becomes an error event that carries res.Message.
            // Otherwise a system-info event reports completion.
            return res.IsSuccess
                ? unit.CreateSysInfoEvent(Localizer, Localizer[DriverEvents.ACTION_COMPLETED, actionLocalization])
                : unit.CreateErrorEvent(Localizer, Localizer[DriverEvents.ACTION_FAILED, actionLocalization, res.Message]);
        }
        catch (Exception er)
        {
            // Every exception, including cancellation of the API call, is logged and turned into
            // an error event, so PerformAction does not throw after DeviceLogic is checked.
            Logger.LogError(DriverConst.LOG_ID, er, "An error occurred during command processing");
            return unit.CreateErrorEvent(Localizer, Localizer[DriverEvents.ACTION_FAILED, actionLocalization, er.Message]);
        }
    }
    #endregion

    #region PostInitialize
    /// <summary>
    /// Both task fields start as Task.CompletedTask, so the first pass starts both loops. After
    /// that, each pass restarts only the task that has finished.
    /// </summary>
    protected async override ValueTask PostInitialize(RootNode<IDissApi> root, CancellationToken token)
    {
        await root.SetInitialStates(Localizer, token);

        var cSettings = root.GetConnectionSettings();

        Logger.LogDebug(DriverConst.LOG_ID, "Start: Initialize {0} {1} at {2}:{3}", Brand, Model, cSettings.Ip, cSettings.Port);

        using var api = _apiFactory.CreateApi(cSettings);

        await root.SetupApi(api);

        var mainLoopTask = Task.CompletedTask;
        var eventsTask = Task.CompletedTask;

        while (true)
        {
            token.ThrowIfCancellationRequested();

            try
            {
                if (mainLoopTask.IsCompleted)
                    mainLoopTask = Task.Run(() => pollStates(root, api, token), token);

                if (eventsTask.IsCompleted)
                    eventsTask = Task.Run(() => processEvents(root, api, token, Localizer), token);

                // WhenAny completes when either task ends and does not rethrow that task's
                // exception. The failed loop is restarted on the next pass after the delay.
                await Task.WhenAny(eventsTask, mainLoopTask);
            }
            catch (OperationCanceledException cex)
            {
                Logger.LogTrace(DriverConst.LOG_ID, cex, "Token cancelled");
            }
            catch (Exception er)
            {
                Logger.LogError(DriverConst.LOG_ID, er, "Error occured");

                await root.SetState(Localizer, DriverStates.DISCONNECTED, token);
            }

            // This delay is outside the try. Once the token is cancelled it throws
            // OperationCanceledException, which ends the loop and disposes the API through the
            // using declaration.
            await Task.Delay(2000, token);
        }
    }

    /// <summary>
    /// Every 2 seconds the states are read. On success the root is marked CONNECTED and the states
    /// are pushed to the units. Any exception in the try, cancellation included, is logged and the
    /// root is marked DISCONNECTED, and the loop continues. Only the checks outside the try end it.
    /// </summary>
    private async Task pollStates(RootNode<IDissApi> root, IDissApi api, CancellationToken token)
    {
        while (true)
        {
            token.ThrowIfCancellationRequested();

            try
            {
                var states = await api.GetStates(token);

                await root.SetState(Localizer, DriverStates.CONNECTED, token);

                await UpdateAllUnitsStates(root, states, token);
            }
            catch (Exception er)
            {
                Logger.LogError(DriverConst.LOG_ID, er, "An error occurred during status monitoring");
                await root.SetState(Localizer, DriverStates.DISCONNECTED, token);
            }

            await Task.Delay(2000, token);
        }
    }

    /// <summary>
    /// The root receives the states before its children, and every unit gets the same full states
    /// collection along with the root's DataBus.
    /// </summary>
    private async Task UpdateAllUnitsStates(RootNode<IDissApi> root, IEnumerable<models.InternalState> states, CancellationToken token)
    {
        await root.SetStates(root.DataBus, Localizer, states, token);

        foreach (var unit in root.GetChildren())
            await unit.SetStates(root.DataBus, Localizer, states, token);
    }

    /// <summary>
    /// When the event stream ends or throws, the loop logs any error, waits 2 seconds and opens the
    /// stream again. The localizer parameter is used only for event names.
    /// </summary>
    private async Task processEvents(RootNode<IDissApi> root, IDissApi api, CancellationToken token, IStringLocalizer localizer)
    {
        while (true)
        {
            token.ThrowIfCancellationRequested();

            try
            {
                await foreach (var response in api.GetEvents(token))
                {
                    foreach (var internalEvent in response.ToInternalEvents())
                    {
                        // Events are matched to units by the unit id from GetUnitId;
                        // events whose unit is not in the tree are logged and dropped.
                        var unit = root.GetNode(u => u.GetUnitId() == internalEvent.AccessUnit);
                        if (unit == null)
                        {
                            Logger.LogWarning(DriverConst.LOG_ID, "Event of non-existent unit. Event ID: {1} Event description: {2}", internalEvent.Id, internalEvent.Description);
                            continue;
                        }

                        // The event name is looked up in the localizer by its internal name, while
                        // the description and time are passed through as received.
                        var rawEvent = unit.CreateEvent(
                            internalEvent.Id,
                            localizer[internalEvent.Name],
                            internalEvent.Description,
                            internalEvent.Time);

                        // All events are written to the root's DataBus, whichever unit they belong
                        // to.
                        await root.DataBus.Write(rawEvent, token);
                    }
                }
            }
            catch (Exception er)
            {
                Logger.LogError(DriverConst.LOG_ID, er, "An error occurred during event processing");
            }

            await Task.Delay(2000, token);
        }
    }
    #endregion

    /// <summary>
    /// A reconnect happens only when the edited node is the root and a changed key is IP, port,
    /// login, password or DB name. Other changes, and any change to a child node, are ignored. The
    /// method always returns a completed task at once.
    /// </summary>
    protected override Task UpdateSettings(RootNode<IDissApi> root, IUnit node, ISettings settings, IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
    {
        if (root.Uid == node.Uid && changes.Keys.Any(x => x == DriverProperties.IP_ADDRESS
            || x == DriverProperties.PORT
            || x == DriverProperties.LOGIN
            || x == DriverProperties.PASSWORD
            || x == DriverProperties.DB_NAME))
        {
            root.CancelTask();
            PostInitialize(root.Uid, root.Token);
        }

        return Task.CompletedTask;
    }
}
