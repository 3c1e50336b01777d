/*
 * Builds the module in a service container, enabled the way the host enables it, and drives it
 * through IDeviceController against a Host on a free loopback port. A background task copies every
 * bus message into _messages, and the wait helpers poll that queue or the current states every 100
 * ms for up to about 60 seconds. The main test walks one sequence of jobs: connect, download
 * servers and then groups, apply settings, value changes, server shutdown and reconnect. The other
 * tests call the API, the download logic and the item classes directly.
 */
using System.Collections.Concurrent;
using AxxOpcRcw.Misc;
using dralaria.driver.opc.da.module.api.impl;
using dralaria.driver.opc.da.module.api.models;
using dralaria.driver.opc.da.module.consts;
using dralaria.driver.opc.da.module.units;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Host = OpcDaHost.OpcDaHost;

namespace dralaria.driver.opc.da.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the OPC DA host stand-in
/// listening on 127.0.0.1, reached through the AxxOpcRcw stand-in.
/// </summary>
public class OpcDaJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Uids are nested paths: the root device, its first server, and that server's first group.
    /// </summary>
    private const string Root = "opc1";
    private const string Plant = Root + "/DRALARIA_OPC_DA_SERVER.0";
    private const string Line1 = Plant + "/DRALARIA_OPC_DA_GROUP.0";
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Port 0 lets the host take any free port, read back through _host.Port.
    /// </summary>
    private readonly Host _host = new(0);
    /// <summary>
    /// A concurrent queue because the bus reader task adds messages while tests read them. Nothing
    /// is ever removed from it.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;

    public Task InitializeAsync()
    {
        _host.Start();
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.opc.da:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // AutoMapper profiles are loaded from the module's assembly.
        services.ConfigureCoreDralariaServices(config).AddAutoMapper(_ => { }, typeof(OpcDaDi).Assembly);
        new LibDriverDi().ConfigureServices(services, config);
        new OpcDaDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("DRALARIA_OPC_DA")!;
        return Task.CompletedTask;
    }

    /// <summary>
    /// Cancelling _cts ends the bus reader task and the token passed to activation; the provider is
    /// disposed last.
    /// </summary>
    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _cts.Cancel();
        _host.Stop();
        await _provider.DisposeAsync();
    }

    private async Task start(string address)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Not awaited; the loop ends when _cts is cancelled in DisposeAsync.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        // The address is given as "host:port" in the single ip_address setting.
        await _driver.Activate(Root, bus, new IxrarenSettings<object>(new Dictionary<string, object> { ["ip_address"] = address }), _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    private async Task<IEvent> waitEvent(string id, string uid, Func<IEvent, bool>? also = null)
    {
        // Every try scans the whole queue, so an event that has already matched matches again; the
        // also filter picks out a specific occurrence.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && e.Uid == uid && (also?.Invoke(e) ?? true)) is { } e)
                return e;
        throw new TimeoutException(id);
    }

    private async Task<string[]> waitStates(string uid, Func<string[], bool> until)
    {
        // Kept outside the loop so the TimeoutException can name the last states seen.
        string[] states = [];
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (until(states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    private async Task<List<dralaria.primitives.dto.meta.Unit>> download(string uid)
    {
        var units = new List<dralaria.primitives.dto.meta.Unit>();
        await foreach (var (_, unit) in _driver.DownloadConfiguration(uid, _cts.Token))
            if (unit.Uid != Root) units.Add(unit);
        // The host starts the driver anew after each download.
        _ = _driver.PostInitialize(Root).AsTask();
        return units;
    }

    [Fact]
    public async Task Jobs_run_against_the_host_stand_in()
    {
        await start($"127.0.0.1:{_host.Port}");
        await waitStates(Root, s => s.SequenceEqual(["IDLE"]));

        // Configuration: the host's servers, then the branches of one server as groups with their items.
        Assert.Equal(["Plant", "Boiler"], (await download(Root)).Select(u => u.DisplayName));
        await waitStates(Plant, s => s.SequenceEqual(["CONNECTED"]));
        var units = await download(Plant);
        // Both sides are ordered because the download order is not checked, only the set of names
        // from the whole tree.
        Assert.Equal(new[] { "Line1", "Speed", "Count", "Temperature", "Motor", "Current", "Status", "Running", "Tank", "Level", "High" }.Order(),
            units.Where(u => u.Uid.StartsWith(Plant + "/")).Select(u => u.DisplayName).Order());
        var running = units.Single(u => u.DisplayName == "Running").Uid;
        var temperature = units.Single(u => u.DisplayName == "Temperature").Uid;

        // The groups are enabled and each item's value gives its state.
        await waitStates(Line1, s => s.SequenceEqual(["ENABLED"]));
        await waitStates(running, s => s.SequenceEqual(["ALARM"]));
        await waitStates(temperature, s => s.SequenceEqual(["ALARM"]));
        await _driver.ApplySettings(Line1, new IxrarenSettings<object>(new Dictionary<string, object> { ["update_rate"] = 1 }), _cts.Token);
        // The threshold is given as a long; after it, the value 25 set below gives NORM.
        await _driver.ApplySettings(temperature, new IxrarenSettings<object>(new Dictionary<string, object> { ["max_alarm_value"] = 30L }), _cts.Token);

        // A value changed on the server comes back as VALUE_CHANGED and the item's new state.
        var server = _host.Servers[0];
        _host.Set(server, "Line1.Running", "true");
        // The description starts with the new value and " at"; the filter skips VALUE_CHANGED
        // events from earlier values.
        Assert.StartsWith("True at", (await waitEvent("VALUE_CHANGED", running, e => e.Description.StartsWith("True"))).Description);
        await waitStates(running, s => s.SequenceEqual(["NORM"]));
        _host.Set(server, "Line1.Temperature", "25");
        await waitStates(temperature, s => s.SequenceEqual(["NORM"]));

        // A server that shuts down is reported.
        _host.Shutdown("maintenance");
        // The filter skips DISCONNECTED events that have an empty description.
        Assert.Equal("Server Plant disconnected", (await waitEvent("DISCONNECTED", Plant, e => e.Description != "")).Description);
        await waitStates(Plant, s => s.SequenceEqual(["DISCONNECTED"]));

        // The server is connected again with its groups, nested ones included, and their items.
        await waitStates(Plant, s => s.SequenceEqual(["CONNECTED"]));
        // Running goes back to ALARM after the reconnect, which shows its item was subscribed
        // again.
        _host.Set(server, "Line1.Running", "false");
        await waitStates(running, s => s.SequenceEqual(["ALARM"]));
        _host.Set(server, "Line1.Motor.Current", "7.5");
        // Motor.Current sits in a group inside Line1, so this checks the nested group too.
        await waitEvent("VALUE_CHANGED", units.Single(u => u.DisplayName == "Current").Uid, e => e.Description.StartsWith("7.5"));
    }

    [Fact]
    public async Task An_unreachable_host_fails_the_download()
    {
        // The host is stopped before activation, so nothing answers on its port.
        _host.Stop();
        await start($"127.0.0.1:{_host.Port}");
        await Assert.ThrowsAnyAsync<Exception>(() => download(Root));
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new OpcDaDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        // An empty configuration has no module section, so not a single service is added.
        Assert.Empty(services);
    }

    [Fact]
    public void The_download_filter_and_layer_loading_choose_what_is_read()
    {
        var address = $"127.0.0.1:{_host.Port}";
        var api = new OpcDaApi(new RootSettings(address), NullLogger.Instance, new OpcDaLoggerStub());
        var plant = new Server("p", "DRALARIA_OPC_DA_SERVER", "Plant", new IxrarenSettings<object>(new Dictionary<string, object>
            { ["server_clsid"] = _host.Servers[0].Clsid.ToString(), ["server_name"] = "Plant" }));
        // layers picks loading one level at a time; filter picks which value types are kept.
        GrubberApi grubber(bool layers, DownloadFilter filter) => new(api, new RootSettings(address), new DownloadSettings(layers, filter), null!, NullLogger.Instance);

        // Without layers the whole tree comes at once: Line1 keeps Running and Speed, plus Motor
        // because it holds the matching Current, and Tank keeps Level and High.
        var all = grubber(false, DownloadFilter.Double | DownloadFilter.Bool).GetItems(plant, "");
        Assert.Equal([("Line1", new[] { "Running", "Speed", "Motor" }), ("Tank", new[] { "Level", "High" })],
            all.Data.Select(g => (g.Name, g.Children.Select(c => c.Name).ToArray())));
        Assert.Equal(["Current"], all.Data.First().Children.Single(c => c.Name == "Motor").Children.Select(c => c.Name));
        // One layer: the server's groups come empty, a group's download brings its items and empty subgroups.
        Assert.All(grubber(true, DownloadFilter.Int).GetItems(plant, "").Data, g => Assert.Empty(g.Children));
        // With layers, a group's subgroup Motor is listed even though none of its items match the
        // filter, and each item records its group in group_id.
        var line = grubber(true, DownloadFilter.Int | DownloadFilter.UInt | DownloadFilter.String).GetItems(plant, "Line1").Data;
        Assert.Equal([("Count", "DRALARIA_OPC_DA_UNSIGNED_INTEGER_ITEM"), ("Temperature", "DRALARIA_OPC_DA_INTEGER_ITEM"), ("Status", "DRALARIA_OPC_DA_STRING_ITEM"), ("Motor", "DRALARIA_OPC_DA_GROUP")],
            line.Select(c => (c.Name, c.InternalType)));
        Assert.Equal("Line1", line.First().Settings["group_id"]);
        // A clsid that no server has gives an unsuccessful result instead of an exception.
        Assert.False(grubber(false, DownloadFilter.Bool).GetItems(new Server("x", "DRALARIA_OPC_DA_SERVER", "X", new IxrarenSettings<object>(
            new Dictionary<string, object> { ["server_clsid"] = Guid.NewGuid().ToString(), ["server_name"] = "X" })), "").Success);
    }

    [Fact]
    public void Items_take_their_state_from_the_value_against_their_settings()
    {
        static string state(BaseItem item, object value) => item.GetStateOnValueChanged(new ItemData(value, DateTime.Now, new Status(192), Error.Ok));
        static IxrarenSettings<object> settings(params (string, object)[] values) => new(values.ToDictionary(x => x.Item1, x => x.Item2));
        var integer = new IntegerItem("i", "DRALARIA_OPC_DA_INTEGER_ITEM", "i", settings(("min_alarm_value", -5L), ("max_alarm_value", 5L)));
        // Both bounds are inclusive: -5 and 5 are NORM, while -6 and 6 are ALARM.
        Assert.Equal(["ALARM", "NORM", "NORM", "ALARM"], new object[] { -6, -5, 5, 6 }.Select(v => state(integer, v)));
        var unsigned = new UnsignedIntegerItem("u", "DRALARIA_OPC_DA_UNSIGNED_INTEGER_ITEM", "u", settings(("max_alarm_value", 10UL)));
        // Only a maximum is set, so 10 is NORM and 11 is ALARM.
        Assert.Equal(["NORM", "ALARM"], new object[] { 10u, 11u }.Select(v => state(unsigned, v)));
        var real = new DoubleItem("d", "DRALARIA_OPC_DA_DOUBLE_ITEM", "d", settings(("min_alarm_value", 0.5), ("max_alarm_value", 1.5)));
        Assert.Equal(["ALARM", "NORM", "ALARM"], new object[] { 0.4, 1.5, 1.6 }.Select(v => state(real, v)));
        Assert.Equal(["ALARM", "NORM"], new object[] { true, false }.Select(v => state(new BooleanItem("b", "DRALARIA_OPC_DA_BOOLEAN_ITEM", "b", settings(("alarm_value", true))), v)));
        // The string comparison is case-sensitive: "Fault" does not match "fault".
        Assert.Equal(["ALARM", "NORM"], new object[] { "fault", "Fault" }.Select(v => state(new StringItem("s", "DRALARIA_OPC_DA_STRING_ITEM", "s", settings(("alarm_value", "fault"))), v)));
    }

    /// <summary>
    /// Discards every log line.
    /// </summary>
    private sealed class OpcDaLoggerStub : AxxOpcRcw.ILogger
    {
        public void Log(AxxOpcRcw.LogLevel level, string log) { }

        public void Log(AxxOpcRcw.LogLevel level, string log, Exception ex) { }
    }
}
