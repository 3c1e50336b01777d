/*
 * Extension methods on RootNode that read connection settings and push unit states to the root's
 * DataBus. One SetupStates overload applies a full ZaryaStates snapshot: it resets lines and lamp
 * groups, then finds each reported controller's KLS node by address and id and updates the lamps,
 * sensors and relays under it. The other overload applies SystemChanged deltas grouped by unit id.
 * SetDefaultStates marks the root disconnected and walks the tree, putting each unit back to its
 * resting state. State lists are written mostly when SetState or Update reports a change.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.zarya.module.api;
using dralaria.driver.zarya.module.api.model;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.zarya.module.tree;

internal static class RootExtension
{
    internal static string GetPass<T>(this RootNode<T> root) where T : IDisposable => root.Settings.Get<string>("password");

    internal static string GetCode<T>(this RootNode<T> root) where T : IDisposable => root.Settings.Get<string>("code");

    internal static string GetUrl<T>(this RootNode<T> root) where T : IDisposable => $"http://{root.Settings[Root.ADDRESS_PRM]}:{root.Settings["port"]}";

    /// <summary>
    /// The address setting must convert to an IPAddress and the port setting to an int, or the
    /// lookup fails.
    /// </summary>
    internal static IPEndPoint GetBaseAddress<T>(this RootNode<T> root) where T : IDisposable => new (root.Settings.Get<IPAddress>(Root.ADDRESS_PRM), root.Settings.Get<int>("port"));

    /// <summary>
    /// Uses the same address as GetBaseAddress but takes the port from event_port, so events can
    /// arrive on a separate port.
    /// </summary>
    internal static IPEndPoint GetEventEndPoint<T>(this RootNode<T> root) where T : IDisposable => new (root.Settings.Get<IPAddress>(Root.ADDRESS_PRM), root.Settings.Get<int>(Root.EVENT_PORT_PRM));

    internal static async ValueTask SetupStates<T>(this RootNode<T> root, IStringLocalizer localizer, ZaryaStates states) where T: IDisposable
    {
        // Every direct child of the root is cast to ZaryaLine, so any other child type throws
        // InvalidCastException.
        foreach (var unit in root.GetChildren().Cast<ZaryaLine>())
        {
            // UNKNOWN_STATE (0) maps to UNKNOWN_UST, so each line starts out unknown. An event is
            // written only when SetState reports a change.
            foreach (var state in unit.SetupStates(UnitBase.UNKNOWN_STATE))
            {
                if (unit.SetState(localizer, state))
                {
                    await root.DataBus.Write(unit.CreateEvent(state, localizer[state.ToLower()]), CancellationToken.None);
                }
            }
        }

        // NORMAL_STATE maps to CONNECTED_UST, so every lamp group anywhere in the tree is set to
        // connected.
        foreach (var unit in root.GetNodes(x => x.InternalType == LampGroup.LAMP_GROUP).Cast<LampGroup>())
        {
            foreach (var state in unit.SetupStates(LampGroup.NORMAL_STATE))
            {
                if (unit.SetState(localizer, state))
                {
                    await root.DataBus.Write(unit.CreateEvent(state, localizer[state.ToLower()]), CancellationToken.None);
                }
            }
        }

        // Controllers are taken from all lines in the snapshot as one flat sequence.
        foreach (var controller in states.Lines.SelectMany(x => x.Controllers))
        {
            // A KLS matches only when both its address and its id equal the controller's. Nodes
            // without these settings read -1 from GetAddress and GetId.
            var kls = root.GetNode(x =>
                x is KLS kls && kls.GetAddress() == controller.Addr && kls.GetId() == controller.Id) as KLS;
            if (kls is not null)
            {
                // Writes the whole state list rather than an event when the state changes.
                var klsStates = kls.SetupStates(controller.NetStatus);
                if (kls.SetState(localizer, klsStates.First()))
                {
                    await root.DataBus.Write(kls.ListCurrentStates, CancellationToken.None);
                }
                foreach (var lantern in controller.Lanterns)
                {
                    if (kls.GetNode(x => x.GetAddress() == lantern.Addr && x.GetId() == lantern.Id) is Lamp lamp)
                    {
                        // SetState is placed before || so it runs for every state even once flag
                        // is true. With the operands reversed, later states would be skipped.
                        var flag = false;
                        // For example, LightStatus 11 and NetStatus 3 give REGULAR_MODE and
                        // CONNECTED. Both are set, and the list is written once.
                        foreach (var state in lamp.SetupStates(lantern.LightStatus, lantern.NetStatus))
                        {
                            flag = lamp.SetState(localizer, state) || flag;
                        }

                        if (flag)
                        {
                            await root.DataBus.Write(lamp.ListCurrentStates, CancellationToken.None);
                        }
                    }
                }
                foreach (var input in controller.Inputs)
                {
                    // The pattern match skips any node with that address and id that is not a
                    // Sensor.
                    if (kls.GetNode(x => x.GetAddress() == input.Addr && x.GetId() == input.Id) is Sensor sensor)
                    {
                        var flag = false;

                        foreach (var state in sensor.SetupStates(input.LineStatus))
                        {
                            flag = sensor.SetState(localizer, state) || flag;
                        }
                        if (flag)
                        {
                            await root.DataBus.Write(sensor.ListCurrentStates, CancellationToken.None);
                        }
                    }
                }
                foreach (var output in controller.Outputs)
                {
                    // Only Relay nodes match. Relay status codes go through BaseIO's 20–23
                    // mapping.
                    if (kls.GetNode(x => x.GetAddress() == output.Addr && x.GetId() == output.Id) is Relay relay)
                    {
                        var flag = false;

                        foreach (var state in relay.SetupStates(output.RelayStatus))
                        {
                            flag = relay.SetState(localizer, state) || flag;
                        }

                        if (flag)
                        {
                            await root.DataBus.Write(relay.ListCurrentStates, CancellationToken.None);
                        }
                    }
                }

                // This runs once for each matched controller. It sets NORMAL on every lamp group
                // one level below the root's children, and writes the event and state only when
                // Update reports a change.
                foreach (var unit in root.GetChildren()
                             .SelectMany(x => x.GetChildren().Where(c => c is LampGroup)))
                {
                    var @event = unit.CreateEvent(BaseIO.NORMAL_UST, localizer[BaseIO.NORMAL_UST.ToLower()]);
                    var state = unit.CreateState(BaseIO.NORMAL_UST, localizer[BaseIO.NORMAL_UST.ToLower()],
                        true);
                    var flag = unit.ListCurrentStates.Update(state);
                    if (flag)
                    {
                        await root.DataBus.Write(@event, CancellationToken.None);
                        await root.DataBus.Write(state, CancellationToken.None);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Delta path: applies a SystemChanged message whose changes each carry a unit id and a numeric
    /// code.
    /// </summary>
    internal static async ValueTask SetupStates<T>(this RootNode<T> root, IStringLocalizer localizer,
        SystemChanged state) where T : IDisposable
    {
        // Grouping by id passes several codes for one unit together. For example, two changes for
        // id 5 carrying 11 and 3 send both to a lamp's SetupStates.
        foreach (var change in state.Changes
                     .GroupBy(x => x.Id)
                     .Select(x => (x.Key, x.Select(c => c.Data))))
        {
            // The unit is looked up by id alone, without its address. Units that are missing or
            // are not UnitBase are skipped.
            var unit = root.GetNode(x => x.GetId() == change.Key);
            if (unit is UnitBase ub)
            {
                var isChanged = false;
                foreach (var unitState in ub.SetupStates(change.Item2.ToArray()))
                {
                    isChanged = ub.SetState(localizer, unitState) || isChanged;
                    // An event is written for every mapped state, even one that did not change.
                    // The state list is written once, afterwards, only if something changed.
                    await root.DataBus.Write(
                        ub.CreateEvent(unitState, localizer[unitState.ToLower()]),
                        CancellationToken.None);
                }
                if (isChanged)
                {
                    await root.DataBus.Write(ub.ListCurrentStates, CancellationToken.None);
                }
            }
        }
    }

    /// <summary>
    /// The root's list and a DISCONNECTED event are written only if the root's state changed. The
    /// children are then reset whether or not it changed.
    /// </summary>
    internal static async ValueTask SetDefaultStates<T>(this RootNode<T> root, IStringLocalizer localizer,
        CancellationToken token) where T : IDisposable
    {
        if (root.SetDisconnected(localizer))
        {
            await root.DataBus.Write(root.ListCurrentStates, token);
            var @event = root.CreateEvent(UnitBase.DISCONNECTED_UST, localizer[UnitBase.DISCONNECTED_UST.ToLower()]);
            await root.DataBus.Write(@event, token);
        }
        foreach (var childUnit in root.GetChildren())
        {
            await SetUnitDefaultState(childUnit, root.DataBus, localizer, token);
        }
    }



    /// <summary>
    /// Resets one unit and, recursively and depth-first, all its descendants. Each unit's state
    /// list is written unconditionally.
    /// </summary>
    private static async ValueTask SetUnitDefaultState(IUnit childUnit, IDataBus<IIxrarenModel> dataBus, IStringLocalizer localizer, CancellationToken token)
    {
        // The resting state is CONNECTED for lamp groups and UNKNOWN for every other unit.
        var unknownState = childUnit is LampGroup ? LampGroup.CONNECTED_UST : UnitBase.UNKNOWN_UST;
        foreach (var chState in childUnit.ListCurrentStates.StatesCollection)
        {
            // Every state other than the resting one is put back into the list as inactive.
            if (chState.State != unknownState)
            {
                childUnit.ListCurrentStates.Update(childUnit.CreateState(chState.State, chState.FriendlyName, false));
            }
        }

        // The resting state is made active with AlarmLevel.NONE, after all other states were made
        // inactive.
        childUnit.ListCurrentStates.Update(childUnit.CreateState(unknownState,
            localizer[unknownState.ToLower()], true, AlarmLevel.NONE));
        await dataBus.Write(childUnit.ListCurrentStates, CancellationToken.None);
                
            
        foreach (var child in childUnit.GetChildren())
        {
            await SetUnitDefaultState(child, dataBus, localizer, token);
        }
    }
}
