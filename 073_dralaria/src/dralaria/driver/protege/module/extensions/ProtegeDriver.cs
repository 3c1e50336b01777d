/*
 * Maps Protege device data onto the node tree as state changes and events. GetInitialStates seeds
 * the states. SetStates turns each DeviceStatus into state names through AddStateChanges or
 * AddBitwiseState, and both go through UpdateState. GetEvents turns event reports into site
 * events. SetConnected and SetDisconnected switch connection states, and SetDisconnected writes
 * its changes to the root's DataBus recursively. State names are looked up in the localizer in
 * lower case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using dralaria.driver.protege.module.api;
using dralaria.driver.protege.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.protege.module.extensions;

public static class ProtegeDriver
{
    /// <summary>
    /// 루트는 DISCONNECT, 하위 노드는 DEFAULT_STATE를 초기 상태로 설정함.
    /// </summary>
    internal static IStates GetInitialStates(this IUnit unit, IStringLocalizer localizer)
    {
        return Array.Empty<IState>().Concat(getInitialState(unit, localizer, "DISCONNECT").ToArray());
    }

    private static IEnumerable<IState> getInitialState(IUnit unit, IStringLocalizer localizer, string state)
    {
        var states = new List<IState>();
        // Only the first active state is compared with the target. The unit passed first gets
        // "DISCONNECT", and every descendant gets "DEFAULT_STATE" through the recursion below.
        var locatedState = unit.ListCurrentStates.StatesCollection.FirstOrDefault(s => s.IsActive);

        if (locatedState == null)
        {
            var newState = unit.CreateState(state, localizer[state.ToLower()], true);
            unit.ListCurrentStates.Update(newState);
            states.Add(newState);
        }

        else if (locatedState.State != state)
        {
            // Reached when another state is already active. If the target state is also active
            // among several, it is switched off rather than added.
            var disableState = unit.ListCurrentStates.StatesCollection.FirstOrDefault(s => s.State == state);
            if (disableState is { IsActive: true })
            {
                var newState = unit.CreateState(state, localizer[state.ToLower()], false);
                unit.ListCurrentStates.Update(newState);
                states.Add(newState);
            }
        }

        // 하위 상태들 초기화... 
        foreach (var child in unit.GetChildren()) states.AddRange(getInitialState(child, localizer, "DEFAULT_STATE"));
        return states;
    }

    /// <summary>
    /// 받은 장치 상태를 국선 객체의 상태로 반영함. 
    /// </summary>
    internal static IStates SetStates(this IUnit unit, IStringLocalizer localizer, DeviceStatus ds)
    {
        // 상태 변경 확인용 
        var changed = false;

        var states = new List<IState>();

        // 장치 Id로 장치 국선 객체를 찾음
        var device = unit
            .GetNode(x => x.InternalType == "PROTEGE_SITE" &&
                          x.Settings.Get<int>("id_device", -1) == ds.SiteId)?
            .GetNode(x => x.InternalType == "PROTEGE_CONTROLLER" &&
                          x.Settings.Get<int>("id_device", -1) == ds.ControllerId)?
            .GetNode(x => x.Settings.Get<int>("id_device", -1) == ds.DeviceId &&
                          x.Settings.Get<int>("type_device", -1) == ds.DeviceType);

        if (device != null)
        {
            // 장치 유형별 상태 처리 
            var internalType = device.InternalType;
            // Only areas decode Status3 as a bit field. The two remaining branches do the same
            // thing. For example, an input with Status1 = 3 gives the state name
            // "PROTEGE_INPUT_1_3".
            if (internalType == "PROTEGE_AREA")
            {
                changed |= AddStateChanges(device, localizer, ds.Status1, $"{internalType}_1", states);
                changed |= AddStateChanges(device, localizer, ds.Status2, $"{internalType}_2", states);
                changed |= AddBitwiseState(device, localizer, ds.Status3, $"{internalType}_3", states);
            }
            else if (internalType == "PROTEGE_INPUT" || internalType == "PROTEGE_TROUBLE_INPUT")
            {
                changed |= AddStateChanges(device, localizer, ds.Status1, $"{internalType}_1", states);
                changed |= AddStateChanges(device, localizer, ds.Status2, $"{internalType}_2", states);
                changed |= AddStateChanges(device, localizer, ds.Status3, $"{internalType}_3", states);
            }
            else
            {
                changed |= AddStateChanges(device, localizer, ds.Status1, $"{internalType}_1", states);
                changed |= AddStateChanges(device, localizer, ds.Status2, $"{internalType}_2", states);
                changed |= AddStateChanges(device, localizer, ds.Status3, $"{internalType}_3", states);
            }

            var state = device.ListCurrentStates.StatesCollection.FirstOrDefault(s => s.IsActive && s.State == "DEFAULT_STATE");
            // When nothing but DEFAULT_STATE is active and no new state came in, DEFAULT_STATE is
            // created once so the device never has zero active states. Otherwise an active
            // DEFAULT_STATE is switched off.
            if (device.ListCurrentStates.StatesCollection.FirstOrDefault(s => s.IsActive && s.State != "DEFAULT_STATE") == null && states.Count == 0)
            {
                // 런타임 도중 상태가 아무것도 없는 상태가 되면 안되기 때문에 한번만 해줌 
                if (state == null)
                {
                    var newState = device.CreateState("DEFAULT_STATE", localizer["DEFAULT_STATE".ToLower()], true);
                    device.ListCurrentStates.Update(newState);
                    states.Add(newState);
                    changed = true;
                }
            }
            else
            if (state != null)
            {
                // disable 처리 
                var newState = device.CreateState("DEFAULT_STATE", localizer["DEFAULT_STATE".ToLower()], false);
                device.ListCurrentStates.Update(newState);
                states.Add(newState);
                changed = true;
            }

            if (changed)
            {
                // 새롭게 변경된 상태가 아닌 상태들은 종료 처리함 
                var inactiveStates = device.ListCurrentStates.StatesCollection
                    .Where(s => s.IsActive &&
                                states.All(ns => ns.State != s.State))
                    .ToArray();

                states.AddRange(inactiveStates);
            }
        }

        // Returns an empty sequence when nothing changed, so callers can skip publishing.
        return !changed ? Array.Empty<IState>().Concat(Array.Empty<IState>()) : Array.Empty<IState>().Concat(states.ToArray());
    }

    /// <summary>
    /// 장치 상태를 처리 
    /// </summary>
    private static bool AddStateChanges(IUnit unit, IStringLocalizer localizer, long status, string statePrefix, List<IState> result)
    {
        // A status of -1 means the slot has no data, so the current state is left untouched.
        if (status == -1)
            return false;
        var newStates = $"{statePrefix}_{status}";

        // Example: prefix "PROTEGE_AREA_2" with status 5 gives "PROTEGE_AREA_2_5".
        return UpdateState(unit, localizer, new List<string> { newStates }, statePrefix, result);
    }

    // Status3
    private static bool AddBitwiseState(IUnit unit, IStringLocalizer localizer, long status, string statePrefix, List<IState> result)
    {
        // A status of -1 has all bits set, so it must be rejected before the bit scan.
        if (status == -1)
            return false;

        // 상태별 비트 연산을 수행하여 변경된 상태를 감지
        for (var i = 0; i < 64; i++)
        {
            // Stops at the lowest set bit, so only one bit state is active per slot. For example,
            // status 10 (binary 1010) gives "<prefix>_1". A status of 0 sets no bit and returns
            // false.
            if ((status >> i & 1) == 1)
            {
                var newStates = $"{statePrefix}_{i}";
                return UpdateState(unit, localizer, new List<string> { newStates }, statePrefix, result);
            }
        }

        return false;
    }

    private static bool UpdateState(IUnit unit, IStringLocalizer localizer, IEnumerable<string> newStates, string statePrefix, List<IState> result)
    {
        var changed = false;
        // The current state for a slot is the first active state whose name starts with the
        // prefix. This keeps one active state per prefix.
        var currentState =
            unit.ListCurrentStates.StatesCollection
                .FirstOrDefault(s => s.IsActive && s.State.StartsWith(statePrefix));
        // Takes the first candidate whose localized text is non-empty. If none has text, nothing
        // changes and false is returned.
        var state = newStates.FirstOrDefault(s => !string.IsNullOrEmpty(localizer[s.ToLower()]));

        if (string.IsNullOrEmpty(state)) return false;

        // If the state is already active nothing is emitted, which keeps repeated identical
        // reports silent.
        if (currentState?.State != state)
        {
            // The old state is switched off before the new one is switched on. Both records go
            // into result so listeners see the transition.
            if (currentState != null)
            {
                // 기존 상태 종료 
                var newCurrentSensorState = unit.CreateState(currentState.State, localizer[currentState.State.ToLower()], false);
                unit.ListCurrentStates.Update(newCurrentSensorState);
                result.Add(newCurrentSensorState);
            }

            // 새 상태 Enable 
            var newSensorState = unit.CreateState(state, localizer[state.ToLower()], true);
            unit.ListCurrentStates.Update(newSensorState);
            result.Add(newSensorState);

            changed = true;
        }

        return changed;
    }

    internal static IEvents GetEvents(this IUnit unit, ArrayOfEventReportData events, IStringLocalizer localizer)
    {
        var results = new List<IEvent>();
        // Reports are matched only against direct children of the unit by SiteID. A report with no
        // matching site is dropped. A null Desc becomes an empty description.
        foreach (var ev in events.EventReportData)
        {
            var site = unit.GetChildren().FirstOrDefault(x => x.Settings.Get<int>("id_device", -1) == ev.SiteID);
            var strEvent = "";
            if (site != null)
            {
                strEvent = ev.Desc ?? "";
                results.Add(site.CreateSysInfoEvent(localizer, strEvent));
            }
        }

        return Array.Empty<IEvent>().Concat(results.ToArray());
    }

    internal static void UnsetState(this IUnit unit, IStringLocalizer localizer, string state)
    {
        // The change flag returned by Update is discarded, so nothing is reported or published
        // from here.
        unit.ListCurrentStates.Update(unit.CreateState(state, localizer[state.ToLower()], false));
    }

    internal static bool SetConnected(this IUnit unit, IStringLocalizer localizer)
    {
        // Both updates run before the flags are combined, so the switch-over is applied in full.
        // The result is true if either update changed the state list.
        var disableChanged = unit.ListCurrentStates.Update(unit.CreateState("DISCONNECT", localizer["DISCONNECT".ToLower()], false));
        var enableChanged = unit.ListCurrentStates.Update(unit.CreateState("CONNECT", localizer["CONNECT".ToLower()], true));

        return disableChanged || enableChanged;
    }

    internal static async Task SetDisconnected(this IUnit unit, RootNode<IProtegeApi> root, IStringLocalizer localizer)
    {
        var isRoot = unit is RootNode<IProtegeApi>;
        // The root falls back to "DISCONNECT" and every other node falls back to "DEFAULT_STATE".
        var state = isRoot ? unit.CreateState("DISCONNECT", localizer["DISCONNECT".ToLower()], true) :
            unit.CreateState("DEFAULT_STATE", localizer["DEFAULT_STATE".ToLower()], true);
        var actives = unit.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Select(x => x.State);

        // The disable call, the event and the state-list write happen only when Update reports a
        // change. A repeated disconnect therefore publishes nothing for a node that already fell
        // back. The event is written before the state list.
        if (unit.ListCurrentStates.Update(state))
        {
            unit.ListCurrentStates.DisableStates(actives);
            var stateText = isRoot ? "DISCONNECT" : "DEFAULT_STATE";
            var eventState = unit.CreateEvent(stateText, localizer[stateText.ToLower()], localizer[stateText.ToLower()]);
            await root.DataBus.Write(eventState);
            await root.DataBus.Write(unit.ListCurrentStates);
        }

        // 하위 상자에 대해서도 상태 처리..하고 변경됐을 경우 수행함...
        foreach (var child in unit.GetChildren())
            await SetDisconnected(child, root, localizer);
    }

    internal static IUnit GetParent(this IUnit unit, RootNode<IProtegeApi> root)
    {
        // Finds the node whose direct children include this unit, compared with ==. The root is no
        // node's child.
        return root.GetNode(x => x.GetChildren().Any(y => y == unit));
    }
}
