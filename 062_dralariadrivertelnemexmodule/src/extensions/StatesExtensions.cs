/*
 * Manages unit states. SetState adds a state with an alarm level and, when that changes something,
 * disables the states that were active before. The async helpers push UNKNOWN to a unit and to its
 * children, writing a unit's states to the bus only when SetState reports a change.
 */
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using dralaria.driver.telnemex.module.consts;

namespace dralaria.driver.telnemex.module.extensions
{
    internal static class StatesExtensions
    {
        internal static bool SetState(this IUnit unit, IStringLocalizer localizer, string state)
        {
            // While an alarm is present, CONNECTED is refused and reported as no change, so it
            // cannot replace the alarm.
            if (unit.ContainsAlarm() && state == TelnemexConsts.CONNECTED)
                return false;

            // The query is deferred, so it is evaluated when DisableStates enumerates it, after
            // Update has run.
            var toDisable = from s in unit.ListCurrentStates.StatesCollection where s.IsActive select s.State;

            // When Update reports no change, nothing is disabled and false is returned.
            if (unit.ListCurrentStates.Update(unit.CreateState(state, (string)localizer[state.ToLower()], true, getAlarmLevel(state))))
            {
                unit.ListCurrentStates.DisableStates(toDisable);
                return true;
            }

            return false;
        }

        internal static async Task SetInitialStates(this IUnit unit,
                                                    IStringLocalizer localizer,
                                                    IDataBus<IIxrarenModel> bus,
                                                    CancellationToken token)
        {
            var shouldProcess = unit.SetState(localizer, TelnemexConsts.UNKNOWN);

            if (shouldProcess)
                await bus.Write(unit.ListCurrentStates, token);

            // Children are reset even when the unit's own state did not change.
            await unit.DisableChildUnits(localizer, bus, token);
        }

        internal static async Task DisableChildUnits(this IUnit unit,
                                                    IStringLocalizer localizer,
                                                    IDataBus<IIxrarenModel> bus,
                                                    CancellationToken token)
        {
            // Each child from GetChildren is handled on its own, and only children whose state
            // changed are written.
            foreach (var childUnit in unit.GetChildren())
            {
                var shouldProcess = childUnit.SetState(localizer, TelnemexConsts.UNKNOWN);

                if (shouldProcess)
                    await bus.Write(childUnit.ListCurrentStates, token);
            }
        }

        private static AlarmLevel getAlarmLevel(string state)
        {
            // ALARM, DISCONNECTED and DEVICE_ERROR are critical. CONNECTED, UNKNOWN and any other
            // state are normal.
            return state is TelnemexConsts.ALARM or TelnemexConsts.DISCONNECTED or TelnemexConsts.DEVICE_ERROR
                ? AlarmLevel.CRIT
                : AlarmLevel.NORMAL;
        }
    }
}
