/*
 * Runs the Trezor module end to end. The test registers the core, lib driver and Trezor services
 * as a host would, starts TrezorLine serving two sensors on a pseudo-terminal, and drives the
 * module through the IDeviceController for owner AX_TREZOR. start activates a device on a port and
 * speed, after which the test scans the line with DownloadConfiguration. It then changes sensor
 * bits on the line with Set and waits for the resulting events and states, since polling makes
 * every outcome asynchronous.
 */
using System.Collections.Concurrent;
using dralaria.driver.trezor.module.service;
using dralaria.driver.trezor.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using TrezorDevice;
using Xunit;

namespace dralaria.driver.trezor.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the sensor line
/// stand-in on a pseudo-terminal.
/// </summary>
public class TrezorJobsTests : IAsyncLifetime
{
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Its PortName is the pseudo-terminal path that the tests pass as the address setting.
    /// </summary>
    private readonly TrezorLine _line = new(null);
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private const string Root = "trezor1";

    public Task InitializeAsync()
    {
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // Sensor 1 is a B04 and sensor 2 an M100, and the scan lists them in that order.
        _line.Add(1, "B04");
        _line.Add(2, "M100");
        // Serves the line until _cts is cancelled, without being awaited.
        _ = _line.Run(_cts.Token);
        // The lib driver ships no resource file yet; its localizer needs one to exist.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        // The trezor key is present though empty; with no key at all, as a later test shows,
        // TrezorDi registers nothing.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.trezor"] = "",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new TrezorDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_TREZOR");
        return Task.CompletedTask;
    }

    public Task DisposeAsync()
    {
        _driver.Dispose();
        _cts.Cancel();
        _line.Dispose();
        // The provider stays undisposed: a cancelled connection loop resets the units' states (with
        // the localizer the provider holds) after it ends, which nothing here can await.
        return Task.CompletedTask;
    }

    private async Task start(Dictionary<string, object> settings, string root = Root)
    {
        // Each device gets a new bus, whose reader copies every message into _messages until the
        // token is cancelled.
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        await _driver.Activate(root, bus, new IxrarenSettings<object>(settings), _cts.Token);
        _ = _driver.PostInitialize(root).AsTask();
    }

    private async Task<IEvent> waitEvent(string id, string? uid = null, string? description = null)
    {
        // About a minute of 100 ms polls; uid and description are optional filters, and every
        // event queued since the last Clear is searched.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && (uid is null || e.Uid == uid) &&
                    (description is null || e.Description == description)) is { } e)
                return e;
        throw new TimeoutException(id);
    }

    /// <summary>
    /// until judges the whole state list, so a caller can wait for a state to appear or to go away;
    /// the last list seen is reported on timeout.
    /// </summary>
    private async Task<string[]> waitStates(string uid, Func<string[], bool> until)
    {
        string[] states = [];
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (until(states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    [Fact]
    public async Task Jobs_run_against_the_sensor_line_stand_in()
    {
        // Set before start so the scan sees channel index 3 of sensor 1 as disabled; indexes count
        // from zero and names from one, so it appears as Channel 4.
        _line.Set(1, 3, "disabled", true);
        await start(new() { ["address"] = _line.PortName, ["speed"] = 9600 });
        await waitEvent("COM_OPEN", Root);

        // Configuration: the line's two sensors and their channels, found by the address scan.
        var units = new List<(string Parent, dralaria.primitives.dto.meta.Unit Unit)>();
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        var devices = units.Where(u => u.Unit.InternalType == "AX_TREZOR_DEVICE").Select(u => u.Unit).ToArray();
        Assert.Equal(["B04", "M100"], devices.Select(d => d.DisplayName.Split(' ')[0]));
        // Five channels in all, the disabled one included, since get_disabled_channels is not yet
        // false.
        Assert.Equal(5, units.Count(u => u.Unit.InternalType == "AX_TREZOR_DEVICE_CHANNEL"));
        // After the scan every sensor's Speed reads 1.
        Assert.All(_line.Sensors.Values, s => Assert.Equal(1, s.Speed));
        var sensor = devices[0].Uid;
        var channel = units.Single(u => u.Parent == sensor && u.Unit.DisplayName == "Channel 2").Unit.Uid;

        // States: the polls connect the sensors and report the disabled channel.
        await waitStates(sensor, s => s.Contains("CONNECTED"));
        await waitStates(units.Single(u => u.Parent == sensor && u.Unit.DisplayName == "Channel 4").Unit.Uid, s => s.Contains("DISABLED"));
        // The relay bit of a channel reads as a cable breakage.
        _line.Set(1, 2, "relay", true);
        await waitStates(units.Single(u => u.Parent == sensor && u.Unit.DisplayName == "Channel 3").Unit.Uid, s => s.Contains("BREAK"));

        // Actions: arming the sensor arms its channels; an alarm on the line reaches the stream.
        Assert.Equal("SYS_INFO", (await _driver.PerformAction(new IxrarenAction(sensor, "ARM", null!), _cts.Token)).Id);
        await waitStates(channel, s => s.Contains("ARM"));
        _line.Set(1, 1, "alarm", true);
        // The alarm bit at index 1 raises ALARM on Channel 2 and on its sensor.
        await waitEvent("ALARM", channel);
        await waitStates(sensor, s => s.Contains("ALARM"));
        // The line's alarm is cleared before HANDLE_ALARM so that the next polls do not raise it
        // again.
        _line.Set(1, 1, "alarm", false);
        var handled = await _driver.PerformAction(new IxrarenAction(sensor, "HANDLE_ALARM", null!), _cts.Token);
        Assert.Equal("Alarm handled", ((IEvent)handled).Description);
        await waitStates(channel, s => !s.Contains("ALARM"));

        // A disarmed channel is kept disarmed in the database and takes no alarm from the polls.
        await _driver.PerformAction(new IxrarenAction(channel, "DISARM", null!), _cts.Token);
        // The repository now holds DISARM for the channel.
        Assert.Equal(["DISARM"], await _provider.GetRequiredService<IDriverContext>().GetService<ITrezorRepository>().GetStates(channel, _cts.Token));
        _line.Set(1, 1, "alarm", true);
        _line.Set(1, 0, "alarm", true);
        // Waiting for Channel 1's alarm shows the polls have read both alarm bits, so the missing
        // ALARM on the disarmed channel is checked after them.
        await waitEvent("ALARM", units.Single(u => u.Parent == sensor && u.Unit.DisplayName == "Channel 1").Unit.Uid);
        Assert.DoesNotContain("ALARM", await waitStates(channel, s => s.Contains("DISARM")));

        // Settings: without disabled channels the next download leaves channel 4 out.
        _messages.Clear();
        // New settings restart the connection; the queue was cleared first so that this wait sees
        // the new COM_OPEN.
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["get_disabled_channels"] = false }), _cts.Token);
        await waitEvent("COM_OPEN", Root);
        units.Clear();
        // Retries every 500 ms for about a minute; a CoreException while the port is still opening
        // empties the units, and the loop tries again.
        for (var i = 0; units.Count == 0; i++, await Task.Delay(500))
        {
            Assert.True(i < 120);
            // The restarted connection may still be opening the port.
            try { await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u); }
            catch (CoreException) { units.Clear(); }
        }
        // Channel 4 is left out now, leaving four channels.
        Assert.Equal(4, units.Count(u => u.Unit.InternalType == "AX_TREZOR_DEVICE_CHANNEL"));
        // Deleting the root removes every uid the driver held.
        await _driver.DeleteUnit(Root, _cts.Token);
        Assert.Empty(_driver.Uids);
    }

    [Fact]
    public async Task The_repository_keeps_the_first_states_of_a_unit_until_they_are_updated()
    {
        var repository = _provider.GetRequiredService<IDriverContext>().GetService<ITrezorRepository>();
        // Adding the same device twice is tolerated, and its first states are ["ARM"].
        await repository.AddDevice("a", _cts.Token);
        await repository.AddDevice("a", _cts.Token);
        Assert.Equal(["ARM"], await repository.GetStates("a", _cts.Token));
        // CreateState writes only for a unit without states: false for the existing "a", true for
        // the new "b".
        Assert.False(await repository.CreateState("a", ["DISARM"], _cts.Token));
        Assert.True(await repository.CreateState("b", ["DISARM"], _cts.Token));
        // UpdateStates replaces the states of "a", which CreateState would not.
        await repository.UpdateStates("a", ["DISARM"], _cts.Token);
        Assert.Equal([("a", ["DISARM"]), ("b", ["DISARM"])], (await repository.GetDevices(_cts.Token)).OrderBy(d => d.Item1));
        await repository.RemoveDevice("a", _cts.Token);
        // After removal the unit has no states.
        Assert.Empty(await repository.GetStates("a", _cts.Token));
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new TrezorDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }

    [Fact]
    public async Task A_missing_or_unopenable_port_closes_the_line()
    {
        // Without an address the device reports SYS_INFO, then COM_CLOSED.
        await start(new() { ["speed"] = 9600 });
        await waitEvent("SYS_INFO", Root, "The serial port or the speed is not set");
        await waitEvent("COM_CLOSED", Root);

        // A separate root gets a port path that does not exist, so its line never opens.
        await start(new() { ["address"] = Path.Combine(Path.GetTempPath(), $"no-tty-{Guid.NewGuid()}"), ["speed"] = 9600 }, "trezor2");
        await waitEvent("DISCONNECTED", "trezor2");
        // Downloading from a device whose service never became ready fails with CoreException.
        var error = await Assert.ThrowsAsync<CoreException>(async () =>
        {
            await foreach (var _ in _driver.DownloadConfiguration("trezor2", _cts.Token)) { }
        });
        Assert.Contains("Service is not ready", error.Message);
    }
}
