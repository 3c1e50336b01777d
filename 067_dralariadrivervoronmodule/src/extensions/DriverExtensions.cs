/*
 * Turns Voron device reports into changes on the unit tree. Each event or state report is routed
 * to a sensor zone by its rubezh address and zone address, and the zone's states are updated
 * through UnitExtensions. The repository's record of handled alarms is read or cleared, so alarms
 * already confirmed stay off until the zone is reset. Two further methods reset states: one marks
 * the root's rubezh children as unknown and added, the other recursively sets every unit to
 * UNKNOWN.
 */
using dralaria.driver.voron.module.api;
using dralaria.driver.voron.module.api.models;
using dralaria.driver.voron.module.consts;
using dralaria.driver.voron.module.repository;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.voron.module.extensions;

// ReSharper disable once InconsistentNaming
internal static class DriverExtensions
{
    internal static async ValueTask<IEvent?> CreateModel
    (
        this IUnit unit,
        VoronEvent ev,
        IVoronRepository repository,
        IStringLocalizer localizer,
        CancellationToken token
    )
    {
        // The lookup has two levels: a child of the unit with rubezh type and the report's rubezh
        // address, then a sensor node under it found by GetNode with the zone address. A miss at
        // either level returns null and drops the report.
        var child = unit.GetChildren()
            .FirstOrDefault(x => x.GetAddress() == ev.RubezhId && x.InternalType == Constants.TYPE_VORON_RUBEZH)?
            .GetNode(x => x.GetAddress() == ev.ZoneId && x.InternalType == Constants.TYPE_VORON_SENSOR);

        if (child == null)
            return null;

        var eventType = $"EVENT_{ev.EventId}";

        // Event -1 or 0 deletes the zone's handled-alarm record, so alarms confirmed earlier are
        // no longer unset by later state reports.
        if (ev.EventId is -1 or 0)
            await repository.ClearZoneAlarms(child.Uid, token);

        // For example, EventId 3 gives type EVENT_3 and a description looked up under key event_3.
        var eventDescription = localizer[$"event_{ev.EventId}"];
        
        return child.CreateEvent(eventType, eventDescription);
    }
    
    internal static async ValueTask<IStates?> CreateModel
    (
        this IUnit unit,
        VoronState st,
        IVoronRepository repository,
        IStringLocalizer localizer,
        CancellationToken token
    )
    {
        var child = unit.GetChildren()
            .FirstOrDefault(x => x.GetAddress() == st.RubezhId && x.InternalType == Constants.TYPE_VORON_RUBEZH)?
            .GetNode(x => x.GetAddress() == st.ZoneId && x.InternalType == Constants.TYPE_VORON_SENSOR);

        if (child == null)
            return null;

        // isChanged gathers results with non-short-circuit |=, so every update runs, and null is
        // returned only when none changed anything.
        var isChanged = child.UnsetState(localizer, Constants.UNKNOWN);

        // A report containing -1 or 0 first disables every state in the zone's list, and only then
        // are the reported states set.
        if (st.State.Contains(-1) || st.State.Contains(0))
        {
            isChanged |= child.ListCurrentStates.DisableStates
                (child.ListCurrentStates.StatesCollection.Select(x => x.State).ToArray());
        }

        foreach (var state in st.State)
        {
            var stateNum = $"STATE_{state}";
            isChanged |= child.SetState(localizer, stateNum);
        }

        // When any STATE_1..STATE_5 is active, ARMED is set as well. Alarm numbers already handled
        // for this zone are then unset again: a stored "2,4" turns STATE_2 and STATE_4 off.
        if (child.ContainsAlarmState())
        {
            isChanged |= child.SetState(localizer, Constants.ARMED);

            var historyZoneAlarms = await repository.GetHandledZoneAlarm(child.Uid, token);
            if (historyZoneAlarms != null)
            {
                foreach (var alarmNum in historyZoneAlarms.HandledStates.Split(',', StringSplitOptions.RemoveEmptyEntries))
                {
                    var stateNum = $"STATE_{alarmNum}";
                    isChanged |= child.UnsetState(localizer, stateNum);
                }
            }
        }

        // A null result means no state of the zone changed.
        return isChanged ? child.ListCurrentStates : null;
    }
    
    /// <summary>
    /// Each rubezh child gets UNKNOWN written as inactive, then ADDED set active. Its list goes to
    /// the data bus only when setting ADDED reports a change.
    /// </summary>
    public static async Task SetRubezhState(this RootNode<IVoronApi> root, IStringLocalizer localizer)
    {
        foreach (var unit in root.GetChildren())
            if (unit.InternalType == Constants.TYPE_VORON_RUBEZH)
            {
                if (unit == null)
                    throw new Exception();
                unit.ListCurrentStates.Update
                    (unit.CreateState(Constants.UNKNOWN, localizer[Constants.UNKNOWN.ToLower()], false));
                if (unit.SetState(localizer, Constants.ADDED))
                    await root.DataBus.Write(unit.ListCurrentStates);
            }
    }

    public static async Task SetInitialStates
        (this IUnit unit, IStringLocalizer localizer, RootNode<IVoronApi> root, CancellationToken token)
    {
        // Every active state is deactivated first, but a write happens only when setting UNKNOWN
        // reports a change. The recursion repeats this for each descendant.
        foreach (var node in unit.ListCurrentStates.StatesCollection.Where(s => s.IsActive))
            unit.UnsetState(localizer, node.State);

        if (unit.SetState(localizer, Constants.UNKNOWN))
            await root.DataBus.Write(unit.ListCurrentStates, token);

        foreach (var child in unit.GetChildren())
            await SetInitialStates(child, localizer, root, token);
    }
}
