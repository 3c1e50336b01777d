/*
 * Carries a changed flag together with the resulting states and event.
 */
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.hikvision.acs.module.models
{
    internal readonly record struct StateUpdate(bool Changed, IStates States, IEvent Event);
}
