/*
 * Connects the driver to one Odyssey server through a REST client and a realtime client, and turns
 * what the server reports into driver messages and events. Start logs in over REST, wires the
 * realtime client's events to handlers and then starts it; each handler forwards its event, tagged
 * with RootUid, to the message consumer on a background task. Raw notifications are first parsed
 * into door-state or reader-access messages. GetConfiguration streams panels and their doors as
 * units, the Update methods poll panel and door state into the data bus, and the Execute methods
 * run door and panel commands and report the outcome as events. Dispose detaches the handlers,
 * stops the realtime client and logs out.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

using AutoMapper;

using dralaria.driver.selnora.module.api.messages;
using dralaria.driver.selnora.module.api.realtime.enums;
using dralaria.driver.selnora.module.api.Realtime;
using dralaria.driver.selnora.module.api.Realtime.Enums;
using dralaria.driver.selnora.module.api.Realtime.Events;
using dralaria.driver.selnora.module.api.rest;
using dralaria.driver.selnora.module.api.rest.api;
using dralaria.driver.selnora.module.api.rest.api.doors;
using dralaria.driver.selnora.module.api.rest.api.Doors;
using dralaria.driver.selnora.module.api.rest.api.doors.actions;
using dralaria.driver.selnora.module.api.rest.api.panels;
using dralaria.driver.selnora.module.api.rest.api.Panels;
using dralaria.driver.selnora.module.api.rest.api.Readers;
using dralaria.driver.selnora.module.api.rest.api.user;
using dralaria.driver.selnora.module.api.rest.api.User;
using dralaria.driver.selnora.module.api.rest.enums;
using dralaria.driver.selnora.module.consts;
using dralaria.driver.selnora.module.devices.units;
using dralaria.driver.selnora.module.interfaces;
using dralaria.driver.selnora.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.service.interfaces;

using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.selnora.module.devices;

/// <summary>
/// Owns both clients for one server root; callers must call Start before subscribing or polling,
/// and Dispose to release the realtime connection and the REST session.
/// </summary>
public class OdysseyDevice : IDisposable
{
    /// <summary>
    /// Turns the panel and door query results into IUnit nodes in GetConfiguration.
    /// </summary>
    protected readonly IMapper _mapper;
    /// <summary>
    /// Receives every message this device produces, always with RootUid as the owner id.
    /// </summary>
    protected readonly IMessageConsumer _consumer;
    protected readonly ILogger _logger;
    /// <summary>
    /// Root token kept from construction; the fire-and-forget event handlers use it because they
    /// run outside any caller's token.
    /// </summary>
    private CancellationToken _token;
    /// <summary>
    /// Built from Url in the constructor, so assigning Url later does not change the server this
    /// client talks to.
    /// </summary>
    private readonly RestClient _restClient;
    private readonly RealtimeClient _realtimeClient;
    
    public string Url { get; set; }
    public string Login { get; set; }
    public string Password { get; set; }
    public string RootUid { get; private set; }
    
    public OdysseyDevice(string rootUid, string url, string login, string password, IMessageConsumer consumer, ILogger logger, IMapper mapper, CancellationToken rootToken)
    {
        // Credentials are stored, not used here; Start reads Login and Password when it logs in.
        Url = url;
        Login = login;
        Password = password;
        RootUid = rootUid;
        _consumer = consumer;
        _logger = logger;
        _mapper = mapper;
        _token = rootToken;
        
        _restClient = new RestClient(Url);
        _realtimeClient = new RealtimeClient(_logger);
    }
    
    /// <summary>
    /// Returns true once both login and realtime start succeed. An InvalidOperationException is
    /// treated as rejected credentials and reported to the consumer, giving false; any other
    /// exception reaches the caller.
    /// </summary>
    public async ValueTask<bool> Start(CancellationToken token)
    {
        try
        {
            // Login must come first because the realtime client is started with this REST client
            // in the next steps.
            await _restClient.Login(Login, Password, token);
            _logger.LogTrace(PARAMS.LoggerID, "Client login to server {0}", Url);
            
            // Handlers are attached before the realtime client starts, so events raised while it
            // connects are not missed.
            _realtimeClient.Notification += _realtimeClient_Notification;
            _realtimeClient.Connected += _realtimeClient_Connected;
            _realtimeClient.Disconnected += _realtimeClient_Disconnected;
            _realtimeClient.DoorStatus += _realtimeClient_DoorStatus;
            _realtimeClient.InputStatus += _realtimeClient_InputStatus;
            _realtimeClient.OutputStatus += _realtimeClient_OutputStatus;
            
            // Hands over the logged-in REST client together with the caller's token.
            await _realtimeClient.Start(_restClient, token);
            _logger.LogTrace(PARAMS.LoggerID, "Realtime client started");
            
            return true;
        }
        catch (InvalidOperationException ex)
        {
            _logger.LogError(PARAMS.LoggerID, "Invalid UserName or Password, server {0}", Url);
            // The failure is sent as an UnauthorizedAccessException carrying the original
            // exception text, so the consumer sees an authorization error rather than the internal
            // exception type.
            await _consumer.ProcessMessage(new ErrorMessage<UnauthorizedAccessException>
            {
                ExceptionMessage = new UnauthorizedAccessException(ex.Message)
            }, RootUid, token);
            return false;
        }
    }
    
    /// <summary>
    /// Subscribes to status updates for the panels with these MAC addresses; the returned Guid
    /// identifies the subscription and is what RenewSubscribe takes.
    /// </summary>
    public async ValueTask<Guid> Subscribe(List<string> macAddresses, CancellationToken token)
    {
       return await _realtimeClient.SubscribeToStatus(macAddresses, token);
    }
    
    /// <summary>
    /// Subscribes by device type and numeric device ids instead of MAC addresses; also returns the
    /// subscription Guid.
    /// </summary>
    public async ValueTask<Guid> SubscribeOld(DeviceType deviceType, List<int> ids, CancellationToken token)
    {
       return await _realtimeClient.SubscribeToDevices(deviceType, ids, token);
    }

    /// <summary>
    /// Renews the subscription identified by the Guid returned from Subscribe or SubscribeOld.
    /// </summary>
    public async Task RenewSubscribe(Guid guid, CancellationToken token)
    {
        await _realtimeClient.RenewStatus(guid);
    }

    /// <summary>
    /// Fetches the server's list of online panels once, so the same response can be passed to
    /// UpdatePanelStatus for many panels.
    /// </summary>
    public async ValueTask<PanelsOnlineResponse> GetPanelsStatuses(CancellationToken token)
    {
        return await _restClient.GetPanelsStatus(token);
    }
    
    /// <summary>
    /// Returns false without touching the panel when the response or its list is null. Otherwise
    /// the panel counts as online only if its MAC address appears in the list, and the result comes
    /// from SetOnline.
    /// </summary>
    public async ValueTask<bool> UpdatePanelStatus(
        PanelsOnlineResponse panelsOnline,
        PanelUnit panel, 
        IDataBus<IIxrarenModel> DataBus,
        IStringLocalizer Localizer,
        CancellationToken token)
    {
        if (panelsOnline == null || panelsOnline.PanelsOnline == null)
        {
            return false;
        }
        
        return await panel.SetOnline(panelsOnline.PanelsOnline.Contains(panel.OdysseyMacAddress), DataBus, Localizer, token);
    }
    
    /// <summary>
    /// Polls one door's status and applies four parts of it, position, lock, override and time
    /// zone, as door states. For each state that SetState accepts (true) a localized custom event
    /// is sent. If any of the four was accepted, the door's full current state list is written to
    /// the data bus once. Returns false when the server returns no status.
    /// </summary>
    public async ValueTask<bool> UpdateDoorStatus(
        DoorUnit door,
        IDataBus<IIxrarenModel> dataBus,
        IStringLocalizer localizer,
        CancellationToken token)
    {
        var doorStatus = await _restClient.GetDoorStatus(door.OdysseyID, token);
        if (doorStatus == null)
        {
            return false;
        }

        // Keeps the server's status id on the unit before the states are applied.
        door.StatusID = doorStatus.StatusId;
        // set position state
        var setStateResult = await door.SetState($"POSITION_{doorStatus.Position.ToString().ToUpper()}", true, localizer);
        if (setStateResult)
        {
            await door.SendCustomEvent(dataBus, $"POSITION_{doorStatus.Position.ToString().ToUpper()}",
                localizer[$"state_{doorStatus.Position.ToString().ToLower()}"], string.Empty,
                new IxrarenSettings<object>(), token);
        }
        
        // set lock state
        var setLockState = await door.SetState($"LOCK_{doorStatus.Lock.ToString().ToUpper()}", true, localizer);
        if (setLockState)
        {
            await door.SendCustomEvent(dataBus, $"LOCK_{doorStatus.Lock.ToString().ToUpper()}",
                localizer[$"state_{doorStatus.Lock.ToString().ToLower()}"], string.Empty,
                new IxrarenSettings<object>(), token);
        }

        // The results are OR-combined so that any single accepted change triggers the data bus
        // write below.
        setStateResult |= setLockState;

        // Override and time zone states use the bare upper-case enum name with no prefix, unlike
        // position and lock.
        var setOverrideState = await door.SetState(doorStatus.Override.ToString().ToUpperInvariant() ?? "", true, localizer);
        if (setOverrideState)
        {
            await door.SendCustomEvent(dataBus, doorStatus.Override.ToString().ToUpperInvariant(),
                localizer[$"state_{doorStatus.Override.ToString().ToLower()}"], string.Empty,
                new IxrarenSettings<object>(), token);
        }

        setStateResult |= setOverrideState;

        var setTimeZoneState = await door.SetState(doorStatus.TimeZone.ToString().ToUpperInvariant() ?? "", true, localizer);
        if (setTimeZoneState)
        {
            await door.SendCustomEvent(dataBus, doorStatus.TimeZone.ToString().ToUpperInvariant(),
                localizer[$"state_{doorStatus.TimeZone.ToString().ToLower()}"], string.Empty,
                new IxrarenSettings<object>(), token);
        }
        
        setStateResult |= setTimeZoneState;
        
        if (setStateResult)
        {
            // One write after all four states, rather than one write per state.
            await dataBus.Write(door.ListCurrentStates, token);
        }
        
        return setStateResult;
    }
    
    /// <summary>
    /// Each forwarding handler returns at once and the consumer runs on a thread-pool task, so the
    /// realtime client is not held up; several messages may therefore be processed at the same time
    /// and not in arrival order.
    /// </summary>
    private void _realtimeClient_OutputStatus(object sender, OutputStatusEventArgs e)
    {
        _ = Task.Run(async () => { await _consumer.ProcessMessage(e, RootUid, _token); });
    }

    private void _realtimeClient_InputStatus(object sender, InputStatusEventArgs e)
    {
        _ = Task.Run(async () => { await _consumer.ProcessMessage(e, RootUid, _token); });
    }

    private void _realtimeClient_DoorStatus(object sender, DoorStatusEventArgs e)
    {
        _ = Task.Run(async () => { await _consumer.ProcessMessage(e, RootUid, _token); });
    }

    private void _realtimeClient_Disconnected(object sender, DisconnectedEventArgs e)
    {
        _ = Task.Run(async () => { await _consumer.ProcessMessage(e, RootUid, _token); });
    }

    private void _realtimeClient_Connected(object sender, ConnectedEventArgs e)
    {
        _ = Task.Run(async () => { await _consumer.ProcessMessage(e, RootUid, _token); });
    }
    
    /// <summary>
    /// Parses a raw notification by its type name, matched without regard to case. Door override,
    /// lock and contact notifications become a DoorStatusEventArgs with only that one field and
    /// SourceId set. Reader granted and denied notifications become a NotificationMessage. Any
    /// other type, including one that fails to parse, is dropped.
    /// </summary>
    private void _realtimeClient_Notification(object sender, NotificationEventArgs e)
    {
        _logger.LogTrace(PARAMS.LoggerID, string.Format("Notification {0} {1} {2}", e.Date.ToLocalTime().ToShortTimeString(), e.NotificationType, e.Message));
        NotificationType notificationType = NotificationType.UNKNOWN;
        // A type name that matches no enum member falls back to UNKNOWN, which the switch drops in
        // its default branch.
        if (!Enum.TryParse(e.NotificationType, true, out notificationType))
        {
            notificationType = NotificationType.UNKNOWN;
        }
        switch (notificationType)
        {
            case NotificationType.DOOR_OVERRIDE_STATE:
                var overrideType = OverrideType.Unknown;
                // If StateValues does not name an override type, the notification is dropped
                // without being logged.
                if (!Enum.TryParse(e.StateValues, true, out overrideType)) return;
                {
                    var doorStatusEventArgs = new DoorStatusEventArgs
                    {
                        OverrideState = overrideType,
                        SourceId = e.SourceId,
                    };

                    _ = Task.Run(async () => { await _consumer.ProcessMessage(doorStatusEventArgs, RootUid, _token); });
                }
                break;
            case NotificationType.DOOR_LOCK_STATE:
                var lockState = LockState.Unknown;
                if (!Enum.TryParse(e.StateValues, true, out lockState)) return;
                {
                    var doorStatusEventArgs = new DoorStatusEventArgs
                    {
                        Lock = lockState,
                        SourceId = e.SourceId,
                    };

                    _ = Task.Run(async () => { await _consumer.ProcessMessage(doorStatusEventArgs, RootUid, _token); });
                }
                break;
            case NotificationType.DOOR_CONTACT_STATE:
                var positionState = DoorState.Unknown;
                // Contact state maps to PositionState, which matches the POSITION_ states set by
                // UpdateDoorStatus.
                if (!Enum.TryParse(e.StateValues, true, out positionState)) return;

                {
                    var doorStatusEventArgs = new DoorStatusEventArgs
                    {
                        PositionState = positionState,
                        SourceId = e.SourceId,
                    };

                    _ = Task.Run(async () => { await _consumer.ProcessMessage(doorStatusEventArgs, RootUid, _token); });
                }
                break;
            case NotificationType.READER_ACCESS_GRANTED:
            case NotificationType.READER_ACCESS_DENIED:
                // The event time is converted to local time; reader and user ids come straight
                // from the notification.
                NotificationMessage driverMessage = new NotificationMessage
                {
                    ReaderID = e.SourceId,
                    Type = notificationType,
                    UserID = e.UserId,
                    EventTime = e.Date.ToLocalTime()
                };

                var accessMessageReason = AccessGrantedDeniedTypes.UNKNOWN;
                // StateValues holds the reason, optionally followed by site code and card number,
                // split on colons with empty parts removed. For example reason:12:3456 gives three
                // parts, so SiteCode is 12 and CardNumber is 3456.
                var accessMessageStateValues = e.StateValues.Split(":", StringSplitOptions.RemoveEmptyEntries);
                Enum.TryParse(accessMessageStateValues[0], true, out accessMessageReason);
                // A reason that ends up as UNKNOWN is logged at debug level and the notification
                // is not forwarded.
                if (accessMessageReason == AccessGrantedDeniedTypes.UNKNOWN)
                {
                    _logger.LogDebug(PARAMS.LoggerID, "Unknown access message reason: {0}", e.StateValues);
                    return;
                }
                driverMessage.Reason = accessMessageReason;
                if (accessMessageStateValues.Length == 3)
                {
                    driverMessage.SiteCode = accessMessageStateValues[1];
                    driverMessage.CardNumber = accessMessageStateValues[2];
                }
                else if (accessMessageStateValues.Length != 1)
                {
                    _logger.LogDebug(PARAMS.LoggerID, "StateValues Length = {0}, StateValues string: {1}", accessMessageStateValues.Length, e.StateValues);
                }
                _ = Task.Run(async () => { await _consumer.ProcessMessage(driverMessage, RootUid, _token);});
                break;
            default:
                return;
        }
                
    }
    
    /// <summary>
    /// Detaches the handlers before stopping the realtime client, so no new messages are queued
    /// while it shuts down. Stop and Logout are given CancellationToken.None because disposal has
    /// no caller token.
    /// </summary>
    public void Dispose()
    {
        _realtimeClient.Notification -= _realtimeClient_Notification;
        _realtimeClient.Connected -= _realtimeClient_Connected;
        _realtimeClient.Disconnected -= _realtimeClient_Disconnected;
        _realtimeClient.DoorStatus -= _realtimeClient_DoorStatus;
        _realtimeClient.InputStatus -= _realtimeClient_InputStatus;
        _realtimeClient.OutputStatus -= _realtimeClient_OutputStatus;
        _realtimeClient.Stop(CancellationToken.None);
        _realtimeClient.Dispose();
        _restClient.Logout(CancellationToken.None);
    }
    
    /// <summary>
    /// Runs all three queries before yielding anything. Each panel, with the root as its parent, is
    /// yielded with the root's Uid. Then each door whose ParentPanelId matches that panel's Id is
    /// yielded with the panel unit's Uid, so a parent is always produced before its children. Null
    /// panels yield nothing; null doors yield panels only.
    /// </summary>
    public async IAsyncEnumerable<(string, IUnit)> GetConfiguration(RootNode<OdysseyDevice> root, [EnumeratorCancellation] CancellationToken token)
    {
        List<QueryPanel> panels = await _restClient.QueryPanels(token);
        List<QueryDoor> doors = await _restClient.QueryDoors(token);
        List<QueryReader> readers= await _restClient.QueryReaders(token);

        if (panels != null)
        {
            foreach (var panel in panels)
            {
                // The parent is set before mapping, so the mapper can use it while building the
                // unit.
                panel.Parent = root;
                var panelUnit = _mapper.Map<IUnit>(panel);
                
                yield return (root.Uid, panelUnit)!;

                if (doors != null)
                {
                    var panelDoors = doors.FindAll(c => c.ParentPanelId == panel.Id);
                    if (panelDoors != null)
                    {
                        foreach (var door in panelDoors)
                        {
                            // The door's parent is the mapped panel unit, not the raw query panel.
                            door.Parent = panelUnit;
                            var doorUnit = _mapper.Map<IUnit>(door);

                            yield return (panelUnit.Uid, doorUnit)!;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Passes the request straight to the REST client.
    /// </summary>
    public async ValueTask<User> GetUser(int userId, CancellationToken token)
    { 
        return await _restClient.GetUser(userId, token);
    }
    
    /// <summary>
    /// Returns the credentials stored for the user, as the REST client reports them.
    /// </summary>
    public async ValueTask<List<CredentialInfo>> GetCredential(int userId, CancellationToken token)
    {
        return await _restClient.GetCredential(userId, token);
    }
    
    /// <summary>
    /// Runs a door command chosen by action.Id, matched exactly and case-sensitively. A unit that
    /// is not a DoorUnit, an unknown id, a null response or a non-null ResponseStatus each give an
    /// error event; otherwise a system-info event reporting success is returned. Exceptions are
    /// logged and also become error events.
    /// </summary>
    public async Task<IEvent?> ExecuteActionDoor(IUnit unit, IAction action, IStringLocalizer localizer, CancellationToken token)
    {
        IActionResponse? commandResponse = null;
        if (unit is not DoorUnit doorUnit)
        {
            // The action's display name comes from the localizer key action_door_ plus the
            // lower-case id; for example OVER_SCH_CARD uses action_door_over_sch_card.
            return unit.CreateErrorEvent(localizer, $"Command \"{localizer[$"action_door_{action.Id.ToLower()}"]}\" fail: unit is not door");
        }
        
        try
        {
            switch (action.Id)
            {
                case "PULSE":
                    {
                        var response = await _restClient.PulseDoor(doorUnit.OdysseyID, token);
                        commandResponse = response;
                        break;
                    }
                case "RESUME":
                    {
                        var response = await _restClient.ResumeDoor(doorUnit.OdysseyID, token);
                        commandResponse = response;
                        break;
                    }
                // The OVER_SCH_ ids override the door with the Schedule type, and the OVER_RES_
                // ids use Resume; the suffix picks the time-zone mode, so FIRSTCARD maps to
                // UnlockWithFirstCardIn.
                case "OVER_SCH_LOCKDOWN":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Schedule, DoorTimeZoneMode.Lockdown, token);
                        commandResponse = response;
                        break;
                    }
                case "OVER_SCH_CARD":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Schedule, DoorTimeZoneMode.Card, token);
                        commandResponse = response;
                        break;
                    }
                case "OVER_SCH_PIN":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Schedule, DoorTimeZoneMode.PIN, token);
                        commandResponse = response;
                        break;
                    }
                case "OVER_SCH_CARDANDPIN":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Schedule, DoorTimeZoneMode.CardAndPIN, token);
                        commandResponse = response;
                        break;
                    }
                case "OVER_SCH_CARDORPIN":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Schedule, DoorTimeZoneMode.CardOrPIN, token);
                        commandResponse = response;
                        break;
                    }
                case "OVER_SCH_UNLOCK":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Schedule, DoorTimeZoneMode.Unlock, token);
                        commandResponse = response;
                        break;
                    }
                case "OVER_SCH_FIRSTCARD":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Schedule, DoorTimeZoneMode.UnlockWithFirstCardIn, token);
                        commandResponse = response;
                        break;
                    }
                case "OVER_SCH_DUALCARD":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Schedule, DoorTimeZoneMode.DualCard, token);
                        commandResponse = response;
                        break;
                    }
                case "OVER_RES_LOCKDOWN":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Resume, DoorTimeZoneMode.Lockdown, token);
                        commandResponse = response;
                        break;
                    }
                case "OVER_RES_CARD":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Resume, DoorTimeZoneMode.Card, token);
                        commandResponse = response;
                        break;
                    }
                case "OVER_RES_PIN":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Resume, DoorTimeZoneMode.PIN, token);
                        commandResponse = response;
                        break;
                    }
                case "OVER_RES_CARDANDPIN":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Resume, DoorTimeZoneMode.CardAndPIN, token);
                        commandResponse = response;
                        break;
                    }
                case "OVER_RES_CARDORPIN":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Resume, DoorTimeZoneMode.CardOrPIN, token);
                        commandResponse = response;
                        break;
                    }
                case "OVER_RES_UNLOCK":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Resume, DoorTimeZoneMode.Unlock, token);
                        commandResponse = response;
                        break;
                    }
                case "OVER_RES_FIRSTCARD":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Resume, DoorTimeZoneMode.UnlockWithFirstCardIn, token);
                        commandResponse = response;
                        break;
                    }
                case "OVER_RES_DUALCARD":
                    {
                        var response = await _restClient.OverrideDoor(doorUnit.OdysseyID, OverrideDoorType.Resume, DoorTimeZoneMode.DualCard, token);
                        commandResponse = response;
                        break;
                    }
            }

            // An id that matches no case leaves the response null and ends here as well.
            if (commandResponse == null)
            {
                return unit.CreateErrorEvent(localizer, $"Command \"{localizer[$"action_door_{action.Id.ToLower()}"]}\" fail: response is null");
            }

            // Any non-null ResponseStatus is reported as a failure, with its text in the event.
            if (commandResponse.ResponseStatus != null)
            {
                return unit.CreateErrorEvent(localizer, $"Command \"{localizer[$"action_door_{action.Id.ToLower()}"]}\" fail: {commandResponse.ResponseStatus}");
            }
            
            return unit.CreateSysInfoEvent(localizer, $"Command \"{localizer[$"action_door_{action.Id.ToLower()}"]}\" success");
        }
        catch (Exception e)
        {
            _logger.LogWarning(PARAMS.LoggerID, e, "Error has been happened unit {0}", unit.Uid);
            return unit.CreateErrorEvent(localizer, "Command Pulse fail:  " + e.Message);
        }
        
    }
    
    /// <summary>
    /// Same flow as ExecuteActionDoor, but only DISCONNECT is handled; it addresses the panel by
    /// MAC address, and the localizer keys start with action_panel_.
    /// </summary>
    public async Task<IEvent?> ExecuteActionPanel(IUnit unit, IAction action, IStringLocalizer localizer, CancellationToken token)
    {
        IActionResponse? commandResponse = null;
        if (unit is not PanelUnit panelUnit)
        {
            return unit.CreateErrorEvent(localizer, $"Command \"{localizer[$"action_panel_{action.Id.ToLower()}"]}\" fail: unit is not panel");
        }
        
        try
        {
            switch (action.Id)
            {
                case "DISCONNECT":
                    {
                        var response = await _restClient.DisconnectPanel(panelUnit.OdysseyMacAddress, token);
                        commandResponse = response;
                        break;
                    }
            }

            // Any action id other than DISCONNECT leaves the response null and is reported here.
            if (commandResponse == null)
            {
                return unit.CreateErrorEvent(localizer, $"Command \"{localizer[$"action_panel_{action.Id.ToLower()}"]}\" fail: response is null");
            }
            
            if (commandResponse.ResponseStatus != null)
            {
                return unit.CreateErrorEvent(localizer, $"Command \"{localizer[$"action_panel_{action.Id.ToLower()}"]}\" fail: {commandResponse.ResponseStatus}");
            }

            return unit.CreateSysInfoEvent(localizer, $"Command \"{localizer[$"action_panel_{action.Id.ToLower()}"]}\" success");
        }
        catch (Exception e)
        {
            _logger.LogWarning(PARAMS.LoggerID, e, "Error has been happened unit {0}", unit.Uid);
            return unit.CreateErrorEvent(localizer, "Command Pulse fail:  " + e.Message);
        }
    }
}
