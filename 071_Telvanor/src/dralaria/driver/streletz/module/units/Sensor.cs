/*
 * A sensor unit that accepts no commands and changes state from API codes, analog readings,
 * activation flags and initial setup. Each path ends in the six-argument SetStateAsync. It tries
 * to update ListCurrentStates, and only on success writes the whole list and then a mapped event
 * to the bus. Analog readings are also stored in Settings before the state is set.
 */
namespace dralaria.driver.streletz.module.units;

using dralaria.driver.streletz.module.domain;
using dralaria.primitives.consts;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using dralaria.driver.streletz.module.consts;

using Microsoft.Extensions.Localization;

/// <summary>
/// Датчик
/// </summary>
internal class Sensor(string uid, string internalType, string name, ISettings settings)
    : IxrarenUnit(uid, internalType, name, UnitType.Sensor, settings), IStreletzUnit
{
    public bool CanPerformAction(IAction action)
    {
        // Датчики не принимают команды управления
        return false;
    }

    /// <summary>
    /// NORMAL then CLOSED, as two separate updates. Only CLOSED has a mapped event.
    /// </summary>
    public async Task SetupInitialStatesAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        await SetStateAsync(bus, localizer, StreletzStates.NORMAL, token);
        await SetStateAsync(bus, localizer, StreletzStates.CLOSED, token);
    }

    /// <summary>
    /// An unmapped code returns false with no bus writes. The API description, when present,
    /// replaces the localized state text.
    /// </summary>
    public async Task<bool> UpdateStateFromApiAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, int stateCode, object? stateFlags, string? stateDescription, CancellationToken token)
    {
        // For example, code 9 maps to ALARM with Critical, while code 7 is unmapped here, unlike
        // on a relay.
        var (state, alarmLevel) = MapApiStateToDriverState(stateCode);

        if (string.IsNullOrEmpty(state))
        {
            return false;
        }

        var result = await SetStateAsync(bus, localizer, state, alarmLevel, stateDescription, token);
        return result;
    }

    /// <summary>
    /// Unlike the relay, OPENED also raises Warning. API updates bypass this and use the levels
    /// from the code map.
    /// </summary>
    public AlarmLevel GetAlarmLevel(string state)
    {
        return state switch
                {
                    StreletzStates.ALARM or StreletzStates.CRACKED => AlarmLevel.Critical,
                    StreletzStates.ACTIVE or StreletzStates.OPENED => AlarmLevel.Warning,
                    _ => AlarmLevel.NONE
                };
    }

    /// <summary>
    /// Any value above zero means ACTIVE, and zero or a negative value means NORMAL. For example,
    /// 0.5 gives ACTIVE with Warning.
    /// </summary>
    public async Task<bool> UpdateAnalogValueAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, double value, string? valueDescription, CancellationToken token)
    {
        // Сохраняем значение в настройки
        Settings.Set("lastAnalogValue", value);
        // Both settings are written before the state check, so they change even when the state
        // stays the same.
        Settings.Set("lastAnalogValueTime", DateTime.Now);

        // Определяем состояние датчика на основе значения
        var state = value > 0 ? StreletzStates.ACTIVE : StreletzStates.NORMAL;
        // The description is never null here, so the localizer is not used for the state text.
        // Without valueDescription, text like "Value: 0.5" becomes both text and description.
        var result = await SetStateAsync(bus, localizer, state, GetAlarmLevel(state), valueDescription ?? $"Value: {value}", token);

        return result;
    }

    public async Task<bool> SetActivationStateAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, bool isActive, CancellationToken token)
    {
        // Определяем состояние датчика на основе активации
        var state = isActive ? StreletzStates.ACTIVE : StreletzStates.NORMAL;
        // Uses the alarm level from GetAlarmLevel and localized text, with no description.
        var result = await SetStateAsync(bus, localizer, state, token);

        return result;
    }

    /// <summary>
    /// Derives the alarm level from the state and passes no description, so the state text comes
    /// from the localizer.
    /// </summary>
    private async Task<bool> SetStateAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, CancellationToken token)
    {
        var result = await SetStateAsync(bus, localizer, state, GetAlarmLevel(state), null, token);
        return result;
    }

    private async Task<bool> SetStateAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, AlarmLevel alarmLevel, string? description, CancellationToken token)
    {
        // When description is null, the state text comes from the localizer key "st_" plus the
        // lowercased state name.
        var newState = this.CreateState(
                                        state,
                                        description ?? localizer[$"st_{state.ToLower()}"],
                                        true,
                                        description ?? "",
                                        DateTime.Now,
                                        alarmLevel
                                       );

        // When Update returns false, nothing is written to the bus and the method returns false.
        var stateUpdated = ListCurrentStates.Update(newState);

        if (stateUpdated)
        {
            // The full list is written before the event.
            await bus.Write(ListCurrentStates, token);

            var eventName = GetEventNameForState(state);

            if (!string.IsNullOrEmpty(eventName))
            {
                // The event text comes from the localizer under the lowercased event name, and the
                // event carries the same description.
                var eventMessage = this.CreateEvent(eventName, localizer[eventName.ToLower()], description ?? "");
                await bus.Write(eventMessage, token);
            }

            return true;
        }

        return false;
    }

    private (string? state, AlarmLevel alarmLevel) MapApiStateToDriverState(int stateCode)
    {
        // Sensor codes 0, 4, 9, 3, 1 and 2 are mapped. Any other code yields a null state.
        var (state, alarmLevel) = stateCode switch
                                   {
                                       0 => (StreletzStates.DISCONNECTED, AlarmLevel.Critical),
                                       4 => (StreletzStates.CRACKED, AlarmLevel.Critical),
                                       9 => (StreletzStates.ALARM, AlarmLevel.Critical),
                                       3 => (StreletzStates.ACTIVE, AlarmLevel.Warning),
                                       1 => (StreletzStates.NORMAL, AlarmLevel.NONE),
                                       2 => (StreletzStates.CLOSED, AlarmLevel.NONE),
                                       _ => ((string?)null, AlarmLevel.NONE)
                                   };

        return (state, alarmLevel);
    }

    private string? GetEventNameForState(string state)
    {
        // NORMAL, DISCONNECTED and CRACKED produce no event. LOCKED and UNLOCKED also have no
        // event here, unlike on a relay.
        return state switch
                {
                    StreletzStates.ACTIVE => StreletzEvents.ACTIVATE,
                    StreletzStates.ALARM => StreletzEvents.ALARM,
                    StreletzStates.OPENED => StreletzEvents.OPENED,
                    StreletzStates.CLOSED => StreletzEvents.CLOSED,
                    StreletzStates.ACCESS_IN => StreletzEvents.ACCESS_IN,
                    _ => null
                };
    }
}
