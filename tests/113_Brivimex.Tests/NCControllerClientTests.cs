/*
 * Starts a host that plays the controller as a local endpoint named "nc" under the signature
 * "nc8k-1", then a caller whose NC controller client, made by the registered factory for that name
 * and the host's node, subscribes to Online, TamperActivated and Offline. A tamper event and a
 * connection event must each reach the matching subscription with their payload intact, and
 * nothing may reach Offline.
 */
using System.Net;
using Brivimex.Bus.Mqtt;
using Brivimex.Device;
using Brivimex.Service;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.NC.Tests;

using Bus = Brivimex.Service.Tests.Bus;

public class NCControllerClientTests : IAsyncLifetime
{
    private readonly Bus _bus = new();

    public Task InitializeAsync() => _bus.InitializeAsync();

    public Task DisposeAsync() => _bus.DisposeAsync();

    [Fact]
    public async Task ControllerEventsReachTheSubscriptionOfTheirName()
    {
        var host = await _bus.Service("nc_host");
        var controller = new LocalEndpoint(host, DeviceBaseAPI.Signature.WithName("nc8k-1"), "nc");
        await controller.Initialize();
        var caller = await _bus.Service("caller", services => services.AddNCControllerClient());
        var client = await caller.ServiceProvider.GetNCControllerClientFactory().Create("nc8k-1", host.ServiceSignature.Node);
        var online = new TaskCompletionSource<NCControllerEvent>();
        var tamper = new TaskCompletionSource<NCControllerEvent>();
        // Counted with Interlocked because the handler can run on a bus thread other than the
        // test's; TrySetResult in the other handlers keeps a repeated delivery from throwing.
        var offline = 0;
        await client.Online.AddHandler((context, data) => Task.FromResult(online.TrySetResult(data!)));
        await client.TamperActivated.AddHandler((context, data) => Task.FromResult(tamper.TrySetResult(data!)));
        await client.Offline.AddHandler((context, data) => Task.FromResult(Interlocked.Increment(ref offline)));

        await controller.EventEmit(new NCControllerEvent { Type = NCControllerEventType.TamperActivated, Address = IPAddress.Parse("192.0.2.10"), Reasons = { NCControllerEventReasonType.Reader1 } });
        await controller.EventEmit(new NCControllerEvent { Type = NCControllerEventType.Connected });

        var tampered = await tamper.Task.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Equal((NCControllerEventType.TamperActivated, IPAddress.Parse("192.0.2.10"), NCControllerEventReasonType.Reader1), (tampered.Type, tampered.Address, tampered.Reasons.Single()));
        // The Connected event is what the Online subscription receives; the offline count is read
        // only after both events have come through.
        Assert.Equal(NCControllerEventType.Connected, (await online.Task.WaitAsync(TimeSpan.FromSeconds(10))).Type);
        Assert.Equal(0, offline);
    }
}
