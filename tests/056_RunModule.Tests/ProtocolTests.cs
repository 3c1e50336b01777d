/*
 * Checks the pieces the Orion driver's jobs are built from, without a host or a network. It covers
 * building and parsing XML-RPC packets and navigating their values, turning the core's port and
 * device lists into a tree, and converting keys and PINs to and from the core's byte layout. It
 * also covers reading linked-object lists from settings, ranking states, checking answers, and
 * building timezone and table rows. Each test works on values built inline from small XML helpers,
 * so the tests share only the code page registration.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.adapter.abstractions;
using dralaria.primitives.poco.interfaces.messages;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging.Abstractions;
using RunModule;

namespace dralaria.driver.sdk_orion.tests;

/// <summary>
/// The rules the jobs rest on: the XML-RPC packets and values, the core's device list, key codes,
/// linked-object lists, state levels, answer checks and the table rows the driver writes.
/// </summary>
public class ProtocolTests
{
    // The driver registers the code pages when its controller is built; these tests build no controller.
    static ProtocolTests() => System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);

    /// <summary>
    /// Fails the test when TryParse rejects the text; isEvent is passed on for incoming method
    /// calls.
    /// </summary>
    static OrionPacket Parse(string text, bool isEvent = false)
    {
        Assert.True(OrionPacket.TryParse(text, out var packet, isEvent));
        return packet;
    }

    static string Value(string inner) => $"<value>{inner}</value>";
    static string Member(string name, string value) => $"<member><name>{name}</name>{Value(value)}</member>";

    [Fact]
    public void A_request_is_one_methodCall_in_code_page_1251_and_no_values_leave_out_the_params()
    {
        // A struct keeps its members in the order given, and the Cyrillic text stays in the
        // request as characters under the declared windows-1251 encoding.
        var request = new OrionPacket("CONTROLRELAY", new RPCStruct(new RPCMember("NAME", new RPCString("Реле")), new RPCMember("COMMAND", new RPCInt(1)))).GetRequest();
        Assert.Equal("<?xml version=\"1.0\" encoding=\"windows-1251\"?><methodCall><methodName>CONTROLRELAY</methodName><params><param>"
            + Value($"<struct>{Member("NAME", "<string>Реле</string>")}{Member("COMMAND", "<int>1</int>")}</struct>") + "</param></params></methodCall>", request);
        // A packet built with no values has no params element at all.
        Assert.EndsWith("<methodCall><methodName>GetInfo</methodName></methodCall>", new OrionPacket("GetInfo").GetRequest());
        // The confirmation is compared with all whitespace removed, so its layout may vary but its
        // elements may not.
        Assert.Equal("<methodResponse><params></params></methodResponse>", OrionPacket.GetConfirmation().Replace("\r", "").Replace("\n", "").Replace(" ", ""));
    }

    [Fact]
    public void Answers_faults_and_events_are_parsed_after_any_leading_text()
    {
        // Text before the XML, here an HTTP status line, is skipped. A response's MethodName is
        // "params", and member names match without regard to case, so GUID finds guid.
        var answer = Parse("HTTP/1.1 200 OK\r\n\r\n<methodResponse><params><param>" + Value($"<struct>{Member("RESULTDATA", $"<struct>{Member("guid", "<string>g1</string>")}</struct>")}</struct>") + "</param></params></methodResponse>");
        Assert.Equal(("params", "g1"), (answer.MethodName, answer.Navigate<RPCString>(0, "RESULTDATA", "GUID").Value));

        // A fault response gets MethodName "fault", and its struct is Values[0].
        var fault = Parse("<methodResponse><fault>" + Value($"<struct>{Member("faultCode", "<int>4</int>")}{Member("faultString", "<string>Bad</string>")}</struct>") + "</fault></methodResponse>");
        Assert.Equal(("fault", "Bad"), (fault.MethodName, fault.Values[0].Navigate<RPCString>("faultString").Value));

        // Parsed as an event, a methodCall keeps its method name. The path 0, 0, "VALUE" means the
        // first param, then the first array item, then member VALUE.
        var ev = Parse("<methodCall><methodName>ONRSEVENT</methodName><params><param>" + Value($"<array><data><value><struct>{Member("VALUE", "<int>7</int>")}</struct></value></data></array>") + "</param></params></methodCall>", true);
        Assert.Equal(("ONRSEVENT", 7), (ev.MethodName, ev.Navigate<RPCInt>(0, 0, "VALUE").Value));
        // A call with no method name, a response with neither params nor fault, and a cut-off
        // document are all rejected.
        Assert.False(OrionPacket.TryParse("<methodCall/>", out _));
        Assert.False(OrionPacket.TryParse("<methodResponse><x/></methodResponse>", out _));
        Assert.False(OrionPacket.TryParse("<methodResponse><params><param><value>", out _));
    }

    [Fact]
    public void Values_keep_their_formats_and_navigation_stops_at_a_wrong_step()
    {
        // DateTime.MinValue is written as 1900-01-01 at midnight rather than as year 1.
        Assert.Equal("<value><dateTime.iso8601>19000101T00:00:00</dateTime.iso8601></value>", new RPCDateTime(DateTime.MinValue).GetRawData().ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
        var parsed = Parse("<methodResponse><params><param>" + Value($"<struct>{Member("T", "<dateTime.iso8601>20240131T08:05:00</dateTime.iso8601>")}{Member("B", "<boolean>1</boolean>")}{Member("A", $"<array><data><value><struct>{Member("S", "<string>x</string>")}</struct></value></data></array>")}</struct>") + "</param></params></methodResponse>");
        // Member "t" finds "T" because names match without regard to case.
        Assert.Equal(new DateTime(2024, 1, 31, 8, 5, 0), parsed.Navigate<RPCDateTime>(0, "t").Value);
        Assert.True(parsed.Navigate<RPCBool>(0, "B").Value);
        Assert.Equal("x", parsed.Navigate<RPCString>(0, "A", 0, "S").Value);
        // Navigate returns null instead of throwing when a step runs past an array's end, lands on
        // a value of another type, or asks for a missing param.
        Assert.Null(parsed.Navigate<RPCString>(0, "A", 1, "S"));
        Assert.Null(parsed.Navigate<RPCStruct>(0, "A", 0, "S"));
        Assert.Null(parsed.Navigate<RPCInt>(0, "B"));
        Assert.Null(parsed.Navigate<RPCString>(1, "A"));
    }

    [Fact]
    public void The_device_list_puts_devices_outside_a_console_under_a_virtual_one()
    {
        // Builds one port entry; LOOPSTATE ACTIVE gives an active port and DISACTIVE an inactive
        // one.
        static string port(int number, string loop) => $"<value><struct>{Member("NUMBERPORT", $"<int>{number}</int>")}{Member("TYPEPROTOCOL", "<int>2</int>")}{Member("PORTPRIORITY", "<int>3</int>")}{Member("TYPECONVERTER", "<int>2</int>")}{Member("PORTBAUD", "<int>9600</int>")}{Member("LOOPSTATE", $"<string>{loop}</string>")}</struct></value>";
        var cfg = Parse("<methodResponse><params><param>" + Value($"<struct>{Member("RESULTDATA", $"<struct>{Member("PORTS", $"<array><data>{port(1, "ACTIVE")}{port(2, "DISACTIVE")}</data></array>")}</struct>")}</struct>") + "</param></params></methodResponse>");
        var device = $"<value><struct>{Member("DEVICEADDRESS", "<int>5</int>")}{Member("DeviceType", "<int>4</int>")}{Member("DeviceVersion", "<int>300</int>")}</struct></value>";
        var devices = Parse("<methodResponse><params><param>" + Value($"<struct>{Member("ComPortList", $"<array><data><value><struct>{Member("COMPORT", "<int>1</int>")}{Member("DEVICELIST", $"<array><data>{device}</data></array>")}</struct></value></data></array>")}</struct>") + "</param></params></methodResponse>");

        // Parse joins the port settings from the configuration answer with the device list grouped
        // by COMPORT.
        var ports = DeviceListParser.Parse(cfg, devices);
        Assert.Equal([(1, true), (2, false)], ports.Select(p => (p.Address, p.IsActive)));
        var pult = Assert.Single(ports[0].Pults);
        // Device 5 is under no console, so a virtual console at address 0 is made for it, with
        // version 255 and state 251.
        Assert.Equal((0, 255, 251), (pult.Address, pult.Version, pult.State));
        var only = Assert.Single(pult.Devices);
        // DeviceType 4 counts as an access controller device. Its state starts at 250, listed as
        // STATE0250.
        Assert.Equal((5, true, 250), (only.Address, only.IsAcsDevice, only.State));
        Assert.Equal(["STATE0250"], only.GetStateList(true));
        // Port 2 has no devices in the list, so it gets no console.
        Assert.Empty(ports[1].Pults);
    }

    [Fact]
    public void Key_codes_follow_the_touch_memory_and_wiegand_layouts_both_ways()
    {
        Assert.Equal(0xA2, Utils.CalcCrc8([0x02, 0x1C, 0xB8, 0x01, 0x00, 0x00, 0x00]));
        // A Wiegand key becomes eight bytes. They are 0x01, then card 4660 (0x1234) low byte
        // first, then facility 7, three zero bytes, and last a CRC8 over the first seven.
        Assert.True(Utils.TryGetBolidKeyBytes(new Identifier<Wiegand>(new Wiegand(7, 4660, 3)), out var wiegand));
        Assert.Equal([0x01, 0x34, 0x12, 0x07, 0x00, 0x00, 0x00], wiegand![..7]);
        Assert.Equal(Utils.CalcCrc8(wiegand[..7]), wiegand[7]);
        // A sixteen-digit hex touch memory code becomes its eight bytes in reverse order, the
        // string's last pair first; "xyz" is refused.
        Assert.True(Utils.TryGetBolidKeyBytes(new Identifier<TouchMemory>(new TouchMemory("0A000001A2B3C402")), out var tm));
        Assert.Equal([0x02, 0xC4, 0xB3, 0xA2, 0x01, 0x00, 0x00, 0x0A], tm);
        Assert.False(Utils.TryGetBolidKeyBytes(new Identifier<TouchMemory>(new TouchMemory("xyz")), out _));

        // Wraps key bytes the way the core returns them: a CODETYPE and a CODE array of ints.
        RPCStruct key(int type, IEnumerable<byte> code) => new(new RPCMember("CODETYPE", new RPCInt(type)), new RPCMember("CODE", new RPCArray(code.Select(b => (RPCValue)new RPCInt(b)))));
        // With CODETYPE 3 the bytes are read back. The Wiegand layout gives facility and card as
        // decimal text, and the touch memory layout gives an empty facility and the hex code.
        Assert.True(Utils.TryGetIntellectCardByBolidKeyData(key(3, wiegand), out var facility, out var card, out var touchMemory, out _));
        Assert.Equal(("7", "4660"), (facility, card));
        Assert.True(Utils.TryGetIntellectCardByBolidKeyData(key(3, tm), out facility, out _, out touchMemory, out _));
        Assert.Equal(("", "0A000001A2B3C402"), (facility, touchMemory));

        // Each PIN digit becomes one byte holding its value, and CODETYPE 2 reads the bytes back
        // as the PIN text; a letter or an empty PIN is refused.
        Assert.True(Utils.TryGetBolidPinBytes("4021", out var pin));
        Assert.Equal([4, 0, 2, 1], pin);
        Assert.True(Utils.TryGetIntellectCardByBolidKeyData(key(2, pin!), out _, out _, out _, out var pinText));
        Assert.Equal("4021", pinText);
        Assert.False(Utils.TryGetBolidPinBytes("12a4", out _));
        Assert.False(Utils.TryGetBolidPinBytes("", out _));
    }

    /// <summary>
    /// Builds an INIT message with objtype and objid set, plus any extra parameters.
    /// </summary>
    static Msg Params(string type, string id, params (string Key, object Value)[] values)
    {
        var msg = new Msg(type, id, "INIT");
        msg.SetParam("objtype", type);
        msg.SetParam("objid", id);
        foreach (var (key, value) in values) msg.SetParam(key, value);
        return msg;
    }

    [Fact]
    public void Linked_objects_are_read_from_list_settings_by_id_and_type()
    {
        var parts = new[] { new Partition(Params("SDK_ORION_PART", "p1"), NullLogger.Instance), new Partition(Params("SDK_ORION_PART", "p2"), NullLogger.Instance) };
        // PARTS.id.count gives three entries. p2 has the partition type, p9 matches no partition,
        // and p1 has another type, so only p2 is linked.
        var relay = Params("SDK_ORION_RELAY", "r1", ("PARTS.id.count", 3), ("PARTS.id.0", "p2"), ("PARTS.type.0", "SDK_ORION_PART"),
            ("PARTS.id.1", "p9"), ("PARTS.id.2", "p1"), ("PARTS.type.2", "SDK_ORION_GROUP"));
        Assert.Equal(["p2"], Utils.ParseSyncLib(relay, parts, "PARTS").Select(p => p.CoreId));
        // Without the count setting the list is empty.
        Assert.Empty(Utils.ParseSyncLib(Params("SDK_ORION_RELAY", "r2"), parts, "PARTS"));
        // IsParamChanged compares one named parameter of two messages.
        Assert.True(Utils.IsParamChanged(Params("X", "1", ("baud", 9600)), Params("X", "1", ("baud", 19200)), "baud"));
    }

    [Fact]
    public void States_are_four_digit_ids_and_the_listed_numbers_are_critical()
    {
        // Numbers are zero-padded to four digits after the STATE or EVENT prefix.
        Assert.Equal(("STATE0003", "EVENT0250"), (Utils.GetStringState(3), Utils.GetStringEvent(250)));
        var states = new BolidStateMachine();
        StateRecord state(string id) => new("u", "T", "n", id, id, true, "", DateTime.Now, Guid.NewGuid(), AlarmLevel.Normal);
        // Every record is given Normal, yet STATE0003 and CORE_LOST come out Critical. The
        // lowercase state0003 stays Normal, so the lookup is case-sensitive.
        foreach (var id in new[] { "STATE0003", "STATE0010", "CORE_LOST", "state0003" })
            states.Update(state(id));
        Assert.Equal([AlarmLevel.Critical, AlarmLevel.Normal, AlarmLevel.Critical, AlarmLevel.Normal],
            new[] { "STATE0003", "STATE0010", "CORE_LOST", "state0003" }.Select(id => states.StateContainer[id].Level));
    }

    [Fact]
    public void An_answer_counts_unless_it_is_missing_or_a_fault_and_an_access_point_needs_readers()
    {
        var device = new ACS(Params("SDK_ORION_ACS", "1.1.1.3", ("type", 16)), NullLogger.Instance);
        // A response with empty params counts as an answer; a null packet or a fault does not.
        Assert.True(device.CheckAnswerAndNotify(Parse("<methodResponse><params></params></methodResponse>"), "x", null!));
        Assert.False(device.CheckAnswerAndNotify(null!, "x", null!));
        Assert.False(device.CheckAnswerAndNotify(Parse("<methodResponse><fault>" + Value($"<struct>{Member("faultString", "<string>no</string>")}</struct>") + "</fault></methodResponse>"), "x", null!));
        // With no readers given, building access point rows returns this error text.
        Assert.Equal("Ошибка точки доступа. Отсутствуют считыватели!", device.TryFillAccessPointTableRaws([], []));
    }

    [Fact]
    public void A_timezone_takes_three_core_ids_and_its_intervals_pair_as_entry_and_exit()
    {
        // Timezone 2 takes the three consecutive core ids 5, 6 and 7.
        Assert.Equal([5, 6, 7], RefreshTablesHelper.GetTimezoneTableRaws(2, Timezone.Always).Select(r => ((RPCInt)r.TableParams.First().Value).Value));
        TimezoneInterval interval(int from, int to) => FactoryExtension.CreateTimezoneInterval("i", "i", ActiveDay.Monday, DateTime.Today.AddHours(from), DateTime.Today.AddHours(to));
        var pair = FactoryExtension.CreateTimezone("t", 1, "t", [interval(8, 12), interval(13, 18)]);
        // The first list holds one row per distinct interval, so the two different intervals give
        // 2 and the duplicated pair gives 1; the other two lists hold one row each.
        Assert.Equal([2, 1, 1], RefreshTablesHelper.GetTimezoneIntervalsTableRaws(1, pair).Select(l => l.Count));
        var same = FactoryExtension.CreateTimezone("t", 1, "t", [interval(8, 12), interval(8, 12)]);
        Assert.Equal([1, 1, 1], RefreshTablesHelper.GetTimezoneIntervalsTableRaws(1, same).Select(l => l.Count));
        var ids = RefreshTablesHelper.GetTimezoneIntervalsTableRaws(1, pair)[0].Select(r => ((RPCInt)r.TableParams.First().Value).Value);
        // The rows in timezone 1's first list take ids 20 and 21.
        Assert.Equal([20, 21], ids);
    }

    [Fact]
    public void Table_rows_are_split_into_packets_of_the_given_size()
    {
        // Seven rows with a packet size of 3 give packets of 3, 3 and 1 rows, each packet's rows
        // sitting under TableList[0].DataList.
        var rows = Enumerable.Range(1, 7).Select(i => new TablesHelper.TableRaw(new TablesHelper.TableParam("ID", new RPCInt(i)))).ToList();
        var data = new TablesHelper.TableData(TablesHelper.TableData.Actions.Insert, "PERSONS", rows);
        Assert.Equal([3, 3, 1], TablesHelper.GetRefreshTablePackets(3, data).Select(p => p.Navigate<RPCArray>(0, "TableList", 0, "DataList").Values.Count));
        // A packet size of zero is rejected with ArgumentException.
        Assert.Throws<ArgumentException>(() => TablesHelper.GetRefreshTablePackets(0, data));
    }
}
