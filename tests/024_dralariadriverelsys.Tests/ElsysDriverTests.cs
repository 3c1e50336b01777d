/*
 * Builds the module's service container as the host does, activates the device Root against a
 * network server on loopback, and waits for LINK_OK. A background task copies every model from the
 * data bus into _bus, where Seen and Find look for events, and Until polls device states. Download
 * rebuilds the unit tree, restarts the device and maps network object ids to unit uids, which the
 * tests then use to send actions and wait for events. People reach the module through Provider
 * over _people.
 */
using System.Collections.Concurrent;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.elsys.module.service;
using dralaria.driver.elsys.module.service.db;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using dralaria.standin.elsys;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Network = dralaria.standin.elsys.ElsysNetworkStandIn;

namespace dralaria.driver.elsys.tests;

/// <summary>
/// Joins the module as the host does and drives it against the network stand-in on 127.0.0.1.
/// </summary>
public sealed class ElsysDriverTests : IAsyncLifetime
{
    /// <summary>
    /// Password is given both to the network server and to the device settings, so authentication
    /// succeeds unless a test changes it.
    /// </summary>
    private const string Root = "elsys-1", Password = "secret";
    private readonly Network _network = new(Password);
    /// <summary>
    /// Filled by a background task while tests read it; events are never removed, so Find also
    /// matches events raised earlier in the test.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    /// <summary>
    /// Tests add people after startup; Provider reads the list's contents each time it is
    /// enumerated.
    /// </summary>
    private readonly List<Person> _people = [];
    private ServiceProvider _provider = null!;
    private IDriverContext _context = null!;
    private IDeviceController _driver = null!;
    private int _port;

    public async Task InitializeAsync()
    {
        // Port 0 lets the server pick a free port; the port it returns goes into the device
        // settings below.
        _port = await _network.StartAsync(0);
        // Each test instance points this variable at its own new temporary directory.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.elsys:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config).AddAutoMapper(_ => { });
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new Elsys2Di().ConfigureServices(services, config);
        services.AddSingleton<IDataProvider<Person>>(new Provider<Person>(_people));
        services.AddSingleton<IDataProvider<Timezone>>(new Provider<Timezone>([]));
        _provider = services.BuildServiceProvider();
        _context = _provider.GetRequiredService<IDriverContext>();
        // The context gets its uid before the controller is looked up by owner type AX_ELSYS2.
        _context.SetContextUID("test");
        _driver = _context.GetDeviceControllerByOwner("AX_ELSYS2");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Not awaited: the loop runs for the life of the test and feeds _bus.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        await _driver.Activate(Root, dataBus, Settings(("address", "127.0.0.1"), ("port", _port), ("password", Password)), default);
        // Started without awaiting; Until polls for LINK_OK instead of waiting on this task.
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(Root, "LINK_OK");
    }

    public async Task DisposeAsync()
    {
        // The driver is disposed first, then the container, then the network server it talks to.
        _driver.Dispose();
        await _provider.DisposeAsync();
        await _network.DisposeAsync();
    }

    /// <summary>
    /// ToDictionary throws on a repeated key, so each key may be given only once.
    /// </summary>
    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private static async Task Eventually(Func<Task<bool>> condition)
    {
        // Polls up to 300 times, 100 ms apart, which is about 30 seconds.
        for (var i = 0; i < 300 && !await condition(); i++)
            await Task.Delay(100);
        // The condition is checked once more, so a timeout fails the test.
        Assert.True(await condition());
    }

    private async Task Until(string uid, string state)
    {
        for (var i = 0; i < 300 && !(await _driver.GetCurrentStates(uid)).Any(s => s.Id == state); i++)
            await Task.Delay(100);
        // On failure, the message lists the state ids the unit currently has.
        Assert.True((await _driver.GetCurrentStates(uid)).Any(s => s.Id == state), $"{uid}: {string.Join(",", (await _driver.GetCurrentStates(uid)).Select(s => s.Id))}");
    }

    private async Task<IEvent> Seen(string uid, string id, string? description = null)
    {
        // A null description matches an event with any description.
        await Eventually(() => Task.FromResult(Find(uid, id, description) is not null));
        return Find(uid, id, description)!;
    }

    private IEvent? Find(string uid, string id, string? description) =>
        _bus.OfType<IEvent>().FirstOrDefault(e => e.Uid == uid && e.Id == id && (description is null || e.Description == description));

    /// <summary>
    /// Downloads the network as the host does (the device starts over after it) and returns the uid
    /// of each unit by its object id on the network, once the controller is linked again.
    /// </summary>
    private async Task<Dictionary<int, string>> Download(List<string>? types = null)
    {
        // When types is null, the null-conditional skips the whole call, including the awaited
        // download, so the next line performs the single download instead.
        types?.AddRange(await _driver.DownloadConfiguration(Root, default).Select(x => x.Item2.InternalType).ToListAsync());
        if (types is null) await _driver.DownloadConfiguration(Root, default).ToListAsync();
        // After a download the device starts over, so it is initialised again and must reach
        // LINK_OK before units are looked up.
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(Root, "LINK_OK");
        var uids = new Dictionary<int, string>();
        foreach (var id in new[] { Network.Network, Network.Controller, Network.Zone, Network.Output, Network.Part, Network.Door,
                     Network.EntryReader, Network.ExitReader, Network.LocalPart, Network.GlobalPart, Network.PartGroup })
            uids[id] = (await _driver.GetElement(u => u.Settings.Get("sdk_id", -1) == id))!.Uid;
        // Actions and events on units need the controller itself to be linked, not just the root.
        await Until(uids[Network.Controller], "LINK_OK");
        return uids;
    }

    private Task<IMessage> Act(string uid, string id) => _driver.PerformAction(new IxrarenAction(uid, id, Settings()), default);

    /// <summary>
    /// Single throws unless exactly one data processor factory has the driver's AsmName.
    /// </summary>
    private IDataConsumer Consumer() => _context.GetService<IEnumerable<IFactoryDataProcessor>>()
        .Single(f => f.AsmName == _driver.AsmName).CreateConsumer(Root);

    /// <summary>
    /// Gives the person access everywhere and one Wiegand card; as ProtocolTests shows, Wiegand(12,
    /// 345, 3) converts to 12 &lt;&lt; 16 | 345 = 786777.
    /// </summary>
    private static Person Holder(string uid, uint card, bool blocked = false) => new Person() with
    {
        Uid = uid,
        Bio = new Bio("Ann", uid, "B"),
        Properties = new Properties(blocked, false, false, null, null),
        AccessData = new AccessData([Level.Everywhere], [new Identifier<Wiegand>(uid, 0, "", new Wiegand(12, card, 3))])
    };

    [Fact]
    public async Task Host_lists_the_unit_types_and_the_device_description()
    {
        Assert.Equal("AX_ELSYS2_KSK", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        // The device description lists these three properties, in this order.
        Assert.Equal(["address", "port", "password"], (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
    }

    [Fact]
    public async Task Download_builds_the_network_tree_whose_objects_take_their_states()
    {
        var types = new List<string>();
        var uids = await Download(types);
        // The root type AX_ELSYS2 is excluded; the reader type appears twice, once for the entry
        // reader and once for the exit reader.
        Assert.Equal(["AX_ELSYS2_CTRL_GROUP", "AX_ELSYS2_DEV", "AX_ELSYS2_DEV_DOOR", "AX_ELSYS2_DEV_DOOR_RDR", "AX_ELSYS2_DEV_DOOR_RDR",
            "AX_ELSYS2_DEV_IN", "AX_ELSYS2_DEV_OUT", "AX_ELSYS2_DEV_PART", "AX_ELSYS2_GLOBAL_PART", "AX_ELSYS2_GROUP_PART",
            "AX_ELSYS2_KSK", "AX_ELSYS2_LOCAL_PART"], types.Where(t => t != "AX_ELSYS2").Order());
        // The exit reader is the one whose direction property is 1.
        Assert.Equal(1, (await _driver.GetElement(uids[Network.ExitReader]))!.Properties.Single(p => p.Id == "direction").Value);
        await Until(uids[Network.Door], "STATE01");
        await Until(uids[Network.Zone], "STATE06");
    }

    [Fact]
    public async Task Actions_command_the_objects_and_a_refused_command_reads_back_as_failed()
    {
        var uids = await Download();
        Assert.Equal("Command is sent", (await Act(uids[Network.Door], "REACT01")).FriendlyName);
        await Until(uids[Network.Door], "STATE02");
        await Seen(uids[Network.Door], "EVENT09");
        await Act(uids[Network.Output], "REACT01");
        await Until(uids[Network.Output], "STATE08");
        await Act(uids[Network.GlobalPart], "REACT01");
        await Until(uids[Network.GlobalPart], "STATE05");
        // A refused command is reported in the returned message's FriendlyName, not thrown.
        Assert.Equal("Command failed", (await Act(uids[Network.Door], "REACT07")).FriendlyName);
        // An id not in REACT plus two hex digits form throws CoreException, as ProtocolTests
        // checks.
        await Assert.ThrowsAsync<CoreException>(() => Act(uids[Network.Door], "OPEN"));
    }

    [Fact]
    public async Task Raised_events_and_lost_links_reach_the_module_stream()
    {
        var uids = await Download();
        // Event code 0x06 surfaces as EVENT06, and state 7 as STATE07.
        _network.Raise(Network.Zone, 0x06, 7);
        await Seen(uids[Network.Zone], "EVENT06");
        await Until(uids[Network.Zone], "STATE07");
        _network.Link(Network.Controller, false);
        await Until(uids[Network.Controller], "LINK_LOST");
        _network.Link(Network.Controller, true);
        await Until(uids[Network.Controller], "LINK_OK");
    }

    [Fact]
    public async Task People_upload_puts_their_cards_on_the_controller_and_the_doors_follow_it()
    {
        var uids = await Download();
        // p2 is blocked, so only p1's card should be sent.
        _people.AddRange([Holder("p1", 345), Holder("p2", 346, blocked: true)]);
        var consumer = Consumer();
        // The first upload's progress is discarded; the checks below apply to the second pass.
        await consumer.Upload(Root, default).ToListAsync();
        var progress = await consumer.Upload(Root, default).ToListAsync();
        Assert.True(progress.Last().IsDone, string.Join("; ", progress));
        Assert.Equal(1, _network.CardCount);
        // The code 12 << 16 | 345 equals 786777, p1's card, shown at the exit side of the door.
        _network.Present(Network.Door, 12 << 16 | 345, exit: true);
        var access = await Seen(uids[Network.ExitReader], "ACCESS_IN");
        // The card comes back as a SmartCard identifier holding the decimal code, not as the
        // Wiegand identifier that was uploaded.
        Assert.Equal("786777", Assert.IsType<Identifier<SmartCard>>(access.Settings.Get<IIdentifier>("identifier")).Id.Card);
        _network.Present(Network.Door, 12 << 16 | 346, exit: false);
        // The blocked p2's card at the entry side gives EVENT0F on the entry reader.
        await Seen(uids[Network.EntryReader], "EVENT0F");
        // Updating p1 to null removes the card, so the controller holds none afterwards.
        Assert.Equal(dralaria.boilerplate.data.enumeration.DataError.OK, await Consumer().Update<Person?>(_people[0], null, default));
        Assert.Equal(0, _network.CardCount);
    }

    [Fact]
    public async Task A_card_slot_is_taken_above_those_saved_even_when_a_lower_one_is_loaded()
    {
        await Download();
        _people.AddRange([Holder("p1", 345), Holder("p2", 346)]);
        Assert.True((await Consumer().Upload(Root, default).ToListAsync()).Last().IsDone);
        using var scope = _provider.CreateScope();
        var first = scope.ServiceProvider.GetRequiredService<ElsysContext>().ElsysCardLinks.Include(x => x.Device).Single(x => x.OuterId == 1);
        var slot = await scope.ServiceProvider.GetRequiredService<IElsysRepository>().CardLinkRepository.NextOuterId(first.Device!.ControllerId, first.Device.DeviceId, default);
        // With two cards saved for the device, the next free slot expected is 3.
        Assert.Equal(3, slot);
    }

    [Fact]
    public async Task A_holiday_clear_keeps_the_cards_saved_for_the_device()
    {
        await Download();
        _people.Add(Holder("p1", 345));
        Assert.True((await Consumer().Upload(Root, default).ToListAsync()).Last().IsDone);
        using var scope = _provider.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<ElsysContext>();
        var device = context.ElsysCardLinks.Include(x => x.Device).Single().Device!.DeviceId;
        var root = ((ElsysDriver)_driver).GetRoot(Root);
        await (await scope.ServiceProvider.GetRequiredService<IElsysApiFactory>().GetDeferredHolidayApi(root, default)).DeleteAll([device], default);
        // The single card link saved for that device is still there after all holidays are
        // deleted.
        Assert.Equal(1, await context.ElsysCardLinks.CountAsync());
    }

    [Fact]
    public async Task Changed_settings_reconnect_and_a_wrong_password_gives_the_error()
    {
        // Only the password is given; the later return to LINK_OK relies on the earlier address
        // and port still applying.
        await _driver.ApplySettings(Root, Settings(("password", "wrong")), default);
        await Until(Root, "LINK_LOST");
        await Seen(Root, "ERROR", "Unauthorized");
        await _driver.ApplySettings(Root, Settings(("password", Password)), default);
        await Until(Root, "LINK_OK");
    }
}

/// <summary>
/// Serves a fixed list to the module; every member except the FindAllPaged overload taking a single
/// probe throws NotSupportedException.
/// </summary>
internal class Provider<T>(List<T> items) : IDataProvider<T>
{
    public ValueTask<T?> Get(string uid, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> GetAll(CancellationToken token) => throw new NotSupportedException();
    public ValueTask<T?> Find(T probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T?[] probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> GetAllPaged(CancellationToken token) => throw new NotSupportedException();

    // One page with every item; the module filters them itself.
    public async IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T? probe, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        await Task.Yield();
        // ToList takes the list's contents at enumeration time, so people added after startup are
        // included; the probe is ignored.
        yield return new PagedResponse<T?> { PageToken = new PageToken(items.Count, 0, items.Count), Items = items.ToList()! };
    }

    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T?[] probe, CancellationToken token) => throw new NotSupportedException();
}
