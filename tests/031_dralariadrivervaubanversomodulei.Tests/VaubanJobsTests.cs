/*
 * Runs the access-control module as the host would, through IDeviceController, against an
 * in-process Server on a loopback port. InitializeAsync only builds services and resolves the
 * controller; each test calls start itself with the password under test. A background reader
 * copies every bus message into _messages until _cts is cancelled on dispose. The long job test
 * runs in one fixed order because each step relies on what the previous one left: the link, the
 * download, reader commands, logged events, disabling and finally a stopped server. Separate tests
 * cover a wrong password, registration without a settings section, CustomNameHelper and
 * EventRepository persistence.
 */
using System.Collections.Concurrent;
using dralaria.driver.vauban_verso.module;
using dralaria.driver.vauban_verso.module.impl.Helpers;
using dralaria.driver.vauban_verso.module.impl.Repository;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Server = VaubanServer.VaubanServer;

namespace dralaria.driver.vauban_verso.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the access-control server
/// stand-in listening on 127.0.0.1.
/// </summary>
public class VaubanJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Unit uids are paths built by appending TYPE.index to the parent's uid, so OfficeIn is the
    /// first reader of the second door of the first controller.
    /// </summary>
    private const string Root = "vauban1";
    private const string Controller1 = Root + "/VAUBAN_CONTROLLER.0";
    private const string Controller2 = Root + "/VAUBAN_CONTROLLER.1";
    private const string MainDoor = Controller1 + "/VAUBAN_DOOR.0";
    private const string MainIn = MainDoor + "/VAUBAN_READER.0";
    private const string MainOut = MainDoor + "/VAUBAN_READER.1";
    private const string Office = Controller1 + "/VAUBAN_DOOR.1";
    private const string OfficeIn = Office + "/VAUBAN_READER.0";
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Port 0 lets the server choose its port, which start reads back from _server.Port.
    /// </summary>
    private readonly Server _server = new(0, "admin", "secret");
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;

    public async Task InitializeAsync()
    {
        // The variable is set before the services are built, so the module's data goes to a new
        // temporary directory for each test instance.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        await _server.Start();
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.vauban_verso:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // AutoMapper profiles are picked up from the module's assembly.
        services.ConfigureCoreDralariaServices(config).AddAutoMapper(_ => { }, typeof(VaubanVersoDi).Assembly);
        new LibDriverDi().ConfigureServices(services, config);
        new VaubanVersoDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("VAUBAN_SERVER")!;
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _cts.Cancel();
        await _server.Stop();
        await _provider.DisposeAsync();
    }

    private async Task start(string password)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>(new Dictionary<string, object>
        {
            ["path"] = $"http://127.0.0.1:{_server.Port}",
            ["login"] = "admin",
            ["password"] = password,
            ["state_polling_time"] = 200,
            ["custom_name_format"] = "{1} {2}",
        });
        await _driver.Activate(Root, bus, settings, _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    private async Task<IEvent> waitEvent(string id, string uid)
    {
        // Each round scans the whole queue, so an event raised before the call is still found. The
        // loop waits 100 ms between up to 600 rounds, then throws TimeoutException naming the
        // event.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && e.Uid == uid) is { } e)
                return e;
        throw new TimeoutException(id);
    }

    private async Task<string[]> waitStates(string uid, Func<string[], bool> until)
    {
        string[] states = [];
        // The last states read are kept so that a timeout reports them in its message.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (until(states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    private async Task<List<dralaria.primitives.dto.meta.Unit>> download()
    {
        var units = new List<dralaria.primitives.dto.meta.Unit>();
        await foreach (var (_, unit) in _driver.DownloadConfiguration(Root, _cts.Token))
            if (unit.Uid != Root) units.Add(unit);
        return units;
    }

    private Task<IMessage> act(string uid, string action) => _driver.PerformAction(new IxrarenAction(uid, action, new IxrarenSettings<object>()), _cts.Token);

    [Fact]
    public async Task Jobs_run_against_the_server_stand_in()
    {
        await start("secret");
        await waitStates(Root, s => s.SequenceEqual(["LINK_SET"]));

        // Configuration: each controller with the doors of its readers, named by the name format.
        var units = await download();
        // Each controller is followed by its doors, and each door is followed by its readers;
        // units[5] is therefore the office's inbound reader.
        Assert.Equal(["1 Controller 1", "1 Main entrance", "1 Main entrance in", "2 Main entrance out", "2 Office", "3 Office in",
            "2 Controller 2", "3 Car park", "4 Car park in"], units.Select(u => u.DisplayName));
        Assert.Equal(OfficeIn, units[5].Uid);
        // PostInitialize runs again after the download so that the newly created units receive
        // their initial states.
        _ = _driver.PostInitialize(Root).AsTask();
        await waitStates(MainIn, s => s.SequenceEqual(["REGULAR_MODE"]));
        Assert.Equal(["LINK_SET"], await waitStates(Controller1, s => s.Length > 0));
        // The start and the download's restart publish the initial states without a link event while the server answers.
        await waitEvent("REGULAR_MODE", MainIn);
        Assert.DoesNotContain(_messages.OfType<IEvent>(), e => e.Id == "LINK_LOST");

        // A reader command changes the reader's mode and its door on the server, and both come back.
        Assert.Equal("HELD_OPEN", (await act(MainIn, "HELD_OPEN")).Id);
        // The command must have changed the server's first reader, not only the state the module
        // reports.
        Assert.Equal(Server.HeldOpened, _server.Readers[0].State);
        await waitStates(MainIn, s => s.SequenceEqual(["HELD_OPENED"]));
        await waitStates(MainDoor, s => s.SequenceEqual(["OPEN"]));
        await waitEvent("CMD_DONE", MainIn);
        await waitEvent("OPENING_MAINTAINED", MainIn);
        await act(MainOut, "HELD_CLOSE");
        await waitStates(MainOut, s => s.SequenceEqual(["HELD_CLOSED"]));

        // A temporary opening holds the reader open for the door's time, then restores its mode.
        await _driver.ApplySettings(Office, new IxrarenSettings<object>(new Dictionary<string, object> { ["open_temporarily_time"] = 2 }), _cts.Token);
        var opened = DateTime.Now;
        await act(OfficeIn, "OPEN_TEMPORARILY");
        Assert.True(DateTime.Now - opened >= TimeSpan.FromSeconds(2));
        Assert.Equal(Server.RegularMode, _server.Readers[2].State);
        await waitEvent("SWITCH_TO_AUTOMODE", OfficeIn);

        // Logged events reach the units they name; an unknown source or code is dropped, a line check sets the link.
        _server.Raise("X1", 10);
        _server.Raise("L1", 200);
        // The description takes the category, then the two name fields in reverse order, then the
        // number after a dash.
        _server.Raise("L1", 10, "Access", "Smith", "John", 4660);
        Assert.Equal("Access: John Smith - 4660", (await waitEvent("USER_ACCEPTED", MainIn)).Description);
        Assert.DoesNotContain(_messages.OfType<IEvent>(), e => e.Description.StartsWith("Event "));
        // A two-digit index names its own device, and each reader takes its own line check in one batch.
        _server.Raise("L13", 10, "Stray");
        _server.Raise("L2", 97);
        _server.Raise("L3", 97);
        await waitStates(OfficeIn, s => s.SequenceEqual(["LINK_LOST"]));
        await waitStates(MainOut, s => s.SequenceEqual(["LINK_LOST"]));
        _server.SetController(2, false);
        await waitStates(Controller2, s => s.SequenceEqual(["DISABLED"]));
        Assert.DoesNotContain(_messages.OfType<IEvent>(), e => e.Description.StartsWith("Stray"));
        // Disabling a reader shows DISABLED, and re-enabling it brings back the HELD_OPENED mode
        // set earlier in the test.
        _server.SetReader(1, enabled: false);
        await waitStates(MainIn, s => s.SequenceEqual(["DISABLED"]));
        _server.SetReader(1, enabled: true);
        await waitStates(MainIn, s => s.SequenceEqual(["HELD_OPENED"]));

        // A stopped server loses the link of the root and of the units below it.
        await _server.Stop();
        await waitStates(Root, s => s.SequenceEqual(["LINK_LOST"]));
        await waitStates(MainDoor, s => s.SequenceEqual(["LINK_LOST"]));
    }

    [Fact]
    public async Task A_wrong_password_loses_the_link_and_downloads_nothing()
    {
        await start("wrong");
        await waitStates(Root, s => s.SequenceEqual(["LINK_LOST"]));
        // When the login fails, the download must yield no units at all.
        Assert.Empty(await download());
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new VaubanVersoDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        // With no module section in the configuration, ConfigureServices must add nothing.
        Assert.Empty(services);
    }

    [Fact]
    public void Names_follow_the_format_with_its_placeholders_and_safe_characters()
    {
        var names = new CustomNameHelper(NullLogger.Instance);
        // Placeholder {1} takes the first value and {2} the second; ":" and "/" both come out as
        // "_".
        Assert.Equal("4_Main_Gate", names.CreateCustomName("4", "Main/Gate", "VAUBAN_DOOR", "{1}:{2}"));
        // {3} is filled from the unit type, giving "Vauban Door", and an unknown placeholder such
        // as {7} comes out as "_".
        Assert.Equal("Vauban Door 4 _", names.CreateCustomName("4", "x", "VAUBAN_DOOR", "{3} {1} {7}"));
        Assert.Equal("Vauban Reader", names.CreateCustomName("4", "x", "VAUBAN_READER", ""));
        // An empty unit type gives an empty name whatever the format.
        Assert.Equal("", names.CreateCustomName("4", "x", "", "{1}"));
    }

    [Fact]
    public async Task The_last_event_time_is_kept_per_device_until_cleared()
    {
        // Each repository gets its own context from the module's factory, so the reads after the
        // writes go through a new context.
        var contexts = _provider.GetRequiredService<IDbContextFactory<VaubanContext>>();
        var repository = new EventRepository(NullLogger.Instance, contexts.CreateDbContext());
        var date = new DateTime(2026, 1, 2, 3, 4, 5);
        // Writing the same device twice must not stop a later repository from reading the date
        // back.
        repository.UpdateLastEventTime(date, "a");
        repository.UpdateLastEventTime(date, "a");
        var again = new EventRepository(NullLogger.Instance, contexts.CreateDbContext());
        Assert.Equal(date, again.GetLastEventTime("a"));
        // Without its row, a device starts from now.
        contexts.CreateDbContext().ClearDatabase("a");
        Assert.True(DateTime.Now - new EventRepository(NullLogger.Instance, contexts.CreateDbContext()).GetLastEventTime("a") < TimeSpan.FromMinutes(1));
    }
}
