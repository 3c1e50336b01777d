/*
 * Exercises the module's XML protocol pieces without a device. The nested Controller, an
 * HttpMessageHandler, records each request's ECNC-Auth header and body and wraps the test's reply
 * XML in Envelope/Body. ElsysTransport and ElsysApi send through it, so the tests can check
 * numbering, signing and paging. The remaining tests round-trip envelopes with XmlSerializer and
 * check how replies, change items, identifiers, people and action ids are mapped.
 */
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using dralaria.boilerplate.data.model;
using dralaria.driver.elsys.module.api;
using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.models;
using DralaRia.Driver.Elsys.Api.Models;
using dralaria.driver.elsys.module.api.extensions;
using dralaria.driver.elsys.module.api.transport;
using dralaria.driver.elsys.module.service;
using dralaria.driver.elsys.module.services;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.elsys.tests;

/// <summary>
/// The wire rules the jobs rest on: signed and numbered XML envelopes, replies read into events,
/// states and counters, change items as the controller reads them, and the module's own choices.
/// </summary>
public class ProtocolTests
{
    /// <summary>
    /// Answers every request with the XML the test gives, after recording the request.
    /// </summary>
    private sealed class Controller(Func<int, string> reply, HttpStatusCode status = HttpStatusCode.OK) : HttpMessageHandler
    {
        /// <summary>
        /// Requests in send order; the count after each add is the 1-based request number handed to
        /// the reply function.
        /// </summary>
        public List<(string Auth, string Body)> Requests { get; } = [];

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token)
        {
            // Single throws if the ECNC-Auth header is missing or repeated.
            Requests.Add((request.Headers.GetValues("ECNC-Auth").Single(), await request.Content!.ReadAsStringAsync(token)));
            return new HttpResponseMessage(status) { Content = new StringContent($"<Envelope><Body>{reply(Requests.Count)}</Body></Envelope>") };
        }
    }

    /// <summary>
    /// Takes the Body child of whatever the root element is named.
    /// </summary>
    private static XElement Body(string xml) => XDocument.Parse(xml).Root!.Element("Body")!;

    [Fact]
    public async Task Requests_are_numbered_signed_over_session_nonce_time_path_and_body_and_acknowledge_the_last_reply()
    {
        // Replies carry SID 41 to the first request and 42 to the second.
        var controller = new Controller(n => $"<SID>{40 + n}</SID>");
        var transport = new ElsysTransport(new HttpClient(controller));
        transport.InitClient("127.0.0.1:1", "secret", "session1");
        await transport.SendRequest(new RequestBody(), default);
        await transport.SendRequest(new GetSysConfigBody(2), default);

        // Request numbers (CID) start at 1000 and rise by one per request.
        Assert.Equal(["1000", "1001"], controller.Requests.Select(r => (string)Body(r.Body).Element("CID")!));
        // The first request acknowledges SID 0; the next echoes the SID of the previous reply, 41.
        Assert.Equal(["0", "41"], controller.Requests.Select(r => (string)Body(r.Body).Element("SIDResp")!));
        Assert.Equal("2", (string)Body(controller.Requests[1].Body).Element("GetSysConfig")!.Element("CmdNo")!);
        // The header is split into key=value fields on ", "; splitting on the first '=' keeps
        // base64 padding in the value, and the quotes are trimmed.
        var auth = controller.Requests[1].Auth.Split(", ").Select(f => f.Split('=', 2)).ToDictionary(f => f[0], f => f[1].Trim('"'));
        Assert.Equal("session1", auth["SessionID"]);
        // The signed bytes are the session id, the decoded nonce, Created followed by
        // "POST/xmlapi/std", and the UTF-8 body, in that order.
        byte[] signed = [.. Encoding.ASCII.GetBytes("session1"), .. Convert.FromBase64String(auth["Nonce"]),
            .. Encoding.ASCII.GetBytes(auth["Created"] + "POST/xmlapi/std"), .. Encoding.UTF8.GetBytes(controller.Requests[1].Body)];
        // HMAC-SHA1 keyed with the password, then base64, must equal the Digest field.
        Assert.Equal(Convert.ToBase64String(HMACSHA1.HashData(Encoding.ASCII.GetBytes("secret"), signed)), auth["Digest"]);
    }

    [Fact]
    public async Task An_APB_configuration_update_is_sent_in_its_envelope()
    {
        var controller = new Controller(_ => "<SID>1</SID>");
        var transport = new ElsysTransport(new HttpClient(controller));
        transport.InitClient("127.0.0.1:1", "secret", "session1");
        await transport.SendRequest(new UpdAPBConfigBody(2, 3, Guid.Empty), default);
        // The second constructor argument, 3, is written as CmdCount.
        Assert.Equal("3", (string)Body(controller.Requests[0].Body).Element("UpdAPBConfig")!.Element("CmdCount")!);
    }

    [Fact]
    public async Task A_refused_request_raises_the_http_status()
    {
        var transport = new ElsysTransport(new HttpClient(new Controller(_ => "", HttpStatusCode.Unauthorized)));
        transport.InitClient("127.0.0.1:1", "wrong", "session1");
        // The non-success status surfaces as HttpRequestException carrying that status.
        var error = await Assert.ThrowsAsync<HttpRequestException>(() => transport.SendRequest(new RequestBody(), default).AsTask());
        Assert.Equal(HttpStatusCode.Unauthorized, error.StatusCode);
    }

    [Fact]
    public void Replies_give_events_with_their_cards_changed_states_and_memory_counters()
    {
        const string reply = """
            <Envelope><Body><SID>3</SID>
              <Events><Event><DateTime>2024-05-01T10:00:00</DateTime><ID>13</ID><DevType>3</DevType><EventCode>15</EventCode><DevState>1</DevState><CardNo>0C0159</CardNo></Event></Events>
              <DevStates><DevItem><ID>10</ID><DevState>7</DevState></DevItem><DevItem><ID>11</ID><DevState>0</DevState></DevItem></DevStates>
              <NumericalHWParams><DevItem><ID>3</ID><DevType>5</DevType><CardCount>2</CardCount><CardTmCount>1</CardTmCount><TZItemCount>1</TZItemCount><ALItemCount>4</ALItemCount></DevItem></NumericalHWParams>
            </Body></Envelope>
            """;
        // The same response type the transport reads is used, so this checks the mapping of real
        // reply XML.
        var body = ((ResponseEnvelope)new XmlSerializer(typeof(ResponseEnvelope)).Deserialize(new StringReader(reply))!).Body;

        var card = Assert.Single(body.Events.CreateEvents());
        // CardNo 0C0159 is hex for 786777; EventCode 15 becomes EVENT0F, two uppercase hex digits;
        // DevType 3 maps to Door.
        Assert.Equal((13, DevTypes.Door, "EVENT0F", "786777"), (card.SdkId, card.DevType, card.EventId, card.Card));
        // The item with DevState 0 gives no state; only ID 10 with state 7 becomes STATE07.
        Assert.Equal([(10, "STATE07")], body.DevStates.CreateStates().Select(s => (s.SdkId, s.StateId)));
        // The four counters come out in this order under snake_case names.
        Assert.Equal([("card_count", 2), ("card_tm_count", 1), ("tz_item_count", 1), ("al_item_count", 4)],
            Assert.Single(body.NumericalHWParams.CreateEvents()).Values.Select(v => (v.ValueName, v.Value)));
        // An empty list of devices gives no events.
        Assert.Empty(new List<HWDevItem>().CreateEvents());
    }

    [Fact]
    public void Change_items_are_written_as_the_controller_reads_them()
    {
        var acs = new AcsChangesApi();
        // Code 786777 should appear as CardNo 00000000000C0159, its hex value padded to 16 digits.
        var card = new ApiAddCard { Id = 1, AccessLevelId = 2, Code = 786777, Options = new() { CardAccess = true, DenyPassage = true } };
        var changes = new ChangesBody.Change(0, ChangeTypes.InitPersDB, [3], [
            acs.CreateCard([3], card),
            acs.CreateAccessLevel([3], new ApiAddLevel(2, true, [new ApiLevelReader(5, 14)])),
            acs.CreateTimeBlock([3], new ApiAddTimeZone(5, true, [])),
            acs.DeleteCard([3], new ApiDelCard("c1", 786777))]);
        var writer = new StringWriter();
        new XmlSerializer(typeof(RequestEnvelope)).Serialize(writer, new RequestEnvelope { Body = new ChangesBody(changes) });
        // XmlSerializer marks each derived item with an xsi:type attribute, which is read with
        // this namespace.
        XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
        var items = Body(writer.ToString()).Element("Changes")!.Element("Change")!.Element("ChangeItems")!.Elements("ChangeItem").ToList();

        Assert.Equal(["CardAddItem", "AccessLevelAddItem", "TimeBlockChangeItem", "CardDelItem"], items.Select(i => (string)i.Attribute(xsi + "type")!));
        Assert.Equal(["AddCard", "AddAL", "AddTB", "DelCard"], items.Select(i => (string)i.Element("Action")!));
        // Device 3 from each Create call is written into every item's Devices list.
        Assert.All(items, i => Assert.Equal("3", (string)i.Element("Devices")!.Element("ID")!));
        Assert.Equal("00000000000C0159", (string)items[0].Element("Card")!.Element("CardNo")!);
        Assert.Equal("34", (string)items[0].Element("Card")!.Element("Options")!);
        // The level's reader entry (5, 14) is written as TBNo 5 and RdrID 14.
        Assert.Equal(("5", "14"), ((string)items[1].Descendants("TBNo").Single(), (string)items[1].Descendants("RdrID").Single()));
        // A time zone given no intervals is still written with one interval covering the whole
        // day, with ActiveDays 127, the seven low bits set.
        var always = items[2].Descendants("TimeInterval").Single();
        Assert.Equal(("00:00:00", "23:59:59", "127"), ((string)always.Element("StartTime")!, (string)always.Element("EndTime")!, (string)always.Element("ActiveDays")!));
        // Unlike the add item, the delete item holds CardNo directly rather than under Card.
        Assert.Equal("00000000000C0159", (string)items[3].Element("CardNo")!);
    }

    [Fact]
    public void A_change_the_controller_refuses_fails_with_its_error_code()
    {
        var localizer = new Strings();
        var refused = new ResponseEnvelope { Body = new() { ChangesResponse = new() { Result = false, ErrCode = 5 } } }
            .AsApiResult(NullLogger.Instance, localizer);
        // A refused change maps error code 5 to the localizer key err_code_5, which Strings
        // returns unchanged.
        Assert.Equal((false, "err_code_5"), (refused.IsSuccess, refused.Error));
        Assert.True(new ResponseEnvelope { Body = new() { ChangesResponse = new() { Result = true } } }.AsApiResult(NullLogger.Instance, localizer).IsSuccess);
    }

    private sealed class Strings : IStringLocalizer
    {
        /// <summary>
        /// Returns the key itself as the text, so results show which key was used.
        /// </summary>
        public LocalizedString this[string name] => new(name, name);
        public LocalizedString this[string name, params object[] arguments] => new(name, string.Format(name, arguments));
        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => [];
    }

    [Fact]
    public void Card_numbers_come_from_short_wiegand_codes_and_numeric_smart_cards_only()
    {
        Assert.True(new Identifier<Wiegand>(new Wiegand(12, 345, 3)).TryConvertToCode(out var wiegand));
        // 12 << 16 | 345 = 786432 + 345 = 786777.
        Assert.Equal(786777, wiegand);
        // The same card with 8 instead of 3 as the third value does not convert.
        Assert.False(new Identifier<Wiegand>(new Wiegand(12, 345, 8)).TryConvertToCode(out _));
        Assert.True(new Identifier<SmartCard>(new SmartCard { Card = "4001" }).TryConvertToCode(out var smart));
        Assert.Equal(4001, smart);
        // A smart card converts only when its text is a decimal number; "A1" fails, and a PIN
        // never converts.
        Assert.False(new Identifier<SmartCard>(new SmartCard { Card = "A1" }).TryConvertToCode(out _));
        Assert.False(new Identifier<Pin>(new Pin("1234")).TryConvertToCode(out _));
    }

    [Fact]
    public void Only_people_with_a_card_an_own_access_point_no_block_and_no_past_expiry_are_sent()
    {
        var reader = new IxrarenUnit("d/r", "AX_ELSYS2_DEV_DOOR_RDR", "Reader", dralaria.primitives.consts.UnitType.Reader, new Dictionary<string, object>().CreateSettings());
        // The access point names the reader's uid "d/r", so this level belongs to the reader
        // passed below.
        var level = FactoryExtension.CreateLevel("l1", 1, "Door", [FactoryExtension.CreateAccessPoint("d/r", "", Timezone.Always)]);
        Person person(Level l, IIdentifier id, bool blocked = false, DateTime? expired = null) => new Person() with
        {
            Properties = new Properties(blocked, false, false, null, expired),
            AccessData = new AccessData([l], [id])
        };
        var card = new Identifier<Wiegand>(new Wiegand(12, 345, 3));

        Assert.True(Elsys2DataConsumer.IsOwnPerson(person(level, card), [reader]));
        Assert.True(Elsys2DataConsumer.IsOwnPerson(person(Level.Everywhere, card, expired: DateTime.UtcNow.AddDays(1)), [reader]));
        Assert.False(Elsys2DataConsumer.IsOwnPerson(person(level, new Identifier<Pin>(new Pin("1"))), [reader]));
        // A level with no access points gives this reader nothing, so the person is not sent.
        Assert.False(Elsys2DataConsumer.IsOwnPerson(person(FactoryExtension.CreateLevel("l2", 2, "Other", []), card), [reader]));
        Assert.False(Elsys2DataConsumer.IsOwnPerson(person(level, card, blocked: true), [reader]));
        // An expiry in the past excludes the person, while one in the future is allowed.
        Assert.False(Elsys2DataConsumer.IsOwnPerson(person(level, card, expired: DateTime.UtcNow.AddDays(-1)), [reader]));
    }

    [Fact]
    public void Action_ids_are_REACT_with_two_hex_digits_and_go_to_the_units_object()
    {
        var door = new IxrarenUnit("d/door", "AX_ELSYS2_DEV_DOOR", "Door", dralaria.primitives.consts.UnitType.Object,
            new Dictionary<string, object> { ["sdk_id"] = 13 }.CreateSettings());
        var command = new IxrarenAction("d/door", "REACT1F", new Dictionary<string, object>().CreateSettings()).CreateCommand(NullLogger.Instance, door);
        // REACT1F gives reaction 0x1F, sent to the door's sdk_id 13 with the door's device type.
        Assert.Equal(new ApiReact(13, 0x1F, DevTypes.Door), command);
        // One hex digit is not enough: the id must have exactly two.
        Assert.Throws<CoreException>(() => new IxrarenAction("d/door", "REACT1", new Dictionary<string, object>().CreateSettings()).CreateCommand(NullLogger.Instance, door));
    }

    [Fact]
    public async Task Configuration_pages_join_into_networks_with_their_lines_doors_readers_and_own_parts()
    {
        // Pages are served by request number; NextCmdNo 2 asks for a second page and -1 ends the
        // load, and a third request would throw KeyNotFoundException.
        var pages = new Dictionary<int, string>
        {
            [1] = """
                <GetSysConfigResponse><Result>true</Result><NextCmdNo>2</NextCmdNo>
                  <MBNets><MBNet><ID>1</ID><Name>Net</Name><MBNetType>Master</MBNetType><MNAddr>4</MNAddr></MBNet></MBNets>
                  <Lines><Line><ID>2</ID><Name>Line</Name><MasterMNAddr>0</MasterMNAddr></Line></Lines>
                </GetSysConfigResponse>
                """,
            [2] = """
                <GetSysConfigResponse><Result>true</Result><NextCmdNo>-1</NextCmdNo>
                  <Devices><Device><ID>3</ID><Name>Ctrl</Name><CUAddr>1</CUAddr><MBType>0</MBType><LineID>2</LineID><SubDevices>
                    <SubDevice><ID>13</ID><Name>Gate</Name><DevType>4</DevType><Addr>1</Addr></SubDevice>
                    <SubDevice><ID>15</ID><Name>Out</Name><DevType>19</DevType><Addr>2</Addr><ParentDoor>1</ParentDoor><ParentDoorID>13</ParentDoorID><ReaderRole>true</ReaderRole></SubDevice>
                    <SubDevice><ID>16</ID><Name>Hall</Name><DevType>13</DevType><Addr>2</Addr><UseMNOPS>true</UseMNOPS></SubDevice>
                  </SubDevices></Device></Devices>
                </GetSysConfigResponse>
                """
        };
        var api = new ElsysApi(NullLogger<ElsysApi>.Instance, null!, null!,
            new HttpClient(new Controller(n => pages[n])) { BaseAddress = new Uri("http://127.0.0.1:1") });

        // Both pages join into a single network.
        var network = Assert.Single(await api.LoadConfiguration(default).ToListAsync());
        // Device 16, marked UseMNOPS, becomes a local part placed at network level, ahead of the
        // controller group.
        Assert.Equal(["AX_ELSYS2_LOCAL_PART", "AX_ELSYS2_CTRL_GROUP"], network.Children.Select(c => c.InternalType));
        // The local part's name gets a leading "*".
        Assert.Equal("*Hall", network.Children[0].Name);
        // Controller group, then its one controller, then its one sub-device: DevType 4 becomes a
        // gate.
        var gate = Assert.Single(Assert.Single(network.Children[1].Children).Children);
        Assert.Equal("AX_ELSYS2_DEV_GATE", gate.InternalType);
        var reader = Assert.Single(gate.Children);
        // Sub-device 15 has ParentDoorID 13, so it sits under the gate as its reader; with
        // ReaderRole true its direction is 1.
        Assert.Equal(("AX_ELSYS2_DEV_GATE_RDR", 1), (reader.InternalType, (int)reader.Settings.Single(p => p.Id == "direction").Val));
    }
}
