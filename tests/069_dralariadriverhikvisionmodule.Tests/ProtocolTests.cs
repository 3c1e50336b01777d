/*
 * Checks the Hikvision pieces below the controller: HikvisionClient and HikvisionApi talking HTTP
 * to a ReceiverServer, the mapping of receiver status into unit states, the tree built for a
 * panel, and the conversion of logged events. The read helper deserializes the JSON a Receiver
 * would answer with into the module's models. The devices helper combines the subsystem,
 * extension-device and zone answers into one Devices value used by the mapping tests. The two HTTP
 * tests start a server on a free port and dispose it when the test ends.
 */
using System.Net;
using System.Text.Json;
using dralaria.driver.hikvision.module.api;
using dralaria.driver.hikvision.module.extensions;
using dralaria.driver.hikvision.module.models;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace dralaria.driver.hikvision.module.tests;

public class ProtocolTests
{
    /// <summary>
    /// Serializes the node to text and deserializes it with default options; the ! assumes the
    /// result is not null.
    /// </summary>
    private static T read<T>(System.Text.Json.Nodes.JsonObject json) => JsonSerializer.Deserialize<T>(json.ToJsonString())!;

    /// <summary>
    /// Three separate receiver answers feed one Devices value; the zone list comes from the
    /// receiver's zone search answer.
    /// </summary>
    private static Devices devices(Receiver receiver) => new(read<Root>(receiver.SubSysList()).SubSysList,
        read<Root>(receiver.ExDevStatus()).ExDevStatus, read<Root>(receiver.ZoneSearch("1", 0, 50)).ZoneSearch.ZoneList);

    [Fact]
    public async Task The_client_reads_answers_and_throws_the_receivers_error_status()
    {
        var receiver = new Receiver();
        await using var app = await ReceiverServer.Start(receiver, 0, "admin", "secret");
        var port = new Uri(app.Urls.First()).Port;
        using var client = new HikvisionClient(new ConnectionSettings("127.0.0.1", port, "admin", "secret", 100));
        // SendRequest deserializes the answer body into the requested type.
        Assert.Equal("OK", (await client.SendRequest<ResponseStatus>(HttpMethod.Get, "/ISAPI/SecurityCP/status/receiver", null, default)).StatusString);

        // Subsystem 3 is disabled on the receiver, so disarming it is refused with status 400.
        var error = await Assert.ThrowsAsync<HttpRequestException>(() => client.SendRequest<ResponseStatus>(HttpMethod.Put,
            "/ISAPI/SecurityCP/control/disarm/3?format=json&devIndex=P1", null, default));
        Assert.Equal(HttpStatusCode.BadRequest, error.StatusCode);
        // The message joins the status code with the receiver's error text, so callers see the
        // reason.
        Assert.Equal("400 Invalid Operation: badSubSystem", error.Message);

        using var wrong = new HikvisionClient(new ConnectionSettings("127.0.0.1", port, "admin", "wrong", 100));
        // A wrong password makes the server answer 401, which is raised as HttpRequestException
        // carrying that status.
        Assert.Equal(HttpStatusCode.Unauthorized, (await Assert.ThrowsAsync<HttpRequestException>(() =>
            wrong.SendRequest<ResponseStatus>(HttpMethod.Get, "/ISAPI/SecurityCP/status/receiver", null, default))).StatusCode);
        // Ping reports a refused login as false instead of throwing.
        Assert.False(await new HikvisionApi(new HikvisionClientFactory(), NullLogger.Instance,
            new ConnectionSettings("127.0.0.1", port, "admin", "wrong", 100)).Ping(default));
    }

    [Fact]
    public async Task The_alarm_log_is_read_from_the_apis_start_without_repeats()
    {
        var receiver = new Receiver();
        await using var app = await ReceiverServer.Start(receiver, 0, "admin", "secret");
        using var api = new HikvisionApi(new HikvisionClientFactory(), NullLogger.Instance,
            new ConnectionSettings("127.0.0.1", new Uri(app.Urls.First()).Port, "admin", "secret", 50));
        // The enumerator is created before anything is logged; entries logged afterwards are still
        // returned, one batch per MoveNextAsync.
        await using var events = api.GetEvents(default).GetAsyncEnumerator();
        receiver.Journal("1130", "first");
        Assert.True(await events.MoveNextAsync());
        Assert.Equal(["1130"], events.Current.Select(e => e.EventCIDCode));
        receiver.Journal("3130", "second");
        Assert.True(await events.MoveNextAsync());
        // The second batch holds only the new entry, so entries already returned are not repeated.
        Assert.Equal(["3130"], events.Current.Select(e => e.EventCIDCode));
    }

    [Fact]
    public void Status_maps_to_states_by_unit_type()
    {
        var receiver = new Receiver();
        // An output status of on maps to OPEN.
        receiver.OutputStatus = "on";
        receiver.Arm(receiver.FindSubSys(1)!, "stay");
        // Zones 1, 2 and 3 appear at addresses 11, 12 and 13 in the mapped states.
        receiver.Trip(receiver.FindZone(1)!, true);
        receiver.Bypass(receiver.FindZone(2)!, true);
        receiver.Tamper(receiver.FindZone(3)!, true);
        var states = devices(receiver).ToInternalStates().ToList();

        // Single fails if a type and address pair is missing or repeated, and the arrays are
        // compared in order.
        string[] of(string type, string address) => states.Single(s => s.Type == type && s.Address == address).States.ToArray();
        Assert.Equal(["OPEN"], of("AX_HIKVISION_OUTPUT", "21"));
        Assert.Equal(["ONLINE"], of("AX_HIKVISION_DEVICE", "5"));
        Assert.Equal(["ONLINE", "LOW_POWER"], of("AX_HIKVISION_DEVICE", "2"));
        // Subsystem 1 is armed in stay mode and holds the tripped zone, so it shows ALARM as well.
        Assert.Equal(["ARMED", "ALARM"], of("AX_HIKVISION_SUBSYSTEM", "1"));
        Assert.Equal(["DISARMED"], of("AX_HIKVISION_SUBSYSTEM", "2"));
        // The tripped zone shows TRIGGER where the others show ONLINE.
        Assert.Equal(["TRIGGER", "ARMED", "ALARM"], of("AX_HIKVISION_ZONE", "11"));
        Assert.Equal(["ONLINE", "ARMED", "BYPASSED"], of("AX_HIKVISION_ZONE", "12"));
        Assert.Equal(["ONLINE", "DISARMED", "TAMPER_EVIDENT"], of("AX_HIKVISION_ZONE", "13"));
        // A disabled subsystem gets no state.
        Assert.DoesNotContain(states, s => s.Type == "AX_HIKVISION_SUBSYSTEM" && s.Address == "3");
    }

    [Fact]
    public void A_panel_holds_its_devices_and_enabled_subsystems_with_their_zones_sirens_and_outputs()
    {
        var receiver = new Receiver();
        // The device list holds exactly one panel, which becomes the branch's root.
        var panel = read<Root>(receiver.DeviceList(0, 50)).SearchResult.MatchList.Single();
        var d = devices(receiver);
        var unit = new Branch(panel, d.SubSystems, d.ExtensionDevices, d.Zones).ToInternalUnit();

        Assert.Equal(("Panel 1", "1234", "P1"), (unit.Name, unit.Properties["param_address"], unit.Properties["param_device_index"]));
        // Extension devices come first, then the enabled subsystems.
        Assert.Equal(["Keypad", "Remote", "Output module", "Zone expander", "Ground floor", "Office"], unit.Devices.Select(u => u.Name));
        var ground = unit.Devices.Single(u => u.Name == "Ground floor");
        Assert.Equal(["Door", "Hall", "Siren", "Relay"], ground.Devices.Select(u => u.Name));
        // Zone id 1 sits at address 11.
        Assert.Equal(("AX_HIKVISION_ZONE", 11, 1), (ground.Devices.First().Type, ground.Devices.First().Properties["param_address"], ground.Devices.First().Properties["param_id"]));
        // The siren of both subsystems stands under each.
        Assert.Equal(["Window", "Siren"], unit.Devices.Single(u => u.Name == "Office").Devices.Select(u => u.Name));
    }

    [Fact]
    public void Events_keep_their_code_and_fall_back_to_now_for_an_unreadable_time()
    {
        var receiver = new Receiver();
        receiver.Journal("113a", "door");
        var logged = read<EventSearchResponse>(receiver.AlarmSearch(null, 0, 50)).Result.EventList.Single();
        var localizer = new Localizer();
        // A time in another zone than this machine's is turned into this machine's clock time.
        var ev = new[] { logged, logged with { Time = "never" }, logged with { Time = "2026-01-02T03:04:05+14:00" } }.ToInternaEvents(localizer).ToArray();
        // The id is upper-case, the name is the lower-case key passed through the localizer, and
        // the device index P1 is kept.
        Assert.Equal(("EVENT_113A", "event_113a", "door", "P1"), (ev[0].Id, ev[0].Name, ev[0].Description, ev[0].DevIndex));
        Assert.Equal(DateTimeOffset.Parse(logged.Time).LocalDateTime, ev[0].Time);
        // An unreadable time falls back to the current local time, so only a one-minute window can
        // be checked.
        Assert.InRange(ev[1].Time, DateTime.Now.AddMinutes(-1), DateTime.Now);
        // 03:04:05 at +14:00 is 13:04:05 UTC on the previous day, which is then turned into local
        // time.
        Assert.Equal(new DateTimeOffset(2026, 1, 1, 13, 4, 5, TimeSpan.Zero).LocalDateTime, ev[2].Time);
    }

    /// <summary>
    /// Returns each key as its own value, so an event's name equals the key that was looked up.
    /// </summary>
    private sealed class Localizer : IStringLocalizer
    {
        public LocalizedString this[string name] => new(name, name);
        public LocalizedString this[string name, params object[] arguments] => new(name, name);
        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => [];
    }
}
