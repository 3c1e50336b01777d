/*
 * Tests access-point endpoints end to end over a test broker. Each test starts a provider service
 * "nc" that hosts endpoints and a separate "caller" service that gets its clients from dependency
 * injection, so commands, replies, states and events all cross the bus rather than staying in
 * process. Door turns a local endpoint into a door whose open and close handlers change a shared
 * state object and publish it. The manager test registers list and get handlers by argument type,
 * and the PnP test sends an arrival through AccessPointPnPEndpoint. xUnit calls InitializeAsync
 * and DisposeAsync around every test, so each test gets a fresh bus.
 */
using Brivimex.AccessPoint.Dto;
using Brivimex.AccessPoint.Events;
using Brivimex.AccessPoint.Manager.Commands;
using Brivimex.AccessPoint.PnP;
using Brivimex.AccessPoint.States;
using Brivimex.API.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Data;
using Brivimex.LogicalDevice;
using Brivimex.PnP.Events;
using Brivimex.Service;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

namespace Brivimex.AccessPoint.Tests;

using Bus = Brivimex.Service.Tests.Bus;

/// <summary>
/// xUnit creates a new instance for every test, so _bus and the services it starts are never shared
/// between tests.
/// </summary>
public class AccessPointTests : IAsyncLifetime
{
    private readonly Bus _bus = new();

    public Task InitializeAsync() => _bus.InitializeAsync();

    public Task DisposeAsync() => _bus.DisposeAsync();

    /// <summary>
    /// Title repeats the name and Endpoint sits on node "vm"; ProviderEndpoint is a fixed string
    /// that no running service is checked against.
    /// </summary>
    private static AccessPointDigestDto Digest(string name, AccessPointType type) => new()
    {
        Name = name, Type = type, Title = name, Endpoint = AccessPointBaseAPI.Signature.WithNode("vm").WithName(name), ProviderEndpoint = "vm/svc/nc"
    };

    /// <summary>
    /// A door as its controller's service hosts it: "open" and "close" move its state, which it
    /// publishes with the matching event; an absolute block refuses opening.
    /// </summary>
    private static async Task<LocalEndpoint> Door(IServiceContext service, string name, AccessPointDoorState state)
    {
        // The signature is the access-point base signature with the given name, so a door client
        // built from the same name and the service's node addresses this endpoint.
        var door = new LocalEndpoint(service, AccessPointBaseAPI.Signature.WithName(name), "access_point_door");
        // Move is shared by both command handlers and changes the caller's state object in place,
        // so the object passed to Door is the one published after every move.
        async Task Move(IDeliveryHandlerContext context, DoorStateType to, string eventName)
        {
            // A blocked door answers Rejected before any field changes, so its published state
            // stays as first emitted; BlockedDoorRejectsOpening relies on this.
            if (state.AbsoluteBlockMode == LogicalStateType.On) { await context.TryRespondRejected(); return; }
            // The clone is taken before the fields change, so Old in the changed event keeps
            // Closed while Current shows Open, the pair DoorOpensOnCommand asserts.
            var old = state.Clone();
            state.State = to;
            // The lock follows the door: Open gives LockState Off, and Closed gives On.
            state.LockState = to == DoorStateType.Open ? LogicalStateType.Off : LogicalStateType.On;
            // State goes out first, then the named event and the changed event, and the reply is
            // sent last.
            await door.StateEmit(state);
            // The event goes out under the name "opened" or "closed" with a default body; the door
            // client's Opened handler receives the "opened" one.
            await door.EventEmit((eventName, new AccessPointEvent()));
            await door.EventEmit(new AccessPointDoorStateChangedEvent { Current = state.Clone(), Old = old });
            await context.TryRespondOk();
        }
        // Each registration is filtered by command name, so "open" and "close" reach separate
        // handlers that run the same Move with different targets.
        await door.Commands.AddHandler(context => Move(context, DoorStateType.Open, "opened"), new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName("open") });
        await door.Commands.AddHandler(context => Move(context, DoorStateType.Closed, "closed"), new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName("close") });
        door.StateChangedEventAllow = true;
        // Handlers are added before Initialize, and the initial state is emitted after it, so a
        // client can read a state before any command is sent.
        await door.Initialize();
        await door.StateEmit(state);
        return door;
    }

    /// <summary>
    /// A state without its optional commands compares instead of throwing, and a state or access
    /// point and its clone, whose lists are copies, are one item in a set.
    /// </summary>
    [Fact]
    public void EqualStatesAndAccessPointsAreOneInASet()
    {
        // Each state type is checked twice: once with AvailableCommands unset, where equality must
        // cope with a missing list, and once with a one-item list whose clone holds a separate
        // list.
        foreach (var state in new[] { new AccessPointBaseState(), new AccessPointDoorState(), new AccessPointGatewayState(), new AccessPointTurnstileState() })
        {
            // A HashSet keeps one item only when Equals and GetHashCode both agree on the clone,
            // so Single checks both at once.
            Assert.Single(new HashSet<object> { state, state.Clone() });
            state.AvailableCommands = new() { AccessPointCommandType.Open };
            Assert.Single(new HashSet<object> { state, state.Clone() });
        }
        var digest = Digest("door1", AccessPointType.Door);
        // One data item makes the digest comparison cover a non-empty list as well.
        digest.Data = new() { new DataItem { Type = new TypeClass("card"), ValueRaw = "1234" } };
        Assert.Single(new HashSet<object> { digest, digest.Clone() });
    }

    [Fact]
    public async Task DoorOpensOnCommandAndPublishesItsStateAndEvents()
    {
        var service = await _bus.Service("nc");
        // The door starts Closed and locked, and Open is listed among its available commands.
        await Door(service, "door1", new AccessPointDoorState { Connected = true, Enabled = true, State = DoorStateType.Closed, LockState = LogicalStateType.On, AvailableCommands = new() { AccessPointCommandType.Open } });
        var caller = await _bus.Service("caller", services => services.AddAccessPointClient());
        var door = await caller.ServiceProvider.GetAccessPointClientFactory().CreateDoor("door1", service.ServiceSignature.Node);
        var opened = new TaskCompletionSource<AccessPointEvent>();
        var changed = new TaskCompletionSource<AccessPointDoorStateChangedEvent>();
        // Both handlers are registered before Open is sent. TrySetResult keeps only the first
        // delivery, and the TaskCompletionSource lets the test wait with a timeout instead of
        // polling.
        await door.Opened.AddHandler((context, data) => Task.FromResult(opened.TrySetResult(data!)));
        await door.StateChanged.AddHandler((context, data) => Task.FromResult(changed.TrySetResult(data!)));

        await door.Open().ThrowIfNotOk();

        Assert.Equal(AccessPointEventType.Opened, (await opened.Task.WaitAsync(TimeSpan.FromSeconds(10))).Type);
        var change = await changed.Task.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Equal((DoorStateType.Closed, DoorStateType.Open), (change.Old.State, change.Current.State));
        // The state is read back through the RemoteEndpoint view of the client with a 5 s limit;
        // Connected is still true because Move kept the initial object and changed only State and
        // LockState.
        var state = await ((RemoteEndpoint)door).StateGetTyped<AccessPointDoorState>(TimeSpan.FromSeconds(5)).Unwrap();
        Assert.Equal((DoorStateType.Open, LogicalStateType.Off, true), (state.State, state.LockState, state.Connected));
    }

    [Fact]
    public async Task BlockedDoorRejectsOpening()
    {
        var service = await _bus.Service("nc");
        // State is left unset, so it starts Undefined, and AvailableCommands is empty.
        await Door(service, "door1", new AccessPointDoorState { Connected = true, AbsoluteBlockMode = LogicalStateType.On, AvailableCommands = new() });
        var caller = await _bus.Service("caller", services => services.AddAccessPointClient());
        var door = await caller.ServiceProvider.GetAccessPointClientFactory().CreateDoor("door1", service.ServiceSignature.Node);

        // No ThrowIfNotOk here, because the rejection is the expected result and is inspected
        // below.
        var result = await door.Open();

        Assert.Equal(MqttResultState.Rejected, result.ResultState);
        // Undefined shows that the rejected command never reached the state change in Move.
        Assert.Equal(DoorStateType.Undefined, (await ((RemoteEndpoint)door).StateGetTyped<AccessPointDoorState>(TimeSpan.FromSeconds(5)).Unwrap()).State);
    }

    [Fact]
    public async Task ManagerListsAccessPointsAndRefusesAnUnknownOne()
    {
        var service = await _bus.Service("nc");
        var points = new[] { Digest("door1", AccessPointType.Door), Digest("turnstile1", AccessPointType.Turnstile) };
        // The manager endpoint takes the service's own signature and null as its third argument;
        // the manager client is then created from that same signature.
        var manager = new LocalEndpoint(service, service.ServiceSignature, null);
        // AddHandler<T> selects the handler by the argument type, so no name filter is needed.
        await manager.Commands.AddHandler<AccessPointsListArguments>((context, arguments) => context.TryRespondOk(new AccessPointsListResponse(points)));
        // Get answers Ok only when every requested name is among the two digests: "gate9" matches
        // none, so the reply is Error, and an empty Names list passes All and gets Ok.
        await manager.Commands.AddHandler<AccessPointsGetArguments>((context, arguments) => arguments!.Names.All(name => points.Any(point => point.Name == name))
            ? context.TryRespondOk(new AccessPointsGetResponse())
            : context.TryRespondError("unknown access point"));
        await manager.Initialize();
        var caller = await _bus.Service("caller", services => services.AddAccessPointClient());
        var client = await caller.ServiceProvider.GetAccessPointManagerClientFactory().Create(service.ServiceSignature);

        var list = await client.AccessPointsList(new AccessPointsListArguments()).Unwrap();
        var unknown = await client.AccessPointsGet(new AccessPointsGetArguments("gate9"));

        // The expected order matches the points array, so the list keeps the manager's order
        // across the wire.
        Assert.Equal(new[] { (AccessPointType.Door, "door1"), (AccessPointType.Turnstile, "turnstile1") }, list.Items.Select(point => (point.Type, point.Name)));
        Assert.Equal(MqttResultState.Error, unknown.ResultState);
    }

    [Fact]
    public async Task ArrivedAccessPointReachesThePnPClient()
    {
        var service = await _bus.Service("nc");
        // await using disposes the PnP endpoint when the test ends, before DisposeAsync tears down
        // the bus.
        await using var pnp = new AccessPointPnPEndpoint(service);
        await pnp.Initialize();
        var caller = await _bus.Service("caller", services => services.AddAccessPointClient().AddAccessPointPnPClient());
        var client = await caller.ServiceProvider.GetAccessPointPnPClientFactory().Create(service.ServiceSignature.Node);
        var arrived = new TaskCompletionSource<PnPArrivedEvent<AccessPointSnapshotDto>>();
        await client.PnPArrived.AddHandler((context, data) => Task.FromResult(arrived.TrySetResult(data!)));

        // Configuration holds one number, which is checked after the round trip through the bus.
        await pnp.ArrivedEmit(new AccessPointSnapshotDto { Name = "door1", Type = AccessPointType.Door, Title = "Door 1", Endpoint = AccessPointBaseAPI.Signature.WithNode("vm").WithName("door1"), ProviderEndpoint = service.ServiceSignature, Configuration = new JObject { ["open_time"] = 5 } });

        // An arrival carries a list; one emitted snapshot must yield exactly one item, which
        // Single enforces.
        var snapshot = (await arrived.Task.WaitAsync(TimeSpan.FromSeconds(10))).Items.Single();
        Assert.Equal(("door1", AccessPointType.Door, 5), (snapshot.Name, snapshot.Type, snapshot.Configuration.Value<int>("open_time")));
    }
}
