/*
 * Runs the broker client against an "mqtt_broker" service whose API handlers answer straight from
 * the bus's own MQTTnet server. The handlers list connected clients, disconnect clients by ID, and
 * return retained messages that match any given topic filter. The tests connect a third "visitor"
 * service, list the clients, disconnect the visitor and read a retained message back with its
 * properties. They also check that an unknown ID gives Error and that a node with no broker times
 * out.
 */
using System.Net;
using Brivimex.Authentication;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.MqttBroker.Client;
using Brivimex.Service.MqttBroker.Commands;
using Brivimex.Service.MqttBroker.Dto;
using Microsoft.Extensions.DependencyInjection;
using MQTTnet;
using MQTTnet.Packets;
using MQTTnet.Server;

namespace Brivimex.Service.MqttBroker.Tests;

/// <summary>
/// The broker client, registered as a caller registers it, against the broker's API held on the
/// SDK's local endpoint, which answers from MQTTnet's broker on loopback that the bus runs on.
/// </summary>
public class MqttBrokerTests : IAsyncLifetime
{
    private readonly Brivimex.Service.Tests.Bus _bus = new();
    private IServiceContext _client = default!;

    public async Task InitializeAsync()
    {
        await _bus.InitializeAsync();
        var service = await _bus.Service("mqtt_broker");
        var broker = new LocalEndpoint(service, MqttBrokerAPI.Signature.WithNode(service.ServiceSignature.Node), MqttBrokerAPI.Name);
        await broker.Initialize();
        // Only this handler needs a name filter. The other two are told apart by their argument
        // types.
        await broker.Commands.AddHandler(async context => await context.TryRespondOk(new BrokerClientsListResponse((await _bus.Server.GetClientsAsync()).Select(Connection))),
            new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName(MqttBrokerAPI.Commands.ClientsList) });
        await broker.Commands.AddHandler<BrokerClientsDisconnectArguments>(async (context, arguments) =>
        {
            // The clients whose IDs were asked for, taken from the server's live list.
            var clients = (await _bus.Server.GetClientsAsync()).Where(x => arguments!.IDs.Contains(x.Id)).ToList();
            // The disconnect is all or nothing: if any ID is not connected, nothing is
            // disconnected. For example, IDs ["nobody"] gives an empty list, 0 < 1, and the answer
            // is Error.
            if (clients.Count < arguments!.IDs.Count)
            {
                await context.TryRespondError("no client with that id is connected", null);
                return;
            }
            // Clients are disconnected one at a time, and only after every ID was found.
            foreach (var client in clients) await client.DisconnectAsync(new MqttServerClientDisconnectOptions());
            await context.TryRespondOk(new BrokerClientsDisconnectResponse(clients.Select(Connection)));
        });
        await broker.Commands.AddHandler<BrokerRetainedMessagesGetArguments>(async (context, arguments) =>
            await context.TryRespondOk(new BrokerRetainedMessagesGetResponse((await _bus.Server.GetRetainedMessagesAsync())
                .Where(message => arguments!.TopicFilters.Any(filter => MqttTopicFilterComparer.Compare(message.Topic, filter) == MqttTopicFilterCompareResult.IsMatch))
                .Select(message => message.ToDto()))));
        _client = await _bus.Service("client", services => services.AddMqttBrokerClient());
    }

    public Task DisposeAsync() => _bus.DisposeAsync();

    /// <summary>
    /// Maps MQTTnet's client status to the DTO. The principal's name is simply the client ID.
    /// RemoteEndpoint is null when the endpoint is not an IPEndPoint.
    /// </summary>
    private static MqttClientConnectionDto Connection(MqttClientStatus status) => new()
    {
        ID = status.Id,
        Principal = new UserPrincipal { Name = status.Id },
        ConnectedTimestamp = status.ConnectedTimestamp,
        RemoteEndpoint = status.RemoteEndPoint as IPEndPoint,
        ProtocolVersion = status.ProtocolVersion,
    };

    /// <summary>
    /// Creates a broker client for the given node. The tests pass the client's own node, where the
    /// broker service also sits, or "absent" to get no answer.
    /// </summary>
    private Task<IMqttBrokerClient> Client(string node) => _client.ServiceProvider.GetMqttBrokerClientEndpointFactory().Create(node);

    [Fact]
    public async Task ClientsAreListedAndDisconnectedAndRetainedMessagesRead()
    {
        var broker = await Client(_client.ServiceSignature.Node);
        // This adds a third connection beside "mqtt_broker" and "client", which is why three
        // clients are listed below.
        await _bus.Service("visitor");
        // The message goes straight into the server's retained store after a round trip through
        // the DTO. So the read below also checks the conversion back.
        await _bus.Server.UpdateRetainedMessageAsync(new MqttApplicationMessageDto
        {
            Topic = "doors/east/state", Payload = "open"u8.ToArray(), Retained = true, ContentType = "text/plain",
            UserProperties = [System.NameValuePair.Create("source", "door")],
        }.ToApplicationMessage());

        var clients = (await broker.ClientsList().ThrowIfNotOk()).Data;
        // The ID is matched by Contains because the test only relies on it containing the service
        // name.
        var visitor = clients.Single(x => x.ID.Contains("visitor"));
        // Disconnecting the visitor also checks that the response names the client it closed.
        var disconnected = (await broker.ClientDisconnect(visitor.ID).ThrowIfNotOk()).Data;
        var retained = (await broker.RetainedMessagesGet("doors/#").ThrowIfNotOk()).Data.Single();

        Assert.Equal(3, clients.Count);
        Assert.Equal(visitor.ID, disconnected.ID);
        Assert.Equal(("doors/east/state", "open", "text/plain"), (retained.Topic, System.Text.Encoding.UTF8.GetString(retained.Payload), retained.ContentType));
        Assert.Equal(("source", "door"), (retained.UserProperties.Single().Name, retained.UserProperties.Single().Value));
        // No ThrowIfNotOk is used here, because a filter with no matches is expected to succeed
        // with empty data.
        Assert.Empty((await broker.RetainedMessagesGet("windows/#")).Data);
    }

    [Fact]
    public async Task UnknownClientIsAnErrorAndAnAbsentBrokerTimesOut()
    {
        var broker = await Client(_client.ServiceSignature.Node);
        var absent = await Client("absent");

        Assert.Equal(MqttResultState.Error, (await broker.ClientDisconnect("nobody")).ResultState);
        // Nothing answers on "absent", so the short timeout turns into a Timeout result.
        Assert.Equal(MqttResultState.Timeout, (await absent.ClientsList(new RequestParameters { Timeout = TimeSpan.FromMilliseconds(300) })).ResultState);
    }
}
