/*
 * Extension methods that bring the driver's unit tree in line with state reports from a panel and
 * push the changes onto root.DataBus. Each parse method finds the panel node whose "mac" setting
 * equals the report's StrMac, then partition nodes by "id_partition" and zone nodes by "id_zone".
 * It then switches entries in ListCurrentStates on or off and writes events and the updated list
 * to the bus. State codes are stored upper-cased, and their lower-cased names are the localizer
 * keys, with a "dis_" prefix for the text of deactivation events.
 */
using dralaria.driver.honeywell.module.api;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using dralaria.driver.honeywell.module.consts;
using dralaria.driver.honeywell.service;

namespace dralaria.driver.honeywell.module.converts;

internal static class Extensions
{
    /// <summary>
    /// Finds, through root.GetNode, the node with a direct child whose Uid equals this unit's Uid,
    /// so the match is by Uid rather than by reference.
    /// </summary>
    internal static IUnit GetParent(this IUnit unit, RootNode<IHoneywellApi> root)
    {
        return root.GetNode(x => x.GetChildren().FirstOrDefault(a => a.Uid == unit.Uid) != null);
    }

    /// <summary>
    /// Handles one family of states at a time: only active states whose name parses as a member of
    /// TState are replaced, so states of other families on the same unit stay as they are. If
    /// newState is already active, nothing is changed or written.
    /// </summary>
    internal static async Task UpdateState<TState>(this IUnit cnt, string newState, IStringLocalizer localizer,
        RootNode<IHoneywellApi> root,
        CancellationToken token) where TState : Enum
    {
        // ToList takes a snapshot, so the loop below walks a fixed set while Update changes the
        // states collection.
        var allStates = cnt.ListCurrentStates.StatesCollection.Where(st => st.IsActive && Enum.TryParse(typeof(TState), st.State, out var _))
            .ToList();

        if (allStates.Any(x => x.State == newState)) return;
        foreach (var state in allStates)
        {
            cnt.ListCurrentStates.Update(cnt.CreateState(state.State.ToUpper(), localizer[state.State.ToLower()], false));
            // Events go out with a default token, so only the final write of the whole list
            // observes the caller's cancellation token.
            await root.DataBus.Write(
                cnt.CreateEvent(state.State, localizer["dis_" + state.State.ToLower()]), default);
        }

        cnt.ListCurrentStates.Update(cnt.CreateState(newState.ToUpper(), localizer[newState.ToLower()], true));
        await root.DataBus.Write(
            cnt.CreateEvent(newState.ToUpper(), localizer[newState.ToLower()]), default
        );
        // The full list is written once, after every deactivation and the activation have been
        // applied.
        await root.DataBus.Write(cnt.ListCurrentStates, token);
    }

    /// <summary>
    /// Returns a comma-joined list of zone numbers to bypass under the unit's parent: siblings with
    /// an active BYPASSZONE or BYPASSEDZONE state, plus the unit itself when enableBypass is true.
    /// For example, if zones 3 and 5 are bypassed and the unit is zone 5, the result is "3" with
    /// false and "3,5" with true. If no zones qualify, the result is an empty string, and a missing
    /// "id_zone" counts as 0.
    /// </summary>
    internal static string CollectListByPass(this RootNode<IHoneywellApi> root, IUnit unit, bool enableBypass, ILogger<HoneywellDriver> logger)
    {
        List<IUnit> unitsByPass =
            unit.GetParent(root).GetChildren().Where(x => x.ListCurrentStates
                .StatesCollection.Any(st =>
                    (st.State == "BYPASSZONE" ||
                     st.State == "BYPASSEDZONE") && st.IsActive)).ToList();
        // Removing by zone number rather than by Uid also drops any sibling that shares the unit's
        // zone number, so that number appears at most once, and only when it is added back below.
        unitsByPass.RemoveAll(u => u.Settings.Get("id_zone", 0) == unit.Settings.Get("id_zone", 0));

        if (enableBypass) unitsByPass.Add(unit);

        var ids = unitsByPass.Select(u => u.Settings.Get("id_zone", 0).ToString());
        var numZones = String.Join(",", ids);
        logger.LogInformation(DriverConstants.LogID, $"CollectListByPass: {numZones}; enableBypass: {enableBypass}");

        return numZones;
    }


    /// <summary>
    /// For each partition in the report, the numeric lState is named through VistaPartitionsState.
    /// When that name is not already active, all active states are switched off and the new one is
    /// switched on.
    /// </summary>
    internal static async Task parseStatePartitions( this RootNode<IHoneywellApi> root, HoneywellMACStates pn, IStringLocalizer localizer, CancellationToken token)
    {
        // Удаление неактуальных состояний партиций.

        var cnt = root.GetNode(x => x.Settings.Get("mac", "") == pn.StrMac);

        if (cnt != null)
        {
            foreach (HoneywellPartitionsStates ps in pn.Partitions)
            {
                var psc = cnt.GetNode(x => x.Settings.Get("id_partition", 0) == ps.Id);
                if (psc != null)
                {
                    // Casting an integer to an enum never fails; a value with no matching member
                    // turns into its digits through ToString.
                    string actualState = ((VistaPartitionsState)ps.StatePartitions.lState).ToString();

                    var currentState = psc.ListCurrentStates.StatesCollection.Where(st => st.IsActive);
                    if (!currentState.Any(st => st.State == actualState))
                    {
                        foreach (var state in currentState)
                        {
                            psc.ListCurrentStates.Update(psc.CreateState(state.State.ToUpper(), localizer[state.State.ToLower()], false));
                            await root.DataBus.Write(
                                psc.CreateEvent(state.State.ToUpper(), localizer["dis_" + state.State.ToLower()]), default);
                            // The list is written after each deactivation and again at the end, so
                            // the bus sees intermediate lists as well.
                            await root.DataBus.Write(psc.ListCurrentStates, token);
                        }

                        psc.ListCurrentStates.Update(
                            psc.CreateState(actualState.ToUpper(), localizer[actualState.ToLower()], true));
                        await root.DataBus.Write(
                            psc.CreateEvent(actualState.ToUpper(), localizer[actualState.ToLower()]), default
                        );
                        // DEFAULT_STATE stays active only when no other state is active. Because a
                        // state was just activated, the first branch clears it. The second check
                        // recounts after that, so it only fires when the list has no active state.
                        if (psc.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Count() > 0)
                        { psc.ListCurrentStates.Update(psc.CreateState("DEFAULT_STATE", localizer["default_state"], false)); }
                        if (psc.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Count() == 0)
                        { psc.ListCurrentStates.Update(psc.CreateState("DEFAULT_STATE", localizer["default_state"], true)); }
                        await root.DataBus.Write(psc.ListCurrentStates, token);
                    }

                }
            }
        }
    }

    /// <summary>
    /// Updates the panel's system, power and communication states in that order, with each call
    /// writing its own events and list. If no node matches the MAC, it returns without doing
    /// anything.
    /// </summary>
    internal static async Task parseStatePanel(this RootNode<IHoneywellApi> root, HoneywellMACStates pn, IStringLocalizer localizer, CancellationToken token)
    {
        var cnt = root.GetNode(x => x.Settings.Get("mac", "") == pn.StrMac);

        if (cnt == null) return;
        await cnt.UpdateState<SystemState>(pn.State.SystemSt.ToString(), localizer, root, token);
        await cnt.UpdateState<PowerState>(pn.State.PowerSt.ToString(), localizer, root, token);
        await cnt.UpdateState<CommState>(pn.State.CommSt.ToString(), localizer, root, token);
    }

    /// <summary>
    /// Zone states arrive per partition as entries, each holding one ZoneType and a comma-separated
    /// string of zone numbers. These are folded into a map from zone number to the list of reported
    /// types and then applied to each matching zone node.
    /// </summary>
    internal static async Task parseStateZone(this RootNode<IHoneywellApi> root, HoneywellMACStates pn, IStringLocalizer localizer, CancellationToken token)
    {
        var cnt = root.GetNode(x => x.Settings.Get("mac", "") == pn.StrMac);

        if (cnt != null)
        {
            // Проверяем, есть ли партиции
            foreach (HoneywellPartitionsStates ps in pn.Partitions)
            {
                var psc = cnt.GetNode(x => x.Settings.Get("id_partition", 0) == ps.Id);
                if (psc != null)
                {
                    // Собираем для каждой партиции зоны с типом состояния, потом ко всем зонам присваиваем вычисленное состояние
                    Dictionary<int, List<ZoneType>> zoneStates = new Dictionary<int, List<ZoneType>>();
                    foreach (HoneywellZoneState z in ps.Partitions)
                    {
                        // For example, entries ("1,4", X) and ("4", Y) give {1: [X], 4: [X, Y]}.
                        // Pieces that are not integers, such as those from an empty string, are
                        // skipped by TryParse.
                        var strZones = z.strResult.Split(',');
                        foreach (var s in strZones)
                        {
                            if (int.TryParse(s, out int value))
                            {
                                if (!zoneStates.TryGetValue(value, out var zones))
                                {
                                    zones = new List<ZoneType>();
                                    zoneStates[value] = zones;
                                }

                                zones.Add(z.lState);
                            }
                        }
                    }

                    // Holds the zone numbers of every node under the partition. Numbers found in
                    // the report are removed below, and the zones left over are reset to
                    // DEFAULT_STATE.
                    var allZoneIds = psc.GetNodes().Select(z => z.Settings.Get("id_zone", 0)).ToList();

                    foreach (var item in zoneStates)
                    {
                        var zn = psc.GetNode(x => x.Settings.Get("id_zone", 0) == item.Key);
                        if (zn != null)
                        {
                            var currentState = zn.ListCurrentStates.StatesCollection.Where(st => st.IsActive);
                            // Any active state whose code does not match a reported type,
                            // upper-cased, is switched off here without an event, unlike the
                            // additions below.
                            var toRemove = currentState.Where(a => !item.Value.Any(b => b.ToString().ToUpper() == a.State));
                            foreach (var state in toRemove)
                            {
                                zn.ListCurrentStates.Update(zn.CreateState(state.State.ToUpper(), localizer[state.State.ToLower()], false));
                            }

                            // Only reported types that are not already active are switched on, and
                            // each one raises an event.
                            var toAdd = item.Value.Where(b => !currentState.Any(a => a.State == b.ToString().ToUpper())).ToList();
                            foreach (var state in toAdd)
                            {
                                zn.ListCurrentStates.Update(zn.CreateState(state.ToString().ToUpper(),
                                    localizer[state.ToString().ToLower()], true));
                                await root.DataBus.Write(
                                    zn.CreateEvent(state.ToString().ToUpper(), localizer[state.ToString().ToLower()]),
                                    default
                                );
                            }

                            if (zn.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Count() > 0)
                            { zn.ListCurrentStates.Update(zn.CreateState("DEFAULT_STATE", localizer["default_state"], false)); }
                            if (zn.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Count() == 0)
                            { zn.ListCurrentStates.Update(zn.CreateState("DEFAULT_STATE", localizer["default_state"], true)); }
                            await root.DataBus.Write(zn.ListCurrentStates, token);
                        }

                        // The number is removed even when no node matched it. List.Remove drops a
                        // single occurrence per reported zone.
                        allZoneIds.Remove(item.Key);
                    }

                    foreach (var zoneId in allZoneIds)
                    {
                        // Where returns a sequence that is empty when no child matches, so the
                        // loop simply does nothing in that case.
                        var unknownZone = psc.GetChildren().Where(x => x.Settings.Get("id_zone", 0) == zoneId);
                        if (unknownZone != null)
                        {
                            foreach (var z in unknownZone)
                            {
                                // Zones missing from the report lose all their active states
                                // without events and fall back to DEFAULT_STATE.
                                var currentState = z.ListCurrentStates.StatesCollection.Where(st => st.IsActive).ToList();
                                foreach (var state in currentState)
                                {
                                    z.ListCurrentStates.Update(z.CreateState(state.State.ToUpper(), localizer[state.State.ToLower()], false));
                                }

                                z.ListCurrentStates.Update(z.CreateState("DEFAULT_STATE", localizer["default_state"], true));
                                await root.DataBus.Write(z.ListCurrentStates, token);
                            }
                        }
                    }
                }
            }
        }
    }
}
