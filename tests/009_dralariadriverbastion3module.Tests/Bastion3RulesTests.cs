/*
 * Checks the tables the module reads the server by. MapperFactory picks a protocol mapper by
 * driver type from the list it is given. Each mapper turns a device type and a code into an event
 * string, a command code or a command parameter. Utils.GetBastionStateString names state codes.
 * IxrarenUnit allows only the states its internal type lists, and reports whether an update
 * changed anything. All four tests share one static factory.
 */
using dralaria.driver.bastion3.module.protocolmapper;
using dralaria.driver.bastion3.module.services;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using Microsoft.Extensions.Localization;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Messages.Services;

namespace dralaria.driver.bastion3.tests;

/// <summary>
/// The rules the driver reads the server by: the mapper of each driver type, event codes and command codes per
/// device type, state codes and the states a unit of each kind can take.
/// </summary>
public class Bastion3RulesTests
{
    /// <summary>
    /// Each mapper class appears once, because the constructor throws ArgumentException when two
    /// mappers share a driver type, as the first test shows.
    /// </summary>
    private static readonly MapperFactory Mappers = new([new ElsysProtocolMapper(), new ZaryaProtocolMapper(), new PunktirProtocolMapper()]);

    [Fact]
    public void Mappers_are_chosen_by_driver_type_and_an_unknown_one_maps_everything_to_the_plain_device()
    {
        Assert.IsType<ZaryaProtocolMapper>(Mappers.GetMapper(258));
        Assert.IsType<PunktirProtocolMapper>(Mappers.GetMapper(379));
        var unknown = Mappers.GetMapper(7);
        // An unmapped driver type such as 7 still gets a mapper. Every device type becomes
        // AX_BASTION3_DEVICE, every event code falls back to INFO, and every command gives -1, the
        // value the command test reads as "no such command".
        Assert.Equal(("AX_BASTION3_DEVICE", "INFO", -1), (unknown.GetInternalType(5), unknown.GetEventString(5, default, 1), unknown.GetCommandCode(5, "ARM")));
        Assert.Throws<ArgumentException>(() => new MapperFactory([new ZaryaProtocolMapper(), new ZaryaProtocolMapper()]));
    }

    [Fact]
    public void Event_codes_mean_what_the_device_type_says_and_unknown_codes_fall_back_to_the_message_kind()
    {
        var elsys = Mappers.GetMapper((int)ExternalDrivers.ELSYS);
        // The same code 1 means something different for each device type: an entry on a door,
        // power off on a controller, a cable break on a sensor.
        Assert.Equal("ACCESS_IN", elsys.GetEventString((int)DeviceType.DOOR, default, 1));
        Assert.Equal("ACCESS_OUT1", elsys.GetEventString((int)DeviceType.TURNSTILE_EL, default, 1001));
        Assert.Equal("ACCESS_DENIED", elsys.GetEventString((int)DeviceType.GATE, default, 161));
        Assert.Equal("POWER_OFF", elsys.GetEventString((int)DeviceType.CONTROLLER, default, 1));
        Assert.Equal("CABLE_BREAK", elsys.GetEventString((int)DeviceType.SENSOR, default, 1));
        Assert.Equal("NO_LICENSES", elsys.GetEventString((int)DeviceType.JOURNALS, default, 240));
        // Code 9999 is in no table, so the string comes from the message kind: Alarm gives ALARM,
        // Fault gives FAULT, and the default kind gives INFO. JOURNALS has no entry for code 1, so
        // it falls back the same way.
        Assert.Equal(("ALARM", "FAULT", "INFO"), (elsys.GetEventString((int)DeviceType.DOOR, MessageKind.Alarm, 9999),
            elsys.GetEventString((int)DeviceType.RELAY, MessageKind.Fault, 9999), elsys.GetEventString((int)DeviceType.JOURNALS, default, 1)));
        // The mappers for driver types 258 and 379 keep their own tables, keyed by raw device type
        // numbers.
        Assert.Equal(("SENSOR_TRIGGERED", "TURNED_ON"), (Mappers.GetMapper(258).GetEventString(12, default, 17), Mappers.GetMapper(379).GetEventString(10, default, 32)));
    }

    [Fact]
    public void Commands_take_the_code_of_their_device_type_and_only_card_and_formula_commands_carry_a_parameter()
    {
        var elsys = Mappers.GetMapper((int)ExternalDrivers.ELSYS);
        // A command maps only under a device type that accepts it. OPEN_DOOR is DeviceCommand.OPEN
        // on a door but -1 on a gate. BYPASSED is -1 on a NO_BYPASS_SENSOR.
        Assert.Equal((int)DeviceCommand.OPEN, elsys.GetCommandCode((int)DeviceType.DOOR, "OPEN_DOOR"));
        Assert.Equal(-1, elsys.GetCommandCode((int)DeviceType.GATE, "OPEN_DOOR"));
        Assert.Equal(-1, elsys.GetCommandCode((int)DeviceType.NO_BYPASS_SENSOR, "BYPASSED"));
        Assert.Equal((12, 3), (Mappers.GetMapper(258).GetCommandCode(48, "ALARM_MODE"), Mappers.GetMapper(379).GetCommandCode(10, "ON_RELAY")));
        // The parameter comes back as a string whatever type was stored, so the integer 3 reads as
        // "3". A command that takes no parameter gets the empty string.
        var settings = new Dictionary<string, object> { ["card_number"] = "4660", ["formula_number"] = 3 }.CreateSettings();
        Assert.Equal(("4660", "3", ""), (elsys.GetCommandParameter("SEND_CARD_CODE", settings),
            Mappers.GetMapper(379).GetCommandParameter("ON_RELAY_BY_FORMULA", settings), elsys.GetCommandParameter("OPEN_DOOR", settings)));
    }

    [Fact]
    public void State_codes_give_the_states_a_unit_of_its_kind_can_take()
    {
        // An unknown code such as 99 maps to UNKNOWN and does not throw.
        Assert.Equal(("NORMAL", "ALARM", "UNLOCKED", "RELAY_ON", "UNKNOWN"), (Utils.GetBastionStateString(1), Utils.GetBastionStateString(26),
            Utils.GetBastionStateString(19), Utils.GetBastionStateString(31), Utils.GetBastionStateString(99)));
        var door = new IxrarenUnit("d", "AX_BASTION3_ELSYS_DOOR", "Door", default);
        Assert.Contains("LOCKED_IN", door.GetPossibleStates());
        var localizer = new Strings();
        // The first update changes the unit and raises one event whose id is the new state.
        var update = door.UpdateAllStates(localizer, "UNLOCKED");
        Assert.True(update.Changed);
        Assert.Equal("UNLOCKED", Assert.Single(update.Events).Id);
        // The same state again reports no change, so a repeated report raises no second event.
        Assert.False(door.UpdateAllStates(localizer, "UNLOCKED").Changed);
        // A state the unit's kind does not list is set nowhere.
        Assert.True(door.UpdateAllStates(localizer, "BLOCKED").Changed);
        // The update counts as a change because UNLOCKED is cleared, but BLOCKED is not set in its
        // place, so no state stays active.
        Assert.Empty(door.ListCurrentStates.StatesCollection.Where(s => s.IsActive));
        // Units of different kinds can share one state list; here the host and the KLS unit list
        // the same states.
        Assert.Equal(new IxrarenUnit("h", "AX_BASTION3_HOST", "Host", default).GetPossibleStates(), new IxrarenUnit("k", "AX_BASTION3_ZARYA_KLS", "KLS", default).GetPossibleStates());
        Assert.Contains("DISARMED", new IxrarenUnit("p", "AX_BASTION3_PUNKTIR_A_PERIMETER", "Perimeter", default).GetPossibleStates());
    }

    /// <summary>
    /// Returns every key as its own text, so event ids and texts in the assertions are the raw
    /// state names.
    /// </summary>
    private class Strings : IStringLocalizer
    {
        public LocalizedString this[string name] => new(name, name);
        public LocalizedString this[string name, params object[] arguments] => new(name, name);
        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => [];
    }
}
