/*
 * Runs a DTR manager on a local endpoint and a client service on the same test bus, then drives
 * register, list and get through the client. Start binds handlers for the three commands on the
 * host service's node and initializes the endpoint. Only after that does it create the caller with
 * the manager client registered. All the handlers share the _readers list. Registration emits the
 * registered event before answering, so the test subscribes before registering and waits for the
 * event last.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Device;
using Brivimex.Device.Dto;
using Brivimex.Device.Manager.Commands;
using Brivimex.Device.Manager.Events;
using Brivimex.Driver.Dtr.PRP18;
using Brivimex.Mifare;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using System.Json.Serialization;

namespace Brivimex.Service.DtrHost.Tests;

using Bus = Brivimex.Service.Tests.Bus;

/// <summary>
/// The DTR host's manager client over MQTTnet's broker on loopback, against a DTR host held on the
/// SDK's local endpoint: it registers readers with their driver's default configuration, lists
/// them, gives them out and announces a registration.
/// </summary>
public class DtrManagerClientTests : IAsyncLifetime
{
    /// <summary>
    /// Upper limit for waiting on an event, which arrives separately from the command's answer.
    /// </summary>
    private static readonly TimeSpan Bound = TimeSpan.FromSeconds(60);
    private readonly Bus _bus = new();
    private readonly List<DeviceDto> _readers = new();

    public Task InitializeAsync() => _bus.InitializeAsync();

    public Task DisposeAsync() => _bus.DisposeAsync();

    private async Task<IServiceContext> Start()
    {
        var service = await _bus.Service("dtr_host");
        var node = service.ServiceSignature.Node;
        var host = new LocalEndpoint(service, DtrManagerAPI.Signature.WithNode(node), DtrManagerAPI.Name);
        await host.Commands.AddHandler<DevicesRegisterArguments>(async (context, arguments) =>
        {
            // Names come from the count of readers already held, so the first registration in a
            // test yields dtr1. Each reader gets the driver's default configuration, serialized
            // with the same settings the test later reads it back with.
            var added = arguments!.Items.Select(register => new DeviceDto
            {
                Name = $"dtr{_readers.Count + 1}", Title = register.Title, RegisteredAt = DateTimeOffset.Now,
                Information = new DeviceInformationDto { Signature = register.Signature, Serial = register.Signature.Serial },
                Endpoint = DeviceBaseAPI.Signature.WithNode(node).WithName($"dtr{_readers.Count + 1}"), ProviderEndpoint = service.ServiceSignature,
                Configuration = JObject.FromObject(DtrConfiguration.Default, Json.SerializerDefault)
            }).ToList();
            _readers.AddRange(added);
            await host.EventEmit(new DevicesRegisteredEvent(added));
            await context.TryRespondOk(new DevicesRegisterResponse(added));
        });
        // The list answers digests, which carry no configuration.
        await host.Commands.AddHandler<DevicesListArguments>((context, arguments) => context.TryRespondOk(new DevicesListResponse(_readers.Select(reader => new DeviceDigestDto
        {
            Name = reader.Name, Title = reader.Title, Information = reader.Information, Endpoint = reader.Endpoint, ProviderEndpoint = reader.ProviderEndpoint
        }))));
        await host.Commands.AddHandler<DevicesGetArguments>((context, arguments) =>
        {
            var found = _readers.Where(reader => arguments!.Names.Contains(reader.Name)).ToList();
            // Any requested name that is not held turns the whole request into an error rather
            // than a shorter list.
            return found.Count == arguments!.Names.Count ? context.TryRespondOk(new DevicesGetResponse(found)) : context.TryRespondError("unknown reader");
        });
        await host.Initialize();
        return await _bus.Service("caller", services => services.AddDtrManagerClient());
    }

    [Fact]
    public async Task HostRegistersListsAndGivesOutItsReaders()
    {
        var caller = await Start();
        var client = caller.ServiceProvider.GetDtrManagerClient();
        var registered = new TaskCompletionSource<DevicesRegisteredEvent>();
        // TrySetResult keeps only the first delivery; its bool result is wrapped to fit the
        // handler's task type.
        await client.DevicesRegistered.AddHandler((context, data) => Task.FromResult(registered.TrySetResult(data!)));
        var signature = new DeviceSignature(DtrAPI.Model.Vendor, DtrAPI.Model.Model, "FT232R01");

        var added = await client.DevicesRegister(new DevicesRegisterArguments(new DeviceRegisterDto { Signature = signature, Title = "Desk reader" })).Unwrap();
        var list = await client.DevicesList().Unwrap();
        var got = (await client.DevicesGet(new DevicesGetArguments("dtr1")).Unwrap()).Items.Single();
        // Reading the configuration back shows that beep on read, the preferred sector A mode and
        // key A all crossed the bus intact.
        var configuration = got.Configuration.ToObject<DtrConfiguration>(Json.SerializerDefault)!;

        Assert.Equal("dtr1", added.Items.Single().Name);
        Assert.Equal(("dtr1", "Desk reader"), (list.Items.Single().Name, list.Items.Single().Title));
        Assert.Equal((("PRS", "PRP18"), "FT232R01"), ((got.Information.Signature.Vendor, got.Information.Signature.Model), got.Information.Serial));
        Assert.Equal((true, MifareClassicModeType.MFCPrefferedSectorA, "FFFFFFFFFFFF"),
            (configuration.BeepOnRead, configuration.Mifare.MifareRead.ReadMifareClassicMode, configuration.Mifare.MifareRead.MifareClassicKeyA.ToString()));
        Assert.Equal("dtr1", (await registered.Task.WaitAsync(Bound)).Items.Single().Name);
    }

    [Fact]
    public async Task UnknownReaderIsRefusedThroughTheEndpointFactory()
    {
        var caller = await Start();
        // This client comes from the endpoint factory, bound to the caller's node, instead of the
        // provider's ready-made client.
        var client = await caller.ServiceProvider.GetDtrManagerClientFactory().Create(caller.ServiceSignature.Node);

        // Kept as a result rather than unwrapped, so the refusal can be checked through its state.
        var result = await client.DevicesGet(new DevicesGetArguments("dtr9"));

        Assert.Equal(MqttResultState.Error, result.ResultState);
    }
}
