/*
 * Runs the OPC UA driver module end to end. Each test builds the DI container the way the host
 * does and starts a local OPC UA server in-process. It then activates the driver's device
 * controller on the root unit and drives it through connection, configuration download, settings,
 * actions and disconnection. A background reader copies everything the driver publishes on its
 * data bus into a shared queue, and the waitEvent and waitStates helpers poll that queue or the
 * controller's states. start must run before any wait or action, because it creates the bus,
 * starts the reader and activates the controller.
 */
using System.Collections.Concurrent;
using dralaria.driver.opc.ua.module.api;
using dralaria.driver.opc.ua.module.interfaces;
using dralaria.driver.opc.ua.module.models;
using dralaria.driver.opc.ua.module.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Opc.Ua;
using OpcUaServer;

namespace dralaria.driver.opc.ua.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the OPC UA server
/// stand-in listening on 127.0.0.1.
/// </summary>
public class OpcUaJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Unit ids are slash-separated paths from the root. The test relies on Temperature and Counter
    /// naming the server's Plant.Temperature and Plant.Counter nodes, which the subscription check
    /// and the server listing confirm for Temperature.
    /// </summary>
    private const string Root = "opc1";
    private const string Plant = Root + "/AX_OPC_UA_OBJECT.0";
    private const string Temperature = Plant + "/AX_OPC_UA_NUMERIC_VARIABLE.0";
    private const string Counter = Plant + "/AX_OPC_UA_NUMERIC_VARIABLE.3";
    /// <summary>
    /// Cancels the bus reader and the driver calls. It is kept apart from _serverRun so the last
    /// test step can stop the server while the driver keeps running and reports the loss.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    private readonly CancellationTokenSource _serverRun = new();
    /// <summary>
    /// The first argument is 0 and the listening port is read back from _server.Port in start. The
    /// user name and password given here are what the driver must send, so start with any other
    /// password does not connect.
    /// </summary>
    private readonly AddressSpaceServer _server = new(0, "operator", "secret");
    /// <summary>
    /// Filled only by the bus reader started in start and never cleared, so waitEvent also matches
    /// an event that arrived before the wait began.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    /// <summary>
    /// Filled by SubscribeRecorder each time the driver subscribes a node.
    /// </summary>
    private readonly ConcurrentQueue<(string nodeId, MonitoringProperties properties)> _subscribed = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;

    /// <summary>
    /// The Enabled key is what makes OpcUaDi register anything; the last test shows that an empty
    /// configuration registers nothing. The recorder is added after OpcUaDi, so resolving IOpcUaApi
    /// yields the wrapper, since the last registration wins. Being transient, each resolve wraps a
    /// fresh OpcUaApi.
    /// </summary>
    public Task InitializeAsync()
    {
        // Not awaited: the server runs in the background until _serverRun is cancelled.
        _ = _server.Run(_serverRun.Token);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.opc.ua:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new OpcUaDi().ConfigureServices(services, config);
        services.AddTransient<IOpcUaApi>(sp => new SubscribeRecorder(ActivatorUtilities.CreateInstance<OpcUaApi>(sp), _subscribed));
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // The controller is looked up by owner; the null-forgiving operator means a missing
        // controller fails at its first use, not here.
        _driver = context.GetDeviceControllerByOwner("AX_OPC_UA_SERVER")!;
        return Task.CompletedTask;
    }

    /// <summary>
    /// The driver is disposed before the tokens are cancelled and the provider is disposed, so it
    /// stops while the services it depends on still exist.
    /// </summary>
    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _cts.Cancel();
        _serverRun.Cancel();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// The bus reader is started before Activate so no message the driver publishes is missed.
    /// PostInitialize is not awaited; the connection it starts is observed through EVENT_CONNECTED
    /// or EVENT_NO_CONNECTION. An empty filter applies no name filter.
    /// </summary>
    private async Task start(string password, string filter = "")
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>(new Dictionary<string, object>
        {
            ["param_srv_address"] = $"opc.tcp://127.0.0.1:{_server.Port}",
            ["param_username"] = "operator",
            ["password"] = password,
            ["param_name_filter"] = filter,
        });
        await _driver.Activate(Root, bus, settings, _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    /// <summary>
    /// Polls the collected messages every 100 ms, 600 times (about 60 s), for an event with the
    /// given id and unit uid, and the given description if one is passed. On timeout it throws with
    /// the event id.
    /// </summary>
    private async Task<IEvent> waitEvent(string id, string uid, string? description = null)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && e.Uid == uid && (description is null || e.Description == description)) is { } e)
                return e;
        throw new TimeoutException(id);
    }

    /// <summary>
    /// The module's API, with the properties of each subscription it is asked for kept.
    /// </summary>
    private class SubscribeRecorder(OpcUaApi api, ConcurrentQueue<(string, MonitoringProperties)> subscribed) : IOpcUaApi
    {
        public bool Connected => api.Connected;
        public IAsyncEnumerable<object> RunOpcUaClient(ConnectionParameters parameters, CancellationToken token) => api.RunOpcUaClient(parameters, token);
        public IEnumerable<(ExpandedNodeId parentNodeId, INode node)> DownloadConfigurationForNext(ExpandedNodeId parentNodeId, List<string> filters) => api.DownloadConfigurationForNext(parentNodeId, filters);
        public Task<(string currentValue, DataValue dataValue)> ReadValue(string nodeId, CancellationToken token) => api.ReadValue(nodeId, token);
        public Task WriteNewValue(string nodeId, string newValue, CancellationToken token) => api.WriteNewValue(nodeId, newValue, token);
        /// <summary>
        /// The call is recorded before it is forwarded, so a subscription that fails on the server
        /// is still recorded.
        /// </summary>
        public Task Subscribe(string nodeId, MonitoringProperties properties, CancellationToken token)
        {
            subscribed.Enqueue((nodeId, properties));
            return api.Subscribe(nodeId, properties, token);
        }
        public Task Unsubscribe(string nodeId, CancellationToken token) => api.Unsubscribe(nodeId, token);
        public void Dispose() => api.Dispose();
    }

    /// <summary>
    /// Polls the controller's current state ids for the unit until the predicate holds, with the
    /// same 100 ms by 600 budget. The timeout message lists the last states seen.
    /// </summary>
    private async Task<string[]> waitStates(string uid, Func<string[], bool> until)
    {
        string[] states = [];
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (until(states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    /// <summary>
    /// The download also yields the root unit itself, which is left out so the lists compared below
    /// hold only the server's nodes.
    /// </summary>
    private async Task<List<dralaria.primitives.dto.meta.Unit>> download()
    {
        var units = new List<dralaria.primitives.dto.meta.Unit>();
        await foreach (var (_, unit) in _driver.DownloadConfiguration(Root, _cts.Token))
            if (unit.Uid != Root) units.Add(unit);
        return units;
    }

    /// <summary>
    /// NEW_VALUE is sent only for writes; a read passes empty settings.
    /// </summary>
    private Task<IMessage> act(string uid, string action, string? value = null)
        => _driver.PerformAction(new IxrarenAction(uid, action, new IxrarenSettings<object>(value is null ? [] : new Dictionary<string, object> { ["NEW_VALUE"] = value })), _cts.Token);

    [Fact]
    public async Task Jobs_run_against_the_server_stand_in()
    {
        await start("secret");
        await waitEvent("EVENT_CONNECTED", Root);

        // Configuration: the server's objects under the root, their variables and method below them.
        var units = await download();
        Assert.Equal(["Plant", "Line", "Temperature", "Pump", "Mode", "Counter", "Reset", "Speed"], units.Select(u => u.DisplayName));
        // The host starts the lifecycle again after a download, as it does here.
        _ = _driver.PostInitialize(Root).AsTask();
        await waitStates(Root, s => s.Contains("CONNECTED"));

        // A monitored variable reports its changes on the server, an alarm past its maximum; it is
        // subscribed with its own sampling interval, queue size and discard setting.
        await _driver.ApplySettings(Temperature, new IxrarenSettings<object>(new Dictionary<string, object> { ["param_monitor"] = true, ["param_max_alarm_value"] = "50",
            ["param_sampling_interval"] = 500, ["param_queue_size"] = 10, ["param_discard_oldest"] = false }), _cts.Token);
        // The last subscription of the Temperature node carries the sampling interval, queue size
        // and discard setting just applied. The leading 1000 comes from none of the settings given
        // here.
        Assert.Equal(new MonitoringProperties(1000, 500, 10, false), _subscribed.Last(s => s.nodeId == "ns=2;s=Plant.Temperature").properties);
        // Monitoring the parent object too; the first change reported is the server's current
        // value, 21.5.
        await _driver.ApplySettings(Plant, new IxrarenSettings<object>(new Dictionary<string, object> { ["param_monitor"] = true }), _cts.Token);
        await waitEvent("EVENT_VALUE_CHANGED", Temperature, "21.5");
        // 60 is past the maximum of 50 set above, so the driver raises an alarm, and the unit
        // holds ALARM alongside GOOD.
        _server.Set("Plant.Temperature", "60");
        await waitEvent("EVENT_ALARM", Temperature, "60");
        Assert.Equal(["ALARM", "GOOD"], (await waitStates(Temperature, s => s.Contains("ALARM"))).Order());
        // A limit that the value's type cannot read sends the value and an error.
        await _driver.ApplySettings(Root + "/AX_OPC_UA_OBJECT.1/AX_OPC_UA_NUMERIC_VARIABLE.0", new IxrarenSettings<object>(new Dictionary<string, object> { ["param_monitor"] = true, ["param_min_alarm_value"] = "slow" }), _cts.Token);
        await waitEvent("ERROR", Root + "/AX_OPC_UA_OBJECT.1/AX_OPC_UA_NUMERIC_VARIABLE.0");
        // A server event on the Plant object arrives as EVENT_OBJECT on Plant's unit, with the
        // event text as description.
        _server.Raise("Plant", "Pump overload");
        await waitEvent("EVENT_OBJECT", Plant, "Pump overload");

        // Actions: a write reaches the server and returns to normal, a read gives the value.
        Assert.Equal("EVENT_WRITE_VALUE_SUCCESS", (await act(Temperature, "WRITE_VALUE", "42.5")).Id);
        // The string "42.5" is written as a Double on the server, with a zero status code.
        Assert.Contains("ns=2;s=Plant.Temperature Double = 42.5 (0x00000000)", _server.List());
        // 42.5 is below the maximum of 50, so the alarm from 60 ends with NORMAL.
        await waitEvent("NORMAL", Temperature);
        var read = (IEvent)await act(Counter, "READ_VALUE");
        Assert.Equal(("EVENT_READ_VALUE_SUCCESS", "0"), (read.Id, read.Description));

        // The server's refusals: a read-only variable, a bad status.
        Assert.Equal("EVENT_WRITE_VALUE_FAIL", (await act(Counter, "WRITE_VALUE", "7")).Id);
        // With the node's status set to bad, the read fails and the unit's states gain BAD.
        _server.SetStatus("Plant.Counter", "bad");
        Assert.Equal("EVENT_READ_VALUE_FAIL", (await act(Counter, "READ_VALUE")).Id);
        Assert.Contains("BAD", await waitStates(Counter, s => s.Contains("BAD")));

        // A lost server disconnects every unit.
        _serverRun.Cancel();
        await waitEvent("EVENT_DISCONNECTED", Root);
        Assert.Contains("DISCONNECTED", await waitStates(Temperature, s => s.Contains("DISCONNECTED")));
    }

    [Fact]
    public async Task A_name_filter_puts_only_the_matching_nodes_under_the_root()
    {
        await start("secret", "Speed; Pump");
        await waitEvent("EVENT_CONNECTED", Root);
        var units = await download();
        // The result follows the server's order, not the order in the filter.
        Assert.Equal(["Pump", "Speed"], units.Select(u => u.DisplayName));
        // Two path segments means each matching node sits directly under the root, whatever its
        // depth on the server.
        Assert.All(units, u => Assert.Equal(2, u.Uid.Split('/').Length));
    }

    [Fact]
    public async Task A_wrong_password_gives_no_connection_and_the_download_fails()
    {
        // The server refuses the credentials, so the root reports EVENT_NO_CONNECTION and
        // DISCONNECTED, and a download needing the connection throws.
        await start("wrong");
        await waitEvent("EVENT_NO_CONNECTION", Root);
        Assert.Contains("DISCONNECTED", await waitStates(Root, s => s.Contains("DISCONNECTED")));
        await Assert.ThrowsAnyAsync<Exception>(download);
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new OpcUaDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}
