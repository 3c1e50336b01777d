/*
 * Tests the hive manager and hive node clients against endpoints on the shared test bus. Start
 * puts manager handlers, all sharing _nodes, on a local endpoint of the "hive" service, then
 * creates a caller with the hive clients. The node test instead builds its own endpoint named
 * node1 that answers Get and Modify and publishes state and a connected event. First subscribes
 * ahead of the action under test and returns a source that completes with the first delivery, so
 * events can be awaited after the commands return.
 */
using System.Net;
using Brivimex.Bus.Mqtt;
using Brivimex.Hive;
using Brivimex.Service.Hive.Dto;
using Brivimex.Service.Hive.Manager;
using Brivimex.Service.Hive.Manager.Commands;
using Brivimex.Service.Hive.Manager.Events;
using Brivimex.Service.Hive.Node;
using Brivimex.Service.Hive.Node.Commands;
using Brivimex.Service.Hive.Node.Events;
using Brivimex.Service.Hive.Node.States;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Service.Hive.Tests;

using Bus = Brivimex.Service.Tests.Bus;

/// <summary>
/// The hive manager and hive node clients over MQTTnet's broker on loopback, against a hive held on
/// the SDK's local endpoints: the manager registers nodes by address and announces their
/// connection, a node answers for itself and publishes its state.
/// </summary>
public class HiveClientTests : IAsyncLifetime
{
    private static readonly TimeSpan Bound = TimeSpan.FromSeconds(60);
    private readonly Bus _bus = new();
    private readonly List<NodeDto> _nodes = new();

    public Task InitializeAsync() => _bus.InitializeAsync();

    public Task DisposeAsync() => _bus.DisposeAsync();

    private async Task<IServiceContext> Start()
    {
        var service = await _bus.Service("hive");
        var hive = new LocalEndpoint(service, HiveManagerAPI.Signature.WithNode(service.ServiceSignature.Node), "hive");
        await hive.Commands.AddHandler<NodesRegisterArguments>(async (context, arguments) =>
        {
            var results = new List<NodeRegisterResultDto>();
            foreach (var register in arguments!.Items)
            {
                // Nodes are matched by address. A second registration of the same address
                // therefore gets AlreadyRegistered with the stored node, and nothing is emitted
                // for it.
                var known = _nodes.FirstOrDefault(node => node.Address.Equals(register.Address));
                // A new node is named from the count already held, for example node1 for the
                // first. Its success result goes through the probe-to-register mapping.
                var node = known ?? new NodeDto { Name = $"node{_nodes.Count + 1}", ID = Guid.NewGuid(), Type = NodeType.Satellite, Address = register.Address, RegisteredAt = DateTimeOffset.Now, CorrelationData = register.CorrelationData };
                results.Add(new NodeRegisterResultDto { RegisterInformation = register, NodeInformation = node, Result = known is null ? NodeProbeResultType.Success.ToNodeRegisterResultType() : NodeRegisterResultType.AlreadyRegistered });
                if (known is not null) continue;
                _nodes.Add(node);
                // Each new node sends its registered event and then its connected event, one pair
                // per node.
                await hive.EventEmit(new NodesRegisteredEvent([node]));
                await hive.EventEmit(new NodeConnectedEvent(node));
            }
            await context.TryRespondOk(new NodesRegisterResponse(results));
        });
        await hive.Commands.AddHandler<NodesListArguments>((context, arguments) => context.TryRespondOk(new NodesListResponse(_nodes, _nodes.Count, arguments?.Pagination)));
        // Names not held give no item, so a get of an unknown name unwraps to null.
        await hive.Commands.AddHandler<NodesGetArguments>((context, arguments) => context.TryRespondOk(new NodesGetResponse(_nodes.Where(node => arguments!.Names.Contains(node.Name)))));
        await hive.Commands.AddHandler<NodesUnregisterArguments>(async (context, arguments) =>
        {
            var removed = _nodes.Where(node => arguments!.Names.Contains(node.Name)).ToList();
            // Removal happens first. Each removed node then sends a disconnected event, followed
            // by one unregistered event for the whole set.
            removed.ForEach(node => _nodes.Remove(node));
            foreach (var node in removed)
                await hive.EventEmit(new NodeDisconnectedEvent(node));
            await hive.EventEmit(new NodesUnregisteredEvent(removed));
            await context.TryRespondOk(new NodesUnregisterResponse(removed));
        });
        await hive.Initialize();
        return await _bus.Service("caller", services => services.AddHiveClients());
    }

    /// <summary>
    /// Completes the returned source with the first delivery only. When a list is given, it still
    /// records the header name of every delivery, under a lock taken on the source.
    /// </summary>
    private static async Task<TaskCompletionSource<T>> First<T>(IDeliverySubscription<T> subscription, List<string>? names = null)
    {
        var received = new TaskCompletionSource<T>();
        await subscription.AddHandler((context, data) =>
        {
            lock (received) names?.Add(context.Delivery.Header.Name);
            return Task.FromResult(received.TrySetResult(data!));
        });
        return received;
    }

    [Fact]
    public async Task NodesAreRegisteredListedReadAndUnregisteredWithTheirEvents()
    {
        var caller = await Start();
        var client = await caller.ServiceProvider.GetHiveManagerClientFactory().Create(caller.ServiceSignature.Node);
        var disconnectedNames = new List<string>();
        var registeredEvent = await First(client.NodesRegistered);
        var connected = await First(client.NodeConnected);
        var disconnected = await First(client.NodeDisconnected, disconnectedNames);

        var registered = await client.NodeRegister(new NodeRegisterDto { Address = IPAddress.Parse("127.0.0.2"), CorrelationData = "rack 4" }).Unwrap();
        // Same address again, without correlation data; the later reads still see rack 4 on the
        // node stored by the first call.
        var again = await client.NodeRegister(new NodeRegisterDto { Address = IPAddress.Parse("127.0.0.2") }).Unwrap();
        // Waits for the connected event, so the registration's events are known to have gone out
        // before the reads.
        await connected.Task.WaitAsync(Bound);
        var listed = await client.NodesList().Unwrap();
        var got = await client.NodeGet("node1").Unwrap();
        var unknown = await client.NodeGet("node9").Unwrap();
        var unregistered = await client.NodeUnregister("node1").Unwrap();

        Assert.Equal((NodeRegisterResultType.Success, NodeRegisterResultType.AlreadyRegistered), (registered.Result, again.Result));
        Assert.Equal(("node1", "rack 4"), (registered.NodeInformation!.Name, (string)got.CorrelationData!));
        Assert.Equal("node1", listed.Items.Single().Name);
        Assert.Equal((IPAddress.Parse("127.0.0.2"), NodeType.Satellite), (got.Address, got.Type));
        Assert.Null(unknown);
        Assert.Equal("node1", unregistered.Name);
        Assert.Empty(_nodes);
        Assert.Equal("node1", (await registeredEvent.Task.WaitAsync(Bound)).Items.Single().Name);
        Assert.Equal("node1", (await disconnected.Task.WaitAsync(Bound)).Item.Name);
        // Exactly one delivery, named node_disconnected, had reached the disconnected subscription
        // by this point.
        Assert.Equal(["node_disconnected"], disconnectedNames);
    }

    [Fact]
    public async Task NodeAnswersForItselfAndPublishesItsStateAndChanges()
    {
        var service = await _bus.Service("node1");
        var self = new NodeDto { Name = "node1", Type = NodeType.Server, Address = IPAddress.Parse("127.0.0.3") };
        // The endpoint takes the name node1 so that the node client created for node1 reaches it.
        var endpoint = new LocalEndpoint(service, HiveNodeAPI.Signature.WithNode(service.ServiceSignature.Node).WithName("node1"), "hive_node");
        // Registered without an argument type, so it is picked out by the Get command name.
        await endpoint.Commands.AddHandler(context => context.TryRespondOk(new NodeGetResponse(self)),
            new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName(HiveNodeAPI.Commands.Get) });
        await endpoint.Commands.AddHandler<NodeModifyArguments>(async (context, arguments) =>
        {
            var old = new NodeDto { Name = self.Name, Type = self.Type, Address = self.Address };
            // Only a supplied address is applied; any other field of the mutation is left
            // unchanged here.
            if (arguments!.Item.Address.HasValue) self.Address = arguments.Item.Address;
            await endpoint.EventEmit(new NodeModifiedEvent(self, old));
            await context.TryRespondOk(new NodeModifyResponse(self, old));
        });
        await endpoint.Initialize();
        var caller = await _bus.Service("caller", services => services.AddHiveClients());
        var client = await caller.ServiceProvider.GetHiveNodeClientFactory().Create("node1", caller.ServiceSignature.Node);
        var modified = await First(client.Modified);
        var state = await First(client.StateReceived);
        var connected = new TaskCompletionSource<string>();
        await client.Connected.AddHandler(context => Task.FromResult(connected.TrySetResult(context.Delivery.Header.Name)));

        var got = await client.Get().Unwrap();
        // State goes out through the endpoint rather than a command, and the client receives equal
        // values on StateReceived.
        await endpoint.StateEmit(new NodeState { Connected = true, Enabled = true });
        var changed = await client.Modify(new NodeModifyArguments(new NodeMutationDto { Address = IPAddress.Parse("127.0.0.4") })).Unwrap();
        // An event with no payload, so the client's Connected handler sees only its header name,
        // connected.
        await endpoint.EventEmit(HiveNodeAPI.Events.Connected);

        Assert.Equal(("node1", NodeType.Server), (got.Item.Name, got.Item.Type));
        Assert.Equal(new NodeState { Connected = true, Enabled = true }, await state.Task.WaitAsync(Bound));
        Assert.Equal((IPAddress.Parse("127.0.0.3"), IPAddress.Parse("127.0.0.4")), (changed.Old.Address, changed.Current.Address));
        Assert.Equal(IPAddress.Parse("127.0.0.4"), (await modified.Task.WaitAsync(Bound)).Current.Address);
        Assert.Equal("connected", await connected.Task.WaitAsync(Bound));
    }

    [Fact]
    public async Task CommandNoHiveAnswersTimesOut()
    {
        var caller = await _bus.Service("caller", services => services.AddHiveClients());
        var client = await caller.ServiceProvider.GetHiveManagerClientFactory().Create("absent");

        // No hive is started, so the half-second timeout ends the request with the Timeout state.
        var result = await client.NodesList(parameters: new RequestParameters { Timeout = TimeSpan.FromMilliseconds(500) });

        Assert.Equal(MqttResultState.Timeout, result.ResultState);
    }

    [Fact]
    public void ProbeOutcomesBecomeTheSameRegisterOutcomes()
    {
        // Each probe outcome, taken in declaration order, maps to the register outcome listed at
        // the same position.
        Assert.Equal(
            [NodeRegisterResultType.Undefined, NodeRegisterResultType.Success, NodeRegisterResultType.Unreachable, NodeRegisterResultType.BadCredentials, NodeRegisterResultType.NotBrivimexNode, NodeRegisterResultType.UnexpectedError],
            Enum.GetValues<NodeProbeResultType>().Select(probe => probe.ToNodeRegisterResultType()));
    }
}
