/*
 * Drives the driver end to end against a Controller that answers on its own port and posts event
 * notifications to _eventPort, where the driver listens. InitializeAsync builds the host's
 * container, activates the root with address and port, and copies every bus message into
 * _messages. The job test then walks through connection, download, events, state changes, a
 * refused command, losing the controller and changed settings, in that order, each step using what
 * the previous one left. until polls for about a minute; states waits for an exact state set and
 * raised waits for a published event. Further tests cover registration without configuration,
 * topic parsing and notification mapping.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using AutoMapper;
using dralaria.driver.integral.module.services;
using dralaria.driver.integral.module.utils;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using IntegralController;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.integral.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the controller stand-in on
/// 127.0.0.1, which posts its notifications to the event server the driver opens.
/// </summary>
public sealed class IntegralJobsTests : IAsyncLifetime
{
    private const string Root = "integral1";
    private readonly CancellationTokenSource _cts = new();
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    /// <summary>
    /// Picked before the Controller is built, because the controller and the driver's configuration
    /// must use the same event port.
    /// </summary>
    private readonly int _eventPort = freePort();
    private Controller _controller = null!;
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;

    /// <summary>
    /// Lets the system assign a free loopback port, then releases it at once; the port is only
    /// known to be free when it is read, and nothing holds it afterwards.
    /// </summary>
    private static int freePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public async Task InitializeAsync()
    {
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // Makes sure the driver library's resource file exists in the output directory, writing an
        // empty root element when it is absent.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        // Port 0 lets the controller choose its own command port, which is read back through
        // _controller.Port.
        _controller = new Controller(0, _eventPort);
        await _controller.Start();
        // Three of the ten device classes are named: the others stay out of the configuration.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.integral:EventPort"] = _eventPort.ToString(),
            ["dralaria.driver.integral:ClassDevices:ACCESS_CONTROL_SENSOR"] = "1",
            ["dralaria.driver.integral:ClassDevices:FIRE_ALARM_SENSOR"] = "2",
            ["dralaria.driver.integral:ClassDevices:VIDEO_SURVEILLANCE_SENSOR"] = "9",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config)
            .AddSingleton<ILoggerProvider>(NullLoggerProvider.Instance);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new IntegralDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // The controller is looked up by the root's owner type.
        _driver = context.GetDeviceControllerByOwner("INTEGRAL_CONTROLLER")!;

        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        // Only address and port are set here; the connection itself starts with PostInitialize
        // inside the test.
        var settings = new IxrarenSettings<object>();
        settings.Set("address", "127.0.0.1");
        settings.Set("port", _controller.Port);
        await _driver.Activate(Root, bus, settings, _cts.Token);
    }

    public async Task DisposeAsync()
    {
        // The driver is disposed before the controller stops and the container is released.
        _driver.Dispose();
        _cts.Cancel();
        await _controller.Stop();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// Calls probe every 100 ms, up to 600 times, and returns its first non-null result; T is a
    /// class so that null can mean not yet, and TimeoutException follows after about a minute.
    /// </summary>
    private static async Task<T> until<T>(Func<Task<T?>> probe) where T : class
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (await probe() is { } value) return value;
        throw new TimeoutException();
    }

    /// <summary>
    /// Compares the sorted state ids with expected for exact equality, so callers must pass
    /// expected already sorted, and any extra state keeps the wait going.
    /// </summary>
    private Task<string[]> states(string uid, params string[] expected) => until(async () =>
    {
        var now = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).Order().ToArray();
        return now.SequenceEqual(expected) ? now : null;
    });

    /// <summary>
    /// Returns the first matching IEvent in the queue, including one published before the call.
    /// </summary>
    private Task<IEvent> raised(string uid, string id) =>
        until(async () => _messages.OfType<IEvent>().FirstOrDefault(e => e.Uid == uid && e.Id == id));

    [Fact]
    public async Task Jobs_run_against_the_controller_stand_in()
    {
        // The device connects once created; its download enables the session's states and lists the devices.
        _ = _driver.PostInitialize(Root).AsTask();
        await states(Root, "CONNECTED");
        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        // Keys the children by their address property. Single throws if a unit lacks that property
        // or has it twice, and ToDictionary throws if two units share an address.
        var children = units.Select(u => u.Item2).Where(u => u.Uid != Root).ToDictionary(u => (string)u.Properties.Single(p => p.Id == "address").Value!);
        // Only devices of the three classes configured in InitializeAsync are downloaded, one of
        // each.
        Assert.Equal(["10.74.0.1", "10.74.0.2", "10.74.0.9"], children.Keys.Order());
        var fire = children["10.74.0.2"].Uid;
        // The device gets the class name that the configuration assigns.
        Assert.Equal("FIRE_ALARM_SENSOR", children["10.74.0.2"].InternalType);
        await states(fire, "ONLINE");

        // Events: a notification of a known device is raised on it under its event id, one of another
        // device on the root as EVENT_UNI.
        await until(async () => await _controller.Notify("FireAlarm/EventFire", new() { ["ip"] = "10.74.0.2", ["zone"] = "3" }));
        // The topic becomes EVENT04 on the matching device, and the zone item is kept in the
        // event's settings.
        Assert.Equal("3", (await raised(fire, "EVENT04")).Settings.Get<object>("zone"));
        // This address matches no downloaded device, so the event goes to the root as EVENT_UNI.
        await _controller.Notify("Introscopy/EventLimitExceeded", new() { ["ip"] = "10.74.0.4", ["result"] = "knife" });
        Assert.Equal("knife", (await raised(Root, "EVENT_UNI")).Settings.Get<object>("result"));
        await _controller.Notify("VideoSurveillance/EventMotionDetectorTrigger", new() { ["ip"] = "10.74.0.9", ["priority"] = "2" });
        // priority arrives as the number 2, not the posted string, while zone and result stay
        // strings.
        Assert.Equal(2, (await raised(children["10.74.0.9"].Uid, "EVENT11")).Settings.Get<object>("priority"));

        // States: a device state notification turns the device offline; the poll brings it back.
        await _controller.SetOnline("10.74.0.2", false);
        await raised(fire, "DISCONNECTED");
        await states(fire, "OFFLINE");
        // Setting Active directly sends no notification, so ONLINE can only come from the driver's
        // poll.
        _controller.Devices.Single(d => d.Ip == "10.74.0.2").Active = true;
        await states(fire, "ONLINE");

        // The controller takes no commands.
        await Assert.ThrowsAsync<NotSupportedException>(() => _driver.PerformAction(new IxrarenAction(fire, "ANY", null!), _cts.Token));

        // A controller that goes away disconnects the device with the reason, and the download fails.
        await _controller.Stop();
        await states(Root, "DISCONNECTED");
        // The ERROR event's description carries the connection error text, which contains
        // "refused" once nothing listens on the port.
        Assert.Contains("refused", (await raised(Root, "ERROR")).Description);
        await Assert.ThrowsAnyAsync<Exception>(async () => { await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { } });

        // Settings: a new port connects the device anew, and the poll brings its devices back.
        _controller = new Controller(0, _eventPort);
        await _controller.Start();
        // Only port is passed; the address set at activation stays in effect, as the reconnection
        // to loopback shows.
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["port"] = _controller.Port }), _cts.Token);
        await states(Root, "CONNECTED");
        await states(fire, "ONLINE");
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        // An empty configuration has no dralaria.driver.integral section, and the collection stays
        // empty.
        new IntegralDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }

    [Theory]
    [InlineData("tns1:Integral/FireAlarm/EventAlarm", IntegralEventType.FireAlarm, 0)]
    [InlineData("tns1:Integral/FireAlarm/EventFault", IntegralEventType.FireAlarm, 1)]
    [InlineData("tns1:Integral/FireAlarm/EventFire", IntegralEventType.FireAlarm, 2)]
    [InlineData("tns1:Integral/AccessControl/EventAccident", IntegralEventType.AccessControl, 0)]
    [InlineData("tns1:Integral/AccessControl/EventFault", IntegralEventType.AccessControl, 1)]
    [InlineData("tns1:Integral/VideoSurveillance/EventChannelDisconnect", IntegralEventType.VideoSurveilance, 2)]
    [InlineData("tns1:Integral/VideoSurveillance/EventUnknown", IntegralEventType.VideoSurveilance, -1)]
    [InlineData("FireAlarm/EventFire", IntegralEventType.Unknown, -1)]
    [InlineData("tns1:Integral/Elevator/EventStop", IntegralEventType.Unknown, -1)]
    public void A_topic_gives_its_category_and_event(string topic, IntegralEventType type, int id)
    {
        // Convert reads the category from the segment after "tns1:Integral/" and the event's index
        // within that category. A topic without the prefix, or with an unknown category, gives
        // Unknown and -1; an unknown event in a known category gives -1.
        Assert.Equal((type, id), topic.Convert());
    }

    [Fact]
    public void A_notification_envelope_maps_its_producer_topic_and_items()
    {
        // Uses the module's AutoMapper profile on its own, without the container.
        var mapper = new MapperConfiguration(c => c.AddProfile<map.IntegralProfile>()).CreateMapper();
        var xml = """
            <env:Envelope xmlns:env="http://www.w3.org/2003/05/soap-envelope" xmlns:wsnt="http://docs.oasis-open.org/wsn/b-2" xmlns:tt="http://www.onvif.org/ver10/schema">
            <env:Body><wsnt:Notify><wsnt:NotificationMessage>
            <wsnt:SubscriptionReference><wsnt:Address>http://10.0.0.5/subscription</wsnt:Address></wsnt:SubscriptionReference>
            <wsnt:Topic>tns1:Integral/GasAnalysis/EventConcentrationExceeded</wsnt:Topic>
            <wsnt:ProducerReference><wsnt:Address>http://10.0.0.5/extension</wsnt:Address></wsnt:ProducerReference>
            <wsnt:Message><tt:Message UtcTime="2026-01-02T03:04:05Z"><tt:Source><tt:SimpleItem Name="IP" Value="10.74.0.3"/></tt:Source>
            <tt:Data><tt:SimpleItem Name="Mesures" Value="evacuate"/><tt:SimpleItem Name="priority" Value="4"/><tt:SimpleItem Name="ip" Value="ignored"/><tt:SimpleItem Name="Account" Value="A-17"/></tt:Data>
            </tt:Message></wsnt:Message></wsnt:NotificationMessage></wsnt:Notify></env:Body></env:Envelope>
            """;
        // The SOAP envelope is read with XmlSerializer first; the mapping then works on the typed
        // envelope.
        var envelope = (EventEnvelope)new System.Xml.Serialization.XmlSerializer(typeof(EventEnvelope)).Deserialize(new StringReader(xml))!;
        var evt = mapper.Map<NotificationEvent>(envelope);
        // A data item wins over a source item of the same name; names are matched in lower case.
        Assert.Equal(("10.0.0.5", "ignored", "evacuate", 4, 3), (evt.IPAddress.ToString(), evt.IP, evt.Measures, evt.Priority, evt.Time.ToUniversalTime().Hour));
        // An item that is absent, here Zone, maps to an empty string, not null.
        Assert.Equal(("", "A-17"), (evt.Zone, evt.Account));
    }
}
