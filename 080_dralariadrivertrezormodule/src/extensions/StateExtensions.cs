/*
 * Reports whether a unit's current state list holds the named state with its active flag set.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.trezor.module.extensions;

internal static class StateExtensions
{
    internal static bool IsActive(this IUnit unit, string state)
        => unit.ListCurrentStates.StatesCollection.
            Any(x => x.State == state && x.IsActive);
}
