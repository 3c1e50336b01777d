// Stand-in for the services of a Brivimex installation that the Brivimex MQTT driver calls, held on
// the SDK's local endpoints: the NC host (its controllers and access points), each NC controller
// and access point (state, commands, events), and the storage's territory manager (stubs/117) with
// a site holding a territory and a building holding another. Controllers, access points and territories are kept in
// memory; commands change the access points' state, which is published with the events the driver
// subscribes to (the endpoints' states and verbalized events).
using System.Globalization;
using Brivimex.AccessPoint;
using Brivimex.AccessPoint.Dto;
using Brivimex.AccessPoint.Manager.Commands;
using Brivimex.AccessPoint.States;
using Brivimex.Bus.Mqtt;
using Brivimex.Data;
using Brivimex.Device;
using Brivimex.Device.Dto;
using Brivimex.Device.Manager.Commands;
using Brivimex.Event.Verbalized;
using Brivimex.LogicalDevice;
using Brivimex.Segment.Service.Storage;
using Brivimex.Segment.Service.Storage.StandIn;
using Brivimex.Segment.Service.Storage.Territory;
using Brivimex.Segment.Service.Storage.Territory.Commands;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using Brivimex.Segment.Territories;
using Brivimex.Service;
using Brivimex.Service.NCHost.Client;
using Newtonsoft.Json.Linq;
using System.Json.Serialization;

namespace Brivimex.StandIn;

/// <summary>
/// Start must run first. It starts the storage service and creates three controllers and three
/// access points, each with its own LocalEndpoint kept in _endpoints so DisposeAsync can release
/// it. It also registers the host's list handlers and builds the territory groups through a
/// temporary RemoteEndpoint. Each access-point command name is bound to an entry from Changes and
/// runs through Perform. Perform changes the shared state record, publishes it again, and publishes
/// a verbalized event. Pass, Forced, ControllerOnline and Entry do the same for console input. A
/// territory's endpoint is created on its first Entry and reused after that.
/// </summary>
public sealed class Installation(IServiceContext context) : IAsyncDisposable
{
    public sealed record Controller(string Name, string Model, string Title, LocalEndpoint Endpoint)
    {
        public bool Online { get; set; } = true;
    }

    public sealed record AccessPoint(string Name, string Title, AccessPointType Type, AccessPointBaseState State, LocalEndpoint Endpoint);

    private readonly StorageService _storage = new(context, new StorageServiceConfiguration());
    private readonly List<LocalEndpoint> _endpoints = new();

    public List<Controller> Controllers { get; } = new();
    public List<AccessPoint> AccessPoints { get; } = new();
    public List<TerritoryDto> Territories { get; } = new();

    public async Task Start()
    {
        await _storage.Start();
        await ControllerAdd("nc8k-1", "NC8K", "Controller 1");
        await ControllerAdd("nc60km-1", "NC60KM", "Controller 2");
        await ControllerAdd("nc100k-1", "NC100K", "Controller 3");
        await Point("door1", "Door 1", AccessPointType.Door, new AccessPointDoorState { State = DoorStateType.Closed, LockState = LogicalStateType.On, GuardMode = GuardModeType.Disarmed });
        await Point("turnstile1", "Turnstile 1", AccessPointType.Turnstile, new AccessPointTurnstileState { State = TurnstileStateType.Closed, LockStateDirection0 = LogicalStateType.On, LockStateDirection1 = LogicalStateType.On });
        await Point("gateway1", "Gateway 1", AccessPointType.Gateway, new AccessPointGatewayState { State = GatewayStateType.Idle, StateDirection0 = DoorStateType.Closed, StateDirection1 = DoorStateType.Closed, LockStateDirection0 = LogicalStateType.On, LockStateDirection1 = LogicalStateType.On });

        var host = await Endpoint(NCHostClient.Signature, "nc_host");
        await host.Commands.AddHandler<DevicesListArguments>((handler, arguments) => handler.TryRespondOk(new DevicesListResponse(Controllers.Select(Digest))));
        await host.Commands.AddHandler<AccessPointsListArguments>((handler, arguments) => handler.TryRespondOk(new AccessPointsListResponse(AccessPoints.Select(Digest))));
        await host.Initialize();

        // A site holding the lobby and a building holding the office, whose territories the driver shows, made as the storage's clients make them.
        var territories = new RemoteEndpoint(context, TerritoryManagerAPI.Signature, TerritoryManagerAPI.Name);
        await territories.Initialize();
        var site = (await territories.Command(new TerritoryGroupsAddArguments(new TerritoryGroupAddDto { Title = "Site" })).AsMqttResult<TerritoryGroupsAddResponse>().Unwrap()).Items.Single();
        var building = (await territories.Command(new TerritoryGroupsAddArguments(new TerritoryGroupAddDto { Title = "Building", ParentGroup = new EntityID<string>(site.Id) })).AsMqttResult<TerritoryGroupsAddResponse>().Unwrap()).Items.Single();
        Territories.Add(_storage.TerritoryAdd("Lobby"));
        Territories.Add(_storage.TerritoryAdd("Office"));
        await territories.Command(new TerritoriesAddToGroupsArguments(new TerritoriesAddToGroupDto([Territories[0].Id], site.Id))).AsMqttResult<TerritoriesAddToGroupsResponse>().Unwrap();
        await territories.Command(new TerritoriesAddToGroupsArguments(new TerritoriesAddToGroupDto([Territories[1].Id], building.Id))).AsMqttResult<TerritoriesAddToGroupsResponse>().Unwrap();
        await territories.DisposeAsync();
    }

    private async Task<LocalEndpoint> Endpoint(EndpointSignature signature, string schema)
    {
        var endpoint = new LocalEndpoint(context, signature, schema);
        _endpoints.Add(endpoint);
        return endpoint;
    }

    private async Task ControllerAdd(string name, string model, string title)
    {
        var controller = new Controller(name, model, title, await Endpoint(DeviceBaseAPI.Signature.WithName(name), model.ToLowerInvariant()));
        Controllers.Add(controller);
        await controller.Endpoint.Initialize();
        await ControllerStateEmit(controller);
    }

    /// <summary>
    /// Each model publishes its own state record under its schema.
    /// </summary>
    private Task ControllerStateEmit(Controller controller) => controller.Model switch
    {
        "NC8K" => controller.Endpoint.StateEmit(new Driver.NC8K.States.ControllerState { IsConnected = controller.Online, Power = PowerStateType.Normal, Battery = BatteryStateType.Normal, AbsoluteBlockMode = LogicalStateType.Off, RelativeBlockMode = LogicalStateType.Off, EmergencyMode = LogicalStateType.Off, GuardMode = LogicalStateType.Off, FastLoadMode = LogicalStateType.Off }),
        "NC60KM" => controller.Endpoint.StateEmit(new Driver.NC60KM.States.ControllerState { IsConnected = controller.Online, Power = PowerStateType.Normal, Battery = BatteryStateType.Normal, AbsoluteBlockMode = LogicalStateType.Off, RelativeBlockMode = LogicalStateType.Off, EmergencyMode = LogicalStateType.Off, GuardMode = LogicalStateType.Off, UserBaseIsDefragmented = LogicalStateType.On }),
        _ => controller.Endpoint.StateEmit(new Driver.NC100K.States.ControllerState { IsConnected = controller.Online, Power = PowerStateType.Normal, Battery = BatteryStateType.Normal, AbsoluteBlockMode = LogicalStateType.Off, RelativeBlockMode = LogicalStateType.Off, EmergencyMode = LogicalStateType.Off, FastLoadMode = LogicalStateType.Off }),
    };

    /// <summary>
    /// A controller going offline or back online: its state and a verbalized event.
    /// </summary>
    public async Task ControllerOnline(string name, bool online)
    {
        var controller = Controllers.First(x => x.Name == name);
        controller.Online = online;
        await ControllerStateEmit(controller);
        await Verbalized(controller.Endpoint, online ? "connected" : "disconnected", new JObject(), Item(DataItemType.Device, name));
    }

    private async Task Point(string name, string title, AccessPointType type, AccessPointBaseState state)
    {
        state.Connected = true;
        state.Enabled = true;
        state.AbsoluteBlockMode = state.RelativeBlockMode = state.EmergencyMode = LogicalStateType.Off;
        var point = new AccessPoint(name, title, type, state, await Endpoint(AccessPointBaseAPI.Signature.WithName(name), $"access_point_{type.ToString().ToLowerInvariant()}"));
        AccessPoints.Add(point);
        foreach (var (command, change) in Changes())
            await point.Endpoint.Commands.AddHandler(handler => Perform(point, handler, change), new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName(command) });
        await point.Endpoint.Initialize();
        await point.Endpoint.StateEmit(state);
    }

    /// <summary>
    /// What each command the access-point client sends does to the state; the event it gives.
    /// </summary>
    private static IEnumerable<(string Command, Func<AccessPointBaseState, string?> Change)> Changes()
    {
        string? Pass(AccessPointBaseState state, int? direction, bool open)
        {
            var lockState = open ? LogicalStateType.Off : LogicalStateType.On;
            switch (state)
            {
                case AccessPointDoorState door:
                    door.State = open ? DoorStateType.Open : DoorStateType.Closed;
                    door.LockState = lockState;
                    break;
                case AccessPointTurnstileState turnstile:
                    turnstile.State = !open ? TurnstileStateType.Closed : direction switch { 0 => TurnstileStateType.OpenDirection0, 1 => TurnstileStateType.OpenDirection1, _ => TurnstileStateType.Open };
                    if (direction != 1) turnstile.LockStateDirection0 = lockState;
                    if (direction != 0) turnstile.LockStateDirection1 = lockState;
                    break;
                case AccessPointGatewayState gateway:
                    gateway.State = !open ? GatewayStateType.Idle : direction switch { 0 => GatewayStateType.LockageDirection0, 1 => GatewayStateType.LockageDirection1, _ => GatewayStateType.Open };
                    if (direction != 1) (gateway.StateDirection0, gateway.LockStateDirection0) = (open ? DoorStateType.Open : DoorStateType.Closed, lockState);
                    if (direction != 0) (gateway.StateDirection1, gateway.LockStateDirection1) = (open ? DoorStateType.Open : DoorStateType.Closed, lockState);
                    break;
            }
            return open ? "opened" : "closed";
        }
        foreach (var timed in new[] { "open", "open_timed" })
        {
            yield return (timed, state => Pass(state, null, true));
            yield return ($"{timed}_direction_0", state => Pass(state, 0, true));
            yield return ($"{timed}_direction_1", state => Pass(state, 1, true));
        }
        yield return ("close", state => Pass(state, null, false));
        yield return ("close_direction_0", state => Pass(state, 0, false));
        yield return ("close_direction_1", state => Pass(state, 1, false));
        yield return ("absolute_block_on", state => { state.AbsoluteBlockMode = LogicalStateType.On; return "absolute block on"; });
        yield return ("absolute_block_off", state => { state.AbsoluteBlockMode = LogicalStateType.Off; return "absolute block off"; });
        yield return ("relative_block_on", state => { state.RelativeBlockMode = LogicalStateType.On; return "relative block on"; });
        yield return ("relative_block_off", state => { state.RelativeBlockMode = LogicalStateType.Off; return "relative block off"; });
        yield return ("emergency_on", state => { state.EmergencyMode = LogicalStateType.On; return "emergency opened"; });
        yield return ("emergency_off", state => { state.EmergencyMode = LogicalStateType.Off; return "emergency restored"; });
        yield return ("guard_arm", state => state is AccessPointDoorState door ? (door.GuardMode = GuardModeType.Armed) == GuardModeType.Armed ? "guard armed" : null : null);
        yield return ("guard_disarm", state => state is AccessPointDoorState door ? (door.GuardMode = GuardModeType.Disarmed) == GuardModeType.Disarmed ? "guard disarmed" : null : null);
    }

    /// <summary>
    /// An access point under absolute block refuses to open; one that has no such mode (guard on a
    /// turnstile or gateway) refuses the command.
    /// </summary>
    private async Task Perform(AccessPoint point, IDeliveryHandlerContext handler, Func<AccessPointBaseState, string?> change)
    {
        var opening = handler.Delivery.Header.Name.StartsWith("open");
        if (opening && point.State.AbsoluteBlockMode == LogicalStateType.On) { await handler.TryRespondRejected(); return; }
        if (change(point.State) is not { } @event) { await handler.TryRespondRejected(); return; }
        await point.Endpoint.StateEmit(point.State);
        await Verbalized(point.Endpoint, @event, new JObject(), Item(DataItemType.AccessPoint, point.Title, point.Name));
        await handler.TryRespondOk();
    }

    /// <summary>
    /// A card at an access point: granted with its holder when a holder is given, else denied.
    /// </summary>
    public Task Pass(string name, string card, string? holder)
    {
        var point = AccessPoints.First(x => x.Name == name);
        var items = new List<DataItem> { Item(DataItemType.AccessPoint, point.Title, name) };
        if (holder is null) return Verbalized(point.Endpoint, "access denied", new JObject(), [.. items, Item(DataItemType.IdentifierCode, card)]);
        return Verbalized(point.Endpoint, "access granted", new JObject(), [.. items, Item(DataItemType.Identifier, card), Item(DataItemType.Subject, holder)]);
    }

    /// <summary>
    /// A door forced open: it breaks, and its state says so.
    /// </summary>
    public async Task Forced(string name)
    {
        var point = AccessPoints.First(x => x.Name == name);
        if (point.State is AccessPointDoorState door) door.State = DoorStateType.Breaking;
        await point.Endpoint.StateEmit(point.State);
        await Verbalized(point.Endpoint, "broken", new JObject(), Item(DataItemType.AccessPoint, point.Title, name));
    }

    /// <summary>
    /// A person entering a territory through an access point.
    /// </summary>
    public async Task Entry(string title, string holder)
    {
        var territory = Territories.First(x => x.Title == title);
        var endpoint = _endpoints.FirstOrDefault(x => x.Signature.Name == territory.Id) ?? await Endpoint(TerritoryAPI.Signature.WithName(territory.Id), TerritoryAPI.Name);
        await endpoint.Initialize();
        await Verbalized(endpoint, "territory entry", new JObject { ["territory_id"] = territory.Id, ["identifiers"] = new JArray(holder) }, Item(DataItemType.Territory, territory.Title), Item(DataItemType.Subject, holder));
    }

    private static DataItem Item(DataItemType type, string title, string? id = null) => new() { Type = type.ToSerializationString(), ID = id ?? title, Title = title };

    private async Task Verbalized(LocalEndpoint endpoint, string title, JObject payload, params DataItem[] items)
    {
        var data = new EventData { Title = LocalizedString.Builder.WithValue(title, CultureInfo.InvariantCulture), Items = items.ToList() };
        payload[EventData.ElementName] = JToken.Parse(data.ToJsonString());
        await context.Client.Publish(endpoint.BuildMessage(payload, title.Replace(' ', '_')), endpoint.EventsAddress.WithOperation("verbalized_event"));
    }

    private DeviceDigestDto Digest(Controller controller) => new()
    {
        Name = controller.Name, Title = controller.Title, Enabled = true,
        Information = new DeviceInformationDto { Signature = new DeviceSignature("Brivimex", controller.Model) },
        Endpoint = controller.Endpoint.Signature, ProviderEndpoint = NCHostClient.Signature
    };

    private AccessPointDigestDto Digest(AccessPoint point) => new()
    {
        Name = point.Name, Type = point.Type, Title = point.Title, Enabled = true,
        Endpoint = point.Endpoint.Signature, ProviderEndpoint = NCHostClient.Signature
    };

    public async ValueTask DisposeAsync()
    {
        foreach (var endpoint in _endpoints) await endpoint.DisposeAsync();
        await _storage.DisposeAsync();
    }
}
