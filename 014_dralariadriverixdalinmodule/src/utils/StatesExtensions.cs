/*
 * Resets a unit and all its descendants, depth first, to the UNKNOWN state.
 */
using dralaria.lib.driver.abstraction;
using dralaria.driver.ixdalin.module.devices;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.ixdalin.module.utils
{
    public static class StatesExtensions
    {
        public static async Task SetInitialStates(this IUnit unit, IStringLocalizer localizer, RootNode<IxdalinDevice> root, CancellationToken token)
        {

            // Every currently active state is switched off before UNKNOWN is set active.
            foreach (var container in unit.ListCurrentStates.StatesCollection.Where(s => s.IsActive))
            {
                await unit.SetState(container.State, false, localizer);
            }

            var result = await unit.SetState("UNKNOWN", true, localizer);
            // The list, including the deactivations above, is written to the bus only when setting
            // UNKNOWN reports a change.
            if (result)
            {
                await root.DataBus.Write(unit.ListCurrentStates, token);
            }

            foreach (var child in unit.GetChildren())
                await child.SetInitialStates(localizer, root, token);
        }
    }
}
