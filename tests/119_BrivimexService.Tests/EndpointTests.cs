/*
 * Exercises the SDK's endpoint pair over the test bus. Each test gets service contexts from a
 * fresh Bus, binds a LocalEndpoint and a RemoteEndpoint to one service signature and name, and
 * checks commands, events, states, logs, configuration, beacons, timeouts and licence-gated
 * handlers. xUnit builds one class instance per test, and IAsyncLifetime starts and disposes that
 * instance's Bus around it. Waits on deliveries go through a TaskCompletionSource bounded by
 * WaitAsync, so a lost message fails the test instead of hanging it. A second class checks how
 * node categories are read from service parameters.
 */
using Brivimex.Authentication;
using Brivimex.Bus.Mqtt;
using Brivimex.Bus.Mqtt.Exceptions;
using Brivimex.Bus.Mqtt.Logging;
using Brivimex.License;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Xunit;

namespace Brivimex.Service.Tests;

/// <summary>
/// Payload used by commands, events and states alike; its single nullable Name is what each test
/// compares after the round trip.
/// </summary>
public class Greeting
{
    public string? Name { get; set; }
}

public class EndpointTests : IAsyncLifetime
{
    /// <summary>
    /// Created per test instance, so no service context or subscription carries over between tests.
    /// </summary>
    private readonly Bus _bus = new();

    public Task InitializeAsync() => _bus.InitializeAsync();

    public Task DisposeAsync() => _bus.DisposeAsync();

    /// <summary>
    /// Both endpoints use the service context's own signature and the same name "greeter", which is
    /// what makes the remote address the local one. Both are initialized before returning, so
    /// callers can add handlers and send at once.
    /// </summary>
    private static async Task<(LocalEndpoint Local, RemoteEndpoint Remote)> Pair(IServiceContext service, IServiceContext caller)
    {
        var local = new LocalEndpoint(service, service.ServiceSignature, "greeter");
        await local.Initialize();
        var remote = new RemoteEndpoint(caller, service.ServiceSignature, "greeter");
        await remote.Initialize();
        return (local, remote);
    }

    [Fact]
    public async Task LocalEndpointAnswersCommandOfRemoteEndpoint()
    {
        var (local, remote) = await Pair(await _bus.Service("greeter"), await _bus.Service("caller"));
        // The handler answers with "hello " before the received name. The `!` assumes the payload
        // deserialized into a Greeting.
        await local.Commands.AddHandler<Greeting>((context, greeting) => context.TryRespondOk(new Greeting { Name = $"hello {greeting!.Name}" }));

        // The tuple carries the command name and its payload. ThrowIfNotOk turns any non-Ok result
        // into an exception, so the asserts below only run on success.
        var result = await remote.Command(("greet", new Greeting { Name = "bus" })).ThrowIfNotOk();

        Assert.Equal(MqttResultState.Ok, result.ResultState);
        Assert.Equal("hello bus", result.Delivery.GetPayload<Greeting>().Name);
    }

    [Fact]
    public async Task EventsAndStatesReachSubscriber()
    {
        var (local, remote) = await Pair(await _bus.Service("greeter"), await _bus.Service("caller"));
        // Completes on the first event delivered; TrySetResult ignores any later delivery and
        // returns false for it.
        var received = new TaskCompletionSource<MqttDelivery>();
        await remote.Events.AddHandler(context => Task.FromResult(received.TrySetResult(context.Delivery)));

        await local.EventEmit(("greeted", new Greeting { Name = "event" }));
        // The state goes out separately from the event and is read back below through
        // StateGetTyped, not through the events handler.
        await local.StateEmit(("state", new Greeting { Name = "state" }));

        var delivery = await received.Task.WaitAsync(TimeSpan.FromSeconds(60));
        Assert.Equal("greeted", delivery.Header.Name);
        Assert.Equal("event", delivery.GetPayload<Greeting>().Name);
        var state = await remote.StateGetTyped<Greeting>(TimeSpan.FromSeconds(60));
        Assert.Equal("state", state.Data.Name);
    }

    [Fact]
    public async Task LogsOfServiceReachRemoteEndpoint()
    {
        var service = await _bus.Service("greeter");
        var (_, remote) = await Pair(service, await _bus.Service("caller"));
        var received = new TaskCompletionSource<MqttLogMessage>();
        var first = new TaskCompletionSource<MqttLogMessage>();
        // The handler on LogsWarning catches the warning message. The handler on Logs takes
        // whatever arrives first, which is used below to prove the information line never got
        // through.
        await remote.LogsWarning.AddHandler((context, message) => Task.FromResult(received.TrySetResult(message!)));
        await remote.Logs.AddHandler((context, message) => Task.FromResult(first.TrySetResult(message!)));
        // With LogLevel Warning the provider drops the LogInformation call below, so the first
        // message on Logs must carry level Warning.
        using var provider = new MqttLoggerProvider(service.Client, new MqttLoggerOptions { LogLevel = LogLevel.Warning });

        provider.CreateLogger("door").LogInformation("door {name} closed", "east");
        provider.CreateLogger("door").LogWarning("door {name} forced", "east");

        var message = await received.Task.WaitAsync(TimeSpan.FromSeconds(60));
        // The template "door {name} forced" with argument "east" is expected to arrive formatted
        // as "door east forced", together with the logger's category name.
        Assert.Equal(("door", "door east forced"), (message.Logger, message.Message));
        Assert.Equal(LogLevel.Warning, (await first.Task.WaitAsync(TimeSpan.FromSeconds(60))).Level);
    }

    [Fact]
    public async Task ServiceWithoutRetainedConfigurationGetsNone()
    {
        var service = await _bus.Service("greeter");

        // Nothing was retained for this service, so the one-second read yields null rather than
        // throwing.
        Assert.Null(await service.ConfigurationGet<Greeting>(TimeSpan.FromSeconds(1)));
    }

    [Fact]
    public async Task BeaconTellsWhetherLocalEndpointIsUp()
    {
        var service = await _bus.Service("greeter");
        // With BeaconControl set, the remote's view of availability follows the local endpoint's
        // life: available after Initialize, unavailable once it is disposed below.
        var local = new LocalEndpoint(service, service.ServiceSignature, "greeter") { BeaconControl = true };
        await local.Initialize();
        // The remote is disposed at the end of the test by await using; the local endpoint is
        // disposed by hand partway through, to make it go down.
        await using var remote = new RemoteEndpoint(await _bus.Service("caller"), service.ServiceSignature, "greeter");

        Assert.True(await remote.WaitUntilAvailable(TimeSpan.FromSeconds(60)));
        await local.DisposeAsync();
        Assert.True(await remote.WaitUntilUnavailable(TimeSpan.FromSeconds(60)));
    }

    [Fact]
    public async Task CommandPastItsTimeoutFailsWithBusTimeout()
    {
        var caller = await _bus.Service("caller");
        // WithNode("absent") points the remote at a node no endpoint serves, so no answer can
        // come.
        var remote = new RemoteEndpoint(caller, caller.ServiceSignature.WithNode("absent"), "greeter");

        // After the 300 ms timeout the result state is Timeout, which ThrowIfNotOk raises as
        // BusTimeoutException carrying that state.
        var exception = await Assert.ThrowsAsync<BusTimeoutException>(() => remote.Command("greet", new RequestParameters { Timeout = TimeSpan.FromMilliseconds(300) }).ThrowIfNotOk());

        Assert.Equal(MqttResultState.Timeout, exception.ResultState);
    }

    [Fact]
    public async Task LicensedHandlerRunsOnlyForFeatureTheLicenceHolds()
    {
        // The provider holds RestAPI only, so the check below passes for RestAPI and fails for
        // VisitorControl.
        var service = await _bus.Service("greeter", services => services.AddSingleton<ILicenseProvider>(new HeldLicense(LicenseFeatureType.RestAPI)));
        var (local, remote) = await Pair(service, await _bus.Service("caller"));
        // The name filter routes only the "rest" command to this handler, which needs RestAPI.
        await local.Commands.AddHandler([LicenseFeatureRequired(LicenseFeatureType.RestAPI)] (IDeliveryHandlerContext context) => context.TryRespondOk(), new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName("rest") });
        // VisitorControl is not held, so "visitors" is refused as Forbidden; ThrowIfNotOk raises
        // that as BusForbiddenException.
        await local.Commands.AddHandler([LicenseFeatureRequired(LicenseFeatureType.VisitorControl)] (IDeliveryHandlerContext context) => context.TryRespondOk(), new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName("visitors") });

        Assert.Equal(MqttResultState.Ok, (await remote.Command("rest")).ResultState);
        await Assert.ThrowsAsync<BusForbiddenException>(() => remote.Command("visitors").ThrowIfNotOk());
    }

    [Fact]
    public async Task LicensedHandlerIsRefusedWithoutLicenceProvider()
    {
        // No ILicenseProvider is registered on this service context.
        var (local, remote) = await Pair(await _bus.Service("greeter"), await _bus.Service("caller"));
        var ran = false;
        // This handler has no name filter, so "rest" reaches it. The licence check refuses it
        // before the body runs, so `ran` must stay false.
        await local.Commands.AddHandler([LicenseFeatureRequired(LicenseFeatureType.RestAPI)] (IDeliveryHandlerContext context) => { ran = true; return context.TryRespondOk(); });

        Assert.Equal(MqttResultState.Forbidden, (await remote.Command("rest")).ResultState);
        Assert.False(ran);
    }

    [Fact]
    public async Task LicenceRefusalIsAnsweredButSilentOnAServerNode()
    {
        // Sends the same licence-refused command on the given bus and returns its result state;
        // the service gets AnyUser as its principal resolver.
        async Task<MqttResultState> refused(Bus bus)
        {
            var service = await bus.Service("greeter", services => services.AddSingleton<IUserPrincipalResolver>(new AnyUser()));
            // The node is read from the connection's answer once the client has connected.
            for (var i = 0; i < 600 && bus.NodeInformation is not null && service.Node is null; i++)
                await Task.Delay(100);
            // The loop above waits at most 600 × 100 ms = 60 seconds, and only on a bus with
            // NodeInformation; on the default bus it ends at once.
            var (local, remote) = await Pair(service, await bus.Service("caller"));
            var ran = false;
            await local.Commands.AddHandler<Greeting>([LicenseFeatureRequired(LicenseFeatureType.RestAPI)] (context, greeting) => { ran = true; return context.TryRespondOk(); });
            // The 2-second timeout bounds the wait on the server node, where no answer is
            // expected.
            var result = await remote.Command(("greet", new Greeting { Name = "bus" }), new RequestParameters { Timeout = TimeSpan.FromSeconds(2) });
            Assert.False(ran);
            return result.ResultState;
        }

        // On the default bus the refusal is answered as Forbidden.
        Assert.Equal(MqttResultState.Forbidden, await refused(_bus));
        // A second bus whose NodeInformation gives its node a server type. There the refusal goes
        // unanswered, so the caller sees Timeout after its 2 seconds.
        var server = new Bus { NodeInformation = """{ "name": "node", "type": "prs-next-server", "address": "127.0.0.1" }""" };
        await server.InitializeAsync();
        try
        {
            Assert.Equal(MqttResultState.Timeout, await refused(server));
        }
        finally
        {
            // This bus is outside IAsyncLifetime, so it is disposed here even when the assertion
            // throws.
            await server.DisposeAsync();
        }
    }

    /// <summary>
    /// Resolves every caller to a principal of that name, with no permissions.
    /// </summary>
    private sealed class AnyUser : IUserPrincipalResolver
    {
        public Task<IUserPrincipal> PrincipalResolve(string name) => Task.FromResult<IUserPrincipal>(new UserPrincipal { Name = name });

        /// <summary>
        /// Nothing is cached, so there is nothing to invalidate.
        /// </summary>
        public void Invalidate(string name) { }

        public void Invalidate(IEnumerable<string> names) { }
    }

    /// <summary>
    /// A licence provider over a licence that holds the given features, checked by the licence
    /// model's own rules.
    /// </summary>
    private sealed class HeldLicense(params LicenseFeatureType[] features) : ILicenseProvider
    {
        /// <summary>
        /// Licence with ID 1 in which each given feature is in availability mode and marked
        /// available.
        /// </summary>
        private readonly License.License _license = new()
        {
            ID = 1,
            Features = features.Select(type => new LicenseFeature { Type = type, Mode = LicenseFeatureModeType.Availability, IsAvailable = true }).ToList()
        };

        public Task<License.License> LicenseGet() => Task.FromResult(_license);

        /// <summary>
        /// True only when every requested feature passes the licence's own FeatureCheck; All on an
        /// empty list gives true.
        /// </summary>
        public Task<bool> LicenseFeaturesCheck(IEnumerable<LicenseFeatureType> features) => Task.FromResult(features.All(_license.FeatureCheck));

        public Task<bool> LicenseFeatureCheckLimit(LicenseFeatureType feature, uint value) => Task.FromResult(_license.FeatureCheckLimit(feature, value));
    }
}

/// <summary>
/// Checks how NodeCategoriesGet turns the configured category strings into keys.
/// </summary>
public class ServiceParametersTests
{
    [Fact]
    public void QuotedCategoryIsNamedByItsParsedString()
    {
        // The first entry holds literal quotes around door. It is expected to be parsed as a
        // string and keyed as plain door, next to the unquoted "lock"; Order sorts the keys for
        // the comparison.
        var categories = new ServiceParameters { BRIVIMEX_NODE_CATEGORIES = ["\"door\"", "lock"] }.NodeCategoriesGet();

        Assert.Equal(new[] { "door", "lock" }, categories.Keys.Order());
    }
}
