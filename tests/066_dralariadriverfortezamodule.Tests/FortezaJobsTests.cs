/*
 * Runs the Forteza driver module end to end. InitializeAsync places devices on _line, starts it,
 * builds the same service container the host builds and fetches the controller for
 * AX_FORTEZA_SYSTEM. Each test then activates the root unit through start. start copies every
 * message from a new data bus into _messages, which waitEvent scans, while waitStates polls
 * GetCurrentStates. Both retry 600 times at 100 ms, so a step that never happens fails with
 * TimeoutException after about a minute. The shared _cts stops the line, the bus reader and
 * pending driver calls in DisposeAsync.
 */
using System.Collections.Concurrent;
using dralaria.driver.forteza.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using FortezaDevice;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace dralaria.driver.forteza.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the detector line stand-in on
/// a pseudo-terminal.
/// </summary>
public class FortezaJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Cancelled in DisposeAsync. Every background loop and driver call in these tests takes its
    /// token, so one cancel ends them all.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Devices on _line are keyed by bus address. The tests read and set their fields to play the
    /// device side of the line.
    /// </summary>
    private readonly FortezaLine _line = new(null);
    /// <summary>
    /// The reader task started in start enqueues here while waitEvent enumerates, hence the
    /// concurrent queue.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    /// <summary>
    /// Uid of the root unit given to Activate. Child uids come only from the downloaded
    /// configuration.
    /// </summary>
    private const string Root = "forteza1";

    public Task InitializeAsync()
    {
        // Each test instance gets its own new temporary data directory.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // Addresses 1 to 4 get the four known device kinds first. The loop below uses TryAdd, so
        // it fills only the other 28 addresses and leaves these in place.
        _line.Add(1, "single");
        _line.Add(2, "format");
        _line.Add(3, "liana");
        _line.Add(4, "led");
        // The other addresses answer with a type the driver does not know, so the scan does not wait out 28 silent
        // addresses.
        for (byte a = 0; a < 32; a++)
            _line.Devices.TryAdd(a, new Device(0x7F, 0));
        // Run is not awaited. It keeps going until _cts is cancelled.
        _ = _line.Run(_cts.Token);
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        // The resource file is written only when missing, with an empty root, so an existing one
        // is never overwritten.
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        // The empty dralaria.driver.forteza key is enough for FortezaDi to register; the last test
        // shows that without it nothing is registered.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.forteza"] = "",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // Core services, the lib driver and then the module are registered in that order before
        // the provider is built.
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new FortezaDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_FORTEZA_SYSTEM");
        return Task.CompletedTask;
    }

    public Task DisposeAsync()
    {
        // The driver is disposed first, then the background loops are cancelled, then the line is
        // disposed.
        _driver.Dispose();
        _cts.Cancel();
        _line.Dispose();
        return Task.CompletedTask;
    }

    private async Task start(Dictionary<string, object> settings)
    {
        // A new bus is made for each start, and the reader task copies every message into
        // _messages until _cts is cancelled.
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        await _driver.Activate(Root, bus, new IxrarenSettings<object>(settings), _cts.Token);
        // PostInitialize is not awaited, so connecting and polling run in the background while the
        // test waits on states.
        _ = _driver.PostInitialize(Root).AsTask();
    }

    private async Task waitEvent(string id, string uid)
    {
        // The delay sits in the loop's increment, so it runs only after a failed check.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().Any(e => e.Id == id && e.Uid == uid))
                return;
        throw new TimeoutException(id);
    }

    private async Task<string[]> waitStates(string uid, Func<string[], bool> until)
    {
        string[] states = [];
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (until(states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    /// <summary>
    /// Actions here carry no parameters, so the third argument is null.
    /// </summary>
    private Task act(string uid, string action) => _driver.PerformAction(new IxrarenAction(uid, action, null!), _cts.Token);

    [Fact]
    public async Task Jobs_run_against_the_detector_line_stand_in()
    {
        await start(new() { ["com_port"] = _line.PortName, ["baudrate"] = 1200 });
        await waitStates(Root, s => s.Contains("CONNECTED"));

        // Configuration: the scan finds the four known devices, the Liana detector with its four zones.
        var units = new List<(string Parent, dralaria.primitives.dto.meta.Unit Unit)>();
        // Each pair is a parent uid and a unit. The root's children come back in address order 1
        // to 4, and the format device appears as AX_FORTEZA_DOUBLE.
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        // Single throws when a type occurs zero times or more than once, so every lookup also
        // checks uniqueness.
        string uid(string type) => units.Single(u => u.Unit.InternalType == type).Unit.Uid;
        Assert.Equal(["AX_FORTEZA_SINGLE", "AX_FORTEZA_DOUBLE", "AX_FORTEZA_LIANA", "AX_FORTEZA_LED"],
            units.Where(u => u.Parent == Root).Select(u => u.Unit.InternalType));
        Assert.Equal(4, units.Count(u => u.Parent == uid("AX_FORTEZA_LIANA")));
        var single = uid("AX_FORTEZA_SINGLE");

        // States and events: the polls connect the detectors; an alarm on the line reaches the stream and stays as
        // WAS_ALARM until it is handled.
        await waitStates(single, s => s.Contains("CONNECTED") && s.Contains("ARMED"));
        // The flag is changed under a lock on the device object, as the other device changes in
        // this test are.
        lock (_line.Devices[1]) _line.Devices[1].Alarm = true;
        await waitEvent("ALARM", single);
        // The alarm is cleared right after the event, so the WAS_ALARM wait shows the state stays
        // latched without it until HANDLE_ALARMS.
        lock (_line.Devices[1]) _line.Devices[1].Alarm = false;
        await waitStates(single, s => s.Contains("WAS_ALARM"));
        await act(single, "HANDLE_ALARMS");
        await waitStates(single, s => s.Contains("ARMED"));

        // Actions: each reaches its device and the device's answer reads back as the unit's state.
        await act(single, "DISARM");
        await waitStates(single, s => s.Contains("DISARMED"));
        Assert.False(_line.Devices[1].Armed);
        await act(single, "SET_ADJUST_MODE");
        // Polls the device's Control byte until it reads 0xA0, and fails after 600 tries.
        for (var i = 0; _line.Devices[1].Control != 0xA0; i++, await Task.Delay(100)) Assert.True(i < 600);
        var zone2 = uid("AX_FORTEZA_LIANA_ZONE_2");
        await act(zone2, "OFF_ZONE");
        await waitStates(zone2, s => s.Contains("DISARMED"));
        // Zone 2 is channel index 1, so only that channel is off after OFF_ZONE.
        Assert.Equal([true, false, true, true], _line.Devices[3].Channels);
        // Queues an alarm for zone 3 on the device at address 3, and the event must carry zone 3's
        // uid.
        _line.Devices[3].ZoneAlarms.Enqueue(3);
        await waitEvent("ALARM", uid("AX_FORTEZA_LIANA_ZONE_3"));
        var led = uid("AX_FORTEZA_LED");
        await act(led, "SET_BRIGHTNESS_50");
        await waitStates(led, s => s.Contains("BRIGHTNESS_50"));
        Assert.Equal(50, _line.Devices[4].Brightness);
        Assert.True(_line.Devices[4].Online);
        // The LED unit rejects ARM with NotSupportedException, and PerformAction passes it through
        // to the caller.
        await Assert.ThrowsAsync<NotSupportedException>(() => act(led, "ARM"));

        // A Liana zone alarm whose follow-up state polls go unanswered keeps the zone in alarm.
        var zone1 = uid("AX_FORTEZA_LIANA_ZONE_1");
        // Zone 3 has to be back to ARMED after its earlier alarm, so the next alarm starts from a
        // known state.
        await waitStates(uid("AX_FORTEZA_LIANA_ZONE_3"), s => s.Contains("ARMED"));
        lock (_line.Devices[3])
        {
            _line.Devices[3].ZoneAlarms.Enqueue(1);
            // The alarm and the answer limit are set under one lock so both apply together. The
            // Liana unit is then expected to go DISCONNECTED while zone 1 keeps ALARM.
            _line.Devices[3].AnswersLeft = 2;
        }
        await waitStates(uid("AX_FORTEZA_LIANA"), s => s.Contains("DISCONNECTED"));
        // An always-true predicate reads the current states once.
        Assert.Contains("ALARM", await waitStates(zone1, _ => true));
    }

    [Fact]
    public async Task A_missing_port_leaves_the_line_disconnected()
    {
        // A fresh Guid in the temp path names a port that does not exist.
        await start(new() { ["com_port"] = Path.Combine(Path.GetTempPath(), $"no-tty-{Guid.NewGuid()}") });
        await waitStates(Root, s => s.Contains("DISCONNECTED"));
        var error = await Assert.ThrowsAsync<CoreException>(async () =>
        {
            await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { }
        });
        Assert.Contains("Transport is not initialized", error.Message);
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        // An empty configuration has no dralaria.driver.forteza section.
        new FortezaDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}
