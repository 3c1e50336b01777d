/*
 * Sets a unit's connection state and publishes it. The new state is marked active, and for the
 * BACnet root every other connection state is first marked inactive. The state list and then an
 * event are written to the data bus only when some update reported a change.
 */
using dralaria.driver.bacnet.module.consts;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.driver.bacnet.module.devices;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.bacnet.module.utils;

public static class UnitExtention
{
    public static async Task SetConnectionState(this IUnit unit, IDataBus<IIxrarenModel> dataBus, IStringLocalizer localizer, string activatingState, CancellationToken token = default)
    {
        bool listAppend = false;
        if (unit is RootNode<BACnetRoot> _)
        {
            var allStates = States.GetConnectionStates();
            foreach (var state in allStates)
            {
                if (state != activatingState)
                    listAppend |= unit.ListCurrentStates.Update(unit.CreateState(state, localizer[$"state_bacnet_{state.ToLower()}"], false));
            }

        }
        
        // The localizer key uses the lowercased state; for example, state "Online" gives
        // "state_bacnet_online".
        listAppend |= unit.ListCurrentStates.Update(unit.CreateState(activatingState, localizer[$"state_bacnet_{activatingState.ToLower()}"], true, level: States.GetAlarmLevel(activatingState)));        

        if (listAppend)
        {
            await dataBus.Write(unit.ListCurrentStates, token);
            await dataBus.Write(unit.CreateEvent(activatingState, localizer[$"state_bacnet_{activatingState.ToLower()}"], localizer[$"state_bacnet_{activatingState.ToLower()}"]), token);
        }
    }
}
