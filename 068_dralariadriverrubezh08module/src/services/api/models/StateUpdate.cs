/*
 * Bundles one state and a states collection with a flag telling whether something changed.
 */
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.rubezh_08.module.services.api.models
{
    public readonly record struct StateUpdate(bool Changed, IState State, IStates States);
}
