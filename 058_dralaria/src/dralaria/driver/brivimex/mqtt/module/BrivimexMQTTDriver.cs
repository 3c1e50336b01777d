/*
 * Connects the platform's driver tree to a Brivimex controller over MQTT and turns what the device
 * reports into units, states and events. PostInitialize builds a BrivimexMQTTRoot from the root's
 * settings and gives it this driver as the message consumer. It then connects the device and
 * reports the connection status every five seconds until cancelled. DownloadConfiguration asks
 * that device for its configuration and yields units paired with their parent Uid. ProcessMessage
 * takes verbalized events, connection events and state events, finds the affected child again by
 * settings such as acc_title, acc_name, controller_name or territory_id, and writes events and
 * state lists to the root's DataBus. PerformAction maps access point action ids to device
 * commands, and UpdateSettings restarts PostInitialize when a connection setting changes.
 */
using dralaria.driver.brivimex.mqtt.module.api.enums;
using dralaria.driver.brivimex.mqtt.module.api.events;
using dralaria.driver.brivimex.mqtt.module.consts;
using dralaria.driver.brivimex.mqtt.module.api.tree;
using dralaria.driver.brivimex.mqtt.module.api.tree.interfaces;
using dralaria.driver.brivimex.mqtt.module.interfaces;
using dralaria.driver.brivimex.mqtt.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.@extension;
using dralaria.primitives.service.interfaces;
using dralaria.boilerplate.data.model;
using AutoMapper;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;
using Brivimex.Bus.Mqtt;
using Brivimex.Client;
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;
using System.Text;
using dralaria.primitives.server.exceptions;
using dralaria.primitives;

namespace dralaria.driver.brivimex.mqtt.module
{
    /// <summary>
    /// Driver for a BrivimexMQTTRoot tree. As IMessageConsumer it is also the sink that each root
    /// device object pushes its events into, through ProcessMessage.
    /// </summary>
    public class BrivimexMQTTDriver : Driver<BrivimexMQTTRoot>, IMessageConsumer
    {
        private readonly IMapper _mapper;
        /// <summary>
        /// Kept so that each BrivimexMQTTRoot built in PostInitialize gets its own typed logger.
        /// </summary>
        private readonly ILoggerFactory _loggerFactory;
        /// <summary>
        /// Builds the ISettings attached to every event that ProcessMessage creates.
        /// </summary>
        private readonly IFactory _factory;
        /// <summary>
        /// Passed through unchanged to each BrivimexMQTTRoot created in PostInitialize.
        /// </summary>
        private readonly IBrivimexClientFactory _brivimexClientFactory;

        /// <summary>
        /// The driver's own logger comes from the same factory and goes to the base class together
        /// with the mediator and localizer. The Logger and Localizer used below are not declared in
        /// this class.
        /// </summary>
        public BrivimexMQTTDriver(ILoggerFactory loggerFactory,
            IMediator mediator,
            IMapper mapper,
            IFactory factory,
            IBrivimexClientFactory brivimexClientFactory,
            IStringLocalizer<BrivimexMQTTDriver> stringLocalizer)
            : base(logger: loggerFactory.CreateLogger<BrivimexMQTTDriver>(), mediator: mediator, stringLocalizer: stringLocalizer)
        {
            this._loggerFactory = loggerFactory;
            this._mapper = mapper;
            this._factory = factory;
            this._brivimexClientFactory = brivimexClientFactory;
        }

        /// <summary>
        /// Fixed identity strings reported to the base Driver. They are constants and hold no
        /// state.
        /// </summary>
        public override string Brand => "Brivimex";

        public override string Model => "BrivimexNEXT";

        public override string Version => "1.0.0";

        public override string AsmName => "dralaria.driver.brivimex.mqtt";

        public override string ServiceOwner => "BRIVIMEX_MQTT_ROOT";

        #region Protected methods
        /// <summary>
        /// Runs for the lifetime of one connection. It reads the settings, attaches the device to
        /// the root and connects it, then loops until the token is cancelled.
        /// </summary>
        protected override async ValueTask PostInitialize(RootNode<BrivimexMQTTRoot> root, CancellationToken token)
        {
            // The address must be a literal IP address, because IPAddress.Parse throws
            // FormatException for a host name. Only the password read here falls back to an empty
            // string.
            var ip_address = root.Settings.Get<string>("address");
            var ip_port = root.Settings.Get<int>("port");
            var login = root.Settings.Get<string>("login");
            var pass = root.Settings.Get<string>("password", string.Empty);            

            // The using declaration keeps the device alive through the whole polling loop below.
            // It is disposed only when the method ends, which happens when Task.Delay throws on
            // cancellation or when a call fails.
            using var device = new BrivimexMQTTRoot(
                address: IPAddress.Parse(ip_address),
                port: ip_port,
                login: login,
                password: pass,
                consumer: this,
                brivimexClientFactory: _brivimexClientFactory,
                logger: _loggerFactory.CreateLogger<BrivimexMQTTRoot>(),
                token: token);
            // The device is attached to the root before it connects. DownloadConfiguration and
            // PerformAction later reach it through root.DeviceLogic.
            await root.SetupApi(device);
            // Disconnected is reported before Connect, so the root's CONNECTED and DISCONNECTED
            // states start from a known false value. A later true report from the loop then counts
            // as a change in ProcessMessage.
            await this.ProcessMessage(new ConnectionStateEvent(IPAddress.Parse(ip_address), false), token);

            // Connect comes before InitializeListeners, so the listeners are set up on a connected
            // device.
            await device.Connect(token);
            await device.InitializeListeners(token);

            // Polls every 5000 ms and reports device.IsConnected. ProcessMessage writes root
            // states and events only when they change, so a steady status produces no repeated
            // root events. Cancellation ends the loop through Task.Delay throwing
            // TaskCanceledException, not through the loop condition alone.
            while (!token.IsCancellationRequested)
            {
                await Task.Delay(5000, token);
                await this.ProcessMessage(new ConnectionStateEvent(device.Address, device.IsConnected), token);
            }
        }

        /// <summary>
        /// Refreshes the device configuration and yields (parent Uid, unit) pairs with parents
        /// before children. The root comes first, then one unit per child, and the territories of a
        /// group follow that group.
        /// </summary>
        protected async override IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<BrivimexMQTTRoot> root, IUnit unit, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
        {

            // With no device attached there is nothing to download, so a bare Exception is thrown.
            if (root.DeviceLogic == null)
            {
                throw new Exception();
            }

            var address = root.Settings.Get<string>("address");

            // DeviceLogic must be the BrivimexMQTTRoot created by PostInitialize. Any other type
            // is rejected as a bad tree.
            if (!(root.DeviceLogic is BrivimexMQTTRoot device))
                throw new Exception("Bad tree structure");

            // Awaited before device.Childs is read in the loop below.
            await device.DownloadConfiguration(token);

            // The root is yielded with an empty parent Uid, ahead of every child that names
            // root.Uid as its parent.
            yield return ("", root);

            // The type checks run in order and the first match wins, so each child yields at most
            // one unit. The general BrivimexMQTTController and BrivimexMQTTAccessPoint checks come
            // after their specific variants, and a child that matches none of them yields nothing.
            foreach (var child in device.Childs)
            {
                if (child is BrivimexMQTTTerritoryGroup territoryGroup)
                {
                    // A territory group is yielded before its territories. Those territories take
                    // the group unit's new Uid as their parent, not the root's.
                    var territory_group_unit = await this.ConstructUnit(root.Uid, "BRIVIMEX_MQTT_TERRITORY_GROUP", territoryGroup.Title, territoryGroup.Settings, root);

                    yield return (root.Uid, territory_group_unit);

                    foreach (BrivimexMQTTTerritory territory in territoryGroup.Territories)
                    {
                        var territory_unit = await this.ConstructUnit(territory_group_unit.Uid, "BRIVIMEX_MQTT_TERRITORY", territory.Title, territory.Settings, root);
                        yield return (territory_group_unit.Uid, territory_unit);
                    }
                }
                else if (child is BrivimexMQTTTerritory territory)
                {
                    var territory_unit = await this.ConstructUnit(root.Uid, "BRIVIMEX_MQTT_TERRITORY", territory.Title, territory.Settings, root);

                    yield return (root.Uid, territory_unit);
                }
                else if (child is BrivimexMQTTControllerNC8K controller8K)
                {
                    var controller8k_unit = await this.ConstructUnit(root.Uid, "BRIVIMEX_MQTT_CONTROLLER_NC8K", controller8K.Title, controller8K.Settings, root);
                    // The description setting is set to the text "empty" when it is absent, so the
                    // unit always carries a controller_desc.
                    if (controller8k_unit.Settings.Get("controller_desc") == null)
                        controller8k_unit.Settings.Set("controller_desc", "empty");
                    yield return (root.Uid, controller8k_unit);
                }
                else if (child is BrivimexMQTTControllerNC60KM controller60KM)
                {
                    var controller60KM_unit = await this.ConstructUnit(root.Uid, "BRIVIMEX_MQTT_CONTROLLER_NC60KM", controller60KM.Title, controller60KM.Settings, root);

                    yield return (root.Uid, controller60KM_unit);
                }
                else if (child is BrivimexMQTTControllerNC100K controller100K)
                {
                    var controller100K_unit = await this.ConstructUnit(root.Uid, "BRIVIMEX_MQTT_CONTROLLER_NC100K", controller100K.Title, controller100K.Settings, root);

                    yield return (root.Uid, controller100K_unit);
                }
                else if (child is BrivimexMQTTController controller)
                {
                    var controller_unit = await this.ConstructUnit(root.Uid, "BRIVIMEX_MQTT_CONTROLLER", controller.Title, controller.Settings, root);

                    yield return (root.Uid, controller_unit);
                }
                else if (child is BrivimexMQTTAccessPointDoor accessPointDoor)
                {
                    var accessPointDoor_unit = await this.ConstructUnit(root.Uid, "BRIVIMEX_MQTT_ACCESS_POINT_DOOR", accessPointDoor.Title, accessPointDoor.Settings, root);
                    // As with controllers, acc_desc is set to "empty" when absent. Gateways and
                    // turnstiles get no such default.
                    if (accessPointDoor_unit.Settings.Get("acc_desc") == null)
                        accessPointDoor_unit.Settings.Set("acc_desc", "empty");
                    yield return (root.Uid, accessPointDoor_unit);
                }
                else if (child is BrivimexMQTTAccessPointGateway accessPointGateway)
                {
                    var accessPointGateway_unit = await this.ConstructUnit(root.Uid, "BRIVIMEX_MQTT_ACCESS_POINT_GATEWAY", accessPointGateway.Title, accessPointGateway.Settings, root);

                    yield return (root.Uid, accessPointGateway_unit);
                }
                else if (child is BrivimexMQTTAccessPointTurnstile accessPointTurnstile)
                {
                    var accessPointTurnstile_unit = await this.ConstructUnit(root.Uid, "BRIVIMEX_MQTT_ACCESS_POINT_TURNSTILE", accessPointTurnstile.Title, accessPointTurnstile.Settings, root);

                    yield return (root.Uid, accessPointTurnstile_unit);
                }
                else if (child is BrivimexMQTTAccessPoint accessPoint)
                {
                    var accessPoint_unit = await this.ConstructUnit(root.Uid, "BRIVIMEX_MQTT_ACCESS_POINT", accessPoint.Title, accessPoint.Settings, root);

                    yield return (root.Uid, accessPoint_unit);
                }
            }
        }

        /// <summary>
        /// Single entry point for everything the device pushes. T is used only for pattern
        /// matching, so a value of any other type is ignored. Each branch first finds the root by
        /// its address setting and then the child the message concerns, and it returns without
        /// output when either is missing.
        /// </summary>
        public async Task ProcessMessage<T>(T data, CancellationToken token)
        {
            if (data is IBrivimexMQTTRootEvent eventData)
            {
                // The root is matched by comparing its address setting with the event address in
                // IPAddress.ToString form. A setting that IPAddress.Parse accepts but that is
                // written differently from that form would not match.
                var root = this.Repository.GetAll().FirstOrDefault(x => x?.Settings.Get("address", "") == eventData.RootAddress.ToString());

                if (root == null)
                    return;

                // AnyVerbalizedEvent is tested first and dropped without output.
                if (eventData is AnyVerbalizedEvent)
                {
                    return;
                }
                else if (eventData is AccessPointVerbalizedEvent accessPointEvent)
                {
                    var payload = accessPointEvent.Event.Delivery.Payload;
                    // Left empty, so events from this branch carry empty settings.
                    var dict = new ConcurrentDictionary<string, object>();

                    // The access point is identified by the event item whose type is access_point.
                    // Its raw title is matched as text against each child's acc_title setting.
                    var accessPointIDItem = accessPointEvent.Event.Items.Where(c => c.Type.Type == "access_point")?.FirstOrDefault();

                    if (accessPointIDItem == null)
                        return;

                    var accessPoint = root.GetChildren().Where(x => x.Settings.Get("acc_title", "").ToString() == accessPointIDItem.Title.ValueRaw.ToString()).FirstOrDefault();
                    
                    if (accessPoint == null)
                        return;
            
                    // Only payloads with an @event_data value go on. Its title.iv text becomes the
                    // event id through GetEventIDFromEvent.
                    var eventData_from_event = payload["@event_data"];
                                         
                    if (eventData_from_event == null)
                        return;
                    var event_id = GetEventIDFromEvent(eventData_from_event);

                    // ACCESS_GRANTED is written as an ACCESS_IN event that carries the first
                    // subject's title and the card code. Any other id is passed through unchanged
                    // as the event id.
                    if (event_id.ToUpper() == "ACCESS_GRANTED")
                    {
                        // The first identifier title is parsed as hexadecimal and rewritten in
                        // decimal. For example, 1A2B becomes 6699, and that decimal text is also
                        // stored as the SmartCard identifier.
                        var code = int.Parse(accessPointEvent.Event.Identifiers[0].Title.ToString(), NumberStyles.HexNumber).ToString();

                        var ev = accessPoint.CreateEvent("ACCESS_IN", Localizer[$"epm_{event_id.ToLower()}"], $"{accessPointEvent.Event.Subjects[0].Title}, {Localizer["card"]}: {code}", _factory.CreateSettings<object>(dict));
                        ev.SetIdentifier(new Identifier<SmartCard>(new SmartCard(0, code, "", "")));
                        await root.DataBus.Write(ev, token);
                    }
                    else
                    {
                        // Here the card is optional. It is read from IdentifierCodes, hexadecimal
                        // to decimal as above, only when that list is not empty. Without a card,
                        // the event text falls back to the localized event name.
                        string? card = null;

                        if (accessPointEvent.Event.IdentifierCodes.Count > 0)
                            card = int.Parse(accessPointEvent.Event.IdentifierCodes[0].Title.ToString(), NumberStyles.HexNumber).ToString();

                        var ev = accessPoint.CreateEvent(event_id, Localizer[$"epm_{event_id.ToLower()}"], card != null ? $"{Localizer["card"]}: {card}" : Localizer[$"epm_{event_id.ToLower()}"], _factory.CreateSettings<object>(dict));

                        if (card != null)
                            ev.SetIdentifier(new Identifier<SmartCard>(new SmartCard(0, card, "", "")));

                        await root.DataBus.Write(ev, token);
                    }
                }
                else if (eventData is NCVerbalizedEvent ncEvent)
                {
                    var payload = ncEvent.Event.Delivery.Payload;

                    var topic = ncEvent.Event.Delivery.Topic;

                    var dict = new ConcurrentDictionary<string, object>();

                    // The controller name is cut from the MQTT topic: everything after /device/,
                    // with /verbalized_event removed. For example, a/device/nc01/verbalized_event
                    // gives nc01, which is then matched against controller_name.
                    var controller = root.GetChildren().Where(x => x.Settings.Get("controller_name", "").ToString() == topic[(topic.IndexOf("/device/") + "/device/".Length)..].Replace("/verbalized_event", "")).FirstOrDefault();

                    if (controller == null)
                        return;

                    var eventData_from_event = payload["@event_data"];

                    if (eventData_from_event == null)
                        return;

                    var event_id = GetEventIDFromEvent(eventData_from_event);

                    // Both the title and the text are the localized epm_ string. The write uses
                    // CancellationToken.None, so the caller's token cannot cut it short.
                    await root.DataBus.Write(controller.CreateEvent(event_id, Localizer[$"epm_{event_id.ToLower()}"], Localizer[$"epm_{event_id.ToLower()}"], _factory.CreateSettings<object>(dict)), CancellationToken.None);
                }
                else if (eventData is TerritoryVerbalizedEvent territoryEvent)
                {
                    var payload = territoryEvent.Event.Delivery.Payload;

                    // Unlike the other verbalized branches, territory events copy selected payload
                    // fields into the event settings, including the ru entry of @event_data.title.
                    // TryAdd on a fresh dictionary adds each key once.
                    var dict = new ConcurrentDictionary<string, object>();

                    dict.TryAdd("territory_id", payload["territory_id"]);
                    dict.TryAdd("@event_data", payload["@event_data"]);
                    dict.TryAdd("@event_data_title_ru", ((payload["@event_data"]?["title"]?["ru"])));
                    dict.TryAdd("access_point_signatures", payload["access_point_signatures"]);
                    dict.TryAdd("reasons", payload["reasons"]);
                    dict.TryAdd("identifiers", payload["identifiers"]);

                    // The territory is found by comparing the payload's territory_id with each
                    // child's territory_id setting, both as text.
                    var territory = root.GetChildren().Where(x => x.Settings.Get("territory_id", "").ToString() == payload["territory_id"]?.ToString()).FirstOrDefault();

                    if (territory == null)
                        return;

                    var eventData_from_event = payload["@event_data"];

                    if (eventData_from_event == null)
                        return;

                    var event_id = GetEventIDFromEvent(eventData_from_event);

                    await root.DataBus.Write(territory.CreateEvent(event_id, Localizer[$"epm_{event_id.ToLower()}"], Localizer[$"epm_{event_id.ToLower()}"], _factory.CreateSettings<object>(dict)), CancellationToken.None);

                }
                else if (eventData is ConnectionStateEvent connEvent)
                {                    
                    // Two mirrored states are kept. CONNECTED is true and alarm-free while
                    // connected, and DISCONNECTED is true and Critical while not. The compound |=
                    // always evaluates both Update calls, so the second state is refreshed even
                    // when the first has already reported a change.
                    bool state_changed = root.ListCurrentStates.Update(root.CreateState("CONNECTED", Localizer["connected"], connEvent.IsConnected, connEvent.IsConnected ? AlarmLevel.NONE : AlarmLevel.Critical));
                    state_changed |= root.ListCurrentStates.Update(root.CreateState("DISCONNECTED", Localizer["disconnected"], !connEvent.IsConnected, !connEvent.IsConnected ? AlarmLevel.Critical : AlarmLevel.NONE));

                    // Only a change writes the state list and one CONNECTED or DISCONNECTED event,
                    // so the five-second poll does not repeat them.
                    if (state_changed)
                    {
                        await root.DataBus.Write(root.ListCurrentStates, CancellationToken.None);
                        
                        if(connEvent.IsConnected)
                            await root.DataBus.Write(root.CreateEvent("CONNECTED", Localizer["connected"]), CancellationToken.None);
                        else
                            await root.DataBus.Write(root.CreateEvent("DISCONNECTED", Localizer["disconnected"]), CancellationToken.None);
                    }
                    
                    // Child states follow the same report. Territory groups and territories are
                    // set to NORM and written whenever Update reports a change. Access points and
                    // the three controller kinds are forced to their disconnected state only when
                    // the connection has just dropped. A reconnection leaves them for later state
                    // events to restore, and other child kinds are not touched.
                    foreach(var child in root.GetChildren())
                    {
                        switch(child)
                        {
                            case BrivimexMQTTTerritoryGroupUnit:
                            case BrivimexMQTTTerritoryUnit:
                                if(child.ListCurrentStates.Update(child.CreateState("NORM", Localizer["state_brivimex_mqtt_child_norm"], true, AlarmLevel.NONE)))
                                {
                                    await root.DataBus.Write(child.ListCurrentStates, CancellationToken.None);
                                    await root.DataBus.Write(child.CreateEvent("NORM", Localizer["state_brivimex_mqtt_child_norm"]), CancellationToken.None);
                                }
                                break;
                            case BrivimexMQTTAccessPointDoorUnit:
                                if(state_changed && !connEvent.IsConnected)
                                    await child.SetStates(new List<string>() { "DOOR_DISCONNECTED" }, root.DataBus, Localizer, token);
                                break;
                            case BrivimexMQTTAccessPointGatewayUnit:
                                if (state_changed && !connEvent.IsConnected)
                                    await child.SetStates(new List<string>() { "GATEWAY_DISCONNECTED" }, root.DataBus, Localizer, token);
                                break;
                            case BrivimexMQTTAccessPointTurnstileUnit:
                                if (state_changed && !connEvent.IsConnected)
                                    await child.SetStates(new List<string>() { "TURNSTILE_DISCONNECTED" }, root.DataBus, Localizer, token);
                                break;
                            case BrivimexMQTTControllerNC100KUnit:
                                if (state_changed && !connEvent.IsConnected)
                                    await child.SetStates(new List<string>() { "DISCONNECTED" }, root.DataBus, Localizer, token);
                                break;
                            case BrivimexMQTTControllerNC8KUnit:
                                if (state_changed && !connEvent.IsConnected)
                                    await child.SetStates(new List<string>() { "DISCONNECTED" }, root.DataBus, Localizer, token);
                                break;
                            case BrivimexMQTTControllerNC60KMUnit:
                                if (state_changed && !connEvent.IsConnected)
                                    await child.SetStates(new List<string>() { "DISCONNECTED" }, root.DataBus, Localizer, token);
                                break;
                        }
                    }
                }               

            }
            else if(data is IStateEvent stateEvent)
            {
                // Same root lookup as above, but RootAddress is compared as it stands, without a
                // ToString call.
                var root = this.Repository.GetAll().FirstOrDefault(x => x?.Settings.Get("address", "") == stateEvent.RootAddress);

                if (root == null)
                    return;

                // The prefix separates state names per access point kind. Controllers use none, so
                // their CONNECTED and DISCONNECTED are the same names the connection branch sets
                // on them.
                var prefix = string.Empty;

                switch (data)
                {
                    // Each case is keyed on the concrete generic StateEvent type, so a state event
                    // of any other type has no effect.
                    case StateEvent<Brivimex.AccessPoint.States.AccessPointDoorState> accessPointDoor:
                        {
                            // Door, turnstile and gateway states are matched by the "acc_name"
                            // setting against the node name.
                            var ap = root.GetChildren().Where(x => x.Settings.Get("acc_name", "").ToString() == accessPointDoor.NodeName)?.FirstOrDefault();

                            // A missing unit and a missing state both end the call.
                            if (ap == null || accessPointDoor.State == null)
                                return;

                            var state = accessPointDoor.State;

                            prefix = "DOOR_";
                            // A disconnected access point gets only its DISCONNECTED state.
                            // Otherwise the list holds CONNECTED plus one entry per facet, built
                            // from the prefix, the facet and the upper-cased value; a lock state
                            // that prints as X gives DOOR_LOCK_X. SetStates receives the whole
                            // list at once.
                            if (!state.Connected)
                            {
                                await ap.SetStates(new List<string>() { $"{prefix}DISCONNECTED" }, root.DataBus, Localizer, token);
                            }
                            else
                            {
                                await ap.SetStates(new List<string>() {
                            $"{prefix}CONNECTED",
                            $"{prefix}{state.State.ToString().ToUpper()}",
                            $"{prefix}LOCK_{state.LockState.ToString().ToUpper()}",
                            $"{prefix}ABSOLUTE_BLOCK_MODE_{(state.AbsoluteBlockMode.ToString()).ToUpper()}",
                            $"{prefix}RELATIVE_BLOCK_MODE_{(state.RelativeBlockMode.ToString()).ToUpper()}",
                            $"{prefix}EMERGENCY_MODE_{(state.EmergencyMode.ToString()).ToUpper()}",
                                $"{prefix}GUARD_MODE_{state.GuardMode.ToString()!.ToUpper()}"
                                }, root.DataBus, Localizer, token);
                            }
                        }
                        break;
                    case StateEvent<Brivimex.AccessPoint.States.AccessPointTurnstileState> accessPointTurnstile:
                        {
                            var ap = root.GetChildren().Where(x => x.Settings.Get("acc_name", "").ToString() == accessPointTurnstile.NodeName)?.FirstOrDefault();

                            if (ap == null || accessPointTurnstile.State == null)
                                return;

                            var state = accessPointTurnstile.State;

                            // Turnstiles report two lock directions instead of one lock state and
                            // have no guard mode facet.
                            prefix = "TURNSTILE_";
                            if (!state.Connected)
                            {
                                await ap.SetStates(new List<string>() { $"{prefix}DISCONNECTED" }, root.DataBus, Localizer, token);
                            }
                            else
                            {
                                await ap.SetStates(new List<string>() {
                                $"{prefix}CONNECTED",
                                $"{prefix}{state.State.ToString().ToUpper()}",
                                $"{prefix}LOCK_DIRECTION0_{state.LockStateDirection0.ToString().ToUpper()}",
                                $"{prefix}LOCK_DIRECTION1_{state.LockStateDirection1.ToString().ToUpper()}",
                                $"{prefix}ABSOLUTE_BLOCK_MODE_{(state.AbsoluteBlockMode.ToString()).ToUpper()}",
                                $"{prefix}RELATIVE_BLOCK_MODE_{(state.RelativeBlockMode.ToString()).ToUpper()}",
                                $"{prefix}EMERGENCY_MODE_{(state.EmergencyMode.ToString()).ToUpper()}"
                            }, root.DataBus, Localizer, token);
                            }
                        }
                        break;
                    case StateEvent<Brivimex.AccessPoint.States.AccessPointGatewayState> accessPointGateway:
                        {
                            var ap = root.GetChildren().Where(x => x.Settings.Get("acc_name", "").ToString() == accessPointGateway.NodeName)?.FirstOrDefault();

                            if (ap == null || accessPointGateway.State == null)
                                return;

                            var state = accessPointGateway.State;

                            // Gateways report per-direction passage states as well as lock states.
                            // Their facet names join words without underscores, for example
                            // LOCKSTATEDIRECTION0_, not the turnstile's LOCK_DIRECTION0_.
                            prefix = "GATEWAY_";
                            if (!state.Connected)
                            {
                                await ap.SetStates(new List<string>() { $"{prefix}DISCONNECTED" }, root.DataBus, Localizer, token);
                            }
                            else
                            {
                                await ap.SetStates(new List<string>() {
                                $"{prefix}CONNECTED",
                                $"{prefix}{state.State.ToString().ToUpper()}",
                                $"{prefix}LOCKSTATEDIRECTION0_{state.LockStateDirection0.ToString().ToUpper()}",
                                $"{prefix}LOCKSTATEDIRECTION1_{state.LockStateDirection1.ToString().ToUpper()}",
                                $"{prefix}STATEDIRECTION0_{state.StateDirection0.ToString().ToUpper()}",
                                $"{prefix}STATEDIRECTION1_{state.StateDirection1.ToString().ToUpper()}",
                                $"{prefix}ABSOLUTE_BLOCK_MODE_{(state.AbsoluteBlockMode.ToString()).ToUpper()}",
                                $"{prefix}RELATIVE_BLOCK_MODE_{(state.RelativeBlockMode.ToString()).ToUpper()}",
                                $"{prefix}EMERGENCY_MODE_{(state.EmergencyMode.ToString()).ToUpper()}"
                            }, root.DataBus, Localizer, token);
                            }
                        }
                        break;
                    // Controller states arrive as a nullable ControllerState, so after the null
                    // check the value is unwrapped with a cast.
                    case StateEvent<Brivimex.Driver.NC8K.States.ControllerState?> controller8K:
                        {
                            var c = root.GetChildren().Where(x => x.Settings.Get("controller_name", "").ToString() == controller8K.NodeName)?.FirstOrDefault();

                            if (c == null || controller8K.State == null)
                                return;

                            var state = (Brivimex.Driver.NC8K.States.ControllerState)controller8K.State;

                            prefix = "";
                            if (!state.IsConnected)
                            {
                                await c.SetStates(new List<string>() { $"{prefix}DISCONNECTED" }, root.DataBus, Localizer, token);
                            }
                            else
                            {
                                // Each nullable facet is added only when it was reported, so
                                // SetStates sees CONNECTED plus whatever the controller sent. When
                                // only power is known, the list is just CONNECTED and POWER_ with
                                // the upper-cased value.
                                var array = new List<string>();

                                array.Add($"{prefix}CONNECTED");

                                if (state.Power != null)
                                    array.Add($"{prefix}POWER_{state.Power.Value.ToString().ToUpper()}");

                                if (state.Battery != null)
                                    array.Add($"{prefix}BATTERY_{state.Battery.Value.ToString().ToUpper()}");

                                if (state.AbsoluteBlockMode != null)
                                    array.Add($"{prefix}ABSOLUTE_BLOCK_MODE_{(state.AbsoluteBlockMode.Value.ToString()).ToUpper()}");

                                if (state.RelativeBlockMode != null)
                                    array.Add($"{prefix}RELATIVE_BLOCK_MODE_{(state.RelativeBlockMode.Value.ToString()).ToUpper()}");

                                if (state.EmergencyMode != null)
                                    array.Add($"{prefix}EMERGENCY_MODE_{(state.EmergencyMode.Value.ToString()).ToUpper()}");

                                if (state.FastLoadMode != null)
                                    array.Add($"{prefix}FASTLOADMODE_{(state.FastLoadMode.Value.ToString()).ToUpper()}");

                                if (state.GuardMode != null)
                                    array.Add($"{prefix}GUARD_MODE_{(state.GuardMode.Value.ToString()).ToUpper()}");

                                await c.SetStates(array, root.DataBus, Localizer, token);

                            }
                        }
                        break;
                    // Same scheme as NC8K, but NC60KM has no fast-load facet and also reports user
                    // base defragmentation.
                    case StateEvent<Brivimex.Driver.NC60KM.States.ControllerState?> controller60KM:
                        {
                            var c = root.GetChildren().Where(x => x.Settings.Get("controller_name", "").ToString() == controller60KM.NodeName)?.FirstOrDefault();

                            if (c == null || controller60KM.State == null)
                                return;

                            var state = (Brivimex.Driver.NC60KM.States.ControllerState)controller60KM.State;

                            prefix = "";
                            if (!state.IsConnected)
                            {
                                await c.SetStates(new List<string>() { $"{prefix}DISCONNECTED" }, root.DataBus, Localizer, token);
                            }
                            else
                            {
                                var array = new List<string>();

                                array.Add($"{prefix}CONNECTED");

                                if (state.Power != null)
                                    array.Add($"{prefix}POWER_{state.Power.Value.ToString().ToUpper()}");

                                if (state.Battery != null)
                                    array.Add($"{prefix}BATTERY_{state.Battery.Value.ToString().ToUpper()}");

                                if (state.AbsoluteBlockMode != null)
                                    array.Add($"{prefix}ABSOLUTE_BLOCK_MODE_{(state.AbsoluteBlockMode.Value.ToString()).ToUpper()}");

                                if (state.RelativeBlockMode != null)
                                    array.Add($"{prefix}RELATIVE_BLOCK_MODE_{(state.RelativeBlockMode.Value.ToString()).ToUpper()}");

                                if (state.EmergencyMode != null)
                                    array.Add($"{prefix}EMERGENCY_MODE_{(state.EmergencyMode.Value.ToString()).ToUpper()}");

                                if (state.UserBaseIsDefragmented != null)
                                    array.Add($"{prefix}USERBASEISDEFRAGMENTED_{(state.UserBaseIsDefragmented.Value.ToString()).ToUpper()}");


                                if (state.GuardMode != null)
                                    array.Add($"{prefix}GUARD_MODE_{(state.GuardMode.Value.ToString()).ToUpper()}");

                                await c.SetStates(array, root.DataBus, Localizer, token);                                
                            }

                        }
                        break;
                    // Same scheme again, but NC100K reports fast-load mode and no guard mode.
                    case StateEvent<Brivimex.Driver.NC100K.States.ControllerState?> controller100K:
                        {
                            var c = root.GetChildren().Where(x => x.Settings.Get("controller_name", "").ToString() == controller100K.NodeName)?.FirstOrDefault();

                            if (c == null || controller100K.State == null)
                                return;

                            var state = (Brivimex.Driver.NC100K.States.ControllerState)controller100K.State;

                            prefix = "";
                            if (!state.IsConnected)
                            {
                                await c.SetStates(new List<string>() { $"{prefix}DISCONNECTED" }, root.DataBus, Localizer, token);
                            }
                            else
                            {
                                var array = new List<string>();

                                array.Add($"{prefix}CONNECTED");

                                if (state.Power != null)
                                    array.Add($"{prefix}POWER_{state.Power.Value.ToString().ToUpper()}");

                                if (state.Battery != null)
                                    array.Add($"{prefix}BATTERY_{state.Battery.Value.ToString().ToUpper()}");

                                if (state.AbsoluteBlockMode != null)
                                    array.Add($"{prefix}ABSOLUTE_BLOCK_MODE_{(state.AbsoluteBlockMode.Value.ToString()).ToUpper()}");

                                if (state.RelativeBlockMode != null)
                                    array.Add($"{prefix}RELATIVE_BLOCK_MODE_{(state.RelativeBlockMode.Value.ToString()).ToUpper()}");

                                if (state.EmergencyMode != null)
                                    array.Add($"{prefix}EMERGENCY_MODE_{(state.EmergencyMode.Value.ToString()).ToUpper()}");

                                if (state.FastLoadMode != null)
                                    array.Add($"{prefix}FASTLOADMODE_{(state.FastLoadMode.Value.ToString()).ToUpper()}");

                                await c.SetStates(array, root.DataBus, Localizer, token);
                            }

                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Commands are dispatched only for IBrivimexAccessPointUnit. For any other unit, or for an
        /// action id not listed, mqttResult stays null and the caller gets the failure message
        /// ending in the localized result and null.
        /// </summary>
        protected async override Task<IMessage> PerformAction(RootNode<BrivimexMQTTRoot> root, IUnit unit, IAction action, CancellationToken token)
        {

            // Throws CoreException when no device is attached to the root.
            if (root.DeviceLogic == null)
            {
                throw new CoreException("PerformAction DeviceLogic is null", CoreError.INVALID_OPEARTION);
            }

            MqttResult? mqttResult = null;

            if (unit is IBrivimexAccessPointUnit)
            {
                switch (action.Id)
                {
                    case "OPEN_BRIVIMEX_DOOR":
                        // BrivimexDirection.None addresses the whole access point; Direction0 and
                        // Direction1 address one passage direction of turnstiles and gateways.
                        mqttResult = await root.DeviceLogic.OpenDoor(unit, BrivimexDirection.None, token);
                        break;
                    case "OPEN_DIRECTION0_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.OpenDoor(unit, BrivimexDirection.Direction0, token);
                        break;
                    case "OPEN_DIRECTION1_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.OpenDoor(unit, BrivimexDirection.Direction1, token);
                        break;
                    // OPEN_TIMED actions call OpenTimedDoor instead of OpenDoor, with the same
                    // three direction choices.
                    case "OPEN_TIMED_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.OpenTimedDoor(unit, BrivimexDirection.None, token);
                        break;
                    case "OPEN_TIMED_DIRECTION0_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.OpenTimedDoor(unit, BrivimexDirection.Direction0, token);
                        break;
                    case "OPEN_TIMED_DIRECTION1_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.OpenTimedDoor(unit, BrivimexDirection.Direction1, token);
                        break;
                    case "CLOSE_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.CloseDoor(unit, BrivimexDirection.None, token);
                        break;
                    case "CLOSE_DIRECTION0_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.CloseDoor(unit, BrivimexDirection.Direction0, token);
                        break;
                    case "CLOSE_DIRECTION1_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.CloseDoor(unit, BrivimexDirection.Direction1, token);
                        break;
                    // The mode actions take a bool instead of a direction: ON passes true and OFF
                    // passes false.
                    case "RELATIVE_ON_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.RelativeBlock(unit, true, token);
                        break;
                    case "RELATIVE_OFF_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.RelativeBlock(unit, false, token);
                        break;
                    case "ABSOLUTE_ON_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.AbsoluteBlock(unit, true, token);
                        break;
                    case "ABSOLUTE_OFF_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.AbsoluteBlock(unit, false, token);
                        break;
                    case "EMERGENCY_ON_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.EmergencyMode(unit, true, token);
                        break;
                    case "EMERGENCY_OFF_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.EmergencyMode(unit, false, token);
                        break;
                    case "GUARD_ON_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.GuardMode(unit, true, token);
                        break;
                    case "GUARD_OFF_BRIVIMEX_DOOR":
                        mqttResult = await root.DeviceLogic.GuardMode(unit, false, token);
                        break;
                }
            };

            // The null case is logged as a warning and reported on the unit as a failed command
            // with a null result.
            if (mqttResult == null)
            {
                this.Logger.LogWarning(Objects.BRIVIMEX_LOGGER_ID, "Error has been happened unit {0} result unknown", unit.Uid);
                // The action label is looked up as action_ plus the lower-cased id, for example
                // action_open_brivimex_door.
                return unit.CreateSysInfoEvent(Localizer, $"{Localizer["command_fail"]}: {Localizer["action_" + action.Id.ToLower()]} {Localizer["result"]} null");
            }
            
            // The result maps to a sys-info event on the unit. IsOk gives the success text. Error,
            // timeout, forbidden or rejected gives a failure naming the action. Anything else
            // gives a failure with an unknown result, and each failure is also logged as a
            // warning.
            if(mqttResult.IsOk)
                return unit.CreateSysInfoEvent(Localizer, Localizer["command_success"]);   
            else if(mqttResult.IsError || mqttResult.IsTimeout || mqttResult.IsForbidden || mqttResult.IsRejected)
            {
                this.Logger.LogWarning(Objects.BRIVIMEX_LOGGER_ID, "Error has been happened unit {0}, error {1}", unit.Uid, mqttResult.Error);
                return unit.CreateSysInfoEvent(Localizer, $"{Localizer["command_fail"]}: {Localizer["action_" + action.Id.ToLower()]}");
            }
            else
            {
                this.Logger.LogWarning(Objects.BRIVIMEX_LOGGER_ID, "Error has been happened unit {0}, error unknown", unit.Uid);
                return unit.CreateSysInfoEvent(Localizer, $"{Localizer["command_fail"]}: {Localizer["action_" + action.Id.ToLower()]} {Localizer["result"]} {Localizer["unknown"]}");
            }            
        }

        private string GetEventIDFromEvent(JToken eventData)
        {
            if (eventData == null)
                return string.Empty;

            var titleData = eventData["title"];

            if (titleData == null)
                return string.Empty;

            var id = titleData["iv"];

            if (id == null)
                return string.Empty;

            // RemoveEmptyEntries drops repeated spaces, so two spaces between words still produce
            // one underscore.
            var id_array = id.ToString().ToUpper().Split(' ', StringSplitOptions.RemoveEmptyEntries);

            StringBuilder event_name = new StringBuilder();

            foreach(string sub in id_array)
                event_name.Append(sub + "_");
            
            // Every word was appended with a trailing underscore. Removing the last one leaves
            // underscores only between words, turning ACCESS_GRANTED_ into ACCESS_GRANTED.
            event_name = event_name.Remove(event_name.ToString().LastIndexOf("_"), 1);

            return event_name.ToString();
       }

        /// <summary>
        /// Restarts the connection loop when a setting it depends on changes.
        /// </summary>
        protected async override Task UpdateSettings(RootNode<BrivimexMQTTRoot> root, IUnit node, ISettings settings, IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
        {
            // Task.Yield hands control back to the caller first, so the rest runs as a
            // continuation.
            await Task.Yield();
            this.Logger.LogTrace(Objects.BRIVIMEX_LOGGER_ID, "UpdateSettings() started " + root.Uid);
            // Only address, port, login and password restart the device. Other changes are just
            // logged here.
            if (changes.Any(x => x.Key == "address" || x.Key == "port" || x.Key == "login" || x.Key == "password"))
            {
                
                // The running PostInitialize loop is cancelled through CancelTask before a new one
                // starts with root.Token as read after that call.
                root.CancelTask();
                this.Logger.LogTrace(Objects.BRIVIMEX_LOGGER_ID, "UpdateSettings() execute PostInitialize(" + root.Uid + ")");
                // The returned task is not awaited, so UpdateSettings finishes while the new
                // connection loop keeps running in the background.
                PostInitialize(root, root.Token);
            }
            this.Logger.LogTrace(Objects.BRIVIMEX_LOGGER_ID, "UpdateSettings() ended " + root.Uid);
        }


        #endregion

        /// <summary>
        /// Adds nothing to the base disposal. Each device created in PostInitialize is disposed by
        /// that method's using declaration.
        /// </summary>
        protected override void Dispose(bool disposing)
        {            
            base.Dispose(disposing);
        }
    }
}
