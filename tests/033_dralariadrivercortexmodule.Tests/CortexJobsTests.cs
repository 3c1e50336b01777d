/*
 * Drives the Cortex module through HostJoin with a panel connected to its port, in one scenario.
 * The test waits for the root's CONNECTED event and active state, checks the object unit type and
 * downloads an object with its six zones and two outputs. It then arms the object and switches an
 * output, reading both back from the panel. Finally it points a zone at number 3 and sends a panel
 * event for it.
 */
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces.messages;
using Xunit;

namespace dralaria.driver.cortex.module.tests;

public class CortexJobsTests
{
    /// <summary>
    /// Uid of the first object unit below the root, as downloaded from it.
    /// </summary>
    const string Obj = HostJoin.Root + "/AX_CORTEX_OBJECT.0";

    /// <summary>
    /// The code goes into security_code and is empty when omitted.
    /// </summary>
    static IxrarenAction Action(string uid, string id, string code = "") =>
        new(uid, id, new IxrarenSettings<object>(new Dictionary<string, object> { ["security_code"] = code }));

    [Fact]
    public async Task Panel_connects_units_download_and_actions_reach_the_panel()
    {
        await using var host = new HostJoin();
        await host.StartAsync();
        using var panel = await host.ConnectPanelAsync(host.Port);
        await host.WaitFor<IEvent>(e => e.Id == "CONNECTED" && e.Uid == HostJoin.Root);
        await host.WaitFor<IStates>(l => l.StatesCollection.Any(s => s.Uid == HostJoin.Root && s.State == "CONNECTED" && s.IsActive));
        Assert.Equal("CONNECTED", Assert.Single(await host.Controller.GetCurrentStates(HostJoin.Root)).Id);

        var types = await host.Controller.GetElementFactories(HostJoin.Root);
        Assert.Equal("Object", Assert.Single(types, u => u.InternalType == "AX_CORTEX_OBJECT").LocalizedInternalType);
        var objects = await host.Download(HostJoin.Root);
        Assert.Contains(objects, u => u.Item2.Uid == Obj);
        var children = await host.Download(Obj);
        Assert.Equal(6, children.Count(u => u.Item2.InternalType == "AX_CORTEX_ZONE"));
        Assert.Equal(2, children.Count(u => u.Item2.InternalType == "AX_CORTEX_OUTPUT"));

        var armed = (IEvent)await host.Controller.PerformAction(Action(Obj, "ARM_AWAY", "1234"), default);
        Assert.Equal("ACTION_COMPLETED", armed.Id);
        // The panel's object 1 now reads armed, and the arming also brings an UNKNOWN event named
        // 3401 for the object.
        Assert.Equal(1, panel.Objects[1].Arm);
        await host.WaitFor<IEvent>(e => e.Uid == Obj && e.Id == "UNKNOWN" && e.FriendlyName == "3401");

        var output = children.First(u => u.Item2.InternalType == "AX_CORTEX_OUTPUT").Item2.Uid;
        var on = (IEvent)await host.Controller.PerformAction(Action(output, "SET_OUTPUT_ON"), default);
        Assert.Equal("ACTION_COMPLETED", on.Id);
        Assert.True(panel.Objects[1].Outputs[0]);

        var zone = children.First(u => u.Item2.InternalType == "AX_CORTEX_ZONE").Item2.Uid;
        // Once the zone's number is set to 3, the panel event for zone 3 reaches this zone as
        // ZONE_ALARM, with the object, zone and event code in its description.
        await host.Controller.ApplySettings(zone, new IxrarenSettings<object>(new Dictionary<string, object> { ["zone_number"] = 3 }), default);
        await panel.SendEventAsync(1, "1130", 3, 0);
        var alarm = await host.WaitFor<IEvent>(e => e.Uid == zone && e.Id == "ZONE_ALARM");
        Assert.Equal("Obj. 1, Zone 3, Event 1130", alarm.Description);
    }
}
