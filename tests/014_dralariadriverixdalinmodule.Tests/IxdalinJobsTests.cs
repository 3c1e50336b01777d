/*
 * Tests the Ixdalin driver module against a FaceServer listening on loopback, with the host's
 * people and levels served from in-memory lists through ListProvider. ModuleTests builds the
 * host's container, starts the server and activates root "ixdalin-1" with events_receiver 1. It
 * then waits for CONNECTED while a background task drains the module's data bus into Bus.
 * IxdalinJobsTests uses that setup to cover unit types and downloads, access events and link
 * states, people uploads and updates, moving to another server, a second root, and login and
 * connection failures. Tests wait with the Until helpers, which poll every 100 ms for up to a
 * minute. The assembly-level attribute turns off parallel runs, because each test sets the
 * process-wide data path variable and starts its own server.
 */
using System.Collections.Concurrent;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.ixdalin.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dralaria.driver.ixdalin.tests;

/// <summary>
/// The module joined as the host joins it and activated against the terminal server stand-in on
/// 127.0.0.1.
/// </summary>
public abstract class ModuleTests : IAsyncLifetime
{
    protected const string Root = "ixdalin-1";
    /// <summary>
    /// The server's credentials match the login and password given to Activate; changing either
    /// side makes the login fail.
    /// </summary>
    protected readonly FaceServer Server = new("admin", "admin");
    protected readonly ConcurrentQueue<IIxrarenModel> Bus = new();
    /// <summary>
    /// ListProvider reads these lists live, so a test can add people and levels after the driver
    /// has started.
    /// </summary>
    protected readonly List<Person> People = [];
    protected readonly List<Level> Levels = [];
    protected ServiceProvider Provider = null!;
    protected IDriverContext Context = null!;
    protected IDeviceController Driver = null!;
    protected int Port;

    public virtual async Task InitializeAsync()
    {
        // Port 0 lets the server bind any free port, and StartAsync returns the one it took.
        Port = await Server.StartAsync(0);
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.ixdalin:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // AutoMapper scans the module assembly for its mapping profiles, which the driver's mapper
        // needs.
        services.ConfigureCoreDralariaServices(config).AddAutoMapper(_ => { }, typeof(IxdalinDi).Assembly);
        new LibDriverDi().ConfigureServices(services, config);
        new IxdalinDi().ConfigureServices(services, config);
        // Added after the module's registrations, so resolving one IDataProvider<Person> or
        // IDataProvider<Level> returns these, since the last registration wins.
        services.AddSingleton<IDataProvider<Person>>(new ListProvider<Person>(People, p => p.Uid));
        services.AddSingleton<IDataProvider<Level>>(new ListProvider<Level>(Levels, l => l.Uid));
        Provider = services.BuildServiceProvider();
        Context = Provider.GetRequiredService<IDriverContext>();
        Context.SetContextUID("test");
        Driver = Context.GetDeviceControllerByOwner("IXDALIN_SYSTEM");
        var dataBus = Provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Never cancelled; it ends when the provider and its bus are disposed.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) Bus.Enqueue(m); });
        // events_receiver 1 makes this root the one that takes the server's events.
        await Driver.Activate(Root, dataBus, Settings(("address", "127.0.0.1"), ("port", Port), ("login", "admin"),
            ("password", "admin"), ("events_receiver", 1)), default);
        _ = Driver.PostInitialize(Root).AsTask();
        // Setup does not finish until the root reports CONNECTED, or the assertion inside Until
        // fails.
        await Until(() => States(Root), "CONNECTED");
    }

    public async Task DisposeAsync()
    {
        Driver.Dispose();
        await Provider.DisposeAsync();
    }

    protected static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    protected async Task<string[]> States(string uid) => (await Driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// The driver polls the server every five seconds at the least, so a condition gets a minute.
    /// </summary>
    protected static async Task Until(Func<Task<string[]>> states, string state)
    {
        // Up to 600 polls 100 ms apart, about the minute the summary allows. The assertion after
        // the loop turns a timeout into a failure that names the missing state.
        for (var i = 0; i < 600 && !(await states()).Contains(state); i++)
            await Task.Delay(100);
        Assert.Contains(state, await states());
    }

    protected static async Task Until(Func<bool> done)
    {
        // Same loop for a synchronous condition; Assert.True fails the test if the condition never
        // held.
        for (var i = 0; i < 600 && !done(); i++)
            await Task.Delay(100);
        Assert.True(done());
    }

    /// <summary>
    /// Takes a snapshot of the events so far with the given id and unit uid.
    /// </summary>
    protected IEvent[] Raised(string id, string uid) => Bus.OfType<IEvent>().Where(e => e.Id == id && e.Uid == uid).ToArray();

    /// <summary>
    /// Downloads the server's terminals, starts the driver again as the host does after a download,
    /// and returns the terminals' uids by serial.
    /// </summary>
    protected async Task<Dictionary<string, string>> Download()
    {
        var units = await Driver.DownloadConfiguration(Root, default).ToListAsync();
        _ = Driver.PostInitialize(Root).AsTask();
        var terminals = new Dictionary<string, string>();
        // Only units whose type starts with AX_IXDALIN_ are terminals; the root and any other
        // units are skipped.
        foreach (var (_, unit) in units.Where(u => u.Item2.InternalType.StartsWith("AX_IXDALIN_")))
        {
            var serial = unit.Properties.Single(p => p.Id == "serial").Value.ToString();
            // The uid is looked up by the serial setting after the restart, since that is the unit
            // the driver now holds.
            terminals[serial] = (await Driver.GetElement(u => u.Settings.Get("serial", "") == serial))!.Uid;
        }
        return terminals;
    }

    /// <summary>
    /// A holder with no levels gets Level.Everywhere, and a null card gives an empty identifier
    /// list rather than a null entry.
    /// </summary>
    protected static Person Holder(string uid, IIdentifier? card, bool blocked = false, params Level[] levels) => new Person() with
    {
        Uid = uid,
        Bio = new Bio("Ann", uid, ""),
        Properties = new Properties(blocked, false, false, null, null),
        AccessData = new AccessData(levels.Length > 0 ? levels : [Level.Everywhere], card is null ? [] : [card])
    };
}

/// <summary>
/// Each job through the controller as the host calls it.
/// </summary>
public class IxdalinJobsTests : ModuleTests
{
    [Fact]
    public async Task Host_lists_the_unit_types_and_downloads_the_terminals()
    {
        // Order sorts the two factory types, so the check does not depend on the order the driver
        // returns them.
        Assert.Equal(["AX_IXDALIN_FINGERPRINT", "AX_IXDALIN_FR"], (await Driver.GetElementFactories(Root)).Select(u => u.InternalType).Order());
        Assert.Contains("events_receiver", (await Driver.GetElement(Root))!.Properties.Select(p => p.Id));
        var terminals = await Download();
        // The server offers two terminals, one of each type.
        Assert.Equal(["FP-0002", "FR-0001"], terminals.Keys.Order());
        Assert.Equal("AX_IXDALIN_FINGERPRINT", (await Driver.GetElement(terminals["FP-0002"]))!.InternalType);
    }

    [Fact]
    public async Task Access_events_and_terminal_links_reach_the_module_stream()
    {
        var face = (await Download())["FR-0001"];
        await Until(() => States(face), "ONLINE");
        // Card 777 was never uploaded, so the terminal denies it, and the event carries a
        // non-empty photo.
        Server.Present("FR-0001", "777");
        await Until(() => Raised("ACCESS_DENIED", face).Length > 0);
        Assert.NotEmpty(Raised("ACCESS_DENIED", face)[0].Settings.Get("photo", ""));
        Server.SetOnline("FR-0001", false);
        await Until(() => States(face), "OFFLINE");
        // OPEN is not a supported action on a face terminal and throws rather than answering with
        // an error.
        await Assert.ThrowsAsync<NotSupportedException>(() => Driver.PerformAction(new IxrarenAction(face, "OPEN", Settings()), default));
    }

    [Fact]
    public async Task People_upload_fills_the_server_and_updates_follow()
    {
        var terminals = await Download();
        // Each level has one access point, on one terminal, open at all times.
        Level level(string uid, string terminal) =>
            new(uid, 1, uid, [new AccessPoint(terminals[terminal], "", Timezone.Always, new Dictionary<string, object>())], new Dictionary<string, object>());
        var (entrance, office) = (level("entrance", "FR-0001"), level("office", "FP-0002"));
        Levels.AddRange([entrance, office]);
        // p2 is blocked, p3 has no card, p4 may pass only at FR-0001 and p7 only at FP-0002; p1
        // and p2 get the default everywhere level.
        People.AddRange([Holder("p1", new Identifier<Wiegand>(new Wiegand(1, 7, 26))), Holder("p2", new Identifier<SmartCard>(new SmartCard(0, "8", "", "")), blocked: true),
            Holder("p3", null), Holder("p4", new Identifier<SmartCard>(new SmartCard(0, "9", "", "")), false, entrance),
            Holder("p7", new Identifier<SmartCard>(new SmartCard(0, "11", "", "")), false, office)]);
        var consumer = Context.GetService<IEnumerable<IFactoryDataProcessor>>().Single(f => f.AsmName == Driver.AsmName).CreateConsumer(Root);
        // The connection that follows the download sets the everywhere level to the terminals; the upload comes after it.
        await Until(() => Server.Levels.Contains("IXRAREN_everywhere:1,2"));
        // Upload streams progress, and its last item reports completion.
        Assert.True((await consumer.Upload(Root, default).ToListAsync()).Last().IsDone);
        // Of the five people only p1, p4 and p7 reach the server: blocked p2 is absent (checked
        // next), and p3 has no card to send.
        Assert.Equal(3, Server.PersonnelCount);
        // Levels appear on the server as name:terminal numbers, with everywhere covering both
        // terminals. Ordinal order puts the upper-case name first.
        Assert.Equal(["IXRAREN_everywhere:1,2", "entrance:1", "office:2"], Server.Levels.Order(StringComparer.Ordinal));
        Assert.Null(Server.Person("8"));
        // Uploading again clears each terminal's personnel first, so nobody is held twice.
        Assert.True((await consumer.Upload(Root, default).ToListAsync()).Last().IsDone);
        Assert.Equal(3, Server.PersonnelCount);

        // A card the upload sent is admitted and names its holder.
        Server.Present("FR-0001", ((1 << 16) | 7).ToString());
        await Until(() => Raised("ACCESS_IN", terminals["FR-0001"]).Any(e => e.Settings.Get("person_uid", "") == "p1"));
        // Card 9 belongs to p4, whose level covers FR-0001 only, so FP-0002 denies it.
        Server.Present("FP-0002", "9");
        await Until(() => Raised("ACCESS_DENIED", terminals["FP-0002"]).Length > 0);

        // An update with no new value removes the old holder, so the card 65543 disappears from
        // the server.
        Assert.Equal(boilerplate.data.enumeration.DataError.OK, await consumer.Update<Person?>(People[0], null, default));
        Assert.Null(Server.Person("65543"));
        // An update with no old value adds the new holder, stored under its card number 10.
        Assert.Equal(boilerplate.data.enumeration.DataError.OK, await consumer.Update<Person?>(null, Holder("p5", new Identifier<SmartCard>(new SmartCard(0, "10", "", ""))), default));
        Assert.Equal("p5 Ann", (string?)Server.Person("10")!["userName"]);
        // A holder without any card cannot be added and yields EmptyIdentifiers.
        Assert.Equal(boilerplate.data.enumeration.DataError.EmptyIdentifiers, await consumer.Update<Person?>(null, Holder("p6", null), default));
    }

    [Fact]
    public async Task Settings_move_the_driver_to_another_server()
    {
        var other = new FaceServer("admin", "admin");
        var port = await other.StartAsync(0);
        // Changing only the port reconnects the root to the second server with the same address
        // and credentials.
        await Driver.ApplySettings(Root, Settings(("port", port)), default);
        other.Present("FR-0001", "1");
        await Until(() => Raised("ACCESS_DENIED", Root).Length > 0);
        // The root unit's properties reflect the new port.
        Assert.Equal(port, (await Driver.GetElement(Root))!.Properties.Single(p => p.Id == "port").Value);
    }

    [Fact]
    public async Task A_second_root_without_events_leaves_the_first_receiving()
    {
        // The second root starts last and has no server; the first keeps its own events_receiver.
        await Driver.Activate("ixdalin-2", Provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>(),
            Settings(("address", "localhost"), ("port", 1), ("events_receiver", 0)), default);
        _ = Driver.PostInitialize("ixdalin-2").AsTask();
        await Until(() => States("ixdalin-2"), "DISCONNECTED");
        Server.Present("FR-0001", "1");
        // The first root still gets the server's events after the second one starts.
        await Until(() => Raised("ACCESS_DENIED", Root).Length > 0);
    }

    [Fact]
    public async Task A_wrong_password_raises_the_error_and_an_unreachable_server_disconnects()
    {
        await Driver.ApplySettings(Root, Settings(("password", "wrong")), default);
        // A refused login shows as an ERROR event on the root, followed by DISCONNECTED.
        await Until(() => Raised("ERROR", Root).Any(e => e.Description == "The server refused the login or password"));
        await Until(() => States(Root), "DISCONNECTED");
        // Restoring the password brings the root back to CONNECTED without a new Activate.
        await Driver.ApplySettings(Root, Settings(("password", "admin")), default);
        await Until(() => States(Root), "CONNECTED");

        // Bound without listening, the port refuses connections, and no other listener takes it meanwhile.
        using var closed = new System.Net.Sockets.Socket(System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
        closed.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0));
        var port = ((System.Net.IPEndPoint)closed.LocalEndPoint!).Port;
        await Driver.ApplySettings(Root, Settings(("port", port)), default);
        await Until(() => States(Root), "DISCONNECTED");
        // With the server unreachable, the download fails with HttpRequestException from the
        // driver's HTTP calls.
        await Assert.ThrowsAsync<HttpRequestException>(Download);
    }

    [Fact]
    public void Module_registers_nothing_without_its_settings_section()
    {
        var services = new ServiceCollection();
        new IxdalinDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        // Without the Enabled key the module adds no services.
        Assert.Empty(services);
    }
}

/// <summary>
/// The host's people and levels as the access manager hands them to the driver.
/// </summary>
internal class ListProvider<T>(List<T> items, Func<T, string> uid) : IDataProvider<T>
{
    /// <summary>
    /// Returns the first item whose uid matches, or default when none does.
    /// </summary>
    public ValueTask<T?> Get(string id, CancellationToken token) => ValueTask.FromResult(items.FirstOrDefault(i => uid(i) == id));
    public async IAsyncEnumerable<T?> GetAll([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // ToList takes a snapshot, so tests adding to the list during a download do not break the
        // loop. Task.Yield makes each step asynchronous.
        foreach (var item in items.ToList()) { await Task.Yield(); yield return item; }
    }
    public ValueTask<T?> Find(T probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T?[] probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> GetAllPaged(CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T?[] probe, CancellationToken token) => throw new NotSupportedException();
}
