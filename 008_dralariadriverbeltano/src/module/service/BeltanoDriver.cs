/*
 * Connects a Beltano access-control server to the driver framework. It builds the unit tree from
 * server objects, dispatches unit actions to keyed handlers, and runs a reconnecting loop that
 * turns streamed events and states into data-bus writes. PostInitialize marks every node unknown,
 * migrates the repository and installs the API on the root. It then repeats this cycle: connect,
 * optionally sync controller clocks, announce the connection, start reading, mark grouping units
 * OK and consume the stream. A failure reports a disconnection once and retries after the
 * configured delay, while cancellation ends the loop. A settings change on the root cancels the
 * loop and starts PostInitialize again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using dralaria.driver.beltano.handlers;
using dralaria.driver.beltano.models;
using dralaria.driver.beltano.module.api;
using dralaria.driver.beltano.module.consts;
using dralaria.driver.beltano.module.extensions;
using dralaria.driver.beltano.module.repository;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.@extension;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using MediatR;

namespace dralaria.driver.beltano.module.service;

/// <summary>
/// The overrides below plug Beltano-specific behaviour into the Driver base bound to IBeltanoApi;
/// the service provider is used to resolve the API and keyed action handlers at run time.
/// </summary>
public class BeltanoDriver : Driver<IBeltanoApi>
{
    private readonly IServiceProvider _provider;
    private readonly IBeltanoRepository _repository;
    private readonly IOptions<BeltanoOptions> _options;

    
    public override string Brand => "Beltano";

    public override string Model => "Beltano";

    public override string Version => "1.0.0";

    public override string AsmName => "dralaria.driver.beltano";

    public override string ServiceOwner => "AX_BELTANO";

    public BeltanoDriver(
        ILogger<BeltanoDriver> logger, 
        IMediator mediator, 
        IStringLocalizer<BeltanoDriver> stringLocalizer, 
        IServiceProvider provider, 
        IBeltanoRepository repository, 
        IOptions<BeltanoOptions> options) : base(logger, mediator, stringLocalizer)
    {
        _provider = provider;
        _repository = repository;
        _options = options;
    }

    /// <summary>
    /// Streams (parent uid, unit) pairs. Parents are looked up in root with GetUnitById, so an
    /// object whose parent isn't found there at that moment is logged and skipped instead of
    /// failing the whole download.
    /// </summary>
    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
        RootNode<IBeltanoApi> root, 
        IUnit unit,
        [System.Runtime.CompilerServices.EnumeratorCancellation]
        CancellationToken token)
    {
        // Throws before anything is yielded when no API object is attached to the root.
        var api = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.PluginApiObjectReferenceNotSet);
   
        // The root itself comes first, keyed by an empty parent uid.
        yield return (string.Empty, root);


        await foreach ((BeltanoId? parentId, BeltanoObjectBase beltanoObject) in api.GetBeltanoObjects(token))
        {
            var parentNodeId = string.Empty;

            // Objects without a parent id are attached directly under the root.
            if (parentId is null)
            {
                parentNodeId = root.Uid;
            }
            else
            {
                var parentUnit = root.GetUnitById(parentId);
            
                if (parentUnit is not null)
                {
                    parentNodeId = parentUnit.Uid;
                }
                else
                {
                    Logger.LogWarning(BeltanoConsts.LogId, $"BeltanoObject with Id = {beltanoObject.Id} must have parent unit. Skipped");
                    continue;
                }
            }
            // The child is built from the object's internal type, its localized name and its
            // serialized settings.
            var child = await ConstructUnit(parentNodeId, beltanoObject.InternalType, beltanoObject.GetName(Localizer), beltanoObject.ToSettings(), root);
            yield return (parentNodeId, child);
        }
    }

    /// <summary>
    /// Rebuilds the domain object from the unit, runs the handler registered for its class, writes
    /// any resulting states and returns the handler's message. Any failure in creation, handler
    /// lookup, handling or a null message is logged and returned as an error event instead of
    /// propagating.
    /// </summary>
    protected override async Task<IMessage> PerformAction(
        RootNode<IBeltanoApi> node, 
        IUnit unit, 
        IAction action,
        CancellationToken token)
    {
        try
        {
            var obj = BeltanoObjectBase.Create(unit);
            var className = obj.GetType().Name;

            // Handlers are resolved by the concrete class name of the object built from the unit,
            // so renaming a BeltanoObject class removes its action handler.
            var handler = _provider.GetKeyedService<IRusgardActionHandler>(className) 
                          ?? throw new InvalidOperationException($"Not implemented action {action.Id} for InternalType = {unit.InternalType}");
            var actionResult = await handler.Handle(node, unit, obj, action, token);

            if (actionResult.States is not null)
            {
                // Written with CancellationToken.None so the states still reach the bus if the
                // action's token is cancelled.
                await node.DataBus.Write(actionResult.States, CancellationToken.None);
            }

            return actionResult.Message ?? throw new InvalidOperationException("ActionResult.Message cannot be null");
        }
        catch (Exception e)
        {
            Logger.LogTrace(BeltanoConsts.LogId, e, e.Message);
            // The action name is localized by its lower-cased id, so an action id of "OPEN" looks
            // up the key "open".
            string errorMsg = $"{Localizer["exception_action"]} \"{Localizer[action.Id.ToLower()]}\" : {e.Message}";

            return node.CreateErrorEvent(Localizer, errorMsg);
        }
    }

    /// <summary>
    /// Runs for the lifetime of the given token; each pass of the loop is one connection attempt,
    /// and the stream read inside it blocks until the server stream ends or fails.
    /// </summary>
    protected override async ValueTask PostInitialize(
        RootNode<IBeltanoApi> root,
        CancellationToken token)
    {
        Logger.LogInformation(BeltanoConsts.LogId, "(PostInitialize). PostInitialize is started");
        
        // Every node shows STATE_UNKNOWN until a connection succeeds and real states arrive.
        await setUnknownStates(root, token);
        await _repository.Migrate(token);
        var api = _provider.GetService<IBeltanoApi>() ?? throw new CoreException("Services aren't initialized", CoreError.PluginApiObjectReferenceNotSet);
        
        await root.SetupApi(api);
        Logger.LogInformation(BeltanoConsts.LogId, "(PostInitialize). Api is initialized");

        var hostname = root.Settings.Get("param_server_address", string.Empty);
        var login = root.Settings.Get("param_login", string.Empty);
        var password = root.Settings.Get("param_password", string.Empty);
        // The setting is cast unchecked to ushort, so 0 stays 0 and a value such as 70000 becomes
        // 4464.
        var port = (ushort)root.Settings.Get("param_port", 0);
        bool checkCertificate = root.Settings.Get("param_check_certificate", false);
            
        var connection = new BeltanoConnection(hostname, port, login, password, checkCertificate);
        Logger.LogInformation(BeltanoConsts.LogId, "(PostInitialize). Credentials received");
        
        while (!token.IsCancellationRequested)
        {
            try
            {
                // The server list is rebuilt on every attempt, so servers present in the tree at
                // reconnect time are the ones whose states are read.
                var servers = root.GetNodes(n => n.InternalType == "AX_BELTANO_SERVER")
                    .Select(n => (BeltanoObjectServer)BeltanoObjectBase.Create(n)).ToArray();

                var versionOfBeltano = await api.SetEstablishConnectionWithServer(connection, token);
                Logger.LogInformation(BeltanoConsts.LogId, $"(PostInitialize). Connection established. Version of BeltaNo soft = {versionOfBeltano}");
                
                // Because this sits inside the loop, clocks are synchronized on every reconnect,
                // not only the first one, and only for units whose object is a controller.
                if (root.Settings.Get("param_sync_time_on_start", false)) {
                    foreach (IUnit unit in root.GetNodes())
                    {
                        if (BeltanoObjectBase.Create(unit) is BeltanoObjectControllerBase controller)
                        {
                            await api.CallControllerCommand(controller.Id.ToUuid(), BeltanoControllerCommands.SynchronizeTime, token);
                            Logger.LogInformation(BeltanoConsts.LogId, $"(PostInitialize). Syncronized time for controller");
                        }
                    }
                }

                IEvent connectionEstablishedEvent = root.CreateSysInfoEvent(Localizer,
                        $"{Localizer["text_connected_to_server"]}. {Localizer["text_version"]}: {versionOfBeltano}");

                await root.DataBus.Write(connectionEstablishedEvent, CancellationToken.None);
                
                // Event and state reading are started before the grouping units are marked OK, so
                // the stream below already carries both kinds of item.
                await api.StartReadEvents(token);
                await api.StartReadStates(servers, token);
                // Only the listed container types get a fixed STATE_OK; every other unit keeps
                // STATE_UNKNOWN until a streamed state replaces it.
                await setConnectedStates(root, token);
                
                // Exceptions delivered as stream items are rethrown so they take the same
                // reconnect path as thrown ones; unrecognized items are ignored.
                await foreach (var o in api.ReadServerStream(token))
                {
                    switch (o)
                    {
                        case BeltanoEvent evt:
                            await processEvent(root, evt, token);
                            break;
                        case BeltanoState state:
                            await processState(root, state, token);
                            break;
                        case Exception exception:
                            throw exception;
                        default:
                            continue;
                    }
                }
            }
            catch (Exception e)
            {
                // A cancelled loop is being replaced (settings changed, configuration downloaded) or
                // stopped: the connection is not lost, so no disconnection is reported.
                if (token.IsCancellationRequested)
                    break;

                Logger.LogError(BeltanoConsts.LogId, e.Message, e);

                // Only the root's first active state is checked, so repeated failures while
                // already disconnected write no duplicate state or error event.
                if (root.ListCurrentStates.StatesCollection.First(st =>
                        st.IsActive).State != "STATE_DISCONNECTED")
                {
                    var disconnectedState = BeltanoState.Create(root, "STATE_DISCONNECTED");
                    var setState = root.SetState(disconnectedState, Localizer);
                    await root.DataBus.Write(setState, CancellationToken.None);

                    var connectionErrorEvent = root.CreateConnectionErrorEvent(Localizer);
                    await root.DataBus.Write(connectionErrorEvent, CancellationToken.None);
                }
            }

            // Reached after a handled failure or when the stream ends normally; the loop then
            // reconnects with the same connection settings.
            await Task.Delay(_options.Value.ReconnectDelayMs);
        }
    }

    /// <summary>
    /// Covers every node returned by GetNodes, and each state is written with
    /// CancellationToken.None so the reset isn't lost on cancellation.
    /// </summary>
    private async Task setUnknownStates(RootNode<IBeltanoApi> root, CancellationToken token)
    {
        foreach (var node in root.GetNodes())
        {
            var unknownState = BeltanoState.Create(node, "STATE_UNKNOWN");
            var state = node.SetState(unknownState, Localizer);
            await root.DataBus.Write(state, CancellationToken.None);                
        }            
    }

    /// <summary>
    /// Marks the container-like unit types online once the connection and readers are up; these
    /// types presumably get no states of their own from the server stream.
    /// </summary>
    private async Task setConnectedStates(RootNode<IBeltanoApi> root, CancellationToken token)
    {
        var manualStates = new[]
        {
            "AX_BELTANO",                                      // – система BeltaNo
            "AX_BELTANO_NET",                                  // – контроллер BeltaNo Net
            "AX_BELTANO_SERVER",                               // – сервер BeltaNo
            "AX_BELTANO_LAN_CONVERTERS_GROUP",                 // – группа конвертеров
            "AX_BELTANO_VIRTUAL_CONTROLLERS_GROUP",            // – группа виртуальных контроллеров
            "AX_BELTANO_LAN_CONTROLLERS_GROUP",                // – группа LAN контроллеров
            "AX_BELTANO_FACETERMINALS_GROUP",                  // – группа терминалов распознавания лиц
            "AX_BELTANO_KEYS_GROUP",
        };
        
        foreach (IUnit unit in root.GetNodes(n => manualStates.Contains(n.InternalType)))
        {
            var onlineState = BeltanoState.Create(unit, "STATE_OK");
            var state = unit.SetState(onlineState, Localizer);
            await root.DataBus.Write(state, CancellationToken.None);                
        }
    }

    private async Task setDisconnectedStates(RootNode<IBeltanoApi> root, CancellationToken token)
    {
        foreach (IUnit unit in root.GetNodes())
        {
            var offlineState = BeltanoState.Create(unit, "STATE_UNKNOWN");
            var state = unit.SetState(offlineState, Localizer);
            await root.DataBus.Write(state, CancellationToken.None);
        }        
    }

    /// <summary>
    /// Links the event to a person when the Beltano employee id maps to a stored person uid; a
    /// missing id or a blank uid leaves the event unlinked.
    /// </summary>
    private async Task processEvent(RootNode<IBeltanoApi> root, BeltanoEvent beltanoEvent, CancellationToken token)
    {
        string? personUid = null;
        
        if (beltanoEvent.EmployeeId is not null)
        {
            personUid = await _repository.PersonsRepository.GetPersonUidByBeltanoPersonId(beltanoEvent.EmployeeId, token);
        }
        
        var evt = root.CreateEvent(beltanoEvent, Localizer);

        if (!string.IsNullOrWhiteSpace(personUid))
        {
            evt.SetPersonUid(personUid);
        }

        await root.DataBus.Write(evt, CancellationToken.None);
    }

    /// <summary>
    /// Writes a streamed state only if it differs from the state reconstructed from the unit's
    /// current data. An unchanged repeat of the same state is dropped, and states for units not in
    /// the tree are ignored.
    /// </summary>
    private async Task processState(RootNode<IBeltanoApi> root, BeltanoState actualState, CancellationToken token)
    {
        var unit = root.GetUnitById(actualState.OwnerId);
    
        if (unit is null)
        {
            return;
        }
        
        var currentState = BeltanoState.Create(unit);
        if (!actualState.Equals(currentState))
        {
            var state = unit.SetState(actualState, Localizer);
            await root.DataBus.Write(state, CancellationToken.None);
        }
    }

    /// <summary>
    /// Only changes to the root's own settings restart the connection; changes on child units are
    /// accepted without further action here.
    /// </summary>
    protected override Task UpdateSettings(RootNode<IBeltanoApi> root, IUnit node, ISettings settings, IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
    {
        if (ReferenceEquals(root, node))
        {
            // Переподключение с базовыми данными
            root.CancelTask();

            // PostInitialize is not awaited, so the new connection loop keeps running after this
            // method returns its completed task.
            PostInitialize(root, root.TokenSource.Token);
        }

        return Task.CompletedTask;
    }
}
