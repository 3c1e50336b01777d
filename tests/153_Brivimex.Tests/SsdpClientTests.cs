/*
 * Tests the SSDP client against an SSDP service built by Service. The service answers searches
 * through whatever ISsdpClient it is given, and lists or reads devices from a fixed list. One test
 * hands it a loopback network on which a controller announces itself, so a search goes out and
 * comes back; the other test uses only stored devices.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Service.SSDP.Commands;
using Brivimex.SSDP;
using Brivimex.SSDP.Tests;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Service.SSDP.Client.Tests;

using Bus = Brivimex.Service.Tests.Bus;

public class SsdpClientTests : IAsyncLifetime
{
    private readonly Bus _bus = new();

    public Task InitializeAsync() => _bus.InitializeAsync();

    public Task DisposeAsync() => _bus.DisposeAsync();

    /// <summary>
    /// The SSDP service as its node runs it: searches go out through an SSDP client, and the
    /// devices it keeps are listed and read by id.
    /// </summary>
    private async Task<IServiceContext> Service(ISsdpClient network, List<SsdpDevice> stored)
    {
        // Each call creates a new "ssdp" service on the shared bus, and the caller must bind its
        // client to the returned service's node.
        var service = await _bus.Service("ssdp");
        var endpoint = new LocalEndpoint(service, SsdpAPI.Signature, "ssdp");
        await endpoint.Commands.AddHandler<SsdpSearchArguments>(async (context, arguments) =>
            await context.TryRespondOk(new SsdpSearchResponse(await network.SearchAsync(arguments!.SearchTarget, TimeSpan.FromSeconds(1)))));
        // The list command has no arguments type, so its handler is matched by command name
        // through an invocation filter.
        await endpoint.Commands.AddHandler(context => context.TryRespondOk(new SsdpDevicesListResponse(stored.Select(device => device.ID))),
            new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName(SsdpAPI.Commands.SsdpDevicesList) });
        // An unknown id matches nothing, and the client's single-device get turns that empty
        // result into Ok with no data, as the second test asserts.
        await endpoint.Commands.AddHandler<SsdpDevicesGetArguments>((context, arguments) => context.TryRespondOk(new SsdpDevicesGetResponse(stored.Where(device => arguments!.IDs.Contains(device.ID)))));
        await endpoint.Initialize();
        return service;
    }

    [Fact]
    public async Task ServiceSearchFindsTheDeviceThatAnnouncesItself()
    {
        var (server, network) = Loopback.Announce(Loopback.Controller());
        // Keeps the loopback server alive until the test ends, after the search has finished.
        using var _ = server;
        var service = await Service(network, new());
        var caller = await _bus.Service("caller", services => services.AddSsdpClient());
        var client = await caller.ServiceProvider.GetSSDPClientEndpointFactory().Create(service.ServiceSignature.Node);

        var found = await client.SsdpSearch(SsdpSearchTarget.RootDevice, new RequestParameters { Timeout = TimeSpan.FromSeconds(10) }).Unwrap();

        var answer = found.Items.Single();
        Assert.Equal(System.Net.IPAddress.Loopback, answer.Address);
        Assert.Equal(("uuid:6f1d2c3b-0001::upnp:rootdevice", System.Net.HttpStatusCode.OK), (answer.Response.USN, answer.Response.StatusCode));
    }

    [Fact]
    public async Task StoredDevicesAreListedAndAnUnknownIdReadsAsNone()
    {
        var service = await Service(new SsdpClient(), new() { Loopback.Controller() });
        var caller = await _bus.Service("caller", services => services.AddSsdpClient());
        var client = await caller.ServiceProvider.GetSSDPClientEndpointFactory().Create(service.ServiceSignature.Node);

        var ids = await client.SsdpDevicesList().Unwrap();
        var known = await client.SsdpDeviceGet("6f1d2c3b-0001").Unwrap();
        var unknown = await client.SsdpDeviceGet("none");

        Assert.Equal(new[] { "6f1d2c3b-0001" }, ids.IDs);
        Assert.Equal(("NC8K 1", "urn:brivimex-com:device:NetworkController:1"), (known.Name, known.DeviceType));
        Assert.Equal((MqttResultState.Ok, null), (unknown.ResultState, unknown.Data));
    }
}
