/*
 * Drives a controller and its device tree. DownloadConfiguration fetches the tree over SsoiApi,
 * maps it into units and streams them to the Driver base: the root first, then each child with an
 * initial state. ProcessMessage takes inbound traffic and finds the root whose "address" setting
 * matches the message. It turns internal messages into custom events, connection changes into root
 * states, and notifications into typed events or child online changes. PostInitialize builds and
 * registers an IntegralDevice per root, then supervises child polling and the event server until
 * its token is cancelled. UpdateSettings reruns that setup when "address" or "port" changes.
 */
using dralaria.boilerplate.common.interfaces;
using dralaria.driver.integral.module.api;
using dralaria.driver.integral.module.api.events;
using dralaria.driver.integral.module.api.events.interfaces;
using dralaria.driver.integral.module.api.events.vehicle_inspection_system;
using dralaria.driver.integral.module.consts;
using dralaria.driver.integral.module.devices;
using dralaria.driver.integral.module.interfaces;
using dralaria.driver.integral.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.@extension;
using dralaria.primitives.service.interfaces;
using AutoMapper;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Net;
using IIntegralCategory = dralaria.driver.integral.module.api.events.interfaces.IIntegralCategory;

namespace dralaria.driver.integral.module.services;

/// <summary>
/// Driver whose base supplies Logger, Localizer, Repository and the unit helpers used here. As
/// IMessageConsumer it receives device traffic through ProcessMessage. PostInitialize passes this
/// instance into each IntegralDevice it creates.
/// </summary>
public class IntegralDriver : Driver<IntegralDevice>, IMessageConsumer
{
    /// <summary>
    /// Maps the downloaded SsoiTree to IUnit, and fills concrete event objects from a
    /// NotificationEvent.
    /// </summary>
    private readonly IMapper _mapper;
    private readonly ILoggerFactory _loggerFactory;
    /// <summary>
    /// Builds the ISettings bags attached to custom events sent on the data bus.
    /// </summary>
    private readonly IFactory _factory;
    /// <summary>
    /// Shared endpoint: every IntegralDevice is constructed with it and then registered in it by
    /// PostInitialize.
    /// </summary>
    private readonly IIntegralEndpoint _endpoint;
    /// <summary>
    /// Started from PostInitialize's loop on the local IP returned by SsoiApi.PingAndGetLocalIP,
    /// and started again whenever its task completes.
    /// </summary>
    private readonly IEventServer _eventServer;

    public IntegralDriver(ILoggerFactory loggerFactory,
        IMediator mediator, IMapper mapper, IFactory factory,
        IIntegralEndpoint endpoint,
        IStringLocalizer<IntegralDriver> stringLocalizer,
        IEventServer eventServer)
        : base(loggerFactory.CreateLogger<IntegralDriver>(), mediator, stringLocalizer)
    {
        _loggerFactory = loggerFactory;
        _mapper = mapper;
        _factory = factory;
        _endpoint = endpoint;
        _eventServer = eventServer;
    }

    /// <summary>
    /// Fixed identity values reported through the Driver base overrides.
    /// </summary>
    public override string Brand => "Chiptune";
    public override string Model => "SSOI \"Integral\"";
    public override string ServiceOwner => "INTEGRAL_CONTROLLER";
    public override string Version => "1.0.0";
    public override string AsmName => "dralaria.driver.integral";

    /// <summary>
    /// Async iterator that yields (parentUid, unit) pairs. It yields ("", root config without
    /// children) first, then one (rootUid, child) pair per downloaded child. EnumeratorCancellation
    /// lets a token given through WithCancellation reach this method. Any failure throws before the
    /// first yield, so the consumer gets either the whole root or nothing.
    /// </summary>
    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<IntegralDevice> root, IUnit unit, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        Logger.LogDebug(eventId: PARAMS.LoggerID, "DownloadConfiguration() started {0}", root.Uid);

        var ipAddress = root.Settings.Get<string>("address");
        var ipPort = root.Settings.Get<int>("port");
        ApiResult<SsoiTree> result = null;

        // Every SsoiApi call below needs the device logic, so stop before making any request.
        if (root.DeviceLogic == null)
        {
            throw new Exception("DownloadConfiguration() Device logic is null");
        }

        #region Request configuration

        Logger.LogTrace(eventId: PARAMS.LoggerID, "DownloadConfiguration() Begin request configuration");

        // Polls for a session id up to 15 times, 200 ms apart, which is at most about 3 seconds.
        // If SessionID is still empty after the last attempt, the loop just ends and EnableStates
        // is called anyway.
        for (int attemptCount = 0; attemptCount < 15; attemptCount++)
        {
            if (root.DeviceLogic.SessionID == string.Empty)
            {
                Logger.LogTrace(eventId: PARAMS.LoggerID, "DownloadConfiguration() integralDevice.SessionID == string.Empty");
                await Task.Delay(200);
            }
            else
            {
                Logger.LogTrace(eventId: PARAMS.LoggerID, "DownloadConfiguration() integralDevice.SessionID == {0}", root.DeviceLogic.SessionID);
                break;
            }
        }

        Logger.LogTrace(eventId: PARAMS.LoggerID, "DownloadConfiguration() before EnableStates");

        // EnableStates has to succeed before the tree is requested. A failed result throws, and
        // the caller has to start the download again.
        var enableStateResult = await SsoiApi.EnableStates(root.DeviceLogic, Logger, token);

        Logger.LogTrace(eventId: PARAMS.LoggerID, "DownloadConfiguration() after EnableStates");

        if (!enableStateResult.IsOK)
        {
            Logger.LogError(eventId: PARAMS.LoggerID, "DownloadConfiguration() EnableStates fault, please retry");
            throw new Exception("EnableStates fault, please retry");
        }
        else
        {
            Logger.LogTrace(eventId: PARAMS.LoggerID, "DownloadConfiguration() enableStateResult={0}", System.Text.Json.JsonSerializer.Serialize(enableStateResult.Result));

            Logger.LogTrace(eventId: PARAMS.LoggerID, "DownloadConfiguration() before DownloadDeviceTree");

            result = await SsoiApi.DownloadDeviceTree(root.DeviceLogic, Logger, token);

            Logger.LogTrace(eventId: PARAMS.LoggerID, "DownloadConfiguration() after DownloadDeviceTree");
        }

        Logger.LogTrace(eventId: PARAMS.LoggerID, "DownloadConfiguration() End request configuration");

        #endregion

        // result is assigned only in the success branch, so this catches DownloadDeviceTree
        // returning no result or an empty payload.
        if (result == null || result.Result == null)
        {
            Logger.LogDebug(eventId: PARAMS.LoggerID, "DownloadConfiguration() Received config is null");
            throw new NullReferenceException("Received config is null");
        }

        // Copies the existing unit's Uid onto the downloaded tree, so the mapped config replaces
        // that same node rather than creating a new one.
        result.Result.Uid = unit.Uid;

        var newConfig = _mapper.Map<IUnit>(result.Result);

        // The children are kept in oldChildrens and stripped from newConfig. The root is yielded
        // on its own, and each child is rebuilt by ConstructUnit afterwards.
        var oldChildrens = newConfig.GetChildren();
        foreach (var oldChild in oldChildrens)
        {
            // Not send to PostInitialize orphnaned noede
            newConfig.RemoveChild(oldChild.Uid);
        }

        // The empty parent id marks this pair as the root itself.
        yield return ("", newConfig);

        foreach (var child in oldChildrens)
        {
            // Name fallback order: the child's own Name, then the localized name for its
            // InternalType, then its Uid. For example, a Name of "  " with an empty localized
            // string gives name = child.Uid.
            var name = string.IsNullOrWhiteSpace(child.Name) ? Localizer[Objects.GetLocalizerObjectIDByType(child.InternalType)] : child.Name;
            if (string.IsNullOrEmpty(name))
            {
                name = child.Uid;
            }


            // ConstructUnit builds a fresh unit parented to newConfig.Uid, carrying the child's
            // type, resolved name and settings.
            var newNode = await ConstructUnit(newConfig.Uid, child.InternalType, name, child.Settings, root);
            
            yield return (newConfig.Uid, newNode);

            // Each child's state is written only after its unit has been yielded. The child is
            // matched to the downloaded tree entry by comparing its "address" setting with
            // Address. A match sets online from that entry's Active flag; no match marks the child
            // unknown.
            var treeEntry = result.Result.Childs.FirstOrDefault(c => c.Address == child.Settings.Get<string>("address", ""));

            if (treeEntry != null)
            {
                await newNode.SetOnline(treeEntry.Active, root.DataBus, Localizer, token);
            }
            else
            {
                await newNode.SetUnknown(root.DataBus, Localizer, token);
            }

        }

        Logger.LogTrace(eventId: PARAMS.LoggerID, "DownloadConfiguration() ended {0}", root.Uid);

    }

    /// <summary>
    /// Dispatches on the runtime type of data. Types other than the three handled here are ignored.
    /// Any exception is logged and rethrown wrapped, with the original kept as the inner exception.
    /// </summary>
    public async Task ProcessMessage<T>(T data, CancellationToken token)
    {
        Logger.LogDebug(eventId: PARAMS.LoggerID, "ProcessMessage() started");
        try
        {
            if (data is InternalMessage message)
            {
                // The first repository root whose "address" setting string equals the message
                // address wins. When no root matches, the message is dropped without an error.
                var instance = Repository.GetAll().FirstOrDefault(x => x?.Settings.Get<string>("address", "") == message.Address?.ToString());

                if (instance != null)
                {
                    // The uppercased MessageType is used as the event id, and the message text
                    // fills both name and description. An empty settings bag is attached.
                    await instance.SendCustomEvent(instance.DataBus, message.MessageType.ToString().ToUpper(), message.Message, message.Message, _factory.CreateSettings<string>(new Dictionary<string, string>()), token);
                }
            }
            else if (data is ConnectionInformation conInfo)
            {
                await processConnectionInformation(conInfo, token);
            }
            else if (data is NotificationEvent notificationEvent)
            {
                await processNotificationEvent(notificationEvent, token);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(eventId: PARAMS.LoggerID, "ProcessMessage() exception {0}", ex.Message);

            throw new Exception("ProcessMessage() exception " + ex.Message, ex);
        }
        finally
        {
            Logger.LogTrace(eventId: PARAMS.LoggerID, "ProcessMessage() ended");
        }
    }

    /// <summary>
    /// Maintains two mirrored root states, CONNECTED and DISCONNECTED, from one IsConnected flag.
    /// For example, IsConnected = true makes CONNECTED active with AlarmLevel.NONE and DISCONNECTED
    /// inactive with NONE. false makes CONNECTED inactive and DISCONNECTED active, both at
    /// Critical.
    /// </summary>
    private async ValueTask processConnectionInformation(ConnectionInformation conInfo, CancellationToken token)
    {
        var root = Repository.GetAll().FirstOrDefault(x => x?.Settings.Get<string>("address", "") == conInfo.Address?.ToString());

        if (root == null)
        {
            return;
        }

        // Update reports whether a state changed, and |= keeps true if either one did. Repeating
        // the same connection status therefore writes and sends nothing.
        var updated = root.ListCurrentStates.Update(root.CreateState("CONNECTED", Localizer["state_integral_controller_connected"], conInfo.IsConnected, conInfo.IsConnected ? AlarmLevel.NONE : AlarmLevel.Critical));

        updated |= root.ListCurrentStates.Update(root.CreateState("DISCONNECTED", Localizer["state_integral_controller_disconnected"], !conInfo.IsConnected, !conInfo.IsConnected ? AlarmLevel.Critical : AlarmLevel.NONE));

        if (updated)
        {
            // States are written to the bus before the matching CONNECTED or DISCONNECTED event is
            // sent.
            await root.DataBus.Write(root.ListCurrentStates);

            if (conInfo.IsConnected)
            {
                Logger.LogTrace(eventId: PARAMS.LoggerID, "ProcessMessage() conn.IsConnected = true");

                await root.SendEvent(root.DataBus, Localizer, "CONNECTED", token);

                if (root.DeviceLogic == null)
                {
                    Logger.LogTrace("ProcessMessage() root.DeviceLogic is null");
                    return;
                }
            }
            else
            {
                Logger.LogTrace(eventId: PARAMS.LoggerID, "ProcessMessage() conn.IsConnected = false");
                await root.SendEvent(root.DataBus, Localizer, "DISCONNECTED", token);
            }
        }
    }

    /// <summary>
    /// Handles one notification in one of two ways. A topic containing "State" for a known child
    /// updates that child's online status. Any other topic is converted to a typed event, and its
    /// fields are sent as a custom event on the child, or on the root when no child matches.
    /// </summary>
    private async ValueTask processNotificationEvent(NotificationEvent @event, CancellationToken token)
    {
        IIntegralEvent integralEvent = null;

        if (@event.Topic == null)
        {
            return;
        }
        // Chooses which address identifies the root: IPAddress normally, or ContextAddress when
        // UseContextAddress is set. An unmatched root ends processing.
        var root = Repository.GetAll().FirstOrDefault(x => !@event.UseContextAddress ? x?.Settings.Get<string>("address", "") == @event.IPAddress?.ToString() : x?.Settings.Get<string>("address", "") == @event.ContextAddress?.ToString());

        if (root == null)
        {
            return;
        }

        // The child is found by its "address" setting equal to @event.IP. It may be null, and then
        // event output goes to the root.
        var child = root.GetChildren().FirstOrDefault(x => x.Settings.Get<string>("address", "") == @event.IP);
        // IndexOf("State") > 0 requires "State" somewhere after the first character. For example,
        // "DeviceState" gives 6 and passes, while a topic starting with "State" gives 0 and goes
        // to the event branch. A state topic with no matching child also goes to the event branch.
        if (@event.Topic.IndexOf("State") > 0 && child != null)
        {
            // A failed parse leaves online false, so an unreadable Online value counts as offline.
            bool.TryParse(@event.Online, out var online);

            // CONNECTED or DISCONNECTED is sent only when SetOnline returns true, which happens
            // after the online state is applied.
            if (await child.SetOnline(online, root.DataBus, Localizer, token))
            {
                if (online == true)
                {
                    await child.SendEvent(root.DataBus, Localizer, "CONNECTED", token);
                }
                else
                {
                    await child.SendEvent(root.DataBus, Localizer, "DISCONNECTED", token);
                }
            }
        }
        else
        {
            // Convert returns a (typeId, eventId) pair. Each category casts eventId to its own
            // enum and creates the matching concrete event. An eventId that matches no case in its
            // category leaves integralEvent null, and nothing is sent.
            var eventType = @event.Topic.Convert();

            switch (eventType.typeId)
            {
                case IntegralEventType.AccessControl:
                    {
                        switch ((IntegralAccessControlTypeEvent)eventType.eventId)
                        {
                            case IntegralAccessControlTypeEvent.Accident:
                                {
                                    integralEvent = new AccessControlAccident();
                                    break;
                                }
                            case IntegralAccessControlTypeEvent.Fault:
                                {
                                    integralEvent = new AccessControlFault();
                                    break;
                                }
                        }

                        if (integralEvent != null)
                        {
                            // Map(source, destination) fills the already created instance, so the
                            // concrete type picked above is kept while the shared fields are
                            // copied in. The same pattern repeats for every category below.
                            integralEvent = _mapper.Map<NotificationEvent, IAccessControlEvent>(@event, (IAccessControlEvent)integralEvent);
                        }

                        break;
                    }
                case IntegralEventType.FireAlarm:
                    {
                        switch ((IntegralFireAlarmTypeEvent)eventType.eventId)
                        {
                            case IntegralFireAlarmTypeEvent.Alarm:
                                {
                                    integralEvent = new FireAlarmAlarm();
                                    break;
                                }
                            case IntegralFireAlarmTypeEvent.Fire:
                                {
                                    integralEvent = new FireAlarmFire();
                                    break;
                                }
                            case IntegralFireAlarmTypeEvent.Fault:
                                {
                                    integralEvent = new FireAlarmFault();
                                    break;
                                }
                        }

                        if (integralEvent != null)
                        {
                            integralEvent = _mapper.Map<NotificationEvent, IFireAlarmEvent>(@event, (IFireAlarmEvent)integralEvent);
                        }

                        break;
                    }
                case IntegralEventType.GasAnalysis:
                    {
                        switch ((IntegralGasAnalysisTypeEvent)eventType.eventId)
                        {
                            case IntegralGasAnalysisTypeEvent.ConcentrationExceeded:
                                {
                                    integralEvent = new GasAnalysisConcentrationExceeded();
                                    break;
                                }
                        }

                        if (integralEvent != null)
                        {
                            integralEvent = _mapper.Map<NotificationEvent, IGasAnalysisEvent>(@event, (IGasAnalysisEvent)integralEvent);
                        }

                        break;
                    }
                case IntegralEventType.Introscopy:
                    {
                        switch ((IntegralIntroscopyTypeEvent)eventType.eventId)
                        {
                            case IntegralIntroscopyTypeEvent.LimitExceeded:
                                {
                                    integralEvent = new IntroscopyLimitExceeded();
                                    break;
                                }
                        }

                        if (integralEvent != null)
                        {
                            integralEvent = _mapper.Map<NotificationEvent, IIntroscopyEvent>(@event, (IIntroscopyEvent)integralEvent);
                        }
                        break;
                    }
                case IntegralEventType.MetalDetector:
                    {
                        switch ((IntegralMetalDetectorTypeEvent)eventType.eventId)
                        {
                            case IntegralMetalDetectorTypeEvent.Detect:
                                {
                                    integralEvent = new MetalDetectorDetect();
                                    break;
                                }
                        }

                        if (integralEvent != null)
                        {
                            integralEvent = _mapper.Map<NotificationEvent, IMetalDetectorEvent>(@event, (IMetalDetectorEvent)integralEvent);
                        }

                        break;
                    }
                case IntegralEventType.NeutronProbing:
                    {
                        switch ((IntegralNeutronProbingTypeEvent)eventType.eventId)
                        {
                            case IntegralNeutronProbingTypeEvent.Detect:
                                {
                                    integralEvent = new NeutronProbingDetect();
                                    break;
                                }
                        }

                        if (integralEvent != null)
                        {
                            integralEvent = _mapper.Map<NotificationEvent, INeutronProbingEvent>(@event, (INeutronProbingEvent)integralEvent);
                        }

                        break;
                    }
                case IntegralEventType.RadiationMonitoring:
                    {
                        switch ((IntegralRadiationMonitoringTypeEvent)eventType.eventId)
                        {
                            case IntegralRadiationMonitoringTypeEvent.Detect:
                                {
                                    integralEvent = new RadiationMonitoringDetect();
                                    break;
                                }
                        }

                        if (integralEvent != null)
                        {
                            integralEvent = _mapper.Map<NotificationEvent, IRadiationMonitoringEvent>(@event, (IRadiationMonitoringEvent)integralEvent);
                        }

                        break;
                    }
                case IntegralEventType.SteamDetector:
                    {
                        switch ((IntegralSteamDetectorTypeEvent)eventType.eventId)
                        {
                            case IntegralSteamDetectorTypeEvent.Detect:
                                {
                                    integralEvent = new SteamDetectorDetect();
                                    break;
                                }
                        }

                        if (integralEvent != null)
                        {
                            integralEvent = _mapper.Map<NotificationEvent, ISteamDetectorEvent>(@event, (ISteamDetectorEvent)integralEvent);
                        }

                        break;
                    }
                case IntegralEventType.VideoSurveilance:
                    {
                        switch ((IntegralVideoSurveillanceSystemTypeEvent)eventType.eventId)
                        {
                            case IntegralVideoSurveillanceSystemTypeEvent.Authorization:
                                {
                                    integralEvent = new VideoSurveillanceSystemAuthorization();
                                    break;
                                }
                            case IntegralVideoSurveillanceSystemTypeEvent.ChannelConnect:
                                {
                                    integralEvent = new VideoSurveillanceSystemChannelConnect();
                                    break;
                                }
                            case IntegralVideoSurveillanceSystemTypeEvent.ChannelDisconnect:
                                {
                                    integralEvent = new VideoSurveillanceSystemChannelDisconnect();
                                    break;
                                }
                            case IntegralVideoSurveillanceSystemTypeEvent.CopyDBRecordRequest:
                                {
                                    integralEvent = new VideoSurveillanceSystemCopyDBRecordRequest();
                                    break;
                                }
                            case IntegralVideoSurveillanceSystemTypeEvent.DeleteRecordRequest:
                                {
                                    integralEvent = new VideoSurveillanceSystemDeleteRecordRequest();
                                    break;
                                }
                            case IntegralVideoSurveillanceSystemTypeEvent.EditDBRecordRequest:
                                {
                                    integralEvent = new VideoSurveillanceSystemEditDBRecordRequest();
                                    break;
                                }
                            case IntegralVideoSurveillanceSystemTypeEvent.MotionDetectorTrigger:
                                {
                                    integralEvent = new VideoSurveillanceSystemMotionDetectorTrigger();
                                    break;
                                }
                            case IntegralVideoSurveillanceSystemTypeEvent.ReadRecordRequest:
                                {
                                    integralEvent = new VideoSurveillanceSystemReadRecordRequest();
                                    break;
                                }
                            case IntegralVideoSurveillanceSystemTypeEvent.RecordTurnOff:
                                {
                                    integralEvent = new VideoSurveillanceSystemRecordTurnOff();
                                    break;
                                }
                            case IntegralVideoSurveillanceSystemTypeEvent.RecordTurnOn:
                                {
                                    integralEvent = new VideoSurveillanceSystemRecordTurnOn();
                                    break;
                                }
                            case IntegralVideoSurveillanceSystemTypeEvent.ServerPowerOff:
                                {
                                    integralEvent = new VideoSurveillanceSystemServerPowerOff();
                                    break;
                                }
                            case IntegralVideoSurveillanceSystemTypeEvent.ServerPowerOn:
                                {
                                    integralEvent = new VideoSurveillanceSystemServerPowerOn();
                                    break;
                                }
                        }

                        if (integralEvent != null)
                        {
                            integralEvent = _mapper.Map<NotificationEvent, IVideoSurveillanceEvent>(@event, (IVideoSurveillanceEvent)integralEvent);
                        }

                        break;
                    }
                case IntegralEventType.VehicleInspection:
                    {
                        switch ((IntegralVehicleInspectionSystemTypeEvent)eventType.eventId)
                        {
                            case IntegralVehicleInspectionSystemTypeEvent.Detect:
                                {
                                    integralEvent = new VehicleInspectionSystemDetect();
                                    break;
                                }
                        }

                        if (integralEvent != null)
                        {
                            integralEvent = _mapper.Map<NotificationEvent, IVehicleInspectionSystemEvent>(@event, (IVehicleInspectionSystemEvent)integralEvent);
                        }

                        break;
                    }
                // Unknown topics stop here. Categories with no case in this switch fall through
                // with integralEvent null and also produce no output.
                case IntegralEventType.Unknown:
                    return;
            }

            // Collects the event's extra fields into a dictionary, one block per interface the
            // event implements. Null values become empty strings. Every key appears in only one
            // block, so an event implementing several interfaces never hits Dictionary.Add's
            // duplicate-key exception.
            if (integralEvent != null)
            {
                var eventID = integralEvent.EventID;
                // Localization key built from EventID. For example, EventID "X" gives
                // "EVENT_INTEGRAL_CONTROLLER_X", which is looked up below as
                // "event_integral_controller_x".
                var key = $"EVENT_INTEGRAL_CONTROLLER_{eventID}";

                var dict = new Dictionary<string, object>();

                if (integralEvent is IIntegralID integralID)
                {
                    dict.Add("id", integralID.ID == null ? string.Empty : integralID.ID);
                }

                if (integralEvent is IIntegralAccount integralAccount)
                {
                    dict.Add("account", integralAccount.Account == null ? string.Empty : integralAccount.Account);
                }

                if (integralEvent is IIntegralCategory integralCategory)
                {
                    dict.Add("category", integralCategory.Category == null ? string.Empty : integralCategory.Category);
                }

                if (integralEvent is IIntegralComment integralComment)
                {
                    dict.Add("comment", integralComment.Comment == null ? string.Empty : integralComment.Comment);
                }

                if (integralEvent is IIntegralMeasures integralMeasures)
                {
                    dict.Add("measures", integralMeasures.Measures == null ? string.Empty : integralMeasures.Measures);
                }

                if (integralEvent is IIntegralPicture integralPicture)
                {
                    dict.Add("photo", integralPicture.Picture == null ? string.Empty : integralPicture.Picture);
                }

                if (integralEvent is IIntegralPlace integralPlace)
                {
                    dict.Add("place", integralPlace.Place == null ? string.Empty : integralPlace.Place);
                }

                if (integralEvent is IAccessControlEvent integralAccessControlEvent)
                {
                    dict.Add("name", integralAccessControlEvent.Name == null ? string.Empty : integralAccessControlEvent.Name);
                }

                if (integralEvent is IFireAlarmEvent integralFireAlarmEvent)
                {
                    dict.Add("zone", integralFireAlarmEvent.Zone == null ? string.Empty : integralFireAlarmEvent.Zone);
                }

                if (integralEvent is IGasAnalysisEvent integralGasAnalysisEvent)
                {
                    dict.Add("concentration", integralGasAnalysisEvent.Concentration == null ? string.Empty : integralGasAnalysisEvent.Concentration);
                    dict.Add("concentrationLimit", integralGasAnalysisEvent.ConcentrationLimit == null ? string.Empty : integralGasAnalysisEvent.ConcentrationLimit);
                    dict.Add("gastype", integralGasAnalysisEvent.GasType == null ? string.Empty : integralGasAnalysisEvent.GasType);
                }

                if (integralEvent is IIntroscopyEvent integralIntroscopyEvent)
                {
                    dict.Add("result", integralIntroscopyEvent.Result == null ? string.Empty : integralIntroscopyEvent.Result);
                }

                if (integralEvent is INeutronProbingEvent integralNeutronProbingEvent)
                {
                    dict.Add("explosivetype", integralNeutronProbingEvent.ExplosiveType == null ? string.Empty : integralNeutronProbingEvent.ExplosiveType);
                    dict.Add("location", integralNeutronProbingEvent.Location == null ? string.Empty : integralNeutronProbingEvent.Location);
                }

                if (integralEvent is IVideoSurveillanceEvent integralVideoSurveillanceEvent)
                {
                    // Priority is cast to object so that both branches of the conditional have a
                    // common type.
                    dict.Add("priority", integralVideoSurveillanceEvent.Priority == null ? string.Empty : (object)integralVideoSurveillanceEvent.Priority);
                }

                if (integralEvent is IVehicleInspectionSystemEvent integralVehicleInspectionSystemEvent)
                {
                    dict.Add("directionofmovement", integralVehicleInspectionSystemEvent.DirectionOfMovement == null ? string.Empty : integralVehicleInspectionSystemEvent.DirectionOfMovement);
                    dict.Add("admissiondecision", integralVehicleInspectionSystemEvent.AdmissionDecision == null ? string.Empty : integralVehicleInspectionSystemEvent.AdmissionDecision);
                    dict.Add("numberplate", integralVehicleInspectionSystemEvent.NumberPlate == null ? string.Empty : integralVehicleInspectionSystemEvent.NumberPlate);
                    dict.Add("model", integralVehicleInspectionSystemEvent.Model == null ? string.Empty : integralVehicleInspectionSystemEvent.Model);
                    dict.Add("manufacturer", integralVehicleInspectionSystemEvent.Manufacturer == null ? string.Empty : integralVehicleInspectionSystemEvent.Manufacturer);
                    dict.Add("color", integralVehicleInspectionSystemEvent.Color == null ? string.Empty : integralVehicleInspectionSystemEvent.Color);
                }

                var settings = _factory.CreateSettings<object>(dict);

                // eventdescr is null only when Localizer is null. Then the description falls back
                // to the event's Comment and Measures joined by a space.
                var eventdescr = Localizer != null ?  Localizer[key.ToLower()] ?? "" : null;

                // A matched child gets the event under its own EventID. Without a child, the root
                // gets it under "EVENT_UNI" with the same system name, description and settings.
                if (child != null)
                {
                    await child.SendCustomEvent(root.DataBus, eventID, integralEvent.SystemName, eventdescr ?? @event.Comment + " " + @event.Measures, settings, token);
                }
                else
                {
                    await root.SendCustomEvent(root.DataBus, "EVENT_UNI", integralEvent.SystemName, eventdescr ?? @event.Comment + " " + @event.Measures, settings, token);
                }
            }
        }
    }

    /// <summary>
    /// No actions are implemented, so every action request on this driver throws
    /// NotSupportedException.
    /// </summary>
    protected override Task<IMessage> PerformAction(RootNode<IntegralDevice> node, IUnit unit, IAction action, CancellationToken token)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Sets up one root and then does not return until its token is cancelled. The steps are: parse
    /// the endpoint, create and attach the device, register it, reset states, then supervise the
    /// background tasks.
    /// </summary>
    protected override async ValueTask PostInitialize(RootNode<IntegralDevice> root, CancellationToken token)
    {

        Logger.LogDebug(eventId: PARAMS.LoggerID, "PostInitialize() started {0}", root.Uid);

        // Falls back to loopback when "address" is missing. If the value does not parse, address
        // is replaced below. The raw ip string is still what gets logged and passed to
        // PingAndGetLocalIP.
        var ip = root.Settings.Get<string>("address", "127.0.0.1");

        IPAddress.TryParse(ip, out var address);

        if (address == null)
        {
            Logger.LogError(eventId: PARAMS.LoggerID, "IP address is wrong, replaced to 127.0.0.1");
            address = IPAddress.Parse("127.0.0.1");
        }

        // Port defaults to 8888 when the setting is absent.
        var port = root.Settings.Get<int>("port", 8888);


        Logger.LogTrace(eventId: PARAMS.LoggerID, "Creating IntegralDevice {ip}:{port}", ip, port);

        var device = new IntegralDevice(address, port, this, _endpoint, Logger, token);

        Logger.LogTrace(eventId: PARAMS.LoggerID, "IntegralDevice created");

        await root.SetupApi(device);

        Logger.LogTrace(eventId: PARAMS.LoggerID, "Register IntegralDevice in Infrastructure");

        // The device is attached to the root before it is registered with the shared endpoint.
        _endpoint.Register(device);

        Logger.LogTrace(eventId: PARAMS.LoggerID, "Update initial states");

        // The root starts disconnected and every child starts unknown. Real values arrive later
        // from connection messages, notifications or child monitoring.
        await root.SetConnection(false, root.DataBus, Localizer, token);

        var childrens = root.GetChildren();

        foreach (var child in childrens)
        {
            await child.SetUnknown(root.DataBus, Localizer, token);
        }

        Logger.LogTrace(eventId: PARAMS.LoggerID, "PostInitialize() ended {0}", root.Uid);

        // Both tasks start as already completed, so the first pass of the loop starts both. Later
        // passes restart only whichever task has finished.
        var childMonitoringTask = Task.CompletedTask;
        var eventServerTask = Task.CompletedTask;

        while (!token.IsCancellationRequested)
        {
            if (childMonitoringTask.IsCompleted)
            {
                childMonitoringTask = startChildMonitoring(root, device, token);
            }

            if (eventServerTask.IsCompleted)
            {
                // PingAndGetLocalIP runs synchronously here. Its result is the local address the
                // event server listens on.
                var localip = SsoiApi.PingAndGetLocalIP(ip, port, Logger, token);

                eventServerTask = _eventServer.Start(localip, token);
            }


            // Waits until either task finishes, then pauses 3 seconds so that a task failing
            // immediately is restarted at most about every 3 seconds. The loop condition is
            // checked only after that pause.
            await Task.WhenAny(childMonitoringTask, eventServerTask);

            await Task.Delay(3_000);
        }
    }

    /// <summary>
    /// Polls every 5 seconds. When the device is disconnected, every child is set unknown.
    /// Otherwise ChildStateMonitoring's map of child address to online flag is applied. Children
    /// missing from that map keep their previous state.
    /// </summary>
    private async Task startChildMonitoring(RootNode<IntegralDevice> root, IntegralDevice device, CancellationToken token)
    {
        Logger.LogDebug(eventId: PARAMS.LoggerID, "Start child monitoring {0}", root.Uid);
        while (!token.IsCancellationRequested)
        {
            // This delay is outside the try block, so cancellation during the wait leaves the
            // method with an exception. The supervisor in PostInitialize then sees the task as
            // completed.
            await Task.Delay(5_000, token);
            // An exception inside one polling pass is dropped, and the next pass runs after the
            // following delay.
            try
            {
                var ixraren_children = root.GetChildren();

                if (!device.IsConnected)
                {
                    foreach (var ixraren_child in ixraren_children)
                    {
                        await ixraren_child.SetUnknown(root.DataBus, Localizer , token);
                    }
                }
                else
                {
                    var childrenStates = await device.ChildStateMonitoring(token);

                    if (childrenStates != null && childrenStates.Count > 0)
                    {
                        Logger.LogTrace(eventId: PARAMS.LoggerID, "PostInitialize() monitoring {0} childrenCount={1}", root.Uid, childrenStates.Count);

                        foreach (var child in childrenStates.Keys)
                        {
                            // Matches each reported address to a child's "address" setting.
                            // Reported addresses with no matching child are logged and skipped.
                            var ixraren_child = ixraren_children.FirstOrDefault(c => c.Settings.Get<string>("address") == child);
                            if (ixraren_child == null)
                            {
                                Logger.LogTrace(eventId: PARAMS.LoggerID, "PostInitialize() monitoring {0} ixraren_child not found, address={1}", root.Uid, child);
                                continue;
                            }

                            await ixraren_child.SetOnline(childrenStates[child], root.DataBus, Localizer, token);
                        }
                    }
                    else
                    {
                        if (childrenStates != null)
                        {
                            Logger.LogTrace(eventId: PARAMS.LoggerID, "PostInitialize() monitoring {0} childrenCount={1}", root.Uid, childrenStates.Count);
                        }
                        else
                        {
                            Logger.LogTrace(eventId: PARAMS.LoggerID, "PostInitialize() monitoring {0} childrenStates=null", root.Uid);
                        }
                    }
                }
            }
            catch
            {

            }
        }
        Logger.LogDebug(eventId: PARAMS.LoggerID, "Finished child monitoring {0}", root.Uid);
    }

    /// <summary>
    /// Only a change to "address" or "port" rebuilds the connection. Other changes just pass
    /// through the logging.
    /// </summary>
    protected override async Task UpdateSettings(RootNode<IntegralDevice> RootNode, IUnit node, ISettings settings, IDictionary<string, (object oldVal, object newVal)> dictionaty, CancellationToken token)
    {
        Logger.LogTrace(eventId: PARAMS.LoggerID, "UpdateSettings() started {0}", RootNode.Uid);

        if (dictionaty.Any(x => x.Key == "address" || x.Key == "port"))
        {
            // The root's current task is cancelled first. PostInitialize is then started with
            // RootNode.Token and is not awaited, so this method returns while the new device setup
            // and its loop continue in the background.
            RootNode.CancelTask();
            Logger.LogTrace(eventId: PARAMS.LoggerID, "UpdateSettings() execute PostInitialize({0}", RootNode.Uid);
            PostInitialize(RootNode, RootNode.Token);
        }

        Logger.LogTrace(eventId: PARAMS.LoggerID, "UpdateSettings() ended {0}", RootNode.Uid);
    }
}
