/*
 * Tests the device-manager client against a manager simulated in the test. Start registers list,
 * get and modify handlers by argument type on a local endpoint that serves the instance's
 * two-device list, then returns a caller provider with device and PnP clients. Modify both replies
 * and emits DevicesModifiedEvent, which the client subscribes to before sending. Other tests cover
 * an unknown name, a request to a signature nobody serves, and a single device that answers Get
 * and announces its arrival through DevicePnPEndpoint. _devices belongs to the instance, and xUnit
 * makes one instance per test, so a modification never carries into another test.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Device.Commands;
using Brivimex.Device.Dto;
using Brivimex.Device.Manager;
using Brivimex.Device.Manager.Commands;
using Brivimex.Device.Manager.Events;
using Brivimex.Device.PnP;
using Brivimex.PnP.Events;
using Brivimex.Service;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Device.Tests;

using Bus = Brivimex.Service.Tests.Bus;

public class DeviceManagerTests : IAsyncLifetime
{
    private readonly Bus _bus = new();
    private readonly List<DeviceDto> _devices = new() { Device("reader1", "Entrance reader"), Device("reader2", "Exit reader") };

    public Task InitializeAsync() => _bus.InitializeAsync();

    public Task DisposeAsync() => _bus.DisposeAsync();

    /// <summary>
    /// The serial is the upper-cased name, so "reader2" gives "READER2", and the version is 1.2;
    /// the get test asserts both.
    /// </summary>
    private static DeviceDto Device(string name, string title) => new()
    {
        Name = name,
        Title = title,
        RegisteredAt = DateTimeOffset.Parse("2026-01-02T03:04:05.678+00:00"),
        Information = new DeviceInformationDto { Signature = new DeviceSignature("brivimex", "prx18", name), Serial = name.ToUpperInvariant(), Version = new Version(1, 2) },
        Endpoint = DeviceBaseAPI.Signature.WithNode("vm").WithName(name),
        ProviderEndpoint = "vm/svc/dtr"
    };

    /// <summary>
    /// A device manager as a service runs one on its own signature: the devices it holds answer the
    /// manager's commands, and a change is announced.
    /// </summary>
    private async Task<(LocalEndpoint Manager, IServiceProvider Caller)> Start()
    {
        var service = await _bus.Service("devices");
        var manager = new LocalEndpoint(service, service.ServiceSignature, null);
        // The list reply copies each device into a digest field by field and keeps the order of
        // _devices.
        await manager.Commands.AddHandler<DevicesListArguments>((context, arguments) => context.TryRespondOk(new DevicesListResponse(_devices.Select(device => new DeviceDigestDto
        {
            Name = device.Name, Title = device.Title, RegisteredAt = device.RegisteredAt, Information = device.Information, Endpoint = device.Endpoint, ProviderEndpoint = device.ProviderEndpoint
        }))));
        await manager.Commands.AddHandler<DevicesGetArguments>((context, arguments) =>
        {
            // found follows the order of _devices, not the order of the requested names.
            var found = _devices.Where(device => arguments!.Names.Contains(device.Name)).ToList();
            // The reply is Error unless every requested name was found: ["reader9"] finds 0 of 1,
            // and ["reader1", "reader1"] finds 1 of 2.
            return found.Count == arguments!.Names.Count ? context.TryRespondOk(new DevicesGetResponse(found)) : context.TryRespondError("unknown device");
        });
        await manager.Commands.AddHandler<DevicesModifyArguments>(async (context, arguments) =>
        {
            // old holds devices rebuilt by Device from the current name and title, so only their
            // titles show the device before the change, and the other fields come from Device.
            var old = new List<DeviceDto>();
            var current = new List<DeviceDto>();
            foreach (var mutation in arguments!.Items)
            {
                // Single throws when no device has the name, before any event or reply is sent.
                var device = _devices.Single(device => device.Name == mutation.Name);
                old.Add(Device(device.Name, device.Title));
                // Only the fields the mutation carries are applied; the others keep their values.
                if (mutation.Title.HasValue) device.Title = mutation.Title;
                if (mutation.Enabled.HasValue) device.Enabled = mutation.Enabled;
                // current holds the live objects from _devices, so later changes to a device also
                // show through these entries.
                current.Add(device);
            }
            // The event goes out before the reply.
            await manager.EventEmit(new DevicesModifiedEvent(current, old));
            await context.TryRespondOk(new DevicesModifyResponse(current, old));
        });
        await manager.Initialize();
        var caller = await _bus.Service("caller", services => services.AddDeviceClient().AddDevicePnPClient());
        return (manager, caller.ServiceProvider);
    }

    [Fact]
    public async Task ManagerListsGetsAndChangesDevicesAndAnnouncesTheChange()
    {
        var (manager, caller) = await Start();
        var client = await caller.GetDeviceManagerClientFactory().Create(manager.Signature);
        var modified = new TaskCompletionSource<DevicesModifiedEvent>();
        // The handler is registered before DevicesModify is sent, so the test can wait on the
        // announcement afterwards.
        await client.DevicesModified.AddHandler((context, data) => Task.FromResult(modified.TrySetResult(data!)));

        var list = await client.DevicesList().Unwrap();
        var got = await client.DevicesGet(new DevicesGetArguments("reader2")).Unwrap();
        var changed = await client.DevicesModify(new DevicesModifyArguments(new DeviceNamedMutationDto { Name = "reader1", Title = "Main entrance", Enabled = false })).Unwrap();
        var announced = await modified.Task.WaitAsync(TimeSpan.FromSeconds(10));

        Assert.Equal(new[] { "reader1", "reader2" }, list.Items.Select(device => device.Name));
        Assert.Equal(("Exit reader", "READER2", new Version(1, 2)), (got.Items.Single().Title, got.Items.Single().Information.Serial, got.Items.Single().Information.Version));
        // Old keeps "Entrance reader" from the record built before the change, while Current shows
        // the new title and Enabled false.
        Assert.Equal(("Entrance reader", "Main entrance", false), (changed.Changes.Single().Old.Title, changed.Changes.Single().Current.Title, changed.Changes.Single().Current.Enabled));
        Assert.Equal("Main entrance", announced.Changes.Single().Current.Title);
        Assert.Equal(EntityModificationType.Modified, announced.Changes.Single().Type);
    }

    [Fact]
    public async Task UnknownDeviceIsRefused()
    {
        var (manager, caller) = await Start();
        var client = await caller.GetDeviceManagerClientFactory().Create(manager.Signature);

        var result = await client.DevicesGet(new DevicesGetArguments("reader9"));

        Assert.Equal(MqttResultState.Error, result.ResultState);
    }

    [Fact]
    public async Task CommandNoManagerAnswersTimesOut()
    {
        var (manager, caller) = await Start();
        // WithName("absent") points the client at a signature that no endpoint serves, so nothing
        // answers.
        var client = await caller.GetDeviceManagerClientFactory().Create(manager.Signature.WithName("absent"));

        // A 500 ms limit keeps the test short, and the missing answer comes back as a Timeout
        // result rather than an exception.
        var result = await client.DevicesList(parameters: new RequestParameters { Timeout = TimeSpan.FromMilliseconds(500) });

        Assert.Equal(MqttResultState.Timeout, result.ResultState);
    }

    [Fact]
    public async Task DeviceAnswersGetAndAnnouncesItsArrival()
    {
        var (_, caller) = await Start();
        var provider = await _bus.Service("dtr");
        var signature = new DeviceSignature("brivimex", "prx18", "reader1");
        var device = new LocalEndpoint(provider, DeviceBaseAPI.Signature.WithName(signature), null);
        // Get always answers with the first stored device, whatever is asked.
        await device.Commands.AddHandler<DeviceGetArguments>((context, arguments) => context.TryRespondOk(new DeviceGetResponse(_devices[0])));
        await device.Initialize();
        await using var pnp = new DevicePnPEndpoint(provider);
        await pnp.Initialize();
        var pnpClient = await caller.GetDevicePnPClientFactory().Create(provider.ServiceSignature.Node);
        var arrived = new TaskCompletionSource<PnPArrivedEvent<DeviceSnapshotDto>>();
        await pnpClient.PnPArrived.AddHandler((context, data) => Task.FromResult(arrived.TrySetResult(data!)));

        var got = await (await caller.GetDeviceClientFactory().Create(signature, provider.ServiceSignature.Node)).Get().Unwrap();
        await pnp.ArrivedEmit(new DeviceSnapshotDto { Name = "reader1", Title = "Entrance reader", Information = _devices[0].Information, Endpoint = device.Signature, ProviderEndpoint = provider.ServiceSignature });
        var snapshot = (await arrived.Task.WaitAsync(TimeSpan.FromSeconds(10))).Items.Single();

        Assert.Equal("Entrance reader", got.Item.Title);
        Assert.Equal(("reader1", device.Signature), (snapshot.Name, snapshot.Endpoint));
    }
}
