/*
 * Drives the ST Perimetr module through IDeviceController, against a Panel with four loops of
 * different types that a Line serves on a pseudo-terminal and on a UDP port. Each test starts one
 * or two roots with start. start creates a bus and copies every message into _messages, which
 * waitEvent searches. waitStates polls GetCurrentStates until a condition holds, and act performs
 * an action and returns the description of the reply. All waits poll every 100 ms for about a
 * minute and then fail with a TimeoutException or a failed assert. The panel is changed directly
 * with Set and inspected through Loops, Archive and FullAccess to check both directions.
 */
using System.Collections.Concurrent;
using dralaria.driver.st_perimetr.module.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using PuiPanel;

namespace dralaria.driver.st_perimetr.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the panel stand-in
/// on a pseudo-terminal (serial) and on a UDP socket the test holds on 127.0.0.1.
/// </summary>
public class PerimetrJobsTests : IAsyncLifetime
{
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// The second argument is the panel's password; the tests that connect with "1234" expect full
    /// access, and any other password is refused.
    /// </summary>
    private readonly Panel _panel = new(1, "1234");
    private readonly Line _line;
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private const string Root = "pui1";

    public PerimetrJobsTests()
    {
        // Loop numbers are 1-based here, but the tests index the downloaded loops from 0, so
        // loops[2] in a test is loop number 3 (the DV loop).
        foreach (var (number, type) in new (ushort, string)[] { (1, "CONTACT_SHS"), (2, "VIBRO"), (3, "DV"), (4, "TANTAL_200") })
            _panel.Add(number, type);
        // Each test gets its own temporary directory for the line's pseudo-terminal path.
        _line = new Line(_panel, Path.Combine(Directory.CreateTempSubdirectory().FullName, "pui"), 0);
    }

    public Task InitializeAsync()
    {
        // Not awaited: the line serves the panel in the background until _cts is cancelled in
        // DisposeAsync.
        _ = _line.Run(_cts.Token);
        // The lib driver ships no resource file yet; its localizer needs one to exist.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        // Writes a placeholder only when the file is missing, so an existing resource file is
        // kept.
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.st_perimetr"] = "",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new St_PerimetrDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("ST_PERIMETR_PUI_32");
        return Task.CompletedTask;
    }

    public Task DisposeAsync()
    {
        // The driver is disposed before the token is cancelled, then the line, which stops the
        // panel's serial and UDP service.
        _driver.Dispose();
        _cts.Cancel();
        _line.Dispose();
        return Task.CompletedTask;
    }

    private async Task start(Dictionary<string, object> settings, string root = Root)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Every activation gets its own bus and copying loop, but all of them feed the one
        // _messages queue, so events from two roots are mixed and told apart by uid.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        await _driver.Activate(root, bus, new IxrarenSettings<object>(settings), _cts.Token);
        // PostInitialize is not awaited, so start returns while the connection is still being
        // made; callers wait for CONNECTED or an event instead.
        _ = _driver.PostInitialize(root).AsTask();
    }

    private async Task<IEvent> waitEvent(string id, string? uid = null, string? description = null)
    {
        // Handles both a batch message (IEvents), whose events are searched one by one, and a
        // single IEvent; uid and description are checked only when given.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.SelectMany(m => m is IEvents events ? events.EventCollection : m is IEvent e ? [e] : Array.Empty<IEvent>()).FirstOrDefault(e => e.Id == id && (uid is null || e.Uid == uid) &&
                    (description is null || e.Description == description)) is { } e)
                return e;
        throw new TimeoutException(id);
    }

    private async Task<string[]> waitStates(string uid, Func<string[], bool> until)
    {
        string[] states = [];
        // The 100 ms delay comes after each failed check; on timeout the message lists the state
        // ids seen last, which shows what the unit did reach.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (until(states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    private async Task<string> act(string uid, string action) =>
        ((IEvent)await _driver.PerformAction(new IxrarenAction(uid, action, null!), _cts.Token)).Description;

    private static async Task until(Func<bool> condition)
    {
        // Fails the test after 600 checks, about a minute of 100 ms waits.
        for (var i = 0; !condition(); i++, await Task.Delay(100))
            Assert.True(i < 600);
    }

    [Fact]
    public async Task Jobs_run_against_the_panel_stand_in_on_a_serial_line()
    {
        // Transport 0 is the serial line; the port name comes from the Line, which holds the
        // panel.
        await start(new() { ["transport"] = 0, ["serial_port"] = _line.PortName!, ["password"] = "1234" });
        await waitStates(Root, s => s.Contains("CONNECTED"));
        // This event is expected only once the correct password has been accepted, so later
        // actions can change the panel.
        await waitEvent("FULL_ACCESS_ON", Root);

        // Configuration: the panel's loops with their channels, segments on the DV loop (-3..3 without 0).
        var units = new List<(string Parent, dralaria.primitives.dto.meta.Unit Unit)>();
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        var loops = units.Where(u => u.Unit.InternalType == "ST_PERIMETR_LOOP").Select(u => u.Unit).ToArray();
        Assert.Equal(["Loop 1", "Loop 2", "Loop 3", "Loop 4"], loops.Select(l => l.DisplayName));
        Assert.Equal(4, units.Count(u => u.Unit.InternalType == "ST_PERIMETR_CHANNEL"));
        // loops[2] is the DV loop (panel loop 3); only segment channels are counted, not the
        // ordinary channel that loop also has.
        Assert.Equal(6, units.Count(u => u.Parent == loops[2].Uid && u.Unit.InternalType == "ST_PERIMETR_SEGMENT_CHANNEL"));
        // The fourth loop, of type TANTAL_200, has no child units at all.
        Assert.DoesNotContain(units, u => u.Parent == loops[3].Uid);
        // loop is the 0-based index into loops and number is the 1-based channel shown in the
        // display name; Single throws if the name is missing or repeated.
        string channel(int loop, int number) => units.Single(u => u.Parent == loops[loop].Uid && u.Unit.DisplayName == $"Channel {number}").Unit.Uid;

        // States and events: an alarm on channel 2 of loop 1 reaches the channel and the loop.
        await waitStates(loops[0].Uid, s => s.Contains("STATE_NORMAL_OFF"));
        // Loop 1, channel 2: the loop number is 1-based, matching channel(0, 2) below.
        _panel.Set(1, "alarm", true, 2);
        await waitEvent("ALARM", channel(0, 2));
        await waitStates(channel(0, 2), s => s.Contains("ALARM"));
        // Channel 1 of the same loop is waited into STATE_NORMAL_OFF and must not show ALARM, so
        // the alarm stayed on channel 2.
        Assert.DoesNotContain("ALARM", await waitStates(channel(0, 1), s => s.Contains("STATE_NORMAL_OFF")));

        // Actions: each is performed on the panel and answered with its result.
        Assert.Equal("Reset alarm: done", await act(loops[0].Uid, "ACKNOWLEDGE"));
        await waitStates(loops[0].Uid, s => !s.Contains("ALARM"));
        // channel(1, 2) is on loops[1], which is panel loop 2, and that is why the check below
        // reads _panel.Loops[2].
        Assert.Equal("Arm: done", await act(channel(1, 2), "ARM"));
        Assert.Equal(0x2, _panel.Loops[2].Status);
        await waitStates(channel(1, 2), s => s.Contains("STATE_NORMAL_ON"));
        await waitEvent("ARMED", channel(1, 2));
        Assert.Equal("Arm: done", await act(Root, "ARM"));
        // Arming the root must leave at least one of the two low status bits set on every loop of
        // the panel.
        Assert.All(_panel.Loops.Values, l => Assert.NotEqual(0, l.Status & 0x3));
        // Disarming loops[1] (panel loop 2) clears both low bits of that loop's status.
        Assert.Equal("Disarm: done", await act(loops[1].Uid, "DISARM"));
        Assert.Equal(0, _panel.Loops[2].Status & 0x3);
        Assert.Equal("Set the time: done", await act(Root, "SYNC_TIME"));
        await waitEvent("SET_TIME", Root);
        // SYNC_TIME is accepted on the root but answered with ERROR on a loop; PerformAction is
        // called directly because act would cast the reply and return only its description.
        Assert.Equal("ERROR", (await _driver.PerformAction(new IxrarenAction(loops[0].Uid, "SYNC_TIME", null!), _cts.Token)).Id);

        // A segment event on the DV loop gives its channel (-2, the second) the state the status poll cannot.
        _panel.Set(3, "noise", true, -2);
        // ElementAt(1) relies on DownloadConfiguration yielding the DV loop's children in segment
        // order.
        await waitStates(units.Where(u => u.Parent == loops[2].Uid).ElementAt(1).Unit.Uid, s => s.Contains("STATE_NOISE_ON"));

        // Settings: a wrong password restarts the connection and is refused by the panel.
        _messages.Clear();
        // Only the password is sent, and the panel expects "1234".
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["password"] = "4321" }), _cts.Token);
        await waitEvent("ERROR", Root, "Wrong password");
        Assert.False(_panel.FullAccess);
        // Deleting the root removes every unit under it, so the controller is left with no uids.
        await _driver.DeleteUnit(Root, _cts.Token);
        Assert.Empty(_driver.Uids);
    }

    [Fact]
    public async Task Over_udp_the_panel_answers_and_an_unreachable_one_disconnects()
    {
        // Transport 1 uses UDP to the Line's port on loopback, instead of the serial line.
        await start(new() { ["transport"] = 1, ["ip_address"] = "127.0.0.1", ["udp_port"] = _line.UdpPort, ["password"] = "1234" });
        await waitStates(Root, s => s.Contains("CONNECTED"));
        // Passes only once every message in the panel's archive has been marked sent, so the
        // driver has read the whole archive over UDP.
        await until(() => _panel.Archive.All(m => m.Sent));

        // A second root on the same controller points at a UDP port where nothing from the test
        // listens, so it must fall to DISCONNECTED while the first root stays connected.
        await start(new() { ["transport"] = 1, ["ip_address"] = "127.0.0.1", ["udp_port"] = 9, ["password"] = "1234" }, "pui2");
        await waitStates("pui2", s => s.Contains("DISCONNECTED"));
    }

    [Fact]
    public async Task A_password_that_is_not_up_to_four_digits_ends_the_connection()
    {
        // Each bad password gives its own ERROR description: "12a" fails the digits-only check and
        // "12345" the four-digit limit.
        await start(new() { ["transport"] = 0, ["serial_port"] = _line.PortName!, ["password"] = "12a" });
        await waitEvent("ERROR", Root, "The password holds characters other than digits");
        await start(new() { ["transport"] = 0, ["serial_port"] = _line.PortName!, ["password"] = "12345" }, "pui2");
        await waitEvent("ERROR", "pui2", "The password is longer than 4 digits");
        await waitStates("pui2", s => s.Contains("DISCONNECTED"));
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        // With no settings section in the configuration, ConfigureServices must leave the
        // collection empty.
        new St_PerimetrDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}
