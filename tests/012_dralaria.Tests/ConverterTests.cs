/*
 * Checks the mapper registered in the TestHost provider without starting the host. Settings and
 * actions map to Msg, a string dictionary maps to ISettings, and lists of states and events map to
 * their collection types.
 */
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using DRAREREX.Misc;

namespace dralaria.driver.adapter.tests;

/// <summary>
/// The adapter's mapping profile as the program joins it: settings and actions become messages,
/// plain dictionaries settings, and state and event lists the factory's collections.
/// </summary>
public class ConverterTests
{
    [Fact]
    public async Task Settings_and_actions_become_messages_and_lists_become_collections()
    {
        await using var host = new TestHost();
        var mapper = host.Mapper;

        var msg = mapper.Map<Msg>(new IxrarenSettings<object>(new Dictionary<string, object>
        {
            ["objid"] = "7", ["objtype"] = "TEST_DOOR", ["enabled"] = true, ["count"] = 3
        }));
        // objid and objtype become the source id and type, and the action stays empty.
        Assert.Equal(("7", "TEST_DOOR", ""), (msg.SourceId, msg.SourceType, msg.Action));
        // A true value is stored as "1", an integer reads back through GetParamAsInt32, and objid
        // also stays readable as a parameter.
        Assert.Equal(("1", 3, "7"), (msg.GetParam("enabled"), msg.GetParamAsInt32("count"), msg.GetParam("objid")));
        Assert.Equal("", mapper.Map<Msg>(new IxrarenSettings<object>()).SourceId);

        var action = mapper.Map<Msg>((IAction)new IxrarenAction("dev1/TEST_DOOR.0", "OPEN",
            new IxrarenSettings<object>(new Dictionary<string, object> { ["delay"] = 5 })));
        // The action's uid sets neither source id nor type; its id becomes the action and its
        // settings become the parameters.
        Assert.Equal(("", "", "OPEN", "5"), (action.SourceId, action.SourceType, action.Action, action.GetParam("delay")));

        var settings = mapper.Map<ISettings>(new Dictionary<string, string> { ["port"] = "4001" });
        Assert.Equal(4001, settings.Get<int>("port"));

        // The comma inside name<...> belongs to the value, so the name keeps it.
        var door = new TestDoor(new Msg("TEST_DOOR", "1", "INIT", "objid<1>,objtype<TEST_DOOR>,name<Door, front>"));
        Assert.Equal("Door, front", door.Name);
        var states = mapper.Map<IStates>((IReadOnlyCollection<IState>)[door.CreateState("OPENED", "Opened", true)]);
        Assert.Equal("OPENED", Assert.Single(states.StatesCollection).State);
        var events = mapper.Map<IEvents>((IReadOnlyCollection<IEvent>)[new Msg("TEST_DOOR", "1", "FORCED")]);
        Assert.Equal("FORCED", Assert.Single(events.EventCollection).Id);
    }
}
