/*
 * Runs the licence clients against a "license_server" service on a loopback bus. That service
 * holds both licence endpoints behind one handler, which records each command's name and answers
 * Forbidden. Each endpoint emits a default state before the client service is built with both
 * licence clients. The tests expect the refusals to come through as false checks and Forbidden
 * results. They also expect a feature-gated command on another service to be refused after the
 * provider asks the server, and a check sent to a node with no server to time out.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.License;
using Brivimex.Service.LicenseManager.States;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Service.LicenseManager.Tests;

/// <summary>
/// The licence clients, registered as a caller registers them, against a licence server held on
/// the SDK's local endpoints that holds no licence and refuses every command, over MQTTnet's broker
/// on loopback.
/// </summary>
public class LicenseTests : IAsyncLifetime
{
    private readonly Brivimex.Service.Tests.Bus _bus = new();
    private IServiceContext _client = default!;
    /// <summary>
    /// Command names the server received. Handler callbacks fill it and test bodies read it, so it
    /// is a concurrent queue.
    /// </summary>
    private readonly System.Collections.Concurrent.ConcurrentQueue<string> _asked = new();

    public async Task InitializeAsync()
    {
        await _bus.InitializeAsync();
        var server = await _bus.Service("license_server");
        // Both APIs are bound to the server's own node. Clients created for the client's node
        // reach them only because both services share that node on this bus.
        foreach (var (signature, name) in new[] { (LicenseProviderAPI.Signature, LicenseProviderAPI.Name), (LicenseManagerAPI.Signature, LicenseManagerAPI.Name) })
        {
            var endpoint = new LocalEndpoint(server, signature.WithNode(server.ServiceSignature.Node), name);
            await endpoint.Initialize();
            await endpoint.Commands.AddHandler(context =>
            {
                _asked.Enqueue(context.Delivery.Header.Name);
                // Every command gets the same Forbidden answer, whatever its name, so no licence
                // or feature is ever granted.
                return context.TryRespondForbidden("no licence is held", null);
            });
            // The state is emitted at setup, before any client exists. The first test still
            // expects a handler added later to receive it.
            await endpoint.StateEmit(("state", new LicenseManagerState()));
        }
        // The client is created last, so the server's endpoints are already initialised when it
        // starts.
        _client = await _bus.Service("client", services => services.AddLicenseManagerClient().AddLicenseProviderClient());
    }

    public Task DisposeAsync() => _bus.DisposeAsync();

    [Fact]
    public async Task LicenceServerThatRefusesGrantsNoFeatureNoLimitAndNoActivation()
    {
        var provider = _client.ServiceProvider.GetRequiredService<ILicenseProvider>();
        var manager = await _client.ServiceProvider.GetLicenseManagerClientEndpointFactory().Create(_client.ServiceSignature.Node);
        var state = new TaskCompletionSource<LicenseManagerState>();
        // The first state received completes the task. TrySetResult ignores any later ones.
        await manager.StateReceived.AddHandler((context, received) => Task.FromResult(state.TrySetResult(received!)));

        // When the server refuses, the provider client is expected to report false rather than
        // throw.
        Assert.False(await provider.LicenseFeaturesCheck([LicenseFeatureType.RestAPI]));
        Assert.False(await provider.LicenseFeatureCheckLimit(LicenseFeatureType.AccessPointsLimit, 1));
        Assert.Equal(MqttResultState.Forbidden, (await manager.LicenseActivate("0000-0000")).ResultState);
        Assert.Equal(MqttResultState.Forbidden, (await manager.LicenseInstall([1, 2, 3])).ResultState);
        Assert.Equal(MqttResultState.Forbidden, (await manager.LicenseGet()).ResultState);
        // A default LicenseManagerState is expected to carry no licence. The 60-second wait makes
        // a missing state fail instead of hanging.
        Assert.Null((await state.Task.WaitAsync(TimeSpan.FromSeconds(60))).License);
    }

    [Fact]
    public async Task LicensedCommandOfServiceAskingTheLicenceServerIsRefused()
    {
        var service = await _bus.Service("greeter", services => services.AddLicenseProviderClient());
        var local = new LocalEndpoint(service, service.ServiceSignature, "greeter");
        await local.Initialize();
        var ran = false;
        // The attribute on the handler lambda makes the command need the RestAPI feature. With the
        // server refusing, the caller gets Forbidden and ran stays false.
        await local.Commands.AddHandler([LicenseFeatureRequired(LicenseFeatureType.RestAPI)] (IDeliveryHandlerContext context) => { ran = true; return context.TryRespondOk(); });
        var remote = new RemoteEndpoint(_client, service.ServiceSignature, "greeter");
        await remote.Initialize();

        Assert.Equal(MqttResultState.Forbidden, (await remote.Command("rest")).ResultState);
        Assert.False(ran);
        // This shows the gate asked the licence server for the feature rather than deciding on its
        // own.
        Assert.Contains("license_features_check", _asked);
    }

    [Fact]
    public async Task CheckOnANodeWithoutLicenceServerTimesOut()
    {
        var provider = await _client.ServiceProvider.GetLicenseProviderClientEndpointFactory().Create("absent");

        // No service answers on "absent". The 300 ms timeout keeps the test short.
        var result = await provider.LicenseFeaturesCheck([LicenseFeatureType.RestAPI], new RequestParameters { Timeout = TimeSpan.FromMilliseconds(300) });

        Assert.Equal(MqttResultState.Timeout, result.ResultState);
    }
}
