using System.Collections.Concurrent;
using dralaria.driver.paxton.module.impl.entities;
using dralaria.driver.paxton.module.impl.repository;
using dralaria.driver.paxton.module.models.enums;
using dralaria.driver.paxton.module.service;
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
using Server = PaxtonServer.PaxtonServer;

namespace dralaria.driver.paxton.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the access-control server
/// stand-in listening on 127.0.0.1.
/// </summary>
public class PaxtonJobsTests : IAsyncLifetime
{
    private const string Root = "paxton1";
    /// <summary>
    /// The door uids are built from the root's uid, and the readers take uids nested one level
    /// below their door.
    /// </summary>
    private const string Main = Root + "/PAXTON_DOOR.0";
    private const string Store = Root + "/PAXTON_DOOR.1";
    private readonly CancellationTokenSource _cts = new();
    private readonly Server _server = new(0, "admin", "secret");
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;

    public async Task InitializeAsync()
    {
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // The server must be running before start, because the settings read its Port.
        await _server.Start();
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.paxton:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new PaxtonDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("PAXTON")!;
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _cts.Cancel();
        await _server.Stop();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// The password is the only setting that varies, so one helper covers both the working link and
    /// the failing one.
    /// </summary>
    private async Task start(string password)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>(new Dictionary<string, object>
        {
            ["server_adress"] = $"http://127.0.0.1:{_server.Port}",
            ["server_login"] = "admin",
            ["password"] = password,
        });
        await _driver.Activate(Root, bus, settings, _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    /// <summary>
    /// Unlike in the other files' helpers, the uid is required here.
    /// </summary>
    private async Task<IEvent> waitEvent(string id, string uid)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && e.Uid == uid) is { } e)
                return e;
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
    /// The root's own unit is dropped, so the list holds only doors and their readers.
    /// </summary>
    private async Task<List<dralaria.primitives.dto.meta.Unit>> download()
    {
        var units = new List<dralaria.primitives.dto.meta.Unit>();
        await foreach (var (_, unit) in _driver.DownloadConfiguration(Root, _cts.Token))
            if (unit.Uid != Root) units.Add(unit);
        return units;
    }

    /// <summary>
    /// Actions get an empty settings object rather than null.
    /// </summary>
    private Task<IMessage> act(string uid, string action) => _driver.PerformAction(new IxrarenAction(uid, action, new IxrarenSettings<object>()), _cts.Token);

    [Fact]
    public async Task Jobs_run_against_the_server_stand_in()
    {
        await start("secret");
        await waitStates(Root, s => s.Contains("CONNECTED"));

        // Configuration: the doors under the root, their readers below them.
        var units = await download();
        Assert.Equal(["Main entrance", "Main entrance in", "Main entrance out", "Store room", "Store room in"], units.Select(u => u.DisplayName));
        // In this order, index 2 is "Main entrance out", so that reader has uid suffix
        // PAXTON_READER.1 under the main door.
        Assert.Equal(Main + "/PAXTON_READER.1", units[2].Uid);
        _ = _driver.PostInitialize(Root).AsTask();
        // SequenceEqual requires NORMAL to be the only active state.
        await waitStates(Main, s => s.SequenceEqual(["NORMAL"]));

        // Actions reach the server, whose events and status flags come back.
        Assert.Equal("Hold the door open : Done", ((IEvent)await act(Main, "OPEN_PERM")).FriendlyName);
        // The action on the main door shows up on server device 1000001; the events below put the
        // store room on 1000002.
        Assert.Equal(Server.DoorOpen, _server.Flags("1000001") & Server.DoorOpen);
        await waitStates(Main, s => s.Contains("RELAY_OPEN"));
        Assert.Equal("Held open", (await waitEvent("DOOR_OPENED", Main)).Description);
        Assert.EndsWith(": Done", ((IEvent)await act(Main, "CLOSE_REMOTE")).FriendlyName);
        await waitStates(Main, s => s.SequenceEqual(["NORMAL"]));

        _server.Raise("1000002", "ACCESS_GRANTED", "Ann");
        Assert.Equal("Ann", (await waitEvent("ACCESS_GRANTED", Store)).Description);
        _server.SetFlag("1000002", Server.AlarmTripped, true);
        await waitStates(Store, s => s.Contains("ALARM"));
        await waitEvent("EVENT_ALARM", Store);
        await act(Store, "ALARM_ACK");
        await waitStates(Store, s => s.SequenceEqual(["NORMAL"]));
        // An unknown action still returns an event, whose friendly name ends in ": Failed".
        Assert.EndsWith(": Failed", ((IEvent)await act(Store, "UNKNOWN")).FriendlyName);

        // A stopped server loses the link of the root and of every door.
        await _server.Stop();
        await waitStates(Root, s => s.Contains("LINK_LOST"));
        // The store room door reports LINK_LOST as well as the root.
        Assert.Contains("LINK_LOST", await waitStates(Store, s => s.Contains("LINK_LOST")));
    }

    [Fact]
    public async Task A_wrong_password_loses_the_link_and_the_download_fails()
    {
        await start("wrong");
        await waitStates(Root, s => s.Contains("LINK_LOST"));
        // The download is expected to throw while the link is lost.
        await Assert.ThrowsAnyAsync<Exception>(download);
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new PaxtonDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }

    [Fact]
    public void Status_flags_give_the_door_states_and_normal_only_without_any()
    {
        // A state is active when its decoded value is true; only the keys are kept, in decoded
        // order.
        static string[] active(DoorStatusFlags flags) => Door.DecodeStatus(flags).Statuses.Where(x => x.Value).Select(x => x.Key).ToArray();
        var good = DoorStatusFlags.PSUIsOK | DoorStatusFlags.TamperStatusGood | DoorStatusFlags.DoorContactClosed;
        Assert.Equal(["NORMAL"], active(good));
        // With no bits set, the three conditions signalled by a set bit read as faults: PSU, box
        // and contact. NORMAL is then absent.
        Assert.Equal(["PSU_ERROR", "BOX_OPEN", "CONTACTRON_OPEN"], active(DoorStatusFlags.NoFlagSet));
        // NORMAL drops out as soon as any other state is active.
        Assert.Equal(["INTRUDER_ALARM", "ALARM", "RELAY_OPEN"], active(good | DoorStatusFlags.IntruderAlarm | DoorStatusFlags.AlarmTripped | DoorStatusFlags.DoorOpen));
    }

    [Fact]
    public async Task The_last_event_read_is_kept_per_device()
    {
        var contexts = _provider.GetRequiredService<IDbContextFactory<PaxtonContext>>();
        var repository = new EventRepository(NullLogger.Instance, contexts.CreateDbContext());
        Assert.Equal(0UL, await repository.GetLastEventIdAsync("a"));
        await repository.UpdateLastEventIdAsync(7, "a");
        await repository.UpdateLastEventIdAsync(9, "a");
        await repository.UpdateLastEventIdAsync(3, "b");
        var again = new EventRepository(NullLogger.Instance, contexts.CreateDbContext());
        // A second repository on a fresh context reads the stored values, so they persist past the
        // first instance. Device a keeps 9, its later write, and b keeps 3.
        Assert.Equal((9UL, 3UL), (await again.GetLastEventIdAsync("a"), await again.GetLastEventIdAsync("b")));
        // Without its row, a device gets the id last read for itself, and one never read gets 0.
        contexts.CreateDbContext().ClearDatabase("a");
        Assert.Equal((9UL, 0UL), (await again.GetLastEventIdAsync("a"), await again.GetLastEventIdAsync("c")));
        // Only a repository created after the clear sees no row for a and gets 0. The result
        // depends on which instance asks.
        Assert.Equal(0UL, await new EventRepository(NullLogger.Instance, contexts.CreateDbContext()).GetLastEventIdAsync("a"));
    }
}
