/*
 * Extension helpers that keep a unit's state list and event stream on a data bus in step. The
 * event helpers chain through overloads that fill in a default localization key and description
 * before writing one event. The state helpers build a state with a localized name and an alarm
 * level and update the unit's ListCurrentStates. They write the whole list to the bus only when
 * the update reports a change. SetStateWithoutSend, and OffAllStates with needSendState false, let
 * callers batch several changes into one write.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using dralaria.driver.axis.module.consts;
using Microsoft.Extensions.Localization;
using dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorStateData;
using dralaria.primitives.@extension;
using dralaria.driver.axis.module.devices.childs;

namespace dralaria.driver.axis.module.utils;

static class UnitExtension
{
    /// <summary>
    /// Derives the key from the event name, so "CONNECTED" becomes "event_axis_connected", then
    /// defers to the overload that localizes it.
    /// </summary>
    public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, CancellationToken token)
    {
        await SendEvent(unit, bus, localizer, @event, $"event_axis_{@event.ToLower()}", token);
    }

    public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, CancellationToken token)
    {
        // With no description given, the localized friendly name doubles as the description, so
        // both fields carry the same text.
        await SendEvent(unit, bus, localizer, @event, friendlyNameId, localizer[friendlyNameId], token);
    }

    public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, string description, CancellationToken token)
    {
        await bus.Write(unit.CreateEvent(@event, localizer[friendlyNameId], description), token);
    }

    /// <summary>
    /// Uses the same default key as the first overload, but the event is built with the given
    /// settings.
    /// </summary>
    public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, ISettings settings, CancellationToken token)
    {
        await SendEvent(unit, bus, localizer, @event, $"event_axis_{@event.ToLower()}", settings, token);
    }

    public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, ISettings settings, CancellationToken token)
    {
        await SendEvent(unit, bus, localizer, @event, friendlyNameId, localizer[friendlyNameId], settings, token);
    }

    public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, string description, ISettings settings, CancellationToken token)
    {
        await bus.Write(unit.CreateEvent(@event, localizer[friendlyNameId], description, settings), token);
    }

    /// <summary>
    /// Unlike the other overloads, the friendly name is written as given, without going through the
    /// localizer.
    /// </summary>
    public static async Task SendCustomEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, string @event, string friendlyName, string description, ISettings settings, CancellationToken token)
    {
        await bus.Write(unit.CreateEvent(@event, friendlyName, description, settings), token);
    }

    /// <summary>
    /// Makes the listed states the active ones. needToSend starts true when some active state is
    /// missing from the list, because turning it off is itself a change worth sending. OffAllStates
    /// then clears every known state outside the list without writing. Each listed state is
    /// switched on with an upper-cased name and the key state_ plus its lowercase name. The list
    /// goes to the bus at most once.
    /// </summary>
    public static async Task SetStates(this IUnit unit, List<string> states, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        bool needToSend = unit.ListCurrentStates.StatesCollection.Any(c => c.IsActive && !states.Contains(c.State));
        await OffAllStates(unit, states, false, bus, localizer, token);
        foreach (string state in states)
        {
            needToSend |= SetStateWithoutSend(unit, state.ToUpper(), $"state_{state.ToLower()}", true, localizer);
        }
        if (needToSend)
        {
            await bus.Write(unit.ListCurrentStates, token);

            // For doors, after the write, each active forced-open or open-too-long alarm also
            // raises its event, keyed by the state's own localization key. This happens whenever
            // the list was sent and the alarm is active, even if the alarm was already on before.
            if(unit is DoorUnit door)
            {
                var alarmDoor = door.ListCurrentStates.StatesCollection.FirstOrDefault(c => c.State == "ALARM_DOORFORCEDOPEN" && c.IsActive);
                if (alarmDoor != null)
                {
                    await SendEvent(door, bus, localizer, "EVT_DOOR_FORCED_OPEN", "state_alarm_doorforcedopen", token);
                }
                var alarmLock = door.ListCurrentStates.StatesCollection.FirstOrDefault(c => c.State == "ALARM_DOOROPENTOOLONG" && c.IsActive);
                if (alarmLock != null)
                {
                    await SendEvent(door, bus, localizer, "EVT_DOOR_OPEN_TO_LONG", "state_alarm_dooropentoolong", token);
                }
            }
        }
    }

    public static async Task<bool> SetState(this IUnit unit, string state, bool isActive, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        // The key is state_ plus the lowercased name, so "CONNECTED" gives state_connected. The
        // level comes from GetAlarmLevel only when the state is active; otherwise it is NONE.
        var newState = unit.CreateState(state,
                            localizer[$"state_{state.ToLower()}"],
                            isActive,
                            isActive ? state.GetAlarmLevel() : AlarmLevel.NONE);

        // Update reports whether the list changed. Only then is the whole list, not the single
        // state, written, so repeating an unchanged state sends nothing.
        bool isChanged = unit.ListCurrentStates.Update(newState);
        if (isChanged)
        {
            await bus.Write(unit.ListCurrentStates, token);
        }
        return isChanged;
    }

    /// <summary>
    /// Same as the overload above, but the caller picks the key, which is lowercased before lookup.
    /// </summary>
    public static async Task<bool> SetState(this IUnit unit, string state, string friendlyNameId, bool isActive, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        var newState = unit.CreateState(state,
                            localizer[friendlyNameId.ToLower()],
                            isActive,
                            isActive ? state.GetAlarmLevel() : AlarmLevel.NONE);

        bool isChanged = unit.ListCurrentStates.Update(newState);
        if (isChanged)
        {
            await bus.Write(unit.ListCurrentStates, token);
        }
        return isChanged;
    }

    /// <summary>
    /// Builds and applies the state like SetState but leaves the bus alone. Callers OR the returned
    /// flags together and write the list once.
    /// </summary>
    public static bool SetStateWithoutSend(this IUnit unit, string state, string friendlyNameId, bool isActive, IStringLocalizer localizer)
    {
        var newState = unit.CreateState(state,
                            localizer[friendlyNameId.ToLower()],
                            isActive,
                            isActive ? state.GetAlarmLevel() : AlarmLevel.NONE);

        bool isChanged = unit.ListCurrentStates.Update(newState);
        return isChanged;
    }

    /// <summary>
    /// Sets two opposite states in turn, and each SetState may write the list, so one switch can
    /// send up to two list updates. For example, going from disconnected to connected turns
    /// CONNECTED on and DISCONNECTED off, then raises a CONNECTED event keyed event_axis_connected.
    /// </summary>
    public static async Task<bool> SetConnection(this IUnit unit, bool isConnected, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        bool connectedStateChanged = await unit.SetState("CONNECTED", isConnected, bus, localizer, token);
        bool disconnectedStateChanged = await unit.SetState("DISCONNECTED", !isConnected, bus, localizer, token);

        if (connectedStateChanged || disconnectedStateChanged)
        {
            await unit.SendEvent(bus, localizer, isConnected ? "CONNECTED" : "DISCONNECTED", token);
        }

        return connectedStateChanged || disconnectedStateChanged;
    }

    /// <summary>
    /// Pairs ONLINE and OFFLINE like SetConnection but raises no event; an active OFFLINE carries
    /// Alarm.
    /// </summary>
    public static async Task<bool> SetOnline(this IUnit unit, bool isOnline, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        bool onlineStateChanged = await unit.SetState("ONLINE", isOnline, bus, localizer, token);
        bool ofllineStateChanged = await unit.SetState("OFFLINE", !isOnline, bus, localizer, token);
        return onlineStateChanged || ofllineStateChanged;
    }

    /// <summary>
    /// Only disconnection, offline, physical faults and door alarms carry Alarm; every other state
    /// is NONE.
    /// </summary>
    private static AlarmLevel GetAlarmLevel(this string state)
    {
        // Matching is exact and case-sensitive. SetStates and OffAllStates upper-case names before
        // they get here, while the SetState overloads pass the name as given.
        return state switch
        {
            "DISCONNECTED" or "OFFLINE" => AlarmLevel.Alarm,
            "PHYSICAL_DOOR_FAULT" => AlarmLevel.Alarm,
            "PHYSICAL_LOCK_FAULT" => AlarmLevel.Alarm,
            "PHYSICAL_DOUBLELOCK_FAULT" => AlarmLevel.Alarm,
            "ALARM_DOORFORCEDOPEN" or "ALARM_DOOROPENTOOLONG" => AlarmLevel.Alarm,
            _ => AlarmLevel.NONE,
        };
    }

    /// <summary>
    /// Switches off every state known for the unit's InternalType except those in whithoutStates;
    /// an unmatched type changes nothing. Default states are checked against the exclusions as
    /// returned by States and upper-cased when set, while door names are upper-cased before both.
    /// The list is written only when something changed and needSendState is true.
    /// </summary>
    public static async Task OffAllStates(this IUnit unit, List<string> whithoutStates, bool needSendState, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        bool needToSend = false;
        switch (unit.InternalType)
        {
            case "AX_AXIS_CONTROLLER":
            case "AX_AXIS_IDPOINT":
                States.DefaultStates().ToList().ForEach(state =>
                {
                    if (!whithoutStates.Contains(state))
                    {
                        needToSend |= unit.SetStateWithoutSend(state.ToUpper(), $"state_{state.ToLower()}", false, localizer);
                    }
                });
                break;
            case "AX_AXIS_ACCESS_POINT":
                States.DefaultAPStates().ToList().ForEach(state =>
                {
                    if (!whithoutStates.Contains(state))
                    {
                        needToSend |= unit.SetStateWithoutSend(state.ToUpper(), $"state_{state.ToLower()}", false, localizer);
                    }
                });
                break;
            case "AX_AXIS_DOOR":
                // Door names come from four enums. DoorStates members are used upper-cased as they
                // are, while the others get prefixes, so a DoorPhysicalState member named Fault
                // would give PHYSICAL_DOOR_FAULT with key state_physical_door_fault.
                foreach (var state in Enum.GetValues(typeof(DoorStates)))
                {
                    if (state != null)
                    {
                        string stateName = state.ToString();
                        if (!whithoutStates.Contains(stateName.ToUpper()))
                        {
                            needToSend |= unit.SetStateWithoutSend(stateName.ToUpper(), $"state_{stateName.ToLower()}", false, localizer);
                        }
                    }
                }

                foreach (var state in Enum.GetValues(typeof(DoorPhysicalState)))
                {
                    if (state != null)
                    {
                        string stateName = state.ToString();
                        if (!whithoutStates.Contains($"PHYSICAL_DOOR_{stateName.ToUpper()}"))
                        {
                            needToSend |= unit.SetStateWithoutSend($"PHYSICAL_DOOR_{stateName.ToUpper()}", $"state_physical_door_{stateName.ToLower()}", false, localizer);
                        }
                    }
                }

                // Each lock member is applied twice, once as PHYSICAL_LOCK_ and once as
                // PHYSICAL_DOUBLELOCK_, and each name is excluded on its own.
                foreach (var state in Enum.GetValues(typeof(LockPhysicalState)))
                {
                    if (state != null)
                    {
                        string stateName = state.ToString();
                        if (!whithoutStates.Contains($"PHYSICAL_LOCK_{stateName.ToUpper()}"))
                        {
                            needToSend |= unit.SetStateWithoutSend($"PHYSICAL_LOCK_{stateName.ToUpper()}", $"state_physical_lock_{stateName.ToLower()}", false, localizer);
                        }
                        if (!whithoutStates.Contains($"PHYSICAL_DOUBLELOCK_{stateName.ToUpper()}"))
                        {
                            needToSend |= unit.SetStateWithoutSend($"PHYSICAL_DOUBLELOCK_{stateName.ToUpper()}", $"state_physical_doublelock_{stateName.ToLower()}", false, localizer);
                        }
                    }
                }

                // Alarm members get the ALARM_ prefix, which yields names such as
                // ALARM_DOORFORCEDOPEN that SetStates checks for doors.
                foreach (var state in Enum.GetValues(typeof(AlarmState)))
                {
                    if (state != null)
                    {
                        string stateName = state.ToString();
                        if (!whithoutStates.Contains($"ALARM_{stateName.ToUpper()}"))
                        {
                            needToSend |= unit.SetStateWithoutSend($"ALARM_{stateName.ToUpper()}", $"state_alarm_{stateName.ToLower()}", false, localizer);
                        }
                    }
                }
                break;
        }
        // SetStates passes false here and does its own single write after turning its states on.
        if (needToSend && needSendState)
        {
            await bus.Write(unit.ListCurrentStates, token);
        }
    }
};
