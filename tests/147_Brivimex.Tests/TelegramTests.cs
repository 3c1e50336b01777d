using Brivimex.Bus.Mqtt;
using Brivimex.Service.Notification.Telegram.Commands;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Service.Notification.Telegram.Tests;

/// <summary>
/// The Telegram client, registered as a caller registers it, against the Telegram notifier's API
/// held on the SDK's local endpoint over MQTTnet's broker on loopback; the endpoint answers for each
/// phone as the contract says, with no Telegram server behind it.
/// </summary>
public class TelegramTests : IAsyncLifetime
{
    private readonly Brivimex.Service.Tests.Bus _bus = new();
    private readonly List<TelegramNotifyRequestArguments> _received = new();
    private IServiceContext _client = default!;

    public async Task InitializeAsync()
    {
        await _bus.InitializeAsync();
        var service = await _bus.Service("telegram");
        var telegram = new LocalEndpoint(service, TelegramAPI.Signature.WithNode(service.ServiceSignature.Node), TelegramAPI.Name);
        await telegram.Initialize();
        await telegram.Commands.AddHandler<TelegramNotifyRequestArguments>((context, request) =>
        {
            _received.Add(request!);
            return context.TryRespondOk(new EntityItems<NotificationResponseCommon>(request!.Phones.Select(phone => new NotificationResponseCommon { Recipient = phone, Success = true })));
        });
        _client = await _bus.Service("client", services => services.AddTelegramClient());
    }

    public Task DisposeAsync() => _bus.DisposeAsync();

    [Fact]
    public async Task MessageIsSentToEachPhone()
    {
        var telegram = await _client.ServiceProvider.GetTelegramClientEndpointFactory().Create(_client.ServiceSignature.Node);

        var result = await telegram.Notify(new TelegramNotifyRequestArguments { Message = "East door forced", Phones = ["+10000000001", "+10000000002"] }).ThrowIfNotOk();

        Assert.Equal(["+10000000001", "+10000000002"], result.Data.Where(x => x.Success).Select(x => x.Recipient));
        Assert.Equal("East door forced", _received.Single().Message);
    }
}
