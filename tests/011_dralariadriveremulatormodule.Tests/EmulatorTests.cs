/*
 * Drives the emulator driver module through EmulatorHost, which gives each test its driver,
 * context, people, current states and events. Each test creates and disposes its own host. Units
 * are addressed by uid under the emulator root, while the virtual HTTP API addresses the same
 * units by kind and number: /virtual/radar/1 reaches emulator/EMULATOR_RADAR.1. Api waits until
 * that API answers before any request. State checks go through host.Until, which waits for the
 * named states.
 */
using System.Net;
using System.Net.Http.Json;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.primitives;
using dralaria.primitives.extension;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Xunit;

namespace dralaria.driver.emulator.tests;

public class EmulatorTests
{
    private const string Zone1 = "emulator/EMULATOR_ZONE_GROUP.1/EMULATOR_ZONE.1";
    private const string Group1 = "emulator/EMULATOR_ZONE_GROUP.1";

    [Fact]
    public async Task UnitTypesAreListed()
    {
        await using var host = new EmulatorHost();

        // The meta provider for the driver's type gives the tree of unit types without starting a
        // device.
        var tree = await host.Context.GetService<IMetaProviderFactory>()!.Create(host.Driver.GetType()).GetTree(CancellationToken.None);

        Assert.Equal("EMULATOR_ROOT", tree.Root.InternalType);
        // The root's child types, compared in order.
        Assert.Equal(["EMULATOR_PAD", "EMULATOR_LOCK", "EMULATOR_TERN_LOCK", "EMULATOR_FENCE", "EMULATOR_RADAR", "EMULATOR_LOOP",
                      "EMULATOR_ZONE_GROUP", "EMULATOR_VERIFIER"], tree.Root.Units.Select(x => x.InternalType));
        Assert.Equal(["EMULATOR_ZONE", "EMULATOR_ZONE_DETECTOR", "EMULATOR_INPUT", "EMULATOR_OUTPUT"],
                     tree.Root.Units.Single(x => x.InternalType == "EMULATOR_ZONE_GROUP").Units.Select(x => x.InternalType));
    }

    [Fact]
    public async Task DeviceIsCreatedAndItsConfigurationDownloadedIntoTheTree()
    {
        await using var host = new EmulatorHost();

        // Start returns the downloaded units; the root's own uid is filtered out below.
        var units = await host.Start();

        var uids = units.Select(x => x.unit.Uid).Where(x => x != EmulatorHost.Uid).ToHashSet();
        Assert.Contains("emulator/EMULATOR_LOCK.1/EMULATOR_READER.1", uids);
        Assert.Contains(Zone1, uids);
        Assert.Contains("emulator/EMULATOR_ZONE_GROUP.2/EMULATOR_OUTPUT.2", uids);
        Assert.Contains("emulator/EMULATOR_VERIFIER.1", uids);
        // The last unit's type_group property counts units by type; two zone groups were created.
        var summary = units.Last().unit.Properties.Single(x => x.Id == "type_group").ValuePropertiesGroup;
        Assert.Equal(2, summary.Single(x => x.Id == "zonegroup").Value);
        Assert.Equal(Zone1, (await host.Driver.GetElement(Zone1))!.Uid);
    }

    [Fact]
    public async Task ActionOnAUnitChangesItsStateReadBackByCurrentStates()
    {
        await using var host = new EmulatorHost();
        await host.Start();

        // Until waits for the named states and returns the unit's states, which here must be
        // exactly ARM.
        await host.Act("emulator/EMULATOR_FENCE.1", "ARM");
        Assert.Equal(["ARM"], await host.Until("emulator/EMULATOR_FENCE.1", "ARM"));
        await host.Act("emulator/EMULATOR_FENCE.1", "DISARM");
        Assert.Equal(["DISARM"], await host.Until("emulator/EMULATOR_FENCE.1", "DISARM"));

        await host.Act(Reader1, "BLOCK");
        // BLOCK on the reader shows as LOCKED.
        Assert.Equal(["LOCKED"], await host.Until(Reader1, "LOCKED"));
        // A blocked door that opens is an alarm, and its lock is unlocked.
        await host.Act(Reader1, "OPEN");
        Assert.Equal(["ALARM", "LOCKED", "OPENED"], await host.Until(Reader1, "ALARM", "LOCKED", "OPENED"));
        // The opening also shows on the parent lock unit.
        Assert.Equal(["UNLOCKED"], await host.Until("emulator/EMULATOR_LOCK.1", "UNLOCKED"));
    }

    [Fact]
    public async Task StateAndEventSetThroughTheVirtualApiReachTheModuleStream()
    {
        await using var host = new EmulatorHost();
        await host.Start();
        using var http = await Api(host);

        // POST /virtual/{kind}/{number}/state/{state} sets the state and answers with JSON, read
        // into Answer.
        var answer = await (await http.PostAsync("/virtual/radar/1/state/alarm", null)).Content.ReadFromJsonAsync<Answer>();
        Assert.True(answer!.Success);
        var alarm = await host.NextEvent(x => x.Id == "ALARM");
        Assert.Equal("emulator/EMULATOR_RADAR.1", alarm!.Uid);
        Assert.Equal(["ALARM"], await host.States("emulator/EMULATOR_RADAR.1"));

        // An event posted with a description and no time arrives as SYS_INFO on the zone group.
        await http.PostAsJsonAsync("/virtual/zone_group/2/event", new { Description = "door forced", DateTime = (DateTime?)null });
        var info = await host.NextEvent(x => x.Id == "SYS_INFO");
        Assert.Equal(("emulator/EMULATOR_ZONE_GROUP.2", "door forced"), (info!.Uid, info.Description));

        // The query's user_id becomes the event's person_uid setting.
        await http.PostAsync("/virtual/reader/1/access?user_id=p7&card=4242&name=Ann", null);
        var access = await host.NextEvent(x => x.Id == "ACCESS_IN");
        Assert.Equal((Reader1, "p7"), (access!.Uid, access.Settings.Get<string>("person_uid")));

        var tree = await http.GetStringAsync("/virtual/tree");
        Assert.Contains("emulator/EMULATOR_TERN_LOCK.1/EMULATOR_TERN_READER.1", tree);

        // Without the bearer header the API refuses, and the body says why.
        http.DefaultRequestHeaders.Authorization = null;
        Assert.Contains("bad or absent token", await (await http.PostAsync("/virtual/fence/1/state/arm", null)).Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task VerifierGrantsOrRefusesAccessByTheUploadedPeople()
    {
        await using var host = new EmulatorHost();
        // The first Properties argument blocks the person, and the last two bound the validity
        // period, so only "valid" passes.
        host.People.All.AddRange([
            person("valid", 1, new Properties(false, false, false, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1))),
            person("blocked", 2, new Properties(true, false, false, null, null)),
            person("expired", 3, new Properties(false, false, false, null, DateTime.Now.AddDays(-1))),
            person("future", 4, new Properties(false, false, false, DateTime.Now.AddDays(1), null)),
        ]);
        await host.Start();
        using var http = await Api(host);

        // "nobody" was never uploaded and is denied as well.
        foreach (var (uid, expected) in new[] { ("valid", "ACCESS_GRANTED"), ("blocked", "ACCESS_DENIED"), ("expired", "ACCESS_DENIED"),
                                                ("future", "ACCESS_DENIED"), ("nobody", "ACCESS_DENIED") })
        {
            // The person uid to check is passed in the type query parameter.
            await http.PostAsync($"/virtual/verifier/1/verify?type={uid}", null);
            // Each round waits for an ACCESS_ event and checks it against this round's person.
            var ev = await host.NextEvent(x => x.Id.StartsWith("ACCESS_"));
            Assert.Equal((expected, "emulator/EMULATOR_VERIFIER.1"), (ev!.Id, ev.Uid));
            Assert.Contains(uid, ev.Description);
        }
    }

    [Fact]
    public async Task PeopleAreFoundBySerialIdAcrossPages()
    {
        await using var host = new EmulatorHost();
        // Five people with serial ids 10, 20, 30, 40 and 50.
        host.People.All.AddRange(Enumerable.Range(1, 5).Select(i => person($"p{i}", i * 10, new Properties())));
        // The checker is used directly, without starting the device.
        var checker = host.Context.GetService<dralaria.driver.emulator.module.service.IPersonAccessChecker>()!;

        Assert.Equal("p5", (await checker.FindBySerialId(50, CancellationToken.None))!.Uid);
        Assert.Null(await checker.FindBySerialId(7, CancellationToken.None));
        // Serial ids 7 and 0 match no person and give null, not an error.
        Assert.Null(await checker.FindBySerialId(0, CancellationToken.None));
    }

    [Fact]
    public async Task RequestsForAnUnknownAddressOrUnitAnswerTheirError()
    {
        await using var host = new EmulatorHost();
        await host.Start();
        using var http = await Api(host);

        // An address that is not a number is a bad request.
        Assert.Equal(HttpStatusCode.BadRequest, (await http.PostAsync("/virtual/zone/first/state/arm", null)).StatusCode);
        // Acting on an unknown unit throws CoreException with CoreError.Unavailable.
        var ex = await Assert.ThrowsAsync<CoreException>(() => host.Act("emulator/EMULATOR_ZONE.99", "ARM"));
        Assert.Equal(CoreError.Unavailable, ex.ExceptionName);
        // No unit has zone address 99: nothing of it reaches the stream before the next known event.
        await http.PostAsync("/virtual/zone/99/state/alarm", null);
        await http.PostAsync("/virtual/zone/2/state/alarm", null);
        // The next ALARM is zone 2's, on the unit inside zone group 2.
        Assert.Equal("emulator/EMULATOR_ZONE_GROUP.2/EMULATOR_ZONE.2", (await host.NextEvent(x => x.Id == "ALARM"))!.Uid);
    }

    [Fact]
    public async Task ChangedServerSettingsMoveTheControlApi()
    {
        await using var host = new EmulatorHost();
        await host.Start();
        var port = EmulatorHost.FreePort();
        // The API is moved to a new port and token while server_enabled stays 1.
        var server = new Dictionary<string, object> { ["server_enabled"] = 1, ["port"] = port, ["token"] = "changed", ["use_swagger"] = 0 };

        // Server settings are nested under server_settings on the root unit.
        await host.Driver.ApplySettings(EmulatorHost.Uid, new Dictionary<string, object> { ["server_settings"] = server.CreateSettings() }.CreateSettings(), CancellationToken.None);
        // Waits until the API answers on the new port with the new token.
        using var http = await Api(port, "changed");

        Assert.Equal(HttpStatusCode.OK, (await http.PostAsync("/virtual/fence/1/state/alarm", null)).StatusCode);
        Assert.Equal("emulator/EMULATOR_FENCE.1", (await host.NextEvent(x => x.Id == "ALARM"))!.Uid);
    }

    [Fact]
    public async Task ZonesAndTheirGroupArmDisarmAndAlarmTogether()
    {
        await using var host = new EmulatorHost();
        await host.Start();

        // An alarm of a zone raises its group; handling it disarms the zone and, with no alarm left, the group.
        await host.Act(Zone1, "ALARM");
        // The group takes ALARM from its zone.
        Assert.Equal(["ALARM"], await host.Until(Group1, "ALARM"));
        await host.Act(Zone1, "HANDLE_ALARM");
        Assert.Equal(["DISARM"], await host.Until(Group1, "DISARM"));
        // Handling the alarm leaves the zone disarmed as well.
        Assert.Equal(["DISARM"], await host.States(Zone1));

        // A disarmed zone ignores alarms.
        await host.Act(Zone1, "ALARM");
        // The ignored ALARM leaves the zone disarmed, so this ARM is the change that shows up.
        await host.Act(Zone1, "ARM");
        Assert.Equal(["ARM"], await host.Until(Zone1, "ARM"));
        // A group without readers is armed only by itself, and any disarmed zone disarms it.
        Assert.Equal(["DISARM"], await host.States(Group1));
        await host.Act(Group1, "ARM");
        Assert.Equal(["ARM"], await host.Until(Group1, "ARM"));
        await host.Act(Zone1, "DISARM");
        Assert.Equal(["DISARM"], await host.Until(Group1, "DISARM"));
    }

    [Fact]
    public async Task PadSpreadsArmAndDisarmToTheUnitsItsLinkSelects()
    {
        await using var host = new EmulatorHost();
        await host.Start();

        // Selector 2 links the uids listed under link_unit_types.
        await link(host, new() { ["link_units_selector"] = 2, ["link_unit_types"] = new[] { "emulator/EMULATOR_FENCE.1", "emulator/EMULATOR_RADAR.1" } });
        await host.Act(Pad1, "ARM");
        Assert.Equal(["ARM"], await host.Until("emulator/EMULATOR_FENCE.1", "ARM"));
        Assert.Equal(["ARM"], await host.Until("emulator/EMULATOR_RADAR.1", "ARM"));

        // A selected unit brings its whole subtree, of which only the armable units follow.
        await link(host, new() { ["link_units_selector"] = 3, ["link_unit_internal_type"] = "emulator/EMULATOR_ZONE_GROUP.2" });
        await host.Act(Pad1, "DISARM");
        foreach (var unit in new[] { "", "/EMULATOR_ZONE.2", "/EMULATOR_ZONE_DETECTOR.2", "/EMULATOR_INPUT.2" })
            Assert.Equal(["DISARM"], await host.Until("emulator/EMULATOR_ZONE_GROUP.2" + unit, "DISARM"));
        // Group 2's output gets no state at all.
        Assert.Empty(await host.States("emulator/EMULATOR_ZONE_GROUP.2/EMULATOR_OUTPUT.2"));

        // With selector 0 the pad's ARM reaches no unit, so zone group 2 keeps the DISARM of the
        // previous step.
        await link(host, new() { ["link_units_selector"] = 0 });
        await host.Act(Pad1, "ARM");
        await host.Act("emulator/EMULATOR_FENCE.1", "DISARM");
        Assert.Equal(["DISARM"], await host.Until("emulator/EMULATOR_FENCE.1", "DISARM"));
        Assert.Equal(["DISARM"], await host.States("emulator/EMULATOR_ZONE_GROUP.2"));
    }

    [Fact]
    public async Task ControlReaderReadsOneRandomIdentifierEachTime()
    {
        await using var host = new EmulatorHost();
        // The control reader of the emulator's data processor, for the root device.
        var reader = host.Context.GetService<IEnumerable<IFactoryDataProcessor>>()!
                         .First(x => x.AsmName == "dralaria.driver.emulator").CreateControlReader(EmulatorHost.Uid);
        // Caps the stream of reads at one minute.
        using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));

        var kinds = new HashSet<Type>();
        // Each response carries one random identifier. The loop ends once Wiegand, smart card and
        // touch memory have each appeared.
        await foreach (var response in reader.GetIdentifier("", reader.Options, cts.Token))
        {
            Assert.Equal(dralaria.boilerplate.data.enumeration.DataError.NoError, response.Error);
            var id = Assert.Single(response.Identifiers);
            kinds.Add(id.GetType());
            switch (id)
            {
                case Identifier<Wiegand> w:
                    // A Wiegand id fits its fields: card within 16 bits, facility within 8, size
                    // 3.
                    Assert.True(w.Id is { Card: <= ushort.MaxValue, Facility: <= byte.MaxValue, Size: 3 });
                    break;
                case Identifier<SmartCard> c:
                    // A smart card number is a non-negative integer in text.
                    Assert.True(int.TryParse(c.Id.Card, out var n) && n >= 0);
                    break;
                case Identifier<TouchMemory> t:
                    // A touch memory id is hexadecimal text.
                    Assert.True(ulong.TryParse(t.Id.Id, System.Globalization.NumberStyles.HexNumber, null, out _));
                    break;
                default:
                    Assert.Fail(id.GetType().Name);
                    break;
            }
            if (kinds.Count == 3)
                break;
        }
        Assert.Equal(3, kinds.Count);
    }

    private const string Reader1 = "emulator/EMULATOR_LOCK.1/EMULATOR_READER.1";
    private const string Pad1 = "emulator/EMULATOR_PAD.1";

    private record Answer(bool Success, string Description);

    /// <summary>
    /// The link settings sit under link_units on the pad.
    /// </summary>
    private static Task link(EmulatorHost host, Dictionary<string, object> link) =>
        host.Driver.ApplySettings(Pad1, new Dictionary<string, object> { ["link_units"] = link.CreateSettings() }.CreateSettings(), CancellationToken.None);

    /// <summary>
    /// Sets only the uid, serial id and properties on a default person.
    /// </summary>
    private static Person person(string uid, int serialId, Properties properties) => new Person() with { Uid = uid, SerialId = serialId, Properties = properties };

    /// <summary>
    /// A client of the device's API on loopback, once it answers.
    /// </summary>
    private static Task<HttpClient> Api(EmulatorHost host) => Api(host.Port, "secret");

    /// <summary>
    /// Tries /virtual/tree every 100 ms for up to a minute. After that the client is returned
    /// anyway, so the test's own request reports the failure.
    /// </summary>
    private static async Task<HttpClient> Api(int port, string token)
    {
        var http = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}") };
        // Bearer token sent with every request; the header is cleared to test refusal.
        http.DefaultRequestHeaders.Authorization = new("Bearer", token);
        for (var i = 0; i < 600; i++)
        {
            try
            {
                await http.GetStringAsync("/virtual/tree");
                break;
            }
            catch (HttpRequestException)
            {
                await Task.Delay(100);
            }
        }
        return http;
    }
}
