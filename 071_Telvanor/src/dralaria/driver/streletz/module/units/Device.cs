/*
 * Represents a unit whose connection and health are tracked as states on ListCurrentStates and
 * published to an IDataBus. API codes, connection flags and health text are each turned into a
 * state name and alarm level and passed to the same SetStateAsync. SetStateAsync writes the state
 * list, plus an event for CONNECTED, DISCONNECTED, ALARM or CRACKED, only when the list update
 * returns true. Every action is allowed exactly when an active CONNECTED state exists, and
 * SetupInitialStatesAsync sets none, so a connection update or API code 1 must arrive first.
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

internal class Device : IxrarenUnit, IStreletzUnit
{
    public Device(string uid, string internalType, string name, ISettings settings)
        : base(uid, internalType, name, UnitType.DEVICE, settings)
    {
    }

    /// <summary>
    /// Every branch, the default included, returns IsConnected, so the action id does not change
    /// the outcome.
    /// </summary>
    public bool CanPerformAction(IAction action)
    {
        return action.Id switch
        {
            "SYNCHRO_TIME" => IsConnected(),
            "RESTART" => IsConnected(),
            "GREEN_LED" or "RED_LED" or "LED_OFF" => IsConnected(),
            _ => IsConnected()
        };
    }

    /// <summary>
    /// DISCONNECTED first, which emits a DISCONNECTED event if the list changes, then NORMAL, which
    /// emits none.
    /// </summary>
    public async Task SetupInitialStatesAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        await SetStateAsync(bus, localizer, "DISCONNECTED", token);
        await SetStateAsync(bus, localizer, "NORMAL", token);
    }

    /// <summary>
    /// MapApiStateToDriverState here never yields an empty state, so every code reaches
    /// SetStateAsync; stateDescription becomes the state text.
    /// </summary>
    public async Task<bool> UpdateStateFromApiAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, int stateCode, object? stateFlags, string stateDescription, CancellationToken token)
    {
        var (newState, alarmLevel) = MapApiStateToDriverState(stateCode);
        if (string.IsNullOrEmpty(newState)) return false;

        return await SetStateAsync(bus, localizer, newState, alarmLevel, stateDescription, token);
    }

    public AlarmLevel GetAlarmLevel(string state)
    {
        return state switch
        {
            "ALARM" or "DISCONNECTED" or "CRACKED" => AlarmLevel.Alarm,
            _ => AlarmLevel.NORMAL
        };
    }

    /// <summary>
    /// Level comes from GetAlarmLevel: true gives CONNECTED at NORMAL, false gives DISCONNECTED at
    /// Alarm, each with its own event.
    /// </summary>
    public async Task<bool> UpdateConnectionStateAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, bool isConnected, CancellationToken token)
    {
        var state = isConnected ? "CONNECTED" : "DISCONNECTED";
        return await SetStateAsync(bus, localizer, state, token);
    }

    /// <summary>
    /// The health text picks the state and level and also serves as the state text and event
    /// description.
    /// </summary>
    public async Task<bool> UpdateDeviceHealthAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string healthDescription, CancellationToken token)
    {
        var (state, alarmLevel) = DetermineHealthState(healthDescription);
        return await SetStateAsync(bus, localizer, state, alarmLevel, healthDescription, token);
    }

    private bool IsConnected()
    {
        // Connected only while an active CONNECTED state is present; an empty list counts as not
        // connected.
        return ListCurrentStates.StatesCollection.Any(s => s.IsActive && s.State == "CONNECTED");
    }

    private async Task<bool> SetStateAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, CancellationToken token)
    {
        return await SetStateAsync(bus, localizer, state, GetAlarmLevel(state), null, token);
    }

    private async Task<bool> SetStateAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, AlarmLevel alarmLevel, string? description, CancellationToken token)
    {
        // Text is description or localized st_<state>; the list, then any event, is written only
        // when Update returns true.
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

    /// <summary>
    /// Level and state come from separate switches: 0 and 4 both give DISCONNECTED at Alarm, 9
    /// gives ALARM at Alarm, 1 gives CONNECTED at NORMAL, and any other code, such as 2, gives
    /// NORMAL at NORMAL.
    /// </summary>
    private (string State, AlarmLevel Level) MapApiStateToDriverState(int stateCode)
    {
        var level = stateCode switch
        {
            4 => AlarmLevel.Alarm,
            0 => AlarmLevel.Alarm,
            9 => AlarmLevel.Alarm,
            _ => AlarmLevel.NORMAL
        };

        var state = stateCode switch
        {
            0 => "DISCONNECTED",
            4 => "DISCONNECTED",
            9 => "ALARM",
            1 => "CONNECTED",
            _ => "NORMAL"
        };

        return (state, level);
    }

    private (string State, AlarmLevel Level) DetermineHealthState(string description)
    {
        // Matching works on lowercased text, and the error group is tested first, so text
        // containing both "fault" and "offline" yields ALARM.
        var descLower = description.ToLower();
        if (descLower.Contains("error") || descLower.Contains("fault") || descLower.Contains("неисправн"))
        {
            return ("ALARM", AlarmLevel.Alarm);
        }
        if (descLower.Contains("offline") || descLower.Contains("disconnect") || descLower.Contains("отключ"))
        {
            // Offline text gives DISCONNECTED at ALARM level, matching GetAlarmLevel, which rates
            // DISCONNECTED as ALARM.
            return ("DISCONNECTED", AlarmLevel.Alarm);
        }
        // Text matching neither group is treated as NORMAL.
        return ("NORMAL", AlarmLevel.NORMAL);
    }

    /// <summary>
    /// Of the states this unit sets, only NORMAL is applied without an event.
    /// </summary>
    private string? GetEventNameForState(string state)
    {
        return state switch
        {
            "CONNECTED" => "CONNECTED",
            "DISCONNECTED" => "DISCONNECTED",
            "ALARM" => "ALARM",
            "CRACKED" => "CRACKED",
            _ => null
        };
    }
}
