/*
 * Tests the access control module's protocol helpers without a terminal or a host. They cover
 * parsing device ability XML into counts and verify modes, card number converters in both
 * directions, and mapping SDK event codes to access passes and to units. A final check confirms
 * that the module's unit metadata and strings declare every event the module can raise, reading
 * the metadata and resource files from the iv folder beside the test binaries.
 */
using System.Text.Json.Nodes;
using System.Xml.Linq;
using dralaria.boilerplate.common.extension;
using dralaria.boilerplate.data.model;
using dralaria.driver.hikvision.acs.module.api.extensions;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.card_converters;
using HikSDKWrapper;
using HikSDKWrapper.isapi.models;
using Xunit;

namespace dralaria.driver.hikvision.acs.module.tests;

/// <summary>The rules the jobs rest on: the device's abilities, card formats and event mapping.</summary>
public class ProtocolTests
{
    /// <summary>
    /// Parses the acs and basic ability documents with an empty third document; the parse must
    /// succeed, so data is not null after it.
    /// </summary>
    private static DeviceAbilityData parse(string acs, string basic = "<B/>")
    {
        Assert.True(DeviceAbilityData.TryParse(XElement.Parse(acs), XElement.Parse(basic), XElement.Parse("<C/>"), out var data));
        return data!;
    }

    [Fact]
    public void Abilities_give_readers_per_door_and_refuse_more_than_four_doors()
    {
        // Two doors and four readers give two readers per door; input and output counts come from
        // the basic document's hardware section, 3 and 1.
        var data = parse("<A><doorNo max=\"2\"/><cardReaderNo max=\"4\"/><caseSensorNo max=\"1\"/></A>",
            "<B><HardwareCapability><AlarmInPortNum>3</AlarmInPortNum><AlarmOutPortNum>1</AlarmOutPortNum></HardwareCapability></B>");
        Assert.Equal((2, 2, 3, 1, 1), (data.DoorsCount, data.ReadersPerDoor, data.InputsCount, data.OutputsCount, data.CaseSensorsCount));
        // With eight doors, more than the four allowed, the door count and the readers-per-door
        // count are both 0.
        var tooMany = parse("<A><doorNo max=\"8\"/><cardReaderNo max=\"8\"/></A>");
        Assert.Equal((0, 0), (tooMany.DoorsCount, tooMany.ReadersPerDoor));
    }

    [Fact]
    public void Verify_modes_are_read_by_their_names_and_unknown_ones_are_skipped()
    {
        // The four names give four methods in the same order, with the unknown name giving
        // INVAILD; a document without the element gives an empty list.
        var data = parse("<A><AcsWorkStatus><cardReaderVerifyMode opt=\"card,cardOrPw,faceAndFp,bogus\"/></AcsWorkStatus></A>");
        Assert.Equal([VerifyMethod.CARD, VerifyMethod.CARD_OR_PASS, VerifyMethod.FACE_AND_FINGERPRINT, VerifyMethod.INVAILD], data.VerifyMethods);
        Assert.Empty(parse("<A/>").VerifyMethods);
    }

    [Fact]
    public void Card_formats_convert_both_ways_and_refuse_what_they_cannot_hold()
    {
        var hikvision = new HikvisionConverter();
        // HikvisionConverter refuses an 11-digit number and a number containing hex letters, while
        // a decimal number survives a round trip unchanged.
        Assert.Null(hikvision.Convert("12345678901"));
        Assert.Null(hikvision.Convert("12AB"));
        Assert.Equal("4660", hikvision.Convert(hikvision.Convert("4660")!));

        // With these arguments, "01204660" splits into facility 12 and card 4660 and rebuilds to
        // the same string; facility 256 and a four-digit input are both refused.
        var wiegand = new WiegandConverter(true, 255ul);
        var id = Assert.IsType<Identifier<Wiegand>>(wiegand.Convert("01204660"));
        Assert.Equal((12u, 4660u), (id.Id.Facility, id.Id.Card));
        Assert.Equal("01204660", wiegand.Convert(id));
        Assert.Null(wiegand.Convert("25604660"));
        Assert.Null(wiegand.Convert("4660"));

        // Built with true, MifareConverter keeps leading zeros on the way back; built with false,
        // "0042" comes back as "42".
        Assert.Equal("0042", new MifareConverter(true).Convert(new MifareConverter(true).Convert("0042")!));
        Assert.Equal("42", new MifareConverter(false).Convert(new MifareConverter(false).Convert("0042")!));
    }

    [Fact]
    public void Only_passes_of_the_main_event_type_count_as_access_and_events_name_their_unit()
    {
        // A legal card pass counts only under MAJOR_EVENT; the same minor code under MAJOR_ALARM
        // does not.
        Assert.True(SDKLogMajorTypesEnum.MAJOR_EVENT.IsAccessInOutEvent((uint)EventMinorEventEnum.LEGAL_CARD_PASS));
        Assert.False(SDKLogMajorTypesEnum.MAJOR_EVENT.IsAccessInOutEvent((uint)EventMinorEventEnum.CARD_NO_RIGHT));
        Assert.False(SDKLogMajorTypesEnum.MAJOR_ALARM.IsAccessInOutEvent((uint)EventMinorEventEnum.LEGAL_CARD_PASS));

        // Input number 2 maps to input 1; when a reader number is also set, the reader is named
        // instead; with no numbers set, the event goes to the root with 0.
        var info = new NET_DVR_ACS_EVENT_INFO { dwAlarmInNo = 2 };
        Assert.Equal(("AX_HIKVISION_ACS_INPUT", 1u), info.GetDeviceInfo());
        Assert.Equal(("AX_HIKVISION_ACS_READER", 3u), (info with { dwCardReaderNo = 3 }).GetDeviceInfo());
        Assert.Equal(("AX_HIKVISION_ACS_ROOT", 0u), new NET_DVR_ACS_EVENT_INFO().GetDeviceInfo());
        // A time of 24:00:00 is read as 23:59:59, the end of the same day.
        Assert.Equal(new TimeSpan(23, 59, 59), "24:00:00".TimeToDateTime()!.Value.TimeOfDay);
    }

    [Fact]
    public void Every_event_the_driver_raises_is_declared_on_its_unit_with_its_string()
    {
        var iv = Path.Combine(AppContext.BaseDirectory, "iv");
        var meta = JsonNode.Parse(AxcnfgJsonExtensions.CombineAxcnfg(iv, "dralaria.driver.hikvision.acs"))!;
        var strings = XElement.Load(Path.Combine(iv, "dralaria.driver.hikvision.acs.resx")).Elements("data")
            .ToDictionary(d => (string)d.Attribute("name")!, d => (string)d.Element("value")!);
        // Walks the unit tree depth first, each unit ahead of its children.
        IEnumerable<JsonNode> nodes(JsonNode unit) => (unit["Units"]?.AsArray() ?? []).SelectMany(u => nodes(u!)).Prepend(unit);
        // Maps each unit type to the set of event ids it declares; ToDictionary fails the test if
        // two units share a type.
        var events = nodes(meta["Root"]!).ToDictionary(u => (string)u["InternalType"]!,
            u => u["Events"]!.AsArray().Select(e => (string)e!["Id"]!).ToHashSet());

        // A state that a unit takes reaches the stream as an event of its id on that unit.
        foreach (var unit in nodes(meta["Root"]!))
            foreach (var state in unit["States"]!.AsArray().Select(s => (string)s!["Id"]!))
            {
                Assert.Contains(state, events[(string)unit["InternalType"]!]);
                // Each state also needs a resource string named event_ followed by the lower-cased
                // id.
                Assert.NotEmpty(strings[$"event_{state.ToLower()}"]);
            }

        // The terminal's codes reach the unit its numbers name as EVENT, the major and the minor code.
        string[] unitTypes = [.. new NET_DVR_ACS_EVENT_INFO[] { new() { dwCardReaderNo = 1 }, new() { dwDoorNo = 1 }, new() { dwAlarmInNo = 1 },
            new() { dwAlarmOutNo = 1 }, new() { dwCaseSensorNo = 1 }, new() }.Select(i => i.GetDeviceInfo().Item1)];
        (SDKLogMajorTypesEnum, Type)[] codes = [(SDKLogMajorTypesEnum.MAJOR_ALARM, typeof(AlarmMinorEventEnum)),
            (SDKLogMajorTypesEnum.MAJOR_EXCEPTION, typeof(ExceptionMinorEventEnum)),
            (SDKLogMajorTypesEnum.MAJOR_OPERATION, typeof(OperationMinorEventEnum)), (SDKLogMajorTypesEnum.MAJOR_EVENT, typeof(EventMinorEventEnum))];
        foreach (var (major, minors) in codes)
            foreach (var minor in Enum.GetValues(minors).Cast<uint>())
            {
                // Major and minor are each written as four hex digits, so major 5 with minor 9
                // gives EVENT00050009.
                var id = $"EVENT{(uint)major:X4}{minor:X4}";
                Assert.NotEmpty(strings[$"event_{id.ToLower()}"]);
                // Every code must be declared on every one of those unit types.
                Assert.All(unitTypes, type => Assert.True(events[type].Contains(id), $"{id} on {type}"));
            }
    }
}
