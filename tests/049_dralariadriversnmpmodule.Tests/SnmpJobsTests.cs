/*
 * Starts the SNMP module the way the host does and drives it through IDeviceController against a
 * small UDP agent that the test runs on a loopback port. The agent answers from a shared
 * OID-to-value dictionary, and the tests both read and change that dictionary. Each test calls
 * start, which activates the root unit with the agent's port and community settings, before it
 * waits for bus events or downloads units. Messages from the data bus are collected in a queue,
 * and the wait helpers poll it. The last test builds the discovery service directly and points it
 * only at loopback.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace dralaria.driver.snmp.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against an SNMP agent the test
/// holds on 127.0.0.1.
/// </summary>
public class SnmpJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Cancelled on dispose. This stops the agent's receive loop, the bus reader task and any
    /// driver calls that were given this token.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Every message read from the bus is kept here, and none is removed. The waits scan the whole
    /// queue, so an event that arrived before a wait began still counts.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    /// <summary>
    /// Port 0 lets the OS choose a free loopback port. start passes it to the module as
    /// polling_port, and the discovery test uses it as PollingPort.
    /// </summary>
    private readonly UdpClient _agent = new(new IPEndPoint(IPAddress.Loopback, 0));
    /// <summary>
    /// The agent's data, shared by serve and the tests. The test adds or replaces entries to change
    /// what the agent returns, and a successful set from the module writes into it. download
    /// expects one variable unit for each entry here.
    /// </summary>
    private readonly ConcurrentDictionary<string, ISnmpData> _objects = new()
    {
        ["1.3.6.1.2.1.1.1.0"] = new OctetString("agent"),
        ["1.3.6.1.2.1.1.5.0"] = new OctetString("name1"),
        ["1.3.6.1.2.1.1.7.0"] = new Integer32(72),
    };
    /// <summary>
    /// The module is configured to listen for traps on this port, and the trap test sends to it.
    /// </summary>
    private readonly int _trapPort = freeUdpPort();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private const string Root = "snmp1";

    /// <summary>
    /// Binds a socket to an OS-chosen loopback port, reads the port number, and frees the port
    /// again when the socket is disposed on return.
    /// </summary>
    private static int freeUdpPort()
    {
        using var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        return ((IPEndPoint)udp.Client.LocalEndPoint!).Port;
    }

    /// <summary>
    /// Builds both the agent's responses and the test's trap from a version, a community and a PDU.
    /// </summary>
    private sealed class Message(VersionCode version, OctetString community, ISnmpPdu pdu) : SnmpMessage(version, community, pdu);

    /// <summary>Answers get, get-next, get-bulk and set with the "public" and "private" communities; sysServices is read-only.</summary>
    private async Task serve()
    {
        // next(id) returns the smallest stored key that sorts after id, with keys compared as
        // arrays of numbers by this comparer. It returns null when no key follows. Get-bulk walks
        // and EndOfMibView replies depend on this.
        var comparer = new api.impl.ComparerExtension<uint>();
        string? next(string id) => _objects.Keys.Where(k => comparer.Compare(oid(k), oid(id)) > 0).MinBy(oid, comparer);
        while (!_cts.IsCancellationRequested)
        {
            // Awaits with the cancellation token, so cancelling _cts in DisposeAsync ends the
            // loop.
            var packet = await _agent.ReceiveAsync(_cts.Token);
            var request = MessageFactory.Parse(packet.Buffer);
            var pdu = request.Pdu();
            if (pdu.Variables.Count == 0) continue; // a v3 discovery probe, left unanswered
            // Only the first variable binding is looked at, both for lookups and to decide whether
            // a set is refused.
            var id = pdu.Variables[0].Id.ToString();
            var bulk = new List<Variable>();
            // In a get-bulk PDU the error-index field holds max-repetitions, so this collects up
            // to that many keys that follow id. For other request types the field is 0 and the
            // list stays empty.
            for (var k = next(id); k != null && bulk.Count < pdu.ErrorIndex.ToInt32(); k = next(k))
                bulk.Add(new Variable(new ObjectIdentifier(k), _objects[k]));
            // Get returns the stored value. Get-bulk returns the collected keys, or EndOfMibView
            // on id when nothing follows it. A set on 1.3.6.1.2.1.1.7.0 is refused with
            // notWritable. Any other request gets its own variables echoed back with status 0.
            var (status, variables) = pdu.TypeCode switch
            {
                SnmpType.GetRequestPdu => (0, [new Variable(new ObjectIdentifier(id), _objects[id])]),
                SnmpType.GetBulkRequestPdu => (0, bulk.Count > 0 ? bulk : [new Variable(new ObjectIdentifier(id), new RawData(SnmpType.EndOfMibView, []))]),
                SnmpType.SetRequestPdu when id == "1.3.6.1.2.1.1.7.0" => ((int)ErrorCode.NotWritable, pdu.Variables),
                _ => (0, pdu.Variables)
            };
            // Only an accepted set changes the store, so the refused set in the error test leaves
            // 72 in place.
            if (pdu.TypeCode == SnmpType.SetRequestPdu && status == 0) _objects[id] = pdu.Variables[0].Data;
            // The response keeps the request's version, community and request id. A non-zero
            // status points its error index at the first variable.
            var bytes = new Message(request.Version, request.Community, new Pdu(SnmpType.ResponsePdu, pdu.RequestId.ToInt32(), status,
                status == 0 ? 0 : 1, variables)).ToBytes();
            await _agent.SendAsync(bytes, bytes.Length, packet.RemoteEndPoint);
        }
    }

    private sealed class LoopbackAddresses : dralaria.lib.driver.service.IAddressDiscovery
    {
        public async IAsyncEnumerable<IPAddress> GetAvailableAddresses([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
        {
            // The yield makes the enumeration return asynchronously before its single address is
            // produced.
            await Task.Yield();
            yield return IPAddress.Loopback;
        }
    }

    /// <summary>
    /// Splits a dotted OID into its numeric parts, for example "1.3.6.1.2.1.1.5.0" into nine
    /// numbers, so the comparer can order keys by number rather than as text.
    /// </summary>
    private static uint[] oid(string text) => text.Split('.').Select(uint.Parse).ToArray();

    public Task InitializeAsync()
    {
        // Points the module's data path at a new temporary directory for each test instance.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // The agent loop runs in the background and is not awaited. It ends when _cts is
        // cancelled.
        _ = serve();
        // The lib driver ships no resource file yet; its localizer needs one to exist.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        // TrapPort sends the module's trap listener to the free port chosen above.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.snmp:TrapPort"] = _trapPort.ToString(),
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // Services are registered in order: core services, then the lib driver, then the SNMP
        // module, before the provider is built.
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new SnmpDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        // The context UID is set before the controller is looked up by its owner type.
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_SNMP_AGENT");
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        // The driver is disposed first, then the token is cancelled, and only after that are the
        // agent socket and the provider released.
        _driver.Dispose();
        _cts.Cancel();
        _agent.Dispose();
        await _provider.DisposeAsync();
    }

    private async Task start()
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Runs in the background for the whole test and copies every bus message into _messages
        // until _cts is cancelled.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>();
        settings.Set("ip_address", "127.0.0.1");
        // The module polls the test's own agent through this port. Version 1 goes with the public
        // and private communities, which the agent does not check.
        settings.Set("polling_port", ((IPEndPoint)_agent.Client.LocalEndPoint!).Port);
        settings.Set("version", 1);
        var v1v2 = new IxrarenSettings<object>();
        v1v2.Set("public_community", "public");
        v1v2.Set("private_community", "private");
        settings.Set("snmp_v1v2_settings", v1v2);
        settings.Set("snmp_v3_settings", new IxrarenSettings<object>());
        var download = new IxrarenSettings<object>();
        // The configuration walk starts from this seed. Every key in _objects lies under it.
        download.Set("seed", "1.3.6.1.2.1");
        settings.Set("download_config_settings", download);
        await _driver.Activate(Root, bus, settings, _cts.Token);
        // PostInitialize is started but not awaited. The tests wait for its effects through bus
        // events.
        _ = _driver.PostInitialize(Root).AsTask();
    }

    private async Task<IEvent> waitEvent(string id, string uid, Func<IEvent, bool>? where = null)
    {
        // Checks every 100 ms, up to 600 times, which is about a minute, for a matching event
        // before throwing TimeoutException with the event id.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && e.Uid == uid && (where is null || where(e))) is { } e)
                return e;
        throw new TimeoutException(id);
    }

    private async Task<string> download(string oid)
    {
        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        // Every entry in _objects, including any the test has added, must come back as an
        // AX_SNMP_VARIABLE unit.
        Assert.Equal(_objects.Count, units.Count(u => u.Item2.InternalType == "AX_SNMP_VARIABLE"));
        // Runs PostInitialize again after the download, then returns the uid of the element whose
        // oid setting matches the argument.
        _ = _driver.PostInitialize(Root).AsTask();
        return (await _driver.GetElement(u => u.Settings.Get("oid", "") == oid))!.Uid;
    }

    [Fact]
    public async Task Jobs_run_against_an_agent()
    {
        await start();
        await waitEvent("CONNECTED", Root);
        var name = await download("1.3.6.1.2.1.1.5.0");

        // Actions: the set reaches the agent, the get reads it back.
        var set = await _driver.PerformAction(new IxrarenAction(name, "SET_VALUE", new IxrarenSettings<object>(new Dictionary<string, object?> { ["OID_VALUE"] = "name2" })), _cts.Token);
        Assert.Equal("SYS_INFO", set.Id);
        Assert.Equal("name2", _objects["1.3.6.1.2.1.1.5.0"].ToString());
        var get = (IEvent)await _driver.PerformAction(new IxrarenAction(name, "GET_VALUE", new IxrarenSettings<object>()), _cts.Token);
        Assert.EndsWith(": name2", get.Description);

        // Settings: a polling interval makes a change on the agent reach the stream.
        var polling = new IxrarenSettings<object>();
        polling.Set("polling_interval", 1.0);
        await _driver.ApplySettings(name, polling, _cts.Token);
        // Each pass gives the agent a different value (name3, name4 and so on) until the module
        // reports VALUE_CHANGED for the unit, so a poll that came before the change does not make
        // the test fail.
        for (var i = 0; i < 600 && !_messages.OfType<IEvent>().Any(e => e.Uid == name && e.Id == "VALUE_CHANGED"); i++, await Task.Delay(100))
            _objects["1.3.6.1.2.1.1.5.0"] = new OctetString($"name{i + 3}");
        await waitEvent("VALUE_CHANGED", name);

        // A v2c trap from the agent reaches the stream on its variable's unit, past sysUpTime.0 and snmpTrapOID.0 that no unit holds.
        var trap = new Message(VersionCode.V2, new OctetString("public"), new Pdu(SnmpType.TrapV2Pdu, 1, 0, 0,
            [new Variable(new ObjectIdentifier("1.3.6.1.2.1.1.3.0"), new TimeTicks(5)),
                new Variable(new ObjectIdentifier("1.3.6.1.6.3.1.1.4.1.0"), new ObjectIdentifier("1.3.6.1.2.1.1.5.0")),
                new Variable(new ObjectIdentifier("1.3.6.1.2.1.1.5.0"), new OctetString("trapped"))])).ToBytes();
        // The trap is sent again every 100 ms until an event naming its value appears, because a
        // UDP datagram sent before the module listens on the trap port is dropped.
        for (var i = 0; i < 600 && !_messages.OfType<IEvent>().Any(e => e.Uid == name && e.Description.Contains("trapped")); i++, await Task.Delay(100))
            await _agent.SendAsync(trap, trap.Length, new IPEndPoint(IPAddress.Loopback, _trapPort));
        await waitEvent("SYS_INFO", name, e => e.Description.Contains("trapped"));
        Assert.Contains(await _driver.GetCurrentStates(name), s => s.Id == "OBTAINED");
    }

    [Fact]
    public async Task A_download_resumes_after_the_last_variable_under_the_seed()
    {
        // Added before start, so the first download must return four variables. This key shares
        // the text of the later seed 1.3.6.1.2.1.1.1 but sits under 1.3.6.1.2.1.1.10.
        _objects["1.3.6.1.2.1.1.10.0"] = new Integer32(1);
        await start();
        await download("1.3.6.1.2.1.1.1.0");
        // 1.3.6.1.2.1.1.10.0 holds the seed's text but lies outside its subtree: the walk resumes after 1.3.6.1.2.1.1.1.0.
        var seed = new IxrarenSettings<object>();
        seed.Set("seed", "1.3.6.1.2.1.1.1");
        var settings = new IxrarenSettings<object>();
        settings.Set("download_config_settings", seed);
        await _driver.ApplySettings(Root, settings, _cts.Token);
        // This new key is the one that follows 1.3.6.1.2.1.1.1.0 under the new seed. The
        // download's count check now expects five variables.
        _objects["1.3.6.1.2.1.1.1.1"] = new OctetString("added");
        await download("1.3.6.1.2.1.1.1.1");
    }

    [Fact]
    public async Task An_agent_error_gives_an_error_event()
    {
        await start();
        var services = await download("1.3.6.1.2.1.1.7.0");
        // The agent answers notWritable: the action gives the PDU error's text.
        var result = (IEvent)await _driver.PerformAction(new IxrarenAction(services, "SET_VALUE",
            new IxrarenSettings<object>(new Dictionary<string, object?> { ["OID_VALUE"] = "1" })), _cts.Token);
        Assert.Equal("ERROR", result.Id);
        Assert.Equal("Not writable", result.Description);
        Assert.Equal("72", _objects["1.3.6.1.2.1.1.7.0"].ToString());
    }

    [Fact]
    public async Task Discovery_finds_the_agent_on_each_call()
    {
        // Only the polling port and a two-second discovery timeout are set. Other SnmpOptions
        // values stay at their defaults.
        var options = Microsoft.Extensions.Options.Options.Create(new api.models.SnmpOptions
            { PollingPort = ((IPEndPoint)_agent.Client.LocalEndPoint!).Port, DiscoveryTimeout = TimeSpan.FromSeconds(2) });
        var discovery = new services.SnmpDiscovery(_provider.GetRequiredService<Microsoft.Extensions.Logging.ILogger<services.SnmpDiscovery>>(),
            options, _provider.GetRequiredService<IFactory>(), new LoopbackAddresses(), _provider.GetServices<IUnitFactory>());
        // The agent answers the v1 and v2c probes; a second call on the same instance finds it again.
        for (var call = 0; call < 2; call++)
        {
            var units = new List<dralaria.primitives.dto.meta.Unit>();
            // The whole enumeration is read. Each found unit must carry an ip_address property of
            // 127.0.0.1.
            await foreach (var unit in discovery.Discovery(_cts.Token)) units.Add(unit);
            Assert.NotEmpty(units);
            Assert.All(units, u => Assert.Contains(u.Properties, p => p.Id == "ip_address" && "127.0.0.1".Equals(p.Value?.ToString())));
        }
    }
}
