/*
 * Extension methods over a unit: one reads its device id setting, one tests for an active alarm
 * state, and one sets the connected state and, when that update returns true, disables the unit's
 * active states.
 */
using dralaria.driver.telnemex.module.consts;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.telnemex.module.extensions;

internal static class UnitExtensions
{
    internal static string GetDeviceId(this IUnit unit)
    {
        // string.Empty is the fallback passed to Get for this setting.
        return unit.Settings.Get<string>(TelnemexConsts.DEVICE_ID, string.Empty);
    }

    internal static bool ContainsAlarm(this IUnit unit)
    {
        return unit.ListCurrentStates.StatesCollection.Any(x => x.State == TelnemexConsts.ALARM && x.IsActive);
    }
    
    internal static bool HandleAlarm(this IUnit unit, IStringLocalizer localizer)
    {
        var activeStateIds = unit.ListCurrentStates.StatesCollection
            .Where(x => x.IsActive)
            .Select(x => x.State);

        // The connected state's text comes from the localizer, keyed by the lower-cased state id;
        // false is returned without touching other states when Update returns false.
        if (unit.ListCurrentStates.Update(unit.CreateState(TelnemexConsts.CONNECTED, localizer[TelnemexConsts.CONNECTED.ToLower()] , true)))
        {
            unit.ListCurrentStates.DisableStates(activeStateIds);
            return true;
        }
        return false;
    }
}
