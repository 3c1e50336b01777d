/*
 * Runs the Strazh driver module end to end against a local HTTPS controller server. ModuleTests
 * builds the service container the host builds, activates the driver for the root unit and waits
 * for CONNECTED before each test, then disposes the driver, the container and the server
 * afterwards. A background reader copies every message the driver writes to its data bus into the
 * Bus queue, so tests poll Bus and the driver's current states through the Until helpers. Download
 * is the shared setup that pulls the controller's units and maps controller uuids to driver uids.
 * The tests then raise events on the server, perform actions, upload people and levels through
 * ListProvider, and break and restore the connection. The assembly attribute runs tests one at a
 * time, which matters because InitializeAsync sets a process-wide environment variable.
 */
using System.Collections.Concurrent;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.rubezh_strazh_driver.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dralaria.driver.rubezh_strazh.tests;

/// <summary>
/// The module joined as the host joins it and activated against the controller stand-in on
/// 127.0.0.1, whose certificate the test trusts.
/// </summary>
public abstract class ModuleTests : IAsyncLifetime
{
    /// <summary>
    /// Uid under which the root unit is activated; root actions, states and events are addressed to
    /// it.
    /// </summary>
    protected const string Root = "strazh-1";
    /// <summary>
    /// The credentials here must match the login and password passed to Activate, and the mistakes
    /// test swaps in a wrong password to get a 401.
    /// </summary>
    protected readonly StrazhController Server = new("admin", "password1");
    /// <summary>
    /// Filled by the reader task started in InitializeAsync while tests enumerate it on another
    /// thread; ConcurrentQueue enumerates a snapshot, so Raised never sees a half-written queue.
    /// </summary>
    protected readonly ConcurrentQueue<IIxrarenModel> Bus = new();
    /// <summary>
    /// These lists are handed by reference to the ListProviders, so people and levels a test adds
    /// later are seen by the driver's next upload or lookup.
    /// </summary>
    protected readonly List<Person> People = [];
    protected readonly List<Level> Levels = [];
    protected ServiceProvider Provider = null!;
    protected IDriverContext Context = null!;
    protected IDeviceController Driver = null!;
    protected int Port;

    public virtual async Task InitializeAsync()
    {
        // StartAsync(0) returns the port the server listens on, and that port goes into the root's
        // host setting.
        Port = await Server.StartAsync(0);
        // Each initialisation points NGP_IXRAREN_DATA_PATH at a new empty temporary directory;
        // because the variable is process-wide, parallel tests would overwrite each other's value.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // Enabling the module's section is required: the last test shows that without it
        // RubezhStrazhDI registers nothing.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.rubezh_strazh:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // AutoMapper profiles are taken from the module's assembly, so this has to run alongside
        // the module registration below.
        services.ConfigureCoreDralariaServices(config).AddAutoMapper(_ => { }, typeof(RubezhStrazhDI).Assembly);
        new LibDriverDi().ConfigureServices(services, config);
        new RubezhStrazhDI().ConfigureServices(services, config);
        // Every HTTP client the module creates accepts a server certificate only if its thumbprint
        // equals the test server's; a null certificate gives a null thumbprint and is refused.
        services.ConfigureHttpClientDefaults(b => b.ConfigurePrimaryHttpMessageHandler(() => new HttpClientHandler
        {
            ServerCertificateCustomValidationCallback = (_, certificate, _, _) => certificate?.Thumbprint == Server.Certificate.Thumbprint
        }));
        // Each provider finds items by Uid; timezones get an empty list, and only Timezone.Always
        // is used below.
        services.AddSingleton<IDataProvider<Person>>(new ListProvider<Person>(People, p => p.Uid));
        services.AddSingleton<IDataProvider<Level>>(new ListProvider<Level>(Levels, l => l.Uid));
        services.AddSingleton<IDataProvider<Timezone>>(new ListProvider<Timezone>([], t => t.Uid));
        Provider = services.BuildServiceProvider();
        Context = Provider.GetRequiredService<IDriverContext>();
        Context.SetContextUID("test");
        // The driver is looked up by its owner type; the later dereferences assume the lookup
        // succeeds.
        Driver = Context.GetDeviceControllerByOwner("AX_RUBEZH_STRAZH");
        var dataBus = Provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // The reader is neither awaited nor cancelled by a token; it keeps copying bus messages
        // into Bus for the rest of the test.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) Bus.Enqueue(m); });
        await Driver.Activate(Root, dataBus, Settings(("host", $"127.0.0.1:{Port}"), ("login", "admin"), ("password", "password1")), default);
        // PostInitialize is started without being awaited; readiness is judged instead by the
        // CONNECTED state awaited on the next line.
        _ = Driver.PostInitialize(Root).AsTask();
        await Until(() => States(Root), "CONNECTED");
    }

    public async Task DisposeAsync()
    {
        // The driver is disposed before the container that created its services, and the server is
        // stopped last.
        Driver.Dispose();
        await Provider.DisposeAsync();
        await Server.StopAsync();
    }

    /// <summary>
    /// ToDictionary throws ArgumentException if the same key is passed twice.
    /// </summary>
    protected static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    protected async Task<string[]> States(string uid) => (await Driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// The driver polls the controller every five seconds, so a condition gets a minute.
    /// </summary>
    protected static async Task Until(Func<Task<string[]>> states, string state)
    {
        // The loop ends early once the state appears; the closing Assert checks again so that a
        // timeout fails with the missing state in its message.
        for (var i = 0; i < 600 && !(await states()).Contains(state); i++)
            await Task.Delay(100);
        Assert.Contains(state, await states());
    }

    protected static async Task Until(Func<bool> done)
    {
        for (var i = 0; i < 600 && !done(); i++)
            await Task.Delay(100);
        Assert.True(done());
    }

    /// <summary>
    /// Matches on both event id and unit uid over everything received since the test started, so an
    /// earlier matching event also counts.
    /// </summary>
    protected IEvent[] Raised(string id, string uid) => Bus.OfType<IEvent>().Where(e => e.Id == id && e.Uid == uid).ToArray();

    protected Task<IMessage> Act(string uid, string action, params (string Key, object Value)[] values) =>
        Driver.PerformAction(new IxrarenAction(uid, action, Settings(values)), default);

    /// <summary>
    /// Downloads the controller's devices and access points, starts the driver again as the host does
    /// after a download, and returns the units' uids by their controller uuid.
    /// </summary>
    protected async Task<Dictionary<string, string>> Download()
    {
        // Materialising the whole download finishes it before post-initialisation is started again
        // on the next line.
        var units = await Driver.DownloadConfiguration(Root, default).ToListAsync();
        _ = Driver.PostInitialize(Root).AsTask();
        var found = new Dictionary<string, string>();
        // The root's own entry is skipped, so the result holds only devices and access points.
        foreach (var (_, unit) in units.Where(u => u.Item2.InternalType != "AX_RUBEZH_STRAZH"))
        {
            // Single throws if a unit has no uuid property or has more than one.
            var uuid = unit.Properties.Single(p => p.Id == "uuid").Value.ToString();
            // Finds the driver's element whose uuid setting equals the controller's uuid; the
            // null-forgiving operator assumes each downloaded unit can be found.
            found[uuid] = (await Driver.GetElement(u => u.Settings.Get("uuid", "") == uuid))!.Uid;
        }
        // Waiting for access point 1 to read NORMAL means the poll after the download has run
        // before a test starts.
        await Until(() => States(found[Server.PointUuid(1)]), "NORMAL");
        return found;
    }
}

/// <summary>
/// Each job through the controller as the host calls it.
/// </summary>
public class StrazhJobsTests : ModuleTests
{
    [Fact]
    public async Task Host_lists_the_unit_types_and_downloads_devices_and_access_points()
    {
        // Order() sorts the types, so the comparison does not depend on the order the driver
        // returns its factories in.
        Assert.Equal(["AX_RUBEZH_STRAZH_AP", "AX_RUBEZH_STRAZH_DEVICE"], (await Driver.GetElementFactories(Root)).Select(u => u.InternalType).Order());
        Assert.Contains("host", (await Driver.GetElement(Root))!.Properties.Select(p => p.Id));
        var units = await Download();
        // Four units remain after Download drops the root entry; the next two lines check one
        // device and one access point by their controller uuids.
        Assert.Equal(4, units.Count);
        Assert.Equal("AX_RUBEZH_STRAZH_DEVICE", (await Driver.GetElement(units[Server.DeviceUuid(2)]))!.InternalType);
        Assert.Equal("AX_RUBEZH_STRAZH_AP", (await Driver.GetElement(units[Server.PointUuid(2)]))!.InternalType);
    }

    [Fact]
    public async Task Events_and_states_reach_the_module_stream()
    {
        var units = await Download();
        var (door, device, turnstileDevice) = (units[Server.PointUuid(1)], units[Server.DeviceUuid(1)], units[Server.DeviceUuid(2)]);
        // Each server change is followed by waiting for its effect: an ALERT event and state on
        // device 1, a TAMPER state on device 2, and an unknown-card refusal on access point 1.
        Server.SetInput(1, "1", "1");
        await Until(() => Raised("ALERT", device).Length > 0);
        await Until(() => States(device), "ALERT");
        Server.SetFault(2, "tamper", true);
        await Until(() => States(turnstileDevice), "TAMPER");
        Server.Present(1, "777", "a");
        await Until(() => Raised("FORBIDDEN_UNKNOWN_CARD", door).Length > 0);
    }

    [Fact]
    public async Task Actions_are_performed_and_read_back()
    {
        var units = await Download();
        var (door, turnstile, device) = (units[Server.PointUuid(1)], units[Server.PointUuid(2)], units[Server.DeviceUuid(1)]);
        // SYNC_TIME answers with a SYS_INFO event, and afterwards the server's Ntp flag reads
        // false.
        Assert.Equal("SYS_INFO", ((IEvent)await Act(Root, "SYNC_TIME")).Id);
        Assert.False(Server.Ntp);

        // While the door is BLOCKED, an access request is refused with
        // FORBIDDEN_ACCESS_POINT_BLOCKED; the NORMAL action then sets the server's mode for point
        // 1 back to NORMAL.
        await Act(door, "BLOCKED");
        Assert.Contains("BLOCKED", await States(door));
        await Act(door, "REQUEST_ACCESS_A");
        await Until(() => Raised("FORBIDDEN_ACCESS_POINT_BLOCKED", door).Length > 0);
        await Act(door, "NORMAL");
        Assert.Equal("NORMAL", Server.Mode(1));

        // The turnstile asks the operator: the request's event carries the uuid to confirm.
        await Act(turnstile, "REQUEST_ACCESS_B");
        await Until(() => Raised("REQUEST_ACCESS_REQUEST", turnstile).Length > 0);
        await Act(turnstile, "ALLOW_ACCESS", ("uuid", Raised("REQUEST_ACCESS_REQUEST", turnstile)[0].Settings.Get("uuid", "")));
        await Until(() => Raised("EXECUTED_REMOTE_BUTTON_PRESSED", turnstile).Length > 0);
        // A DENY_ACCESS whose uuid matches no pending request throws a CoreException rather than
        // answering with an event.
        await Assert.ThrowsAsync<CoreException>(() => Act(turnstile, "DENY_ACCESS", ("uuid", "no-such-request")));

        Server.SetInput(1, "2", "0");
        await Until(() => States(device), "WARN");
        // RESET_ALL_WARNS on the root clears the WARN state of device 1, which was raised by its
        // input.
        await Act(Root, "RESET_ALL_WARNS");
        Assert.DoesNotContain("WARN", await States(device));
        // RESET_ALERT on a device that has no alert gives NotApplicable, while BLOCKED, an
        // access-point action, gives NotSupported on a device.
        var none = await Assert.ThrowsAsync<CoreException>(() => Act(device, "RESET_ALERT"));
        Assert.Equal(CoreError.NotApplicable, none.ExceptionName);
        Assert.Equal(CoreError.NotSupported, (await Assert.ThrowsAsync<CoreException>(() => Act(device, "BLOCKED"))).ExceptionName);
    }

    [Fact]
    public async Task People_upload_fills_the_controller_and_their_cards_pass()
    {
        var units = await Download();
        var (door, turnstile) = (units[Server.PointUuid(1)], units[Server.PointUuid(2)]);
        // The level grants the door only, not the turnstile.
        Levels.Add(new Level("door", 1, "Door", [new AccessPoint(door, "", Timezone.Always, new Dictionary<string, object>())], new Dictionary<string, object>()));
        // The card is presented below as (18 << 16) | 4660 = 1179648 + 4660 = 1184308.
        var ann = Holder("6b1a0000-0000-4000-8000-000000000001", new Identifier<Wiegand>(new Wiegand(18, 4660, 26)), Levels[0]);
        People.AddRange([ann, Holder("6b1a0000-0000-4000-8000-000000000002", null, Level.Nowhere)]);
        // The consumer comes from the data processor whose AsmName matches the driver's.
        var consumer = Context.GetService<IEnumerable<IFactoryDataProcessor>>().Single(f => f.AsmName == Driver.AsmName).CreateConsumer(Root);
        // Upload reports progress; only its last report has to be done.
        Assert.True((await consumer.Upload(default).ToListAsync()).Last().IsDone);
        // The software user and Ann; the person without access stays out. The cards take the default
        // privilege, below the turnstile's.
        Assert.Equal(2, Server.Count("staff"));
        Assert.Equal(3, Server.Count("access_profiles"));

        // Side a of the door logs ACCESS_IN with Ann's uid, side b logs ACCESS_OUT1, and the
        // turnstile refuses the same card for low privilege.
        Server.Present(1, ((18 << 16) | 4660).ToString(), "a");
        await Until(() => Raised("ACCESS_IN", door).Any(e => e.Settings.Get("person_uid", "") == ann.Uid));
        Server.Present(1, ((18 << 16) | 4660).ToString(), "b");
        await Until(() => Raised("ACCESS_OUT1", door).Length > 0);
        Server.Present(2, ((18 << 16) | 4660).ToString(), "a");
        await Until(() => Raised("FORBIDDEN_LOW_CARD_PRIVILEGE", turnstile).Length > 0);

        // Updating Ann to null deletes her, so the staff count drops to 1 and her card becomes
        // unknown to the controller.
        Assert.Equal(boilerplate.data.enumeration.DataError.NONE, await consumer.Update<Person?>(ann, null, default));
        Assert.Equal(1, Server.Count("staff"));
        Server.Present(1, ((18 << 16) | 4660).ToString(), "a");
        await Until(() => Raised("FORBIDDEN_NO_CARD_USER", door).Length > 0);

        // The person without access is given a level and so is written to the controller.
        Assert.Equal(boilerplate.data.enumeration.DataError.NONE, await consumer.Update<Person?>(People[1], People[1] with { AccessData = new AccessData([Levels[0]], []) }, default));
        Assert.Equal(2, Server.Count("staff"));

        // A level under a braced uid is posted, given to its holders and deleted under the plain uid.
        var hall = new Level("{HALL}", 2, "Hall", [new AccessPoint(door, "", Timezone.Always, new Dictionary<string, object>())], new Dictionary<string, object>());
        // The level is added first so that the new holder's level exists when the holder is
        // written; card 18/4661 is presented as 1179648 + 4661 = 1184309.
        await consumer.Update<Level?>(null, hall, default);
        await consumer.Update<Person?>(null, Holder("6b1a0000-0000-4000-8000-000000000003", new Identifier<Wiegand>(new Wiegand(18, 4661, 26)), hall), default);
        Server.Present(1, ((18 << 16) | 4661).ToString(), "a");
        await Until(() => Raised("EXECUTED_ACCESS_PROFILE", door).Length > 0);
        Assert.Equal(boilerplate.data.enumeration.DataError.NONE, await consumer.Update<Level?>(hall, null, default));
        // After the braced level is deleted, the profile count is back to the three from the
        // upload.
        Assert.Equal(3, Server.Count("access_profiles"));
    }

    [Fact]
    public async Task Mistakes_raise_their_error_and_missed_events_follow_the_reconnection()
    {
        var door = (await Download())[Server.PointUuid(1)];
        // With a wrong password the controller answers 401, which appears in the root's
        // DISCONNECTED event, and root actions then throw.
        await Driver.ApplySettings(Root, Settings(("password", "wrong")), default);
        await Until(() => Raised("DISCONNECTED", Root).Any(e => e.Description.Contains("401")));
        await Until(() => States(Root), "DISCONNECTED");
        await Assert.ThrowsAsync<CoreException>(() => Act(Root, "SYNC_TIME"));

        // What the controller logged meanwhile comes once the driver is back.
        Server.Present(1, "555", "a");
        await Driver.ApplySettings(Root, Settings(("password", "password1")), default);
        await Until(() => Raised("FORBIDDEN_UNKNOWN_CARD", door).Length > 0);

        // Bound without listening, the port refuses connections, and no other listener takes it meanwhile.
        using var closed = new System.Net.Sockets.Socket(System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
        closed.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0));
        // The OS-assigned port of the bound socket is read back for the host setting.
        var port = ((System.Net.IPEndPoint)closed.LocalEndPoint!).Port;
        await Driver.ApplySettings(Root, Settings(("host", $"127.0.0.1:{port}")), default);
        await Until(() => States(Root), "DISCONNECTED");
        // With the host unreachable, Download lets the HttpRequestException from the configuration
        // download propagate.
        await Assert.ThrowsAsync<HttpRequestException>(Download);
    }

    [Fact]
    public void Module_registers_nothing_without_its_settings_section()
    {
        // No configuration at all means the module's Enabled section is absent.
        var services = new ServiceCollection();
        new RubezhStrazhDI().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }

    /// <summary>
    /// The second Bio field is the last four characters of the uid; a null card gives an empty
    /// identifier list.
    /// </summary>
    private static Person Holder(string uid, IIdentifier? card, params Level[] levels) => new Person() with
    {
        Uid = uid,
        Bio = new Bio("Ann", uid[^4..], ""),
        Properties = new Properties(false, false, false, null, null),
        AccessData = new AccessData(levels, card is null ? [] : [card])
    };
}

/// <summary>
/// The host's people and levels as the access manager hands them to the driver, in one page.
/// </summary>
internal class ListProvider<T>(List<T> items, Func<T, string> uid) : IDataProvider<T>
{
    /// <summary>
    /// Returns the first item with a matching uid, or default when none matches.
    /// </summary>
    public ValueTask<T?> Get(string id, CancellationToken token) => ValueTask.FromResult(items.FirstOrDefault(i => uid(i) == id));
    /// <summary>
    /// Only Get and GetAllPaged are served; every other lookup throws NotSupportedException.
    /// </summary>
    public IAsyncEnumerable<T?> GetAll(CancellationToken token) => throw new NotSupportedException();
    public ValueTask<T?> Find(T probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T?[] probe, CancellationToken token) => throw new NotSupportedException();
    public async IAsyncEnumerable<PagedResponse<T?>> GetAllPaged([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // Yielding once makes the enumeration complete asynchronously instead of running
        // synchronously inside the first MoveNextAsync.
        await Task.Yield();
        // Everything goes out in one page whose token counts every item; ToList copies the list as
        // it stands when the page is read.
        yield return new PagedResponse<T?>(new PageToken(items.Count, 0, items.Count), items.ToList()!);
    }
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T?[] probe, CancellationToken token) => throw new NotSupportedException();
}
