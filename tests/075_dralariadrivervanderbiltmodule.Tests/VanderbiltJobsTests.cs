/*
 * Builds the module's services the way the host does, gets its device controller, and activates a
 * root unit whose receiver listens on a free loopback port. A Panel then dials that port and polls
 * every second. A background reader copies every message the driver writes to the data bus into a
 * queue, so the test can wait for events, while states are read back from the controller. The
 * single test follows one panel from discovery through login, download and actions to a refused
 * login, and each step relies on the state the one before left behind.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using dralaria.driver.vanderbilt.module;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SpcPanel;
using Unit = dralaria.primitives.dto.meta.Unit;

namespace dralaria.driver.vanderbilt.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController, with the panel
/// stand-in dialing the receiver the device opens on 127.0.0.1.
/// </summary>
public class VanderbiltJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Root unit id passed to Activate, PostInitialize and DownloadConfiguration; every downloaded
    /// unit hangs below it.
    /// </summary>
    private const string Root = "vanderbilt1";
    /// <summary>
    /// Cancelled in DisposeAsync, which ends both the bus reader and the Panel's run loop.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Filled by the background bus reader; being concurrent, it can be scanned by waitEvent while
    /// the reader appends.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    /// <summary>
    /// Chosen once per test instance, so the same number goes into the root settings and to the
    /// Panel.
    /// </summary>
    private readonly int _port = freePort();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private Panel _panel = null!;

    public async Task InitializeAsync()
    {
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        // Writes an empty root document only when the file is absent, so an existing resource file
        // is never overwritten.
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.vanderbilt"] = "",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // AutoMapper is given the module's assembly to scan for its mapping profiles.
        services.ConfigureCoreDralariaServices(config).AddAutoMapper(_ => { }, typeof(VanderbiltDi).Assembly);
        new LibDriverDi().ConfigureServices(services, config);
        new VanderbiltDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("VANDERBILT");

        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // The reader runs until _cts is cancelled; its task is discarded, so a failure inside it
        // only shows up as a message a later wait never finds.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>(new Dictionary<string, object>
            { ["_rct_tcp_ip"] = "127.0.0.1", ["_rct_tcp_port"] = _port });
        await _driver.Activate(Root, bus, settings, _cts.Token);
        await _driver.PostInitialize(Root);
        // The login matches the one later applied to the panel unit, and the one-second poll
        // matches the _update_state_interval of 1 applied there.
        _panel = new Panel("127.0.0.1", _port, "admin", "secret") { PollInterval = TimeSpan.FromSeconds(1) };
        _ = _panel.Run(_cts.Token);
    }

    public async Task DisposeAsync()
    {
        // Cancelling comes first so the reader and the Panel stop before the driver and the
        // provider are torn down.
        _cts.Cancel();
        _driver.Dispose();
        await _provider.DisposeAsync();
    }

    private static int freePort()
    {
        // Binding to port 0 lets the operating system pick a free port; the listener is stopped at
        // once so the driver's receiver can take that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private static async Task<T> waitFor<T>(Func<Task<T?>> probe)
    {
        // Tries up to 600 times with 100 ms between tries, about a minute, and returns the first
        // non-null probe result; the delay sits in the loop increment, so it only runs after a
        // failed probe.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (await probe() is { } found)
                return found;
        throw new TimeoutException();
    }

    /// <summary>
    /// Matches both event id and unit uid; the queue is never drained, so an event raised before
    /// the wait began is still found.
    /// </summary>
    private Task<IEvent> waitEvent(string id, string uid) =>
        waitFor(() => Task.FromResult(_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && e.Uid == uid)));

    private Task<string[]> waitStates(string uid, string state) => waitFor(async () =>
    {
        // Returns the whole active set once the wanted state is in it, so callers also see the
        // other states; null keeps waitFor polling.
        var active = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();
        return active.Contains(state) ? active : null;
    });

    private async Task<List<Unit>> download()
    {
        var units = new List<Unit>();
        // Only the unit of each tuple is kept; the first item is discarded.
        await foreach (var (_, unit) in _driver.DownloadConfiguration(Root, _cts.Token))
            units.Add(unit);
        return units;
    }

    private Task<IMessage> act(string uid, string action) =>
        _driver.PerformAction(new IxrarenAction(uid, action, null!), _cts.Token);

    [Fact]
    public async Task Jobs_run_against_the_panel_stand_in()
    {
        // A panel that dials in with no unit is offered by the download, without areas.
        var panel = await waitFor(async () => (await download()).FirstOrDefault(u => u.InternalType == "VANDERBILT_PANEL"));
        // The panel unit's _ip property must be the loopback address the Panel connected from.
        Assert.Equal("127.0.0.1", panel.Properties.First(p => p.Id == "_ip").Value?.ToString());

        // Its login, set on the unit, is used from its next connection on: the session comes up.
        await _driver.ApplySettings(panel.Uid, new IxrarenSettings<object>(new Dictionary<string, object>
            { ["_username"] = "admin", ["_password"] = "secret", ["_update_state_interval"] = 1 }), _cts.Token);
        await waitStates(panel.Uid, "LINK_SET");

        // The download now brings the panel's areas and zones.
        var units = await download();
        Assert.Equal(["House", "Garage"], units.Where(u => u.InternalType == "VANDERBILT_AREA").Select(u => u.DisplayName));
        Assert.Equal(3, units.Count(u => u.InternalType == "VANDERBILT_ZONE"));
        // Units are looked up by name after the download; a name that is not found fails with a
        // null reference at the Uid access.
        var house = (await _driver.GetElement(u => u.Name == "House"))!.Uid;
        var door = (await _driver.GetElement(u => u.Name == "Front door"))!.Uid;
        await waitStates(house, "UNSET");
        await waitStates(door, "OK");

        // Actions: the area is set, a zone opened in it raises the alarm; a restore is refused while
        // the zone is open and done once it is closed.
        Assert.Equal("SYSTEM_MESSAGE", (await act(house, "FULLSET")).Id);
        // The action's reply is not enough on its own: the Panel's first area must also have
        // changed mode.
        Assert.Equal(3, _panel.Areas[0].Mode);
        await waitEvent("FULLSET", house);
        await waitStates(house, "FULL_SET");
        // The test relies on zone 1 being the unit named Front door and on that zone lying in
        // House.
        _panel.Open(1);
        await waitEvent("BURGLARY_ALARM", door);
        await waitStates(door, "ALARM");
        await waitStates(house, "ZONE_ALARM");
        await waitStates(panel.Uid, "ALERTS_ALARM");
        Assert.Equal("ERROR", (await act(door, "RESTORE")).Id);
        _panel.Close(1);
        Assert.Equal("SYSTEM_MESSAGE", (await act(door, "RESTORE")).Id);
        await waitStates(door, "ARM");
        Assert.Equal("SYSTEM_MESSAGE", (await act(house, "UNSET")).Id);
        Assert.Equal("SYSTEM_MESSAGE", (await act(door, "INHIBIT")).Id);
        await waitStates(door, "INHIBIT");
        Assert.Equal("SYSTEM_MESSAGE", (await act(panel.Uid, "SILENCE_ALL_BELLS")).Id);
        Assert.False(_panel.BellsOn);
        Assert.Equal("SYSTEM_MESSAGE", (await act(panel.Uid, "SEND_TIME")).Id);
        // After SEND_TIME, the Panel's clock must be within five seconds either side of the test's
        // clock.
        Assert.InRange(_panel.ClockOffset.TotalSeconds, -5, 5);

        // Setting an area with an open zone fails with the panel's result.
        _panel.Open(2);
        var failed = await act(house, "PARTSET_A");
        Assert.Equal("ERROR", failed.Id);
        await waitEvent("FAIL_TO_SET", house);

        // A wrong password on the panel's unit: its commands are refused and the link drops.
        await _driver.ApplySettings(panel.Uid, new IxrarenSettings<object>(new Dictionary<string, object>
            { ["_password"] = "wrong" }), _cts.Token);
        // LINK_LOST is the final check; the test ends with the link down, and DisposeAsync then
        // stops the Panel.
        await waitStates(panel.Uid, "LINK_LOST");
    }
}
