/*
 * A relay unit whose current-state list changes through commands, API state codes and initial
 * setup. Every change goes through the six-argument SetStateAsync. It builds a state, tries to
 * update ListCurrentStates, and only on success writes the whole list and then a mapped event to
 * the bus. CanPerformAction reads the same list through IsActive and IsUnlocked, so which commands
 * it allows depends on earlier state writes.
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
/// Реле
/// </summary>
internal class Relay(string uid, string internalType, string name, ISettings settings)
    : IxrarenUnit(uid, internalType, name, UnitType.Relay, settings), IStreletzUnit
{
    /// <summary>
    /// Allows a command only when it would change the current state. For example, with an active
    /// ACTIVE entry, "ON" returns false and "OFF" returns true. Any other action id is refused.
    /// </summary>
    public bool CanPerformAction(IAction action)
    {
        return action.Id switch
                {
                    "ON" => !IsActive(),
                    "OFF" => IsActive(),
                    "OPEN" or "OPEN_ONCE" => !IsUnlocked(),
                    "CLOSE" => IsUnlocked(),
                    _ => false
                };
    }

    /// <summary>
    /// Two separate updates, NORMAL then UNLOCKED, each of which may write the list. Only UNLOCKED
    /// has a mapped event.
    /// </summary>
    public async Task SetupInitialStatesAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        await SetStateAsync(bus, localizer, StreletzStates.NORMAL, token);
        await SetStateAsync(bus, localizer, StreletzStates.UNLOCKED, token);
    }

    /// <summary>
    /// Returns false without touching the bus for an unmapped code. The API description, when
    /// given, becomes both the state text and its description.
    /// </summary>
    public async Task<bool> UpdateStateFromApiAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, int stateCode, object? stateFlags, string? stateDescription, CancellationToken token)
    {
        // For example, code 7 maps to ACTIVE with Warning. Code 9 maps to null, so the method
        // returns false.
        var (state, alarmLevel) = MapApiStateToDriverState(stateCode);

        if (string.IsNullOrEmpty(state))
        {
            return false;
        }

        var result = await SetStateAsync(bus, localizer, state, alarmLevel, stateDescription, token);
        return result;
    }

    /// <summary>
    /// Used only for internally set states. API updates take their alarm level from
    /// MapApiStateToDriverState instead, so DISCONNECTED from the API is Critical even though this
    /// switch would give NONE.
    /// </summary>
    public AlarmLevel GetAlarmLevel(string state)
    {
        return state switch
                {
                    StreletzStates.ALARM or StreletzStates.CRACKED => AlarmLevel.Critical,
                    StreletzStates.ACTIVE => AlarmLevel.Warning,
                    _ => AlarmLevel.NONE
                };
    }

    public async Task<bool> TurnOnAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        var result = await SetStateAsync(bus, localizer, StreletzStates.ACTIVE, token);
        return result;
    }

    public async Task<bool> TurnOffAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        var result = await SetStateAsync(bus, localizer, StreletzStates.NORMAL, token);
        return result;
    }

    public async Task<bool> LockAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        var result = await SetStateAsync(bus, localizer, StreletzStates.LOCKED, token);
        return result;
    }

    public async Task<bool> UnlockAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        var result = await SetStateAsync(bus, localizer, StreletzStates.UNLOCKED, token);
        return result;
    }

    /// <summary>
    /// Counts only entries flagged active, so an inactive ACTIVE entry does not block "ON".
    /// </summary>
    private bool IsActive()
    {
        return ListCurrentStates.StatesCollection.Any(s => s is { IsActive: true, State: StreletzStates.ACTIVE });
    }

    private bool IsUnlocked()
    {
        return ListCurrentStates.StatesCollection.Any(s => s is { IsActive: true, State: StreletzStates.UNLOCKED });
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

    /// <summary>
    /// When description is null, the text is looked up under "st_" plus the lowercased state name,
    /// and the description is empty.
    /// </summary>
    private async Task<bool> SetStateAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, AlarmLevel alarmLevel, string? description, CancellationToken token)
    {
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
            // The full list is written before the event, so readers of the event can already see
            // the new state.
            await bus.Write(ListCurrentStates, token);

            var eventName = GetEventNameForState(state);

            if (!string.IsNullOrEmpty(eventName))
            {
                // The event text is looked up in the localizer under the lowercased event name.
                var eventMessage = this.CreateEvent(eventName, localizer[eventName.ToLower()], description ?? "");
                await bus.Write(eventMessage, token);
            }

            return true;
        }

        return false;
    }

    private (string? state, AlarmLevel alarmLevel) MapApiStateToDriverState(int stateCode)
    {
        // Relay codes 0, 4, 7 and 1 are mapped. Any other code yields a null state.
        var (state, alarmLevel) = stateCode switch
                                   {
                                       0 => (StreletzStates.DISCONNECTED, AlarmLevel.Critical),
                                       4 => (StreletzStates.CRACKED, AlarmLevel.Critical),
                                       7 => (StreletzStates.ACTIVE, AlarmLevel.Warning),
                                       1 => (StreletzStates.NORMAL, AlarmLevel.NONE),
                                       _ => ((string?)null, AlarmLevel.NONE)
                                   };

        return (state, alarmLevel);
    }

    private string? GetEventNameForState(string state)
    {
        // NORMAL, DISCONNECTED and CRACKED yield no event, so those transitions write only the
        // state list.
        return state switch
                {
                    StreletzStates.ACTIVE => StreletzEvents.ACTIVATE,
                    StreletzStates.LOCKED => StreletzEvents.LOCKED,
                    StreletzStates.UNLOCKED => StreletzEvents.UNLOCKED,
                    StreletzStates.OPENED => StreletzEvents.OPENED,
                    StreletzStates.CLOSED => StreletzEvents.CLOSED,
                    _ => null
                };
    }
}
