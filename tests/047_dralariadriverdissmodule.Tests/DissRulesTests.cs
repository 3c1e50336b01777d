/*
 * Feeds hand-built DISS server replies through the module's conversion extensions and checks the
 * states, events and unit tree that come out, plus how the root node resolves its connection
 * password. Each test builds the response records directly, so no server or network is involved.
 */
using dralaria.driver.diss.module.api.interfaces;
using dralaria.driver.diss.module.extensions;
using dralaria.driver.diss.module.models.repsonses;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;

namespace dralaria.driver.diss.tests;

/// <summary>
/// How the server's replies become units, states and events.
/// </summary>
public class DissRulesTests
{
    [Fact]
    public void Door_and_alarm_replies_become_states_of_their_units()
    {
        // One door status record yields two states, OPENED and then UNKNOWN, both on the unit
        // named after the door. A null status list yields no states instead of throwing.
        var doors = new DoorStateResponse(1, 0, "", [new Status("Door 1", false, false, false, false, true, false, "PASSAGE", true)]);
        Assert.Equal([("OPENED", "Door 1"), ("UNKNOWN", "Door 1")], doors.ConvertDoorStates().Select(s => (s.Name, s.Unit)));
        Assert.Empty(new DoorStateResponse(1, 0, "", null!).ConvertDoorStates());
        // Alarm states are mapped by their code: 1 gives ALERT, 3 gives UNDEFINED, and an
        // unrecognised 9 gives UNKNOWN.
        var alarms = new AlarmStateResponse(1, 0, "", [new("A", "C", "", 1), new("B", "C", "", 3), new("D", "C", "", 9)]);
        Assert.Equal(["ALERT", "UNDEFINED", "UNKNOWN"], alarms.ConvertAlarmStates().Select(s => s.Name));
    }

    [Fact]
    public void Card_events_are_granted_only_on_the_exact_result_and_name_their_reader()
    {
        // The result text must match "Access Grant" exactly, so the lower-case second record is
        // reported as ACCESS_DENIED. Its reader R2 is appended in parentheses, and the door
        // becomes its access unit. Its unparseable time is not checked.
        var events = new EventResponse(1, 0, "", [new("2026-01-02 03:04:05", 7, "Door 1", "", "Access Grant"), new("bad time", 8, "Door 2", "R2", "access grant")])
            .ToInternalEvents().ToArray();
        Assert.Equal(("ACCESS_IN", "Card 7 at Door 1", new DateTime(2026, 1, 2, 3, 4, 5)), (events[0].Id, events[0].Description, events[0].Time));
        Assert.Equal(("ACCESS_DENIED", "Card 8 at Door 2 (R2)", "Door 2"), (events[1].Id, events[1].Description, events[1].AccessUnit));
    }

    [Fact]
    public void A_site_reply_becomes_the_tree_and_an_error_reply_throws()
    {
        // A floor lists zones, doors and alarms. Below the Site, Building and Floor levels, its
        // children come out in that order, and the door's name becomes its param_id.
        var floor = new Floor("F", ["Z"], ["D"], ["A"]);
        var site = Assert.Single(new RootResponse(1, 0, "", [new Site("S", [new Building("B", [floor])])]).ToInternalUnit());
        var children = site.Devices.Single().Devices.Single().Devices;
        Assert.Equal(["AX_DISS_UNIT", "AX_DISS_SECURED_UNIT", "AX_DISS_ALARM_POINT"], children.Select(c => c.Type));
        Assert.Equal("D", children.ElementAt(1).Properties["param_id"]);
        // A non-zero error code makes ToInternalUnit throw, with the reply's message after the
        // "API error: " prefix.
        var error = Assert.Throws<InvalidOperationException>(() => new RootResponse(1, 3, "No database", []).ToInternalUnit());
        Assert.Equal("API error: No database", error.Message);
    }

    [Fact]
    public void Param_password_stands_in_for_a_missing_or_blank_password()
    {
        // Builds a root node from the given setting pairs and reads the password that its
        // connection settings resolve. A blank password counts as missing.
        string Password(params (string, string)[] values) =>
            new RootNode<IDissApi>(null!, "r", "r", "AX_DISS_ROOT", values.CreateSettings(), default).GetConnectionSettings().Password;
        Assert.Equal("old", Password(("param_password", "old")));
        Assert.Equal("old", Password(("password", " "), ("param_password", "old")));
        Assert.Equal("new", Password(("password", "new"), ("param_password", "old")));
    }
}
