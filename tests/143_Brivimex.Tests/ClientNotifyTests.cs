/*
 * A "client_notify" context holds a LocalEndpoint that answers each notify request per recipient
 * from a fixed online list. A "client" context gets the notify client registered, and the test
 * notifies one online and one offline user.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Notification.ClientNotify.Commands;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Service.Notification.ClientNotify.Tests;

/// <summary>
/// The client-notification client, registered as a caller registers it, against that service's API
/// held on the SDK's local endpoint over MQTTnet's broker on loopback; the endpoint answers for each
/// recipient as the contract says.
/// </summary>
public class ClientNotifyTests : IAsyncLifetime
{
    private readonly Brivimex.Service.Tests.Bus _bus = new();
    private IServiceContext _client = default!;

    public async Task InitializeAsync()
    {
        await _bus.InitializeAsync();
        var service = await _bus.Service("client_notify");
        var notifier = new LocalEndpoint(service, ClientNotifyAPI.Signature.WithNode(service.ServiceSignature.Node), ClientNotifyAPI.Name);
        await notifier.Initialize();
        // Only operator1 counts as connected; any other recipient gets Success false and an error
        // text.
        string[] online = ["operator1"];
        await notifier.Commands.AddHandler<ClientNotifyRequestArguments>((context, request) =>
            context.TryRespondOk(new EntityItems<NotificationResponseCommon>(request!.Recipients.Select(recipient =>
                new NotificationResponseCommon { Recipient = recipient, Success = online.Contains(recipient), Error = online.Contains(recipient) ? null : "no client of the user is connected" }))));
        // The client context is made after the endpoint is initialized and its handler added.
        _client = await _bus.Service("client", services => services.AddClientNotifyClient());
    }

    public Task DisposeAsync() => _bus.DisposeAsync();

    [Fact]
    public async Task UsersAreNotifiedEachWithItsResult()
    {
        var notifier = await _client.ServiceProvider.GetClientNotifyEndpointFactory().Create(_client.ServiceSignature.Node);

        var result = await notifier.Notify(new ClientNotifyRequestArguments { MessageBody = "East door forced", Recipients = ["operator1", "operator2"] }).ThrowIfNotOk();

        // Results are expected in request order, one per recipient.
        Assert.Equal([("operator1", true), ("operator2", false)], result.Data.Select(x => (x.Recipient, x.Success)));
    }
}
