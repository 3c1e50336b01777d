/*
 * Runs the MQTT broker module as the host wires it and checks it with a real MQTTnet client. The
 * driver starts the broker on a chosen loopback port, client connections and subscriptions appear
 * as events on the data bus, and a published message is routed back to a subscriber. The tests
 * also check that download and actions are refused, that a new port moves the broker, that a taken
 * port makes PostInitialize fail, and that the module registers nothing without its settings
 * section. Waiting is done by polling every 100 ms for up to about 60 s, and client connects that
 * fail while the broker is still starting are retried.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using dralaria.driver.mqtt.broker.module.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MQTTnet;

namespace dralaria.driver.mqtt.broker.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController while an MQTT client on
/// 127.0.0.1 connects to, subscribes on and publishes through the broker the driver runs.
/// </summary>
public sealed class BrokerJobsTests : IAsyncLifetime
{
    private const string Root = "broker1";
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    /// <summary>
    /// Cancelled in DisposeAsync to end the bus reader tasks.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;

    public Task InitializeAsync()
    {
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.mqtt.broker:Enabled"] = "true",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new BrokerDI().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("MQTT_BROKER")!;
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _cts.Cancel();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// Binds port 0 to learn a free port, then releases it for the broker to take.
    /// </summary>
    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// Returns the first non-null result. A communication error counts as not ready yet and is
    /// retried, so connects can be tried before the broker listens. After 600 tries of 100 ms it
    /// throws TimeoutException.
    /// </summary>
    private static async Task<T> Until<T>(Func<Task<T?>> probe)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            try
            {
                if (await probe() is { } value) return value;
            }
            catch (MQTTnet.Exceptions.MqttCommunicationException) { }
        throw new TimeoutException();
    }

    /// <summary>
    /// Matches on the id and on a substring of the description, which holds the client id or the
    /// topic.
    /// </summary>
    private Task<IEvent> Event(string id, string text) =>
        Until(async () => _messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && e.Description.Contains(text)));

    /// <summary>
    /// Each attempt creates its own client, which the caller disposes once connected.
    /// </summary>
    private static Task<IMqttClient> Connect(int port, string clientId) => Until(async () =>
    {
        var client = new MqttClientFactory().CreateMqttClient();
        await client.ConnectAsync(new MqttClientOptionsBuilder().WithTcpServer("127.0.0.1", port).WithClientId(clientId).Build());
        return client;
    });

    [Fact]
    public async Task Jobs_run_with_a_client_on_the_broker()
    {
        int port = FreePort();
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        await _driver.Activate(Root, bus, new Dictionary<string, object> { ["port"] = port }.CreateSettings(), _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
        // The probe returns "" rather than null once START is present, because Until waits for any
        // non-null value.
        await Until(async () => (await _driver.GetCurrentStates(Root)).Any(s => s.Id == "START") ? "" : null);

        // A client's connection and subscription reach the module stream; its message goes through the broker.
        using var client = await Connect(port, "sensor1");
        await Event("CLIENT_CONNECTED", "sensor1");
        var received = new TaskCompletionSource<string>();
        // The handler is attached before subscribing, so the routed message cannot arrive
        // unobserved.
        client.ApplicationMessageReceivedAsync += e =>
        {
            received.TrySetResult(e.ApplicationMessage.ConvertPayloadToString());
            return Task.CompletedTask;
        };
        // + matches exactly one topic level, so the publish to sensors/a/temp below reaches this
        // subscription.
        await client.SubscribeAsync("sensors/+/temp");
        await Event("CLIENT_SUB", "sensors/+/temp");
        await client.PublishStringAsync("sensors/a/temp", "21.5");
        // The client gets its own message back because the topic matches its subscription; 60 s
        // bounds the wait.
        Assert.Equal("21.5", await received.Task.WaitAsync(TimeSpan.FromSeconds(60)));

        // The driver neither downloads nor performs actions.
        await Assert.ThrowsAsync<NotSupportedException>(async () => { await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { } });
        await Assert.ThrowsAsync<NotSupportedException>(() => _driver.PerformAction(new IxrarenAction(Root, "ANY", new Dictionary<string, object>().CreateSettings()), _cts.Token));

        // Settings: a new port moves the broker.
        int other = FreePort();
        // The broker rebinds on the new port; a new client there is seen as CLIENT_CONNECTED, and
        // the root keeps START.
        await _driver.ApplySettings(Root, new Dictionary<string, object> { ["port"] = other }.CreateSettings(), _cts.Token);
        using var moved = await Connect(other, "sensor2");
        await Event("CLIENT_CONNECTED", "sensor2");
        Assert.Contains(await _driver.GetCurrentStates(Root), s => s.Id == "START");
        // Deleting the root leaves no uids.
        await _driver.DeleteUnit(Root, _cts.Token);
        Assert.Empty(_driver.Uids);
    }

    [Fact]
    public async Task A_taken_port_fails_the_start_instead_of_waiting_forever()
    {
        // The test holds this port for the whole test, so the broker cannot bind it.
        var taken = new TcpListener(IPAddress.Any, 0);
        taken.Start();
        try
        {
            var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
            _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
            int port = ((IPEndPoint)taken.LocalEndpoint).Port;
            await _driver.Activate(Root, bus, new Dictionary<string, object> { ["port"] = port }.CreateSettings(), _cts.Token);
            // The bind error ends the start; it used to be lost while the broker waited for events forever.
            await Assert.ThrowsAsync<SocketException>(() => _driver.PostInitialize(Root).AsTask().WaitAsync(TimeSpan.FromSeconds(30)));
        }
        finally { taken.Stop(); }
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        // With no configuration at all, BrokerDI adds no services.
        var services = new ServiceCollection();
        new BrokerDI().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}
