/*
 * Three tests drive the run module from TestRunModule.cs through its IDeviceController and read
 * what reaches the host's bus. The first covers configuration, events, action results and states,
 * the second state batches, settings and deletion, and the third refusals. Each test builds its
 * own TestHost and disposes it at the end, so no device or bus outlives a test.
 */
using dralaria.driver.adapter.abstractions;
using dralaria.primitives;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using SharpUtils;

namespace dralaria.driver.adapter.tests;

public class AdapterTests
{
    /// <summary>
    /// Actions here carry no parameters, only the unit uid and the action id.
    /// </summary>
    static IxrarenAction Action(string uid, string id) => new(uid, id, new IxrarenSettings<object>());

    /// <summary>
    /// Reaches the tree node behind a uid through the adapter, so a test can send messages into the
    /// unit or read its name and children directly.
    /// </summary>
    static TreeBase Node(TestHost host, string uid) => (TreeBase)((DeviceAdapter)host.Controller).GetRoot(uid)!;

    [Fact]
    public async Task Run_module_gives_units_states_events_and_the_action_result()
    {
        await using var host = new TestHost();
        await host.StartAsync();
        await host.WaitFor<IUnitStatus>(s => s.Uid == TestHost.Root && s.IsActive == true);

        var (_, root) = Assert.Single(await host.Download(TestHost.Root));
        Assert.Equal(("TEST_ROOT", "IXRAREN"), (root.InternalType, root.Type));
        var door = Assert.Single(root.Units);
        Assert.Equal((TestHost.Door, "TEST_DOOR", "Front door", "IXRARENLock"), (door.Uid, door.InternalType, door.DisplayName, door.Type));
        Assert.Equal("TEST_DOOR", Assert.Single(await host.Controller.GetElementFactories(TestHost.Root)).InternalType);
        await host.WaitFor<IUnitStatus>(s => s.Uid == TestHost.Door && s.IsActive == true);

        // The door raises FORCED itself; the event's friendly name comes from the meta and its
        // unit name from the door's settings.
        Node(host, TestHost.Door).SendMessage("FORCED");
        var forced = await host.WaitFor<IEvent>(e => e.Id == "FORCED");
        Assert.Equal((TestHost.Door, "TEST_DOOR", "Forced open", "Front door"), (forced.Uid, forced.InternalType, forced.FriendlyName, forced.UnitName));

        // PerformAction returns the SYS_INFO confirmation at once; the OPENED state arrives
        // separately on the bus, after TestDoor answers OPEN.
        var result = (IEvent)await host.Controller.PerformAction(Action(TestHost.Door, "OPEN"), default);
        Assert.Equal(("SYS_INFO", TestHost.Door, "Command \"Open\" sent"), (result.Id, result.Uid, result.Description));
        var opened = await host.WaitFor<IStates>(s => s.StatesCollection.Any(x => x.Uid == TestHost.Door && x.State == "OPENED" && x.IsActive));
        // The friendly name and the Warning level come from the door's meta entry for OPENED.
        Assert.Equal(("Opened", AlarmLevel.Warning), (opened.StatesCollection.Single().FriendlyName, opened.StatesCollection.Single().Level));
        Assert.Equal("OPENED", Assert.Single(await host.Controller.GetCurrentStates(TestHost.Door)).Id);
    }

    [Fact]
    public async Task A_state_group_replaces_the_units_states_and_settings_and_removals_reach_the_tree()
    {
        await using var host = new TestHost();
        await host.StartAsync();
        await host.Download(TestHost.Root);
        var door = Node(host, TestHost.Door);

        // A batch naming a unit the tree lacks fails in its handler; the next batch still applies.
        var unknown = CoreMessageHelper.GetSetStateMessage("TEST_DOOR", door.CoreId);
        unknown.Action = "SET_STATES";
        unknown.SetParam("all_states", "TEST_DOOR:99+OPENED;");
        await door.SendMessage(unknown);
        var both = CoreMessageHelper.GetSetStateMessage("TEST_DOOR", door.CoreId);
        both.Action = "SET_STATES";
        // Both states in one batch become active together, which is what the wait for two active
        // states checks.
        both.SetParam("all_states", $"TEST_DOOR:{door.CoreId}+OPENED|CLOSED;");
        await door.SendMessage(both);
        await host.WaitFor<IStates>(s => s.StatesCollection.Count(x => x.IsActive) == 2);
        // A single SET_STATE of CLOSED replaces the group, so OPENED is reported inactive and only
        // CLOSED stays current.
        await door.SendMessage(CoreMessageHelper.GetSetStateMessage("TEST_DOOR", door.CoreId, "CLOSED"));
        await host.WaitFor<IStates>(s => s.StatesCollection.Any(x => x.State == "OPENED" && !x.IsActive));
        Assert.Equal("CLOSED", Assert.Single(await host.Controller.GetCurrentStates(TestHost.Door)).Id);

        await host.Controller.ApplySettings(TestHost.Door, new IxrarenSettings<object>(new Dictionary<string, object> { ["name"] = "Back door" }), default);
        Assert.Equal("Back door", door.Name);

        // Deleting the door reports it inactive and removes it from the root's children; deleting
        // the root then leaves the controller with no uids.
        await host.Controller.DeleteUnit(TestHost.Door, default);
        await host.WaitFor<IUnitStatus>(s => s.Uid == TestHost.Door && s.IsActive == false);
        Assert.Empty(Node(host, TestHost.Root).GetChildren());

        await host.Controller.DeleteUnit(TestHost.Root, default);
        await host.WaitFor<IUnitStatus>(s => s.Uid == TestHost.Root && s.IsActive == false);
        Assert.Empty(host.Controller.Uids);
    }

    [Fact]
    public async Task A_second_device_with_the_same_uid_and_actions_on_unknown_units_are_refused()
    {
        await using var host = new TestHost();
        await host.StartAsync();
        var twice = await Assert.ThrowsAsync<CoreException>(() => host.Controller.Activate(TestHost.Root, null!, new IxrarenSettings<object>(), default));
        Assert.Equal(CoreError.DeviceExists, twice.ExceptionName);
        // dev2 was never activated, so the action is refused as UnitsNotFound.
        var unknown = await Assert.ThrowsAsync<CoreException>(() => host.Controller.PerformAction(Action("dev2/TEST_DOOR.0", "OPEN"), default));
        Assert.Equal(CoreError.UnitsNotFound, unknown.ExceptionName);
    }
}
