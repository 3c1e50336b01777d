/*
 * Tests for the Rubezh Strazh client and the driver's event and state mapping. The Replies handler
 * answers from a function of the request and records each path with its query. That record lets
 * the paging test check the exact sequence of REST calls ReadSSEAsync and GetEvents make. The
 * event tests feed AccessEvent records through ToInternalEvent using a localizer that has no text
 * for evt_ keys. The last test wires a RootNode, a RubezhStrazhApi and a silent bus to check which
 * device states input subdevices raise.
 */
using System.Net;
using System.Text;
using dralaria.driver.rubezh_strazh_driver.module.api;
using dralaria.driver.rubezh_strazh_driver.module.api.interfaces;
using dralaria.driver.rubezh_strazh_driver.module.api.transport;
using dralaria.driver.rubezh_strazh_driver.module.extensions;
using dralaria.driver.rubezh_strazh_driver.module.models;
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.rubezh_strazh.tests;

/// <summary>
/// The controller's REST and event-stream rules as the client reads them, and the event and state
/// rules the driver rests on.
/// </summary>
public class ProtocolTests
{
    /// <summary>
    /// Answers each request with what the reply function gives and keeps the paths asked for.
    /// </summary>
    private class Replies(Func<HttpRequestMessage, (HttpStatusCode, string)> reply) : HttpMessageHandler
    {
        /// <summary>
        /// Path plus query of every request, in arrival order. It is shared across clients built on
        /// the same Replies.
        /// </summary>
        public readonly List<string> Asked = [];

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token)
        {
            Asked.Add(request.RequestUri!.PathAndQuery);
            // The reply function sees the whole request, so one handler can answer login, count
            // and page calls differently.
            var (status, body) = reply(request);
            return Task.FromResult(new HttpResponseMessage(status) { Content = new StringContent(body, Encoding.UTF8) });
        }
    }

    /// <summary>
    /// The host is passed as "host:port" without a scheme, as the driver's settings hold it.
    /// </summary>
    private static RubezhStrazhClient Client(Replies replies) => new(new HttpClient(replies), "127.0.0.1:1", NullLogger.Instance);

    [Fact]
    public async Task Event_stream_packages_end_at_a_blank_line_and_repeated_keys_are_numbered()
    {
        // A comment line, an event with two data lines and an "id:" line without a space, then two
        // blank lines. After that comes a second event, then an "event: cut" that no blank line
        // closes.
        var stream = ": comment\nevent: access\ndata: {\"a\":1}\ndata: {\"b\":2}\nid:no-space\n\n\nevent: audit\ndata: x\n\nevent: cut";
        var packages = await Client(new Replies(_ => (HttpStatusCode.OK, stream))).ReadSSEAsync(default).ToListAsync();
        // The extra blank line yields no empty package, and the unterminated last event is
        // dropped.
        Assert.Equal(2, packages.Count);
        // The "id:no-space" line leaves no key. A second "data" is stored as "data1" instead of
        // replacing the first.
        Assert.Equal(["event", "data", "data1"], packages[0].Keys);
        Assert.Equal("{\"b\":2}", packages[0]["data1"]);
        Assert.Equal("audit", packages[1]["event"]);
    }

    [Fact]
    public async Task Stored_events_are_read_in_time_slices_by_cursor_and_sorted()
    {
        // The count call reports 3. A first page of a slice returns cursor c1 with timestamps 9
        // and 2. A page asked with a cursor returns 5 and an empty cursor, which ends the slice.
        var replies = new Replies(r => r.RequestUri!.AbsolutePath.EndsWith("/count")
            ? (HttpStatusCode.OK, "{\"count\":3}")
            : r.RequestUri.Query.Contains("cursor=")
                ? (HttpStatusCode.OK, "{\"cursor\":\"\",\"events\":[" + Notice(5) + "]}")
                : (HttpStatusCode.OK, "{\"cursor\":\"c1\",\"events\":[" + Notice(9) + "," + Notice(2) + "]}"));
        var events = await Client(replies).GetEvents<NotificationEvent>(0, 100, 2, default).ToListAsync();
        // Three events at two a page give two slices, 1..50 and 51..99, each read to its blank cursor.
        Assert.Equal(["/api/v1/notification_events/count?from=0&to=100", "/api/v1/notification_events?from=1&to=50&page_size=2",
            "/api/v1/notification_events?from=1&to=50&page_size=2&cursor=c1", "/api/v1/notification_events?from=51&to=99&page_size=2",
            "/api/v1/notification_events?from=51&to=99&page_size=2&cursor=c1"], replies.Asked);
        // Each slice's three events come back sorted as 2, 5, 9, and slices are kept in order, so
        // the sequence repeats.
        Assert.Equal([2L, 5, 9, 2, 5, 9], events.Select(e => e.Timestamp));
        // A from above to gives no calls and no events.
        Assert.Empty(await Client(replies).GetEvents<NotificationEvent>(10, 5, 2, default).ToListAsync());
        // Four slices of a range 102 wide are 25 wide each; the last still ends at tsTo - 1.
        await Client(replies).GetEvents<NotificationEvent>(0, 102, 1, default).ToListAsync();
        // This is the fourth slice, from 76 to 101.
        Assert.Contains("/api/v1/notification_events?from=76&to=101&page_size=1", replies.Asked);
    }

    [Fact]
    public async Task A_refusal_throws_and_an_empty_answer_reads_as_an_empty_object()
    {
        // POST, used by login, is refused with 401. Every GET returns an empty body.
        var client = Client(new Replies(r => r.Method == HttpMethod.Post ? (HttpStatusCode.Unauthorized, "{\"success\":false}") : (HttpStatusCode.OK, "")));
        // The status is raised before the JSON body is read.
        var refused = await Assert.ThrowsAsync<HttpRequestException>(() => client.LoginAsync(new Auth { Login = "a", Password = "b" }, default));
        Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
        // The empty body does not come back as null; deserializing it into the date-time reply
        // fails with Newtonsoft's serialization exception.
        await Assert.ThrowsAsync<Newtonsoft.Json.JsonSerializationException>(() => client.GetDateTimeAsync(default));
    }

    [Fact]
    public void Access_events_name_the_direction_the_reason_and_the_card()
    {
        // Side A is "street" and side B is "office", so the event's From and To decide the
        // direction.
        var point = new IxrarenUnit("d/ap", "AX_RUBEZH_STRAZH_AP", "Door", UnitType.Lock,
            new Dictionary<string, object> { ["side_a_terra"] = "street", ["side_b_terra"] = "office" }.CreateSettings(), new StatesContainer("d/ap"));
        // CardCode is (18 << 16) | 4660 = 1179648 + 4660 = 1184308.
        AccessEvent access(string type, string reason, string from, string to) => new()
        {
            Uuid = "r1", Type = type, Reason = reason, UserUuid = "{AB12}", From = from, To = to, CardCode = ((18 << 16) | 4660).ToString()
        };
        // With the last flag true, an executed passage from side A to side B is named ACCESS_IN.
        Assert.Equal("ACCESS_IN", access("EXECUTED", "ACCESS PROFILE", "street", "office").ToInternalEvent(point, Names, false, true).Id);
        // From side B to side A it is ACCESS_OUT1.
        Assert.Equal("ACCESS_OUT1", access("EXECUTED", "ACCESS PROFILE", "office", "street").ToInternalEvent(point, Names, false, true).Id);
        // A reason other than ACCESS PROFILE keeps the type_reason name even with the flag set.
        Assert.Equal("EXECUTED_DURESS_PIN_CODE", access("EXECUTED", "DURESS PIN CODE", "street", "office").ToInternalEvent(point, Names, false, true).Id);
        // Without the flags, the name is the type and reason joined by '_', with spaces turned
        // into '_'.
        Assert.Equal("EXECUTED_ACCESS_PROFILE", access("EXECUTED", "ACCESS PROFILE", "street", "office").ToInternalEvent(point, Names).Id);

        // Only a live request keeps the uuid to confirm it with; an API request counts as one.
        var request = access("REQUEST", "API REQUEST", "street", "office").ToInternalEvent(point, Names, true);
        // The person uid drops the braces and is lower-cased: "{AB12}" becomes "ab12".
        Assert.Equal(("REQUEST_ACCESS_REQUEST", "r1", "ab12"), (request.Id, request.Settings.Get("uuid", ""), request.Settings.Get("person_uid", "")));
        Assert.Equal("", access("REQUEST", "ACCESS REQUEST", "", "").ToInternalEvent(point, Names).Settings.Get("uuid", ""));
        // Pack puts the second argument above bit 16: (18 << 16) | 4660 = 1184308.
        Assert.Equal("1184308", RubezhCardCodeExtensions.PackRubezhCardCode("4660", "18"));
        // Unpack reverses it into "(facility)number" form.
        Assert.Equal("(18)4660", RubezhCardCodeExtensions.UnpackRubezhCardCode("1184308"));
        // A value Unpack does not split is returned unchanged.
        Assert.Equal("16777216", RubezhCardCodeExtensions.UnpackRubezhCardCode("16777216"));

        // Type and reason are joined as above, but the result is cut to 32 characters.
        var odd = access("FORBIDDEN", "A REASON LONGER THAN THIRTY TWO LETTERS", "", "").ToInternalEvent(point, Names);
        Assert.Equal(32, odd.Id.Length);
        // Names has text only for "evt_forbidden" among evt_ keys, so that type-only key is the
        // friendly name used.
        Assert.Equal("evt_forbidden", odd.FriendlyName);
    }

    [Fact]
    public async Task Inputs_raise_their_notification_by_sensor_type_where_the_guarded_point_allows()
    {
        // The root is the parent the device looks up guarded access points through. Its bus
        // discards writes.
        var root = new dralaria.lib.driver.abstraction.RootNode<IRubezhStrazhApi>(
            new Bus(), "d", "d", "AX_RUBEZH_STRAZH", new Dictionary<string, object>().CreateSettings(), UnitType.Root);
        // The point's uuid is braced and upper-case. The notice names it as "ap1", so the lookup
        // must ignore braces and case.
        var guarded = new IxrarenUnit("d/ap", "AX_RUBEZH_STRAZH_AP", "Door", UnitType.Lock,
            new Dictionary<string, object> { ["uuid"] = "{AP1}" }.CreateSettings(), new StatesContainer("d/ap"));
        root.AddChild(guarded);
        // Notice n1 is a normally-open ALERT with no point. Notice {n2} is a normally-closed "warn
        // " tied to point ap1.
        var notices = "[{\"uuid\":\"n1\",\"sensor_type\":\"NO\",\"notification_type\":\"ALERT\",\"state_description\":\"Glass\"}," +
                      "{\"uuid\":\"{n2}\",\"sensor_type\":\"NC\",\"notification_type\":\"warn \",\"state_description\":\"\",\"guarded_access_point\":\"ap1\"}]";
        // Login gets a token and user. Every other GET, including the notification list, gets the
        // notices.
        var api = new RubezhStrazhApi(new Clients(new Replies(r => (HttpStatusCode.OK,
            r.RequestUri!.AbsolutePath.EndsWith("/login") ? "{\"token\":\"t\",\"user\":{\"login\":\"a\",\"role\":\"r\"}}" : notices))), NullLogger.Instance);
        // Connect logs in first; the notification load needs that session.
        await api.Connect("127.0.0.1:1", "a", "b", default);
        // The notices must be loaded before states are computed, or inputs have nothing to raise.
        await api.LoadUserDefinedNotificationAsync(default);
        await root.SetupApi(api);
        // Each call builds a fresh device, so states from earlier calls do not carry over. It
        // returns the active state ids sorted.
        async Task<string[]> states(params Subdevice[] subdevices)
        {
            var device = new IxrarenUnit("d/dev", "AX_RUBEZH_STRAZH_DEVICE", "Dev", UnitType.Controller, new Dictionary<string, object>().CreateSettings(), new StatesContainer("d/dev"));
            await device.UpdateDeviceState(root, new RubezhDevice { Subdevices = subdevices }, root.DataBus, Names, default);
            return device.ListCurrentStates.StatesCollection.Where(s => s.IsActive).Select(s => s.State).Order().ToArray();
        }
        // Control is true on every input built here, and the notification is named by id.
        Subdevice input(string notification, string state, string error = "") => new() { Type = "input", Control = true, Notification = notification, State = state, ErrorStatus = error };

        // For the normally-open notice, state "1" raises its type and "0" raises nothing.
        Assert.Equal(["ALERT"], await states(input("n1", "1")));
        Assert.Empty(await states(input("n1", "0")));
        // The warning's point is not guarded, so it stays quiet until the point is.
        Assert.Empty(await states(input("N2", "0")));
        guarded.ListCurrentStates.Update(guarded.CreateState("GUARDED", "", true));
        // Once the point holds an active GUARDED state, the same input raises "warn " trimmed and
        // upper-cased to WARN.
        Assert.Equal(["WARN"], await states(input("N2", "0")));
        // A link subdevice gives CONNECTED and a tamper with an error gives TAMPER. An input with
        // an error gives TROUBLE instead of its ALERT, though its state is "1".
        Assert.Equal(["CONNECTED", "TAMPER", "TROUBLE"], await states(new Subdevice { Type = "link" }, new Subdevice { Type = "tamper", ErrorStatus = "OPEN" },
            input("n1", "1", "SHORT"), new Subdevice { Type = "relay", ErrorStatus = "OPEN" }));
    }

    /// <summary>
    /// A minimal notification event whose uuid and timestamp both come from the argument. The
    /// timestamp is what the paging test sorts by.
    /// </summary>
    private static string Notice(long timestamp) =>
        $"{{\"uuid\":\"u{timestamp}\",\"timestamp\":{timestamp},\"type\":\"INFO\",\"reason\":\"r\",\"controller\":\"c\"}}";

    /// <summary>
    /// A localizer that answers every key with itself, but has no text for event names.
    /// </summary>
    private static readonly IStringLocalizer Names = new KeyLocalizer();

    private class KeyLocalizer : IStringLocalizer
    {
        /// <summary>
        /// Every lookup is marked not found. evt_ keys other than evt_forbidden return empty text,
        /// so code that needs a name must fall back.
        /// </summary>
        public LocalizedString this[string name] => new(name, name.StartsWith("evt_") && name != "evt_forbidden" ? "" : name, true);
        /// <summary>
        /// Arguments are ignored and the plain key lookup is used.
        /// </summary>
        public LocalizedString this[string name, params object[] arguments] => this[name];
        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => [];
    }

    /// <summary>
    /// Every client the API creates shares the one Replies handler, so its answers and record apply
    /// to all of them.
    /// </summary>
    private class Clients(Replies replies) : IRubezhStrazhClientFactory
    {
        public IRubezhStrazhClient CreateClient(string host) => new RubezhStrazhClient(new HttpClient(replies), host, NullLogger.Instance);
    }

    /// <summary>
    /// A data bus that drops what it is given.
    /// </summary>
    private class Bus : dralaria.primitives.service.interfaces.IDataBus<IIxrarenModel>
    {
        public string AsmName => "test";
        public Guid ServiceUid { get; } = Guid.NewGuid();
        /// <summary>
        /// Peeking and reading are not offered; writes complete at once and are discarded.
        /// </summary>
        public bool CanPeek => false;
        public IAsyncEnumerable<IIxrarenModel> ReadAll(CancellationToken token) => throw new NotSupportedException();
        public ValueTask<IIxrarenModel?> Read(CancellationToken token) => throw new NotSupportedException();
        public Task Write(IIxrarenModel model, CancellationToken token = default) => Task.CompletedTask;
        public void Dispose() { }
    }
}
