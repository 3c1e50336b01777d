/*
 * Runs the mailer client against a "mailer" service whose endpoint records each notify request. It
 * answers success for each recipient containing '@' and an error text for any other, and sends no
 * mail. The tests check the per-recipient answers in order. They also check that a request with no
 * recipients fails without reaching the handler, and that a node with no mailer times out.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Notification.Mailer.Commands;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Service.Notification.Mailer.Tests;

/// <summary>
/// The mailer client, registered as a caller registers it, against the mailer's API held on the
/// SDK's local endpoint over MQTTnet's broker on loopback; the endpoint answers for each recipient
/// as the contract says, with no mail server behind it.
/// </summary>
public class MailerTests : IAsyncLifetime
{
    private readonly Brivimex.Service.Tests.Bus _bus = new();
    /// <summary>
    /// Requests that reached the handler. An empty list proves that a refused request never
    /// arrived.
    /// </summary>
    private readonly List<MailNotifyRequest> _received = new();
    private IServiceContext _client = default!;

    public async Task InitializeAsync()
    {
        await _bus.InitializeAsync();
        var service = await _bus.Service("mailer");
        var mailer = new LocalEndpoint(service, MailerAPI.Signature.WithNode(service.ServiceSignature.Node), MailerAPI.Name);
        await mailer.Initialize();
        await mailer.Commands.AddHandler<MailNotifyRequest>((context, request) =>
        {
            _received.Add(request!);
            // One answer per recipient, in request order. "desk" has no '@', so it gets an Error
            // and leaves Success unset, which the test reads as false.
            return context.TryRespondOk(new EntityItems<NotificationResponseCommon>(request!.Recipients.Select(recipient =>
                recipient.Contains('@') ? new NotificationResponseCommon { Recipient = recipient, Success = true } : new NotificationResponseCommon { Recipient = recipient, Error = "not a mail address" })));
        }, new DeliveryHandlerParameters<MailNotifyRequest?> { InvokationFilter = DeliveryInvocationFilter.ByName(MailerAPI.Commands.Notify) });
        // Registered last, so the mailer endpoint already answers when the client starts.
        _client = await _bus.Service("client", services => services.AddMailerClient());
    }

    public Task DisposeAsync() => _bus.DisposeAsync();

    [Fact]
    public async Task MailIsAnsweredForEachRecipient()
    {
        var mailer = await _client.ServiceProvider.GetMailClientEndpointFactory().Create(_client.ServiceSignature.Node);

        var result = await mailer.Notify(new MailNotifyRequestArguments { Subject = "Door forced", MessageBody = "East door forced at 10:02", Recipients = ["guard@example.org", "desk"] }).ThrowIfNotOk();

        // The comparison is ordered, so the answers must follow the order of the recipients.
        Assert.Equal([("guard@example.org", true), ("desk", false)], result.Data.Select(x => (x.Recipient, x.Success)));
        // The subject and body must arrive unchanged at the handler.
        Assert.Equal(("Door forced", "East door forced at 10:02"), (_received.Single().Subject, _received.Single().MessageBody));
    }

    [Fact]
    public async Task MailWithoutRecipientsIsRefusedAndAnAbsentMailerTimesOut()
    {
        var mailer = await _client.ServiceProvider.GetMailClientEndpointFactory().Create(_client.ServiceSignature.Node);
        var absent = await _client.ServiceProvider.GetMailClientEndpointFactory().Create("absent");

        // Recipients are left unset.
        var refused = await mailer.Notify(new MailNotifyRequestArguments { Subject = "Door forced", MessageBody = "East door forced" });
        var timedOut = await absent.Notify(new MailNotifyRequestArguments { Subject = "s", MessageBody = "m", Recipients = ["guard@example.org"] }, new RequestParameters { Timeout = TimeSpan.FromMilliseconds(300) });

        // The result is InternalError rather than the handler's own answers, and _received stays
        // empty, so the request never reaches the handler.
        Assert.Equal(MqttResultState.InternalError, refused.ResultState);
        Assert.Empty(_received);
        Assert.Equal(MqttResultState.Timeout, timedOut.ResultState);
    }
}
