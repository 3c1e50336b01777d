/*
 * Drives one device root node: it connects an API object to the node, then keeps it in sync
 * through three concurrent workers. One worker polls states, one consumes pushed change events
 * from a TCP event transport, and one runs queued actions over a fresh TCP command connection each
 * time. PostInitialize holds a one-permit semaphore and, after any worker failure, reports the
 * disconnect, waits 15 seconds and builds a new API. PerformAction only validates and queues
 * commands, or handles alarm acknowledgement itself, while processActions later executes them.
 * DownloadConfiguration streams the root and then the configured units, which are built through
 * this class's IUnitConstructor implementation.
 */
using System.Net;
using System.Runtime.CompilerServices;
using dralaria.driver.punktir_a.module.api;
using dralaria.driver.punktir_a.module.api.interfaces;
using dralaria.driver.punktir_a.module.consts;
using dralaria.driver.punktir_a.module.models;
using dralaria.driver.punktir_a.module.models.extensions;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.service;
using dralaria.lib.driver.transport;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.punktir_a.module.services;

internal class PunktirADriver : Driver<IPunktirAApi>, IUnitConstructor
{
    /// <summary>
    /// Produces the event transport that createApi hands to the API; it delivers lists of
    /// SystemChanged.
    /// </summary>
    private readonly ITransportFactory<ITransport<List<SystemChanged>>> _transportFactory;
    /// <summary>
    /// Produces a new blocking string transport for every action that processActions executes.
    /// </summary>
    private readonly ITransportFactory<IBlockingTransport<string>> _commandTransportFactory;
    /// <summary>
    /// Kept so createApi can give each newly built API its own logger.
    /// </summary>
    private readonly ILoggerFactory _loggerFactory;

    public PunktirADriver(ILoggerFactory loggerFactory,
        IMediator mediator, IStringLocalizer<PunktirADriver> stringLocalizer,
        ITransportFactory<ITransport<List<SystemChanged>>> transportFactory,
        ITransportFactory<IBlockingTransport<string>> commandTransportFactory) : base(
        loggerFactory.CreateLogger<PunktirADriver>(), mediator, stringLocalizer)
    {
        _loggerFactory = loggerFactory;
        _transportFactory = transportFactory;
        _commandTransportFactory = commandTransportFactory;
    }

    /// <summary>
    /// Fixed identity values that the base Driver reads; they do not depend on configuration.
    /// </summary>
    public override string Brand => "Avgit";

    public override string Model => "Punktir-A";

    public override string Version => "1.0.0";

    public override string ServiceOwner => "AX_PUNKTIR_A_ROOT";

    public override string AsmName => "dralaria.driver.punktir_a";


    #region implement IInitializeableDriver

    /// <summary>
    /// One permit means a second PostInitialize call blocks on WaitAsync until the running one
    /// leaves its loop and releases the semaphore in finally.
    /// </summary>
    private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

    protected override async ValueTask PostInitialize(RootNode<IPunktirAApi> root, CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        try
        {
            // Initial states are set once per PostInitialize call, not again on every reconnect.
            await root.SetInitialStates(Localizer, root, token);
            Logger.LogInformation(Constants.LogID, "Trying to connect to {url}", root.GetUrl());
            while (true)
            {
                try
                {
                    // Checked at the top of each attempt so a cancelled token leaves through the
                    // filtered catch below instead of starting another connection.
                    token.ThrowIfCancellationRequested();
                    var api = await createApi(root, token);
                    await root.SetupApi(api);
                    // The linked source lets this loop stop the sibling workers after one of them
                    // ends, without cancelling the caller's token.
                    using var linkedTokenSource =
                        CancellationTokenSource.CreateLinkedTokenSource(token);

                    var cancellationToken = linkedTokenSource.Token;

                    var tasks = new List<Task>
                    {
                        processStates(root, cancellationToken),
                        processActions(root, cancellationToken),
                        processEvents(root, cancellationToken)
                    };

                    // Returns as soon as any worker ends, for example when processEvents throws on
                    // a disconnect.
                    var result = await Task.WhenAny(tasks);
                    linkedTokenSource.Cancel();
                    // Wrapping WhenAll in WhenAny waits for every worker to settle without
                    // rethrowing their faults. The following await then rethrows only the first
                    // finisher's exception, which sends control to a catch. If that worker
                    // completed normally, the loop simply reconnects.
                    await Task.WhenAny(Task.WhenAll(tasks));
                    await result;
                }
                catch (OperationCanceledException ex) when (token.IsCancellationRequested)
                {
                    Logger.LogInformation(Constants.LogID, ex, "Operation cancelled exception");
                    root.DeviceLogic?.Dispose();
                    return;
                }
                catch (Exception ex)
                {
                    // If the token is cancelled during the 15-second delay, the exception leaves
                    // this catch and propagates out of PostInitialize after finally runs.
                    // DeviceLogic is not disposed on that path.
                    await root.ProcessDisconnect(Logger, Localizer, ex, token);
                    await Task.Delay(TimeSpan.FromSeconds(15), token);
                }
            }
        }
        finally
        {
            _semaphore.Release();
        }
    }

    /// <summary>
    /// Disposes any previous API first, then builds an HttpClient with a 40-second timeout for the
    /// node URL and connects the event socket. A failed connect throws into PostInitialize's
    /// general catch, which schedules a retry.
    /// </summary>
    private async ValueTask<IPunktirAApi> createApi(RootNode<IPunktirAApi> root, CancellationToken token)
    {
        root.DeviceLogic?.Dispose();
        var httpClient = new HttpClient()
        {
            BaseAddress = new Uri(root.GetUrl()),
            Timeout = TimeSpan.FromSeconds(40)
        };
        var eventTransport = await _transportFactory
            .ConnectTcpSocket<List<SystemChanged>>(root.GetEventEndPoint(), PunktirAApi.GetDataConverter(Logger),
                token);
        return PunktirAApi.Construct(httpClient, _loggerFactory.CreateLogger<IPunktirAApi>(), eventTransport,
            root.GetPassword(), root.GetCode());
    }


    #region events

    /// <summary>
    /// Consumes pushed events until the stream ends or a disconnect is detected. Consecutive empty
    /// events are counted and any non-empty event resets the count. Ten empty events in a row are
    /// tolerated and the eleventh throws. The throw ends this worker and makes PostInitialize
    /// reconnect.
    /// </summary>
    private async Task processEvents(RootNode<IPunktirAApi> root, CancellationToken token)
    {
        if (root.DeviceLogic == null)
        {
            throw new CoreException("Service is not initialized", CoreError.State);
        }

        var emptyChanges = 0;
        // The node count is taken once per connection, so nodes added later are not reflected in
        // the disconnect check until a reconnect.
        var nodesCount = root.GetNodes().Count();
        await foreach (var info in root.DeviceLogic.GetEvents(token))
        {
            if (info.IsEmptyChanges())
            {
                emptyChanges++;
                if (emptyChanges > 10)
                {
                    throw new Exception("10 empty events. Service disconnected.");
                }

                continue;
            }

            emptyChanges = 0;
            if (info.IsDisconectChanges(nodesCount))
            {
                throw new Exception("Service disconnected.");
            }

            await root.SetupStates(Logger, Localizer, info, token);
        }
    }

    #endregion

    #region states

    /// <summary>
    /// Polls full states with a 5-second pause after each update. Any exception from GetStates or
    /// SetupStates ends this worker and triggers a reconnect.
    /// </summary>
    private async Task processStates(RootNode<IPunktirAApi> root, CancellationToken token)
    {
        if (root.DeviceLogic == null)
        {
            throw new CoreException("Service is not initialized", CoreError.State);
        }

        var api = root.DeviceLogic;
        while (true)
        {
            token.ThrowIfCancellationRequested();
            var states = await api.GetStates(token);
            await root.SetupStates(Logger, Localizer, states, token);

            await Task.Delay(TimeSpan.FromSeconds(5), token);
        }
    }

    #endregion


    #region Commands

    /// <summary>
    /// Stores the configuration GUID in the root settings before yielding anything. The root is
    /// yielded first with an empty parent so it comes before its children. ConstructUnits receives
    /// this instance and calls back into IUnitConstructor.Construct for each unit.
    /// </summary>
    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
        RootNode<IPunktirAApi> root,
        IUnit unit,
        [EnumeratorCancellation] CancellationToken token)
    {
        Logger.LogInformation(Constants.LogID, "Start of DownloadConfiguration");
        if (root.DeviceLogic == null)
        {
            throw new CoreException("Service is not initialized", CoreError.State);
        }

        var config = await root.DeviceLogic.GetConfiguration(Localizer, token);
        root.Settings.Set("param_config_guid", config.ConfigurationGuid);

        yield return (string.Empty, root);

        await foreach (var result in config.ConstructUnits(root, this).WithCancellation(token))
        {
            yield return result;
        }
    }


    /// <summary>
    /// Explicit interface implementation that forwards to the base ConstructUnit. It is reachable
    /// only through the IUnitConstructor reference given to ConstructUnits.
    /// </summary>
    async ValueTask<IUnit> IUnitConstructor.Construct(string parentUid, string internalType, string name,
        IDictionary<string, object> data,
        IUnit parent)
    {
        return await ConstructUnit(parentUid, internalType, name, data, parent);
    }

    /// <summary>
    /// Returns as soon as the command is queued, so "added" reports queuing rather than completion.
    /// processActions reports the real outcome later on the data bus.
    /// </summary>
    protected override async Task<IMessage> PerformAction(RootNode<IPunktirAApi> root, IUnit unit, IAction action,
        CancellationToken token)
    {
        Logger.LogInformation(Constants.LogID, "Start of PerformAction");
        Logger.LogDebug(Constants.LogID, "Perform {action_id} on {unit_uid}", action.Id, unit.Uid);
        if (root.DeviceLogic == null)
        {
            throw new CoreException("Service is not initialized", CoreError.State);
        }

        if (action.Id == "ACTION_HANDLE_ALARM")
        {
            // When HandleAlarm returns true, the unit's states and those of each direct child are
            // written, followed by an alarm-handled event. A false result only returns a
            // not-handled message and writes nothing.
            if (unit.HandleAlarm(Localizer))
            {
                await root.DataBus.Write(unit.ListCurrentStates, token);
                foreach (var child in unit.GetChildren())
                {
                    await root.DataBus.Write(child.ListCurrentStates, token);
                }

                await root.DataBus.Write(unit.CreateEvent("EVENT_ALARM_HANDLED", Localizer["EVENT_ALARM_HANDLED".ToLower()]), token);
                return unit.CreateSysInfoEvent(Localizer, Localizer["EVENT_ACTION_COMPLETED".ToLower(), Localizer["ACTION_HANDLE_ALARM".ToLower()]]);
            }

            return unit.CreateSysInfoEvent(Localizer, Localizer["EVENT_ALARM_NOT_HANDLED".ToLower()]);
        }

        // Any failure while building or queuing the command is logged and reported as an
        // unsupported action, not rethrown.
        try
        {
            var command = root.CreateCommand(unit, action.Id);
            // A group relay command is expanded into one queued action per relay; the group
            // command itself is never queued.
            if (command.IsMvaRelayGroupCommand())
            {
                await processMvaRelayGroupCommand(root, unit, command, token);
            }
            else
            {
                var punktirAction = new PunktirAction(unit, action.Id, command, DateTime.Now);
                await root.DeviceLogic.AddAction(punktirAction);
            }
            Logger.LogDebug(Constants.LogID, "Action {action_id} has been added to the queue", action.Id);
            return root.CreateSysInfoEvent(Localizer, Localizer["EVENT_ACTION_ADDED".ToLower()]);
        }
        catch (Exception ex)
        {
            Logger.LogWarning(Constants.LogID, ex.Message);
            return root.CreateSysInfoEvent(Localizer, Localizer["EVENT_NOT_SUPPORTED_ACTION".ToLower()]);
        }
    }

    /// <summary>
    /// Selects the children whose controller type matches the relay type and takes each one's first
    /// output child. For that output it queues ACTION_ON_RELAY when the group command's action is
    /// On, and ACTION_OFF_RELAY otherwise.
    /// </summary>
    private async Task processMvaRelayGroupCommand(RootNode<IPunktirAApi> root, IUnit controllerLine, PunktirCommand command,
        CancellationToken token)
    {
        var relayList =
            controllerLine.GetChildren().Where(x => x.GetControllerType() == "param_string_item_type_1");
        foreach (var relay in relayList)
        {
            var unitIo = relay.GetChildren().FirstOrDefault(x => x.InternalType == "AX_PUNKTIR_A_OUTPUT");
            var actionId = command.Action == Actions.On ? "ACTION_ON_RELAY" : "ACTION_OFF_RELAY";
            var commandRelay = root.CreateCommand(unitIo, actionId);
            var punktirAction = new PunktirAction(unitIo, actionId, commandRelay, DateTime.Now);
            await root.DeviceLogic.AddAction(punktirAction);
        }
    }

    /// <summary>
    /// Drains the action queue for the lifetime of one connection. Actions for units that are
    /// offline are dropped and an explanatory event is written for them. Every other action gets
    /// its own command connection to the base address.
    /// </summary>
    private async Task processActions(RootNode<IPunktirAApi> root, CancellationToken token)
    {
        var api = root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.State);
        var address = root.GetBaseAddress();
        // The fourth tuple element, the time the action was queued, is ignored here.
        await foreach (var (unit, actionId, command, _) in api.GetAction(token))
        {
            if (unit.IsDisconnectedUnit())
            {
                Logger.LogWarning(Constants.LogID, "Unit {unit_uid} is offline. Action {action_id} is dropped",
                    unit.Uid, actionId);
                var messageText = unit.GetEventDescription(Localizer);
                var offlineEvent = unit.CreateSysInfoEvent(Localizer, messageText);
                await root.DataBus.Write(offlineEvent, token);
                continue;
            }


            try
            {
                // Disposed at the end of each iteration, so every command uses a separate TCP
                // connection.
                await using var commandTransport = await _commandTransportFactory
                    .ConnectTcpSocket<string>(address, PunktirAApi.GetCommandConverter(Logger), token);
                // An unknown action id throws, and the catch below only logs it.
                var httpStatusCode = actionId switch
                {
                    "ACTION_ARM_SENSOR_GROUP" => await api.ArmSensorLine(command, commandTransport, token),
                    "ACTION_DISARM_SENSOR_GROUP" => await api.DisarmSensorLine(command, commandTransport,
                        token),
                    "ACTION_ARM_SENSOR" => await api.ArmSensor(command, commandTransport, token),
                    "ACTION_DISARM_SENSOR" => await api.DisarmSensor(command, commandTransport, token),
                    "ACTION_ARM_IO_MODULE_GROUP" => await api.ArmGroupOfIoModules(command, commandTransport,
                        token),
                    "ACTION_DISARM_IO_MODULE_GROUP" => await api.DisarmGroupOfIoModules(command,
                        commandTransport, token),
                    "ACTION_ARM_IO_MODULE" => await api.ArmIoModule(command, commandTransport, token),
                    "ACTION_DISARM_IO_MODULE" => await api.DisarmIoModule(command, commandTransport, token),
                    "ACTION_ON_RELAY" => await api.RelayOn(command, commandTransport, token),
                    "ACTION_OFF_RELAY" => await api.RelayOff(command, commandTransport, token),
                    "ACTION_ON_ALL_IO_MODULE_RELAY" => await api.RelayGroupOn(command, commandTransport,
                        token),
                    "ACTION_OFF_ALL_IO_MODULE_RELAY" => await api.RelayGroupOff(command, commandTransport,
                        token),
                    "ACTION_SET_AUTO_MODE" => await api.SetAutoMode(command, commandTransport, token),
                    "ACTION_SET_MANUAL_MODE" => await api.SetManualMode(command, commandTransport, token),
                    "ACTION_SET_REMOTE_CONTROL" => await api.SetRemoteControl(command, commandTransport,
                        token),
                    _ => throw new Exception()
                };
                // Only OK and Accepted count as success. Any other status writes a not-completed
                // event to the data bus.
                switch (httpStatusCode)
                {
                    case HttpStatusCode.OK:
                    case HttpStatusCode.Accepted:
                        Logger.LogDebug(Constants.LogID, "Action {action_id} completed successfully",
                            actionId);
                        break;
                    default:
                        await root.DataBus.Write(root.CreateSysInfoEvent(Localizer, Localizer["EVENT_ACTION_NOT_COMPLETED".ToLower()]), token);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Per-action failures are logged and the loop continues, so a failed command does
                // not end this worker or force a reconnect.
                Logger.LogError(Constants.LogID, ex, "Command error");
            }
        }
    }

    #endregion

    #region Settings

    /// <summary>
    /// Acts only when the changed node is the root itself and at least one change exists. Changes
    /// on other nodes, or an empty change set, are ignored.
    /// </summary>
    protected override Task UpdateSettings(RootNode<IPunktirAApi> root, IUnit node, ISettings settings,
        IDictionary<string, (object, object)> changes, CancellationToken token)
    {
        Logger.LogInformation(Constants.LogID, "Start of UpdateSettings");
        if (ReferenceEquals(node, root) && changes.Any())
        {
            root.CancelTask();
            // The restart is not awaited. It runs in the background and waits on the semaphore
            // until the previous run has released it.
            PostInitialize(root, root.Token);
        }

        return Task.FromResult(0);
    }

    #endregion

    #endregion
}
