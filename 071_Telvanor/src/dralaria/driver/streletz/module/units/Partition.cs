/*
 * Represents an armable area whose ARM, DISARM and alarm states live on ListCurrentStates and are
 * published to an IDataBus. MapApiStateToDriverState maps API codes to a state and level, and
 * SetStateAsync applies them. SetStateAsync writes the state list, plus an event for ARM, DISARM,
 * ALARM or DISCONNECTED, only when the list update returns true. Which actions are allowed depends
 * on IsArmed.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.streletz.module.domain;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using static dralaria.primitives.@extension.EventExtension;
using static dralaria.primitives.@extension.StateExtension;

namespace dralaria.driver.streletz.module.units;

internal class Partition : IxrarenUnit, IStreletzUnit
{
    public Partition(string uid, string internalType, string name, ISettings settings)
        : base(uid, internalType, name, UnitType.Area, settings)
    {
    }

    /// <summary>
    /// ARM is offered only while not armed; DISARM, TO_ALARM and TO_REARM only while armed; any
    /// other action id is refused.
    /// </summary>
    public bool CanPerformAction(IAction action)
    {
        return action.Id switch
        {
            "ARM" => !IsArmed(),
            "DISARM" => IsArmed(),
            "TO_ALARM" => IsArmed(),
            "TO_REARM" => IsArmed(),
            _ => false
        };
    }

    /// <summary>
    /// DISARM then NORMAL; DISARM emits an event if the list changes, NORMAL does not, and neither
    /// sets ARM.
    /// </summary>
    public async Task SetupInitialStatesAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        await SetStateAsync(bus, localizer, "DISARM", token);
        await SetStateAsync(bus, localizer, "NORMAL", token);
    }

    /// <summary>
    /// Codes without a state mapping, such as 3 or 6, return false with nothing written.
    /// </summary>
    public async Task<bool> UpdateStateFromApiAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, int stateCode, object? stateFlags, string stateDescription, CancellationToken token)
    {
        var (newState, alarmLevel) = MapApiStateToDriverState(stateCode, stateFlags);
        if (string.IsNullOrEmpty(newState)) return false;

        return await SetStateAsync(bus, localizer, newState, alarmLevel, stateDescription, token);
    }

    /// <summary>
    /// ARM gets its own ARM level; only the short SetStateAsync overload uses this method.
    /// </summary>
    public AlarmLevel GetAlarmLevel(string state)
    {
        return state switch
        {
            "ALARM" or "DISCONNECTED" or "CRACKED" => AlarmLevel.Alarm,
            "ARM" => AlarmLevel.ARM,
            _ => AlarmLevel.NORMAL
        };
    }

    private bool IsArmed()
    {
        // Armed means an active state named ARM; an empty list counts as disarmed.
        return ListCurrentStates.StatesCollection.Any(s => s.IsActive && s.State == "ARM");
    }

    private async Task<bool> SetStateAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, CancellationToken token)
    {
        return await SetStateAsync(bus, localizer, state, GetAlarmLevel(state), null, token);
    }

    private async Task<bool> SetStateAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, AlarmLevel alarmLevel, string? description, CancellationToken token)
    {
        // Text is description or localized st_<state>, e.g. st_disarm; the list, then any event,
        // is written only when Update returns true.
        var localState = this.CreateState(state, $"{description ?? localizer["st_" + state.ToLower()]}", true, description ?? "", DateTime.Now, alarmLevel);
        if (ListCurrentStates.Update(localState))
        {
            await bus.Write(ListCurrentStates, token);
            var eventName = GetEventNameForState(state);
            if (!string.IsNullOrEmpty(eventName))
            {
                var ev = this.CreateEvent(eventName, localizer[eventName.ToLower()], description ?? "");
                await bus.Write(ev, token);
            }
            return true;
        }
        return false;
    }

    private (string State, AlarmLevel Level) MapApiStateToDriverState(int stateCode, object? flags)
    {
        // The level agrees with GetAlarmLevel for the state: DISCONNECTED (0, 4) and ALARM (9) at
        // Alarm, ARM (1, 5) at ARM.
        var level = stateCode switch
        {
            0 or 4 => AlarmLevel.Alarm,
            1 or 5 => AlarmLevel.ARM,
            9 => AlarmLevel.Alarm,
            _ => AlarmLevel.NORMAL
        };

        // Codes 1 and 5 both map to ARM, and 0 and 4 to DISCONNECTED; code 2 gives DISARM at
        // NORMAL level, and unlisted codes give null with NORMAL.
        var state = stateCode switch
        {
            0 => "DISCONNECTED",
            4 => "DISCONNECTED",
            9 => "ALARM",
            1 => "ARM",
            2 => "DISARM",
            5 => "ARM",
            _ => null
        };

        return (state!, level);
    }

    private string? GetEventNameForState(string state)
    {
        return state switch
        {
            "ARM" => "ARM",
            "DISARM" => "DISARM",
            "ALARM" => "ALARM",
            "DISCONNECTED" => "DISCONNECTED",
            _ => null
        };
    }
}
