/*
 * Tests the rules the Beltano driver applies to server objects, without a server. These cover
 * BeltanoId parsing and formatting, mapping driver type strings to unit types and groups, ordering
 * drivers parent first, deriving state ids, formatting controller and converter settings, and
 * converting schedules between intervals and week records. Every case builds its server object
 * through the Driver helper.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.models;
using dralaria.driver.beltano.module.extensions;
using dralaria.driver.beltano.module.types;

namespace dralaria.driver.beltano.tests;

/// <summary>
/// The rules the driver reads the server's objects by: ids, driver types and their tree, states,
/// settings and schedules.
/// </summary>
public class BeltanoRulesTests
{
    private const string Door = "VVIInvestment.BeltaNo.Driver.Acs.TwoSidedDoorDriver, Acs";
    private const string Can = "VVIInvestment.BeltaNo.Driver.Acs.CanControllerDriver, Acs";

    /// <summary>
    /// Builds a server driver record with only Low64 of its id and parent set. A null parent leaves
    /// ParentId null, which makes it a root, and each value becomes a named property value.
    /// </summary>
    private static LDriverFullInfo Driver(string type, ulong id = 1, ulong? parent = null, DeviceStateEnum state = DeviceStateEnum.Ok,
        params (string Name, string Value)[] values) => new()
    {
        Id = new Uuid { Low64 = id }, DriverType = new NullableString { Val = type }, State = state,
        ParentId = parent is null ? null : new NullableUuid { Id = new Uuid { Low64 = parent.Value } },
        States = { values.Select(v => new LResourcePropertyValue { PropertyName = v.Name, Value = new NullableString { Val = v.Value } }) }
    };

    [Fact]
    public void Ids_keep_their_group_and_uuid_through_the_unit_settings()
    {
        var uuid = new Uuid { High64 = 0x0102030405060708, Low64 = ulong.MaxValue };
        // An id made from a uuid must survive conversion to text and back, even with a Low64 of
        // all ones.
        Assert.Equal(uuid, new BeltanoId(new BeltanoId(uuid).ToString()).ToUuid());
        Assert.Equal(BeltanoId.KeysGroup, new BeltanoId(BeltanoId.KeysGroup.ToString()));
        // A blank string parses as the root id.
        Assert.Equal(BeltanoId.Root, new BeltanoId(" "));
        // Base64 text of the wrong content is refused: 19 zero bytes throw
        // InvalidOperationException, and 20 bytes starting with 7 throw ArgumentException.
        // KeysGroup has no uuid.
        Assert.Throws<InvalidOperationException>(() => new BeltanoId(Convert.ToBase64String(new byte[19])));
        Assert.Throws<ArgumentException>(() => new BeltanoId(Convert.ToBase64String([7, 0, 0, 0, .. new byte[16]])));
        Assert.Throws<InvalidOperationException>(() => BeltanoId.KeysGroup.ToUuid());
    }

    [Fact]
    public void Driver_types_are_read_before_the_assembly_name_and_give_the_unit_type_and_group()
    {
        // Only the class name before the comma decides the type, so either door driver class maps
        // to DOOR.
        Assert.Equal(BeltanoTypes.DOOR, Driver("VVIInvestment.BeltaNo.Driver.Acs.OneSidedDoorDriver, Acs").GetInternalType());
        var usb = Driver("VVIInvestment.BeltaNo.Driver.Acs.UsbCanConverterDriver, Acs");
        // A converter class can be UNRESOLVED as a unit yet still belong to CONVERTERS_GROUP. A
        // door has no group, and an empty type gives BeltanoObjectUnresolved.
        Assert.Equal((BeltanoTypes.UNRESOLVED, GroupId.CONVERTERS_GROUP), (usb.GetInternalType(), usb.GetGroup()));
        Assert.Equal(GroupId.NONE, Driver(Door).GetGroup());
        Assert.IsType<BeltanoObjectUnresolved>(BeltanoObjectBase.Create(Driver("")));
    }

    [Fact]
    public void Drivers_come_parent_first_and_those_outside_the_branch_stay_out()
    {
        var drivers = new[] { Driver(Door, 3, 2), Driver(Can, 2, 1), Driver(Can, 1), Driver(Door, 4, 9) };
        // Sorting from drivers[2], the root with id 1, yields parent and child pairs down the
        // chain 1, 2, 3. Driver 4, whose parent 9 is not in the list, is left out.
        Assert.Equal([(null, 1ul), (1ul, 2ul), (2ul, 3ul)], drivers.TopologySort(drivers[2]).Select(p => (p.parent?.Id.Low64, p.child.Id.Low64)));
    }

    [Fact]
    public void Door_and_controller_states_come_from_the_driver_state_and_properties()
    {
        static string[] ids(LDriverFullInfo driver) => BeltanoState.Create(driver).StateIds.ToArray();
        // The device state gives OK or MALFUNCTION, and IsBlocked, OpenState and Sensors each give
        // one door state. A door without values reads as disarmed, opened and unblocked, and an
        // unknown type with an undefined device state gives only STATE_UNKNOWN.
        Assert.Equal(["STATE_ARMED", "STATE_BLOCKED", "STATE_CLOSED", "STATE_MALFUNCTION"],
            ids(Driver(Door, state: DeviceStateEnum.Malfunction, values: [("IsBlocked", "True"), ("OpenState", "Closed"), ("Sensors", "OnGuard")])));
        Assert.Equal(["STATE_DISARMED", "STATE_OK", "STATE_OPENED", "STATE_UNBLOCKED"], ids(Driver(Door)));
        Assert.Equal(["STATE_ACCUMULATOR_ALARM", "STATE_OK", "STATE_TAMPER_ALARM"],
            ids(Driver(Can, values: [("Tamper", "Alert"), ("Accumulator", "Low")])));
        Assert.Equal(["STATE_UNKNOWN"], ids(Driver("Other", state: (DeviceStateEnum)42)));
        // Two states built from equal records compare equal.
        Assert.Equal(BeltanoState.Create(Driver(Door, values: [("Sensors", "OnGuard")])), BeltanoState.Create(Driver(Door, values: [("Sensors", "OnGuard")])));
    }

    [Fact]
    public void Controller_and_converter_settings_are_formatted_from_the_driver_properties()
    {
        var can = new BeltanoObjectCanController(Driver(Can, values: ("SID", "255")));
        // The SID prints as three hex bytes, so 255 gives 00:00:FF. A missing bus address reads as
        // -1.
        Assert.Equal(("00:00:FF", -1), (can.SID, can.BusAddress));
        var converter = new BeltanoObjectLanConverter(Driver(Can, values: [("MacAddress", "11259375"), ("FirmwareMajorVersion", "3")]));
        // The MAC is the decimal value printed as six hex bytes: 11259375 is 0xABCDEF, giving
        // 00:00:00:AB:CD:EF. A major firmware version alone gives Unknown.
        Assert.Equal(("00:00:00:AB:CD:EF", "Unknown"), (converter.MAC, converter.Version));
    }

    [Fact]
    public void Schedules_keep_the_intervals_of_each_day_to_the_minute()
    {
        // Intervals start at hh:30:45. Taking Monday keeps only the Monday-and-Friday interval and
        // drops the seconds, so 8:30:45 becomes 8:30:00.
        TimezoneInterval interval(ActiveDay days, int hour) => new("", "", days, new DateTime(1, 1, 1, hour, 30, 45), new DateTime(1, 1, 1, hour + 4, 0, 0));
        var monday = new[] { interval(ActiveDay.Monday | ActiveDay.Friday, 8), interval(ActiveDay.Sunday, 13) }.GetRGTimeIntervalsForDay(DayOfWeek.Monday);
        var start = Assert.Single(monday).StartTime;
        Assert.Equal((8, 30, 0), (start.Hours, start.Minutes, start.Seconds));
        // Putting those day intervals on Friday of a week record and converting back gives one
        // Friday interval from 8:30 to 12:00.
        var timezone = new AcsWeekFull { Friday = new AcsDaySchedule { DayIntervals = monday.ToDayIntervals() } }.ToTimezone();
        var day = Assert.Single(timezone.Intervals);
        Assert.Equal((ActiveDay.Friday, new TimeSpan(8, 30, 0), new TimeSpan(12, 0, 0)), (day.Days, day.Begin.TimeOfDay, day.End.TimeOfDay));
    }
}
