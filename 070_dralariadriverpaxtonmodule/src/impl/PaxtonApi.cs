using dralaria.driver.paxton.module.abstraction;
using dralaria.driver.paxton.module.consts;
using dralaria.driver.paxton.module.extensions;
using dralaria.driver.paxton.module.helpers.interfaces;
using dralaria.driver.paxton.module.impl.entities;
using dralaria.driver.paxton.module.impl.repository;
using dralaria.driver.paxton.module.models.events;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;
using System.Threading;
using dralaria.primitives.extension;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.paxton.module.impl;

/// <summary>
/// Implementation of the Paxton API for device management and event handling.
/// </summary>
public class PaxtonApi : BaseApi<PaxtonApi>
{
    /// <summary>
    /// Created only in StartAsync; until then it is null, so DownloadConfiguration, UpdateSettings
    /// and ExecuteCommand depend on StartAsync having run first.
    /// </summary>
    private Server _server;
    private readonly PaxtonContext _dbContext;
    private RootNode<PaxtonApi> _root = default!;
    private readonly IUnitHelper _unitHelper;

    public PaxtonApi(Microsoft.Extensions.Logging.ILogger logger, RootNode<PaxtonApi> root,
        IStringLocalizer localizer, primitives.service.interfaces.IFactory factory, IUnitHelper helper, PaxtonContext dbContext)
        : base(logger, root, localizer, factory)
    {
        _dbContext = dbContext;
        _root = root;
        _unitHelper = helper;
    }

    /// <summary>
    /// Downloads the device configuration asynchronously, enumerating all devices.
    /// </summary>
    /// <param name="root">The root node of the device configuration.</param>
    /// <param name="mediator">The MediatR instance for handling requests.</param>
    /// <returns>An asynchronous stream of device names and configuration.</returns>
    public override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<PaxtonApi> root,
        IMediator mediator)
    {
        // SyncDevicesAsync returns the device names and units from _server.
        await foreach ((string, IUnit) device in _server.SyncDevicesAsync(root, mediator, _unitHelper))
        {
            yield return device;
        }
    }

    /// <summary>
    /// Updates the settings for the device unit asynchronously.
    /// </summary>
    /// <param name="node">The unit node representing the device.</param>
    /// <param name="settings">The settings to update.</param>
    /// <param name="token">The cancellation token.</param>
    public override async Task UpdateSettings(IUnit node, ISettings settings, CancellationToken token)
    {
        // Only units whose internal type is exactly "PAXTON" are forwarded to the server; all
        // other units are ignored, and the comparison is case-sensitive.
        if (node.InternalType == Objects.PAXTON_SERVER)
        {
            _server.UpdateSettings(node);
        }
    }

    /// <summary>
    /// Executes a command on the device asynchronously.
    /// </summary>
    /// <param name="unit">The target unit.</param>
    /// <param name="action">The action to execute.</param>
    /// <param name="token">The cancellation token.</param>
    /// <returns>A message representing the result of the command.</returns>
    public override async Task<IMessage> ExecuteCommand(IUnit unit, IAction action, CancellationToken token)
    {
        // ExecuteCommand in Server accepts IUnit; so pass the unit directly.
        string forStatus = await _server.ExecuteCommand(unit, action, token) ? "Done" : "Failed";
        // The key is lowercased, so a unit of type "READER" and action "Open" looks up
        // "action_reader_open"; a missing entry gives an empty title and the text " : Done".
        string statusKey = $"ACTION_{unit.InternalType}_{action.Id}".ToLower();
        string titleAction = Localizer?[statusKey]?.Value ?? string.Empty;
        return unit.CreateEvent(action.Id, $"{titleAction} : {forStatus}");
    }

    /// <summary>
    /// Starts the Paxton server and begins update loops.
    /// </summary>
    /// <param name="root">The root node.</param>
    /// <param name="token">The cancellation token.</param>
    /// <returns>A ValueTask.</returns>
    public override async ValueTask StartAsync(RootNode<PaxtonApi> root, CancellationToken token)
    {
        // Ensure cancellation tokens are initialized
        if (!CheckAndInitCts(token))
        {
            // If the cancellation sources cannot be set up, the server is never created and the
            // background loops never start.
            return;
        }

        Logger.LogDebug("Started");

        // The server reports events and states back through these callbacks.
        _server = new Server(_root, _dbContext, Logger,
            async (EventMessage eventMsg) =>
            {
                // The server gets callbacks instead of a reference to this class, so events and
                // states from the background loops go back through the unit lookup and
                // localization here.
                return await SendEventAsync(eventMsg);
            },
            async (StateMessage stateMsg) =>
            {
                return await SendStateAsync(stateMsg);
            } );

        // Run background tasks concurrently using the provided cancellation token.
        Task.Run(() => _server.UpdateStatuses(RunCts.Token));
        // Both loops are started without being awaited and receive RunCts's token, so they stop
        // when that token is cancelled and any exceptions they throw are not seen here.
        Task.Run(() => _server.UpdateEvents(RunCts.Token));

        // Await until a cancellation is requested.
        await RunCts.Token.WaitForCancellationAsync();
    }

    /// <summary>
    /// Sends an event message by resolving the sender unit and the event object.
    /// </summary>
    /// <param name="message">The event message received from the device.</param>
    /// <returns>True if the event was successfully processed; otherwise false.</returns>
    public async Task<bool> SendEventAsync(EventMessage message)
    {
        try
        {
            // Lookup the device unit by external ID and device type.
            IUnit? senderIUnit = _unitHelper.FindUnitByParam(_root, "external_id", message.ObjectId,
                message.ObjectType);
            // An event from a device that has not been imported yet is dropped and reported as not
            // processed.
            if (senderIUnit == null)
            {
                return false;
            }
            
            // Ensure DataBus is available before sending the event.
            if (Root.DataBus == null) return false;

            // Built from the object type and the event name, such as "event_door_opened"; a null
            // Event gives "event_door_", and the event is still sent with an empty name.
            string eventTitle = $"EVENT_{message.ObjectType}_{message.Event}".ToLower();
            string title = Localizer?[eventTitle]?.Value ?? string.Empty;
            
            // Create an event message using the factory
            var msg = Factory.CreateEvent(message.Event??"", title, senderIUnit.Uid,
                message.EventDetails, message.ObjectType, message.OccuredTime.Value);
            
            // Write the event message via the shared DataBus
            await _root.DataBus.Write(msg);

            // A missing OccuredTime throws on .Value, and that exception is caught below and
            // returned as false, like any other failure.
            return true;
        }
        catch (Exception)
        {
            // Every exception ends in false and nothing is logged, so failed events leave no
            // trace.
            return false;
        }
    }

    /// Sends a state message by resolving the corresponding device via multiple paths.
    /// Determines the device unit either by using ExternalId or by obtaining the device's external ID using ObjectId.
    public async Task<bool> SendStateAsync(StateMessage message)
    {
        try
        {
            // ExternalId takes priority; ObjectId is used only when ExternalId is null or empty.
            IUnit? senderIUnit = null;

            // If ExternalId is already provided, use it directly.
            if (!string.IsNullOrEmpty(message.ExternalId))
            {
                senderIUnit = _unitHelper.FindUnitByParam(_root, "external_id", message.ExternalId,
                    message.ObjectType);
            }
            // Otherwise, if no ExternalId, assume the ObjectId is the unit's Uid.
            else if (!string.IsNullOrEmpty(message.ObjectId))
            {
                // Assume ObjectId is actually the unit's Uid.
                senderIUnit = _unitHelper.FindUnitById(_root, message.ObjectId);
            }

            if (senderIUnit == null)
            {
                return false;
            }

            bool needUpdate = false;
            
            // Iterate through each state from the message and update accordingly.
            foreach (KeyValuePair<string, bool> state in message.States)
            {
                // Same lowercased key scheme as events, with a "state_" prefix.
                string? stateTitle = $"STATE_{message.ObjectType}_{state.Key}".ToLower();
                string title = Localizer?[stateTitle]?.Value ?? string.Empty;

                // Create a state message using the extension method
                IState newState = senderIUnit.CreateState(state.Key, title, state.Value);
                
                // Retrieve the current stored state from the unit
                IState? currentState = senderIUnit.ListCurrentStates.StatesCollection.FirstOrDefault(s=>s.State==state.Key);

                // If there's no current state or the new state differs, trigger state change logic.
                if (currentState == null || newState.IsActive != currentState.IsActive)
                {
                    // An active state is also sent as an "EVENT_"-prefixed event so actions can
                    // react to it. This happens only on a change, so an active state that is
                    // reported again does not send a second event.
                    needUpdate = true;
                    // If the new state is active, create and send an event so that we can register the potential actions. IE Tamper
                    if (newState.IsActive)
                    {
                        IEvent stateEvent = Factory.CreateEvent("EVENT_"+state.Key, title, senderIUnit.Uid, "", message.ObjectType);
                        await _root.DataBus.Write(stateEvent);
                    }
                }

                // The stored state is updated even when nothing changed, so the list always holds
                // the newest values.
                senderIUnit.ListCurrentStates.Update(newState);
            }
            // If any state changed, publish the updated state list.
            if (needUpdate)
            {
                // The whole state list is published once, after all states are processed, and only
                // when at least one state is new or changed.
                await _root.DataBus.Write(senderIUnit.ListCurrentStates);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"SendStateAsync error: {ex.Message} | {ex.InnerException} | {ex.Source} | {ex.StackTrace} ");
        }
        // Returns false on success and on failure alike, so callers cannot use the result to tell
        // them apart.
        return false;
    }

    
    /// <summary>
    /// Asynchronously disposes resources used by the Paxton API.
    /// </summary>
    public override async ValueTask DisposeAsync()
    {
        // _server is null when StartAsync returned early or never ran.
        if (_server != null)
        {
            await _server.DisposeAsync();
        }
        await base.DisposeAsync();
    }
}
